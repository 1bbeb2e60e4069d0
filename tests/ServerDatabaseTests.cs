using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using asiakashallinta;
using MySql.Data.MySqlClient;
using Xunit;

/// <summary>
/// The server database (NHibernate on MariaDB) through the program's online DAOs. The program is
/// a demo without a licence, so these tests begin behind the licence check and call the online
/// code directly. The server is reached through the program's own settings, taken here from
/// TESTI_DB_SERVER, TESTI_DB_NAME, TESTI_DB_USER and TESTI_DB_PASSWORD (default: the test
/// database on localhost).
/// </summary>
public class ServerDatabaseTests : IDisposable
{
    /// <summary>
    /// The local database as it was before the test; the test runs on an empty one.
    /// </summary>
    private readonly List<KeyValuePair<SqliteTableAccess, DataTable>> paikallinen = new List<KeyValuePair<SqliteTableAccess, DataTable>>();

    public ServerDatabaseTests()
    {
        Ohjelma.Alusta();
        AppSettings.DbServer = Environment.GetEnvironmentVariable("TESTI_DB_SERVER") ?? "localhost";
        AppSettings.DbName = Environment.GetEnvironmentVariable("TESTI_DB_NAME") ?? "asiakashallinta_testi";
        AppSettings.DbUser = Environment.GetEnvironmentVariable("TESTI_DB_USER") ?? "testi";
        AppSettings.DbPassword = Environment.GetEnvironmentVariable("TESTI_DB_PASSWORD") ?? "testi";
        // The first online use makes the schema; then every test starts from empty server tables.
        new GeneerinenDAO<Asiakas>().testaaYhteys();
        using (var yhteys = new MySqlConnection(AppSettings.BuildConnectionString()))
        {
            yhteys.Open();
            foreach (SessionManager.Taulumaarittely taulu in SessionManager.Taulumaarittelyt)
                new MySqlCommand("DELETE FROM `" + taulu.Nimi + "`", yhteys).ExecuteNonQuery();
            new MySqlCommand("DELETE FROM varasto_tuotteen_kielet", yhteys).ExecuteNonQuery();
        }
        foreach (SessionManager.Taulumaarittely taulu in SessionManager.Taulumaarittelyt)
        {
            var taulunKaytto = new SqliteTableAccess(taulu.Tyyppi);
            paikallinen.Add(new KeyValuePair<SqliteTableAccess, DataTable>(taulunKaytto, taulunKaytto.SelectAll(true)));
            taulunKaytto.DeleteAll();
        }
    }

    public void Dispose()
    {
        foreach (var taulu in paikallinen)
        {
            taulu.Key.DeleteAll();
            taulu.Key.Insert(taulu.Value);
        }
    }

    /// <summary>
    /// Every column of every entity: a row with a value in each column is read into the entity,
    /// saved on the server and read back with the same values.
    /// </summary>
    [Fact]
    public void EveryEntitySavesAndReadsBack()
    {
        var virheet = new List<string>();
        foreach (SessionManager.Taulumaarittely taulu in SessionManager.Taulumaarittelyt)
        {
            try
            {
                typeof(ServerDatabaseTests).GetMethod(nameof(TallennaJaLue), BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(taulu.Tyyppi).Invoke(null, new object[] { taulu, virheet });
            }
            catch (TargetInvocationException e)
            {
                virheet.Add(taulu.Tyyppi.Name + ": " + e.InnerException);
            }
        }
        Assert.Empty(virheet);
    }

    [Fact]
    public void CustomerSearchFindsByNameAndBySocialSecurityNumber()
    {
        var dao = new CustomerDao();
        int maija = dao.tallenna(new Asiakas { Etunimi = "Maija", Sukunimi = "Meikäläinen", Teksti5 = "010101-123A" });
        dao.tallenna(new Asiakas { Etunimi = "Matti", Sukunimi = "Virtanen", Teksti5 = "020202-456B" });

        List<Asiakas> loydetyt = dao.haeSanalla(new[] { "meik" }, null, 50, null, false, HaeAsiakasTyypit.Kaikki);
        Assert.Equal(new[] { maija }, loydetyt.ConvertAll(a => a.Asiakas_id));
        // CHAR_LENGTH in HQL passes through the MySQL dialect.
        Assert.Equal(new[] { maija }, dao.haeHenkilotunnuksella("010101-123A", 0, 6).ConvertAll(a => a.Asiakas_id));
    }

    [Fact]
    public void BookingsInRangeLeaveOutOtherDaysAndDeleted()
    {
        var dao = new VarausDao();
        DateTime paiva = new DateTime(2024, 3, 4);
        int sisalla = dao.tallenna(new Varaus { Aika_alkaa = paiva.AddHours(9), Aika_paattyy = paiva.AddHours(10) });
        dao.tallenna(new Varaus { Aika_alkaa = paiva.AddDays(1).AddHours(9), Aika_paattyy = paiva.AddDays(1).AddHours(10) });
        dao.tallenna(new Varaus { Aika_alkaa = paiva.AddHours(11), Aika_paattyy = paiva.AddHours(12), Poistettu = 1 });

        List<Varaus> varaukset = dao.haeSanalla(new[] { "" }, paiva, paiva.AddDays(1), false, false, null);
        Assert.Equal(new[] { sisalla }, varaukset.ConvertAll(v => v.Varaus_id));

        // The day view asks for the day's absences with the date alone.
        var poissaolot = new AbsenceDao();
        int poissa = poissaolot.tallenna(new Poissaolo { Alkaa = paiva.AddHours(9), Paattyy = paiva.AddHours(12) });
        poissaolot.tallenna(new Poissaolo { Alkaa = paiva.AddDays(1).AddHours(9), Paattyy = paiva.AddDays(1).AddHours(12) });
        Assert.Equal(new[] { poissa }, poissaolot.haePaivanPoissaolot(paiva).ConvertAll(p => p.Poissaolo_id));
    }

    [Fact]
    public void InvoiceRowsOfOneInvoice()
    {
        int lasku = new GeneerinenDAO<Lasku>().tallenna(new Lasku { Viitenumero = "1232" });
        int toinen = new GeneerinenDAO<Lasku>().tallenna(new Lasku { Viitenumero = "1245" });
        var dao = new LaskutapahtumaDao();
        dao.tallenna(new Laskutapahtuma { Lasku_id = lasku, Selite = "hieronta", Hinta = 40 });
        dao.tallenna(new Laskutapahtuma { Lasku_id = lasku, Selite = "tuote", Hinta = 12.5 });
        dao.tallenna(new Laskutapahtuma { Lasku_id = toinen, Selite = "muu", Hinta = 1 });

        List<Laskutapahtuma> rivit = dao.haeLaskulla(lasku);
        Assert.Equal(new[] { "hieronta", "tuote" }, rivit.ConvertAll(r => r.Selite).OrderBy(x => x));
    }

    [Fact]
    public void PaymentsOfInvoiceAndCashInRegister()
    {
        var dao = new MaksusuoritusDAO();
        dao.tallenna(new Maksusuoritus { Lasku_id = 7, Summa = 30, Kassa = 1, Maksu_paiva = new DateTime(2024, 3, 4) });
        dao.tallenna(new Maksusuoritus { Lasku_id = 7, Summa = 5, Kassa = 0 });
        dao.tallenna(new Maksusuoritus { Lasku_id = 7, Summa = 100, Kassa = 1, Poistettu = 1 });
        dao.tallenna(new Maksusuoritus { Lasku_id = 8, Summa = 2.5, Kassa = 1 });

        Assert.Equal(new[] { 5.0, 30.0 }, dao.haeLaskulla(7).ConvertAll(m => m.Summa).OrderBy(x => x));
        Assert.Equal(32.5, dao.rahaaKassassa());
    }

    [Fact]
    public void StockSalesByDayLeaveOutPurchasesAndCancelledSales()
    {
        var dao = new StockTransactionDao();
        DateTime paiva = new DateTime(2024, 3, 4, 12, 0, 0);
        dao.tallenna(new Varastotapahtuma { Paivamaara = paiva, Muutos = -2, Hinta = 10 });
        dao.tallenna(new Varastotapahtuma { Paivamaara = paiva, Muutos = 5, Hinta = 50 });
        int peruttu = dao.tallenna(new Varastotapahtuma { Paivamaara = paiva, Muutos = -1, Hinta = 7 });
        dao.tallenna(new Varastotapahtuma { Paivamaara = paiva, Muutos = 1, Hinta = -7, Vastakirjaus_id = peruttu });

        List<ApuLuokka> myynti = dao.myyntiTilastot(paiva.Date, paiva.Date, 0, 0, 0, 0, null);
        Assert.Single(myynti);
        Assert.Equal(paiva.Date, myynti[0].Paiva);
        Assert.Equal(1, myynti[0].Luku);
        Assert.Equal(10.0, myynti[0].Liukuluku);
    }

    /// <summary>
    /// Going online as the main window does it: rows made offline refer to each other by local
    /// ids; the sync uploads them, rewrites the references to the server ids, and the reload
    /// brings them back into the local database with those ids.
    /// </summary>
    [Fact]
    public void GoingOnlineUploadsOfflineRowsWithReferencesRewritten()
    {
        Assert.False(SessionManager.IsOnline);
        Asiakas asiakas = new Asiakas { Etunimi = "Offline", Sukunimi = "Asiakas" };
        SessionManager.annaYleisDAO<Asiakas>().tallenna(asiakas);
        Assert.True(asiakas.Asiakas_id < -1);
        Varaus varaus = new Varaus { Asiakas_id = asiakas.Asiakas_id, Teksti1 = "offline-varaus", Aika_alkaa = new DateTime(2024, 3, 4, 9, 0, 0), Aika_paattyy = new DateTime(2024, 3, 4, 10, 0, 0) };
        SessionManager.annaYleisDAO<Varaus>().tallenna(varaus);
        Lasku lasku = new Lasku { Asiakas_id = asiakas.Asiakas_id, Viitenumero = "offline" };
        SessionManager.annaYleisDAO<Lasku>().tallenna(lasku);
        Laskutapahtuma rivi = new Laskutapahtuma { Lasku_id = lasku.Lasku_id, Asiakas_id = asiakas.Asiakas_id, Selite = "offline-rivi" };
        SessionManager.annaYleisDAO<Laskutapahtuma>().tallenna(rivi);

        try
        {
            Ohjelma.Aja(() => SessionManager.GoOnline());
            Assert.True(SessionManager.IsOnline);

            Asiakas palvelimella = new GeneerinenDAO<Asiakas>().annaKaikki().Single(a => a.Etunimi == "Offline");
            Varaus varausPalvelimella = new GeneerinenDAO<Varaus>().annaKaikki().Single(v => v.Teksti1 == "offline-varaus");
            Lasku laskuPalvelimella = new GeneerinenDAO<Lasku>().annaKaikki().Single(l => l.Viitenumero == "offline");
            Laskutapahtuma riviPalvelimella = new GeneerinenDAO<Laskutapahtuma>().annaKaikki().Single(r => r.Selite == "offline-rivi");
            Assert.True(palvelimella.Asiakas_id > 0);
            Assert.Equal(palvelimella.Asiakas_id, varausPalvelimella.Asiakas_id);
            Assert.Equal(palvelimella.Asiakas_id, laskuPalvelimella.Asiakas_id);
            Assert.Equal(laskuPalvelimella.Lasku_id, riviPalvelimella.Lasku_id);
            Assert.Equal(palvelimella.Asiakas_id, riviPalvelimella.Asiakas_id);

            // The local database holds the rows under their server ids, and nothing is left to sync.
            Assert.Equal(varausPalvelimella.Varaus_id, new GeneerinenLokaaliDAO<Varaus>().annaKaikki().Single(v => v.Teksti1 == "offline-varaus").Varaus_id);
            Assert.Empty(new GeneerinenLokaaliDAO<Asiakas>().haeUudemmat(new DateTime(3000, 1, 1)));
        }
        finally
        {
            Ohjelma.Aja(() => SessionManager.GoOffline());
        }
    }

    /// <summary>
    /// A booking made offline that overlaps a server booking of the same employee is found on the
    /// way online, before the sync, for the main window to show; after the sync the list holds it
    /// under its server id, with its customer's server id.
    /// </summary>
    [Fact]
    public void GoingOnlineKeepsOfflineBookingsThatOverlapServerBookings()
    {
        Assert.False(SessionManager.IsOnline);
        DateTime alku = new DateTime(2024, 5, 6, 9, 0, 0);
        int palvelimella = new VarausDao().tallenna(new Varaus { Tyontekija_id = 5, Aika_alkaa = alku, Aika_paattyy = alku.AddHours(1) });
        Asiakas asiakas = new Asiakas { Etunimi = "Offline", Sukunimi = "Asiakas" };
        SessionManager.annaYleisDAO<Asiakas>().tallenna(asiakas);
        Varaus offline = new Varaus { Tyontekija_id = 5, Asiakas_id = asiakas.Asiakas_id, Aika_alkaa = alku.AddMinutes(30), Aika_paattyy = alku.AddMinutes(90) };
        SessionManager.annaYleisDAO<Varaus>().tallenna(offline);
        try
        {
            SessionManager.PingDatabase();
            Assert.Equal(new[] { offline.Varaus_id, palvelimella }, SessionManager.PendingOverlaps.ConvertAll(v => v.Varaus_id));

            // The sync that follows on the way online (TestConnection) uploads the booking.
            Ohjelma.Aja(() => SyncManager.SynchronizeAll());
            Varaus ladattu = new VarausDao().annaKaikki().Single(v => v.Varaus_id != palvelimella);
            Assert.Equal(new[] { ladattu.Varaus_id, palvelimella }, SessionManager.PendingOverlaps.ConvertAll(v => v.Varaus_id));
            int asiakasPalvelimella = new GeneerinenDAO<Asiakas>().annaKaikki().Single(a => a.Etunimi == "Offline").Asiakas_id;
            Assert.True(asiakasPalvelimella > 0);
            Assert.Equal(asiakasPalvelimella, SessionManager.PendingOverlaps[0].Asiakas_id);
        }
        finally
        {
            SessionManager.PendingOverlaps = null;
            Ohjelma.Aja(() => SessionManager.GoOffline());
        }
    }

    /// <summary>
    /// Offline, the chart of accounts saves its whole list: a row that came from the server is
    /// stamped for the sync like a new one, and going online uploads both. The reload from the
    /// server stamps nothing, even when the program was started with "offline".
    /// </summary>
    [Fact]
    public void OfflineListSaveOfServerRowsIsUploadedOnTheWayOnline()
    {
        new GeneerinenDAO<KirjanpitoTili>().tallennaLista(new List<KirjanpitoTili> { new KirjanpitoTili { Numero = 1910, Nimi = "Pankkitili" } }, false);
        try
        {
            StartupArguments.IsOfflineMode = true;
            try
            {
                Ohjelma.Aja(() => SessionManager.GoOnline());
            }
            finally
            {
                StartupArguments.IsOfflineMode = false;
            }
            Assert.Equal("Pankkitili", new GeneerinenLokaaliDAO<KirjanpitoTili>().annaKaikki().Single().Nimi);
            Assert.Empty(new GeneerinenLokaaliDAO<KirjanpitoTili>().haeUudemmat(new DateTime(3000, 1, 1)));
            Ohjelma.Aja(() => SessionManager.GoOffline());

            List<KirjanpitoTili> tilit = SessionManager.annaYleisDAO<KirjanpitoTili>().annaKaikki();
            tilit.Single().Nimi = "Pankkitili OP";
            tilit.Add(new KirjanpitoTili { Numero = 1920, Nimi = "Kassa" });
            SessionManager.annaYleisDAO<KirjanpitoTili>().tallenna(tilit);
            Ohjelma.Aja(() => SessionManager.GoOnline());
            Assert.Equal(new[] { "Pankkitili OP", "Kassa" }, new GeneerinenDAO<KirjanpitoTili>().annaKaikki().OrderBy(t => t.Numero).Select(t => t.Nimi));
        }
        finally
        {
            Ohjelma.Aja(() => SessionManager.GoOffline());
        }
    }

    /// <summary>
    /// The keep-alive thread of the online mode tests the connection and copies the rows changed
    /// on the server into the local database.
    /// </summary>
    [Fact]
    public void ConnectionCheckerCopiesServerChangesToLocalDatabase()
    {
        Asiakas asiakas = new Asiakas { Etunimi = "Toisella", Sukunimi = "Koneella" };
        new GeneerinenDAO<Asiakas>().tallennaLista(new List<Asiakas> { asiakas }, false);
        Assert.Null(new GeneerinenLokaaliDAO<Asiakas>().annaIdlla(asiakas.Asiakas_id));

        ConnectionChecker tarkistaja = new ConnectionChecker();
        try
        {
            SessionManager.PingDatabase();
            tarkistaja.Start();
            DateTime raja = DateTime.Now.AddSeconds(20);
            while (new GeneerinenLokaaliDAO<Asiakas>().annaIdlla(asiakas.Asiakas_id) == null && DateTime.Now < raja)
                System.Threading.Thread.Sleep(200);
            Assert.Equal(0, tarkistaja.Status);
            Assert.Equal("Toisella", new GeneerinenLokaaliDAO<Asiakas>().annaIdlla(asiakas.Asiakas_id).Etunimi);
        }
        finally
        {
            tarkistaja.Running = false;
            tarkistaja.WorkerThread?.Join();
            Ohjelma.Aja(() => SessionManager.GoOffline());
        }
    }

    private static void TallennaJaLue<T>(SessionManager.Taulumaarittely taulu, List<string> virheet) where T : Tietotyyppi, new()
    {
        DataTable dt = SessionManager.annaTaulu(typeof(T));
        DataRow rivi = dt.NewRow();
        int n = 1;
        foreach (DataColumn sarake in dt.Columns)
        {
            n++;
            if (sarake.DataType == typeof(string)) rivi[sarake] = "t" + n;
            else if (sarake.DataType == typeof(DateTime)) rivi[sarake] = new DateTime(2020, 1, 2, 3, 4, n);
            else if (sarake.DataType == typeof(double)) rivi[sarake] = n + 0.25;
            else rivi[sarake] = sarake.ColumnName == "poistettu" ? 0 : n;
        }
        T olio = new T();
        olio.lueDataRow(rivi);
        olio.asetaId(0);
        int id = new GeneerinenDAO<T>().tallenna(olio);
        Assert.True(id > 0);

        T luettu = new GeneerinenDAO<T>().annaIdlla(id);
        DataRow odotettu = olio.annaDataRow(), saatu = luettu.annaDataRow();
        foreach (DataColumn sarake in dt.Columns)
        {
            if (sarake.ColumnName == taulu.IdSarake || sarake.ColumnName == "aikatunniste") continue;
            if (!Equals(odotettu[sarake.ColumnName], saatu[sarake.ColumnName]))
                virheet.Add(typeof(T).Name + "." + sarake.ColumnName + ": " + odotettu[sarake.ColumnName] + " != " + saatu[sarake.ColumnName]);
        }
    }
}
