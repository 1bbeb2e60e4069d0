using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Kela direct reimbursement (shown when the licence's industry is 4; the program here is a demo,
/// so the tests open the forms the Kela menu opens, directly): a new claim from the waiting invoice
/// rows, saved and printed on the form's two pages; the claim search, and locking a sent claim.
/// </summary>
public class KelaTests : IDisposable
{
    /// <summary>
    /// Local ids go down from -2: the rows a test made are those below the lowest id at its start,
    /// and they are removed after it.
    /// </summary>
    private static readonly Type[] taulut = { typeof(SuorakorvausRivi), typeof(Suorakorvaus), typeof(Laskutapahtuma), typeof(Lasku), typeof(Asiakas) };
    private readonly Dictionary<Type, int> alimmat;

    private Asiakas asiakas;

    public KelaTests()
    {
        Ohjelma.Alusta();
        // The lowest ids are read before anything is saved, so the customer saved next lies below
        // them and Dispose removes it with the rest.
        alimmat = AlimmatIdt(taulut);
        asiakas = new Asiakas { Etunimi = "Kaisa", Sukunimi = "Kelalainen", Teksti5 = "010170-123A" };
        SessionManager.GetCustomerDao().tallenna(asiakas);
    }

    public void Dispose()
    {
        PoistaUudemmat(alimmat);
    }

    /// <summary>
    /// A click on the button: its Click handlers run (PerformClick does nothing on a form that is
    /// not shown).
    /// </summary>
    private static void Klikkaa(Form lomake, string nappi)
    {
        // The button is named by a string, so renaming its field in the form shows up only when
        // the test runs.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Kentta<Button>(lomake, nappi), new object[] { EventArgs.Empty });
    }

    private static string Tekstit(Control c)
    {
        // Recursive, so a dialog's message is found even when it sits in a nested label rather
        // than in the dialog's own Text.
        return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Tekstit));
    }

    /// <summary>
    /// An invoice with a Kela compensation row (type 6), stored as InvoiceForm.tallennalasku
    /// stores it with industry 4: its direct reimbursement row (type 4, linked to the invoice)
    /// waits for a claim.
    /// </summary>
    private SuorakorvausRivi OdottavaRivi()
    {
        Lasku lasku = new Lasku { Asiakas_id = asiakas.Asiakas_id, Saaja = "Fysio Oy", Tilinumero = "", Paivamaara = DateTime.Today, Erapaiva = DateTime.Today.AddDays(14), Viitenumero = "0" };
        SessionManager.annaLaskuDAO().tallenna(lasku);
        foreach (Laskutapahtuma lt in new[] { new Laskutapahtuma { Tyyppi = 7, Hinta = 60, Selite = "fysioterapia" }, new Laskutapahtuma { Tyyppi = 6, Hinta = -45, Selite = "Kela-korvaus" } })
        {
            lt.Lasku_id = lasku.Lasku_id;
            lt.Asiakas_id = asiakas.Asiakas_id;
            lt.MaaraYht = 1;
            lt.Paivamaara = DateTime.Today;
            SessionManager.annaLaskutapahtumaDAO().tallenna(lt);
        }
        // Tapahtuma_id holds the invoice id. Costs 60 is the treatment row, compensation 45 is the
        // negated type 6 row, and the own share is 60 − 45 = 15. With no Suorakorvaus_id the row
        // waits for a claim.
        SuorakorvausRivi rivi = new SuorakorvausRivi { Asiakas_id = asiakas.Asiakas_id, Tapahtuma_id = lasku.Lasku_id, Tyyppi = 4, Kustannukset = 60, Korvaus = 45, Omavastuu = 15, Kateismaksu_paiva = lasku.Paivamaara, Tilisiirron_erapaiva = lasku.Erapaiva };
        SessionManager.GetSuorakorvausRiviDAO().tallenna(rivi);
        return rivi;
    }

    private static Suorakorvaus UusiSuorakorvaus(string tunniste)
    {
        Suorakorvaus sk = new Suorakorvaus { Tunniste = tunniste, Paivamaara = DateTime.Today };
        SessionManager.GetDirectDebitRepository().tallenna(sk);
        return sk;
    }

    private static List<int> RivienIdt(SuorakorvausForm lomake)
    {
        // The tenth column holds the row id, so this depends on the grid's column order.
        return Kentta<DataGridView>(lomake, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells[9].Value)).ToList();
    }

    /// <summary>
    /// Prints the claim on bitmaps as the print job does (printing itself is refused in the demo):
    /// the page handler runs from page 1 until it has no more pages, on the form's background
    /// images beside the program. Gives the number of pages.
    /// </summary>
    private static int Tulosta(SuorakorvausForm lomake)
    {
        string kansio = Environment.CurrentDirectory;
        // The form's background images lie beside the program, so the working directory is its
        // base directory while printing. The finally restores it for the tests that follow.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        try
        {
            // The page counter starts at 1, as at the start of a print job.
            typeof(SuorakorvausForm).GetField("sivu", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lomake, 1);
            MethodInfo tulostaSivu = typeof(SuorakorvausForm).GetMethod("tulostaSivu", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int sivuja = 1; ; sivuja++)
            {
                using (Bitmap kuva = new Bitmap(1169, 827))
                using (Graphics g = Graphics.FromImage(kuva))
                {
                    // Margins of 50 on each side: 1169 − 100 = 1069 wide and 827 − 100 = 727 high.
                    // The page settings and the sender are null.
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 1069, 727), new Rectangle(0, 0, 1169, 827), null);
                    tulostaSivu.Invoke(lomake, new object[] { null, e });
                    // Returns on the first page that does not ask for another, so a handler that
                    // always asks for more keeps this loop running.
                    if (!e.HasMorePages) return sivuja;
                }
            }
        }
        finally
        {
            Environment.CurrentDirectory = kansio;
        }
    }

    [Fact]
    public void UusiSuorakorvausOdottavistaRiveistaTallentuuJaTulostuu()
    {
        SuorakorvausRivi rivi = OdottavaRivi();
        List<string> ikkunat = new List<string>();
        Suorakorvaus sk = null;
        int sivuja = 0;
        Ohjelma.Aja(() =>
        {
            SuorakorvausForm lomake = new SuorakorvausForm(null);
            lomake.MdiParent = SessionManager.GetMainForm();
            Klikkaa(lomake, "button_lisaa_odottavat");
            Assert.Contains(rivi.Suorakorvausrivi_id, RivienIdt(lomake));
            Kentta<TextBox>(lomake, "text_tunniste").Text = "SK-1";
            Klikkaa(lomake, "button_tallenna");
            // After saving, the form's own field holds the stored claim and its id.
            sk = Kentta<Suorakorvaus>(lomake, "suorakorvaus");
            sivuja = Tulosta(lomake);
            lomake.Close();
        }, f => { ikkunat.Add(f.GetType().Name + ": " + Tekstit(f)); return false; });

        Assert.Contains(ikkunat, t => t.Contains("tallennus_teksti"));
        Assert.DoesNotContain(ikkunat, t => t.StartsWith("ErrorDialog"));
        Assert.Equal("SK-1", SessionManager.GetDirectDebitRepository().annaIdlla(sk.Suorakorvaus_id).Tunniste);
        // The row is now the claim's, still linked to its invoice, and no longer waits.
        SuorakorvausRivi tallennettu = SessionManager.GetSuorakorvausRiviDAO().annaSuorakorvauksenRivit(sk.Suorakorvaus_id).Single(r => r.Suorakorvausrivi_id == rivi.Suorakorvausrivi_id);
        Assert.Equal(rivi.Tapahtuma_id, tallennettu.Tapahtuma_id);
        Assert.Equal(4, tallennettu.Tyyppi);
        Assert.DoesNotContain(SessionManager.GetSuorakorvausRiviDAO().annaOdottavat(), r => r.Suorakorvausrivi_id == rivi.Suorakorvausrivi_id);
        // A single row fits on one page.
        Assert.Equal(1, sivuja);
    }

    [Fact]
    public void HakuLoytaaSuorakorvauksenJaAvaaSenRiveineen()
    {
        Suorakorvaus sk = UusiSuorakorvaus("SK-HAKU");
        SuorakorvausRivi rivi = OdottavaRivi();
        // Linking the row to the claim takes it out of the waiting rows.
        rivi.Suorakorvaus_id = sk.Suorakorvaus_id;
        SessionManager.GetSuorakorvausRiviDAO().paivita(rivi);
        Ohjelma.Aja(() =>
        {
            rioilyselaus haku = new rioilyselaus();
            haku.MdiParent = SessionManager.GetMainForm();
            DataGridView grid = Kentta<DataGridView>(haku, "grid_suorakorvaukset");
            DataGridViewRow loydetty = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Suorakorvaus)r.Cells["suorakorvaus"].Value).Suorakorvaus_id == sk.Suorakorvaus_id);
            // The fifth column counts the claim's rows. The seventh holds the compensation sum as
            // text, formatted in the current culture, so the expected text is made the same way.
            Assert.Equal(1, loydetty.Cells[4].Value);
            Assert.Equal((45.0).ToString("f2"), loydetty.Cells[6].Value);
            // The current cell picks the row that the open button opens.
            grid.CurrentCell = loydetty.Cells[1];
            Klikkaa(haku, "nappula_avaa");
            // The opened form is found among the main window's MDI children by its claim id.
            // Single fails if the click opened none or two.
            SuorakorvausForm lomake = SessionManager.GetMainForm().MdiChildren.OfType<SuorakorvausForm>().Single(l => Kentta<Suorakorvaus>(l, "suorakorvaus")?.Suorakorvaus_id == sk.Suorakorvaus_id);
            Assert.Equal("SK-HAKU", Kentta<TextBox>(lomake, "text_tunniste").Text);
            Assert.Equal(new List<int> { rivi.Suorakorvausrivi_id }, RivienIdt(lomake));
            lomake.Close();
            haku.Close();
        });
    }

    [Fact]
    public void OdottavatOvatLiittamattomatPoistamattomatRivitKerranKukin()
    {
        // The three rows are one still waiting, one already on another claim and one marked
        // deleted. Only the first may be added.
        SuorakorvausRivi odottava = OdottavaRivi(), liitetty = OdottavaRivi(), poistettu = OdottavaRivi();
        liitetty.Suorakorvaus_id = UusiSuorakorvaus("SK-VANHA").Suorakorvaus_id;
        SessionManager.GetSuorakorvausRiviDAO().paivita(liitetty);
        poistettu.Poistettu = 1;
        SessionManager.GetSuorakorvausRiviDAO().paivita(poistettu);
        Ohjelma.Aja(() =>
        {
            SuorakorvausForm lomake = new SuorakorvausForm(null);
            Klikkaa(lomake, "button_lisaa_odottavat");
            // A second click must not add the same row again, so the id has to appear exactly
            // once.
            Klikkaa(lomake, "button_lisaa_odottavat");
            List<int> idt = RivienIdt(lomake);
            Assert.Single(idt, odottava.Suorakorvausrivi_id);
            Assert.DoesNotContain(liitetty.Suorakorvausrivi_id, idt);
            Assert.DoesNotContain(poistettu.Suorakorvausrivi_id, idt);
            lomake.Close();
        });
    }

    private Suorakorvaus Riveja(int maara)
    {
        Suorakorvaus sk = new Suorakorvaus { Tunniste = "SK-" + maara, Paivamaara = DateTime.Today, Rivit = new List<SuorakorvausRivi>() };
        // These rows are never saved. Their ids start at -1000 and go down, each distinct, and
        // they are numbered from 1.
        for (int i = 0; i < maara; i++)
            sk.Rivit.Add(new SuorakorvausRivi { Suorakorvausrivi_id = -1000 - i, Asiakas_id = asiakas.Asiakas_id, Numero = i + 1, Kustannukset = 60, Korvaus = 45, Omavastuu = 15, Kateismaksu_paiva = DateTime.Today, Tilisiirron_erapaiva = DateTime.Today });
        return sk;
    }

    [Fact]
    public void YhdeksantoistaRiviaMahtuuEnsimmaiselleSivulleLoputToiselle()
    {
        Ohjelma.Aja(() =>
        {
            SuorakorvausForm lomake = new SuorakorvausForm(Riveja(19));
            Assert.Equal(1, Tulosta(lomake));
            lomake.Close();
            // With 34 rows, 19 go on the first page and 15 on the second.
            lomake = new SuorakorvausForm(Riveja(34));
            Assert.Equal(2, Tulosta(lomake));
            lomake.Close();
        });
    }

    [Fact]
    public void YliKolmekymmentaNeljaRiviaEiTallennu()
    {
        List<string> ikkunat = new List<string>();
        Ohjelma.Aja(() =>
        {
            // One row more than the two pages hold. Saving is refused with a message, and no claim
            // called SK-35 is stored.
            SuorakorvausForm lomake = new SuorakorvausForm(Riveja(35));
            Klikkaa(lomake, "button_tallenna");
            lomake.Close();
        }, f => { ikkunat.Add(f.GetType().Name + ": " + Tekstit(f)); return false; });

        Assert.Contains(ikkunat, t => t.Contains("liikaa_riveja_otsikko"));
        Assert.DoesNotContain(SessionManager.GetDirectDebitRepository().annaKaikki(false), s => s.Tunniste == "SK-35");
    }

    [Fact]
    public void LukittuSuorakorvausAvautuuVainKatseltavaksi()
    {
        Suorakorvaus sk = UusiSuorakorvaus("SK-LUKKO");
        Ohjelma.Aja(() =>
        {
            rioilyselaus haku = new rioilyselaus();
            haku.MdiParent = SessionManager.GetMainForm();
            DataGridView grid = Kentta<DataGridView>(haku, "grid_suorakorvaukset");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Suorakorvaus)r.Cells["suorakorvaus"].Value).Suorakorvaus_id == sk.Suorakorvaus_id).Cells[1];
            Klikkaa(haku, "nappula_lukitse");
            Assert.Equal(1, SessionManager.GetDirectDebitRepository().annaIdlla(sk.Suorakorvaus_id).Lukittu);

            // The row is found again by claim id, so the test does not rely on the row object
            // surviving the lock.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((Suorakorvaus)r.Cells["suorakorvaus"].Value).Suorakorvaus_id == sk.Suorakorvaus_id).Cells[1];
            Klikkaa(haku, "nappula_avaa");
            SuorakorvausForm lomake = SessionManager.GetMainForm().MdiChildren.OfType<SuorakorvausForm>().Single(l => Kentta<Suorakorvaus>(l, "suorakorvaus")?.Suorakorvaus_id == sk.Suorakorvaus_id);
            // A locked claim can still be printed but not saved or extended with waiting rows.
            Assert.False(Kentta<Button>(lomake, "button_tallenna").Enabled);
            Assert.False(Kentta<Button>(lomake, "button_lisaa_odottavat").Enabled);
            Assert.True(Kentta<Button>(lomake, "button_tulosta").Enabled);
            lomake.Close();
            haku.Close();
        });
    }
}
