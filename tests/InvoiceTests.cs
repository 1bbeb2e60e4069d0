using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Invoicing: the invoice as InvoiceForm stores it (the form hosts WPF and does not open under
/// Mono, so its steps are taken here through Lasku and the DAOs), the ledger (LedgerForm), the
/// summary, printing, e-mail, e-invoicing, card payment and the cash register.
/// </summary>
public class InvoiceTests
{
    /// <summary>
    /// Static so that the customer is created and stored only once per run, even though xUnit
    /// builds a new instance of the class for each test.
    /// </summary>
    private static Asiakas asiakas;

    public InvoiceTests()
    {
        Ohjelma.Alusta();
        if (asiakas == null)
        {
            asiakas = new Asiakas { Etunimi = "Laila", Sukunimi = "Laskutettava", Lahiosoite = "Katu 1", Postinumero = "00100", Postipaikka = "Helsinki", Sahkoposti = "laila@esimerkki.fi" };
            SessionManager.GetCustomerDao().tallenna(asiakas);
        }
    }

    /// <summary>
    /// Builds an unsaved row for the shared customer. Hinta is the row total including VAT, not a
    /// unit price: ale is a discount percentage and maara is the count.
    /// </summary>
    private static Laskutapahtuma Rivi(int tyyppi, double hinta, int alv, int ale = 0, double maara = 1)
    {
        return new Laskutapahtuma { Tyyppi = tyyppi, Asiakas_id = asiakas.Asiakas_id, Hinta = hinta, Alv = alv, Ale_prosentti = ale, MaaraYht = maara, Selite = "rivi " + tyyppi, Paivamaara = DateTime.Now };
    }

    /// <summary>
    /// Stores an invoice with its rows the way InvoiceForm.tallennalasku does.
    /// </summary>
    private static Lasku TallennaLasku(DateTime erapaiva, params Laskutapahtuma[] rivit)
    {
        // The reference number is built from Lasku_id, which exists only after the first tallenna.
        // So lisaaViitenumero must come after it, and paivita stores the result.
        Lasku lasku = new Lasku { Asiakas_id = asiakas.Asiakas_id, Saaja = "Yritys Oy", Tilinumero = "FI2112345600000785", Paivamaara = DateTime.Now, Erapaiva = erapaiva, Viitenumero = "0" };
        ILaskuDAO ldao = SessionManager.annaLaskuDAO();
        ldao.tallenna(lasku);
        lasku.lisaaViitenumero();
        ldao.paivita(lasku);
        foreach (Laskutapahtuma rivi in rivit)
        {
            // Rows take the invoice id before they are saved, so they belong to the invoice from
            // the start.
            rivi.Lasku_id = lasku.Lasku_id;
            SessionManager.annaLaskutapahtumaDAO().tallenna(rivi);
        }
        return lasku;
    }

    private static List<Laskutapahtuma> Rivit(Lasku lasku)
    {
        return SessionManager.annaLaskutapahtumaDAO().haeLaskulla(lasku.Lasku_id);
    }

    private static List<Maksusuoritus> Suoritukset(Lasku lasku)
    {
        return SessionManager.annaMaksusuoritusDAO().haeLaskulla(lasku.Lasku_id);
    }

    /// <summary>
    /// Calls a form's event handler as its control would.
    /// </summary>
    private static void Klikkaa(object lomake, string kasittelija)
    {
        // Handlers are private and take a null sender. A misspelt name makes GetMethod return
        // null, and the call then fails. An exception thrown by the handler arrives wrapped in
        // TargetInvocationException.
        lomake.GetType().GetMethod(kasittelija, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lomake, new object[] { null, EventArgs.Empty });
    }

    private static DataGridView LedgerGrid(LedgerForm lomake, Lasku lasku)
    {
        DataGridView grid = Kentta<DataGridView>(lomake, "dataGridView1");
        foreach (DataGridViewRow rivi in grid.Rows)
            rivi.Cells["Column_valinta"].Value = Convert.ToInt32(rivi.Cells["Column_id"].Value) == lasku.Lasku_id;
        return grid;
    }

    private static string Sijainen(string polku)
    {
        string kansio = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the output folder until one holds stubs. Only '/' is trimmed, so the walk
        // assumes Unix paths.
        while (!Directory.Exists(Path.Combine(kansio, "stubs")))
            kansio = Path.GetDirectoryName(kansio.TrimEnd('/'));
        return Path.Combine(kansio, "stubs", polku);
    }

    /// <summary>
    /// Starts a stand-in from stubs/ and waits until it listens on its port.
    /// </summary>
    private static Process KaynnistaSijainen(string polku, int portti, params string[] argumentit)
    {
        Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + Sijainen(polku) + "\" " + string.Join(" ", argumentit)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        // Polls for up to about 10 seconds (100 tries, 100 ms apart) before giving up with the
        // script path in the exception.
        for (int i = 0; i < 100; i++)
        {
            // A successful connect shows the port is listening; the probe connection is closed at
            // once.
            try { new TcpClient("127.0.0.1", portti).Close(); return p; }
            catch (SocketException) { Thread.Sleep(100); }
        }
        throw new TimeoutException(polku);
    }

    [Fact]
    public void LaskunRivitKaynnistaVarauksestaJaTuotteestaTallentuvatSummineen()
    {
        Laskutapahtuma kaynti = Rivi(1, 124, 24, 10), varaus = Rivi(3, 50, 10), tuote = Rivi(2, 24.80, 24, 0, 2), toimenpide = Rivi(7, 30, 0);
        ILaskutapahtumaDAO dao = SessionManager.annaLaskutapahtumaDAO();
        foreach (Laskutapahtuma rivi in new[] { kaynti, varaus, tuote, toimenpide })
            dao.tallenna(rivi);
        // The invoice form offers the customer's unbilled rows and puts the chosen ones on the invoice.
        List<Laskutapahtuma> tarjolla = dao.haeAsiakkaalla(asiakas.Asiakas_id, true, true);
        // The customer is shared with other tests, so the offered rows are only required to
        // include these three. The procedure row is left out of the check.
        Assert.Subset(new HashSet<int>(tarjolla.Select(r => r.Laskutapahtuma_id)), new HashSet<int> { kaynti.Laskutapahtuma_id, varaus.Laskutapahtuma_id, tuote.Laskutapahtuma_id });

        Lasku lasku = TallennaLasku(DateTime.Now.AddDays(14));
        foreach (Laskutapahtuma rivi in new[] { kaynti, varaus, tuote, toimenpide })
        {
            rivi.Lasku_id = lasku.Lasku_id;
            dao.paivita(rivi);
        }
        // Once a row carries an invoice id, it is no longer offered.
        Assert.DoesNotContain(dao.haeAsiakkaalla(asiakas.Asiakas_id, true, true), r => r.Laskutapahtuma_id == kaynti.Laskutapahtuma_id);

        // Reloaded so that the sums come from the stored values.
        lasku = SessionManager.annaLaskuDAO().annaIdlla(lasku.Lasku_id);
        List<Laskutapahtuma> rivit = Rivit(lasku);
        // 124 - 10 % = 111.60 (net 90.00) + 50.00 (net 45.45) + 24.80 (net 20.00); the procedure row is not summed.
        Assert.Equal(186.40, lasku.kokonaisSumma(rivit), 2);
        Assert.Equal(155.45, lasku.kokonaisSummaVeroton(rivit), 2);
        double[] loppusumma = lasku.laskunLoppusumma(rivit);
        // The third value is the VAT: 186.40 - 155.45 = 30.95.
        Assert.Equal(new[] { 186.40, 155.45, 30.95 }, loppusumma.Select(s => Math.Round(s, 2)));
        Assert.False(lasku.maksettuKokonaan(Suoritukset(lasku), rivit));
    }

    [Fact]
    public void ViitenumeroOnLaskunNumeroJaTarkiste()
    {
        // Weights 7, 3, 1 from the right: 1005 gives 5*7 + 1*7 = 42, check digit 8.
        Lasku lasku = new Lasku { Lasku_id = 5 };
        lasku.lisaaViitenumero();
        Assert.Equal("10058", lasku.Viitenumero);
        // An offline (negative) id is shown as 1000000 + id; printed in groups of five from the right.
        lasku = new Lasku { Lasku_id = -5 };
        lasku.lisaaViitenumero();
        Assert.Equal("10000058", lasku.Viitenumero);
        Assert.Equal("100 00058", lasku.tulostaViitenumero());

        // The reference of a stored invoice starts with its display id, whatever the sign of
        // Lasku_id.
        Lasku tallennettu = TallennaLasku(DateTime.Now, Rivi(0, 10, 24));
        string perusosa = tallennettu.annaNaytettavaLaskuId().ToString();
        Assert.StartsWith(perusosa, SessionManager.annaLaskuDAO().annaIdlla(tallennettu.Lasku_id).Viitenumero);
    }

    [Fact]
    public void OsamaksullaLaskuOnAvoinJaReskontraMerkitseeLoputMaksetuksi()
    {
        Lasku lasku = TallennaLasku(DateTime.Now.AddDays(14), Rivi(0, 100, 24));
        // Of the 100.00 total, 40.00 is paid, which leaves 60.00 open.
        SessionManager.annaMaksusuoritusDAO().tallenna(new Maksusuoritus { Lasku_id = lasku.Lasku_id, Summa = 40 });
        Assert.False(lasku.maksettuKokonaan(Suoritukset(lasku), Rivit(lasku)));
        Assert.Equal(40, lasku.maksettuYhteensa(Rivit(lasku), Suoritukset(lasku)), 2);

        Ohjelma.Aja(() =>
        {
            LedgerForm lomake = new LedgerForm(new List<Lasku> { lasku });
            Klikkaa(lomake, "LaskuhakulomakeShown");
            DataGridView grid = LedgerGrid(lomake, lasku);
            // A partly paid invoice shows its paid amount in red.
            Assert.Equal(Color.Red, grid.Rows[0].Cells["Column_maksettu"].Style.ForeColor);
            // Marking as paid adds a second payment for the remainder; the 40.00 payment stays as
            // it is.
            Klikkaa(lomake, "Button_maksetuiksiClick");
            lomake.Dispose();
        });

        List<Maksusuoritus> suoritukset = Suoritukset(lasku);
        Assert.Equal(new[] { 40.0, 60.0 }, suoritukset.Select(s => s.Summa).OrderBy(s => s));
        Assert.True(lasku.maksettuKokonaan(suoritukset, Rivit(lasku)));
    }

    [Fact]
    public void ViivastyskorkoKertyyErapaivanJalkeen()
    {
        // AppSettings values outlive a test, so each test sets the ones it relies on.
        AppSettings.LatePaymentRate = 15;
        // 100.00 at 15 % a year for 30 days: 100 * 0.15 * 30 / 365 = 1.23.
        Assert.Equal(1.23, new Lasku { Erapaiva = DateTime.Now.AddDays(-30) }.laskeViivastyskorko(100), 2);
        // No interest accrues on the due date itself.
        Assert.Equal(0, new Lasku { Erapaiva = DateTime.Now }.laskeViivastyskorko(100));
    }

    [Fact]
    public void MaksuhuomautusLisaaKorkoJaKulurivin()
    {
        AppSettings.LatePaymentRate = 15;
        AppSettings.Maksuhuomautuslisa = 5;
        // Due 30 days ago, so the interest comes to 1.23 as in the test above.
        Lasku lasku = TallennaLasku(DateTime.Now.AddDays(-30), Rivi(0, 100, 24));
        Ohjelma.Aja(() =>
        {
            LedgerForm lomake = new LedgerForm(new List<Lasku> { lasku });
            Klikkaa(lomake, "LaskuhakulomakeShown");
            LedgerGrid(lomake, lasku);
            // A second reminder updates the same two rows.
            Klikkaa(lomake, "ButtonKorotClick");
            Klikkaa(lomake, "ButtonKorotClick");
            lomake.Dispose();
        });

        // The added rows point to the invoice through Tapahtuma_id and stay unbilled.
        List<Laskutapahtuma> lisat = SessionManager.annaLaskutapahtumaDAO().haeAsiakkaalla(asiakas.Asiakas_id, true, true).Where(r => r.Tapahtuma_id == lasku.Lasku_id).ToList();
        // Two rows, not four, after the two clicks.
        Assert.Equal(2, lisat.Count);
        Assert.Equal(1.23, lisat.Single(r => r.Tyyppi == LaskutapahtumaTyyppi.Viivastyskorko).Hinta, 2);
        Assert.Equal(5, lisat.Single(r => r.Tyyppi == LaskutapahtumaTyyppi.Maksuhuomautuslisa).Hinta, 2);
    }

    [Fact]
    public void ReskontraHakeeMerkitseeLahetetyksiJaPoistaaVapauttaenRivit()
    {
        Laskutapahtuma rivi = Rivi(0, 80, 24);
        Lasku lasku = TallennaLasku(DateTime.Now.AddDays(14), rivi);
        Ohjelma.Aja(() =>
        {
            LedgerForm lomake = new LedgerForm(null);
            Kentta<TextBox>(lomake, "text_haku").Text = lasku.Viitenumero;
            Klikkaa(lomake, "Button_haeClick");
            DataGridView grid = LedgerGrid(lomake, lasku);
            // The reference number matches only this invoice, so the search returns one row.
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal(80.0, (double)grid.Rows[0].Cells["Column_summa"].Value, 2);
            Klikkaa(lomake, "Button_lahetetyiksiClick");
            Assert.Equal(1, SessionManager.annaLaskuDAO().annaIdlla(lasku.Lasku_id).Lahetetty);
            // The first button of the question frees the rows for another invoice.
            Klikkaa(lomake, "Button_poistaClick");
            lomake.Dispose();
        });

        // The invoice is kept with Poistettu set, and its row goes back to Lasku_id 0.
        Assert.Equal(1, SessionManager.annaLaskuDAO().annaIdlla(lasku.Lasku_id).Poistettu);
        Assert.Equal(0, SessionManager.annaLaskutapahtumaDAO().annaIdlla(rivi.Laskutapahtuma_id).Lasku_id);
    }

    [Fact]
    public void YhteenvetoLaskeeSummatJaAlvinKannoittain()
    {
        // Invoice 1 is 124.00 at 24 % (net 100, VAT 24) plus 110.00 at 10 % (net 100, VAT 10).
        // Invoice 2 is 62.00 at 24 % (net 50, VAT 12) and is fully paid. That gives net 250, VAT
        // 10 + 36, gross 296, paid 62 and unpaid 234.
        Lasku lasku1 = TallennaLasku(DateTime.Now, Rivi(0, 124, 24), Rivi(0, 110, 10));
        Lasku lasku2 = TallennaLasku(DateTime.Now, Rivi(0, 62, 24));
        SessionManager.annaMaksusuoritusDAO().tallenna(new Maksusuoritus { Lasku_id = lasku2.Lasku_id, Summa = 62 });
        List<string> rivit = null;
        Ohjelma.Aja(() =>
        {
            LedgerForm lomake = new LedgerForm(new List<Lasku> { lasku1, lasku2 });
            Klikkaa(lomake, "LaskuhakulomakeShown");
            Klikkaa(lomake, "Button_yhteenvetoClick");
            // The summary opens as an MDI child; the newest one is taken.
            InvoiceSummaryForm yhteenveto = Ohjelma.Alusta().MdiChildren.OfType<InvoiceSummaryForm>().Last();
            rivit = Kentta<DataGridView>(yhteenveto, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToList();
            yhteenveto.Close();
            lomake.Dispose();
        });
        // Count, net, VAT 10 %, VAT 24 %, gross, paid, unpaid.
        Assert.Equal(new[] { "2", 250.0.ToString("f2"), 10.0.ToString("f2"), 36.0.ToString("f2"), 296.0.ToString("f2"), 62.0.ToString("f2"), 234.0.ToString("f2") }, rivit);
    }

    [Fact]
    public void TulostusJatkaaRivitSeuraavalleSivulle()
    {
        // Sixty rows do not fit on one page.
        List<Laskutapahtuma> rivit = Enumerable.Range(0, 60).Select(i => Rivi(0, 10, 24)).ToList();
        Lasku lasku = new Lasku { Lasku_id = 1, Paivamaara = DateTime.Now, Erapaiva = DateTime.Now, Viitenumero = "10013" };
        List<bool> lisaaSivuja = new List<bool>();
        using (Bitmap sivu = new Bitmap(827, 1169))
        using (Graphics g = Graphics.FromImage(sivu))
        {
            Rectangle rajat = new Rectangle(0, 0, 827, 1169);
            // Calls the page handler repeatedly, as PrintDocument does while HasMorePages is set.
            // The cap of 10 ends the loop if pages never run out.
            do
            {
                PrintPageEventArgs e = new PrintPageEventArgs(g, rajat, rajat, new PageSettings());
                lasku.tulostaLasku(e, asiakas, null, rivit, new List<Maksusuoritus>());
                lisaaSivuja.Add(e.HasMorePages);
            } while (lisaaSivuja.Last() && lisaaSivuja.Count < 10);
        }
        Assert.True(lisaaSivuja.Count > 1);
        Assert.False(lisaaSivuja.Last());
        // TapahtumiaTulostettu counts printed rows across all the calls.
        Assert.Equal(60, lasku.TapahtumiaTulostettu);
    }

    [Fact]
    public void SahkopostiLaskuPeriilleLiitteineen()
    {
        // A fresh folder per run, so the message read below is the only one.
        string kansio = Path.Combine(Path.GetTempPath(), "smtp-" + Guid.NewGuid().ToString("N"));
        using (Process vastaanotin = KaynnistaSijainen("SmtpReceiver/smtp_receiver.py", 8025, "8025", kansio))
        {
            try
            {
                // A user trusts the receiver's certificate for Mono once, as the README says.
                Process.Start("cert-sync", "--user --quiet " + Path.Combine(kansio, "cert.pem")).WaitForExit();
                AppSettings.MailServer = "localhost";
                AppSettings.MailPort = 8025;
                AppSettings.MailUser = "laskuttaja";
                AppSettings.MailPassword = "salasana";
                AppSettings.MailSender = "laskut@yritys.fi";
                // The file name on disk differs from the attachment name checked below, which is
                // always Lasku.pdf.
                string liite = Path.Combine(kansio, "Lasku_1001.pdf");
                File.WriteAllText(liite, "%PDF-1.4 lasku");
                Ohjelma.Aja(() =>
                {
                    EmailSendForm lomake = new EmailSendForm(new string[,] { { asiakas.Sahkoposti, liite } }, EmailSendForm.Toiminnot.LaskujenLahetys);
                    Kentta<TextBox>(lomake, "text_otsikko").Text = "Lasku 1001";
                    Klikkaa(lomake, "ButtonLahetaClick");
                    lomake.Dispose();
                });
                // Single fails unless exactly one message arrived.
                string viesti = File.ReadAllText(Directory.GetFiles(Path.Combine(kansio, "mail", "new")).Single());
                Assert.Contains("To: " + asiakas.Sahkoposti, viesti);
                Assert.Contains("Subject: Lasku 1001", viesti);
                Assert.Contains("Lasku.pdf", viesti);
                // The attachment travels base64-encoded, byte for byte.
                Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(liite)), viesti);
            }
            finally
            {
                // Disposing the Process object does not end the process, so it is killed here.
                vastaanotin.Kill();
            }
        }
    }

    [Fact]
    public void VerkkolaskuLahteeLaskutuspalveluun()
    {
        string kansio = Path.Combine(Path.GetTempPath(), "elasku-" + Guid.NewGuid().ToString("N"));
        using (Process palvelu = KaynnistaSijainen("Laskutuspalvelu/laskutuspalvelu.py", 8090, "8090", kansio))
        {
            try
            {
                AppSettings.Laskutuspalvelu_osoite = "http://localhost:8090/API/";
                AppSettings.Laskutuspalvelu_kayttajatunnus = "asiakas1";
                AppSettings.Laskutuspalvelu_salasana = "koodi";
                // 124.00 including 24 % VAT is 100.00 net; over a count of 2, that gives the 50.00
                // unit amount in the XML.
                Lasku lasku = TallennaLasku(DateTime.Now.AddDays(14), Rivi(0, 124, 24, 0, 2));
                lasku.Laskun_lahetys_tapa = 2;
                Assert.True(SessionManager.annaLaskutuspalvelu().lahetaLasku(lasku, Rivit(lasku), asiakas));
                string xml = File.ReadAllText(Path.Combine(kansio, lasku.annaNaytettavaLaskuId() + ".xml"));
                Assert.Contains("<billcode>" + lasku.Viitenumero + "</billcode>", xml);
                Assert.Contains("<email>" + asiakas.Sahkoposti + "</email>", xml);
                Assert.Contains("<count>2.0</count><amount>50.00</amount><taxpr>24</taxpr>", xml);

                AppSettings.Laskutuspalvelu_salasana = "";
                Assert.False(SessionManager.annaLaskutuspalvelu().lahetaLasku(lasku, Rivit(lasku), asiakas));
            }
            finally
            {
                palvelu.Kill();
            }
        }
    }

    [Fact]
    public void KorttimaksuKirjaaMaksusuorituksenLaskulle()
    {
        Lasku lasku = TallennaLasku(DateTime.Now.AddDays(14), Rivi(0, 70, 24));
        using (Process paate = KaynnistaSijainen("EmvAgent/EmvAgent.exe", 1024))
        {
            try
            {
                // Points the application at the folder holding EmvAgent.
                AppSettings.EmvAgentPolku = Sijainen("EmvAgent");
                Maksusuoritus ilmoitettu = null;
                Ohjelma.Aja(() =>
                {
                    Maksupaatelomake lomake = new Maksupaatelomake(lasku.Lasku_id, asiakas.Asiakas_id, 70.0);
                    lomake.MaksuOnnistui += (s, e) => ilmoitettu = e.Suoritus;
                    Klikkaa(lomake, "Button_korttiClick");
                    lomake.Dispose();
                });
                Maksusuoritus suoritus = Suoritukset(lasku).Single();
                // The payment passed to MaksuOnnistui is the stored one.
                Assert.Equal(ilmoitettu.Id, suoritus.Id);
                Assert.Equal(70.0, suoritus.Summa, 2);
                // A card payment is not booked to the cash register; the cash sale below is booked
                // with Kassa 1.
                Assert.Equal(0, suoritus.Kassa);
                Assert.True(lasku.maksettuKokonaan(Suoritukset(lasku), Rivit(lasku)));
            }
            finally
            {
                paate.Kill();
            }
        }
    }

    [Fact]
    public void KateismyyntiKirjataanLaskulleJaKassaan()
    {
        // Row totals 24.80 + 10.00 give the 34.80 sale.
        List<Laskutapahtuma> myynti = new List<Laskutapahtuma> { Rivi(2, 24.80, 24, 0, 2), Rivi(2, 10, 24) };
        // Read before the sale, because other runs leave money in the register.
        double kassassaEnnen = SessionManager.annaMaksusuoritusDAO().rahaaKassassa();
        string saldo = null;
        List<double> kassanRivit = null;
        Ohjelma.Aja(() =>
        {
            Maksupaatelomake lomake = new Maksupaatelomake(myynti, asiakas);
            Klikkaa(lomake, "Button_kateinenClick");
            lomake.Dispose();
            Kassatapahtumatlomake kassa = new Kassatapahtumatlomake();
            saldo = Kentta<Label>(kassa, "label_rahaa").Text;
            kassanRivit = Kentta<DataGridView>(kassa, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => (double)r.Cells["Column_summa"].Value).ToList();
            kassa.Dispose();
        });

        // The form creates the invoice and writes its id into the rows it was given.
        Lasku lasku = SessionManager.annaLaskuDAO().annaIdlla(myynti[0].Lasku_id);
        Assert.Equal(lasku.Lasku_id, myynti[1].Lasku_id);
        Assert.Equal(2, Rivit(lasku).Count);
        Maksusuoritus suoritus = Suoritukset(lasku).Single();
        Assert.Equal(1, suoritus.Kassa);
        Assert.Equal(34.80, suoritus.Summa, 2);
        Assert.True(lasku.maksettuKokonaan(Suoritukset(lasku), Rivit(lasku)));
        Assert.Equal((kassassaEnnen + 34.80).ToString("f2"), saldo);
        Assert.Contains(34.80, kassanRivit);
    }
}
