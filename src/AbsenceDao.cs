/*
 * Reads Poissaolo records by employee id, by one calendar day, or by a range of start times, and
 * returns them as typed lists with soft-deleted rows left out. Each method follows one pattern:
 * take SessionManager.CurrentSession, begin a transaction with one retry after a reconnect, run an
 * HQL query with positional parameters, and commit. On any exception it resets the session, rolls
 * back and rethrows. SessionManager.CloseSession runs in finally whether the query succeeds or
 * fails. Rows whose Poistettu is not 0 are dropped in memory after the query, not in the HQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using log4net;
using asiakashallinta;


/// <summary>
/// Oletuksena luokka Poissaolo on tietotyyppi
/// </summary>
public class AbsenceDao : GeneerinenDAO<Poissaolo>, IPoissaoloDAO, IGeneerinenDAO<Poissaolo>
{

    /// <summary>
    /// Shared by all instances and written to only when a BeginTransaction attempt fails.
    /// </summary>
    private static ILog log = LogManager.GetLogger(typeof(AbsenceDao));
    /// <summary>
    /// Antaa joukon tekijän poissaoloja.
    /// </summary>
    /// <param name="tekija_id">Työntekijän käyttäjätunnus.</param>
    /// <returns>Työntekijän poissaolot.</returns>
    public List<Poissaolo> haeTekijalla(int tekija_id)
    {
        List<Poissaolo> poissaolot = new List<Poissaolo>();
        ISession istunto = null;
        ITransaction transaktio = null;
        System.Collections.IList results;

        try
        {
            istunto = SessionManager.CurrentSession;
            // At most two attempts are made. A failed BeginTransaction is logged and
            // SessionRecovery reconnects before the second try, and a success leaves the loop at
            // once.
            for (int yritykset = 0; yritykset < 2; yritykset++)
            {
                try { transaktio = istunto.BeginTransaction(); break; }
                catch (Exception e) { log.Error(e.Message); SessionRecovery.Instance.Reconnect(); }
            }
            NHibernate.IQuery query = istunto.CreateQuery("from asiakashallinta.Poissaolo as poissaolo where poissaolo.Tyontekija_id  = ?");
            // Binds tekija_id to the first ? as an Int32, so it is matched against Tyontekija_id.
            query.SetParameter(0, tekija_id, NHibernate.NHibernateUtil.Int32);
            results = query.List();
            
            transaktio.Commit();
        }
        catch (Exception e) { SessionManager.ResetSession(); if (transaktio != null){ transaktio.Rollback();} throw e; }
        finally { SessionManager.CloseSession(); }

        // results was filled by query.List() before the session closed, so only Poistettu is read
        // here, and any value other than 0 excludes the row.
        foreach (Poissaolo poissaolo in results)
            if (poissaolo.Poistettu == 0)
                poissaolot.Add(poissaolo);

        return poissaolot;
    }


    /// <summary>
    /// Listaa päivän poissaolot.
    /// </summary>
    /// <param name="paivamaara">Päivä, jolta listataan poissaolot.</param>
    /// <returns>Vallitsevan päivän poissaolot.</returns>
    public List<Poissaolo> haePaivanPoissaolot(DateTime paivamaara)
    {
        List<Poissaolo> poissaolot = new List<Poissaolo>();
        ISession istunto = null;
        ITransaction transaktio = null;
        System.Collections.IList results;

        try
        {
            istunto = SessionManager.CurrentSession;
            for (int yritykset = 0; yritykset < 2; yritykset++)
            {
                try { transaktio = istunto.BeginTransaction(); break; }
                catch (Exception e) { log.Error(e.Message); SessionRecovery.Instance.Reconnect(); }
            }

            // This matches Alkaa to the whole day of the given date, the way the local SQLite
            // version does. An absence starting at any time that day matches.
            NHibernate.IQuery query = istunto.CreateQuery("from asiakashallinta.Poissaolo as poissaolo where poissaolo.Alkaa >= ? and poissaolo.Alkaa < ?");
            // For an input of 14:30 on day d, the bounds become d at 00:00 inclusive and d+1 at
            // 00:00 exclusive, so the time part of paivamaara never narrows the match.
            query.SetParameter(0, paivamaara.Date, NHibernate.NHibernateUtil.DateTime);
            query.SetParameter(1, paivamaara.Date.AddDays(1), NHibernate.NHibernateUtil.DateTime);
            results = query.List();
            transaktio.Commit();
        }
        catch (Exception e) { SessionManager.ResetSession(); if (transaktio != null) { transaktio.Rollback(); } throw e; }
        finally { SessionManager.CloseSession(); }

        foreach (Poissaolo poissaolo in results)
            if (poissaolo.Poistettu == 0)
                    poissaolot.Add(poissaolo);

        return poissaolot;
    }

    /// <summary>
    /// Listaa tietyn viikon poissaolot.
    /// </summary>
    /// <param name="paivamaara">Viikon ensimmäisen päivän pvm.</param>
    /// <param name="loppu">Viikon viimeisen päivän pvm.</param>
    /// <returns>Päivämäärien viikon poissaolot.</returns>
    public List<Poissaolo> haeViikonPoissaolot(DateTime paivamaara,DateTime loppu)
    {
        List<Poissaolo> poissaolot = new List<Poissaolo>();
        ISession istunto = null;
        ITransaction transaktio = null;
        System.Collections.IList results;

        try
        {
            istunto = SessionManager.CurrentSession;
            for (int yritykset = 0; yritykset < 2; yritykset++)
            {
                try { transaktio = istunto.BeginTransaction(); break; }
                catch (Exception e) { log.Error(e.Message); SessionRecovery.Instance.Reconnect(); }
            }

            // Both bounds are inclusive and keep their time of day. If loppu is midnight, an
            // absence starting at 09:00 on that day falls outside the range.
            NHibernate.IQuery query = istunto.CreateQuery("from asiakashallinta.Poissaolo as poissaolo where poissaolo.Alkaa >= ? and poissaolo.Alkaa <= ?");
            query.SetParameter(0, paivamaara, NHibernate.NHibernateUtil.DateTime);
            query.SetParameter(1, loppu, NHibernate.NHibernateUtil.DateTime);
            results = query.List();
            transaktio.Commit();
        }
        catch (Exception e) { SessionManager.ResetSession(); if (transaktio != null) { transaktio.Rollback(); } throw e; }
        finally { SessionManager.CloseSession(); }

        foreach (Poissaolo poissaolo in results)
            if (poissaolo.Poistettu == 0)
                poissaolot.Add(poissaolo);

        return poissaolot;
    }
}
