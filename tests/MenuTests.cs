using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Sales statistics from the main menu, and the button start page (ButtonMenuForm) whose buttons
/// open their jobs.
/// </summary>
public class MenuTests
{
    private readonly SessionRecovery paaikkuna;

    public MenuTests()
    {
        paaikkuna = Ohjelma.Alusta();
    }

    /// <summary>
    /// Clicks a control as the user would: its Click event runs the handler the designer wired.
    /// </summary>
    private static void Klikkaa(Control nappi)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nappi, new object[] { EventArgs.Empty });
    }

    private static Lasku Lasku(DateTime paiva, int poistettu, params Laskutapahtuma[] rivit)
    {
        Lasku lasku = new Lasku { Paivamaara = paiva, Erapaiva = paiva.AddDays(14), Viitenumero = "0", Poistettu = poistettu };
        SessionManager.annaLaskuDAO().tallenna(lasku);
        foreach (Laskutapahtuma rivi in rivit)
        {
            rivi.Lasku_id = lasku.Lasku_id;
            SessionManager.annaLaskutapahtumaDAO().tallenna(rivi);
        }
        return lasku;
    }

    private static Laskutapahtuma Rivi(double hinta, int alv, int ale = 0, int poistettu = 0)
    {
        return new Laskutapahtuma { Hinta = hinta, Alv = alv, Ale_prosentti = ale, MaaraYht = 1, Poistettu = poistettu, Paivamaara = DateTime.Now };
    }

    private static void Maksu(Lasku lasku, double summa)
    {
        SessionManager.annaMaksusuoritusDAO().tallenna(new Maksusuoritus { Lasku_id = lasku.Lasku_id, Summa = summa, Maksu_paiva = lasku.Paivamaara, Kirjaus_paiva = lasku.Paivamaara });
    }

    [Fact]
    public void MyyntitilastoLaskeePaivittainLaskujenRiveistaJaMaksuista()
    {
        // Invoices on two days of a range no other test uses, a deleted one and one after the range.
        DateTime paiva = new DateTime(2041, 5, 16, 10, 0, 0);
        Lasku(paiva, 0, Rivi(124, 24), Rivi(999, 24, 0, 1));
        Lasku b = Lasku(paiva.AddHours(8), 0, Rivi(62, 24));
        Lasku c = Lasku(paiva.AddDays(1), 0, Rivi(110, 10, 10));
        Lasku(paiva.AddDays(1), 1, Rivi(500, 24));
        Lasku(paiva.AddDays(3), 0, Rivi(1000, 24));
        Maksu(b, 30);
        Maksu(c, 99);

        List<string[]> rivit = null;
        Ohjelma.Aja(() =>
        {
            typeof(SessionRecovery).GetMethod("TarkasteleTilastojaToolStripMenuItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(paaikkuna, new object[] { null, EventArgs.Empty });
            SalesStatisticsForm lomake = paaikkuna.MdiChildren.OfType<SalesStatisticsForm>().Last();
            Kentta<DateTimePicker>(lomake, "date_alku").Value = paiva.Date;
            Kentta<DateTimePicker>(lomake, "date_loppu").Value = paiva.Date.AddDays(2);
            Klikkaa(Kentta<Button>(lomake, "button_hae"));
            rivit = Kentta<DataGridView>(lomake, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(s => s.Value.ToString()).ToArray()).ToList();
            lomake.Close();
        });

        // Day, invoices, without VAT, with VAT (the discount off), paid; the totals last.
        Assert.Equal(new[] {
            new[] { paiva.ToShortDateString(), "2", 150.0.ToString("f2"), 186.0.ToString("f2"), 30.0.ToString("f2") },
            new[] { paiva.AddDays(1).ToShortDateString(), "1", 90.0.ToString("f2"), 99.0.ToString("f2"), 99.0.ToString("f2") },
            new[] { "yhteensa", "3", 240.0.ToString("f2"), 285.0.ToString("f2"), 129.0.ToString("f2") } }, rivit);
    }

    /// <summary>
    /// Each button of the start page, clicked with its licence feature on (the demo's licence bits
    /// come back afterwards), opens its form in the main window. InvoiceForm hosts the WPF KPGrid,
    /// which Mono cannot load (README): under Mono that click fails on the type, as the user sees.
    /// </summary>
    [Fact]
    public void PainikelomakkeenJokainenNappiAvaaLomakkeensa()
    {
        bool mono = Type.GetType("Mono.Runtime") != null;
        var odotetut = new Dictionary<string, string> {
            { "buttonUusiLasku", mono ? "TypeLoadException KPGrid" : "InvoiceForm" },
            { "buttonReskontra", "LedgerForm" },
            { "buttonTilioteTiedostosta", "StatementFileForm" },
            { "buttonTiliotePankista", "BankConnectionForm" },
            { "buttonUusiMaksu", "Maksupaatelomake" },
            { "buttonKassatapahtumat", "Kassatapahtumatlomake" },
            { "buttonUusiAsiakas", "CustomerForm" },
            { "buttonHaeAsiakas", "CustomerListForm" },
            { "buttonUusiKaynti", "VisitForm" },
            { "buttonHaeKaynti", "SearchForm" },
            { "buttonMyyTuotteita", "ProductSalesForm" },
            { "buttonVarastotilanne", "VarastonHallintaLomake" },
            { "buttonVarastotapahtumat", "StockMovementsForm" },
            { "buttonTilastot", "SalesStatisticsForm" },
            { "buttonMuistio", "NotesForm" },
        };
        var avatut = new Dictionary<string, string>();
        var viestit = new List<string>();
        // Stock levels need a branch.
        Toimipiste oma = null;
        if (!SessionManager.GetBranchDao().annaKaikki().Any(t => t.Poistettu != 1))
        {
            oma = new Toimipiste { Nimi = "Valikkopiste", Osoite = "" };
            SessionManager.GetBranchDao().tallenna(oma);
        }
        FieldInfo bitit = typeof(LicenseForm).GetField("bits2", BindingFlags.NonPublic | BindingFlags.Static);
        FieldInfo demo = typeof(LicenseForm).GetField("demo", BindingFlags.NonPublic | BindingFlags.Static);
        int vanhat = (int)bitit.GetValue(null);
        bool vanhaDemo = (bool)demo.GetValue(null);
        // Module1 (notes), Module3 (bank statements), cash register; the bank connection is for a
        // full licence only.
        bitit.SetValue(null, vanhat | 0x01 | 0x04 | 0x08);
        demo.SetValue(null, false);
        try
        {
            Ohjelma.Aja(() =>
            {
                ButtonMenuForm sivu = new ButtonMenuForm(paaikkuna);
                foreach (string nappi in odotetut.Keys)
                {
                    List<Form> ennen = paaikkuna.MdiChildren.ToList();
                    try
                    {
                        Klikkaa(Kentta<Button>(sivu, nappi));
                        // A search window that is already open is brought forward instead.
                        Form uusi = paaikkuna.MdiChildren.Except(ennen).LastOrDefault()
                            ?? paaikkuna.MdiChildren.LastOrDefault(f => f.GetType().Name == odotetut[nappi] && f.Visible);
                        avatut[nappi] = uusi == null ? "-" : uusi.GetType().Name;
                    }
                    catch (TargetInvocationException e)
                    {
                        avatut[nappi] = e.InnerException.GetType().Name + (e.InnerException.Message.Contains("KPGrid") ? " KPGrid" : "");
                    }
                    foreach (Form f in paaikkuna.MdiChildren.Except(ennen))
                        f.Close();
                }
                sivu.Dispose();
            }, f => { viestit.Add(f.Text); return false; });
        }
        finally
        {
            bitit.SetValue(null, vanhat);
            demo.SetValue(null, vanhaDemo);
            if (oma != null)
            {
                new SqliteTableAccess(typeof(Toimipiste)).Delete("toimipiste_id = " + oma.Toimipiste_id);
                SessionManager.LoadBranches(true);
            }
        }

        Assert.Equal(odotetut, avatut);
        Assert.Empty(viestit);
    }
}
