using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Opening hours, one tab per branch; OpeningPresenter drives it.
/// </summary>
public class TabbedForm : CascadingForm
{
    public TabbedForm()
    {
        throw new NotImplementedException();
    }

    public List<OpeningTab> lisaaValilehdet(List<Aukiolo> aukiolot)
    {
        throw new NotImplementedException();
    }

    public void tietoaHaetaan()
    {
        throw new NotImplementedException();
    }

    public void tietoaEiHaeta()
    {
        throw new NotImplementedException();
    }

    public void muokkausPois()
    {
        throw new NotImplementedException();
    }
}
