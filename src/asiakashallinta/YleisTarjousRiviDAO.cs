/*
 * Loads YleisTarjousRivi rows for one offer or for a list of offers, and suggests existing Selite
 * texts that start with a given prefix. Every query runs in a transaction on SessionManager's
 * current session, with one retry of BeginTransaction after a reconnect. On failure the session is
 * reset, any begun transaction is rolled back and the exception is rethrown. The session is closed
 * in finally in every case.
 */
using System;
using System.Collections.Generic;
using log4net;
using NHibernate;
using System.Collections;

namespace asiakashallinta
{
    public class YleisTarjousRiviDAO : GeneerinenDAO<YleisTarjousRivi>, IYleisTarjousRiviDAO
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(YleisTarjousRiviDAO));

        /// <summary>
        /// Returns every row whose Yleis_tarjous_id equals tarjous_id, deleted ones included,
        /// because the query has no Poistettu condition.
        /// </summary>
        public List<YleisTarjousRivi> annaTarjouksella(Int32 tarjous_id)
        {
            List<YleisTarjousRivi> tarjousrivit = new List<YleisTarjousRivi>();
            ISession session = null;
            ITransaction transaction = null;
            IList result;

            try
            {
                session = SessionManager.CurrentSession;

                // jos transaktiota ei saada aloitettua, yritetään uudelleen
                for (int i = 0; i < 2; i++)
                {
                    // At most two attempts; a failure is logged and followed by a reconnect before
                    // the second.
                    try
                    {
                        transaction = session.BeginTransaction();
                        break;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                string hql = "from asiakashallinta.YleisTarjousRivi as tr where tr.Yleis_tarjous_id = " + tarjous_id;

                // The id is written into the HQL, e.g. 5 gives "tr.Yleis_tarjous_id = 5".
                result = session.CreateQuery(hql).List();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                SessionManager.ResetSession();
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            // result is assigned here because the catch always rethrows.
            foreach (YleisTarjousRivi rivi in result)
            {
                tarjousrivit.Add(rivi);
            }

            return tarjousrivit;
        }

        public List<YleisTarjousRivi> haeTarjouksilla(List<YleisTarjous> lista)
        {
            // Returning early skips opening a session and avoids building an empty IN () list.
            if (lista == null || lista.Count == 0)
            { //lista on null, tai lista on tyhjä
                return new List<YleisTarjousRivi>();
            }

            List<YleisTarjousRivi> tarjousrivit = new List<YleisTarjousRivi>();
            ISession session = null;
            ITransaction transaction = null;
            IList result;

            try
            {
                session = SessionManager.CurrentSession;

                // jos transaktiota ei saada aloitettua, yritetään uudelleen
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaction = session.BeginTransaction();
                        break;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                string hql = "from asiakashallinta.YleisTarjousRivi as tr where tr.Yleis_tarjous_id IN (";

                // Ids are joined with commas, e.g. offers with Id 3, 7 and 9 give IN (3,7,9). A
                // repeated offer repeats its id in the list but does not repeat rows.
                for (int i = 0; i < lista.Count; i++)
                {
                    hql += lista[i].Id.ToString();
                    if (i < lista.Count - 1)
                    {
                        hql += ",";
                    }
                }

                hql += ")";

                result = session.CreateQuery(hql).List();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Same failure path: reset, roll back when a transaction exists, rethrow.
                SessionManager.ResetSession();
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            foreach (YleisTarjousRivi rivi in result)
            {
                tarjousrivit.Add(rivi);
            }

            return tarjousrivit;
        }

        /// <summary>
        /// Returns at most 10 distinct descriptions starting with alku, from undeleted rows of
        /// undeleted offers dated within the last Lasku_selite_ehdotukset_kk months, as the local
        /// DAO does.
        /// </summary>
        public List<string> haeSeliteEhdotukset(string alku)
        {
            List<string> lista = new List<string>();
            ISession session = null;
            ITransaction transaction = null;
            IList result;

            try
            {
                session = SessionManager.CurrentSession;

                // jos transaktiota ei saada aloitettua, yritetään uudelleen
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaction = session.BeginTransaction();
                        break;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                // Joins each row to its offer through Yleis_tarjous_id. With distinct and order by
                // Selite, the limit of ten takes the first distinct descriptions in that order.
                string hql = "select distinct tr.Selite from asiakashallinta.YleisTarjousRivi as tr, asiakashallinta.YleisTarjous as t" +
                    " where t.Id = tr.Yleis_tarjous_id and tr.Selite like :alku and t.Poistettu = 0 and tr.Poistettu = 0" +
                    " and t.Paivamaara >= :raja order by tr.Selite";

                // The prefix gets a trailing %, so an empty alku matches every non-null Selite.
                // The cutoff is the current moment minus Lasku_selite_ehdotukset_kk months, e.g.
                // six months back when the setting is 6.
                result = session.CreateQuery(hql)
                    .SetString("alku", alku + "%")
                    .SetDateTime("raja", DateTime.Now.AddMonths(-AppSettings.Lasku_selite_ehdotukset_kk))
                    .SetMaxResults(10)
                    .List();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // On failure the session is reset, a begun transaction is rolled back and the
                // exception is rethrown.
                SessionManager.ResetSession();
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            // Each item is cast to string because the query selects only Selite.
            foreach (string selite in result)
            {
                lista.Add(selite);
            }

            return lista;
        }
    }
}
