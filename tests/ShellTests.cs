using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using asiakashallinta;
using Microsoft.Win32;
using Xunit;
using static Ohjelma;

/// <summary>
/// The program shell: login and rights, the licence form and activation, the data folder, the
/// about box, backup and database encryption, error dialogs, the debug texts and the instant
/// messages, through the program's own forms on the local database (demo licence). Every test
/// puts back the settings and login it changed.
/// </summary>
public class ShellTests
{
    private readonly SessionRecovery paaikkuna;
    private readonly List<string> otsikot = new List<string>();

    public ShellTests()
    {
        paaikkuna = Ohjelma.Alusta();
    }

    [Fact]
    public void EmployeeLogsInWithTheirPassword()
    {
        Tyontekija tyontekija = UusiTyontekija("oikea-salasana");
        try
        {
            Kirjautumisessa(() =>
            {
                LoginForm lomake = new LoginForm();
                lomake.Show();
                Kirjoita(lomake, "boxi_kayttajatunnus", tyontekija.Kayttajatunnus);
                Kirjoita(lomake, "boxi_salasana", "oikea-salasana");
                Kasittele(lomake, "Nappula_kirjauduClick");
                Assert.True(lomake.IsDisposed);
            });
            Assert.Empty(otsikot);
            Assert.Equal(tyontekija.Tyontekija_id, SessionManager.LoggedInEmployee.Tyontekija_id);
            Assert.False(SessionManager.Onko_SuperUser);
        }
        finally
        {
            Palauta();
            PoistaRivi(typeof(Tyontekija), tyontekija.Tyontekija_id);
        }
    }

    [Fact]
    public void WrongPasswordDoesNotLogIn()
    {
        Tyontekija tyontekija = UusiTyontekija("oikea-salasana");
        try
        {
            Kirjautumisessa(() =>
            {
                LoginForm lomake = new LoginForm();
                Kirjoita(lomake, "boxi_kayttajatunnus", tyontekija.Kayttajatunnus);
                Kirjoita(lomake, "boxi_salasana", "vaara-salasana");
                Kasittele(lomake, "Nappula_kirjauduClick");
                Assert.Equal("", Kentta<TextBox>(lomake, "boxi_salasana").Text);
                lomake.Dispose();
            });
            Assert.Equal(new[] { "eitasmaa_otsikko" }, otsikot);
            Assert.Null(SessionManager.LoggedInEmployee);
            Assert.False(SessionManager.Onko_SuperUser);
        }
        finally
        {
            Palauta();
            PoistaRivi(typeof(Tyontekija), tyontekija.Tyontekija_id);
        }
    }

    [Fact]
    public void AdminLogsInAndOutAndTheMenusFollowTheRights()
    {
        bool asetusoikeus = AppSettings.SecChangeSettings;
        try
        {
            Ohjelma.Aja(() =>
            {
                SessionManager.LoginAsAdmin();
                AppSettings.SecurityLevel = 1;
                AppSettings.SecChangeSettings = false;
                // Log out from the File menu, answering yes.
                Kasittele(paaikkuna, "Valikko_tiedosto_superuserClick");
                Assert.False(SessionManager.Onko_SuperUser);
                Assert.False(Valikko("valikko_asetukset_yleis").Enabled);
                Assert.False(Valikko("lisenssiToolStripMenuItem").Enabled);
                Assert.False(Valikko("valikko_tiedosto_varmennus").Enabled);

                // Level 1 with the settings right opens the settings, not the licence.
                AppSettings.SecChangeSettings = true;
                paaikkuna.RefreshMenuState();
                Assert.True(Valikko("valikko_asetukset_yleis").Enabled);
                Assert.False(Valikko("lisenssiToolStripMenuItem").Enabled);

                // Log in as the administrator from the same menu.
                Kasittele(paaikkuna, "Valikko_tiedosto_superuserClick");
                LoginForm lomake = paaikkuna.MdiChildren.OfType<LoginForm>().Last();
                Kirjoita(lomake, "boxi_kayttajatunnus", AppSettings.AdminUser);
                Kirjoita(lomake, "boxi_salasana", AppSettings.AdminPassword);
                Kasittele(lomake, "Nappula_kirjauduClick");
                Assert.True(SessionManager.Onko_SuperUser);
                Assert.True(Valikko("lisenssiToolStripMenuItem").Enabled);
                Assert.True(Valikko("valikko_tiedosto_varmennus").Enabled);
            }, f => { otsikot.Add(f.Text); return Ohjelma.Klikkaa(f, "kylla"); });
            Assert.Equal(new[] { "uloskirjautumisvarmistus_otsikko" }, otsikot);
        }
        finally
        {
            AppSettings.SecChangeSettings = asetusoikeus;
            Palauta();
        }
    }

    /// <summary>
    /// Logged out at level 2, the login window of the File menu closes the program as the one of
    /// the start does: it too needs the main window.
    /// </summary>
    [Fact]
    public void LoginCloseFromTheFileMenuEndsTheProgram()
    {
        OmassaProsessissa(nameof(LoginCloseFromTheFileMenuEndsTheProgram), () => Ohjelma.Aja(() =>
        {
            AppSettings.SecurityLevel = 2;
            SessionManager.Logout();
            Kasittele(paaikkuna, "Valikko_tiedosto_superuserClick");
            Kasittele(paaikkuna.MdiChildren.OfType<LoginForm>().Last(), "Nappula_suljeClick");
        }));
    }

    /// <summary>
    /// At level 2 the start asks for the login in a modal window over the main window; its Close
    /// closes the program, although Mono ignores the main window's Close meanwhile.
    /// </summary>
    [Fact]
    public void LoginCloseAtTheStartEndsTheProgram()
    {
        OmassaProsessissa(nameof(LoginCloseAtTheStartEndsTheProgram), () => Ohjelma.Aja(() =>
        {
            AppSettings.SecurityLevel = 2;
            SessionManager.Logout();
            paaikkuna.Show();
        }, f =>
        {
            Ohjelma.Klikkaa(f, "button_sulje");
            // The program is still running.
            Environment.Exit(1);
            return true;
        }));
    }

    /// <summary>
    /// The connection light at the bottom of the main window: each state shows its one light, in
    /// its own colour.
    /// </summary>
    [Fact]
    public void StatusLightShowsTheConnectionStateInItsColour()
    {
        Ohjelma.Aja(() =>
        {
            PictureBox[] valot = { Kentta<PictureBox>(paaikkuna, "pictureGreen"), Kentta<PictureBox>(paaikkuna, "pictureYellow"), Kentta<PictureBox>(paaikkuna, "pictureRed") };
            // Green, yellow and red: which of red, green and blue are strong.
            bool[][] varit = { new[] { false, true, false }, new[] { true, true, false }, new[] { true, false, false } };
            // The lights show on a shown main window only; its first showing runs the start.
            paaikkuna.Show();
            try
            {
                for (int tila = 0; tila < 3; tila++)
                {
                    paaikkuna.SetStatusLight(tila);
                    Assert.Equal(valot.Select((v, i) => i == tila), valot.Select(v => v.Visible));
                    Color vari = ((Bitmap)valot[tila].Image).GetPixel(7, 7);
                    Assert.Equal(255, vari.A);
                    Assert.Equal(varit[tila], new[] { vari.R > 127, vari.G > 127, vari.B > 127 });
                }
            }
            finally
            {
                paaikkuna.SetStatusLight(-1);
                paaikkuna.Hide();
            }
        });
    }

    /// <summary>
    /// A well-formed international code that does not match this computer would, if taken, turn
    /// on online use, nine branches, offers and bookkeeping and turn off the bookings.
    /// </summary>
    [Fact]
    public void WrongLicenceCodeIsRefusedAndChangesNoFlag()
    {
        Ohjelma.Aja(() =>
        {
            LicenseForm lomake = new LicenseForm(paaikkuna);
            Kirjoita(lomake, "textBox_lisenssikoodi", "194100000zZ0XX00-ABCDE0123456789abcd");
            Kasittele(lomake, "Button_lisenssilomake_vaihdaClick");
            lomake.Dispose();
            // Offers stay out of the licence: the menu says so.
            Kasittele(paaikkuna, "UusiTarjousToolStripMenuItemClick");
        }, Kirjaa);
        Assert.Equal(new[] { "vaara_uusi_lisenssi_otsikko", "ei_oikeuksia_otsikko" }, otsikot);
        Assert.True(LicenseForm.IsDemo);
        Assert.False(LicenseForm.AllowOnline);
        Assert.Equal(1, LicenseForm.BranchCount);
        Assert.Equal(0, LicenseForm.Industry);
        Assert.True(LicenseForm.AllowAppointments);
        Assert.True(LicenseForm.AllowCustomerRegister);
        Assert.False(LicenseForm.TarjousJaTilaus);
        Assert.False(LicenseForm.Kirjanpito);
        Assert.False(File.Exists(Tiedostojarjestelma.Lisenssitiedosto));
    }

    /// <summary>
    /// Without WMI (Mono) the computer id is empty and the form stops before the server; the test
    /// gives it an id, so that the form asks the activation stand-in, which always refuses.
    /// </summary>
    [Fact]
    public void ActivationServerRefusesTheActivation()
    {
        FieldInfo tunniste = typeof(LicenseForm).GetField("tietokoneen_tunniste", BindingFlags.Static | BindingFlags.NonPublic);
        string palvelin = AppSettings.Aktivointipalvelin;
        Process sijainen = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Application.StartupPath, "ActivationServer.exe") + "\"") { UseShellExecute = false });
        try
        {
            OdotaPorttia(4444);
            AppSettings.Aktivointipalvelin = "localhost";
            tunniste.SetValue(null, "12345-abcde-12345-abcde-12345-abcde");
            Ohjelma.Aja(() =>
            {
                LicenseForm lomake = new LicenseForm(paaikkuna);
                Kirjoita(lomake, "textBox_aktivointi", "AKTIVOINTI-1234");
                Kasittele(lomake, "button_aktivoi_Click");
                Assert.Equal("", Kentta<TextBox>(lomake, "textBox_lisenssikoodi").Text);
                lomake.Dispose();
            }, Kirjaa);
            Assert.Equal(new[] { "virhe_aktivoitaessa_otsikko" }, otsikot);
            Assert.True(LicenseForm.IsDemo);
        }
        finally
        {
            tunniste.SetValue(null, "");
            AppSettings.Aktivointipalvelin = palvelin;
            sijainen.Kill();
            sijainen.WaitForExit();
        }
    }

    /// <summary>
    /// The chooser's default, the shared folder: the admin helper stores the choice in the
    /// registry, where the next start reads it, and the files of the per-user folder are copied.
    /// </summary>
    [Fact]
    public void DataFolderChoiceGoesThroughTheAdminHelperToTheRegistry()
    {
        string avain = "Software\\" + AppConstants2.ohjelman_nimi + "\\" + Path.GetFileName(Application.StartupPath);
        string yhteinen = Path.Combine(Application.CommonAppDataPath, Path.GetFileName(Application.StartupPath));
        Tiedostojarjestelma.Kansiot ennen = Tiedostojarjestelma.KaytettavaKansio;
        Registry.LocalMachine.DeleteSubKeyTree(avain, false);
        try
        {
            Ohjelma.Aja(() =>
            {
                TallennusKansioLomake lomake = new TallennusKansioLomake();
                Kasittele(lomake, "ButtonKaynnistaClick");
            }, Kirjaa);
            Assert.Empty(otsikot);
            Assert.Equal(Tiedostojarjestelma.Kansiot.Yhteinen, Tiedostojarjestelma.KaytettavaKansio);
            Assert.True(File.Exists(Path.Combine(yhteinen, "database.db")));

            Tiedostojarjestelma.KaytettavaKansio = ennen;
            Assert.True(Tiedostojarjestelma.LueKansioRekisterista());
            Assert.Equal(Tiedostojarjestelma.Kansiot.Yhteinen, Tiedostojarjestelma.KaytettavaKansio);
        }
        finally
        {
            Tiedostojarjestelma.KaytettavaKansio = ennen;
            Registry.LocalMachine.DeleteSubKeyTree(avain, false);
            if (Directory.Exists(yhteinen)) Directory.Delete(yhteinen, true);
        }
    }

    [Fact]
    public void AboutBoxShowsTheDemoLicence()
    {
        List<string> tekstit = new List<string>();
        Ohjelma.Aja(() => Kasittele(paaikkuna, "Click_nayta_tietoja_ohjelmasta"), f =>
        {
            tekstit.Add(f.GetType().Name);
            tekstit.AddRange(f.Controls.OfType<Label>().Select(l => l.Text));
            return false;
        });
        Assert.Equal(new[] { "Tietoja", AppConstants2.ohjelman_nimi + " " + LicenseForm.VuosiVersio, "demo" }, tekstit);
    }

    [Fact]
    public void BackupThenRestoreGivesBackTheSameDatabase()
    {
        string kanta = Tiedostojarjestelma.LokaalikantaSelkokielinen;
        Tyontekija tyontekija = UusiTyontekija("varmuuskopio");
        try
        {
            byte[] varmuuskopioitu = null;
            Ohjelma.Aja(() =>
            {
                DatabaseVerifyForm lomake = new DatabaseVerifyForm();
                Kasittele(lomake, "Button_varmuuskopioiClick");
                varmuuskopioitu = File.ReadAllBytes(kanta);
                PoistaRivi(typeof(Tyontekija), tyontekija.Tyontekija_id);
                Assert.Null(new LocalEmployeeDao().annaIdlla(tyontekija.Tyontekija_id));
                Kasittele(lomake, "Button_palautaClick");
                lomake.Dispose();
            }, f => { otsikot.Add(f.Text); return Ohjelma.Klikkaa(f, "kylla"); });
            Assert.Equal(new[] { "varmuuskopioitu_otsikko", "palauta_varmistus_otsikko", "palautettu_otsikko" }, otsikot);
            Assert.Equal(varmuuskopioitu, File.ReadAllBytes(kanta));
            Assert.Equal(tyontekija.Kayttajatunnus, new LocalEmployeeDao().annaIdlla(tyontekija.Tyontekija_id).Kayttajatunnus);
        }
        finally
        {
            PoistaRivi(typeof(Tyontekija), tyontekija.Tyontekija_id);
            for (int i = 1; i <= 4; i++)
                File.Delete(Path.Combine(Tiedostojarjestelma.KaytettavaKansioPolku, "data" + i + ".var"));
        }
    }

    /// <summary>
    /// The start decrypts with the admin user and password of the settings: other ones give a
    /// file that is no database. The connection is held meanwhile, as at the start and exit.
    /// </summary>
    [Fact]
    public void EncryptedDatabaseOpensAgainOnlyWithTheSameSettings()
    {
        string kanta = Tiedostojarjestelma.LokaalikantaSelkokielinen;
        string salattu = Tiedostojarjestelma.LokaalikantaKryptattu;
        string varalla = kanta + ".shelltest";
        string salasana = AppSettings.AdminPassword;
        bool salaa = AppSettings.SecEncryptDatabase;
        Tyontekija tyontekija = UusiTyontekija("salattu");
        bool ehja = false;
        SqliteTableAccess.OpenConnection();
        SqliteTableAccess.CloseConnection();
        File.Copy(kanta, varalla, true);
        try
        {
            AppSettings.SecurityLevel = 1;
            AppSettings.SecEncryptDatabase = true;
            DatabaseFileEncryptor.EncryptDatabaseFile();
            Assert.False(File.Exists(kanta));
            Assert.True(File.Exists(salattu));

            AppSettings.AdminPassword = salasana + "-toinen";
            DatabaseFileEncryptor.DecryptDatabaseFile();
            using (SQLiteConnection yhteys = new SQLiteConnection(SqliteTableAccess.connectionString(false)))
            {
                Assert.Throws<SQLiteException>(() =>
                {
                    yhteys.Open();
                    new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master", yhteys).ExecuteScalar();
                });
            }
            File.Delete(kanta);

            AppSettings.AdminPassword = salasana;
            DatabaseFileEncryptor.DecryptDatabaseFile();
            Assert.Equal(File.ReadAllBytes(varalla), File.ReadAllBytes(kanta));
            ehja = true;
        }
        finally
        {
            AppSettings.AdminPassword = salasana;
            AppSettings.SecEncryptDatabase = salaa;
            Palauta();
            if (!ehja) File.Copy(varalla, kanta, true);
            File.Delete(varalla);
            File.Delete(salattu);
            SqliteTableAccess.ReleaseConnection();
        }
        Assert.Equal(tyontekija.Kayttajatunnus, new LocalEmployeeDao().annaIdlla(tyontekija.Tyontekija_id).Kayttajatunnus);
        PoistaRivi(typeof(Tyontekija), tyontekija.Tyontekija_id);
    }

    /// <summary>
    /// An error that no code catches reaches Application.OnThreadException from the message loop;
    /// the handler that the start registers shows it in the exception dialog.
    /// </summary>
    [Fact]
    public void UnhandledErrorInTheUserInterfaceShowsTheExceptionDialog()
    {
        List<string> virheet = new List<string>();
        Ohjelma.Aja(() => Application.OnThreadException(new InvalidOperationException("testivirhe")), f =>
        {
            if (f is ExceptionDialog)
                virheet.Add(Kentta<TextBox>(f, "text_pitka").Text);
            return false;
        });
        // Each start (the test run makes more than one on the UI thread) adds its handler.
        Assert.NotEmpty(virheet);
        Assert.All(virheet, v => Assert.Contains("testivirhe", v));
    }

    [Fact]
    public void ShortcutFilterLetsPlainKeysThrough()
    {
        Message d = Message.Create(IntPtr.Zero, 0x100, (IntPtr)0x44, IntPtr.Zero);
        Assert.False(new ShortcutFilter().PreFilterMessage(ref d));
    }

    /// <summary>
    /// With kdebug, a text missing from the language files is asked for and written to
    /// lang/&lt;language&gt;fills.xmlFill under the current folder.
    /// </summary>
    [Fact]
    public void DebugModeAsksForAMissingTextAndWritesIt()
    {
        string kansio = Path.Combine(Path.GetTempPath(), "kdebug-" + Guid.NewGuid().ToString("N"));
        string nykyinen = Environment.CurrentDirectory;
        Directory.CreateDirectory(Path.Combine(kansio, "lang"));
        string teksti = null;
        try
        {
            Environment.CurrentDirectory = kansio;
            StartupArguments.ParseArguments(new[] { "kdebug" });
            Ohjelma.Aja(() => teksti = Language.Translate("ShellTests", "puuttuva_teksti"), f =>
            {
                if (!(f is TextEditDialog)) return false;
                f.Controls.OfType<TextBox>().Single().Text = "Annettu teksti";
                return false;
            });
        }
        finally
        {
            StartupArguments.IsDebugMode = false;
            Environment.CurrentDirectory = nykyinen;
        }
        Assert.Equal("Annettu teksti", teksti);
        XmlDocument tiedosto = new XmlDocument();
        tiedosto.Load(Directory.GetFiles(Path.Combine(kansio, "lang"), "*fills.xmlFill").Single());
        Assert.Equal("Annettu teksti", tiedosto.SelectSingleNode("/Language/Form[@name='ShellTests']/Item[Id='puuttuva_teksti']/Text").InnerText);
        Directory.Delete(kansio, true);
    }

    [Fact]
    public void InstantMessageIsShownUnderTheNickname()
    {
        string nimi = AppSettings.MessageName;
        try
        {
            AppSettings.MessageName = "Vastaanotto";
            Ohjelma.Aja(() =>
            {
                PrivateMessageForm lomake = new PrivateMessageForm();
                Kirjoita(lomake, "text_viesti", "Asiakas odottaa");
                Kasittele(lomake, "Button_lahetaClick");
                string rivi = (string)Kentta<ListBox>(lomake, "lista_viestit").Items.Cast<object>().Single();
                Assert.EndsWith(" Vastaanotto: Asiakas odottaa", rivi);
                Assert.Equal("", Kentta<TextBox>(lomake, "text_viesti").Text);
                lomake.Dispose();
            });
        }
        finally
        {
            AppSettings.MessageName = nimi;
        }
    }

    /// <summary>
    /// The program ends with Environment.Exit, which would end the test run too: the test runs
    /// again in a process of its own (this runner and test file, a fresh home), there runs toiminto
    /// and passes when that process ends with the program's exit code 0 within a minute. A program
    /// still running after toiminto ends the process with code 1.
    /// </summary>
    private static void OmassaProsessissa(string testi, Action toiminto)
    {
        const string merkki = "SHELLTESTS_OMA_PROSESSI";
        if (Environment.GetEnvironmentVariable(merkki) == testi)
        {
            toiminto();
            Environment.Exit(1);
        }
        string koti = Path.Combine(Path.GetTempPath(), "shelltests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(koti);
        ProcessStartInfo alku = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" -noshadow -noappdomain -parallel none -method {2}.{3}",
            Application.ExecutablePath, typeof(ShellTests).Assembly.Location, nameof(ShellTests), testi))
        { UseShellExecute = false, RedirectStandardOutput = true };
        alku.EnvironmentVariables["HOME"] = koti;
        alku.EnvironmentVariables[merkki] = testi;
        try
        {
            using (Process prosessi = Process.Start(alku))
            {
                Task<string> tuloste = prosessi.StandardOutput.ReadToEndAsync();
                bool loppui = prosessi.WaitForExit(60000);
                if (!loppui) prosessi.Kill();
                prosessi.WaitForExit();
                Assert.True(loppui && prosessi.ExitCode == 0, alku.Arguments + "\n" + tuloste.Result);
            }
        }
        finally
        {
            Directory.Delete(koti, true);
        }
    }

    /// <summary>
    /// Runs at security level 1 with employee login, nobody logged in, as the login window asks.
    /// </summary>
    private void Kirjautumisessa(Action toiminto)
    {
        Ohjelma.Aja(() =>
        {
            AppSettings.SecurityLevel = 1;
            AppSettings.SecEmployeeLogin = true;
            SessionManager.Logout();
            toiminto();
        }, Kirjaa);
    }

    /// <summary>
    /// The test settings again (level 0, no employee login) and the automatic admin login of
    /// level 0.
    /// </summary>
    private void Palauta()
    {
        Ohjelma.Aja(() =>
        {
            AppSettings.SecurityLevel = 0;
            AppSettings.SecEmployeeLogin = false;
            SessionManager.Logout();
            SessionManager.LoginAsAdmin();
        });
    }

    private bool Kirjaa(Form lomake)
    {
        otsikot.Add(lomake.Text);
        return false;
    }

    private static Tyontekija UusiTyontekija(string salasana)
    {
        Tyontekija tyontekija = new Tyontekija();
        tyontekija.Etunimi = "Testi";
        tyontekija.Sukunimi = "Kirjautuja";
        tyontekija.Kayttajatunnus = "shell-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        tyontekija.Salasana = AppHelpers.Sha1Hash(salasana);
        tyontekija.Tyontekija_id = new LocalEmployeeDao().tallenna(tyontekija);
        return tyontekija;
    }

    private static void PoistaRivi(Type tyyppi, int id)
    {
        new SqliteTableAccess(tyyppi).Delete(SessionManager.annaTaulu(tyyppi).PrimaryKey[0].ColumnName + " = " + id);
    }

    private static void OdotaPorttia(int portti)
    {
        for (int i = 0; i < 100; i++)
        {
            try
            {
                using (new TcpClient("127.0.0.1", portti)) return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        throw new TimeoutException("stand-in did not listen on " + portti);
    }

    private ToolStripMenuItem Valikko(string nimi)
    {
        return Kentta<ToolStripMenuItem>(paaikkuna, nimi);
    }

    private static void Kirjoita(object lomake, string kentta, string teksti)
    {
        Kentta<TextBox>(lomake, kentta).Text = teksti;
    }

    /// <summary>
    /// Calls a private handler of the form as a click does, with (null, EventArgs.Empty).
    /// </summary>
    private static void Kasittele(object olio, string metodi)
    {
        MethodInfo m = olio.GetType().GetMethod(metodi, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        try
        {
            m.Invoke(olio, new object[] { null, EventArgs.Empty });
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}
