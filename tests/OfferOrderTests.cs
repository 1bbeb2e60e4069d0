using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Offers, orders and notes: the offer form with its rows and sums, an offer turned into an order,
/// the offer and order searches, and the notes grid with its columns. The menus open these behind
/// the TarjousJaTilaus / HasSecondaryEdition licence; the tests open the forms directly. The price
/// cells are parsed as on a Finnish machine (comma decimals), so the UI thread runs in fi-FI;
/// one test runs in the culture the program was started with, which tests/run.sh makes Finnish.
/// </summary>
public class OfferOrderTests : IDisposable
{
    /// <summary>
    /// Local ids go down from -2, so the rows a test made are those below the lowest id at its
    /// start; they are removed after it.
    /// </summary>
    private static readonly Type[] taulut = { typeof(YleisTarjous), typeof(YleisTarjousRivi), typeof(Tilaus), typeof(TilattuTuote), typeof(Tuote), typeof(Asiakas), typeof(MuistionRivi), typeof(MuistionSarake), typeof(MuistionSolu) };
    private readonly Dictionary<Type, int> alimmat;
    private readonly SessionRecovery paaikkuna;
    private readonly Asiakas asiakas, maksaja;
    private readonly Tuote tuote;

    public OfferOrderTests()
    {
        paaikkuna = Ohjelma.Alusta();
        alimmat = AlimmatIdt(taulut);
        string tunnus = Guid.NewGuid().ToString("N").Substring(0, 8);
        asiakas = new Asiakas { Etunimi = "Tero", Sukunimi = "Tarjous" + tunnus, Sahkoposti = "tero@esimerkki.fi" };
        maksaja = new Asiakas { Etunimi = "Maija", Sukunimi = "Maksaja" + tunnus };
        SessionManager.GetCustomerDao().tallenna(asiakas);
        SessionManager.GetCustomerDao().tallenna(maksaja);
        tuote = new Tuote { Nimi = "Hierontaöljy " + tunnus, A_hinta = 12.40, Alv = 24 };
        SessionManager.annaTuoteDAO().tallenna(tuote);
    }

    public void Dispose()
    {
        PoistaUudemmat(alimmat);
    }

    /// <summary>
    /// Calls a form's event handler as its control would.
    /// </summary>
    private static void Klikkaa(object lomake, string kasittelija)
    {
        lomake.GetType().GetMethod(kasittelija, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lomake, new object[] { null, EventArgs.Empty });
    }

    /// <summary>
    /// Runs toiminto on the UI thread in fi-FI and gives the shared thread its culture back.
    /// </summary>
    private static void Suomeksi(Action toiminto)
    {
        Ohjelma.Aja(() =>
        {
            CultureInfo vanha = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
            try { toiminto(); }
            finally { Thread.CurrentThread.CurrentCulture = vanha; }
        });
    }

    /// <summary>
    /// A new offer as a user makes it: customer and payer, the product through the product search,
    /// then quantity 3 and discount 10 % typed into the row.
    /// </summary>
    private Tarjouslomake UusiTarjous()
    {
        Tarjouslomake lomake = new Tarjouslomake { MdiParent = paaikkuna };
        Klikkaa(lomake, "TarjouslomakeShown");
        lomake.liitaAsiakas(asiakas);
        lomake.liitaMaksaja(maksaja);
        Kentta<TextBox>(Kentta<TuoteHaku>(lomake, "tuoteHaku1"), "textHaku").Text = tuote.Nimi;
        Klikkaa(lomake, "Button_lisaaClick");
        DataGridViewRow rivi = Kentta<DataGridView>(lomake, "dataGridView1").Rows[0];
        rivi.Cells["column_maara"].Value = "3";
        rivi.Cells["column_ale_prosentti"].Value = "10";
        return lomake;
    }

    private static void Tyhjenna(Form lomake)
    {
        foreach (Form lapsi in lomake.MdiParent.MdiChildren)
            lapsi.Dispose();
    }

    [Fact]
    public void TarjousLaskeeAlennuksenJaVeronJaTallentuuRiveineen()
    {
        YleisTarjous tarjous = null;
        Suomeksi(() =>
        {
            Tarjouslomake lomake = UusiTarjous();
            // 12.40 with 24 % VAT is 10.00 net; 3 pieces 30.00, less 10 % 27.00, with VAT 33.48.
            Assert.EndsWith("27,00", Kentta<Label>(lomake, "label_veroton_yht").Text);
            Assert.EndsWith("33,48", Kentta<Label>(lomake, "label_verollinen_yht").Text);
            Klikkaa(lomake, "Button_tallennaClick");
            tarjous = Kentta<YleisTarjous>(lomake, "tarjous");
            Tyhjenna(lomake);
        });

        YleisTarjous tallennettu = SessionManager.annaYleisTarjousDAO().annaIdlla(tarjous.Id);
        Assert.Equal(asiakas.Asiakas_id, tallennettu.Asiakas_id);
        Assert.Equal(maksaja.Asiakas_id, tallennettu.Maksaja_id);
        List<YleisTarjousRivi> rivit = SessionManager.annaYleisTarjousRiviDAO().annaTarjouksella(tarjous.Id);
        YleisTarjousRivi r = Assert.Single(rivit);
        Assert.Equal(tuote.Tuote_id, r.Tuote_id);
        Assert.Equal(37.20, r.Hinta, 2);
        Assert.Equal(10, r.Ale_prosentti);
        Assert.Equal(33.48, tallennettu.kokonaisSumma(rivit), 2);
        Assert.Equal(27.00, tallennettu.kokonaisSummaVeroton(rivit), 2);

        // Opened again, the stored row gives the same sums.
        Suomeksi(() =>
        {
            Tarjouslomake lomake = new Tarjouslomake(tallennettu) { MdiParent = paaikkuna };
            Klikkaa(lomake, "TarjouslomakeShown");
            Assert.Equal(1, Kentta<DataGridView>(lomake, "dataGridView1").Rows.Count);
            Assert.EndsWith("33,48", Kentta<Label>(lomake, "label_verollinen_yht").Text);
            Tyhjenna(lomake);
        });
    }

    [Fact]
    public void TarjouksestaTehtyTilausKantaaRivit()
    {
        Tilaus tilaus = null;
        Suomeksi(() =>
        {
            Tarjouslomake lomake = UusiTarjous();
            Klikkaa(lomake, "ButtonLuoTilausClick");
            Tilauslomake tilauslomake = paaikkuna.MdiChildren.OfType<Tilauslomake>().Single();
            // The order form opens with the offer's sums.
            Assert.EndsWith("27,00", Kentta<Label>(tilauslomake, "label_veroton_yht").Text);
            Assert.EndsWith("33,48", Kentta<Label>(tilauslomake, "label_verollinen_yht").Text);
            Klikkaa(tilauslomake, "Button_tallennaClick");
            tilaus = Kentta<Tilaus>(tilauslomake, "tarjous");
            Tyhjenna(lomake);
        });

        tilaus = SessionManager.annaTilausDAO().annaIdlla(tilaus.Id);
        Assert.Equal(asiakas.Asiakas_id, tilaus.Asiakas_id);
        Assert.Equal(maksaja.Asiakas_id, tilaus.Maksaja_id);
        TilattuTuote rivi = Assert.Single(SessionManager.annaTilattuTuoteDAO().annaTilauksella(tilaus.Id));
        Assert.Equal(tuote.Tuote_id, rivi.Tuote_id);
        Assert.Equal(3, rivi.Maara);
        Assert.Equal(37.20, rivi.Hinta, 2);
        Assert.Equal(10, rivi.Ale_prosentti);
        Assert.Equal(33.48, tilaus.kokonaisSumma(new List<TilattuTuote> { rivi }), 2);
    }

    [Fact]
    public void TarjousrivinMuokkausPitaaHinnatOhjelmanKielella()
    {
        // Without Suomeksi: the program reads the cells as Finnish amounts in the culture it was
        // started with (tests/run.sh sets LANG=fi_FI.UTF-8); under a C locale every row edit
        // multiplied the prices by 100.
        Ohjelma.Aja(() =>
        {
            Tarjouslomake lomake = UusiTarjous();
            DataGridViewRow rivi = Kentta<DataGridView>(lomake, "dataGridView1").Rows[0];
            Assert.Equal("12,40", rivi.Cells["column_verollinen_kplhinta"].Value);
            Assert.EndsWith("33,48", Kentta<Label>(lomake, "label_verollinen_yht").Text);
            // A price typed with a point: 15.50 with 24 % VAT is 12.50 net; 3 pieces less 10 % 41.85.
            rivi.Cells["column_verollinen_kplhinta"].Value = "15.50";
            Assert.Equal("12,50", rivi.Cells["column_veroton_kplhinta"].Value);
            Assert.EndsWith("41,85", Kentta<Label>(lomake, "label_verollinen_yht").Text);
            Tyhjenna(lomake);
        });
    }

    [Fact]
    public void TarjoushakuNayttaaMerkitseeLahetetyksiJaPoistaa()
    {
        YleisTarjous tarjous = null;
        Suomeksi(() =>
        {
            Tarjouslomake lomake = UusiTarjous();
            Klikkaa(lomake, "Button_tallennaClick");
            tarjous = Kentta<YleisTarjous>(lomake, "tarjous");
            Tyhjenna(lomake);

            Tarjoushakulomake haku = new Tarjoushakulomake(null) { MdiParent = paaikkuna };
            Kentta<TextBox>(haku, "text_haku").Text = asiakas.Sukunimi;
            Klikkaa(haku, "Button_haeClick");
            DataGridView grid = Kentta<DataGridView>(haku, "dataGridView1");
            DataGridViewRow rivi = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(tarjous.Id, ((YleisTarjous)rivi.Cells["Column_tarjous"].Value).Id);
            Assert.Equal(33.48, (double)rivi.Cells["Column_summa"].Value, 2);

            rivi.Selected = true;
            Klikkaa(haku, "Button_naytaClick");
            Assert.Single(paaikkuna.MdiChildren.OfType<Tarjouslomake>());

            rivi.Cells["Column_valinta"].Value = true;
            Klikkaa(haku, "Button_lahetetyiksiClick");
            Assert.Equal(1, SessionManager.annaYleisTarjousDAO().annaIdlla(tarjous.Id).Lahetetty);

            Klikkaa(haku, "Button_poistaClick");
            Assert.Equal(0, grid.Rows.Count);
            Tyhjenna(haku);
        });
        Assert.Equal(1, SessionManager.annaYleisTarjousDAO().annaIdlla(tarjous.Id).Poistettu);
    }

    [Fact]
    public void UusiTilausLoytyyTilaushaullaJaPoistuu()
    {
        Tilaus tilaus = null;
        Suomeksi(() =>
        {
            Tilauslomake lomake = new Tilauslomake { MdiParent = paaikkuna };
            Klikkaa(lomake, "TilauslomakeShown");
            lomake.liitaAsiakas(asiakas);
            Kentta<TextBox>(Kentta<TuoteHaku>(lomake, "tuoteHaku1"), "textHaku").Text = tuote.Nimi;
            Klikkaa(lomake, "Button_lisaaClick");
            Kentta<DataGridView>(lomake, "dataGridView1").Rows[0].Cells["column_maara"].Value = "2";
            Assert.EndsWith("24,80", Kentta<Label>(lomake, "label_verollinen_yht").Text);
            Klikkaa(lomake, "Button_tallennaClick");
            tilaus = Kentta<Tilaus>(lomake, "tarjous");
            Tyhjenna(lomake);

            Tilaushakulomake haku = new Tilaushakulomake(null) { MdiParent = paaikkuna };
            Kentta<TextBox>(haku, "text_haku").Text = asiakas.Sukunimi;
            Klikkaa(haku, "Button_haeClick");
            DataGridView grid = Kentta<DataGridView>(haku, "dataGridView1");
            DataGridViewRow rivi = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal(tilaus.Id, ((Tilaus)rivi.Cells["Column_tarjous"].Value).Id);
            Assert.Equal(24.80, (double)rivi.Cells["Column_summa"].Value, 2);

            rivi.Cells["Column_valinta"].Value = true;
            Klikkaa(haku, "Button_lahetetyiksiClick");
            Klikkaa(haku, "Button_poistaClick");
            Assert.Equal(0, grid.Rows.Count);
            Tyhjenna(haku);
        });
        tilaus = SessionManager.annaTilausDAO().annaIdlla(tilaus.Id);
        Assert.Equal(1, tilaus.Lahetetty);
        Assert.Equal(1, tilaus.Poistettu);
    }

    /// <summary>
    /// Types a text into a memo cell as the grid does: the cell's converter makes a MuistionSolu
    /// and the bound row takes it.
    /// </summary>
    private static void Kirjoita(DataRow rivi, string sarake, string teksti)
    {
        rivi[sarake] = TypeDescriptor.GetConverter(typeof(MuistionSolu)).ConvertFrom(teksti);
    }

    private static DataRow Rivi(NotesForm muistio, int id)
    {
        return Kentta<DataTable>(muistio, "taulu").Rows.Cast<DataRow>().Single(r => (int)r[0] == id);
    }

    [Fact]
    public void MuistionSoluTallennettunaOnTallaLatauksenJalkeen()
    {
        string sarake = "Sarake " + Guid.NewGuid().ToString("N").Substring(0, 6);
        int riviId = 0;
        Ohjelma.Aja(() =>
        {
            NotesForm muistio = new NotesForm { MdiParent = paaikkuna };
            muistio.LoadMemos();
            // A new column through the columns window; saving it reloads the grid.
            Klikkaa(muistio, "ButtonSarakkeetClick");
            MemoColumnsForm sarakkeet = paaikkuna.MdiChildren.OfType<MemoColumnsForm>().Single();
            Klikkaa(sarakkeet, "MuistionSarakkeetlomakeShown");
            Kentta<TextBox>(sarakkeet, "textBox1").Text = sarake;
            Klikkaa(sarakkeet, "ButtonLisaaClick");
            Klikkaa(sarakkeet, "ButtonTallennaClick");
            Assert.Contains(sarake, Kentta<DataTable>(muistio, "taulu").Columns.Cast<DataColumn>().Select(c => c.ColumnName));

            Klikkaa(muistio, "ButtonLisaaRiviClick");
            DataTable taulu = Kentta<DataTable>(muistio, "taulu");
            DataRow uusi = taulu.Rows[taulu.Rows.Count - 1];
            Kirjoita(uusi, sarake, "soita Tarjalle");
            Klikkaa(muistio, "ButtonTallennaClick");
            riviId = (int)uusi[0];
            Assert.NotEqual(0, riviId);
            muistio.Dispose();

            muistio = new NotesForm { MdiParent = paaikkuna };
            muistio.LoadMemos();
            Assert.Equal("soita Tarjalle", Rivi(muistio, riviId)[sarake].ToString());
            // A stored cell edited and saved again.
            Kirjoita(Rivi(muistio, riviId), sarake, "soitettu");
            Klikkaa(muistio, "ButtonTallennaClick");
            muistio.Dispose();

            muistio = new NotesForm { MdiParent = paaikkuna };
            muistio.LoadMemos();
            Assert.Equal("soitettu", Rivi(muistio, riviId)[sarake].ToString());
            Tyhjenna(muistio);
        });
    }
}
