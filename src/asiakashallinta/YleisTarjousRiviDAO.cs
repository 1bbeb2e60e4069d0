using System;
using System.Collections.Generic;
using log4net;
using NHibernate;
using System.Collections;

namespace asiakashallinta
{
    /// <summary>
    /// Data access for general offer rows; each query opens its own transaction on the shared
    /// session and commits the session when done.
    /// </summary>
    public class YleisTarjousRiviDAO : GeneerinenDAO<YleisTarjousRivi>, IYleisTarjousRiviDAO
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(YleisTarjousRiviDAO));

        /// <summary>
        /// Returns every row of one general offer, in the order NHibernate lists them; an unknown
        /// id gives an empty list.
        /// </summary>
        public List<YleisTarjousRivi> annaTarjouksella(Int32 tarjous_id)
        {
            List<YleisTarjousRivi> tarjousrivit = new List<YleisTarjousRivi>();
            ISession session = null;
            ITransaction transaction = null;
            IList result;

            try
            {
                session = SessionManager.session;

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
                        SessionRecovery.Instance.errori();
                    }
                }

                string hql = "from asiakashallinta.YleisTarjousRivi as tr where tr.Yleis_tarjous_id = " + tarjous_id;

                result = session.CreateQuery(hql).List();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The session is reset before the rollback, so the rollback runs on a transaction
                // from the reset session.
                SessionManager.resetSession();
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, after the rollback in the failure path.
                SessionManager.commitSession();
            }

            // Copying happens after the session work, so the rows are handed out as a typed list.
            foreach (YleisTarjousRivi rivi in result)
            {
                tarjousrivit.Add(rivi);
            }

            return tarjousrivit;
        }

        /// <summary>
        /// Returns the rows of all given offers with one IN query; null or empty input returns an
        /// empty list without touching the session.
        /// </summary>
        public List<YleisTarjousRivi> haeTarjouksilla(List<YleisTarjous> lista)
        {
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
                session = SessionManager.session;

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
                        SessionRecovery.Instance.errori();
                    }
                }

                string hql = "from asiakashallinta.YleisTarjousRivi as tr where tr.Yleis_tarjous_id IN (";

                // Builds a comma list of ids, e.g. ids 3, 7 and 9 give "IN (3,7,9)"; the guard
                // leaves no trailing comma.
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
                SessionManager.resetSession();
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                throw ex;
            }
            finally
            {
                SessionManager.commitSession();
            }

            foreach (YleisTarjousRivi rivi in result)
            {
                tarjousrivit.Add(rivi);
            }

            return tarjousrivit;
        }
    }
}
