/*
 * Loads the Maksuhuomautus objects that belong to one Lasku, using NHibernate on top of the
 * generic DAO for that type. The query runs inside a transaction on SessionManager's current
 * session. The session is closed in finally whether or not the query succeeded, so the returned
 * objects are no longer attached to a session.
 */
using System;
using System.Collections.Generic;
using log4net;
using NHibernate;
using System.Collections;
using asiakashallinta;

public class MaksuhuomautusDAO : GeneerinenDAO<Maksuhuomautus>, IMaksuhuomautusDAO
{
    //loggeri
    private static readonly ILog log = LogManager.GetLogger(typeof(MaksuhuomautusDAO));

    public List<Maksuhuomautus> annaLaskulla(Int32 lasku_id)
    {
        List<Maksuhuomautus> huomautukset = new List<Maksuhuomautus>();
        ISession session = null;
        ITransaction transaction = null;
        IList result;

        try
        {
            session = SessionManager.CurrentSession;

            // jos transaktiota ei saada aloitettua, yritetään uudelleen
            for (int i = 0; i < 2; i++)
            {
                // The loop makes up to two attempts and leaves at the first success; a failed
                // attempt logs the message and asks SessionRecovery to reconnect first.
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

            // The integer is written into the HQL, e.g. 42 gives "... where huomautus.Lasku_id =
            // 42". Deleted rows are not filtered out.
            String hql = "from asiakashallinta.Maksuhuomautus as huomautus where huomautus.Lasku_id = " + lasku_id;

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

        // result is always assigned here because the catch block rethrows.
        foreach (Maksuhuomautus huomautus in result)
        {
            huomautukset.Add(huomautus);
        }

        return huomautukset;
    }
}
