/*
 * Loads the Ostomaksutapahtuma rows that belong to a list of Ostolasku objects by matching
 * Ostolasku_id against their Id values. The lookup runs either on a local table through
 * SqliteTableAccess or through HQL on the NHibernate session. A null or empty list returns an
 * empty result without touching storage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using NHibernate;
using System.Data;
using System.Collections;

namespace asiakashallinta
{
    public class OstomaksutapahtumaLokaaliDAO : GeneerinenLokaaliDAO<Ostomaksutapahtuma>, IOstomaksutapahtumaDAO
    {
        public List<Ostomaksutapahtuma> haeOstolaskuilla(List<Ostolasku> laskut)
        {
            // Returning early also avoids building "IN ()", which would have no ids to list.
            if (laskut == null || laskut.Count == 0)
            {
                return new List<Ostomaksutapahtuma>();
            }

            SqliteTableAccess asennin = new SqliteTableAccess(typeof(Ostomaksutapahtuma));

            // Ids are joined with commas and no spaces. Example: invoices with Id 4, 7 and 9 give
            // "Ostolasku_id IN (4,7,9)". Duplicate ids are kept as written.
            string ehto = "Ostolasku_id IN (";
            for (int i = 0; i < laskut.Count; i++)
            {
                ehto = ehto + laskut[i].Id ;
                if (i < laskut.Count - 1)
                {
                    ehto = ehto + ",";
                }
            }
            ehto = ehto + ")";

            DataTable taulu = asennin.Select(ehto);

            List<Ostomaksutapahtuma> result = new List<Ostomaksutapahtuma>();
            if (taulu == null)
            {
                return result;
            }
            // A null table and an empty one both give an empty list.
            if (taulu.Rows.Count == 0)
            {
                return result;
            }
            else
            {
                return AppHelpers.dataTableOstomaksutapahtumalistaksi(taulu);
            }
        }
    }

    /// <summary>
    /// NHibernate version with the same pattern as the other DAO classes here: begin with retry,
    /// commit, reset and roll back on failure, and close in finally.
    /// </summary>
    public class OstomaksutapahtumaDAO : GeneerinenDAO<Ostomaksutapahtuma>, IOstomaksutapahtumaDAO
    {
        private static ILog log = LogManager.GetLogger(typeof(OstomaksutapahtumaDAO));

        public List<Ostomaksutapahtuma> haeOstolaskuilla(List<Ostolasku> laskut)
        {
            if (laskut == null || laskut.Count == 0)
            {
                return new List<Ostomaksutapahtuma>();
            }

            List<Ostomaksutapahtuma> result = new List<Ostomaksutapahtuma>();

            ISession session = null;
            ITransaction transaction = null;

            try
            {
                session = SessionManager.CurrentSession;

                // Two attempts at most; after a failure SessionRecovery reconnects before the
                // retry.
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

                // Built the same way as the local condition, but as a full HQL query on the maksu
                // alias; the ids are written into the text rather than bound.
                string hql = "from asiakashallinta.Ostomaksutapahtuma as maksu where maksu.Ostolasku_id IN (";
                for (int i = 0; i < laskut.Count; i++)
                {
                    hql = hql + laskut[i].Id ;
                    if (i < laskut.Count - 1)
                    {
                        hql = hql + ",";
                    }
                }
                hql = hql + ")";

                IQuery query = session.CreateQuery(hql);
                System.Collections.IList tulos = query.List();
                transaction.Commit();

                foreach (Ostomaksutapahtuma maksu in tulos)
                {
                    result.Add(maksu);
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
    }
}
