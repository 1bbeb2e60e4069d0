using System;
using asiakashallinta;

/// <summary>
/// Physiotherapy assessment of one customer.
/// </summary>
public class PhysioAssessmentForm : CascadingForm
{
    public PhysioAssessmentForm(Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public void SetCustomer(Asiakas asiakas)
    {
        throw new NotImplementedException();
    }
}
