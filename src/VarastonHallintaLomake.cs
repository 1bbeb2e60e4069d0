using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Stock levels of the given branches.
/// </summary>
public class VarastonHallintaLomake : CascadingForm
{
    public VarastonHallintaLomake(List<Toimipiste> toimipisteet)
    {
        throw new NotImplementedException();
    }
}
