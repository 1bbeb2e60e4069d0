using System;
using asiakashallinta;

/// <summary>
/// Medical statement (lausunto) of a customer.
/// </summary>
public class StatementForm : CascadingForm
{
    public StatementForm(CustomerForm asiakaslomake, Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public StatementForm(CustomerForm asiakaslomake, Asiakas asiakas, Lausunto lausunto)
    {
        throw new NotImplementedException();
    }
}
