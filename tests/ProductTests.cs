using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using MySql.Data.MySqlClient;
using Xunit;
using static Ohjelma;

/// <summary>
/// Products and stock: the product form with its search control, the sales form, the stock levels
/// per branch, the stock events with their reversal and the demo limit of 10 products. The program
/// runs as a demo on its local database (the button menu's stock buttons are in MenuTests).
/// </summary>
public class ProductTests : IDisposable
{
    /// <summary>
    /// The tables these tests write to. Local ids go down from -2, so the rows a test made are
    /// those below the lowest id at its start; they are removed after it.
    /// </summary>
    private static readonly Type[] taulut = { typeof(Tuote), typeof(Varasto), typeof(Varastotapahtuma), typeof(Laskutapahtuma), typeof(Asiakas), typeof(Toimipiste) };
    private readonly Dictionary<Type, int> alimmat;

    private Toimipiste toimipiste;

    public ProductTests()
    {
        Ohjelma.Alusta();
        // The lowest ids are read before the branch is saved, so the branch counts among the
        // test's rows and is removed after it.
        alimmat = AlimmatIdt(taulut);
        toimipiste = new Toimipiste { Nimi = "Varastokatu", Osoite = "" };
        SessionManager.GetBranchDao().tallenna(toimipiste);
        // The branch list is reloaded so the new branch is known. Dispose reloads it again after
        // the removal.
        SessionManager.LoadBranches(true);
    }

    public void Dispose()
    {
        PoistaUudemmat(alimmat);
        SessionManager.LoadBranches(true);
    }

    /// <summary>
    /// A click on the button: its Click handlers run (forms in the hidden main window are not
    /// visible, so PerformClick would do nothing).
    /// </summary>
    private static void Klikkaa(object lomake, string nappi)
    {
        // Takes any Control, not only Button, so the picture box used as the cash-register button
        // can be clicked too.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Kentta<Control>(lomake, nappi), new object[] { EventArgs.Empty });
    }

    private static string Tekstit(Control c)
    {
        return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Tekstit));
    }

    /// <summary>
    /// Types into the search box of a form's product search control.
    /// </summary>
    private static void Hae(Form lomake, string teksti)
    {
        // The search runs on the text change alone. The tests read the result right after setting
        // it.
        Kentta<TextBox>(Kentta<TuoteHaku>(lomake, "tuoteHaku1"), "textHaku").Text = teksti;
    }

    private static Tuote UusiTuote(string nimi, string viivakoodi = "", double hinta = 10, int alv = 0)
    {
        // A random six-character suffix keeps names unique between runs, so a search by name hits
        // only this product.
        Tuote tuote = new Tuote { Nimi = nimi + " " + Guid.NewGuid().ToString("N").Substring(0, 6), Viivakoodi = viivakoodi, A_hinta = hinta, Alv = alv };
        SessionManager.annaTuoteDAO().tallenna(tuote);
        return tuote;
    }

    private Tuote TuoteVarastossa(int maara)
    {
        Tuote tuote = UusiTuote("Hierontaöljy", "", 9.5);
        // The starting stock is booked as a stock event. RecordStockChange returns 0 on success
        // and 3 when a withdrawal would go below zero.
        Assert.Equal(0, StockOperations.RecordStockChange(tuote, toimipiste, null, null, null, null, maara, "", 0, 0));
        return tuote;
    }

    private static List<Varastotapahtuma> Tapahtumat(Tuote tuote)
    {
        // Reads the local table directly, not through the DAO, so it sees every stock event of the
        // product.
        return new SqliteTableAccess(typeof(Varastotapahtuma)).Select("Tuote_id=" + tuote.Tuote_id).Rows.Cast<DataRow>().Select(r => new Varastotapahtuma(r)).ToList();
    }

    [Fact]
    public void ProductFormAddsEditsAndDeletesProduct()
    {
        string nimi = "Lämpögeeli " + Guid.NewGuid().ToString("N").Substring(0, 6);
        Ohjelma.Aja(() =>
        {
            ProductForm lomake = new ProductForm();
            Kentta<TextBox>(lomake, "textNimi").Text = nimi;
            Kentta<TextBox>(lomake, "textViivakoodi").Text = "6401234567890";
            Kentta<NumericUpDown>(lomake, "numericAlv").Value = 24;
            // The net price gives the price with VAT.
            Kentta<TextBox>(lomake, "textVerotonHinta").Text = 10m.ToString("f2");
            // A net price of 10 at 24 % VAT gives 10 × 1.24 = 12.40. The expected text is built in
            // the current culture.
            Assert.Equal(12.40m.ToString("f2"), Kentta<TextBox>(lomake, "textHinta").Text);
            Klikkaa(lomake, "buttonLisaa");
            Tuote uusi = Kentta<TuoteHaku>(lomake, "tuoteHaku1").ValittuTuote;
            Assert.Equal(nimi, uusi.Nimi);

            Tuote tallennettu = SessionManager.annaTuoteDAO().annaIdlla(uusi.Tuote_id);
            // The stored price is the one with VAT.
            Assert.Equal(12.40, tallennettu.A_hinta);
            Assert.Equal(24, tallennettu.Alv);
            Assert.Equal("6401234567890", tallennettu.Viivakoodi);

            // Editing the VAT-inclusive price directly and saving stores that price.
            Kentta<TextBox>(lomake, "textHinta").Text = 15m.ToString("f2");
            Klikkaa(lomake, "buttonTallenna");
            Assert.Equal(15.0, SessionManager.annaTuoteDAO().annaIdlla(uusi.Tuote_id).A_hinta);

            // The question box is answered yes; the product is only marked deleted and leaves the
            // search list.
            Klikkaa(lomake, "buttonPoista");
            Assert.Equal(1, SessionManager.annaTuoteDAO().annaIdlla(uusi.Tuote_id).Poistettu);
            Assert.NotEqual(uusi.Tuote_id, Kentta<TuoteHaku>(lomake, "tuoteHaku1").ValittuTuote?.Tuote_id);
            lomake.Close();
        });
    }

    [Fact]
    public void SearchFindsProductByNameAndByBarcode()
    {
        Tuote geeli = UusiTuote("Kylmägeeli", "6400000000017", 12.40, 24);
        Tuote teippi = UusiTuote("Urheiluteippi", "6400000000024", 11.40, 14);
        Tuote voide = UusiTuote("Jalkavoide", "6400000000031", 12.40, 14);
        Ohjelma.Aja(() =>
        {
            ProductForm lomake = new ProductForm();
            TuoteHaku haku = Kentta<TuoteHaku>(lomake, "tuoteHaku1");
            var valitut = new List<Tuote>();
            haku.ValittuTuoteVaihtunut += (s, e) => valitut.Add(e.ValittuTuote);

            // A part of the name, in any case.
            Hae(lomake, teippi.Nimi.Substring(3).ToUpper());
            Assert.Equal(teippi.Tuote_id, haku.ValittuTuote.Tuote_id);
            Assert.False(haku.TuoteViivakoodi);
            Assert.Equal(teippi.Nimi, Kentta<TextBox>(lomake, "textNimi").Text);

            // A whole barcode is a scan.
            Hae(lomake, "6400000000017");
            Assert.Equal(geeli.Tuote_id, haku.ValittuTuote.Tuote_id);
            Assert.True(haku.TuoteViivakoodi);
            Assert.Equal(geeli.Tuote_id, valitut.Last().Tuote_id);
            // A scan leaves exactly one product in the list.
            Assert.Equal(1, Kentta<ComboBox>(haku, "comboTuotteet").Items.Count);
            // The chosen product's net price, at its own VAT (12,40 at 24 %).
            Assert.Equal(10m.ToString("f2"), Kentta<TextBox>(lomake, "textVerotonHinta").Text);
            // The same price at another VAT: the price text does not change, the net price does.
            Hae(lomake, voide.Viivakoodi);
            // 12.40 / 1.14 = 10.877…, shown as 10.88.
            Assert.Equal(10.88m.ToString("f2"), Kentta<TextBox>(lomake, "textVerotonHinta").Text);

            Hae(lomake, "ei tällaista tuotetta");
            // No match leaves no product chosen.
            Assert.Null(haku.ValittuTuote);
            lomake.Close();
        });
    }

    [Fact]
    public void SaleToCustomerLowersStockAndMakesInvoiceRow()
    {
        Tuote tuote = TuoteVarastossa(5);
        Asiakas asiakas = new Asiakas { Etunimi = "Matti", Sukunimi = "Myynti" };
        SessionManager.GetCustomerDao().tallenna(asiakas);
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            ProductSalesForm lomake = new ProductSalesForm(null);
            lomake.MdiParent = SessionManager.GetMainForm();
            lomake.asetaAsiakas(asiakas);
            Hae(lomake, tuote.Nimi);
            Assert.Equal(9.5.ToString("f2"), Kentta<TextBox>(lomake, "textHinta").Text);
            // Two of the five in stock.
            Kentta<NumericUpDown>(lomake, "numericMaara").Value = 2;
            Klikkaa(lomake, "buttonLisaa");
            Kentta<CheckBox>(lomake, "check_lasku").Checked = true;
            Klikkaa(lomake, "buttonMyy");
            // A completed sale closes the form.
            Assert.True(lomake.IsDisposed);
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.Contains(viestit, v => v.Contains(Language.Translate("Tuotteidenmyyntilomake", "tuotteet_myyty")));
        // 5 − 2 = 3.
        Assert.Equal(3, StockOperations.FindStock(tuote, toimipiste).Varastossa);
        Varastotapahtuma myynti = Tapahtumat(tuote).Single(t => t.Muutos < 0);
        Assert.Equal(-2, myynti.Muutos);
        // The event holds the row total, 2 × 9.5 = 19, and the customer and branch of the sale.
        Assert.Equal(19.0, myynti.Hinta);
        Assert.Equal(asiakas.Asiakas_id, myynti.Asiakas_id);
        Assert.Equal(toimipiste.Toimipiste_id, myynti.Toimipiste_id);

        Laskutapahtuma rivi = new TransactionDao().haeVarastotapahtumalla(myynti.Varastotapa_id).Single();
        // With the invoice box checked, the sale also makes an invoice row of the customer, linked
        // to the stock event.
        Assert.Equal(Laskutapahtuma.MOVE_VARASTOTAPAHTUMA, rivi.Tyyppi);
        Assert.Equal(asiakas.Asiakas_id, rivi.Asiakas_id);
        Assert.Equal(19.0, rivi.Hinta);
        Assert.Equal(2, rivi.MaaraYht);
    }

    [Fact]
    public void SaleToCashRegisterOpensPaymentWithTheSum()
    {
        Tuote tuote = TuoteVarastossa(1);
        Ohjelma.Aja(() =>
        {
            ProductSalesForm lomake = new ProductSalesForm(null);
            lomake.MdiParent = SessionManager.GetMainForm();
            Hae(lomake, tuote.Nimi);
            Klikkaa(lomake, "buttonLisaa");
            Klikkaa(lomake, "pictureKassalle");
            Maksupaatelomake maksu = SessionManager.GetMainForm().MdiChildren.OfType<Maksupaatelomake>().Last();
            // One item at 9.5 is the sum passed to the payment form.
            Assert.Equal(9.5.ToString("f2"), Kentta<TextBox>(maksu, "text_summa").Text);
            maksu.Close();
        });

        // The stock drops from 1 to 0 already when the sale is handed to the cash register.
        Assert.Equal(0, StockOperations.FindStock(tuote, toimipiste).Varastossa);
        // The payment form records the payment; the sale itself made no invoice row yet.
        Assert.Empty(new TransactionDao().haeVarastotapahtumalla(Tapahtumat(tuote).Single(t => t.Muutos < 0).Varastotapa_id));
    }

    [Fact]
    public void SaleOfMoreThanInStockIsRefused()
    {
        Tuote tuote = TuoteVarastossa(1);
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            ProductSalesForm lomake = new ProductSalesForm(null);
            lomake.MdiParent = SessionManager.GetMainForm();
            Hae(lomake, tuote.Nimi);
            Kentta<NumericUpDown>(lomake, "numericMaara").Value = 2;
            Klikkaa(lomake, "buttonLisaa");
            // Two from a stock of one are not added to the items for sale.
            Assert.Empty(Kentta<ListBox>(lomake, "listMyytavat").Items);
            lomake.Close();
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.Contains(viestit, v => v.Contains(Language.Translate("Tuotteidenmyyntilomake", "ei_tarpeeksi_varastossa")));
        Assert.Equal(1, StockOperations.FindStock(tuote, toimipiste).Varastossa);
        // The stock rule itself: a withdrawal may not go below zero.
        Assert.Equal(3, StockOperations.RecordStockChange(tuote, toimipiste, null, null, null, null, -2, "", 0, 0));
        Assert.Single(Tapahtumat(tuote));
    }

    [Fact]
    public void StockFormShowsLevelsPerBranchAndBooksDelivery()
    {
        Tuote tuote = UusiTuote("Hierontavoide");
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            VarastonHallintaLomake lomake = new VarastonHallintaLomake(new List<Toimipiste> { toimipiste });
            DataGridView taulu = Kentta<DataGridView>(lomake, "dataGridView1");
            DataGridViewRow rivi = taulu.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == tuote.Tuote_id);
            // The third column holds the branch's stock level, 0 before any delivery.
            Assert.Equal(0, rivi.Cells[2].Value);
            taulu.ClearSelection();
            rivi.Selected = true;
            Kentta<NumericUpDown>(lomake, "numericMaara").Value = 5;
            Kentta<TextBox>(lomake, "textHinta").Text = "20";
            Klikkaa(lomake, "buttonKirjaa");
            rivi = taulu.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[0].Value == tuote.Tuote_id);
            Assert.Equal(5, rivi.Cells[2].Value);
            Assert.Equal(5, rivi.Cells[3].Value);

            // Taking out more than there is is refused.
            Kentta<NumericUpDown>(lomake, "numericMaara").Value = -6;
            Klikkaa(lomake, "buttonKirjaa");
            lomake.Close();
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.Contains(viestit, v => v.Contains(Language.Translate("Varastonhallinta", "varasto_virhe")));
        Assert.Equal(5, StockOperations.FindStock(tuote, toimipiste).Varastossa);
        Varastotapahtuma toimitus = Tapahtumat(tuote).Single();
        Assert.Equal(5, toimitus.Muutos);
        Assert.Equal(20.0, toimitus.Hinta);
    }

    [Fact]
    public void ReversalOfSaleRestoresStockWithCounterEntry()
    {
        Tuote tuote = TuoteVarastossa(4);
        // A sale of 3 at 3 × 9.5 = 28.5 leaves 1 in stock. LastSavedId gives that event's id.
        Assert.Equal(0, StockOperations.RecordStockChange(tuote, toimipiste, null, null, null, null, -3, "", 28.5, 0));
        int myynti = StockOperations.LastSavedId;
        Ohjelma.Aja(() =>
        {
            StockMovementsForm lomake = new StockMovementsForm();
            Klikkaa(lomake, "buttonHae");
            DataGridView taulu = Kentta<DataGridView>(lomake, "dataGridView1");
            DataGridViewRow rivi = taulu.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == myynti.ToString());
            Assert.Equal("-3", rivi.Cells[4].Value);
            Assert.Equal("1", rivi.Cells[5].Value);
            taulu.ClearSelection();
            rivi.Selected = true;
            // The question box is answered yes.
            Klikkaa(lomake, "button_vastak");
            lomake.Close();
        });

        Assert.Equal(4, StockOperations.FindStock(tuote, toimipiste).Varastossa);
        // The counter entry points to the sale, adds back 3 at the same price 28.5, and brings the
        // stock back to 1 + 3 = 4.
        Varastotapahtuma vasta = Tapahtumat(tuote).Single(t => t.Vastakirjaus_id == myynti);
        Assert.Equal(3, vasta.Muutos);
        Assert.Equal(28.5, vasta.Hinta);
    }

    [Fact]
    public void DemoStopsAtTenProducts()
    {
        ITuoteDao dao = SessionManager.annaTuoteDAO();
        // Fills the products up to the demo limit, so the next addition is the one over it.
        while (dao.Kappalemaara(false) < LicenseForm.DemoStockLimit)
            UusiTuote("Täyte");
        int ennen = dao.Kappalemaara(false);
        var viestit = new List<string>();
        Ohjelma.Aja(() =>
        {
            ProductForm lomake = new ProductForm();
            Kentta<TextBox>(lomake, "textNimi").Text = "Yksitoista";
            Kentta<TextBox>(lomake, "textHinta").Text = "1";
            Klikkaa(lomake, "buttonLisaa");
            lomake.Close();
        }, f => { viestit.Add(Tekstit(f)); return false; });

        Assert.True(LicenseForm.IsDemo);
        Assert.Contains(viestit, v => v.Contains(Language.Translate("Yleiset", "ei_oikeuksia")));
        // The refused addition leaves the count unchanged.
        Assert.Equal(ennen, dao.Kappalemaara(false));
    }

    /// <summary>
    /// On the server the product's name and description are kept per language
    /// (varasto_tuotteen_kielet); the product is read with its Finnish texts.
    /// </summary>
    [Fact]
    public void ServerKeepsProductNameByLanguage()
    {
        // The environment variables point the test at a MySQL server, with local defaults when
        // they are unset.
        AppSettings.DbServer = Environment.GetEnvironmentVariable("TESTI_DB_SERVER") ?? "localhost";
        AppSettings.DbName = Environment.GetEnvironmentVariable("TESTI_DB_NAME") ?? "asiakashallinta_testi";
        AppSettings.DbUser = Environment.GetEnvironmentVariable("TESTI_DB_USER") ?? "testi";
        AppSettings.DbPassword = Environment.GetEnvironmentVariable("TESTI_DB_PASSWORD") ?? "testi";
        TuoteDao dao = new TuoteDao();
        Tuote tuote = new Tuote { Nimi = "Tuotenimi", Lisatiedot = "kuvaus" };
        int id = dao.tallenna(tuote);
        // The online save also keeps a local copy under the server id.
        new SqliteTableAccess(typeof(Tuote)).Delete("tuote_id = " + id);
        try
        {
            using (var yhteys = new MySqlConnection(AppSettings.BuildConnectionString()))
            {
                yhteys.Open();
                var kysely = new MySqlCommand("SELECT nimi FROM varasto_tuotteen_kielet WHERE lang = 'fi' AND tuote_id = " + id, yhteys);
                Assert.Equal("Tuotenimi", kysely.ExecuteScalar());
                // Only the language table changes, so reading the name back shows it comes from
                // the Finnish language row.
                new MySqlCommand("UPDATE varasto_tuotteen_kielet SET nimi = 'Suomeksi' WHERE tuote_id = " + id, yhteys).ExecuteNonQuery();
                Assert.Equal("Suomeksi", dao.annaIdlla(id).Nimi);

                tuote.Nimi = "Uusi nimi";
                dao.paivita(tuote);
                // The update also wrote a local copy, which is deleted again before the server is
                // checked.
                new SqliteTableAccess(typeof(Tuote)).Delete("tuote_id = " + id);
                Assert.Equal("Uusi nimi", kysely.ExecuteScalar());
            }
        }
        finally
        {
            // Runs even when an assertion fails, removing the product's rows from both server
            // tables.
            using (var yhteys = new MySqlConnection(AppSettings.BuildConnectionString()))
            {
                yhteys.Open();
                new MySqlCommand("DELETE FROM varasto_tuotteen_kielet WHERE tuote_id = " + id, yhteys).ExecuteNonQuery();
                new MySqlCommand("DELETE FROM tuotteet WHERE tuote_id = " + id, yhteys).ExecuteNonQuery();
            }
        }
    }
}
