/*
 * Stores and reads Maksusuoritus rows through the NHibernate session. For rows with Kassa 1,
 * paivita does not change a different Summa in place: it marks the stored row deleted and saves a
 * copy, which callers then fetch with annaKopioOsoitin. Each query method begins a transaction
 * with one reconnect retry, commits, and closes the session in finally, copying results into a
 * typed list afterwards. rahaaKassassa sums Summa with raw SQL on the session's connection instead
 * of HQL.
 */
using System;
using System.Collections;
using System.Data;
using NHibernate;
using System.Collections.Generic;
using NHibernate.Linq;
using asiakashallinta;

public class MaksusuoritusDAO : GeneerinenDAO<Maksusuoritus>, IMaksusuoritusDAO
{
    /// <summary>
    /// Copy saved by the latest paivita call, or null when that call saved none; one value shared
    /// by every caller of this DAO instance.
    /// </summary>
    private Maksusuoritus kopioOsoitin;

    public Maksusuoritus annaKopioOsoitin()
    {
        return kopioOsoitin;
    }

    /// <summary>
    /// Example: stored Summa 20, incoming Summa 25, Kassa 1: the stored row gets Poistettu 1, a new
    /// Maksusuoritus built from the incoming one is saved, and kopioOsoitin points to it.
    /// </summary>
    public override void paivita(Maksusuoritus maksusuoritus)
    {
        // Cleared first so annaKopioOsoitin never hands out a copy left over from an earlier call.
        kopioOsoitin = null;
        if (maksusuoritus.Kassa == 1)
        {
            Maksusuoritus a = annaIdlla(maksusuoritus.Id);
            if (a != null && a.Summa != maksusuoritus.Summa)
            {
                a.Poistettu = 1;
                base.paivita(a);
                // An incoming row already marked deleted only retires the stored row; no
                // replacement is saved and kopioOsoitin stays null.
                if (maksusuoritus.Poistettu == 1) return;
                Maksusuoritus b = new Maksusuoritus(maksusuoritus);
                base.tallenna(b);
                kopioOsoitin = b;
                return;
            }
            // Same Summa, or no stored row found: an ordinary update.
            base.paivita(maksusuoritus);
            return;
        }
        base.paivita(maksusuoritus);
    }

    /// <summary>
    /// Payments of one Lasku with Poistettu 0, bound through the named :lasku_id parameter.
    /// </summary>
    public List<Maksusuoritus> haeLaskulla(int lasku_id)
    {
        List<Maksusuoritus> maksusuoritukset = new List<Maksusuoritus>();
        ISession session = null;
        ITransaction tx = null;
        IList maksusuoritusList;
        try
        {
            session = SessionManager.CurrentSession;
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    tx = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            maksusuoritusList = session.CreateQuery("from asiakashallinta.Maksusuoritus as maksusuoritus where maksusuoritus.Lasku_id = :lasku_id and maksusuoritus.Poistettu = 0").SetParameter("lasku_id", lasku_id, NHibernate.NHibernateUtil.Int32).List();
            tx.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (tx != null) tx.Rollback();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Maksusuoritus maksusuoritus in maksusuoritusList)
        {
            maksusuoritukset.Add(maksusuoritus);
        }
        return maksusuoritukset;
    }

    public List<Maksusuoritus> haeLaskuilla(List<Lasku> laskut)
    {
        // A null or empty list returns before any session work, so the IN clause is never built
        // from an empty id list.
        if (laskut == null || laskut.Count == 0) return new List<Maksusuoritus>();
        List<Maksusuoritus> maksusuoritukset = new List<Maksusuoritus>();
        ISession session = null;
        ITransaction tx = null;
        IList maksusuoritusList;
        try
        {
            session = SessionManager.CurrentSession;
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    tx = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            // This query has no Poistettu condition, so rows for the given Lasku ids are returned
            // whatever their Poistettu value.
            string query = "from asiakashallinta.Maksusuoritus as maksusuoritus where maksusuoritus.Lasku_id IN (:laskuIdt)";
            List<int> laskuIdt = new List<int>();
            for (int i = 0; i < laskut.Count; i++)
            {
                laskuIdt.Add(laskut[i].Lasku_id);
            }
            // SetParameterList expands the id list into the IN clause.
            maksusuoritusList = session.CreateQuery(query).SetParameterList("laskuIdt", laskuIdt).List();
            tx.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (tx != null) tx.Rollback();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Maksusuoritus maksusuoritus in maksusuoritusList)
        {
            maksusuoritukset.Add(maksusuoritus);
        }
        return maksusuoritukset;
    }

    public List<Maksusuoritus> haeKassatapahtumat(DateTime alku, DateTime loppu)
    {
        List<Maksusuoritus> maksusuoritukset = new List<Maksusuoritus>();
        ISession session = null;
        ITransaction tx = null;
        IList maksusuoritusList;
        try
        {
            session = SessionManager.CurrentSession;
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    tx = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            // BETWEEN includes both alku and loppu; only Kassa 1 rows are selected, with no
            // Poistettu condition.
            string query = "from asiakashallinta.Maksusuoritus as maksusuoritus where maksusuoritus.Kassa = 1 AND (maksusuoritus.Maksu_paiva BETWEEN :alku AND :loppu)";
            IQuery qu = session.CreateQuery(query);
            qu.SetParameter("alku", alku, NHibernate.NHibernateUtil.DateTime);
            qu.SetParameter("loppu", loppu, NHibernate.NHibernateUtil.DateTime);
            maksusuoritusList = qu.List();
            tx.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (tx != null) tx.Rollback();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Maksusuoritus maksusuoritus in maksusuoritusList)
        {
            maksusuoritukset.Add(maksusuoritus);
        }
        return maksusuoritukset;
    }

    /// <summary>
    /// Total of Summa over rows with kassa 1 and poistettu other than 1, returned as a double.
    /// </summary>
    public double rahaaKassassa()
    {
        ISession session = null;
        ITransaction tx = null;
        IDataReader datareader = null;
        double result = 0d;
        try
        {
            session = SessionManager.CurrentSession;
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    tx = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            IDbCommand comm = session.Connection.CreateCommand();
            // Raw SQL needs the physical table name, so it is taken from the session's mapping for
            // Maksusuoritus.
            comm.CommandText = "SELECT SUM(summa) FROM " + SessionManager.annaTaulu(typeof(Maksusuoritus)).TableName + " WHERE poistettu != 1 AND kassa = 1";
            datareader = comm.ExecuteReader();
            if (datareader.Read())
            {
                // SUM over no matching rows yields NULL, which leaves result at 0.
                if (datareader.GetValue(0) != DBNull.Value) result = Convert.ToDouble(datareader.GetValue(0));
            }
            datareader.Close();
            tx.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        return result;
    }

    public MaksusuoritusDAO() { }

    private static log4net.ILog log = log4net.LogManager.GetLogger(((System.Type)(typeof(MaksusuoritusDAO))));
}
