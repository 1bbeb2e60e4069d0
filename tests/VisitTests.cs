using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Visits: the visit form (new, edit, from a booking, products sold on it), the visit search, and
/// the rules they rest on (invoice rows, a visit needs a customer, the demo limit of 50 visits).
/// The program runs as a demo on its local database.
/// </summary>
public class VisitTests : IDisposable
{
    /// <summary>
    /// The tables these tests write to. Local ids go down from -2, so the rows a test made are
    /// those below the lowest id at its start; they are removed after it, so the other tests (and
    /// the demo limits of 10 customers and 50 visits) see the database as it was.
    /// </summary>
    private static readonly Type[] taulut = { typeof(Kaynti), typeof(Laskutapahtuma), typeof(Varastotapahtuma), typeof(Varasto), typeof(Tuote), typeof(Asiakas), typeof(Palvelu), typeof(Toimipiste), typeof(Tyontekija) };
    private readonly Dictionary<Type, int> alimmat;

    private Toimipiste toimipiste;
    private Palvelu palvelu;
    private Tyontekija tyontekija;

    public VisitTests()
    {
        Ohjelma.Alusta();
        alimmat = AlimmatIdt(taulut);
        toimipiste = new Toimipiste { Nimi = "Keskusta", Osoite = "" };
        SessionManager.GetBranchDao().tallenna(toimipiste);
        palvelu = new Palvelu { Nimi = "Hieronta 60 min", Hinta = 49.5, Toimipiste_id = 0 };
        SessionManager.annaPalveluDAO().tallenna(palvelu);
        tyontekija = new Tyontekija { Etunimi = "Tiina", Sukunimi = "Tekijä", Kayttajatunnus = "", Salasana = "" };
        SessionManager.annaTyontekijaDAO().tallenna(tyontekija);
        LataaValimuistit();
    }

    public void Dispose()
    {
        PoistaUudemmat(alimmat);
        LataaValimuistit();
    }

    private static void LataaValimuistit()
    {
        SessionManager.LoadBranches(true);
        SessionManager.LoadServices(true, false);
        SessionManager.LoadEmployees(true, true);
    }

    private static Asiakas UusiAsiakas(string sukunimi)
    {
        Asiakas a = new Asiakas { Etunimi = "Maija", Sukunimi = sukunimi };
        SessionManager.GetCustomerDao().tallenna(a);
        return a;
    }

    /// <summary>
    /// A click on the button: its Click handlers run (forms in the hidden main window are not
    /// visible, so PerformClick would do nothing).
    /// </summary>
    private static void Klikkaa(Form lomake, string nappi)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Kentta<Button>(lomake, nappi), new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// The texts of a dialog (MessageBoxEx boxes are plain forms with labels).
    /// </summary>
    private static string Tekstit(Control c)
    {
        return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Tekstit));
    }

    private static void Kutsu(object olio, string metodi, params object[] argumentit)
    {
        olio.GetType().GetMethod(metodi, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(olio, argumentit);
    }

    private static VisitForm UusiLomake()
    {
        VisitForm lomake = new VisitForm();
        lomake.MdiParent = SessionManager.GetMainForm();
        return lomake;
    }

    [Fact]
    public void NewVisitIsSavedWithItsInvoiceRow()
    {
        Asiakas asiakas = UusiAsiakas("Uusikäynti");
        Ohjelma.Aja(() =>
        {
            VisitForm lomake = UusiLomake();
            lomake.ShowNew();
            lomake.SetCustomer(asiakas);
            ComboBox palvelut = Kentta<ComboBox>(lomake, "combo_palvelu");
            palvelut.SelectedItem = palvelut.Items.Cast<Palvelu>().Single(p => p.Palvelu_id == palvelu.Palvelu_id);
            Kentta<TextBox>(lomake, "text_teksti1").Text = "niska jumissa";
            Klikkaa(lomake, "nappula_tallenna");
            Assert.True(lomake.IsDisposed);
        });

        Kaynti kaynti = new VisitRepository().haeAsiakkaalla(asiakas.Asiakas_id).Single();
        Assert.Equal(palvelu.Palvelu_id, kaynti.Palvelu_id);
        Assert.Equal(49.5, kaynti.Kokonaishinta);
        Assert.Equal(DateTime.Today, kaynti.Paivamaara);
        Assert.Equal("niska jumissa", kaynti.Teksti1);
        Assert.Equal(toimipiste.Toimipiste_id, kaynti.Toimipiste_id);

        Laskutapahtuma rivi = new TransactionDao().haeKaynnilla(kaynti.Kaynti_id).Single();
        Assert.Equal(Laskutapahtuma.MOVE_KAYNTI, rivi.Tyyppi);
        Assert.Equal(0, rivi.Lasku_id);
        Assert.Equal(asiakas.Asiakas_id, rivi.Asiakas_id);
        Assert.Equal(49.5, rivi.Hinta);
        Assert.Equal(1, rivi.MaaraYht);
        Assert.Equal(palvelu.Alv, rivi.Alv);
        // The invoice form lists it among the customer's uninvoiced rows.
        Assert.Contains(new TransactionDao().haeAsiakkaalla(asiakas.Asiakas_id, true, true), l => l.Laskutapahtuma_id == rivi.Laskutapahtuma_id);
    }

    [Fact]
    public void SearchFindsVisitWhichOpensForEditAndDelete()
    {
        Asiakas asiakas = UusiAsiakas("Hakuniemi");
        Kaynti tallennettu = new Kaynti { Asiakas_id = asiakas.Asiakas_id, Palvelu_id = palvelu.Palvelu_id, Tyontekija_id = tyontekija.Tyontekija_id, Paivamaara = DateTime.Today.AddDays(-2), Kokonaishinta = 30 };
        new VisitRepository().tallenna(tallennettu);

        Ohjelma.Aja(() =>
        {
            // The search window is one of a kind: one that another test left open is let go.
            SearchForm.Instance = null;
            SearchForm haku = new SearchForm();
            haku.MdiParent = SessionManager.GetMainForm();
            haku.ShowCascaded();
            try
            {
                DataGridView grid = Kentta<DataGridView>(haku, "dataGrid_kaynti");
                Kentta<TextBox>(haku, "boxi_haku").Text = "Hakuniemi";
                // The search button's background work and its completion, run here in turn:
                // under Mono the worker posts its completion to the first UI thread of the
                // process, which in the tests is not this one.
                object[] argumentit = { Kentta<TextBox>(haku, "boxi_haku").Text.Trim(), Kentta<DateTimePicker>(haku, "dateTimePicker1").Value.Date, Kentta<DateTimePicker>(haku, "dateTimePicker2").Value.Date };
                var tyo = new System.ComponentModel.DoWorkEventArgs(argumentit);
                Kutsu(haku, "bgWorker_DoWork", null, tyo);
                Kutsu(haku, "bgWorker_RunWorkerCompleted", null, new System.ComponentModel.RunWorkerCompletedEventArgs(tyo.Result, null, false));
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(asiakas.ToString(), grid.Rows[0].Cells["asiakkaan_nimi"].Value);
                Assert.Equal(tyontekija.ToString(), grid.Rows[0].Cells["hierojan_nimi"].Value);

                grid.Rows[0].Selected = true;
                Klikkaa(haku, "nappula_valitse");
                VisitForm lomake = SessionManager.GetMainForm().MdiChildren.OfType<VisitForm>().Last();
                Assert.Equal(asiakas.ToString(), Kentta<TextBox>(lomake, "text_asiakas").Text);
                Assert.Equal(tyontekija.Tyontekija_id, ((Tyontekija)Kentta<ComboBox>(lomake, "combo_tyontekija").SelectedItem).Tyontekija_id);
                Kentta<TextBox>(lomake, "text_teksti2").Text = "jatkoon";
                Klikkaa(lomake, "nappula_tallenna");
                Assert.True(lomake.IsDisposed);
                Kaynti muokattu = new VisitRepository().annaIdlla(tallennettu.Kaynti_id);
                Assert.Equal("jatkoon", muokattu.Teksti2);
                Assert.Equal(30, muokattu.Kokonaishinta);
                Assert.Equal(DateTime.Today.AddDays(-2), muokattu.Paivamaara);

                // Delete: the question box is answered yes (its first button); the row leaves the
                // search list and the visit is only marked deleted.
                lomake = UusiLomake();
                lomake.naytaKaynti(muokattu);
                Klikkaa(lomake, "nappula_poista");
                Assert.True(lomake.IsDisposed);
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(1, new VisitRepository().annaIdlla(tallennettu.Kaynti_id).Poistettu);
            }
            finally
            {
                // Without a shown main window the form closes without its FormClosing handler,
                // which would free the single search window.
                haku.Close();
                SearchForm.Instance = null;
            }
        });
    }

    [Fact]
    public void VisitDeletedFromCustomerCardWhileSearchWindowHasNoRows()
    {
        Asiakas asiakas = UusiAsiakas("Korttinen");
        Kaynti kaynti = new Kaynti { Asiakas_id = asiakas.Asiakas_id, Palvelu_id = palvelu.Palvelu_id };
        new VisitRepository().tallenna(kaynti);

        Ohjelma.Aja(() =>
        {
            // The search window is one of a kind: one that another test left open is let go.
            SearchForm.Instance = null;
            SearchForm haku = new SearchForm();
            try
            {
                // As the customer card's "open visit" does it.
                VisitForm lomake = UusiLomake();
                lomake.setKaynti(kaynti);
                Klikkaa(lomake, "nappula_poista");
                Assert.True(lomake.IsDisposed);
            }
            finally
            {
                haku.Close();
                SearchForm.Instance = null;
            }
        });

        Assert.Equal(1, new VisitRepository().annaIdlla(kaynti.Kaynti_id).Poistettu);
    }

    [Fact]
    public void VisitFromBookingTakesTheBookingsData()
    {
        Asiakas asiakas = UusiAsiakas("Varauksesta");
        Asiakas maksaja = UusiAsiakas("Maksajainen");
        DateTime aika = DateTime.Today.AddHours(14.5);
        Ohjelma.Aja(() =>
        {
            // As BookingMenuControl's "create a visit" does it.
            VisitForm lomake = UusiLomake();
            lomake.seuraava_2_kertaa();
            lomake.FamViewVaraus(asiakas.Asiakas_id, maksaja.Asiakas_id, tyontekija.Tyontekija_id, toimipiste.Toimipiste_id, palvelu.Palvelu_id, 4242, aika, 55.5, false);
            lomake.AllowSave = true;
            Klikkaa(lomake, "nappula_tallenna");
        });

        Kaynti kaynti = new VisitRepository().haeVarauksella(4242).Single();
        Assert.Equal(asiakas.Asiakas_id, kaynti.Asiakas_id);
        Assert.Equal(maksaja.Asiakas_id, kaynti.Maksaja_id);
        Assert.Equal(tyontekija.Tyontekija_id, kaynti.Tyontekija_id);
        Assert.Equal(toimipiste.Toimipiste_id, kaynti.Toimipiste_id);
        Assert.Equal(palvelu.Palvelu_id, kaynti.Palvelu_id);
        Assert.Equal(DateTime.Today, kaynti.Paivamaara);
        Assert.Equal(55.5, kaynti.Kokonaishinta);

        Laskutapahtuma rivi = new TransactionDao().haeKaynnilla(kaynti.Kaynti_id).Single();
        Assert.Equal(55.5, rivi.Hinta);
        Assert.Equal(maksaja.Asiakas_id, rivi.Maksaja_id);
    }

    [Fact]
    public void VisitFromInvoicedBookingMakesNoInvoiceRow()
    {
        Asiakas asiakas = UusiAsiakas("Laskutettu");
        Ohjelma.Aja(() =>
        {
            VisitForm lomake = UusiLomake();
            lomake.seuraava_2_kertaa();
            lomake.FamViewVaraus(asiakas.Asiakas_id, 0, tyontekija.Tyontekija_id, toimipiste.Toimipiste_id, palvelu.Palvelu_id, 4343, DateTime.Now, 49.5, true);
            lomake.AllowSave = true;
            Klikkaa(lomake, "nappula_tallenna");
        });

        Kaynti kaynti = new VisitRepository().haeVarauksella(4343).Single();
        Assert.Empty(new TransactionDao().haeKaynnilla(kaynti.Kaynti_id));
    }

    [Fact]
    public void ProductsSoldOnVisitAreRecordedWithTheVisit()
    {
        Asiakas asiakas = UusiAsiakas("Tuotteinen");
        Tuote tuote = new Tuote { Nimi = "Hierontaöljy", A_hinta = 9.5 };
        SessionManager.annaTuoteDAO().tallenna(tuote);
        Varasto varasto = new Varasto(toimipiste.Toimipiste_id, tuote.Tuote_id, 5);
        SessionManager.annaVarastoDAO().tallenna(varasto);

        Ohjelma.Aja(() =>
        {
            VisitForm lomake = UusiLomake();
            lomake.ShowNew();
            lomake.SetCustomer(asiakas);
            // What ProductSalesForm's sell button hands to the visit form that opened it.
            varasto.tpiste = toimipiste;
            lomake.luoLaskutapahtumat(new List<Sale> { new Sale(tuote, null, null, null, varasto, 19.0, 2, "") });
            Assert.Single(Kentta<ListBox>(lomake, "list_tuotteet").Items);
            Klikkaa(lomake, "nappula_tallenna");
        });

        Kaynti kaynti = new VisitRepository().haeAsiakkaalla(asiakas.Asiakas_id).Single();
        Assert.Equal(3, StockOperations.FindStock(tuote, toimipiste).Varastossa);
        DataTable tapahtumat = new SqliteTableAccess(typeof(Varastotapahtuma)).Select("Kaynti_id=" + kaynti.Kaynti_id);
        Varastotapahtuma tapahtuma = new Varastotapahtuma(tapahtumat.Rows.Cast<DataRow>().Single());
        Assert.Equal(-2, tapahtuma.Muutos);
        Assert.Equal(asiakas.Asiakas_id, tapahtuma.Asiakas_id);

        Laskutapahtuma rivi = new TransactionDao().haeVarastotapahtumalla(tapahtuma.Varastotapa_id).Single();
        Assert.Equal(Laskutapahtuma.MOVE_VARASTOTAPAHTUMA, rivi.Tyyppi);
        Assert.Equal(asiakas.Asiakas_id, rivi.Asiakas_id);
        Assert.Equal(19.0, rivi.Hinta);
        Assert.Equal(2, rivi.MaaraYht);
        // The visit's own row is there too.
        Assert.Single(new TransactionDao().haeKaynnilla(kaynti.Kaynti_id));
    }

    [Fact]
    public void VisitWithoutCustomerIsNotSaved()
    {
        int ennen = new SqliteTableAccess(typeof(Kaynti)).CountRows();
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            SessionManager.SetActiveCustomer(null);
            VisitForm lomake = UusiLomake();
            lomake.ShowNew();
            Klikkaa(lomake, "nappula_tallenna");
            Assert.False(lomake.IsDisposed);
            lomake.Close();
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.Contains(viestit, v => v.Contains(Language.Translate("Kaynti", "virhe_asiakas")));
        Assert.Equal(ennen, new SqliteTableAccess(typeof(Kaynti)).CountRows());
    }

    [Fact]
    public void DemoStopsAtFiftyVisits()
    {
        Asiakas asiakas = UusiAsiakas("Demoraja");
        SqliteTableAccess kaynnit = new SqliteTableAccess(typeof(Kaynti));
        VisitRepository dao = new VisitRepository();
        while (kaynnit.CountRows() < LicenseForm.DemoVisitLimit)
            dao.tallenna(new Kaynti { Asiakas_id = asiakas.Asiakas_id, Palvelu_id = palvelu.Palvelu_id });

        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            VisitForm lomake = UusiLomake();
            lomake.ShowNew();
            lomake.SetCustomer(asiakas);
            Klikkaa(lomake, "nappula_tallenna");
            Assert.False(lomake.IsDisposed);
            lomake.Close();
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.Contains(viestit, v => v.Contains(Language.Translate("Yleiset", "ei_oikeuksia")));
        Assert.Equal(LicenseForm.DemoVisitLimit, kaynnit.CountRows());
    }
}
