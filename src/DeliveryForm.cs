using System;
using asiakashallinta;

/// <summary>
/// Referral (lähete) of one customer; DoctorForm reports doctors back to it.
/// </summary>
public class DeliveryForm : CascadingForm
{
    public DeliveryForm(Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public DeliveryForm(Asiakas asiakas, Lahete lahete)
    {
        throw new NotImplementedException();
    }

    public CustomerForm KutsuvaLomake { get; set; }

    public void SetCustomer(Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public void AddDoctor(Laakari laakari)
    {
        throw new NotImplementedException();
    }

    public void UpdateDoctor(Laakari laakari)
    {
        throw new NotImplementedException();
    }
}
