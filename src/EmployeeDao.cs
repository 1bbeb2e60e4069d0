/*
 * Reads employee records through the GeneerinenDAO base and hides those whose
 * Ei_nayteta_asiakashallinnassa flag is set, unless the caller passes myos_ei_ahssa as true. The
 * list overloads pass the base results through poistaEiAhssaNaytettavat. kirjauduSisaan matches
 * the username and password with an NHibernate query inside a transaction on the current session,
 * and it closes the session afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using asiakashallinta;
using NHibernate;

public class EmployeeDao : GeneerinenDAO<Tyontekija>, ITyontekijaDAO, IGeneerinenDAO<Tyontekija>
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(EmployeeDao));

    public Tyontekija annaTyontekija(int id)
    {
        return annaTyontekija(id, false);
    }

    /// <summary>
    /// A flag of 1 yields null when myos_ei_ahssa is false. With true, the record is returned
    /// whatever its flag.
    /// </summary>
    public Tyontekija annaTyontekija(int id, bool myos_ei_ahssa)
    {
        Tyontekija tyontekija = annaIdlla(id);

        //poista käytöstä olevat työntekijät normikäytössä
        if (!myos_ei_ahssa && tyontekija.Ei_nayteta_asiakashallinnassa == 1)
            return null;
        return tyontekija;
    }

    public override List<Tyontekija> annaKaikki()
    {
        return poistaEiAhssaNaytettavat(base.annaKaikki());
    }

    public override List<Tyontekija> annaKaikki(bool poistetut)
    {
        return poistaEiAhssaNaytettavat(base.annaKaikki(poistetut));
    }

    public List<Tyontekija> annaKaikki(bool poistetut, bool myos_ei_ahssa)
    {
        if(myos_ei_ahssa) {
            // Skips the filter so that flagged employees are included too.
            return base.annaKaikki(poistetut);
        }
        return poistaEiAhssaNaytettavat(base.annaKaikki(poistetut));
    }

    /// <summary>
    /// Builds a new list rather than changing the input. Only a flag of exactly 0 is kept, so a
    /// record with flag 2 is left out here even though annaTyontekija would return it.
    /// </summary>
    private List<Tyontekija> poistaEiAhssaNaytettavat(List<Tyontekija> vanhaLista)
    {
        List<Tyontekija> uusiLista = new List<Tyontekija>();
        foreach (Tyontekija tyontekija in vanhaLista)
        {
            if (tyontekija.Ei_nayteta_asiakashallinnassa == 0)
                uusiLista.Add(tyontekija);
        }
        return uusiLista;
    }

    public Tyontekija kirjauduSisaan(string tunnus, string salasana)
    {
        ISession sessio = null;
        ITransaction trans = null;
        IList tyontekijat;
        try
        {
            sessio = SessionManager.CurrentSession;
            // Tries at most twice to begin a transaction. After a failure it logs the error and
            // asks SessionRecovery to reconnect before the second try.
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            tyontekijat = sessio.CreateQuery("from asiakashallinta.Tyontekija as tyontekija where tyontekija.Kayttajatunnus = ? and tyontekija.Salasana = ?")
                .SetParameter(0, tunnus, NHibernate.NHibernateUtil.String)
                .SetParameter(1, salasana, NHibernate.NHibernateUtil.String)
                .List();
            trans.Commit();
        }
        catch (Exception e)
        {
            // Any failure resets the session and rolls back a started transaction, then rethrows.
            SessionManager.ResetSession();
            if (trans != null) trans.Rollback();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        // Returns the first match, or null when nothing matches. Extra matches are ignored.
        foreach (Tyontekija tyontekija in tyontekijat)
        {
            return tyontekija;
        }
        return null;
    }

}
