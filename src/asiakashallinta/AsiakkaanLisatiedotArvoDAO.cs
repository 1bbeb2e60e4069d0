/*
 * Reads AsiakkaanLisatiedotArvo rows through two interchangeable implementations of
 * IAsiakkaanLisatiedotArvoDAO. One builds condition strings for SqliteTableAccess against a local
 * table. The other runs HQL or raw SQL through the shared NHibernate session from SessionManager.
 * Both offer three lookups: values under one key that match a search term, all values of one
 * customer in jarjestys order, and the plain Arvo strings of one customer whose key has a given
 * AvainTyypit. In the NHibernate class each call takes the current session, begins a transaction
 * with one reconnect retry, queries, commits, and closes the session in finally, so every call
 * starts from SessionManager again.
 */
using log4net;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace asiakashallinta
{
    /// <summary>
    /// Local implementation: each method turns its arguments into text for SqliteTableAccess and
    /// converts the returned DataTable through AppHelpers. A null table and an empty one both yield
    /// a new empty list, so these paths never return null.
    /// </summary>
    public class AsiakkaanLisatiedotArvoLokaaliDAO : GeneerinenLokaaliDAO<AsiakkaanLisatiedotArvo>, IAsiakkaanLisatiedotArvoDAO
    {
        private static ILog log = LogManager.GetLogger(typeof(AsiakkaanLisatiedotArvoLokaaliDAO));

        public List<AsiakkaanLisatiedotArvo> haeHakusanalla(string hakusana, int avain_id)
        {
            SqliteTableAccess apu = new SqliteTableAccess(typeof(AsiakkaanLisatiedotArvo));

            // Single quotes in the term are doubled so the term stays inside the quoted LIKE
            // literal. A null term becomes empty, giving '%%', which matches every value under
            // that key. Example: hakusana "O'Neil" and avain_id 3 give "Avain_id = 3 AND Arvo LIKE
            // '%O''Neil%'".
            string ehto = "Avain_id = " + avain_id + " AND Arvo LIKE '%" + (hakusana ?? "").Replace("'", "''") + "%'";

            DataTable taulu = apu.Select(ehto);

            List<AsiakkaanLisatiedotArvo> result = new List<AsiakkaanLisatiedotArvo>();
            if (taulu == null)
            {
                return result;
            }
            if (taulu.Rows.Count == 0)
            {
                return result;
            }
            else
            {
                return AppHelpers.dataTableAsiakkaanLisatietolistaksi(taulu);
            }
        }

        public List<AsiakkaanLisatiedotArvo> annaAsiakkaalla(int asiakas_id)
        {
            SqliteTableAccess apu = new SqliteTableAccess(typeof(AsiakkaanLisatiedotArvo));

            // The ORDER BY is part of the condition text passed to Select, so rows come back
            // sorted by jarjestys.
            string ehto = "Asiakas_id = " + asiakas_id + " ORDER BY jarjestys";

            DataTable taulu = apu.Select(ehto);

            List<AsiakkaanLisatiedotArvo> result = new List<AsiakkaanLisatiedotArvo>();
            if (taulu == null)
            {
                return result;
            }
            if (taulu.Rows.Count == 0)
            {
                return result;
            }
            else
            {
                return AppHelpers.dataTableAsiakkaanLisatietolistaksi(taulu);
            }
        }

        public List<string> haeAsiakkaanArvot(int asiakas_id, AvainTyypit tyyppi)
        {
            SqliteTableAccess apu = new SqliteTableAccess(typeof(AsiakkaanLisatiedotArvo));

            // Unlike the other two lookups, this one passes a complete SELECT to QueryTable,
            // because it joins the key table to filter on its tyyppi. Rows flagged poistettu = 1
            // in either table are left out, and the enum is compared by its integer value.
            string ehto = "SELECT arvo FROM " + SessionManager.annaTaulu(typeof(AsiakkaanLisatiedotArvo)).TableName +
                " AS al INNER JOIN " + SessionManager.annaTaulu(typeof(AsiakkaanLisatiedotAvain)).TableName + " AS ala ON al.avain_id = ala.id" +
                " WHERE al.poistettu != 1 AND ala.poistettu != 1 AND al.asiakas_id = " + asiakas_id + " AND ala.tyyppi = " + (int) tyyppi;

            DataTable taulu = apu.QueryTable(ehto);

            List<string> result = new List<string>();
            if (taulu == null)
            {
                return result;
            }
            if (taulu.Rows.Count == 0)
            {
                return result;
            }
            else
            {
                return AppHelpers.dataTableStringlistaksi(taulu);
            }
        }
    }

    /// <summary>
    /// NHibernate implementation: each method holds the session only for the call. On failure it
    /// resets the session and rolls back before rethrowing, and it closes the session in finally,
    /// even after a successful return.
    /// </summary>
    public class AsiakkaanLisatiedotArvoDAO : GeneerinenDAO<AsiakkaanLisatiedotArvo>, IAsiakkaanLisatiedotArvoDAO
    {
        private static ILog log = LogManager.GetLogger(typeof(AsiakkaanLisatiedotArvoDAO));

        public List<AsiakkaanLisatiedotArvo> haeHakusanalla(string hakusana, int avain_id)
        {
            List<AsiakkaanLisatiedotArvo> result = new List<AsiakkaanLisatiedotArvo>();

            ISession session = null;
            ITransaction transaction = null;

            try
            {
                session = SessionManager.CurrentSession;

                // At most two attempts are made to begin the transaction. After a failure the
                // message is logged and SessionRecovery reconnects before the second try; the
                // first success leaves the loop.
                for (int yritys = 0; yritys < 2; yritys++)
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

                string hql = "from asiakashallinta.AsiakkaanLisatiedotArvo as arvo where arvo.Avain_id = :avain AND arvo.Arvo LIKE :haku";

                IQuery query = session.CreateQuery(hql);
                query.SetParameter("avain", avain_id);
                // The term is bound as a parameter, so quotes need no doubling here. A null term
                // concatenates to "%%" and matches every value under the key, as in the local
                // class.
                query.SetParameter("haku", "%" + hakusana + "%");

                System.Collections.IList tulos = query.List();
                transaction.Commit();

                foreach (AsiakkaanLisatiedotArvo arvo in tulos)
                {
                    result.Add(arvo);
                }
                return result;
            }
            catch (Exception e)
            {
                // The session is reset before the rollback, and then the exception is rethrown to
                // the caller; finally still closes the session.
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
        }

        public List<AsiakkaanLisatiedotArvo> annaAsiakkaalla(int asiakas_id)
        {
            List<AsiakkaanLisatiedotArvo> result = new List<AsiakkaanLisatiedotArvo>();

            ISession session = null;
            ITransaction transaction = null;

            try
            {
                session = SessionManager.CurrentSession;

                for (int yritys = 0; yritys < 2; yritys++)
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

                // asiakas_id is an int and is appended directly into the HQL; ordering by
                // jarjestys matches the local version.
                string hql = "from asiakashallinta.AsiakkaanLisatiedotArvo as arvo where arvo.Asiakas_id = " + asiakas_id + " ORDER BY jarjestys";

                IQuery query = session.CreateQuery(hql);

                System.Collections.IList tulos = query.List();
                transaction.Commit();

                foreach (AsiakkaanLisatiedotArvo arvo in tulos)
                {
                    result.Add(arvo);
                }
                return result;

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
        }

        public List<string> haeAsiakkaanArvot(int asiakas_id, AvainTyypit tyyppi)
        {
            List<string> result = new List<string>();

            ISession session = null;
            ITransaction transaction = null;

            IDataReader dtReader = null;

            try
            {
                session = SessionManager.CurrentSession;

                for (int yritys = 0; yritys < 2; yritys++)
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

                string sql = "SELECT al.Arvo FROM " + SessionManager.annaTaulu(typeof(AsiakkaanLisatiedotArvo)).TableName +
                " AS al INNER JOIN " + SessionManager.annaTaulu(typeof(AsiakkaanLisatiedotAvain)).TableName + " AS ala ON al.Avain_id = ala.Id" +
                " WHERE al.Poistettu != 1 AND ala.Poistettu != 1 AND al.Asiakas_id = " + asiakas_id + " AND ala.Tyyppi = " + (int) tyyppi;

                // Runs plain SQL on the session's ADO.NET connection instead of HQL. Table names
                // therefore come from SessionManager.annaTaulu, with the same poistettu and tyyppi
                // filters as the local version.
                IDbCommand komento = session.Connection.CreateCommand();
                komento.CommandText = sql;
                
                dtReader = komento.ExecuteReader();

                while (dtReader.Read())
                {
                    // Only column 0 (al.Arvo) is read. A NULL there makes GetString throw, which
                    // ends in the catch block below.
                    string arvo = dtReader.GetString(0);
                    result.Add(arvo);
                }
                // The reader is closed before Commit, and the collected strings are returned only
                // after the commit.
                dtReader.Close();

                transaction.Commit();
                return result;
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
        }
    }
}
