using System;
using asiakashallinta;

/// <summary>
/// Procedure (toimenpide) browser.
/// </summary>
public class Toimenpiteenselausnakyma : CascadingForm
{
    public Toimenpiteenselausnakyma()
    {
        throw new NotImplementedException();
    }
}
