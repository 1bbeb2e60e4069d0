/*
 * Looks up the addons for one visit through the shared NHibernate session, with the same filter as
 * the table-based DAO: Tapahtuma_tyyppi 1, not deleted, matching Tapahtuma_id. The query runs
 * inside a transaction, and the session is closed in every outcome. The results are then copied
 * into a typed list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Cfg;
using NHibernate.Type;
using NHibernate.Mapping;
using NHibernate.Connection;
using log4net;
using asiakashallinta;

public class ServiceAddonRepository : GeneerinenDAO<Lisapalvelu>, ILisapalveluDAO
{
    private static ILog log = LogManager.GetLogger(typeof(ServiceAddonRepository));
    /// <summary>
    /// Palauttaa listan lisäpalveluista, jotka on annettu käynnille kaynti_id.
    /// </summary>
    /// <param name="kaynti_id">Käynnin id.</param>
    /// <returns>Käynnin lisäpalvelut.</returns>
    public List<Lisapalvelu> haeKaynnilla(int kaynti_id)
    {
        List<Lisapalvelu> palautettava = new List<Lisapalvelu>();
        ISession istunto = null;
        ITransaction transaktio = null;
        IList lapat1;
        try
        {
            try
            {
                istunto = SessionManager.CurrentSession;

                // Makes at most two attempts to begin a transaction. After a failure the message
                // is logged and SessionRecovery reconnects before the next attempt.
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                lapat1 = istunto.CreateQuery("from asiakashallinta.Lisapalvelu as lisapalvelu where lisapalvelu.Tapahtuma_tyyppi = 1 AND lisapalvelu.Poistettu = 0 AND lisapalvelu.Tapahtuma_id = ?")
                                .SetParameter(0, kaynti_id, NHibernateUtil.Int32).List();
                transaktio.Commit();
            }
            catch (Exception e)
            {
                // The session is reset before the rollback, and the exception is rethrown to the
                // caller. transaktio is still null when the failure came before any transaction
                // began, so the rollback is skipped then.
                SessionManager.ResetSession();
                if( transaktio != null ){
                    transaktio.Rollback(); 
                }
                throw e;
            }
        }
        finally
        {
            SessionManager.CloseSession();
        }
        // List() has already run the query, so the rows are copied after the session is closed.
        foreach (Lisapalvelu la in lapat1)
        {
            palautettava.Add(la);
        }
        return palautettava;
    }
}
