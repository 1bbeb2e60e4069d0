using System;
using asiakashallinta;

/// <summary>
/// Bank connection settings (certificates).
/// </summary>
public class BankConnectionForm : CascadingForm
{
    public BankConnectionForm()
    {
        throw new NotImplementedException();
    }
}
