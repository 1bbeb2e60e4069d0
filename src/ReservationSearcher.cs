/*
 * Searches reservations for a reservation view and returns them together with the customers they
 * belong to. hae and haePaallekkaiset fetch reservations through the session's DAOs; access level
 * 0 yields an empty result, and level 1 with a logged-in employee limits the word and overlap
 * searches to that employee. Each reservation list is turned into a DataTable by AddEmployeeNames,
 * which adds employee names and leaves out break rows, and its distinct customer ids are resolved
 * to customer objects. Both searches return a Hakuluokka whose Olio array holds the table at index
 * 0 and the customer list at index 1. The customer set with asetaValittuAsiakas is kept between
 * calls and is used by hae when haeAsiakkaalle is true.
 */
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Windows.Media.Animation;

public class ReservationSearcher {

    /// <summary>
    /// The view is used only when loading absences fails, to tell it that no data will be fetched.
    /// </summary>
    private ReservationView lomake;
    /// <summary>
    /// Null until asetaValittuAsiakas is called; while null, a customer search in hae returns no
    /// reservations.
    /// </summary>
    private asiakashallinta.Asiakas valittu_asiakas;

    public ReservationSearcher(ReservationView liitettava) 
    { 
        lomake = liitettava; 
    }

    /// <summary>
    /// Hakee varaukset ja asiakkaat hakutekstillä. Hakutekstiä verrataan useisiin
    /// tietokannan kohtiin, kuten esimerkiksi asiakkaan etunimeen ja sukunimeen,
    /// palveluiden nimeen ja muistiinpanoihin. Kentästä erotellaan myös sanat ja
    /// niitä verrataan erikseen.
    ///
    /// Hakutekstivertailun ohella taulusta voidaan suodattaa pois työntekijöitä,
    /// menneitä varauksia tai varauksia välillä. Myös poistettujen varausten vain
    /// listaamiseen on tarjolla mahdollisuus: asiakkaat, varaukset ja palvelut
    /// merkitään poistetuiksi eikä oikeasti poisteta. Poistetuiden varausten selaus
    /// on hyödyllistä esimerkiksi mikäli vahingossa poistaa varauksen,
    /// tai kun halutaan palauttaa asiakkaan jättämä käyttämätön palvelu.
    /// </summary>
    /// <param name="hakuteksti">Hakuteksti.</param>
    /// <param name="menneet">True, jos halutaan mukaan myös menneet varaukset.</param>
    /// <param name="tyontekijat">True, jos halutaan mukaan myös työntekijät.</param>
    /// <param name="vainPoistetut">True, jos halutaan vain poistetut varaukset.</param>
    /// <param name="aikavali">True, jos hakutekstivertailuun halutaan rajaus aivan tietylle
    /// ajanjaksolle. Oletus on ettei ole, jolloin haku suoritetaan aina.</param>
    /// <param name="alku">Alkuaika, josta haku alkaa, mikäli ajanjakso on rajattu.</param>
    /// <param name="loppu">Loppuaika, johon haku suoritetaan, mikäli ajanjakso on rajattu.</param>
    /// <returns>Hakuluokka-olio jossa taulukko DataTable hakutuloksista,
    /// sekä lista Asiakas-olioita jotka ovat olleet varauksissa hakutuloksissa.</returns>
    public asiakashallinta.Hakuluokka hae(string hakuteksti, bool menneet, bool tyontekijat, bool vainPoistetut, bool aikavali, DateTime alku, DateTime loppu, bool haeAsiakkaalle) {
        // Splitting on single spaces keeps empty entries, so "a  b" gives three words, the middle
        // one empty; Trim only strips other whitespace such as tabs.
        string[] arr = hakuteksti.Split(' ');

        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = arr[i].Trim();
        }

        IVarausDAO varaus_dao = SessionManager.GetVarausDAO();
        IAsiakasDAO asiakas_dao = SessionManager.GetCustomerDao();

        List<asiakashallinta.Varaus> varaukset = null;
        try
        {
            if (AccessControl2.GetAccessLevel(0) == 0)
            {
                varaukset = new List<asiakashallinta.Varaus>();
            }
            else
            {
                List<int> tyontekijaidt = new List<int>();
                if (AccessControl2.GetAccessLevel(0) == 1 && SessionManager.LoggedInEmployee != null)
                    tyontekijaidt.Add(SessionManager.LoggedInEmployee.Tyontekija_id);

                // A customer search ignores the search words, the date range and the employee id
                // list, and returns the reservations where the selected customer is the customer
                // or the payer.
                if (haeAsiakkaalle)
                {
                    if (valittu_asiakas != null)
                        varaukset = varaus_dao.haeAsiakkaallaTaiMaksajalla(valittu_asiakas.Asiakas_id);
                    else
                        varaukset = new List<asiakashallinta.Varaus>();
                }
                else if (aikavali)
                    varaukset = varaus_dao.haeSanalla(arr, alku, loppu, tyontekijat, true, tyontekijaidt);
                else
                    varaukset = varaus_dao.haeSanalla(arr, tyontekijat, true, tyontekijaidt);
            }
        }
        catch (Exception e)
        {
            throw e;
        }
        List<int> asiakasidt = new List<int>();

        int i1 = 0;
        // The index advances only when a reservation is kept, because RemoveAt shifts the
        // following items down one place.
        while (i1 < varaukset.Count)
        {
            var varaus = varaukset[i1];
            // With vainPoistetut false only Poistettu 1 is dropped, so a reservation with
            // Poistettu 2 stays; with vainPoistetut true only Poistettu 1 stays.
            if ((vainPoistetut && varaus.Poistettu != 1) || (!vainPoistetut && varaus.Poistettu == 1))
            {
                varaukset.RemoveAt(i1);
                continue;
            }
            else
            {
                // Customer ids are gathered before past reservations are dropped, so the customer
                // list also covers customers whose only matches were in the past.
                if (!asiakasidt.Contains(varaus.Asiakas_id))
                    asiakasidt.Add(varaus.Asiakas_id);
            }
            i1++;
        }

        // Runs after the deleted filter, so the two filters combine: a deleted reservation that
        // has already ended is dropped by both.
        if (!menneet) varaukset = karsiMenneet(varaukset);

        DataTable taulu = AppHelpers.ToDataTable(varaukset);
        // The returned table lacks break rows (tauko other than 0), although their customers
        // remain in the customer list.
        taulu = AddEmployeeNames(taulu);

        List<asiakashallinta.Asiakas> asiakkaat = asiakas_dao.annaIdListalla(asiakasidt);

        return new asiakashallinta.Hakuluokka() { Olio = new object[] { taulu, asiakkaat } };
    }

    public asiakashallinta.Hakuluokka haePaallekkaiset(bool poissaolot)
    {
        IVarausDAO varaus_dao = SessionManager.GetVarausDAO();
        IAsiakasDAO asiakas_dao = SessionManager.GetCustomerDao();

        List<asiakashallinta.Varaus> varaukset = null;
        try
        {
            if (AccessControl2.GetAccessLevel(0) == 0)
            {
                varaukset = new List<asiakashallinta.Varaus>();
            }
            else
            {
                List<int> tyontekijaidt = new List<int>();
                // The employee id list limits level 1 to the current employee's overlaps.
                if (AccessControl2.GetAccessLevel(0) == 1 && SessionManager.LoggedInEmployee != null)
                    tyontekijaidt.Add(SessionManager.LoggedInEmployee.Tyontekija_id);
                // Unlike hae, this search neither filters deleted reservations nor drops past ones
                // here; the employee filter is applied in memory afterwards.
                varaukset = varaus_dao.haeTulevatPaallekkaiset(poissaolot);
                // An empty id list, as for level 2 or level 1 without a logged-in employee, leaves
                // the overlaps unfiltered.
                if (tyontekijaidt.Count > 0)
                    varaukset = varaukset.Where(v => tyontekijaidt.Contains(v.Tyontekija_id)).ToList();
            }
        }
        catch (Exception e)
        {
            throw e;
        }

        List<int> asiakasidt = new List<int>();
        foreach (var varaus in varaukset)
        {
            if (!asiakasidt.Contains(varaus.Asiakas_id))
                asiakasidt.Add(varaus.Asiakas_id);
        }

        DataTable taulu = AppHelpers.ToDataTable(varaukset);
        taulu = AddEmployeeNames(taulu);

        List<asiakashallinta.Asiakas> asiakkaat = asiakas_dao.annaIdListalla(asiakasidt);

        return new asiakashallinta.Hakuluokka() { Olio = new object[] { taulu, asiakkaat } };
    }

    /// <summary>
    /// Keeps the reservations whose employee has an absence starting exactly at midnight of the
    /// reservation's start day and who appears in the session's employee list. On a failed absence
    /// load it logs, shows an error dialog, tells the view no data will be fetched and returns
    /// null.
    /// </summary>
    private List<asiakashallinta.Varaus> etsiPoissaolevat(List<asiakashallinta.Varaus> varaukset)
    {
        asiakashallinta.IGeneerinenDAO<asiakashallinta.Poissaolo> poissaolo_dao = SessionManager.annaPoissaoloDAO();

        List<asiakashallinta.Poissaolo> poissaolot = null;
        try
        {
            poissaolot = poissaolo_dao.annaKaikki();
        }
        catch (Exception e)
        {
            log.Error(e.ToString());
            var virhe = new ErrorDialog(e);
            virhe.ShowDialog();
            lomake.tietoaEiHaeta();
            return null;
        }

        var poissaolevat = new List<asiakashallinta.Varaus>();
        var tyontekijat = SessionManager.GetEmployees();

        foreach (var varaus in varaukset)
        {
            foreach (var poissaolo in poissaolot)
            {
                // Alkaa must equal the start date exactly, so an absence whose Alkaa carries a
                // time of day never matches.
                if (poissaolo.Alkaa == varaus.Aika_alkaa.Date && poissaolo.Tyontekija_id == varaus.Tyontekija_id)
                {
                    foreach (var tyontekija in tyontekijat)
                    {
                        if (tyontekija.Tyontekija_id == varaus.Tyontekija_id)
                        {
                            poissaolevat.Add(varaus);
                            break;
                        }
                    }
                    // Stops at the first matching absence, so each reservation is added at most
                    // once even when the employee is missing from the list.
                    break;
                }
            }
        }
        return poissaolevat;
    }

    public System.Data.DataTable AddEmployeeNames(System.Data.DataTable taulu) {

        // Returns a filtered copy; the passed table itself also gains the name column, since it is
        // added to both tables.
        if (taulu == null) return null;

        // Clone copies only the schema, so the copy starts without rows.
        var tyontekijanimitaulu = taulu.Clone();

        var nimisarake = new System.Data.DataColumn();
        var nimisarake2 = new System.Data.DataColumn();

        nimisarake.DataType = System.Type.GetType("System.String");
        nimisarake.ColumnName = "tyontekijan_nimi";
        nimisarake2.DataType = System.Type.GetType("System.String");
        nimisarake2.ColumnName = "tyontekijan_nimi";
        // The same column at the same ordinal is added to both tables so their schemas match and
        // ImportRow carries the name over. SetOrdinal(2) needs the table to have at least two
        // other columns.
        taulu.Columns.Add(nimisarake);
        taulu.Columns["tyontekijan_nimi"].SetOrdinal(2);
        tyontekijanimitaulu.Columns.Add(nimisarake2);
        tyontekijanimitaulu.Columns["tyontekijan_nimi"].SetOrdinal(2);

        foreach (System.Data.DataRow r in taulu.Rows)
        {
            // Each row must hold an int in Tyontekija_id and tauko, because the casts throw on
            // DBNull or another type.
            var tyontekija = SessionManager.GetEmployee((int)r["Tyontekija_id"]);
            r["tyontekijan_nimi"] = tyontekija.ToString();

            if ((int)r["tauko"] == 0)
                tyontekijanimitaulu.ImportRow(r);
        }

        return tyontekijanimitaulu;
    }

    private List<asiakashallinta.Varaus> karsiMenneet(List<asiakashallinta.Varaus> varaukset) {
        var nyt = DateTime.Now;
        List<asiakashallinta.Varaus> karsittu = new List<asiakashallinta.Varaus>();
        foreach (var varaus in varaukset) {
            // Keeps only reservations ending strictly after now: at 14:00 one ending 14:30 stays,
            // while ones ending at 14:00 or 13:45 are dropped.
            if (varaus.Aika_paattyy.CompareTo(nyt) > 0)
                karsittu.Add(varaus);
        }
        return karsittu;
    }

    public void asetaValittuAsiakas(asiakashallinta.Asiakas asiakas)
    {
        // Must be called before hae with haeAsiakkaalle set; passing null makes that search return
        // nothing.
        valittu_asiakas = asiakas;
    }

    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReservationSearcher));
}
