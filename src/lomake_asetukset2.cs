using System;
using asiakashallinta;

/// <summary>
/// General settings.
/// </summary>
public class lomake_asetukset2 : CascadingForm
{
    public lomake_asetukset2(SessionRecovery paaikkuna)
    {
        throw new NotImplementedException();
    }
}
