using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Absence days of one employee; AbsencePresenter drives it.
/// </summary>
public class AbsenceForm : CascadingForm
{
    public AbsenceForm(Tyontekija tyontekija, List<Poissaolo> poissaolot, EmployeeForm tyontekijalomake)
    {
        throw new NotImplementedException();
    }

    public void alustaPoissaOlot(List<Poissaolo> poissaolot)
    {
        throw new NotImplementedException();
    }

    public void suoritetaanToimintoa(int edistyminen, string tila)
    {
        throw new NotImplementedException();
    }

    public void toimintoSuoritettu(string tila)
    {
        throw new NotImplementedException();
    }

    public void tulostaPaallekkaisyysIlmoitus(List<Varaus> varaukset)
    {
        throw new NotImplementedException();
    }
}
