/*
 * Data access for visit records: two reporting queries that total visits or count distinct
 * customers per day or month, and name, customer, payer and date searches that return visit
 * entities. Each public method takes the current session from SessionManager, tries up to twice to
 * begin a transaction, runs its query and commits. On failure it resets the session and rethrows,
 * and it always closes the session at the end. The entity searches filter out deleted rows in
 * memory after the session is closed. The name searches share one query builder and one parameter
 * binder, whose placeholder order must match.
 */
using System;
using System.Collections.Generic;
using Clil = System.Collections.IList;
using log4net;
using NHibernate.Cfg;
using NHibernate;

using asiakashallinta;
using Kaynti = asiakashallinta.Kaynti;
using System.Data;
using System.Data.SqlClient;
using NHibernate.Type;
using System.Data.SQLite;

public class KayntiDao : GeneerinenDAO<Kaynti>, IKayntiDAO
{

    /// <summary>
    /// One logger shared by all instances; it records failures to begin a transaction before a
    /// reconnect is attempted.
    /// </summary>
    private static ILog log = LogManager.GetLogger(typeof(KayntiDao));

    /// <summary>
    /// Returns one row per day with the visit count and the money total. A filter argument of zero,
    /// or a null customer, leaves that filter out of the WHERE clause.
    /// </summary>
    public List<ApuLuokka> kayntiTilastot(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id,
        int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, Asiakas asiakas)
    {
        // The sum uses the matching billing event's price when one exists, otherwise the visit's
        // own total price: with total 50 and billing price 45 the term is 50 + (45 - 50) = 45, and
        // with no joined row IFNULL gives 0 so the term stays 50. Table names are placeholders
        // that are replaced further down.
        string sql = "SELECT DATE(TAULU_KAYNNIT.paivamaara) AS pvm, SUM(TAULU_KAYNNIT.kokonaishinta + IFNULL(TAULU_LTAPAHTUMAT.hinta - TAULU_KAYNNIT.kokonaishinta, 0)) AS yhteensa, COUNT(TAULU_KAYNNIT.kaynti_id) AS kpl " +
            "FROM TAULU_KAYNNIT LEFT JOIN TAULU_LTAPAHTUMAT ON (TAULU_KAYNNIT.kaynti_id = TAULU_LTAPAHTUMAT.tapahtuma_id AND TAULU_LTAPAHTUMAT.tyyppi = 1 AND TAULU_LTAPAHTUMAT.poistettu != 1) " +
            "WHERE TAULU_KAYNNIT.poistettu != 1 AND DATE(TAULU_KAYNNIT.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND DATE(TAULU_KAYNNIT.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";

        if (toimipiste_id != 0)
            sql += " AND TAULU_KAYNNIT.toimipiste_id = " + toimipiste_id;

        if (tyontekija_id != 0)
            sql += " AND TAULU_KAYNNIT.tyontekija_id = " + tyontekija_id;

        // A service type filter is applied through the services table, because visits store only
        // the service id.
        if (palvelutyyppi_id != 0)
            sql += " AND TAULU_KAYNNIT.palvelu_id IN (SELECT palvelu_id FROM TAULU_PALVELUT WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";

        if (palvelu_id != 0)
            sql += " AND TAULU_KAYNNIT.palvelu_id = " + palvelu_id;

        // Customer group membership is read from the customer column luku2, and deleted customers
        // are excluded.
        if (asiakasryhma_id != 0)
            sql += " AND TAULU_KAYNNIT.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        if (asiakas != null)
            sql += " AND TAULU_KAYNNIT.asiakas_id = " + asiakas.Asiakas_id;

        // Grouping by the pvm alias gives one result row per date, and ORDER BY returns the rows
        // in chronological order.
        sql += " GROUP BY pvm ORDER BY pvm";

        // Each placeholder token is swapped for the mapped table name of its entity. This is a
        // plain text replace, so every occurrence is changed, including those inside subqueries.
        sql = sql.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        sql = sql.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        sql = sql.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        sql = sql.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        ISession session = null;
        ITransaction transaction = null;
        IDataReader reader = null;

        List<ApuLuokka> tulokset = new List<ApuLuokka>();
        try
        {
            session = SessionManager.CurrentSession;

            // Makes at most two attempts. A successful BeginTransaction breaks out of the loop,
            // and a failure is logged, the connection is reconnected and the attempt is repeated
            // once.
            for(int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            // The aggregate SQL runs as a raw command on the session's own connection, so it takes
            // part in the transaction opened above instead of going through HQL.
            System.Data.IDbCommand com = session.Connection.CreateCommand();

            com.CommandText = sql;

            reader = com.ExecuteReader();

            while (reader.Read())
            {
                // Columns are read by position, in the order of the SELECT list: date, sum, count.
                DateTime pvm = reader.GetDateTime(0);
                double summa = reader.GetDouble(1);
                int kappaleet = reader.GetInt32(2);
                // The description argument is left empty; only count, sum and date carry data for
                // this report.
                tulokset.Add(new ApuLuokka(kappaleet, "", summa, pvm));
            }

            reader.Close();

            transaction.Commit();
        }
        catch (Exception e)
        {
            // The session is reset before the exception is rethrown, so the next call starts with
            // a fresh session. The finally block still closes it.
            SessionManager.ResetSession();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        return tulokset;
    }

    /// <summary>
    /// Counts distinct customers per day, or per month when kuukausi is true. The filters behave as
    /// in kayntiTilastot.
    /// </summary>
    public List<ApuLuokka> kayntiAsiakkaat(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id,
        int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, bool kuukausi, Asiakas asiakas)
    {
        string pvmx = "DATE(TAULU_KAYNNIT.paivamaara)";
        // In monthly mode every visit date is mapped to the first day of its month, so all visits
        // of a month fall into one group.
        if (kuukausi) pvmx = "DATE_FORMAT(TAULU_KAYNNIT.paivamaara, \"%Y-%m-01\")";
        // COUNT(DISTINCT asiakas_id) counts a customer who visits twice in the same group only
        // once. Two visits by one customer and one by another give 2.
        string sql = "SELECT " + pvmx + " AS pvm, COUNT(DISTINCT TAULU_KAYNNIT.asiakas_id) AS kpl FROM TAULU_KAYNNIT WHERE TAULU_KAYNNIT.poistettu != 1 " +
            "AND DATE(TAULU_KAYNNIT.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND DATE(TAULU_KAYNNIT.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";

        if (toimipiste_id != 0)
            sql += " AND TAULU_KAYNNIT.toimipiste_id = " + toimipiste_id;

        if (tyontekija_id != 0)
            sql += " AND TAULU_KAYNNIT.tyontekija_id = " + tyontekija_id;

        if (palvelutyyppi_id != 0)
            sql += " AND TAULU_KAYNNIT.palvelu_id IN (SELECT palvelu_id FROM TAULU_PALVELUT WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";

        if (palvelu_id != 0)
            sql += " AND TAULU_KAYNNIT.palvelu_id = " + palvelu_id;

        if (asiakasryhma_id != 0)
            sql += " AND TAULU_KAYNNIT.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";

        if (asiakas != null)
            sql += " AND TAULU_KAYNNIT.asiakas_id = " + asiakas.Asiakas_id;

        sql += " GROUP BY pvm ORDER BY pvm";

        // There is no billing join in this query, so only three placeholders need replacing.
        sql = sql.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        sql = sql.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        sql = sql.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        ISession session = null;
        ITransaction transaction = null;
        IDataReader reader = null;

        List<ApuLuokka> tulokset = new List<ApuLuokka>();
        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            System.Data.IDbCommand com = session.Connection.CreateCommand();

            com.CommandText = sql;

            reader = com.ExecuteReader();

            while (reader.Read())
            {
                DateTime pvm = reader.GetDateTime(0);
                int lkm = reader.GetInt32(1);
                // The sum argument is 0 because this report carries only counts.
                tulokset.Add(new ApuLuokka(lkm, "", 0, pvm));
            }

            reader.Close();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        return tulokset;
    }

    /// <summary>
    /// Finds visits whose customer or employee name matches all the given words.
    /// </summary>
    public List<Kaynti> haeSanalla(String[] sanat)
    {
        String str = muodostaHakustring(sanat);
        List<Kaynti> lista = new List<Kaynti>();
        Clil kaynnit;

		ISession session = null;
		ITransaction transaction = null;

        try
        {
			session = SessionManager.CurrentSession;

			for(int i = 0; i < 2; i++)
			{
				try
				{
					transaction = session.BeginTransaction();
					break;
				}
				catch (Exception e)
				{
					log.Error(e.Message);
					SessionRecovery.Instance.Reconnect();
				}
			}

            // The HQL comes from muodostaHakustring. asetaHakusanat must then bind exactly the
            // positional parameters that the builder emitted, in the same order.
            IQuery query = session.CreateQuery(str);
            asetaHakusanat(query, sanat);
            kaynnit = query.List();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            // The rollback runs only when BeginTransaction succeeded, that is, when a transaction
            // object was assigned.
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        // Deleted visits are dropped here, after the query, instead of in HQL. A visit is returned
        // only when Poistettu equals 0.
        foreach (Kaynti k in kaynnit)
        {
            if (k.Poistettu == 0)
                lista.Add(k);
        }

        return lista;
    }

    /// <summary>
    /// Same name search, narrowed to a date range and optionally to a set of employees. A null or
    /// empty id list applies no employee restriction.
    /// </summary>
    public List<Kaynti> haeSanalla(String[] sanat, DateTime alku_pvm, DateTime loppu_pvm, List<int> tyontekija_idt)
    {
        //HQL-kyselyn muodostaminen merkkijonosta
        String str = muodostaHakustring(sanat);
        // The ids are joined with OR inside one parenthesised group, which is ANDed onto the name
        // condition. For ids [3, 7] the text is "kaynti.Tyontekija_id = 3 or kaynti.Tyontekija_id
        // = 7".
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            str += " and ( ";
            for (int i = 0; i < tyontekija_idt.Count; i++)
            {
                str += "kaynti.Tyontekija_id = " + tyontekija_idt[i];
                if (i < tyontekija_idt.Count - 1)
                    str += " or ";
            }
            str += " ) ";
        }

        // BETWEEN includes both ends. Its two placeholders come after all the name placeholders.
        str += " and ( kaynti.Paivamaara between ? and ? )";
        List<Kaynti> lista = new List<Kaynti>();

        Clil kaynnit;


		ISession session = null;
		ITransaction transaction = null;

        try
        {
            session = SessionManager.CurrentSession;

			for(int i = 0; i < 2; i++)
			{
				try
				{
					transaction = session.BeginTransaction();
					break;
				}
				catch (Exception e)
				{
					log.Error(e.Message);
					SessionRecovery.Instance.Reconnect();
				}
			}

            //Nhibernate-querynimisen luominen ja suorittaminen
            NHibernate.IQuery query = session.CreateQuery(str);

            // The binder returns the next free parameter index. With two search words it binds
            // positions 0 to 7, so the dates go to positions 8 and 9.
            int indeksi = asetaHakusanat(query, sanat);

            query.SetParameter(indeksi, alku_pvm, NHibernateUtil.DateTime);
            query.SetParameter(indeksi + 1, loppu_pvm, NHibernateUtil.DateTime);

            kaynnit = query.List();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Kaynti k in kaynnit)
        {
            if (k.Poistettu == 0) 
                lista.Add(k);
        }

        return lista;
    }

    /// <summary>
    /// Returns the non-deleted visits of one customer.
    /// </summary>
    public List<Kaynti> haeAsiakkaalla(int asiakas_id)
    {
        List<Kaynti> palautettava = new List<Kaynti>();
        Clil tulokset;

		ISession session = null;
		ITransaction transaction = null;

        try
        {
            session = SessionManager.CurrentSession;

			for(int i = 0; i < 2; i++)
			{
				try
				{
					transaction = session.BeginTransaction();
					break;
				}
				catch (Exception e)
				{
					log.Error(e.Message);
					SessionRecovery.Instance.Reconnect();
				}
			}

            tulokset = session.CreateQuery("from asiakashallinta.Kaynti as kaynti " +
                    "where kaynti.Asiakas_id = ?").SetParameter(0,asiakas_id,NHibernate.NHibernateUtil.Int32).List();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Kaynti k in tulokset)
        {
            if (k.Poistettu == 0)
                palautettava.Add(k);
        }
        return palautettava;
    }

    /// <summary>
    /// Matches visits where the id is either the customer or the payer. The same value is bound to
    /// both positional parameters, and a visit where both columns match is still a single row.
    /// </summary>
    public List<Kaynti> haeAsiakkaallaTaiMaksajalla(int asiakas_id)
    {
        List<Kaynti> palautettava = new List<Kaynti>();
        Clil tulokset;

        ISession session = null;
        ITransaction transaction = null;

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            tulokset = session.CreateQuery("from asiakashallinta.Kaynti as kaynti " +
                    "where kaynti.Asiakas_id = ? OR kaynti.Maksaja_id = ?")
                    .SetParameter(0, asiakas_id, NHibernate.NHibernateUtil.Int32)
                    .SetParameter(1, asiakas_id, NHibernate.NHibernateUtil.Int32).List();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Kaynti k in tulokset)
        {
            if (k.Poistettu == 0)
                palautettava.Add(k);
        }
        return palautettava;
    }

    /// <summary>
    /// Builds the HQL text. A visit matches when its customer matches every word, or when its
    /// employee matches every word. A customer or employee matches a word when either the first
    /// name or the last name is LIKE that word.
    /// </summary>
    private String muodostaHakustring(String[] sanat)
    {
        String str = "from asiakashallinta.Kaynti as kaynti " +
           "where ( kaynti.Asiakas_id in (select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas " +
           "where ( ";

        // Each word adds one "(Etunimi like ? or Sukunimi like ?)" group, and the groups are
        // ANDed. For two words that is two groups and four placeholders in this subquery.
        for (int i = 0; i < sanat.Length; i++)
        {
            str += "( ";
            str += "asiakas.Etunimi like ? or asiakas.Sukunimi like ? ) ";
            if (i != sanat.Length - 1) str += " and ";
        }

        // The parentheses close the customer subquery's WHERE clause and the subquery itself. The
        // outermost parenthesis stays open until the employee part, so callers can AND further
        // conditions onto the whole name condition.
        str += " ) )";


        // The employee subquery repeats the same per-word pattern, so it adds another two
        // placeholders per word.
        str += " or kaynti.Tyontekija_id in (select hieroja.Tyontekija_id from asiakashallinta.Tyontekija as hieroja " +
                "where ( ";

        for (int i = 0; i < sanat.Length; i++)
        {
            str += "( ";
            str += "hieroja.Etunimi like ? or hieroja.Sukunimi like ? ) ";
            if (i != sanat.Length - 1) str += " and ";
        }

        str += " ) ) )";

        return str;
    }

    /// <summary>
    /// Binds the placeholders in the order the builder emitted them. The first round fills the
    /// customer subquery and the second fills the employee subquery, with two parameters per word
    /// in each round.
    /// </summary>
    private int asetaHakusanat(IQuery query, String[] sanat)
    {
        int indeksi = 0;
        for (int kierros = 0; kierros < 2; kierros++)
        {
            for (int i = 0; i < sanat.Length; i++)
            {
                // Each word is wrapped in % so that LIKE matches it anywhere within the name. The
                // same value goes into both the first-name and the last-name placeholder.
                query.SetString(indeksi++, "%" + sanat[i] + "%");
                query.SetString(indeksi++, "%" + sanat[i] + "%");
            }
        }
        // The returned index equals four times the number of words, which is the first free
        // position for any parameters the caller appends.
        return indeksi;
    }

}
