using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Visit (käynti) form; VisitPresenter drives it.
/// </summary>
public class VisitForm : CascadingForm
{
    public VisitForm()
    {
        throw new NotImplementedException();
    }

    public bool AllowSave { get; set; }

    public void ShowForm()
    {
        throw new NotImplementedException();
    }

    public void ShowNew()
    {
        throw new NotImplementedException();
    }

    public void OpenNew()
    {
        throw new NotImplementedException();
    }

    public void AvaaUusi()
    {
        throw new NotImplementedException();
    }

    public void AvaaVanha(Kaynti kaynti)
    {
        throw new NotImplementedException();
    }

    public void naytaKaynti(Kaynti kaynti)
    {
        throw new NotImplementedException();
    }

    public void setKaynti(Kaynti kaynti)
    {
        throw new NotImplementedException();
    }

    public void ឮᙂ(Kaynti kaynti)
    {
        throw new NotImplementedException();
    }

    public void seuraava_2_kertaa()
    {
        throw new NotImplementedException();
    }

    public void FamViewVaraus(int asiakas_id, int maksaja_id, int tyontekija_id, int toimipiste_id, int palvelu_id, int varaus_id, DateTime aika, double hinta, bool laskutettu)
    {
        throw new NotImplementedException();
    }

    public void luoLaskutapahtumat(List<Sale> myynnit)
    {
        throw new NotImplementedException();
    }

    public void SetCustomer(Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public void SetPayer(Asiakas maksaja)
    {
        throw new NotImplementedException();
    }

    public void liitaLomakkeelle(Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public void liitaLomakkeelleMaksaja(Asiakas maksaja)
    {
        throw new NotImplementedException();
    }

    public void TaytaTiedot(Kaynti kaynti, Asiakas asiakas, Asiakas maksaja)
    {
        throw new NotImplementedException();
    }

    public void RaportoiAsiakkaanCrmIdnMuutos()
    {
        throw new NotImplementedException();
    }

    public void AloitaLataus()
    {
        throw new NotImplementedException();
    }

    public void LopetaLataus()
    {
        throw new NotImplementedException();
    }
}
