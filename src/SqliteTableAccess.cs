/*
 * Gives typed access to a local SQLite database file through one static connection that every
 * instance shares. The static constructor opens the file or creates it, building a table for each
 * DataTable schema that SessionManager holds; for an existing file it builds only the tables that
 * are missing. Each instance takes one schema from SessionManager.annaTaulu, builds SQL from that
 * schema's table name and column captions, and reads results back into clones of that schema.
 * Every database method wraps its work in OpenConnection and ReleaseConnection, which let one
 * caller use the connection at a time. Writes run in a transaction, either their own or one the
 * caller passes in. Each instance keeps max_id, the highest key it knows, so an insert without a
 * key can return max_id plus one as its id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Controls;
using System.Windows;

using asiakashallinta;

public class SqliteTableAccess {

    /// <summary>
    /// The single connection used by every instance and thread. The static constructor creates it,
    /// OpenConnection opens it when it is closed, and nothing replaces it afterwards.
    /// </summary>
    private static SQLiteConnection sqlite_conn = null;

    /// <summary>
    /// Fills the local database path into a template. The two templates differ only in the New
    /// flag: true asks SQLite to create the file, false expects the file to exist. Both use UTF-8
    /// text.
    /// </summary>
    public static string connectionString(bool luo_uusi) {
        string connstr;
        if (luo_uusi) {
            connstr = @"Data Source={0};Version=3;New=True;UTF8Encoding=True;UTF16Encoding=False;Compress=True;";
        } else {
            connstr = @"Data Source={0};Version=3;New=False;UTF8Encoding=True;UTF16Encoding=False;Compress=True;";
        }
        return string.Format(connstr, Tiedostojarjestelma.LokaalikantaSelkokielinen);
    }

    #region perusmetodit()
    /// <summary>
    /// Runs once, before the first instance is made or the first static member is used. An
    /// exception thrown here surfaces as a TypeInitializationException, and every later use of the
    /// class fails the same way.
    /// </summary>
    static SqliteTableAccess() {
        SessionRecovery.ᡲᙃ = true;
        #region Tietokannan luominen vaihteluun.
        try {
            if (sqlite_conn == null) {
                // Whether the file exists decides the path: a fresh file gets every table, and an
                // existing file only gets the tables it lacks.
                if (!File.Exists(Tiedostojarjestelma.LokaalikantaSelkokielinen)) {
                    // Creating the connection does not open it; the first TeeTauluKantaan call
                    // opens it through OpenConnection.
                    sqlite_conn = new SQLiteConnection(connectionString(true));

                    // Each table is created in its own transaction, one TeeTauluKantaan call per
                    // schema.
                    foreach (KeyValuePair<string, DataTable> otus in SessionManager.tietokannan_taulut) {
                        TeeTauluKantaan(otus.Value);
                    }
                    // A demo's new database holds one branch, which bookings, employees and stock
                    // need and which a demo cannot make, named as the branch form names a branch
                    // without a name. A licensed install gets its branches from the server or the
                    // branch form.
                    if (LicenseForm.IsDemo)
                        new GeneerinenLokaaliDAO<Toimipiste>().tallenna(new Toimipiste { Nimi = Language.Translate("Toimipistelomake", "uusi_toimipiste") });
                }
                else {
                    // Avataan herãtekantaa ja tarkistetaan ettã sieltã lãytyy oletettu rakenne, jos ei lãydy niin luodaan tarpeelliset taulut.
                    sqlite_conn = new SQLiteConnection(connectionString(false));
                    // Only checks whether each table exists. A table that exists is left as it is,
                    // even if its schema has gained columns.
                    TaulunLuontiTarkistus();
                }
            }
        } catch (Exception poikkeus) {
            throw poikkeus;
        }
        #endregion
    }

    /// <summary>
    /// True while some caller holds the shared connection. OpenConnection sets it under
    /// yhteysLukko, and ReleaseConnection clears it without the lock. It is volatile so that a
    /// spinning thread sees the release.
    /// </summary>
    private static volatile bool yhteysKaytossa = false;
    /// <summary>
    /// Guards the wait-and-take in OpenConnection so that two threads cannot both see the flag
    /// clear.
    /// </summary>
    private static readonly object yhteysLukko = new object();
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SqliteTableAccess));


    /// <summary>
    /// Stays empty when no schema is found for the type; the constructor then returns before
    /// setting it.
    /// </summary>
    private string tablename = "";
    private DataTable table;
    /// <summary>
    /// Highest primary key known for this table. It is read from the database when the instance is
    /// built and after Delete, and it is raised by the Insert methods.
    /// </summary>
    private int max_id;

    /// <summary>
    /// Without a schema for the type, the error is logged and the instance is left with table null
    /// and no max_id lookup.
    /// </summary>
    public SqliteTableAccess(Type tyyppi) {
        table = SessionManager.annaTaulu(tyyppi);

        if (table == null) {
            log.Error("Taulua tietotyypille " + tyyppi.ToString() + " ei löytynyt!");
            return;
        }
        tablename = table.TableName;
        // Reads the current highest key, which takes the shared connection, so building an
        // instance waits for any caller already holding it.
        EtsiSuurinID();
    }

    /// <summary>
    /// The key column name comes from the schema's first primary-key column, and the id is written
    /// into the SQL as a number. For id 42 and key varaus_id this gives "SELECT * FROM t WHERE
    /// varaus_id=42;".
    /// </summary>
    public DataTable Select(int id) {
        return ExecuteSelect("SELECT * FROM " + tablename + " WHERE " + table.PrimaryKey.GetValue(0).ToString() + "=" + id + ";");
    }
    /// <summary>
    /// The where clause may refer to the table as olio and use named parameters. parametrit holds
    /// one row per parameter: the name in slot 0 and the value in slot 1. No semicolon is added.
    /// </summary>
    public DataTable Select(string wherelause, object[,] parametrit) {
        string lause = "SELECT * FROM " + tablename + " AS olio WHERE " + wherelause;
        return ExecuteSelect(lause, parametrit);
    }
    /// <summary>
    /// The where clause goes into the statement as SQL text.
    /// </summary>
    public DataTable Select(string wherelause) {
        string lause = "SELECT * FROM " + tablename + " WHERE " + wherelause + ";";
        return ExecuteSelect(lause);
    }
    /// <summary>
    /// A limit of zero or less means no limit.
    /// </summary>
    public DataTable Select(string wherelause, int limit) {
        if (limit <= 0) {
            return Select(wherelause);
        }
        return ExecuteSelect("SELECT * FROM " + tablename + " WHERE " + wherelause + " LIMIT " + limit + ";");
    }
    public DataTable SelectAll() {
        return ExecuteSelect("SELECT * FROM " + tablename + ";");
    }
    /// <summary>
    /// With false, rows whose poistettu is 1 are left out. A row whose poistettu is NULL is left
    /// out too, because NULL != 1 is not true in SQL.
    /// </summary>
    public DataTable SelectAll(bool poistetut) {
        if (poistetut) {
            return SelectAll();
        }

        return ExecuteSelect("SELECT * FROM " + tablename + " WHERE poistettu != 1;");
    }
    /// <summary>
    /// A limit of zero or less returns every row.
    /// </summary>
    public DataTable SelectAll(int limit) {
        if (limit <= 0) {
            return SelectAll();
        }
        return ExecuteSelect("SELECT * FROM " + tablename +" LIMIT "+limit+";");
    }

    /// <summary>
    /// TryExecute's result is dropped, so the caller cannot tell whether rows were deleted. Unlike
    /// Delete, this does not recompute max_id, so later inserts without a key keep counting from
    /// the old highest key.
    /// </summary>
    public void DeleteAll() {
        TryExecute("DELETE from " + tablename + ";");
    }
    /// <summary>
    /// Runs the delete in a transaction of its own. If it fails, the transaction is disposed
    /// uncommitted and the connection is released before the exception goes on.
    /// </summary>
    public void Delete(string wherelause) {
        #region Yritetypoistaa annettuja olioita
        SQLiteTransaction trans = null;
        OpenConnection();
        try {
            trans = sqlite_conn.BeginTransaction();
            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.Transaction = trans;

            cmd.CommandText = "DELETE FROM " + tablename + " WHERE " + wherelause + ";";
            cmd.ExecuteNonQuery();

            trans.Commit();
        } catch (Exception poikkeus) {
            if (trans != null) trans.Dispose();
            ReleaseConnection();
            throw poikkeus;
        }
        ReleaseConnection();
        // Runs after the release because MaxValue takes the connection itself; calling it while
        // still holding the connection would spin forever. Deleting the top row therefore lowers
        // max_id.
        EtsiSuurinID();
        #endregion
    }

    public DataTable SelectChangedSince(DateTime timestamp) {
        // Uses aikatunniste as the default timestamp column.
        return SelectChangedSince(timestamp, "aikatunniste");
    }

    public DataTable SelectChangedSince(DateTime timestamp, string aikatunniste_sarake) {
        // The "s" format gives zero-padded yyyy-MM-ddTHH:mm:ss text. Insert and Update store
        // DateTime values in the same format, so comparing the text orders rows by time. The
        // comparison is strict: a row stamped exactly at the timestamp is not returned.
        string lause = "SELECT * FROM " + tablename + " WHERE " + aikatunniste_sarake + " > '" + timestamp.ToString("s") + "'";
        return ExecuteSelect(lause);
    }

    /// <summary>
    /// Despite the name, the timestamp itself is compared strictly. The equality branch uses
    /// AppConstants2.MinDate, not the timestamp.
    /// </summary>
    public DataTable SelectChangedSinceInclusive(DateTime timestamp) {
        string lause = "SELECT * FROM " + tablename + " WHERE aikatunniste > '" + timestamp.ToString("s") + "'";
        // Palautetaan olioita my÷s min kanssa tasa-arvoilla
        lause += " OR aikatunniste = '" + AppConstants2.MinDate.ToString("s") + "'";
        return ExecuteSelect(lause);
    }

    public DataTable SearchAnyWord(string[] sanat) {
        #region Etsitän asiakkaita sanalistalla
        StringBuilder lause = new StringBuilder();
        object[,] parametrit = new object[sanat.Length, 2];
        for (int s = 0; s < sanat.Length; s++) {
            // Etsitään haluttuja asiakkaita
            if (s > 0) {
                lause.Append("UNION ");
            }
            parametrit[s, 0] = "@sana" + s;
            parametrit[s, 1] = "%" + sanat[s] + "%";
            lause.Append("SELECT * from " + table.TableName + " WHERE ");
            for (int c = 0; c < table.Columns.Count; c++) {
                // Only String columns are searched, and each column's Caption is used as its SQL
                // name, as everywhere in this class. SQLite's LIKE ignores case for ASCII letters.
                if (table.Columns[c].DataType == Type.GetType("System.String")) {
                    lause.Append("(" + table.Columns[c].Caption + " like @sana" + s + ") OR ");
                }
            }
            // Drops the trailing "OR " but keeps the space before it. For words {a, b} and string
            // columns x and y the text becomes "SELECT * from t WHERE (x like @sana0) OR (y like
            // @sana0) UNION SELECT ... (y like @sana1) ".
            lause.Remove(lause.Length - 3, 3);
        }
        // Removes the single trailing space left by the last SELECT before the semicolon goes on.
        lause.Remove(lause.Length - 1, 1);
        lause.Append(";");

        return ExecuteSelect(lause.ToString(), parametrit);
        #endregion
    }

    /// <summary>
    /// Same statement shape as SearchAnyWord, but joined with INTERSECT, so a row must match every
    /// word. Each word may match a different string column of the row.
    /// </summary>
    public DataTable SearchAllWords(string[] sanat) {
        #region Etsitään asiakkaita sanalistalla ja jokaisen sanan pitää osua samalta riviltä
        StringBuilder lause = new StringBuilder();
        object[,] parametrit = new object[sanat.Length, 2];
        for (int s = 0; s < sanat.Length; s++) {
            // Etsitään haluttuja asiakkaita
            if (s > 0) {
                // INTERSECT compares whole rows, which works here because every SELECT returns all
                // columns of the same table.
                lause.Append("INTERSECT ");
            }
            parametrit[s, 0] = "@sana" + s;
            parametrit[s, 1] = "%" + sanat[s] + "%";
            lause.Append("SELECT * from " + table.TableName + " WHERE ");
            for (int c = 0; c < table.Columns.Count; c++) {
                if (table.Columns[c].DataType == Type.GetType("System.String")) {
                    lause.Append("(" + table.Columns[c].Caption + " like @sana" + s + ") OR ");
                }
            }
            lause.Remove(lause.Length - 3, 3);
        }
        lause.Remove(lause.Length - 1, 1);
        lause.Append(";");

        return ExecuteSelect(lause.ToString(), parametrit);
        #endregion
    }
    #endregion

    #region SQL - lausekkeet
    /// <summary>
    /// Metodi suorittaa merkkijonossa annetun SQL-lauseen. Palauttaa onnistuimiko.
    /// </summary>
    public bool TryExecute(string query) {
        SQLiteTransaction trans = null;

        try {
            OpenConnection();

            trans = sqlite_conn.BeginTransaction();
            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.Transaction = trans;

            cmd.CommandText = query;
            cmd.ExecuteNonQuery();

            trans.Commit();

        } catch (Exception ee) {
            if (trans != null) trans.Dispose();
            ReleaseConnection();
            return false;
        }
        ReleaseConnection();
        return true;
    }
    #endregion

    #region datataulu metodit
    /// <summary>
    /// Päivittää tietokannan annetun rivin mukaiseksi.
    /// </summary>
    /// <param name="row">Status-olion sisältämä rivi.</param>
    public int Update(DataRow row) {
        return Update(row, null);
    }
    /// <summary>
    /// Päivittää tietokannan annetun rivin mukaiseksi.
    /// </summary>
    /// <param name="row">Status-olion sisältämä rivi.</param>
    public int Update(DataRow row, SQLiteTransaction trans) {
        int id = -1;

        if (trans == null) {
            OpenConnection();
        }
        StringBuilder tsql = new StringBuilder("");
        tsql.Append("UPDATE " + tablename + " SET ");

        for (int i = 0; i < table.Columns.Count; i++) {
            #region Tyyppien tunnistus sekä luonta
            if (row.ItemArray[i].GetType() == Type.GetType("System.String")) {
                // Single quotes are doubled so that text cannot end the literal early.
                tsql.Append(table.Columns[i].Caption + "='" + row.ItemArray[i].ToString().Replace("'", "''") + "',");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.DateTime")) {
                // Stored in the sortable "s" format that SelectChangedSince compares against; the
                // fraction of a second is dropped.
                tsql.Append(table.Columns[i].Caption + "='" + (Convert.ToDateTime(row.ItemArray[i].ToString()).ToString("s")) + "',");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.Int32")) {
                tsql.Append(table.Columns[i].Caption + "=" + row.ItemArray[i].ToString() + ",");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.Double")) {
                // A decimal comma from the current culture becomes a point, so 2,5 is written as
                // '2.5'. SQLite turns the quoted text into a number in a REAL column.
                tsql.Append(table.Columns[i].Caption + "='" + row.ItemArray[i].ToString().Replace(',', '.') + "',");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.Boolean")) {
                // Booleans are stored as '1' or '0'.
                tsql.Append(table.Columns[i].Caption + "='" + Convert.ToInt32(row.ItemArray[i]) + "',");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.DBNull")) {
                // DBNull is written as an empty string, the same as in Insert(DataRow).
                tsql.Append(table.Columns[i].Caption + "='',");
            }
            #endregion
        }
        //Poistetaan pilkku ylimääräinen ohjearvo. (viimeinen pilkku)
        tsql.Remove(tsql.Length - 1, 1);
        //Haetaan taulun päivitys suoritetaan päivitysehdon puuttessa primary keyn perusteella
        string pkname = table.PrimaryKey.GetValue(0).ToString();
        // The returned id is set only when the key value is an Int32.
        if (row[pkname].GetType() == Type.GetType("System.Int32")) {
            id = Convert.ToInt32(row[pkname]);
        }
        // The key is quoted, but SQLite applies the column's integer affinity to the literal, so
        // '5' matches key 5.
        tsql.Append(" WHERE " + pkname + "='" + row[pkname] + "'");

        SQLiteTransaction tr;
        if (trans == null) {
            tr = sqlite_conn.BeginTransaction();
        } else {
            tr = trans;
        }
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        cmd.Transaction = tr;
        cmd.CommandText = tsql.ToString();
        try {
            cmd.ExecuteNonQuery();
            // Only a transaction this method began is committed here; the caller commits its own.
            if (trans == null) {
                tr.Commit();
            }
        } catch (Exception) {
            // A transaction of its own is ended and the connection released; a caller's stays
            // with the caller.
            if (trans == null) {
                tr.Dispose();
                ReleaseConnection();
            }
            throw;
        }
        if (trans == null) {
            ReleaseConnection();
        }
        return id;
    }

    /// <summary>
    /// Metodi yrittää päivittää päivitystilanteessa päättymästään tietuetta koskevat tietokannat annetulla datataululla
    /// </summary>
    /// <param name="taulu">Datataulu, joka päivitetään tietokantaan. (Datarowt tulee olla päättyneessä tilassa.)</param>
    /// <returns>Palauttaa onnistumiset varten tietueiden primary Id:t</returns>
    public List<int> Update(DataTable taulu) {
        return Update(taulu, null);
    }
    /// <summary>
    /// Metodi yrittää päivittää päivitystilanteessa päättymästään tietuetta koskevat tietokannat annetulla datataululla
    /// </summary>
    /// <param name="taulu">Datataulu, joka päivitetään tietokantaan. (Datarowt tulee olla päättyneessä tilassa.)</param>
    /// <returns>Palauttaa onnistumiset varten tietueiden primary Id:t</returns>
    public List<int> Update(DataTable taulu, SQLiteTransaction trans) {
        if (taulu == null || taulu.Rows.Count <= 0) {
            return new List<int>();
        }

        // Luodaan päivitysmerkkijono
        string updatetsql = "UPDATE " + taulu.TableName + " SET ";
        for (int i = 0; i < taulu.Columns.Count; i++) {
            // Positional ? parameters follow column order; the final one is the key in the WHERE
            // clause.
            updatetsql += taulu.Columns[i].Caption + " = ?";
            if ( i < taulu.Columns.Count - 1) {
                updatetsql += ",";
            }
        }
        string primaryKeyName = taulu.PrimaryKey.GetValue(0).ToString();
        updatetsql += " WHERE " + primaryKeyName + " = ?";

        List<int> idt = new List<int>();               // Palautuskontteri
        SQLiteTransaction tr = null;

        try {
            if (trans == null) {
                OpenConnection();
            }
            if (trans == null) {
                tr = sqlite_conn.BeginTransaction();
            } else {
                tr = trans;
            }

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.Transaction = tr;
            cmd.CommandText = updatetsql;

            // Parametrit luodaan valmiiksi
            for (int i = 0; i < taulu.Columns.Count; i++) {
                // One parameter is created per column, plus one for the key, and each is reused
                // for every row.
                cmd.Parameters.Add(new SQLiteParameter());
            }
            cmd.Parameters.Add(new SQLiteParameter());

            // rivit läpi

            foreach (DataRow rivi in taulu.Rows) {

                int rivin_id = -1;
                if (rivi[primaryKeyName].GetType() == typeof(int)) {
                    rivin_id = Convert.ToInt32(rivi[primaryKeyName]);
                }

                for (int i = 0; i < taulu.Columns.Count; i++) {
                    // DateTime columns are bound as "s" text so that they match what the
                    // literal-building methods store.
                    if (taulu.Columns[i].DataType == typeof(DateTime)) {
                        DateTime aika = Convert.ToDateTime(rivi.ItemArray[i]);
                        cmd.Parameters[i].Value = aika.ToString("s");
                    } else {
                        // Other values are bound as they are, so here a DBNull becomes SQL NULL,
                        // unlike the empty string the literal methods write.
                        cmd.Parameters[i].Value = rivi.ItemArray[i];
                    }
                }
                // Otetaan päivitettävä id datarivistä
                cmd.Parameters[taulu.Columns.Count].Value = rivin_id;

                // -1 marks a key that is not an int; rows with either -1 or 0 are skipped.
                if (rivin_id != 0 && rivin_id != -1) {
                    cmd.ExecuteNonQuery();
                }
                // Lisätään id päivityslupaus. Käyttäjä itse hoitaa jatkomuutokset...
                idt.Add(rivin_id);
            }
            // Commit and release happen only for a transaction this method began. On an
            // SQLiteException, that transaction is disposed and the connection released; a
            // caller's transaction stays with the caller.
            if (trans == null) {
                tr.Commit();
            }

            if (trans == null) {
                ReleaseConnection();
            }

        } catch (SQLiteException poikkeus) {
            if (trans == null) {
                if (tr != null) tr.Dispose();
                ReleaseConnection();
            }
            throw poikkeus;
        }

        return idt;
    }

    /// <summary>
    /// Metodi tallentaa tietokantaan annetusta datarivistä luodun olion.
    /// </summary>
    public int Insert(DataRow row) {
        int id = -1;
        bool uusi = true;

        #region Luodaan SQL-lause tietokantaan päivitystoiminnolle.
        string pkname = table.PrimaryKey.GetValue(0).ToString();
        // A key that is not an Int32, such as DBNull, marks the row as new.
        if (row[pkname].GetType() == Type.GetType("System.Int32")) {
            id = Convert.ToInt32(row[pkname]);
            uusi = false;
        }

        StringBuilder tsql = new StringBuilder("");
        tsql.Append("INSERT INTO " + table.TableName + " (");
        // Luodaan kenttänimilista
        for (int i = 0; i < table.Columns.Count; i++) {
            tsql.Append(table.Columns[i].Caption);
            if (i < table.Columns.Count - 1) {
                tsql.Append(",");
            }
        }
        tsql.Append(") VALUES (");
        // Luodaan kenttänimiä vastaavat rivin arvot merkkijonoksi
        for (int i = 0; i < table.Columns.Count; i++) {
            #region Tyyppien tunnistus sekä luonta
            if (row.ItemArray[i].GetType() == Type.GetType("System.String")) {
                tsql.Append("'" + row.ItemArray[i].ToString().Replace("'", "''") + "'");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.DateTime")) {
                DateTime aika = Convert.ToDateTime(row.ItemArray[i].ToString());
                tsql.Append("'" + aika.ToString("s") + "'");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.Int32")) {
                tsql.Append(row.ItemArray[i]);
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.Double")) {
                tsql.Append("'" + row.ItemArray[i].ToString().Replace(',', '.') + "'");
            }
            if (row.ItemArray[i].GetType() == Type.GetType("System.Boolean")) {
                tsql.Append("'" + Convert.ToInt32(row.ItemArray[i]).ToString() + "'");
            }
            // A DBNull is stored as an empty string, not as NULL, so a later read sees '' in that
            // column rather than NULL. A DBNull key is written as NULL, so the database assigns it.
            if (row.ItemArray[i].GetType() == Type.GetType("System.DBNull")) {
                tsql.Append(table.Columns[i].ColumnName == pkname ? "NULL" : "''");
            }
            #endregion
            if (i < table.Columns.Count - 1) {
                tsql.Append(",");
            }
        }
        tsql.Append(");");

        // Yritetään lisätä objekti tietokantaan, jos epäonnistutaan yrittetään päivittää tietokannoissa oleva olio.
        OpenConnection();

        // The insert runs in a transaction of its own on the shared connection.
        SQLiteTransaction trans = sqlite_conn.BeginTransaction();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        cmd.Transaction = trans;

        cmd.CommandText = tsql.ToString();
        try {
            cmd.ExecuteNonQuery();

            trans.Commit();
        } catch (SQLiteException poikkeus) {
            // The connection is released before Update(row) runs, because Update takes the
            // connection again itself. The failed transaction is ended first: left open, it would
            // hold every later write on the shared connection uncommitted.
            trans.Rollback();
            ReleaseConnection();
            // Primary key oli ei-negatiivinen ja se oli olemassa, yritetään tehdä päivitys siinä tapauksessa
            if (id >= 0 && poikkeus.ErrorCode == (int)SQLiteErrorCode.Constraint) {
                // Update opens, commits and releases on its own. Its return value is not used, and
                // any exception it throws reaches the caller.
                Update(row);
                return id;
            }
            throw poikkeus;
        }
        ReleaseConnection();
        #endregion
        // A given key above max_id raises max_id, so later rows without a key are numbered above
        // it.
        if (max_id < id) {
            max_id = id;
        }
        if (uusi) {
            if (id == -1) {
                max_id += 1;
            }
            return max_id;
        }
        return id;
    }

    /// <summary>
    /// Metodi palauttaa taulun rivien määrän.
    /// </summary>
    public int CountRows() {
        int id = 0;

        OpenConnection();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        string pkname = table.PrimaryKey.GetValue(0).ToString();
        cmd.CommandText = "SELECT count(" + pkname + ") as num FROM " + table.TableName + ";";
        SQLiteDataReader reader = cmd.ExecuteReader();
        if (reader.Read()) {
            id = Convert.ToInt32(reader["num"]);
        }
        if (reader.IsClosed == false) {
            reader.Close();
        }
        ReleaseConnection();
        return id;
    }

    /// <summary>
    /// Metodi suorittaa kantaan sql-select-lauseen.
    /// </summary>
    /// <param name="query">SQL kyselylause</param>
    /// <returns>Datatablen muodossa</returns>
    public DataTable QueryTable(string query) {
        DataTable hakutulos = new DataTable();
        SQLiteDataReader reader = null;


        OpenConnection();
        try {
            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.CommandText = query;
            reader = cmd.ExecuteReader();

            for (int i = 0; i < reader.FieldCount; i++) {
                hakutulos.Columns.Add(new DataColumn());
            }
            while (reader.Read()) {
                DataRow rivi = hakutulos.NewRow();
                for (int i = 0; i < reader.FieldCount; i++) {
                    rivi[i] = reader[i];
                }
                hakutulos.Rows.Add(rivi);
            }
            reader.Close();
        } catch (Exception kummallinen_poikkeus) {
            log.Error(kummallinen_poikkeus.ToString());
        }
        if (reader != null && !reader.IsClosed) {
            reader.Close();
        }
        ReleaseConnection();
        return hakutulos;
    }

    /// <summary>
    /// Inserts every row in one transaction with a reused parameterised statement. Column names
    /// come from this instance's schema, so taulu must list its columns in the same order. Rows
    /// whose insert breaks a constraint are gathered and updated at the end in the same
    /// transaction. Ids come back in row order: with max_id 10 and keys [DBNull, 3 (existing), 12],
    /// the result is [11, 3, 12].
    /// </summary>
    public List<int> Insert(DataTable taulu) {
        if (taulu == null || taulu.Rows.Count <= 0) {
            return new List<int>();
        }
        string addsql = "INSERT INTO " + table.TableName + " (";

        // Pistetään rakennelma paikalleen sitä mukaan, mitä kantaan laitetaan
        for (int i = 0; i < table.Columns.Count; i++) {
            addsql += table.Columns[i].Caption;
            if (i < table.Columns.Count - 1) {
                addsql += ",";
            }
        }
        addsql += ") VALUES (";
        for (int i = 0; i < table.Columns.Count; i++) {
            addsql += "?";
            if (i < table.Columns.Count - 1) {
                addsql += ",";
            }
        }
        addsql += ");";

        List<int> idt = new List<int>(); // Palautuskontteri
        SQLiteTransaction trans = null;
        OpenConnection();
        // Yritetään lisätä objekti tietokantaan, jos epäonnistutaan yrittetään päivittää tietokannoissa oleva olio.
        try {

            trans = sqlite_conn.BeginTransaction();
            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.Transaction = trans;

            cmd.CommandText = addsql;
            for (int i = 0; i < table.Columns.Count; i++) {
                cmd.Parameters.Add(new SQLiteParameter());
            }

            // An empty copy of taulu's schema that collects the rows to update instead.
            DataTable uusi_taulu = taulu.Clone();

            // Iteroidaan läpi kaikki taulun rivit ja tallennetaan ko. rivin Datarowetit cmd-olioon.

            foreach (DataRow rivi in taulu.Rows) {
                int id = -1;
                bool uusi = true;

                string pkname = table.PrimaryKey.GetValue(0).ToString();
                if (rivi[pkname].GetType() == Type.GetType("System.Int32")) {
                    id = Convert.ToInt32(rivi[pkname]);
                    uusi = false;
                }

                // Asetetaan rivin arvot parametreiksi
                for (int i = 0; i < table.Columns.Count; i++) {
                    if (table.Columns[i].DataType == typeof(DateTime)) {
                        DateTime aika = Convert.ToDateTime(rivi.ItemArray[i]);
                        cmd.Parameters[i].Value = aika.ToString("s");
                    } else {
                        // A DBNull key is bound as NULL, so the database assigns the key.
                        cmd.Parameters[i].Value = rivi.ItemArray[i];
                    }
                }

                try {
                    cmd.ExecuteNonQuery();
                } catch (SQLiteException poikkeus) {
                    // The key was given and it exists (a server id, or a local id from -2 down):
                    // the row is updated instead.
                    if (id != -1 && poikkeus.ErrorCode == (int)SQLiteErrorCode.Constraint) {
                        // ImportRow copies the row's values into the collected table.
                        uusi_taulu.ImportRow(rivi);

                        idt.Add(id);
                        continue;
                    }
                    throw poikkeus;
                }
                if (max_id < id) {
                    max_id = id;
                }
                if (uusi) {
                    if (id == -1) {
                        max_id += 1;
                    }
                    idt.Add(max_id);
                } else {
                    idt.Add(id);
                }
            }

            if (uusi_taulu.Rows.Count > 0) {
                // Passes the open transaction so that Update neither opens the connection again
                // nor commits. Update without the transaction would spin, because this method
                // still holds the connection.
                Update(uusi_taulu, trans);
            }
            // Inserts and updates become visible together. On any error, the transaction is
            // disposed uncommitted and nothing from the batch is kept.
            trans.Commit();

        } catch (Exception e) {
            if (trans != null) trans.Dispose();
            ReleaseConnection();
            throw e;
        }

        ReleaseConnection();

        return idt;
    }

    public object MaxValue(string colname) {
        #region Metodi hakee attribuutin maksimiarvon koko taulusta.
        return MaxValue(colname, null);
        #endregion
    }
    /// <summary>
    /// Metodi hakee attribuutin maksimiarvon koko taulusta.
    /// </summary>
    public object MaxValue(string colname, string WhereLause) {
        #region Selvitetään joohos
        object arvo = null;

        OpenConnection();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        SQLiteDataReader reader = null;
        string wherelausetosql = "";
        if (WhereLause == null || WhereLause == "") {
            wherelausetosql = ";";
        } else {
            wherelausetosql = " WHERE (" + WhereLause + ");";
        }
        try {
            cmd.CommandText = "SELECT max(" + colname + ") as maxid FROM " + table.TableName + wherelausetosql;
            reader = cmd.ExecuteReader();
            if (reader.Read()) {
                arvo = reader["maxid"];
            }
            reader.Close();
        } catch (Exception) {
            arvo = 0;
        }
        if (reader != null && !reader.IsClosed) {
            reader.Close();
        }
        ReleaseConnection();
        if (arvo == null) {
            arvo = 0;
        }
        return arvo;
        #endregion
    }

    public object MinValue(string colname) {
        #region Metodi hakee attribuutin minimiarvon koko taulusta.
        return MinValue(colname, null);
        #endregion
    }
    /// <summary>
    /// Same as MaxValue, but for min(). DBNull.ToString() is empty, so the length check turns an
    /// empty table's NULL into 0, which MaxValue does not do.
    /// </summary>
    public object MinValue(string colname, string WhereLause) {
        #region Selvitetään joohos
        object arvo = null;

        OpenConnection();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        SQLiteDataReader reader = null;
        string wherelausetosql = "";
        if (WhereLause == null || WhereLause == "") {
            wherelausetosql = ";";
        } else {
            wherelausetosql = " WHERE (" + WhereLause + ");";
        }
        try {
            // The alias is maxid here as well, and the read below depends on it.
            cmd.CommandText = "SELECT min(" + colname + ") as maxid FROM " + table.TableName + wherelausetosql;
            reader = cmd.ExecuteReader();
            if (reader.Read()) {
                arvo = reader["maxid"];
            }
            reader.Close();
        } catch (Exception) {
            arvo = 0;
        }
        if (reader != null && !reader.IsClosed) {
            reader.Close();
        }
        ReleaseConnection();
        if (arvo == null) {
            arvo = 0;
        }
        if (arvo.ToString().Length == 0) {
            arvo = 0;
        }
        return arvo;
        #endregion
    }

    /// <summary>
    /// Hakee rivien määrän
    /// </summary>
    public int CountRecords(bool poistetut) {
        int kpl = 0;
        #region Selvitetään 
        OpenConnection();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        SQLiteDataReader reader = null;
        try {
            string sql = "SELECT COUNT(*) FROM " + table.TableName;
            if (!poistetut) {
                sql += " WHERE poistettu != 1";
            }
            cmd.CommandText = sql;
            reader = cmd.ExecuteReader();
            if (reader.Read()) {
                kpl = reader.GetInt32(0);
            }
            reader.Close();
            ReleaseConnection();

            return kpl;
        } catch (Exception poikkeus) {
            if (reader != null && !reader.IsClosed) {
                reader.Close();
            }
            ReleaseConnection();
            throw poikkeus;
        }
        #endregion

    }

    public DataTable ExecuteSelect(string lause) {
        return ExecuteSelect(lause, null);
    }

    /// <summary>
    /// The result is a clone of this instance's schema, primary key included, which the Rows.Find
    /// below needs. The query's result columns are matched to the schema by position to get their
    /// captions, and then read from the reader by those names. So the query must return at least
    /// the schema's leading columns, under the schema's names.
    /// </summary>
    public DataTable ExecuteSelect(string lause, object[,] parametrit) {
        DataTable tulos = table.Clone();
        SQLiteDataReader reader = null;

        OpenConnection();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        cmd.CommandText = lause;
        if (parametrit != null) {
            for (int p = 0; p < parametrit.GetLength(0); p++) {
                cmd.Parameters.AddWithValue((string)parametrit[p, 0], parametrit[p, 1]);
            }
        }
        reader = cmd.ExecuteReader();
        int kol_lkm = reader.FieldCount;
        string[] kollisa = new string[kol_lkm];
        for (int k = 0; k < kol_lkm; k++) {
            kollisa[k] = tulos.Columns[k].Caption;
        }

        while (reader.Read()) {
            DataRow rivi = tulos.NewRow();
            for (int i = 0; i < kol_lkm; i++) {
                rivi[kollisa[i]] = reader[kollisa[i]];
                DataColumn col = tulos.Columns[i];
                // A NULL in an Int32 or Double column becomes 0.
                if (col.DataType == Type.GetType("System.Int32") || col.DataType == Type.GetType("System.Double")) {
                    if (rivi[kollisa[i]].GetType() == Type.GetType("System.DBNull")) {
                        rivi[kollisa[i]] = 0;
                    }
                }
            }
            // The result is keyed on the table's id: a row that a join returns more than once
            // (a booking that clashes with two others) is taken once.
            if (tulos.Rows.Find(rivi[tulos.PrimaryKey[0]]) == null) tulos.Rows.Add(rivi);
        }
        reader.Close();
        ReleaseConnection();
        return tulos;
    }

    #endregion

    #region Apumetodit

    /// <summary>
    /// Builds CREATE TABLE from the schema. For a table t with a non-null Int32 id and a String
    /// nimi of MaxLength 50, it gives "CREATE TABLE t (id INTEGER NOT NULL ,nimi VARCHAR(50)
    /// ,CONSTRAINT t_PrimaryKey PRIMARY KEY (id));". A string with no limit gets VARCHAR(-1), whose
    /// length SQLite ignores. An error returns false without committing.
    /// </summary>
    private static bool TeeTauluKantaan(DataTable table) {

        OpenConnection();

        SQLiteTransaction trans = sqlite_conn.BeginTransaction();
        SQLiteCommand cmd = sqlite_conn.CreateCommand();
        cmd.Transaction = trans;

        StringBuilder tsql = new StringBuilder("");
        string pkname = table.PrimaryKey.GetValue(0).ToString();
        tsql.Append("CREATE TABLE " + table.TableName + " (");
        foreach (DataColumn eka in table.Columns) {
            #region Tyyppien tunnistus ja luonti
            if (eka.DataType == Type.GetType("System.String")) {
                tsql.Append(eka.Caption + " VARCHAR(" + eka.MaxLength + ") ");
            }
            if (eka.DataType == Type.GetType("System.Int32")) {
                tsql.Append(eka.Caption + " INTEGER ");
            }
            if (eka.DataType == Type.GetType("System.DateTime")) {
                tsql.Append(eka.Caption + " TIMESTAMP ");
            }
            if (eka.DataType == Type.GetType("System.Double")) {
                tsql.Append(eka.Caption + " REAL ");
            }
            if (eka.DataType == Type.GetType("System.Boolean")) {
                tsql.Append(eka.Caption + " BOOLEAN ");
            }
            if (eka.AllowDBNull == false) {
                tsql.Append("NOT NULL ");
            }
            tsql.Append(",");
            #endregion
        }
        // A single INTEGER key column declared this way acts as SQLite's rowid, so inserting NULL
        // into it gets a new key.
        tsql.Append("CONSTRAINT " + table.TableName + "_PrimaryKey PRIMARY KEY (" + pkname + "));");
        try {
            cmd.CommandText = tsql.ToString();
            cmd.ExecuteNonQuery();

            trans.Commit();
        } catch (Exception ee) {

            ReleaseConnection();
            return false;
        }
        ReleaseConnection();
        return true;
    }

    /// <summary>
    /// An empty table makes MaxValue return DBNull, and Convert.ToInt32 rejects it. The catch then
    /// sets max_id to 0, as any other error would.
    /// </summary>
    private void EtsiSuurinID() {
        string pkname = table.PrimaryKey.GetValue(0).ToString();
        try {
            max_id = Convert.ToInt32(MaxValue(pkname));
        } catch (Exception) {
            max_id = 0;
        }
    }

    /// <summary>
    /// Metodissa tarkistetaan ett'tietokannassa on tarvittavat taulut, jos ei niin luodaan ne tietokantaan.
    /// </summary>
    private static void TaulunLuontiTarkistus() {
        SQLiteDataReader reader = null;
        int counter = 0;
        bool[] loytyy = new bool[SessionManager.tietokannan_taulut.Count];

        try {
            OpenConnection();

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            foreach (KeyValuePair<string, DataTable> eka in SessionManager.tietokannan_taulut) {
                try {
                    // Only whether the statement runs matters; no rows are read.
                    cmd.CommandText = "SELECT null from " + eka.Value.TableName + ";";
                    reader = cmd.ExecuteReader();
                    loytyy[counter] = true;
                } catch (Exception) {
                    loytyy[counter] = false;
                } finally {
                    if (reader != null) {
                        reader.Close();
                    }
                    counter++;
                }
            }

            ReleaseConnection();
        } catch (Exception poikkeus) {
            throw poikkeus;
        }

        counter = 0;
        foreach (KeyValuePair<string, DataTable> eka in SessionManager.tietokannan_taulut) {
            if (!loytyy[counter]) {
                TeeTauluKantaan(eka.Value);
            }
            counter++;
        }
    }

    #endregion

    #region Muita metodeita, joita ei tarvita kuin ehk‰ silloin tllin ;)


    /// <summary>
    /// Metodi etsii tietokannasta aikavälin laskutetut varaukset ja niiden maksutilanteen.
    /// </summary>
    public List<LaskutettuVaraus> GetBilledReservations(DateTime alku, DateTime loppu) {
        List<LaskutettuVaraus> lasv = new List<LaskutettuVaraus>();
        try {
            OpenConnection();

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            // The dates are in double quotes, which SQLite reads as string literals because they
            // match no column name.
            cmd.CommandText = "SELECT varaukset.varaus_id, varaukset.toimipiste_id, laskut.maksettu, laskut.maksettu_summa, laskutapahtumat.hinta, (SELECT SUM(lasku_suoritukset.summa) FROM lasku_suoritukset WHERE lasku_suoritukset.lasku_id = laskut.lasku_id GROUP BY lasku_suoritukset.lasku_id) as suoritukset FROM varaukset INNER JOIN laskutapahtumat ON varaukset.varaus_id = laskutapahtumat.tapahtuma_id LEFT JOIN laskut ON laskut.lasku_id = laskutapahtumat.lasku_id WHERE laskutapahtumat.tyyppi =3 AND varaukset.aika_alkaa >= \"" + alku.ToString("s") + "\" AND varaukset.aika_paattyy <= \"" + loppu.ToString("s") + "\"";
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read()) {

                int id = 0;
                int tp_id = 0;
                int maksettu = 0;
                int lasku_olemassa = 0;
                double hinta;
                double maksettu_hinta;
                double tapahtuman_hinta;

                #region Haetaan arvot tietokannasta
                if (reader.GetValue(0) == DBNull.Value) {
                    id = 0;
                } else {
                    id = Convert.ToInt32(reader.GetValue(0));
                }
                if (reader.GetValue(1) == DBNull.Value) {
                    tp_id = 0;
                } else {
                    tp_id = Convert.ToInt32(reader.GetValue(1));
                }

                if (reader.GetValue(2) == DBNull.Value) {       // Jos lasku on laskutapahtumilla, mutta sit ei ole vield laskutettu.
                    lasku_olemassa = 0;
                } else {
                    lasku_olemassa = Convert.ToInt32(reader.GetValue(2));
                }
                if (reader.GetValue(3) == DBNull.Value) {
                    hinta = 0;
                } else {
                    hinta = Convert.ToDouble(reader.GetValue(3));
                }
                if (reader.GetValue(4) == DBNull.Value) {
                    maksettu_hinta = 0;
                } else {
                    maksettu_hinta = Convert.ToDouble(reader.GetValue(4));
                }
                if (reader.GetValue(5) == DBNull.Value) {
                    tapahtuman_hinta = 0;
                } else {
                    tapahtuman_hinta = Convert.ToDouble(reader.GetValue(5));
                }
                #endregion

                #region Varauksen maksutilanne määritellään laskun maksutilanteen mukaan

                // With no invoice row, or with maksettu 0, a NULL payment sum counts as 0. A 20.00
                // event is then unpaid, and a 0.00 event counts as paid.
                if (lasku_olemassa > 0) // Laskun lukemat tulee laskun kohdalta
                {
                    if (hinta == 0 || Math.Round(hinta, 2) >= Math.Round(maksettu_hinta, 2)) maksettu = 1;
                }
                else
                {
                    if (Math.Round(tapahtuman_hinta, 2) >= Math.Round(maksettu_hinta, 2)) maksettu = 1;
                }

                lasv.Add(new LaskutettuVaraus(id, tp_id, maksettu));

                #endregion
            }
            
            reader.Close();
        } 
        catch (Exception e)
        {
        }
        finally
        {
            ReleaseConnection();
        }
        return lasv;
    }

    /// <summary>
    /// Metodi etsii tietokannasta aikavälin varaukset, joihin liittyy käynti.
    /// </summary>
    public List<LaskutettuVaraus> GetReservationVisits(DateTime alku, DateTime loppu)
    {
        List<LaskutettuVaraus> lasv = new List<LaskutettuVaraus>();
        try
        {
            OpenConnection();

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.CommandText = "SELECT varaukset.varaus_id, varaukset.toimipiste_id FROM varaukset INNER JOIN kaynnit ON varaukset.varaus_id = kaynnit.luku2 WHERE varaukset.aika_alkaa >= \"" + alku.ToString("s") + "\" AND varaukset.aika_paattyy <= \"" + loppu.ToString("s") + "\"";
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                lasv.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            reader.Close();
        }
        catch (Exception e)
        {
        }
        finally
        {
            ReleaseConnection();
        }
        return lasv;
    }

    /// <summary>
    /// Metodi palauttaa annettujen asiakkaiden varausten määrät.
    /// </summary>
    /// <param name="asiakas_idt">Listainen asiakas_id:t. Jos null, palauttaa kaikkien asiakkaiden varaukset</param>
    public List<LaskutettuVaraus> GetCustomerReservationCounts(List<int> asiakas_idt) {

        List<LaskutettuVaraus> lasv = new List<LaskutettuVaraus>();
        try {
            OpenConnection();

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            if (asiakas_idt == null) {
                cmd.CommandText = "SELECT asiakas_id, COUNT(varaus_id) AS varaukset_kpl FROM varaukset WHERE poistettu != 1 GROUP BY asiakas_id";
            } else {
                cmd.CommandText = "SELECT asiakas_id, COUNT(varaus_id) AS varaukset_kpl FROM varaukset WHERE poistettu != 1 AND asiakas_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") GROUP BY asiakas_id";
            }
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read()) {
                lasv.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            reader.Close();
        } catch (Exception e) {
        } finally {
            ReleaseConnection();
        }

        return lasv;
    }

    /// <summary>
    /// Metodi palauttaa annettujen asiakkaiden käyntien määrät.
    /// </summary>
    /// <param name="asiakas_idt">Listainen asiakas_id:t. Jos null, palauttaa kaikkien asiakkaiden käynnit.</param>
    public List<LaskutettuVaraus> GetCustomerVisitCounts(List<int> asiakas_idt) {

        List<LaskutettuVaraus> lasv = new List<LaskutettuVaraus>();
        try {
            OpenConnection();

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            if (asiakas_idt == null) {
                cmd.CommandText = "SELECT asiakas_id, COUNT(kaynti_id) AS kaynnit_kpl FROM kaynnit WHERE poistettu != 1 GROUP BY asiakas_id";
            } else {
                cmd.CommandText = "SELECT asiakas_id, COUNT(kaynti_id) AS kaynnit_kpl FROM kaynnit WHERE poistettu != 1 AND asiakas_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") GROUP BY asiakas_id";
            }
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read()) {
                lasv.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            reader.Close();
        } catch (Exception e) {
        } finally {
            ReleaseConnection();
        }
        return lasv;
    }

    /// <summary>
    /// Metodi hakee maksamattomat tapahtumat.
    /// </summary>
    public List<LaskutettuVaraus> GetCustomerEventCounts() {

        List<LaskutettuVaraus> lasv = new List<LaskutettuVaraus>();
        try {
            OpenConnection();

            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.CommandText = "SELECT asiakas_id, COUNT(laskutapahtuma_id) AS tapahtumat_kpl FROM laskutapahtumat WHERE poistettu != 1 AND lasku_id = 0 GROUP BY asiakas_id";
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read()) {
                lasv.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            reader.Close();
        } catch (Exception e) {
        } finally {
            ReleaseConnection();
        }
        return lasv;
    }

    /// <summary>
    /// Sums summa over the payment rows with kassa 1 that are not deleted. No matching rows give a
    /// NULL sum, and so 0; an error also gives 0.
    /// </summary>
    public double rahaaKassassa() {
        double raha = 0d;

        try {
            OpenConnection();
            SQLiteCommand cmd = sqlite_conn.CreateCommand();
            cmd.CommandText = "SELECT SUM(summa) FROM " + SessionManager.annaTaulu(typeof(Maksusuoritus)).TableName + " WHERE poistettu != 1 AND kassa = 1";
            SQLiteDataReader reader = cmd.ExecuteReader();
            if (reader.Read() && reader.GetValue(0) != DBNull.Value) {
                raha = Convert.ToDouble(reader.GetValue(0));
            }
            reader.Close();
        } catch (Exception e) {
        } finally {
            ReleaseConnection();
        }
        return raha;
    }
    
    #endregion

    #region sqlite avaus ja sulkeminen
    /// <summary>
    /// Only one caller may hold the shared connection at a time: this spins in 10 ms steps while
    /// another holds it, then takes it. The wait and the take are one step under a lock, so two
    /// threads cannot both see the flag clear and enter together. Every path that calls this must
    /// end in ReleaseConnection, or every later caller waits forever.
    /// </summary>
    public static SQLiteConnection OpenConnection() {
        lock (yhteysLukko) {
            while (yhteysKaytossa) {
                try {
                    Thread.Sleep(10);
                } catch (Exception) { }
            }
            yhteysKaytossa = true;
        }

        // Opens on first use, or after CloseConnection; later holders reuse the open connection.
        if (sqlite_conn.State == System.Data.ConnectionState.Closed) {
            sqlite_conn.Open();
        }

        return sqlite_conn;
    }

    /// <summary>
    /// Only clears the flag; the connection stays open for the next holder.
    /// </summary>
    public static void ReleaseConnection() {
        yhteysKaytossa = false;
    }

    /// <summary>
    /// Metodi sulkee tietokantayhteyden.
    /// </summary>
    public static void CloseConnection() {
        // Does not clear the in-use flag. The next OpenConnection reopens the connection because
        // its state is Closed.
        if (sqlite_conn != null) {
            sqlite_conn.Close();
        }
    }

    #endregion
}
