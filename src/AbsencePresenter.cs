/*
 * Connects an absence form to the absence and reservation data services. The constructor takes the
 * form and gets the absence service from the session; the second constructor also shows a given
 * absence list on the form straight away. Loading, updating and overlap checking report progress
 * to the form in steps and then reset its status to normal. Saving and deleting go straight to the
 * service without status updates. The overlap check asks for the employee's reservations and shows
 * a notice for those that fall on absence days.
 */
using System;
using System.Collections.Generic;
using log4net;
using asiakashallinta;

public class AbsencePresenter
{
    private AbsenceForm lomake;
    private IPoissaoloDAO serv;
    private IVarausDAO varausdao;
    /// <summary>
    /// Holds the most recently shown absences; stays null after the first constructor until
    /// RefreshEmployeeAbsences loads them.
    /// </summary>
    private List<Poissaolo> oloL;

    //lokalisoidut muuttujat
    private string status_haku = Language.Translate("Yleiset", "status_haku");
    private string status_normaalitila = Language.Translate("Yleiset", "status_normaalitila");
    private string status_talletetaan_tietoja = Language.Translate("Poissaololomake", "status_talletetaan_tietoja");

    /// <summary>
    /// Poissaolojen ladastamiseen avattavan lomakkeen konstruktori
    /// </summary>
    public AbsencePresenter(AbsenceForm lomake)
    {
        // With this constructor the form shows no absences until RefreshEmployeeAbsences is
        // called.
        this.lomake = lomake;
        this.serv = SessionManager.annaPoissaoloDAO();
    }

    /// <summary>
    /// Poissaolojen ladastamiseen avattavan lomakkeen konstruktori, jolle
    /// lomakkeen sijaan annetaan poissaolot
    /// </summary>
    public AbsencePresenter(AbsenceForm lomake, List<Poissaolo> poissa)
    {
        this.serv = SessionManager.annaPoissaoloDAO();
        this.oloL = poissa;
        this.lomake = lomake;
        lomake.alustaPoissaOlot(oloL);
    }

    #region public method RefreshEmployeeAbsences(Tyontekija tekija)
    /// <summary>
    /// Käynnistää poissaolojen päivittämisen ja valmistelee ne
    /// </summary>
    /// <param name="tekija">Työntekijä, jonka poissaolot haetaan</param>
    public void RefreshEmployeeAbsences(Tyontekija tekija)
    {
        // A null employee leaves both the form and its status unchanged.
        if (tekija != null)
        {
            // Progress goes 30, 60, 90 around the fetch and the form update, and then the status
            // returns to normal.
            lomake.suoritetaanToimintoa(30, status_haku);
            this.oloL = serv.haeTekijalla(tekija.Tyontekija_id);
            lomake.suoritetaanToimintoa(60, status_haku);
            lomake.alustaPoissaOlot(oloL);
            lomake.suoritetaanToimintoa(90, status_haku);
            lomake.toimintoSuoritettu(status_normaalitila);
        }
    }
    #endregion

    #region public int SaveAbsence(Poissaolo olo)
    /// <summary>
    /// Lisää uuden poissaolopäivän järjestelmään ja palauttaa poissaolon uuden
    /// id:n.
    /// </summary>
    /// <param name="olo">Poissaolo, joka lisätään</param>
    /// <returns>Palauttaa lisätyn poissaolopäivän ID:n</returns>
    public int SaveAbsence(Poissaolo olo)
    {
        if (olo != null)
        {
            // This is a runtime cast, so the service object must also implement
            // IGeneerinenDAO<Poissaolo>, or an InvalidCastException is thrown.
            return ((IGeneerinenDAO<Poissaolo>)serv).tallenna(olo);
        }
        // -1 marks that nothing was saved because the absence was null.
        return -1;
    }
    #endregion

    #region public void DeleteAbsence(Poissaolo olo)
    /// <summary>
    /// Poistaa poissaolopäivän
    /// </summary>
    /// <param name="olo">Poissaolo, joka halutaan poistaa</param>
    public void DeleteAbsence(Poissaolo olo)
    {
        if (olo != null)
        {
            // The row is not removed: it is flagged as deleted and saved through the normal
            // update.
            olo.Poistettu = 1;
            serv.paivita(olo);
        }
    }
    #endregion

    #region public void UpdateAbsence(Poissaolo olo)
    /// <summary>
    /// Päivittää yksittäisen poissaolon tietokantaan
    /// </summary>
    /// <param name="olo">Poissaolo, joka halutaan tallentaa</param>
    public void UpdateAbsence(Poissaolo olo)
    {
        if (olo != null)
        {
            lomake.suoritetaanToimintoa(30, status_talletetaan_tietoja);
            serv.paivita(olo);
            lomake.suoritetaanToimintoa(90, status_talletetaan_tietoja);
            lomake.toimintoSuoritettu(status_normaalitila);
        }
    }
    #endregion

    #region public void CheckOverlappingAbsences(List<Poissaolo> poissaolopaivat, Tyontekija tekija)
    /// <summary>
    /// Tarkastaa poissaolojen ajankohdan mahdolliset varaukset ja ilmoittaa niistä.
    /// Varausten perusteella ei kuitenkaan peruuteta poissaolopäiviä automaattisesti
    /// </summary>
    /// <param name="poissaolopaivat">Tarkastettavat poissaolopäivät</param>
    /// <param name="tekija">Työntekijä, jonka varaukset tarkastetaan</param>
    public void CheckOverlappingAbsences(List<Poissaolo> poissaolopaivat, Tyontekija tekija)
    {
        // A null or empty list skips the check entirely, with no status changes.
        if (poissaolopaivat != null && poissaolopaivat.Count > 0)
        {
            string statustaika = Language.Translate("Poissaololomake", "status_tarkastetaan_poissaoloja");
            lomake.suoritetaanToimintoa(30, statustaika);

            string[] sanat = { tekija.Etunimi, tekija.Sukunimi };
            DateTime nyt = DateTime.Now.Date;
            // Finds the latest absence start date, so the search covers today up to the start of
            // the following day; starts on the 3rd and 7th give an end of the 8th at 00:00.
            DateTime tname = poissaolopaivat[0].Alkaa.Date;
            foreach (Poissaolo olo in poissaolopaivat)
            {
                if (olo.Alkaa.Date >= tname.Date)
                {
                    tname = olo.Alkaa.Date;
                }
            }
            tname = tname.AddDays(1);
            tname = tname.Date;

            this.varausdao = SessionManager.GetVarausDAO();
            // The search uses the employee's first and last name as words, so results are filtered
            // again by employee id below.
            List<Varaus> varauksetTotal = varausdao.haeSanalla(sanat, nyt, tname, true, false, null);

            List<Varaus> varaukset = new List<Varaus>();
            foreach (Varaus var in varauksetTotal)
            {
                foreach (Poissaolo olo in poissaolopaivat)
                {
                    // A reservation counts if it starts or ends on an absence's start day and is
                    // neither a break nor deleted; one matching several absences is added once for
                    // each.
                    if (var.Tyontekija_id == tekija.Tyontekija_id
                        && (var.Aika_alkaa.Date == olo.Alkaa.Date || var.Aika_paattyy.Date == olo.Alkaa.Date)
                        && var.Tauko == 0 && var.Poistettu == 0)
                    {
                        varaukset.Add(var);
                    }
                }
            }
            // The status is reset before any overlap notice is shown; the absences themselves are
            // not changed.
            lomake.suoritetaanToimintoa(80, statustaika);
            lomake.toimintoSuoritettu(status_normaalitila);

            if(varaukset.Count > 0) {
                lomake.tulostaPaallekkaisyysIlmoitus(varaukset);
            }
        }
    }
    #endregion

    private static ILog log = LogManager.GetLogger(typeof(AbsencePresenter));
}
