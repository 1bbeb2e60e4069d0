using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Asks which shift list applies when several match.
/// </summary>
public class ShiftChoiceDialog : BrivavikFormPohja
{
    public ShiftChoiceDialog(List<Tyovuorolista> tyovuorolistat, DateTime alku, DateTime loppu, bool ei_nv, Tyovuorovaihtoehto vaihtoehto)
    {
        throw new NotImplementedException();
    }

    public Tyovuorolista Lista()
    {
        throw new NotImplementedException();
    }

    public bool EiNv()
    {
        throw new NotImplementedException();
    }

    public Tyovuorolista PaatettyTyovuorolista()
    {
        throw new NotImplementedException();
    }
}
