/*
 * Gives PalvelunToimenpide records for one visit or for all of a customer's visits, and the
 * LahetteenToimenpide a given record points to. The per-customer method loads the customer's
 * Kaynti records, every Lisapalvelu and every PalvelunToimenpide, then matches them in nested
 * loops. The per-visit method does the matching in one HQL query, run with the session,
 * transaction-retry and rollback pattern and a finally that closes the session.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using log4net;
using asiakashallinta;

public class ServiceProcedureDao : GeneerinenDAO<PalvelunToimenpide>, IPalvelunToimenpideDAO, IGeneerinenDAO<PalvelunToimenpide> {

    private static ILog log = LogManager.GetLogger(typeof(ServiceProcedureDao));

    /// <summary>
    /// Antaa lähetteen toimenpiteen, johon palvelun toimenpide viittaa
    /// </summary>
    /// <param name="pTpide">Palvelun toimenpide</param>
    /// <returns>Lähetteen toimenpide</returns>
    public LahetteenToimenpide annaLahetteenToimenpidePalvelunToimenpiteenPerusteella(PalvelunToimenpide pTpide) {
        // A new ConsignmentProcedureDao is built for each call and looked up by
        // LahetteenToimenpide_id.
        ConsignmentProcedureDao dao = new ConsignmentProcedureDao();
        return dao.annaIdlla(pTpide.LahetteenToimenpide_id);
    }

    /// <summary>
    /// Antaa asiakkaan käyntien ja niiden lisäpalveluiden palvelun toimenpiteet
    /// </summary>
    /// <param name="asiakas_id">Asiakkaan id</param>
    /// <returns>Lista palvelun toimenpiteistä</returns>
    public List<PalvelunToimenpide> annaAsiakkaanPalvelunToimenpiteet(int asiakas_id) {
        List<Kaynti> kaynnit = new List<Kaynti>(SessionManager.annaKayntiDAO().haeAsiakkaalla(asiakas_id));
        // The cast reaches annaKaikki on the Lisapalvelu DAO, which loads all additional services,
        // not just this customer's.
        List<Lisapalvelu> lisapalvelut = new List<Lisapalvelu>(((IGeneerinenDAO<Lisapalvelu>)SessionManager.annaLisapalveluDAO()).annaKaikki());
        List<PalvelunToimenpide> toimenpiteet = new List<PalvelunToimenpide>(annaKaikki());
        List<PalvelunToimenpide> asiakkaanToimenpiteet = new List<PalvelunToimenpide>();
        // A procedure linked both directly to a visit and to one of that visit's Lisapalvelu is
        // added twice. A Lisapalvelu's own Poistettu value is not checked here.
        foreach (Kaynti kaynti in kaynnit) {
            foreach (Lisapalvelu lisapalvelu in lisapalvelut) {
                // Services with Tapahtuma_id 0 and services not tied to a visit (Tapahtuma_tyyppi
                // other than 1) are skipped. Additional-service procedures are added before the
                // visit's own procedures.
                if (lisapalvelu.Tapahtuma_id != 0 && lisapalvelu.Tapahtuma_tyyppi == 1 && lisapalvelu.Tapahtuma_id == kaynti.Kaynti_id) {
                    foreach (PalvelunToimenpide toimenpide in toimenpiteet)
                        if (toimenpide.Lisapalvelu_id == lisapalvelu.Lisapalvelu_id && toimenpide.Poistettu == 0)
                            asiakkaanToimenpiteet.Add(toimenpide);
                }
            }
            foreach (PalvelunToimenpide toimenpide in toimenpiteet)
                if (toimenpide.Kaynti_id == kaynti.Kaynti_id && toimenpide.Poistettu == 0)
                    asiakkaanToimenpiteet.Add(toimenpide);
        }
        return asiakkaanToimenpiteet;
    }

    /// <summary>
    /// Antaa käynnin ja sen lisäpalveluiden palvelun toimenpiteet
    /// </summary>
    /// <param name="kaynti_id">Käynnin id</param>
    /// <returns>Lista palvelun toimenpiteistä</returns>
    public List<PalvelunToimenpide> annaKaynninPalvelunToimenpiteet(int kaynti_id) {
        List<PalvelunToimenpide> ptoimenpiteet = new List<PalvelunToimenpide>();
        ISession istunto = null;
        ITransaction transaktio = null;
        System.Collections.IList tulokset;

        try {
            istunto = SessionManager.CurrentSession;
            for (int yritykset = 0; yritykset < 2; yritykset++) {
                try { transaktio = istunto.BeginTransaction(); break; }
                catch (Exception e) { log.Error(e.Message); SessionRecovery.Instance.Reconnect(); }
            }

            // A procedure matches if its Kaynti_id is the visit or its Lisapalvelu is a
            // non-deleted, type 1 service of that visit. Each row comes back once, and any
            // Poistettu other than 1 counts as active.
            string kysely = "from asiakashallinta.PalvelunToimenpide as pt where pt.Poistettu != 1 and (pt.Kaynti_id = " + kaynti_id +
                " or pt.Lisapalvelu_id in (select lp.Lisapalvelu_id from asiakashallinta.Lisapalvelu as lp where lp.Poistettu != 1 and lp.Tapahtuma_tyyppi = 1 and lp.Tapahtuma_id = " + kaynti_id + "))";

            tulokset = istunto.CreateQuery(kysely).List();
            transaktio.Commit();
        }
        catch (Exception e) { SessionManager.ResetSession(); if (transaktio != null) { transaktio.Rollback(); } throw e; }
        finally { SessionManager.CloseSession(); }

        // Copies the untyped result list into the typed list that is returned.
        foreach (PalvelunToimenpide t in tulokset)
            ptoimenpiteet.Add(t);
        return ptoimenpiteet;
    }
}
