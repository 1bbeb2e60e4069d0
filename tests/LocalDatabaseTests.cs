using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using asiakashallinta;
using Xunit;

/// <summary>
/// The local SQLite database the program runs on without a licence (demo): every entity through
/// its local DAO, and the rules the local path rests on (the far-future change stamp the sync
/// looks for, negative ids for new rows, a key clash turning into an update, the tables of a
/// first start and of an older file). Each test removes the rows it made, since the demo limits
/// count rows.
/// </summary>
public class LocalDatabaseTests
{
    public LocalDatabaseTests()
    {
        Ohjelma.Alusta();
        Assert.False(SessionManager.IsOnline);
    }

    public static IEnumerable<object[]> Tyypit()
    {
        return SessionManager.Taulumaarittelyt.Select(m => new object[] { m.Tyyppi.Name });
    }

    [Theory]
    [MemberData(nameof(Tyypit))]
    public void EntitySavesLoadsUpdatesAndSoftDeletesLocally(string tyyppi)
    {
        Type t = SessionManager.Taulumaarittelyt.Single(m => m.Tyyppi.Name == tyyppi).Tyyppi;
        try
        {
            typeof(LocalDatabaseTests).GetMethod(nameof(Kierros), BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(t).Invoke(null, null);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    private static void Kierros<T>() where T : Tietotyyppi, new()
    {
        IGeneerinenDAO<T> dao = SessionManager.annaYleisDAO<T>();
        Assert.IsType<GeneerinenLokaaliDAO<T>>(dao);
        T olio = Olio<T>(1);
        dao.tallenna(olio);
        int id = olio.annaId();
        try
        {
            Assert.True(id < 0);
            Vertaa(olio, dao.annaIdlla(id));

            T muutettu = Olio<T>(2);
            muutettu.asetaId(id);
            dao.paivita(muutettu);
            Vertaa(muutettu, dao.annaIdlla(id));
            Assert.Single(dao.annaKaikki(false), o => o.annaId() == id);

            typeof(T).GetProperty("Poistettu").SetValue(muutettu, 1);
            dao.paivita(muutettu);
            Assert.Equal(1, dao.annaIdlla(id).annaPoistettu());
            Assert.DoesNotContain(dao.annaKaikki(false), o => o.annaId() == id);
            Assert.Single(dao.annaKaikki(true), o => o.annaId() == id);
            DataTable taulu = SessionManager.annaTaulu(typeof(T));
            Assert.Equal("1", Tiedostosta("SELECT poistettu FROM " + taulu.TableName + " WHERE " + taulu.PrimaryKey[0].ColumnName + " = " + id));
        }
        finally
        {
            Poista(typeof(T), id);
        }
    }

    [Fact]
    public void LocalWritesAreStampedForTheSyncAndServerRowsAreNot()
    {
        GeneerinenLokaaliDAO<Tuote> dao = new GeneerinenLokaaliDAO<Tuote>();
        // A row as the reload from the server writes it: the server's id and stamp.
        Tuote palvelimelta = Olio<Tuote>(1);
        palvelimelta.asetaId(900001);
        palvelimelta.asetaAikatunniste(new DateTime(2020, 5, 1, 12, 0, 0));
        dao.tallenna(palvelimelta);
        Tuote uusi = Olio<Tuote>(2);
        try
        {
            DateTime raja = new DateTime(3000, 1, 1);
            Assert.DoesNotContain(dao.haeUudemmat(raja), o => o.annaId() == 900001);

            dao.tallenna(uusi);
            Assert.Equal(SessionManager.CurrentTimestamp, dao.annaIdlla(uusi.annaId()).annaAikatunniste());
            Assert.True(SessionManager.CurrentTimestamp > raja);

            palvelimelta.Nimi = "muutettu";
            dao.paivita(palvelimelta);
            Assert.Equal(SessionManager.CurrentTimestamp, dao.annaIdlla(900001).annaAikatunniste());
            List<int> muuttuneet = dao.haeUudemmat(raja).Select(o => o.annaId()).ToList();
            Assert.Contains(900001, muuttuneet);
            Assert.Contains(uusi.annaId(), muuttuneet);
        }
        finally
        {
            Poista(typeof(Tuote), 900001);
            Poista(typeof(Tuote), uusi.annaId());
        }
    }

    [Fact]
    public void NewLocalRowsGetDistinctNegativeIdsBelowTheStoredOnes()
    {
        List<int> idt = new List<int>();
        try
        {
            Palvelu eka = Olio<Palvelu>(1);
            new GeneerinenLokaaliDAO<Palvelu>().tallenna(eka);
            idt.Add(eka.annaId());
            // A new DAO starts below the smallest id in the table.
            Palvelu toka = Olio<Palvelu>(2);
            new GeneerinenLokaaliDAO<Palvelu>().tallenna(toka);
            idt.Add(toka.annaId());
            List<Palvelu> lista = new List<Palvelu> { Olio<Palvelu>(1), Olio<Palvelu>(2) };
            lista.ForEach(p => p.asetaId(-1));
            new GeneerinenLokaaliDAO<Palvelu>().tallenna(lista);
            idt.AddRange(lista.Select(p => p.annaId()));

            Assert.True(eka.annaId() < 0);
            Assert.True(toka.annaId() < eka.annaId());
            Assert.True(lista[0].annaId() < toka.annaId());
            Assert.Equal(idt.Count, idt.Distinct().Count());
            Assert.Equal(idt.Count, new GeneerinenLokaaliDAO<Palvelu>().annaIdListalla(idt).Count);
        }
        finally
        {
            idt.ForEach(id => Poista(typeof(Palvelu), id));
        }
    }

    [Fact]
    public void SavingAStoredListAgainWritesItsRowsOver()
    {
        // The chart of accounts saves its whole list each time; rows stored locally keep their
        // ids and are not added again.
        IGeneerinenDAO<KirjanpitoTili> dao = SessionManager.annaYleisDAO<KirjanpitoTili>();
        List<KirjanpitoTili> tilit = new List<KirjanpitoTili> { new KirjanpitoTili { Numero = 9101, Nimi = "A" }, new KirjanpitoTili { Numero = 9102, Nimi = "B" } };
        dao.tallenna(tilit);
        List<int> idt = tilit.Select(t => t.Id).ToList();
        try
        {
            tilit[1].Nimi = "muutettu";
            dao.tallenna(tilit);
            Assert.Equal(idt, tilit.Select(t => t.Id));
            List<KirjanpitoTili> taulussa = dao.annaKaikki(true).Where(t => t.Numero == 9101 || t.Numero == 9102).OrderBy(t => t.Numero).ToList();
            Assert.Equal(new[] { "A", "muutettu" }, taulussa.Select(t => t.Nimi));
            Assert.Equal(idt, taulussa.Select(t => t.Id));
        }
        finally
        {
            idt.Union(tilit.Select(t => t.Id)).ToList().ForEach(id => Poista(typeof(KirjanpitoTili), id));
        }
    }

    [Fact]
    public void SavingAnExistingServerIdUpdatesTheRow()
    {
        GeneerinenLokaaliDAO<Asiakasryhma> dao = new GeneerinenLokaaliDAO<Asiakasryhma>();
        try
        {
            Asiakasryhma ryhma = Olio<Asiakasryhma>(1);
            ryhma.asetaId(900002);
            dao.tallenna(ryhma);
            ryhma.Nimi = "toinen";
            Assert.Equal(900002, dao.tallenna(ryhma));
            Assert.Equal("toinen", dao.annaIdlla(900002).Nimi);

            // The list save (the reload from the server) does the same.
            ryhma.Nimi = "kolmas";
            Asiakasryhma uusi = Olio<Asiakasryhma>(2);
            uusi.asetaId(900003);
            dao.tallenna(new List<Asiakasryhma> { ryhma, uusi });
            Assert.Equal("kolmas", dao.annaIdlla(900002).Nimi);
            Assert.NotNull(dao.annaIdlla(900003));
            Assert.Equal(1, new SqliteTableAccess(typeof(Asiakasryhma)).Select("asiakasryhma_id = 900002").Rows.Count);
            Assert.Equal("kolmas", Tiedostosta("SELECT nimi FROM asiakasryhmat WHERE asiakasryhma_id = 900002"));
        }
        finally
        {
            Poista(typeof(Asiakasryhma), 900002);
            Poista(typeof(Asiakasryhma), 900003);
        }
    }

    [Fact]
    public void DatabaseFileHasEveryTableAndAMissingTableIsAddedAtOpen()
    {
        // The test run starts from an empty home: the first start created the file.
        foreach (KeyValuePair<string, DataTable> taulu in SessionManager.tietokannan_taulut)
        {
            List<string> sarakkeet = new List<string>();
            foreach (DataRow rivi in Kysy("PRAGMA table_info(" + taulu.Key + ")").Rows)
                sarakkeet.Add(rivi[1].ToString());
            // Reads map the columns by position, so the order must be the table's.
            Assert.Equal(taulu.Value.Columns.Cast<DataColumn>().Select(c => c.ColumnName), sarakkeet);
        }

        // An older file lacks a table: the check made at open creates it. (The table is set
        // aside meanwhile, so no rows of other tests are lost.)
        string nimi = SessionManager.annaTaulu(typeof(VarausKommentti)).TableName;
        SqliteTableAccess s = new SqliteTableAccess(typeof(VarausKommentti));
        Assert.True(s.TryExecute("ALTER TABLE " + nimi + " RENAME TO sivussa;"));
        try
        {
            Assert.Equal(0, Kysy("SELECT name FROM sqlite_master WHERE name = '" + nimi + "'").Rows.Count);
            typeof(SqliteTableAccess).GetMethod("TaulunLuontiTarkistus", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            VarausKommentti kommentti = Olio<VarausKommentti>(1);
            new GeneerinenLokaaliDAO<VarausKommentti>().tallenna(kommentti);
            Assert.Equal("1", Tiedostosta("SELECT COUNT(*) FROM " + nimi));
        }
        finally
        {
            s.TryExecute("DROP TABLE IF EXISTS " + nimi + ";");
            s.TryExecute("ALTER TABLE sivussa RENAME TO " + nimi + ";");
        }
    }

    [Fact]
    public void AFailedWriteEndsItsTransactionAndFreesTheConnection()
    {
        // While the table is set aside, each write on it fails with a database error. The next
        // caller must find the connection free and no transaction left open: else it waits
        // forever, or its writes are never committed to the file.
        VarausKommentti kommentti = Olio<VarausKommentti>(2);
        kommentti.asetaId(900004);
        string nimi = SessionManager.annaTaulu(typeof(VarausKommentti)).TableName;
        SqliteTableAccess s = new SqliteTableAccess(typeof(VarausKommentti));
        DataTable rivit = SessionManager.annaTaulu(typeof(VarausKommentti));
        rivit.Rows.Add(kommentti.annaDataRow().ItemArray);
        Dictionary<string, Action> kirjoitukset = new Dictionary<string, Action>
        {
            { "TryExecute", () => Assert.False(s.TryExecute("DELETE FROM " + nimi + ";")) },
            { "Update(DataRow)", () => Assert.ThrowsAny<Exception>(() => s.Update(kommentti.annaDataRow())) },
            { "Update(DataTable)", () => Assert.ThrowsAny<Exception>(() => s.Update(rivit)) },
            { "Insert(DataTable)", () => Assert.ThrowsAny<Exception>(() => s.Insert(rivit)) },
            { "Delete", () => Assert.ThrowsAny<Exception>(() => s.Delete("1 = 1")) },
        };
        Assert.True(s.TryExecute("ALTER TABLE " + nimi + " RENAME TO sivussa;"));
        try
        {
            foreach (KeyValuePair<string, Action> kirjoitus in kirjoitukset)
            {
                kirjoitus.Value();
                Task<bool> vapaa = Task.Run(() =>
                {
                    bool eiTransaktiota = SqliteTableAccess.OpenConnection().AutoCommit;
                    SqliteTableAccess.ReleaseConnection();
                    return eiTransaktiota;
                });
                Assert.True(vapaa.Wait(5000) && vapaa.Result, kirjoitus.Key);
            }
        }
        finally
        {
            // A case that failed may have left the connection held: it is freed to put the table back.
            SqliteTableAccess.ReleaseConnection();
            s.TryExecute("ALTER TABLE sivussa RENAME TO " + nimi + ";");
        }
    }

    [Fact]
    public void ARowWithoutAKeyGetsItsKeyFromTheDatabase()
    {
        DataRow rivi = Olio<VarausKommentti>(3).annaDataRow();
        string avain = rivi.Table.PrimaryKey[0].ColumnName;
        rivi[avain] = DBNull.Value;
        int id = new SqliteTableAccess(typeof(VarausKommentti)).Insert(rivi);
        try
        {
            Assert.Equal("1", Tiedostosta("SELECT COUNT(*) FROM " + rivi.Table.TableName + " WHERE " + avain + " = " + id));
        }
        finally
        {
            Poista(typeof(VarausKommentti), id);
        }
    }

    [Fact]
    public void NewDatabaseHoldsOneBranchWhichTheCacheLoads()
    {
        // The test run starts from an empty home: the first start created the file with a branch,
        // which bookings, employees and stock need. (Other tests remove the branches they add.)
        Toimipiste toimipiste = Assert.Single(new GeneerinenLokaaliDAO<Toimipiste>().annaKaikki(false));
        Assert.NotNull(SessionManager.annaToimipiste(toimipiste.Toimipiste_id));
    }

    /// <summary>
    /// A licensed install gets its branches from the server: its new database holds none, so it
    /// uploads none. (The first start runs again on a new file; the run's file is set aside.)
    /// </summary>
    [Fact]
    public void NewDatabaseOfALicensedInstallHoldsNoBranch()
    {
        string kanta = Tiedostojarjestelma.LokaalikantaSelkokielinen;
        FieldInfo yhteys = typeof(SqliteTableAccess).GetField("sqlite_conn", BindingFlags.NonPublic | BindingFlags.Static);
        FieldInfo demo = typeof(LicenseForm).GetField("demo", BindingFlags.NonPublic | BindingFlags.Static);
        object vanha = yhteys.GetValue(null);
        SqliteTableAccess.CloseConnection();
        System.IO.File.Move(kanta, kanta + ".sivussa");
        try
        {
            yhteys.SetValue(null, null);
            demo.SetValue(null, false);
            typeof(SqliteTableAccess).TypeInitializer.Invoke(null, null);
            Assert.True(System.IO.File.Exists(kanta));
            Assert.Empty(new GeneerinenLokaaliDAO<Toimipiste>().annaKaikki(false));
        }
        finally
        {
            demo.SetValue(null, true);
            SqliteTableAccess.CloseConnection();
            yhteys.SetValue(null, vanha);
            System.IO.File.Delete(kanta);
            System.IO.File.Move(kanta + ".sivussa", kanta);
        }
    }

    [Fact]
    public void CachesOfEmployeesBranchesAndServicesLoadFromTheLocalDatabase()
    {
        Tyontekija tyontekija = Olio<Tyontekija>(1);
        tyontekija.Ei_nayteta_asiakashallinnassa = 0;
        Toimipiste toimipiste = Olio<Toimipiste>(1);
        Palvelu palvelu = Olio<Palvelu>(1);
        SessionManager.annaTyontekijaDAO().tallenna(tyontekija);
        SessionManager.GetBranchDao().tallenna(toimipiste);
        SessionManager.annaPalveluDAO().tallenna(palvelu);
        palvelu.Poistettu = 1;
        SessionManager.annaPalveluDAO().paivita(palvelu);
        try
        {
            SessionManager.LoadEmployees(true, true);
            SessionManager.LoadBranches(true);
            SessionManager.LoadServices(true, true);
            Assert.Equal(tyontekija.Sukunimi, SessionManager.GetEmployee(tyontekija.Tyontekija_id).Sukunimi);
            Assert.Equal(tyontekija.ToString(), SessionManager.annaNimi(tyontekija.Tyontekija_id));
            Assert.Equal(toimipiste.Nimi, SessionManager.annaToimipiste(toimipiste.Toimipiste_id).Nimi);
            // A deleted service is still found for old bookings, but is not offered.
            Assert.Equal(palvelu.Nimi, SessionManager.annaPalvelu(palvelu.Palvelu_id).Nimi);
            Assert.DoesNotContain(SessionManager.annaPalvelut(false), p => p.Palvelu_id == palvelu.Palvelu_id);
            Assert.Contains(SessionManager.annaPalvelut(true), p => p.Palvelu_id == palvelu.Palvelu_id);
        }
        finally
        {
            Poista(typeof(Tyontekija), tyontekija.Tyontekija_id);
            Poista(typeof(Toimipiste), toimipiste.Toimipiste_id);
            Poista(typeof(Palvelu), palvelu.Palvelu_id);
            SessionManager.LoadEmployees(true, true);
            SessionManager.LoadBranches(true);
            SessionManager.LoadServices(true, true);
        }
    }

    [Fact]
    public void CalendarHoursComeFromTheBranchsLocalOpeningHours()
    {
        Aukiolo aukiolo = new Aukiolo();
        aukiolo.Toimipiste_id = 900004;
        aukiolo.Ma_alkaa = new DateTime(2000, 1, 1, 8, 0, 0);
        aukiolo.Ma_loppuu = new DateTime(2000, 1, 1, 16, 30, 0);
        aukiolo.Ti_loppuu = aukiolo.Ti_alkaa;
        SessionManager.GetOpeningHoursDao().tallenna(aukiolo);
        try
        {
            LoadingIndicator.LoadAll(true, false);
            DateTime maanantai = new DateTime(2030, 1, 7);
            Assert.Equal(maanantai.AddHours(8), LoadingIndicator.GetOpeningTime(maanantai, 900004));
            Assert.Equal(maanantai.AddHours(16.5), LoadingIndicator.GetClosingTime(maanantai, 900004));
            // A day that opens when it closes, and a branch without opening hours, are closed.
            Assert.Equal(AppConstants2.FarFutureDate, LoadingIndicator.GetOpeningTime(maanantai.AddDays(1), 900004));
            Assert.Equal(AppConstants2.FarFutureDate, LoadingIndicator.GetClosingTime(maanantai, 900005));
            Assert.Equal(TimeSpan.FromMinutes(AppSettings.BookingUnit), LoadingIndicator.GetBookingInterval());
        }
        finally
        {
            Poista(typeof(Aukiolo), aukiolo.annaId());
            LoadingIndicator.LoadAll(true, false);
        }
    }

    /// <summary>
    /// A new object (id 0) whose every column holds a value of its own, different for each
    /// variant; filled through the entity's own lueDataRow.
    /// </summary>
    private static T Olio<T>(int variantti) where T : Tietotyyppi, new()
    {
        DataTable taulu = SessionManager.annaTaulu(typeof(T));
        DataRow rivi = taulu.NewRow();
        for (int i = 0; i < taulu.Columns.Count; i++)
        {
            DataColumn c = taulu.Columns[i];
            if (c.DataType == typeof(string))
                rivi[i] = "O'" + c.ColumnName + " ä" + variantti;
            else if (c.DataType == typeof(int))
                rivi[i] = 10 * i + variantti;
            else if (c.DataType == typeof(double))
                rivi[i] = i + variantti / 4.0;
            else if (c.DataType == typeof(DateTime))
                rivi[i] = new DateTime(2000 + i, 1 + i % 12, 1 + i % 28, i % 24, 7 * variantti, i);
        }
        rivi[taulu.PrimaryKey[0]] = 0;
        rivi["poistettu"] = 0;
        T olio = new T();
        olio.lueDataRow(rivi);
        // Every column comes back from the object as it was read: nothing is lost on the way.
        DataRow takaisin = olio.annaDataRow();
        foreach (DataColumn c in taulu.Columns)
            Assert.True(Equals(rivi[c], takaisin[c.ColumnName]), typeof(T).Name + "." + c.ColumnName + ": " + rivi[c] + " != " + takaisin[c.ColumnName]);
        return olio;
    }

    /// <summary>
    /// Every column the entity writes, and every public property of a simple type, must match.
    /// </summary>
    private static void Vertaa<T>(T odotettu, T luettu) where T : Tietotyyppi
    {
        Assert.NotNull(luettu);
        DataRow a = odotettu.annaDataRow(), b = luettu.annaDataRow();
        foreach (DataColumn c in a.Table.Columns)
            Assert.True(Equals(a[c], b[c.ColumnName]), typeof(T).Name + "." + c.ColumnName + ": " + a[c] + " != " + b[c.ColumnName]);
        foreach (PropertyInfo p in typeof(T).GetProperties())
        {
            Type pt = p.PropertyType;
            if (p.GetIndexParameters().Length > 0 || !(pt.IsPrimitive || pt.IsEnum || pt == typeof(string) || pt == typeof(decimal) || pt == typeof(DateTime)))
                continue;
            object x, y;
            try { x = p.GetValue(odotettu); y = p.GetValue(luettu); }
            catch (TargetInvocationException) { continue; }
            Assert.True(Equals(x, y), typeof(T).Name + "." + p.Name + ": " + x + " != " + y);
        }
    }

    private static void Poista(Type tyyppi, int id)
    {
        SqliteTableAccess s = new SqliteTableAccess(tyyppi);
        s.Delete(SessionManager.annaTaulu(tyyppi).PrimaryKey[0].ColumnName + " = " + id);
    }

    /// <summary>
    /// What the next start of the program finds in the file: read over a connection of its own.
    /// </summary>
    private static string Tiedostosta(string sql)
    {
        using (SQLiteConnection yhteys = new SQLiteConnection(SqliteTableAccess.connectionString(false)))
        {
            yhteys.Open();
            using (SQLiteCommand kysely = new SQLiteCommand(sql, yhteys))
                return Convert.ToString(kysely.ExecuteScalar());
        }
    }

    private static DataTable Kysy(string sql)
    {
        return new SqliteTableAccess(typeof(Asiakas)).QueryTable(sql);
    }
}
