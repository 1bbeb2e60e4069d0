using System;
using asiakashallinta;

/// <summary>
/// Shift browser.
/// </summary>
public class tyovuoro_selaus : CascadingForm
{
    public tyovuoro_selaus()
    {
        throw new NotImplementedException();
    }
}
