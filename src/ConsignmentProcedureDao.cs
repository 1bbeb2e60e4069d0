/*
 * Works with LahetteenToimenpide records linked to Lahete records.
 * annaAsiakkaanLahetteenToimenpiteet and poistaKaikkiAnnetunLahetteenToimenpiteet load every
 * record with annaKaikki and filter in memory, and the latter saves each match back through
 * paivita. annaLahetteella instead runs an HQL query inside the session, transaction-retry and
 * rollback pattern, closing the session in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using log4net;
using asiakashallinta;

public class ConsignmentProcedureDao : GeneerinenDAO<LahetteenToimenpide>, ILahetteenToimenpideDAO, IGeneerinenDAO<LahetteenToimenpide> {

    private static ILog log = LogManager.GetLogger(typeof(ConsignmentProcedureDao));

    /// <summary>
    /// Antaa annetun asiakkaan ne lähetteen toimenpiteet, joiden lähetteen päiväys +
    /// lähetteen voimassaoloaika (kk) >= tämänhetkinen päivämäärä 
    /// </summary>
    /// <param name="asiakas_id"></param>
    /// <returns></returns>
    public List<LahetteenToimenpide> annaAsiakkaanLahetteenToimenpiteet(int asiakas_id) {
        // Lahete records come from whichever ILahetteDAO SessionManager supplies, not from this
        // class.
        ILahetteDAO dao = SessionManager.annaLahetteDAO();
        List<LahetteenToimenpide> toimenpiteet = annaKaikki();
        List<LahetteenToimenpide> asiakkaanToimenpiteet = new List<LahetteenToimenpide>();
        List<Lahete> laheteet = new List<Lahete>(dao.haeAsiakkaanLahetteet(asiakas_id));
        // Every procedure is tested against every Lahete of the customer. With one Lahete per id,
        // each live procedure is added at most once.
        foreach (LahetteenToimenpide toimenpide in toimenpiteet)
            foreach (Lahete lahete in laheteet) {
                // Time of day is cut off before adding ValidityPeriod months. With a value of 3, a
                // Lahete dated day d at 15:00 expires at d plus three months at 00:00, and
                // compared with DateTime.Now it is already excluded during that final day.
                DateTime paivamaara = new DateTime(lahete.Paivamaara.Year, lahete.Paivamaara.Month, lahete.Paivamaara.Day);
                paivamaara = paivamaara.AddMonths(AppSettings.ValidityPeriod);

                if (paivamaara.CompareTo(DateTime.Now) >= 0)
                    if (toimenpide.Lahete_id == lahete.Lahete_id &&
                            toimenpide.Poistettu == 0 &&
                            lahete.Poistettu == 0)
                        asiakkaanToimenpiteet.Add(toimenpide);
            }

        return asiakkaanToimenpiteet;
    }

    /// <summary>
    /// Poistaa kaikki annetun lähetteen toimenpiteet 
    /// </summary>
    /// <param name="lahete_id">Lähetteen id</param>
    public void poistaKaikkiAnnetunLahetteenToimenpiteet(int lahete_id) {
        // Matches that are already marked deleted are also set to 1 and saved again.
        foreach (LahetteenToimenpide lTPide in annaKaikki()) {
            if (lTPide.Lahete_id == lahete_id) {
                lTPide.Poistettu = 1;
                paivita(lTPide);
            }
        }

    }

    /// <summary>
    /// Antaa lähetteen toimenpiteet, joille on määritelty annettu lähete
    /// </summary>
    /// <param name="lahete_id">Lähetteen id</param>
    /// <returns>Lista lähetteen toimenpiteistä</returns>
    public List<LahetteenToimenpide> annaLahetteella(int lahete_id) {
        List<LahetteenToimenpide> ltoimenpiteet = new List<LahetteenToimenpide>();
        ISession istunto = null;
        ITransaction transaktio = null;
        System.Collections.IList tulokset;

        try {
            istunto = SessionManager.CurrentSession;
            for (int yritykset = 0; yritykset < 2; yritykset++) {
                try { transaktio = istunto.BeginTransaction(); break; }
                catch (Exception e) { log.Error(e.Message); SessionRecovery.Instance.Reconnect(); }
            }

            // There is no Poistettu condition here, so soft-deleted procedures are returned too.
            string kysely = "from asiakashallinta.LahetteenToimenpide as lt where lt.Lahete_id = " + lahete_id;

            NHibernate.IQuery query = istunto.CreateQuery(kysely);
            tulokset = query.List();


            transaktio.Commit();
        }
        catch (Exception e) { SessionManager.ResetSession(); if (transaktio != null) { transaktio.Rollback(); } throw e; }
        finally { SessionManager.CloseSession(); }

        foreach (LahetteenToimenpide t in tulokset)
            ltoimenpiteet.Add(t);
        return ltoimenpiteet;
    }
}
