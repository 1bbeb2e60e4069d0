using System;
using asiakashallinta;

/// <summary>
/// Booking form; ReservationFormController drives it.
/// </summary>
public class BookingForm : CascadingForm
{
    public BookingForm()
    {
        throw new NotImplementedException();
    }

    public void alustaUusi(bool henkilotunnuksella, Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public void alustaUusi(string aika_alkaa, string aika_paattyy, DateTime paiva, int tyontekija_id, int toimipiste_id)
    {
        throw new NotImplementedException();
    }

    public void alustaUusi(string aika_alkaa, string aika_paattyy, DateTime paiva, int tyontekija_id, int toimipiste_id, Asiakas asiakas)
    {
        throw new NotImplementedException();
    }

    public void alustaVanha(Varaus varaus)
    {
        throw new NotImplementedException();
    }

    public void liitaMaksaja(Asiakas maksaja)
    {
        throw new NotImplementedException();
    }

    public void asetaLomakkeelleAnnettuAsiakas(Asiakas asiakas)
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
}
