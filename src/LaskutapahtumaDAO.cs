/*
 * Reads Laskutapahtuma rows through NHibernate, selected by invoice, customer, payer, date range
 * or a linked Tapahtuma_id, and builds one per-day summary with native SQL. Each method that
 * reaches the database follows one pattern: take SessionManager.CurrentSession, begin a
 * transaction with one reconnect retry, run a query built by string concatenation, commit, and
 * close the session in finally. On failure the session is reset and the exception rethrown; the
 * HQL methods first roll back when a transaction was begun. Result IList values are copied into
 * typed lists only after the session has been closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Connection;
using NHibernate.Type;
using NHibernate.Transaction;

using log4net;

using asiakashallinta;


    public class LaskutapahtumaDao : GeneerinenDAO<Laskutapahtuma>, ILaskutapahtumaDAO
    {
	    /// <summary>
	    /// Shared by all instances and used only to record BeginTransaction failures before a
	    /// reconnect.
	    /// </summary>
	    private static ILog log = LogManager.GetLogger(typeof(LaskutapahtumaDao));

	    /// <summary>
	    /// Returns every row whose Lasku_id equals lasku_id, including rows with Poistettu set,
	    /// since no deletion filter is applied; an empty list when none match.
	    /// </summary>
	    public List<Laskutapahtuma> haeLaskulla(int lasku_id) {

		    List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
		    NHibernate.ISession sessioni = null;
		    NHibernate.ITransaction txn = null;
		    IList lista = null;
		    try {
			    sessioni = SessionManager.CurrentSession;

			    // Two attempts to begin the transaction. After a failure, Reconnect is called
			    // before the second try. If both attempts fail, txn stays null and the query still
			    // runs, so Commit then throws.
			    for (int i=0; i<2; i++) {
				    try {
					    txn = sessioni.BeginTransaction();
					    break;
				    } catch (Exception e) {
					   log.Error(e.Message);
					   SessionRecovery.Instance.Reconnect();	
				    }
			    }
			    // lasku_id is an int, so it goes into the HQL text as a plain number: 42 gives
			    // "... where laskutapahtuma.Lasku_id = 42".
			    string query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Lasku_id = " + lasku_id;
                lista = sessioni.CreateQuery(query_string).List();

			    txn.Commit();
		    } catch (Exception e) {
			    SessionManager.ResetSession();
			    if (txn != null) {
				    txn.Rollback();
			    }
			    throw e;
		    } finally {
			    SessionManager.CloseSession();
		    }
            // This loop is reached only when the try block succeeded, because every failure is
            // rethrown, so lista is non-null here.
            foreach (Laskutapahtuma laskutapahtuma in lista)
		    {
                rv_lista.Add(laskutapahtuma);
		    }

		    return rv_lista;
	    }

        /// <summary>
        /// Fetches the rows of several invoices in one query by listing their Lasku_id values in an
        /// IN clause; Poistettu is not filtered.
        /// </summary>
        public List<Laskutapahtuma> haeLaskuilla(List<Lasku> laskut)
        {
            // Null or empty input returns a new empty list without touching the session, since
            // zero invoices would leave the IN list empty.
            if (laskut == null || laskut.Count == 0)
            {
                return new List<Laskutapahtuma>();
            }
            List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
            NHibernate.ISession sessioni = null;
            NHibernate.ITransaction txn = null;
            IList lista = null;
            try
            {
                sessioni = SessionManager.CurrentSession;

                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        txn = sessioni.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }
                string query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Lasku_id IN (";
                // A comma follows every id but the last: invoices 4, 7 and 9 give "IN (4,7,9)".
                // Duplicate ids are kept as given.
                for (int i = 0; i < laskut.Count; i++)
                {
                    query_string = query_string + laskut[i].Lasku_id;
                    if (i < laskut.Count - 1)
                    {
                        query_string = query_string + ",";
                    }
                }
                query_string = query_string + ")";
                lista = sessioni.CreateQuery(query_string).List();

                txn.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (txn != null)
                {
                    txn.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }
            foreach (Laskutapahtuma laskutapahtuma in lista)
            {
                rv_lista.Add(laskutapahtuma);
            }

            return rv_lista;
        }

	    /// <summary>
	    /// Returns a customer's rows with Poistettu = 0. With maksaja false only Asiakas_id must
	    /// match; with maksaja true a row also matches when the customer is its Maksaja_id.
	    /// laskuttamattomat further requires Lasku_id = 0.
	    /// </summary>
	    public List<Laskutapahtuma> haeAsiakkaalla(int asiakas_id, bool maksaja, bool laskuttamattomat) {

		    List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
		    NHibernate.ISession sessioni = null;
		    NHibernate.ITransaction txn = null;
		    IList lista = null;
		    try {
			    sessioni = SessionManager.CurrentSession;

			    for (int i=0; i<2; i++) {
				    try {
					    txn = sessioni.BeginTransaction();
					    break;
				    } catch (Exception e) {
					    log.Error(e.Message);
					    SessionRecovery.Instance.Reconnect();	
				    }
			    }
                string query_string;
                // For asiakas_id 12 and maksaja true the condition reads "(Asiakas_id = 12 or
                // Maksaja_id = 12) and Poistettu = 0"; the parentheses make the Poistettu check
                // apply to both alternatives.
                if(!maksaja) {
			        query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Asiakas_id = " + 
				        asiakas_id + " and laskutapahtuma.Poistettu = 0";
			    } else {
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where (laskutapahtuma.Asiakas_id = " + 
				        asiakas_id + " or laskutapahtuma.Maksaja_id = " + asiakas_id + ") and laskutapahtuma.Poistettu = 0";
                }

			    // Appended with a leading "and", which works because both base strings already end
			    // in a complete condition.
			    if(laskuttamattomat) {
				    query_string = query_string + " and laskutapahtuma.Lasku_id = 0";
			    }
                lista = sessioni.CreateQuery(query_string).List();

			    txn.Commit();		
		    } catch (Exception e) {
			    SessionManager.ResetSession();
			    if (txn != null) {
				    txn.Rollback();
			    }
			    throw e;
		    } finally {
			    SessionManager.CloseSession();
		    }
            foreach (Laskutapahtuma laskutapahtuma in lista)
		    {
                rv_lista.Add(laskutapahtuma);
		    }

		    return rv_lista;
	    }

        /// <summary>
        /// List form of haeAsiakkaalla. A null asiakas_idt drops the customer filter and returns
        /// every row with Poistettu = 0, whatever maksaja says; laskuttamattomat still applies.
        /// </summary>
        public List<Laskutapahtuma> haeAsiakkailla(List<int> asiakas_idt, bool maksaja, bool laskuttamattomat)
        {
            List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
            NHibernate.ISession sessioni = null;
            NHibernate.ITransaction txn = null;
            IList lista = null;
            try
            {
                sessioni = SessionManager.CurrentSession;

                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        txn = sessioni.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }
                string query_string;
                if (asiakas_idt == null)
                {
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Poistettu = 0";
                }
                else if (!maksaja)
                {
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Asiakas_id IN (" +
                        AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") and laskutapahtuma.Poistettu = 0";
                }
                else
                {
                    // The same id list is rendered twice, once for Asiakas_id and once for
                    // Maksaja_id, so a row matches when either column holds any listed id.
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where (laskutapahtuma.Asiakas_id IN (" +
                        AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") or laskutapahtuma.Maksaja_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ")) and laskutapahtuma.Poistettu = 0";
                }

                if (laskuttamattomat)
                {
                    query_string = query_string + " and laskutapahtuma.Lasku_id = 0";
                }
                lista = sessioni.CreateQuery(query_string).List();

                txn.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (txn != null)
                {
                    txn.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }
            foreach (Laskutapahtuma laskutapahtuma in lista)
            {
                rv_lista.Add(laskutapahtuma);
            }

            return rv_lista;
        }

        /// <summary>
        /// Same filters as the three-argument overload, further limited to rows whose Paivamaara
        /// lies between alku and loppu, both ends inclusive.
        /// </summary>
        public List<Laskutapahtuma> haeAsiakkailla(List<int> asiakas_idt, bool maksaja, bool laskuttamattomat, DateTime alku, DateTime loppu)
        {
            List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
            NHibernate.ISession sessioni = null;
            NHibernate.ITransaction txn = null;
            IList lista = null;
            try
            {
                sessioni = SessionManager.CurrentSession;

                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        txn = sessioni.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }
                string query_string;
                if (asiakas_idt == null)
                {
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Poistettu = 0";
                }
                else if (!maksaja)
                {
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Asiakas_id IN (" +
                        AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") and laskutapahtuma.Poistettu = 0";
                }
                else
                {
                    query_string = "from asiakashallinta.Laskutapahtuma as laskutapahtuma where (laskutapahtuma.Asiakas_id IN (" +
                        AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") or laskutapahtuma.Maksaja_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ")) and laskutapahtuma.Poistettu = 0";
                }

                if (laskuttamattomat)
                {
                    query_string += " and laskutapahtuma.Lasku_id = 0";
                }
                // The bounds are bound as DateTime named parameters, and the comparison includes
                // the time of day: with loppu at midnight, a row stamped at noon on that day is
                // left out.
                query_string += " and laskutapahtuma.Paivamaara >= :alku and laskutapahtuma.Paivamaara <= :loppu";
                IQuery query = sessioni.CreateQuery(query_string);
                query.SetParameter("alku", alku, NHibernateUtil.DateTime);
                query.SetParameter("loppu", loppu, NHibernateUtil.DateTime);
                lista = query.List();

                txn.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (txn != null)
                {
                    txn.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }
            foreach (Laskutapahtuma laskutapahtuma in lista)
            {
                rv_lista.Add(laskutapahtuma);
            }

            return rv_lista;
        }

	    /// <summary>
	    /// Looks up one row of type code 8 linked to the given id: the argument is matched against
	    /// Tapahtuma_id, not Lasku_id, and only rows with Lasku_id 0 and Poistettu 0 qualify.
	    /// </summary>
	    public Laskutapahtuma haeViivastyskorko(int lasku_id) {

		    NHibernate.ISession sessioni = null;
		    NHibernate.ITransaction txn = null;
		    IList lista;
		    try {
			    sessioni = SessionManager.CurrentSession;

			    for (int i=0; i<2; i++) {
				    try {
					    txn = sessioni.BeginTransaction();
					    break;
				    } catch (Exception e) {
					    log.Error(e.Message);
					    SessionRecovery.Instance.Reconnect();	
				    }
			    }

                lista = sessioni.CreateQuery("from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Tapahtuma_id = " + lasku_id +
                    " and laskutapahtuma.Tyyppi = 8 and laskutapahtuma.Lasku_id = 0 and laskutapahtuma.Poistettu = 0").List();

			    txn.Commit();
		    } catch (Exception e) {
			    SessionManager.ResetSession();
			    if (txn != null) {
				    txn.Rollback();
			    }
			    throw e;
		    } finally {
			    SessionManager.CloseSession();
		    }

		    // When several rows match, the first is returned in whatever order the database
		    // yields, since the query has no ordering; null when none match.
		    if(lista.Count > 0) {
			    return (Laskutapahtuma) lista[0];
		    } else {
			    return null;
		    }
	    }

        /// <summary>
        /// Same lookup as haeViivastyskorko but for type code 9: the first row with Tapahtuma_id
        /// equal to the argument, Lasku_id 0 and Poistettu 0, or null.
        /// </summary>
        public Laskutapahtuma haeHuomautuslisa(int lasku_id)
        {
            NHibernate.ISession sessioni = null;
            NHibernate.ITransaction txn = null;
            IList lista;
            try
            {
                sessioni = SessionManager.CurrentSession;

                for (int i=0; i<2; i++) {
                    try {
                        txn = sessioni.BeginTransaction();
                        break;
                    } catch (Exception e) {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();	
                    }
                }

                lista = sessioni.CreateQuery("from asiakashallinta.Laskutapahtuma as laskutapahtuma where laskutapahtuma.Tapahtuma_id = " + lasku_id + " and laskutapahtuma.Tyyppi = 9 and laskutapahtuma.Lasku_id = 0 and laskutapahtuma.Poistettu = 0").List();

                txn.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (txn != null) {
                    txn.Rollback();
                }
                throw e;
            } finally {
                SessionManager.CloseSession();
            }

            if(lista.Count > 0) {
                return (Laskutapahtuma) lista[0];
            } else {
                return null;
            }
        }

	    /// <summary>
	    /// Returns rows of type code 3 whose Tapahtuma_id is varaus_id. Poistettu != 1 admits any
	    /// other flag value, unlike the = 0 test in the customer queries, and invoiced rows are
	    /// included because Lasku_id is not filtered.
	    /// </summary>
	    public List<Laskutapahtuma> haeVarauksella(int varaus_id) {

		    List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
		    NHibernate.ISession sessioni = null;
		    NHibernate.ITransaction txn = null;
		    IList lista = null;
		    try {
			    sessioni = SessionManager.CurrentSession;

			    for (int i=0; i<2; i++) {
				    try {
					    txn = sessioni.BeginTransaction();
					    break;
				    } catch (Exception e) {
					   log.Error(e.Message);
					   SessionRecovery.Instance.Reconnect();	
				    }
			    }
                string query_string = "from asiakashallinta.Laskutapahtuma as lt where lt.Tyyppi = 3 and lt.Poistettu != 1 and lt.Tapahtuma_id = " + varaus_id;
                lista = sessioni.CreateQuery(query_string).List();

			    txn.Commit();
		    } catch (Exception e) {
			    SessionManager.ResetSession();
			    if (txn != null) {
				    txn.Rollback();
			    }
			    throw e;
		    } finally {
			    SessionManager.CloseSession();
		    }
            foreach (Laskutapahtuma laskutapahtuma in lista)
		    {
                rv_lista.Add(laskutapahtuma);
		    }

		    return rv_lista;
	    }

	    /// <summary>
	    /// Same shape as haeVarauksella but with type code 1; the argument is matched against
	    /// Tapahtuma_id.
	    /// </summary>
	    public List<Laskutapahtuma> haeKaynnilla(int varaus_id) {

		    List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
		    NHibernate.ISession sessioni = null;
		    NHibernate.ITransaction txn = null;
		    IList lista = null;
		    try {
			    sessioni = SessionManager.CurrentSession;

			    for (int i=0; i<2; i++) {
				    try {
					    txn = sessioni.BeginTransaction();
					    break;
				    } catch (Exception e) {
					   log.Error(e.Message);
					   SessionRecovery.Instance.Reconnect();	
				    }
			    }
                string query_string = "from asiakashallinta.Laskutapahtuma as lt where lt.Tyyppi = 1 and lt.Poistettu != 1 and lt.Tapahtuma_id = " + varaus_id;
                lista = sessioni.CreateQuery(query_string).List();

			    txn.Commit();
		    } catch (Exception e) {
			    SessionManager.ResetSession();
			    if (txn != null) {
				    txn.Rollback();
			    }
			    throw e;
		    } finally {
			    SessionManager.CloseSession();
		    }
            foreach (Laskutapahtuma laskutapahtuma in lista)
		    {
                rv_lista.Add(laskutapahtuma);
		    }

		    return rv_lista;
	    }

	    /// <summary>
	    /// Rows of type code 2 whose Tapahtuma_id equals varastotapa_id, leaving out only those
	    /// with Poistettu equal to 1.
	    /// </summary>
	    public List<Laskutapahtuma> haeVarastotapahtumalla(int varastotapa_id) {

		    List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
		    NHibernate.ISession sessioni = null;
		    NHibernate.ITransaction txn = null;
		    IList lista = null;
		    try {
			    sessioni = SessionManager.CurrentSession;

			    for (int i=0; i<2; i++) {
				    try {
					    txn = sessioni.BeginTransaction();
					    break;
				    } catch (Exception e) {
					    log.Error(e.Message);
					    SessionRecovery.Instance.Reconnect();	
				    }
			    }
                string query_string = "from asiakashallinta.Laskutapahtuma as lt where lt.Tyyppi = 2 and lt.Poistettu != 1 and lt.Tapahtuma_id = " + varastotapa_id;
                lista = sessioni.CreateQuery(query_string).List();

			    txn.Commit();
		    } catch (Exception e) {
			    SessionManager.ResetSession();
			    if (txn != null) {
				    txn.Rollback();
			    }
			    throw e;
		    } finally {
			    SessionManager.CloseSession();
		    }
            foreach (Laskutapahtuma laskutapahtuma in lista)
		    {
                rv_lista.Add(laskutapahtuma);
		    }

		    return rv_lista;
	    }

        /// <summary>
        /// Rows of type code 7 whose Tapahtuma_id equals id; the Tyyppi code is what separates
        /// these lookups, since they all share the Tapahtuma_id column.
        /// </summary>
        public List<Laskutapahtuma> haePalvelunToimenpiteella(int id)
        {
            List<Laskutapahtuma> rv_lista = new List<Laskutapahtuma>();
            NHibernate.ISession sessioni = null;
            NHibernate.ITransaction txn = null;
            IList lista = null;
            try
            {
                sessioni = SessionManager.CurrentSession;

                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        txn = sessioni.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }
                string query_string = "from asiakashallinta.Laskutapahtuma as lt where lt.Tyyppi = 7 and lt.Poistettu != 1 and lt.Tapahtuma_id = " + id;
                lista = sessioni.CreateQuery(query_string).List();

                txn.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (txn != null)
                {
                    txn.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }
            foreach (Laskutapahtuma laskutapahtuma in lista)
            {
                rv_lista.Add(laskutapahtuma);
            }

            return rv_lista;
        }

        /// <summary>
        /// Builds a per-day report of type code 0 rows on invoices not flagged deleted: for each
        /// invoice date in the range it returns the summed hinta, with nulls counted as 0, and the
        /// number of rows, in date order.
        /// </summary>
        public List<ApuLuokka> muutTilastot(DateTime alku, DateTime loppu, int tyontekija_id, int asiakasryhma_id, Asiakas asiakas)
        {
            // Native SQL with placeholder table names. The dates are formatted as year-month-day
            // and compared with DATE() of the invoice date, so the range covers whole days
            // whatever the time.
            string query = "SELECT DATE(TAULU_LASKUT.paivamaara) AS pvm, SUM(IFNULL(TAULU_LTAPAHTUMAT.hinta, 0)) AS yhteensa, COUNT(TAULU_LTAPAHTUMAT.laskutapahtuma_id) AS kpl FROM TAULU_LTAPAHTUMAT INNER JOIN TAULU_LASKUT ON (TAULU_LASKUT.lasku_id = TAULU_LTAPAHTUMAT.lasku_id AND TAULU_LASKUT.poistettu != 1) WHERE TAULU_LTAPAHTUMAT.poistettu != 1 AND TAULU_LTAPAHTUMAT.tyyppi = 0 AND DATE(TAULU_LASKUT.paivamaara) >= \""
                + alku.ToString("yyyy-MM-dd") + "\" AND DATE(TAULU_LASKUT.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";
            // Each filter is skipped when its argument is 0 or null: tyontekija_id 5 appends "AND
            // TAULU_LASKUT.tyontekija_id = 5", while 0 keeps every employee.
            if (tyontekija_id != 0)
            {
                query += " AND TAULU_LASKUT.tyontekija_id = " + tyontekija_id;
            }
            if (asiakasryhma_id != 0)
            {
                // The customer group is matched through the luku2 column of the customer table,
                // counting only customers whose poistettu is not 1.
                query += " AND TAULU_LASKUT.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
            }
            if (asiakas != null)
            {
                // When asiakasryhma_id is also given, both conditions must hold.
                query += " AND TAULU_LASKUT.asiakas_id = " + asiakas.Asiakas_id;
            }
            query += " GROUP BY pvm ORDER BY pvm";

            // The placeholders are replaced only after every filter has been appended, so the
            // table names inside the filter clauses and the subquery are substituted too. The
            // mapped names come from SessionManager.annaTaulu.
            query = query.Replace("TAULU_LASKUT", SessionManager.annaTaulu(typeof(Lasku)).TableName);
            query = query.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
            query = query.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);

            NHibernate.ISession sessioni = null;
            NHibernate.ITransaction txn = null;
            IDataReader r = null;
            List<ApuLuokka> lista = new List<ApuLuokka>();
            try
            {
                sessioni = SessionManager.CurrentSession;

                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        txn = sessioni.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }
                // The command is created directly on the session's connection, bypassing HQL, so
                // results come back as raw columns read by position.
                IDbCommand dBCommand = sessioni.Connection.CreateCommand();
                dBCommand.CommandText = query;

                r = dBCommand.ExecuteReader();
                // Column 0 is the day, 1 the sum read as a double, 2 the count; each result row
                // becomes one ApuLuokka with an empty text argument.
                while (r.Read())
                {
                    DateTime pvm = r.GetDateTime(0);
                    double yhteensa = r.GetDouble(1);
                    int kpl = r.GetInt32(2);
                    lista.Add(new ApuLuokka(kpl, "", yhteensa, pvm));
                }
                r.Close();

                txn.Commit();
            }
            catch (Exception e)
            {
                // Failure resets the session and rethrows; this path calls no Rollback.
                SessionManager.ResetSession();
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }
            
            return lista;
        }
    }
