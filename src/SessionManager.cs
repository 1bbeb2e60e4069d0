using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;
using NHibernate;
using Utils.MessageBoxExLib;
using asiakashallinta;

/// <summary>
/// The program's shared state: the database sessions (NHibernate online, SQLite offline), the
/// online/offline mode, the DAO for each entity in the current mode, the caches of employees,
/// branches and services, the logged-in user, the active customer and the standard message boxes.
/// </summary>
public static partial class SessionManager
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SessionManager));

    #region Istunto

    private static ISessionFactory istuntotehdas = null;
    private static readonly object tehdasLukko = new object();

    /// <summary>
    /// One NHibernate session per thread: the connection tester runs on its own thread.
    /// </summary>
    [ThreadStatic]
    private static ISession istunto;

    /// <summary>
    /// The session factory is built on the first online use, so a program that never goes online
    /// never builds it.
    /// </summary>
    private static ISessionFactory Istuntotehdas {
        get {
            lock (tehdasLukko) {
                if (istuntotehdas == null) {
                    NHibernate.Cfg.Configuration konfiguraatio = luoKonfiguraatio();
                    ISessionFactory tehdas = konfiguraatio.BuildSessionFactory();
                    luoPalvelimenTaulut(konfiguraatio, tehdas);
                    istuntotehdas = tehdas;
                }
                return istuntotehdas;
            }
        }
    }

    /// <summary>
    /// NHibernate configuration of the server database: MySQL dialect, the connection from
    /// AppSettings.BuildConnectionString() and the mappings of every entity.
    /// </summary>
    private static NHibernate.Cfg.Configuration luoKonfiguraatio() {
        NHibernate.Cfg.Configuration konfiguraatio = new NHibernate.Cfg.Configuration();
        konfiguraatio.SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.MySQL5Dialect).AssemblyQualifiedName);
        konfiguraatio.SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.MySqlDataDriver).AssemblyQualifiedName);
        konfiguraatio.SetProperty(NHibernate.Cfg.Environment.ConnectionString, AppSettings.BuildConnectionString());
        konfiguraatio.AddXmlString(luoMappaukset());
        return konfiguraatio;
    }

    /// <summary>
    /// The server schema, made from the mappings when the program first goes online: NHibernate's
    /// create script, with every table created only if it is missing, and the table of the product
    /// texts by language that GeneerinenDAO writes (it has no entity of its own).
    /// </summary>
    private static void luoPalvelimenTaulut(NHibernate.Cfg.Configuration konfiguraatio, ISessionFactory tehdas) {
        List<string> lauseet = new List<string>();
        foreach (string lause in konfiguraatio.GenerateSchemaCreationScript(NHibernate.Dialect.Dialect.GetDialect(konfiguraatio.Properties))) {
            lauseet.Add(lause.Replace("create table ", "create table if not exists "));
        }
        lauseet.Add("create table if not exists varasto_tuotteen_kielet (tuote_id INT NOT NULL, lang VARCHAR(10) NOT NULL, nimi TEXT, lisatiedot TEXT, primary key (tuote_id, lang))");
        using (ISession s = tehdas.OpenSession()) {
            foreach (string lause in lauseet) {
                IDbCommand komento = s.Connection.CreateCommand();
                komento.CommandText = lause;
                komento.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// One class mapping per entry of Taulumaarittelyt, so the server has the same tables and
    /// columns as the local database. The ids are AUTO_INCREMENT; the server stamps aikatunniste
    /// itself (the default on insert, NOW() after an update), so a local far-future stamp never
    /// reaches it.
    /// </summary>
    private static string luoMappaukset() {
        System.Text.StringBuilder xml = new System.Text.StringBuilder();
        xml.Append("<hibernate-mapping xmlns=\"urn:nhibernate-mapping-2.2\" default-lazy=\"false\">");
        foreach (Taulumaarittely taulu in Taulumaarittelyt) {
            xml.Append("<class name=\"" + taulu.Tyyppi.FullName + ", " + taulu.Tyyppi.Assembly.GetName().Name + "\" table=\"" + taulu.Nimi + "\">");
            xml.Append("<id " + mapattavaJasen(taulu.Tyyppi, taulu.IdSarake) + " column=\"" + taulu.IdSarake + "\"><generator class=\"native\"/></id>");
            foreach (KeyValuePair<string, Type> sarake in taulu.Sarakkeet) {
                if (sarake.Key == taulu.IdSarake) continue;
                string sqlTyyppi = sarake.Value == typeof(String) ? "TEXT" : sarake.Value == typeof(DateTime) ? "DATETIME" : sarake.Value == typeof(Double) ? "DOUBLE" : "INT";
                if (sarake.Key == "aikatunniste") {
                    xml.Append("<property " + mapattavaJasen(taulu.Tyyppi, sarake.Key) + " insert=\"false\" update=\"false\"><column name=\"aikatunniste\" sql-type=\"DATETIME\" default=\"CURRENT_TIMESTAMP\"/></property>");
                } else {
                    xml.Append("<property " + mapattavaJasen(taulu.Tyyppi, sarake.Key) + "><column name=\"" + sarake.Key + "\" sql-type=\"" + sqlTyyppi + "\"/></property>");
                }
            }
            xml.Append("</class>");
        }
        xml.Append("</hibernate-mapping>");
        return xml.ToString();
    }

    /// <summary>
    /// The member a column is stored through, as the HQL of the DAOs names it: a Db property
    /// (Asiakas.DbLahiosoite for lahiosoite), else the property of the same name without regard to
    /// case or underscores (Asiakas_id, LahetteenToimenpide_id), else the field of the column's
    /// name (Lahete.luku1).
    /// </summary>
    private static string mapattavaJasen(Type tyyppi, string sarake) {
        string avain = sarake.Replace("_", "").ToLowerInvariant();
        PropertyInfo loydetty = null;
        foreach (PropertyInfo ominaisuus in tyyppi.GetProperties()) {
            if (!ominaisuus.CanRead || !ominaisuus.CanWrite) continue;
            string nimi = ominaisuus.Name.Replace("_", "").ToLowerInvariant();
            if (nimi == "db" + avain) return "name=\"" + ominaisuus.Name + "\"";
            if (nimi == avain) loydetty = ominaisuus;
        }
        if (loydetty != null) return "name=\"" + loydetty.Name + "\"";
        if (tyyppi.GetField(sarake, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) != null)
            return "name=\"" + sarake + "\" access=\"field\"";
        throw new MappingException(tyyppi.Name + ": no property or field for column " + sarake);
    }

    /// <summary>
    /// The open session of this thread; a new one is opened when there is none or it was closed.
    /// Every DAO method closes it in its finally block with CloseSession.
    /// </summary>
    public static ISession CurrentSession {
        get {
            if (istunto == null || !istunto.IsOpen) {
                istunto = Istuntotehdas.OpenSession();
            }
            return istunto;
        }
    }

    /// <summary>
    /// Called on an error before the transaction is rolled back: the session drops the objects it
    /// holds but stays open, so the rollback still works. CloseSession follows in finally.
    /// </summary>
    public static void ResetSession() {
        if (istunto != null && istunto.IsOpen) {
            istunto.Clear();
        }
    }

    public static void CloseSession() {
        if (istunto != null) {
            ISession suljettava = istunto;
            istunto = null;
            suljettava.Dispose();
        }
    }

    #endregion

    #region Online ja offline

    /// <summary>
    /// Set by PingDatabase (true when the server answers) and by GoOffline.
    /// </summary>
    public static bool IsOnline { get; private set; }

    public static bool SyncPending { get; set; }

    /// <summary>
    /// Reservations that overlap after a sync; the main window shows them when it goes online.
    /// </summary>
    public static List<Varaus> PendingOverlaps { get; set; }

    /// <summary>
    /// Time stamp of rows written locally: far in the future, so the sync finds them as changed.
    /// </summary>
    public static DateTime CurrentTimestamp {
        get { return AppConstants2.FarFutureDate; }
    }

    /// <summary>
    /// Asks the server for its time. The mode is online after an answer and offline after an
    /// error, which is passed on. On the way from offline to online, the bookings made offline
    /// that overlap the server's bookings are kept in PendingOverlaps before the sync uploads them.
    /// </summary>
    public static void PingDatabase() {
        try {
            new GeneerinenDAO<Asiakas>().testaaYhteys();
            if (!IsOnline) {
                List<Varaus> paallekkaiset = new VarausDao().haePaallekkaiset(new GeneerinenLokaaliDAO<Varaus>().haeUudemmat(new DateTime(3000, 1, 1)), true);
                if (paallekkaiset.Count > 0) PendingOverlaps = paallekkaiset;
            }
            IsOnline = true;
        } catch (Exception) {
            IsOnline = false;
            throw;
        }
    }

    /// <summary>
    /// The main window tests the connection, synchronises and reloads the local copy.
    /// </summary>
    public static void GoOnline() {
        SessionRecovery.Instance.SetOnlineMode();
    }

    public static void GoOffline() {
        IsOnline = false;
        CloseSession();
        if (SessionRecovery.Instance != null) SessionRecovery.Instance.SetOfflineMode();
    }

    /// <summary>
    /// Opens the local SQLite database; the first use of SqliteTableAccess creates a missing file
    /// and any missing table.
    /// </summary>
    public static void OpenDatabase() {
        SqliteTableAccess.OpenConnection();
        SqliteTableAccess.ReleaseConnection();
    }

    /// <summary>
    /// Copies the rows changed on the server since the last reload into the local database, table
    /// by table, and stores the server time of this reload for each table (SynkronHistoria).
    /// </summary>
    public static void ReloadCache() {
        DateTime palvelimenAika = new GeneerinenDAO<Asiakas>().testaaYhteys();
        MethodInfo paivitys = typeof(SessionManager).GetMethod("paivitaLokaaliTaulu", BindingFlags.NonPublic | BindingFlags.Static);
        // Taulumaarittelyt is in the order of tietokannan_taulut, which KirjoitaTiedostoon follows.
        List<DateTime> ajat = new List<DateTime>();
        foreach (Taulumaarittely taulu in Taulumaarittelyt) {
            DateTime edellinen = SynkronHistoria.AnnaAika(taulu.Nimi);
            try {
                paivitys.MakeGenericMethod(taulu.Tyyppi).Invoke(null, new object[] { edellinen });
            } catch (TargetInvocationException e) {
                throw e.InnerException;
            }
            // The stamps have whole seconds and the next reload reads rows stamped after this
            // time, so a row changed later in the same second is read then, not lost.
            ajat.Add(palvelimenAika.AddSeconds(-1));
        }
        SynkronHistoria.KirjoitaTiedostoon(ajat);
    }

    private static void paivitaLokaaliTaulu<T>(DateTime edellinen) where T : Tietotyyppi, new() {
        List<T> muuttuneet = new GeneerinenDAO<T>().haeUudemmat(edellinen);
        new GeneerinenLokaaliDAO<T>().tallenna(muuttuneet, false);
    }

    public static void ReloadSettings() {
        AppSettings.LoadSettings();
    }

    #endregion

    #region DAO:t

    /// <summary>
    /// The DAOs use the server when online, unless the program was started with "offline"; the
    /// local DAOs and the sync make the same test.
    /// </summary>
    private static bool Verkossa {
        get { return IsOnline && !StartupArguments.IsOfflineMode; }
    }

    /// <summary>
    /// The generic DAO of T: the server when online, the local database when offline.
    /// </summary>
    public static IGeneerinenDAO<T> annaYleisDAO<T>() where T : Tietotyyppi, new() {
        if (Verkossa) return new GeneerinenDAO<T>();
        return new GeneerinenLokaaliDAO<T>();
    }

    public static IAsiakasDAO GetCustomerDao() {
        if (Verkossa) return new CustomerDao();
        return new CustomerDao2();
    }

    public static CustomerGroupDao GetCustomerGroupDao() {
        if (Verkossa) return new AsiakasryhmaDao();
        return new CustomerGroupDao2();
    }

    public static IAsiakkaanLisatiedotAvainDAO annaAsiakkaanLisatiedotAvainDAO() {
        if (Verkossa) return new AsiakkaanLisatiedotAvainDAO();
        return new AsiakkaanLisatiedotAvainLokaaliDAO();
    }

    public static IAsiakkaanLisatiedotArvoDAO annaAsiakkaanLisatiedotArvoDAO() {
        if (Verkossa) return new AsiakkaanLisatiedotArvoDAO();
        return new AsiakkaanLisatiedotArvoLokaaliDAO();
    }

    public static ITyontekijaDAO annaTyontekijaDAO() {
        if (Verkossa) return new EmployeeDao();
        return new LocalEmployeeDao();
    }

    public static IWorkGroupDao getTyoryhmaDAO() {
        if (Verkossa) return new WorkGroupRepository();
        return new WorkGroupDao();
    }

    public static IShiftListDao getTyovuorolistaDAO() {
        if (Verkossa) return new ShiftListRepository();
        return new ShiftListDao();
    }

    public static IShiftOptionDao getTyovuorovaihtoehtoDAO() {
        if (Verkossa) return new ShiftOptionRepository();
        return new ShiftOptionDao();
    }

    public static IPoissaoloDAO annaPoissaoloDAO() {
        if (Verkossa) return new AbsenceDao();
        return new LocalAbsenceDao();
    }

    public static BranchDao2 GetBranchDao() {
        if (Verkossa) return new BranchDao();
        return new LocalBranchDao();
    }

    public static IOpeningHoursDao GetOpeningHoursDao() {
        if (Verkossa) return new OpeningHoursDao();
        return new LocalOpeningHoursDao();
    }

    public static IServiceDao annaPalveluDAO() {
        if (Verkossa) return new ServiceDao();
        return new LocalServiceDao();
    }

    public static IPalvelutyyppiDAO GetServiceTypeDao() {
        if (Verkossa) return new PalvelutyyppiDAO();
        return new PalvelutyyppiLokaaliDAO();
    }

    public static ILisapalveluDAO annaLisapalveluDAO() {
        if (Verkossa) return new ServiceAddonRepository();
        return new ServiceAddonDao();
    }

    public static IPalvelunToimenpideDAO annaPalvelunToimenpideDAO() {
        if (Verkossa) return new ServiceProcedureDao();
        return new LocalServiceProcedureDao();
    }

    public static IPalvelunToimenpideDAO ᠨᙂ() {
        return annaPalvelunToimenpideDAO();
    }

    public static IVarausDAO GetVarausDAO() {
        if (Verkossa) return new VarausDao();
        return new ReservationDao();
    }

    public static IVarausKommenttiDAO annaVarausKommenttiDAO() {
        if (Verkossa) return new VarausKommenttiDAO();
        return new VarausKommenttiLokaaliDAO();
    }

    public static IKayntiDAO annaKayntiDAO() {
        if (Verkossa) return new KayntiDao();
        return new VisitRepository();
    }

    public static ILaskuDAO annaLaskuDAO() {
        if (Verkossa) return new InvoiceDao();
        return new InvoiceDao2();
    }

    public static ILaskutapahtumaDAO annaLaskutapahtumaDAO() {
        if (Verkossa) return new LaskutapahtumaDao();
        return new TransactionDao();
    }

    public static IMaksusuoritusDAO annaMaksusuoritusDAO() {
        if (Verkossa) return new MaksusuoritusDAO();
        return new PaymentDao();
    }

    public static IMaksusuoritusDAO ᠢᙂ() {
        return annaMaksusuoritusDAO();
    }

    public static IMaksuhuomautusDAO annaMaksuhuomautusDAO() {
        if (Verkossa) return new MaksuhuomautusDAO();
        return new MaksuhuomautusLokaaliDAO();
    }

    public static IMaksuhuomautusDAO ᠡᙂ() {
        return annaMaksuhuomautusDAO();
    }

    public static DirectDebitRepository GetDirectDebitRepository() {
        if (Verkossa) return new SuorakorvausDAO();
        return new SuorakorvausLokaaliDAO();
    }

    public static ISuorakorvausRiviDAO GetSuorakorvausRiviDAO() {
        if (Verkossa) return new SuorakorvausRiviDAO();
        return new SuorakorvausRiviLokaaliDAO();
    }

    public static ISuorakorvausRiviDAO ᠬᙂ() {
        return GetSuorakorvausRiviDAO();
    }

    public static ILahetteDAO annaLahetteDAO() {
        if (Verkossa) return new LahetteDAO();
        return new ReferralDao();
    }

    public static IArvioDAO getArvioDAO() {
        if (Verkossa) return new ReviewDao();
        return new LocalReviewDao();
    }

    public static ILausuntoDAO getLausuntoDAO() {
        if (Verkossa) return new StatementDao();
        return new StatementDao2();
    }

    public static IDoctorDao GetDoctorDao() {
        if (Verkossa) return new LaakariDAO();
        return new DoctorDao();
    }

    public static ILahetteenToimenpideDAO annaLahetteenToimenpideDAO() {
        if (Verkossa) return new ConsignmentProcedureDao();
        return new LocalConsignmentProcedureDao();
    }

    public static IToimenpideDAO annaToimenpideDAO() {
        if (Verkossa) return new ToimenpideDAO();
        return new ToimenpideLokaaliDAO();
    }

    public static ITuoteDao annaTuoteDAO() {
        if (Verkossa) return new TuoteDao();
        return new TuoteLocalDao();
    }

    public static StockDao annaVarastoDAO() {
        if (Verkossa) return new VarastoDao();
        return new VarastoLocalDao();
    }

    public static IVarastotapahtumaDAO annaVarastotapahtumaDAO() {
        if (Verkossa) return new StockTransactionDao();
        return new StockTransactionRepository();
    }

    public static ITilausDAO annaTilausDAO() {
        if (Verkossa) return new TilausDAO();
        return new TilausLokaaliDAO();
    }

    public static ITilattuTuoteDAO annaTilattuTuoteDAO() {
        if (Verkossa) return new TilattuTuoteDAO();
        return new TilattuTuoteLokaaliDAO();
    }

    public static IYleisTarjousDAO annaYleisTarjousDAO() {
        if (Verkossa) return new YleisTarjousDAO();
        return new YleisTarjousLokaaliDAO();
    }

    public static IYleisTarjousRiviDAO annaYleisTarjousRiviDAO() {
        if (Verkossa) return new YleisTarjousRiviDAO();
        return new YleisTarjousRiviLokaaliDAO();
    }

    public static IOstolaskuDAO annaOstolaskuDAO() {
        if (Verkossa) return new OstolaskuDAO();
        return new OstolaskuLokaaliDAO();
    }

    public static IOstomaksutapahtumaDAO annaOstomaksutapahtumaDAO() {
        if (Verkossa) return new OstomaksutapahtumaDAO();
        return new OstomaksutapahtumaLokaaliDAO();
    }

    public static IMuistioStore GetMemoStore() {
        if (Verkossa) return new MuistioService();
        return new MuistioLokaaliService();
    }

    public static ILaskutuspalvelu annaLaskutuspalvelu() {
        return new LaskutusTrustPoint();
    }

    #endregion

    #region Välimuistit: työntekijät, toimipisteet, palvelut

    private static List<Tyontekija> tyontekijat = new List<Tyontekija>();
    private static List<Toimipiste> toimipisteet = new List<Toimipiste>();
    private static List<Palvelu> palvelut = new List<Palvelu>();

    /// <summary>
    /// Loads the employee cache, from the local database when lokaalista is set. Deleted
    /// employees are kept when poistetut is set; the callers filter on Poistettu themselves.
    /// </summary>
    public static void LoadEmployees(bool lokaalista, bool poistetut) {
        ITyontekijaDAO dao = lokaalista ? new LocalEmployeeDao() : annaTyontekijaDAO();
        tyontekijat = dao.annaKaikki(poistetut);
    }

    public static void LoadBranches(bool lokaalista) {
        BranchDao2 dao = lokaalista ? new LocalBranchDao() : GetBranchDao();
        toimipisteet = dao.annaKaikki(true);
    }

    public static void LoadServices(bool lokaalista, bool poistetut) {
        IServiceDao dao = lokaalista ? new LocalServiceDao() : annaPalveluDAO();
        palvelut = dao.annaKaikki(poistetut);
    }

    public static List<Tyontekija> GetEmployees() {
        return new List<Tyontekija>(tyontekijat);
    }

    public static Tyontekija GetEmployee(int id) {
        foreach (Tyontekija tyontekija in tyontekijat) {
            if (tyontekija.Tyontekija_id == id) return tyontekija;
        }
        return null;
    }

    /// <summary>
    /// The employee's name as the lists show it, or "" for an unknown id.
    /// </summary>
    public static string annaNimi(int tyontekija_id) {
        Tyontekija tyontekija = GetEmployee(tyontekija_id);
        if (tyontekija == null) return "";
        return tyontekija.ToString();
    }

    public static Toimipiste annaToimipiste(int id) {
        foreach (Toimipiste toimipiste in toimipisteet) {
            if (toimipiste.Toimipiste_id == id) return toimipiste;
        }
        return null;
    }

    /// <summary>
    /// Deleted services are found too, so old reservations and visits still show their service.
    /// </summary>
    public static Palvelu annaPalvelu(int id) {
        foreach (Palvelu palvelu in palvelut) {
            if (palvelu.Palvelu_id == id) return palvelu;
        }
        return null;
    }

    public static List<Palvelu> annaPalvelut(bool poistetut) {
        List<Palvelu> lista = new List<Palvelu>();
        foreach (Palvelu palvelu in palvelut) {
            if (poistetut || palvelu.Poistettu != 1) lista.Add(palvelu);
        }
        return lista;
    }

    /// <summary>
    /// Opening hours for the opening-hours tabs, without deleted rows.
    /// </summary>
    public static List<Aukiolo> GetOpeningHours(bool lokaalista) {
        IOpeningHoursDao dao = lokaalista ? new LocalOpeningHoursDao() : GetOpeningHoursDao();
        return dao.annaKaikki(false);
    }

    public static Asiakas annaAsiakas(int id) {
        return GetCustomerDao().annaIdlla(id);
    }

    /// <summary>
    /// After employees were changed: the employee cache is reloaded (from the local database when
    /// lokaalista is set, else in the current mode) and the open reservation view reloads its
    /// staff lists.
    /// </summary>
    public static void RefreshReservationView(bool lokaalista) {
        LoadEmployees(lokaalista, true);
        if (AppContext.Avattu != null) {
            BookingMenuControl.SetReloadNeeded(true);
            AppContext.Avattu.RefreshAll();
        }
    }

    #endregion

    #region Kirjautuminen

    /// <summary>
    /// The employee who logged in with a user name, or null.
    /// </summary>
    public static Tyontekija LoggedInEmployee { get; set; }

    /// <summary>
    /// True after the admin login (automatic at security level 0); the admin has every right.
    /// </summary>
    public static bool Onko_SuperUser { get; private set; }

    /// <summary>
    /// Whether a visit added from the customer form is confirmed first.
    /// </summary>
    public static bool ConfirmVisitAdd { get; set; } = true;

    public static void LoginAsAdmin() {
        Onko_SuperUser = true;
        if (SessionRecovery.Instance != null) SessionRecovery.Instance.ShowLogoutMenu();
    }

    public static void Logout() {
        Onko_SuperUser = false;
        LoggedInEmployee = null;
        if (SessionRecovery.Instance != null) SessionRecovery.Instance.ShowLoginAdminMenu();
    }

    /// <summary>
    /// After an employee login: the menus and the status bar follow the employee's rights.
    /// </summary>
    public static void Paivita_kalenterin_toiminnot() {
        if (SessionRecovery.Instance != null) SessionRecovery.Instance.RefreshMenuState();
    }

    /// <summary>
    /// Windows with user account control (Vista or newer), where starting a helper as admin needs
    /// the "runas" verb.
    /// </summary>
    public static bool uusiWindows() {
        return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
    }

    /// <summary>
    /// Whether the program runs with the rights of an administrator of the computer.
    /// </summary>
    public static bool adminKayttaja() {
        WindowsPrincipal kayttaja = new WindowsPrincipal(WindowsIdentity.GetCurrent());
        return kayttaja.IsInRole(WindowsBuiltInRole.Administrator);
    }

    #endregion

    #region Aktiivinen asiakas

    public delegate void AktiivinenAsiakasEventHandler(object sender, AktiivinenAsiakasEventArgs e);

    /// <summary>
    /// Raised on every SetActiveCustomer, also with null (no active customer).
    /// </summary>
    public static event AktiivinenAsiakasEventHandler AsiakasValittu;

    private static Asiakas aktiivinenAsiakas = null;

    public static Asiakas GetActiveCustomer() {
        return aktiivinenAsiakas;
    }

    public static void SetActiveCustomer(Asiakas asiakas) {
        aktiivinenAsiakas = asiakas;
        if (AsiakasValittu != null) {
            AktiivinenAsiakasEventArgs e = new AktiivinenAsiakasEventArgs();
            e.AktiivinenAsiakas = asiakas;
            AsiakasValittu(null, e);
        }
    }

    #endregion

    #region Lomakkeet ja viestit

    /// <summary>
    /// The MDI main window, the parent of every tool window.
    /// </summary>
    public static Form GetMainForm() {
        return SessionRecovery.Instance;
    }

    public static Form ᠠᙂ() {
        return GetMainForm();
    }

    /// <summary>
    /// A message box with one OK button. The caller sets Caption and Text and calls Show().
    /// </summary>
    public static MessageBoxEx CreateMessageBox() {
        MessageBoxEx laatikko = luoLaatikko();
        laatikko.AddButton(luoNappi(Language.Translate("Yleiset", "ok"), "ok"));
        return laatikko;
    }

    public static MessageBoxEx ᠤᙂ() {
        return CreateMessageBox();
    }

    /// <summary>
    /// A yes/no question: Show() returns "kylla" or "ei"; closing the box counts as "ei".
    /// </summary>
    public static MessageBoxEx CreateQuestionBox() {
        MessageBoxEx laatikko = luoLaatikko();
        laatikko.AddButton(luoNappi(Language.Translate("Yleiset", "kylla"), "kylla"));
        laatikko.AddButton(luoNappi(Language.Translate("Yleiset", "ei"), "ei"));
        return laatikko;
    }

    private static MessageBoxEx luoLaatikko() {
        MessageBoxEx laatikko = MessageBoxExManager.CreateMessageBox(null);
        laatikko.PlayAlsertSound = false;
        laatikko.Font = new Font("Tahoma", 9);
        return laatikko;
    }

    private static MessageBoxExButton luoNappi(string teksti, string arvo) {
        MessageBoxExButton nappi = new MessageBoxExButton();
        nappi.Text = teksti;
        nappi.Value = arvo;
        return nappi;
    }

    public static void naytaOkBoxi(string otsikko, string teksti) {
        MessageBoxEx laatikko = CreateMessageBox();
        laatikko.Caption = otsikko;
        laatikko.Text = teksti;
        laatikko.Show();
    }

    public static DialogResult naytaKyllaEiBoxi(string otsikko, string teksti) {
        MessageBoxEx laatikko = CreateQuestionBox();
        laatikko.Caption = otsikko;
        laatikko.Text = teksti;
        if (laatikko.Show() == "kylla") return DialogResult.Yes;
        return DialogResult.No;
    }

    public static void NaytaEiOikeuksiaMessageBox() {
        naytaOkBoxi(Language.Translate("Yleiset", "ei_oikeuksia_otsikko"), Language.Translate("Yleiset", "ei_oikeuksia"));
    }

    public static void NaytaTulostusVirhe(string virhe) {
        naytaOkBoxi(Language.Translate("Yleiset", "tulostusvirhe_otsikko"), Language.Translate("Yleiset", "tulostusvirhe") + virhe);
    }

    private static Odotuslomake odotuslomake = null;

    /// <summary>
    /// Shows the "action in progress" window until PiilotaOdotuslomake; a second call while it
    /// is shown does nothing.
    /// </summary>
    public static void NaytaOdotuslomake() {
        if (odotuslomake == null) {
            odotuslomake = new Odotuslomake();
            odotuslomake.Show();
            odotuslomake.Refresh();
        }
    }

    public static void PiilotaOdotuslomake() {
        if (odotuslomake != null) {
            odotuslomake.Close();
            odotuslomake = null;
        }
    }

    /// <summary>
    /// Writes the table as an Excel workbook (.xlsm): a header row of column names, then one row
    /// per data row, every value as text.
    /// </summary>
    public static void produceExcelSheet(DataTable taulu, string tiedosto) {
        const string ns = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        const string rns = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        using (Package paketti = Package.Open(tiedosto, FileMode.Create)) {
            Uri kirjaUri = new Uri("/xl/workbook.xml", UriKind.Relative);
            Uri lehtiUri = new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative);
            PackagePart kirja = paketti.CreatePart(kirjaUri, "application/vnd.ms-excel.sheet.macroEnabled.main+xml");
            PackagePart lehti = paketti.CreatePart(lehtiUri, "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml");
            paketti.CreateRelationship(kirjaUri, TargetMode.Internal, rns + "/officeDocument");
            PackageRelationship lehtiRel = kirja.CreateRelationship(new Uri("worksheets/sheet1.xml", UriKind.Relative), TargetMode.Internal, rns + "/worksheet");

            using (XmlWriter w = XmlWriter.Create(kirja.GetStream())) {
                w.WriteStartElement("workbook", ns);
                w.WriteStartElement("sheets", ns);
                w.WriteStartElement("sheet", ns);
                w.WriteAttributeString("name", "Sheet1");
                w.WriteAttributeString("sheetId", "1");
                w.WriteAttributeString("id", rns, lehtiRel.Id);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }

            using (XmlWriter w = XmlWriter.Create(lehti.GetStream())) {
                w.WriteStartElement("worksheet", ns);
                w.WriteStartElement("sheetData", ns);
                List<object> otsikot = new List<object>();
                foreach (DataColumn sarake in taulu.Columns) otsikot.Add(sarake.ColumnName);
                kirjoitaRivi(w, ns, otsikot);
                foreach (DataRow rivi in taulu.Rows) kirjoitaRivi(w, ns, rivi.ItemArray);
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }

    private static void kirjoitaRivi(XmlWriter w, string ns, IEnumerable<object> arvot) {
        w.WriteStartElement("row", ns);
        foreach (object arvo in arvot) {
            w.WriteStartElement("c", ns);
            w.WriteAttributeString("t", "inlineStr");
            w.WriteStartElement("is", ns);
            w.WriteElementString("t", ns, Convert.ToString(arvo));
            w.WriteEndElement();
            w.WriteEndElement();
        }
        w.WriteEndElement();
    }

    #endregion
}
