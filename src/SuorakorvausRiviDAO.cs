/*
 * Queries SuorakorvausRivi rows in three ways: rows with Suorakorvaus_id 0, rows tied to one event
 * by type and id, and rows of one Suorakorvaus. Every method takes SessionManager's current
 * session and begins a transaction, retrying once after a reconnect. It then runs an HQL string
 * with its integer arguments written into it, commits, and closes the session in finally. On
 * failure the session is reset, any begun transaction is rolled back and the exception is
 * rethrown. All three queries skip rows whose Poistettu is not 0.
 */
using System;
using System.Collections.Generic;
using log4net;
using NHibernate;
using System.Collections;
using asiakashallinta;

public class SuorakorvausRiviDAO : GeneerinenDAO<SuorakorvausRivi>, ISuorakorvausRiviDAO
{
    //loggeri
    private static readonly ILog log = LogManager.GetLogger(typeof(SuorakorvausRiviDAO));

    public List<SuorakorvausRivi> annaOdottavat()
    {
        List<SuorakorvausRivi> suorakorvaukset = new List<SuorakorvausRivi>();
        ISession session = null;
        ITransaction transaction = null;
        IList result;

        try
        {
            session = SessionManager.CurrentSession;
            
            // jos transaktiota ei saada aloitettua, yritetään uudelleen
            for (int i = 0; i < 2; i++)
            {
                // Each pass tries once; break ends the loop on success. A failure logs its message
                // and requests a reconnect before the second and last pass.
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

            // Only rows with Suorakorvaus_id exactly 0 and Poistettu 0 qualify, so
            // annaSuorakorvauksenRivit(0) returns the same set.
            String hql = "from asiakashallinta.SuorakorvausRivi as suorakorvausrivi where suorakorvausrivi.Suorakorvaus_id = 0 and suorakorvausrivi.Poistettu = 0";

            result = session.CreateQuery(hql).List();
            transaction.Commit();
        }
        catch (Exception ex)
        {
            // The reset comes before the rollback. The rollback is skipped when BeginTransaction
            // never succeeded.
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

        // result is definitely assigned here because the catch always rethrows; the untyped IList
        // is copied into a typed list.
        foreach (SuorakorvausRivi suorakorvaus in result)
        {
            suorakorvaukset.Add(suorakorvaus);
        }

        return suorakorvaukset;
    }
    public List<SuorakorvausRivi> haeTapahtumalla(Int32 tyyppi, Int32 id)
    {
        List<SuorakorvausRivi> suorakorvaukset = new List<SuorakorvausRivi>();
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

            // Both values must match, e.g. tyyppi 2 and id 15 give "Tyyppi = 2 and
            // suorakorvausrivi.Tapahtuma_id = 15".
            String hql = "from asiakashallinta.SuorakorvausRivi as suorakorvausrivi where suorakorvausrivi.Tyyppi = "+tyyppi+" and suorakorvausrivi.Tapahtuma_id = "+id+" and suorakorvausrivi.Poistettu = 0";

            result = session.CreateQuery(hql).List();
            transaction.Commit();
        }
        catch (Exception ex)
        {
            // Same failure handling as the other methods: reset, roll back if a transaction
            // exists, rethrow.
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

        foreach (SuorakorvausRivi suorakorvaus in result)
        {
            suorakorvaukset.Add(suorakorvaus);
        }

        return suorakorvaukset;
    }
    public List<SuorakorvausRivi> annaSuorakorvauksenRivit(Int32 id)
    {
        List<SuorakorvausRivi> suorakorvaukset = new List<SuorakorvausRivi>();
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

            // Selects undeleted rows with the given Suorakorvaus_id, e.g. id 8 gives
            // "Suorakorvaus_id = 8".
            String hql = "from asiakashallinta.SuorakorvausRivi as suorakorvausrivi where suorakorvausrivi.Suorakorvaus_id = " + id + " and suorakorvausrivi.Poistettu = 0";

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

        foreach (SuorakorvausRivi suorakorvaus in result)
        {
            suorakorvaukset.Add(suorakorvaus);
        }

        return suorakorvaukset;
    }

}
