/*
 * Finds Ostolasku records by free-text search and, optionally, by a date range. One class queries
 * a local table through SqliteTableAccess and the other queries through HQL on the NHibernate
 * session. Each class has its own luoHakuString, which splits the search text on single spaces and
 * requires every word to appear in Saaja or Lisatiedot. annaValilta adds an inclusive range on
 * Erapaiva when the erapaiva flag is true and on Paivamaara otherwise. haeHakusanalla returns
 * every invoice when there is no search text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Type;
using log4net;
using System.Data;
using System.Collections;

namespace asiakashallinta
{
    public class OstolaskuLokaaliDAO : GeneerinenLokaaliDAO<Ostolasku>, IOstolaskuDAO
    {
        public List<Ostolasku> annaValilta(String haku, DateTime alku, DateTime loppu, Boolean erapaiva)
        {
            SqliteTableAccess asennin = new SqliteTableAccess(typeof(Ostolasku));

            string ehto;
            if (erapaiva)
            {
                // haku must not be null, since its Length is read, and it is not trimmed here,
                // unlike in haeHakusanalla.
                if (haku.Length > 0)
                {
                    // The "s" format writes yyyy-MM-ddTHH:mm:ss, which sorts as text in time
                    // order, so these string comparisons act as an inclusive range with both ends
                    // written in the same format.
                    ehto = luoHakuString(haku) + " AND Erapaiva >= '" + alku.ToString("s") + "' AND Erapaiva <= '" + loppu.ToString("s") + "'";
                }
                else
                {
                    ehto = "Erapaiva >= '" + alku.ToString("s") + "' AND Erapaiva <= '" + loppu.ToString("s") + "'";
                }
            }
            else
            {
                if (haku.Length > 0)
                {
                    ehto = luoHakuString(haku) + " AND Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
                }
                else
                {
                    ehto = "Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
                }
            }

            // A null table and an empty one both end as an empty list.
            DataTable taulu = asennin.Select(ehto);
            List<Ostolasku> result = new List<Ostolasku>();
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
                return AppHelpers.dataTableOstolaskulistaksi(taulu);
            }
        }


        public List<Ostolasku> haeHakusanalla(string haku)
        {
            SqliteTableAccess asennin = new SqliteTableAccess(typeof(Ostolasku));

            DataTable taulu;
            
            // Trimming first means a search of only spaces counts as empty and returns every row
            // through SelectAll, instead of producing a condition made of empty words.
            if (haku.Trim().Length > 0)
            {
                string ehto = luoHakuString(haku.Trim());
                taulu = asennin.Select(ehto);

            }
            else
            {
                taulu = asennin.SelectAll();
            }

            List<Ostolasku> result = new List<Ostolasku>();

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
                return AppHelpers.dataTableOstolaskulistaksi(taulu);
            }
        }

        /// <summary>
        /// Builds a condition without the WHERE keyword: one bracketed OR-test per space-separated
        /// word, joined with and. Example: "abc d'e" gives " ( Saaja like '%abc%' or Lisatiedot
        /// like '%abc%' ) and  ( Saaja like '%d''e%' or Lisatiedot like '%d''e%' )". Two spaces in
        /// a row produce an empty word, whose '%%' test passes whenever Saaja or Lisatiedot is
        /// non-null.
        /// </summary>
        private String luoHakuString(String hakuteksti)
        {
            string ehto = "";

            string[] kentat = hakuteksti.Split(' ');

            for (int i = 0; i < kentat.Length; i++)
            {
                // Doubling single quotes keeps each word inside its LIKE literal.
                string kentta = kentat[i].Replace("'", "''");

                ehto = ehto + " ( Saaja like '%" + kentta + "%' or Lisatiedot like '%" + kentta + "%' )";

                if (i < kentat.Length - 1)
                {
                    ehto = ehto + " and ";
                }
            }
            
            return ehto;
        }
    }

    /// <summary>
    /// NHibernate version using the same session, retry, commit and cleanup pattern. The search
    /// words are written into the HQL text, while the two dates are bound as parameters.
    /// </summary>
    public class OstolaskuDAO : GeneerinenDAO<Ostolasku>, IOstolaskuDAO
    {
        private static ILog log = LogManager.GetLogger(typeof(OstolaskuDAO));

        public List<Ostolasku> annaValilta(String haku, DateTime alku, DateTime loppu, Boolean erapaiva)
        {
            List<Ostolasku> result = new List<Ostolasku>();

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

                string hql;
                // With search text, luoHakuString already returns a full "from ... where" query,
                // so the date tests are appended with and. Without search text, a plain query with
                // only the date range is used. Either way the query names :alku and :loppu, so
                // both SetParameter calls below have a target.
                if (haku.Length > 0)
                {
                    if (erapaiva)
                    {
                        hql = luoHakuString(haku) + " and lasku.Erapaiva >= :alku and lasku.Erapaiva <= :loppu";
                    }
                    else
                    {
                        hql = luoHakuString(haku) + " and lasku.Paivamaara >= :alku and lasku.Paivamaara <= :loppu";
                    }
                }
                else
                {
                    if (erapaiva)
                    {
                        hql = "from asiakashallinta.Ostolasku as lasku where lasku.Erapaiva >= :alku and lasku.Erapaiva <= :loppu";
                    }
                    else
                    {
                        hql = "from asiakashallinta.Ostolasku as lasku where lasku.Paivamaara >= :alku and lasku.Paivamaara <= :loppu";
                    }
                }

                IQuery query = session.CreateQuery(hql);
                // The dates are bound with NHibernateUtil.DateTime, so the comparison is on
                // date-time values rather than on formatted text as in the local class.
                query.SetParameter("alku", alku, NHibernateUtil.DateTime);
                query.SetParameter("loppu", loppu, NHibernateUtil.DateTime);


                System.Collections.IList tulos = query.List();
                transaction.Commit();

                foreach (Ostolasku lasku in tulos)
                {
                    result.Add(lasku);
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


        public List<Ostolasku> haeHakusanalla(string haku)
        {
            List<Ostolasku> result = new List<Ostolasku>();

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

                string hql = "from asiakashallinta.Ostolasku as lasku";
                // haku is not trimmed here. A term of only spaces is non-empty and becomes a query
                // of empty words, each matching '%%'.
                if (haku.Length > 0)
                {
                    hql = luoHakuString(haku);
                }

                IQuery query = session.CreateQuery(hql);
                System.Collections.IList tulos = query.List();
                transaction.Commit();

                foreach (Ostolasku lasku in tulos)
                {
                    result.Add(lasku);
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

        /// <summary>
        /// Returns a complete HQL query, not just a condition, and tests the words against the
        /// lasku alias. Example: "abc" gives "from asiakashallinta.Ostolasku as lasku where  (
        /// lasku.Saaja like '%abc%' or lasku.Lisatiedot like '%abc%' )".
        /// </summary>
        private String luoHakuString(String hakuteksti)
        {
            string ehto = "from asiakashallinta.Ostolasku as lasku where ";
            string[] kentat = hakuteksti.Split(' ');

            for (int i = 0; i < kentat.Length; i++)
            {
                string kentta = kentat[i].Replace("'", "''");

                ehto = ehto + " ( lasku.Saaja like '%" + kentta + "%' or lasku.Lisatiedot like '%" + kentta + "%' )";

                if (i < kentat.Length - 1)
                {
                    ehto = ehto + " and ";
                }
            }
            return ehto;
        }
    }
}
