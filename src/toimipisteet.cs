using System;
using asiakashallinta;

/// <summary>
/// Branches (toimipisteet).
/// </summary>
public class toimipisteet : CascadingForm
{
    public toimipisteet()
    {
        throw new NotImplementedException();
    }
}
