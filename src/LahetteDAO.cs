/*
 * Reads Lahete records through the NHibernate session and works out how much of a Lahete's
 * Omavastuu is still unpaid. The query method begins a transaction with one reconnect retry, runs
 * HQL, commits, and closes the session in finally before copying the results out. The unpaid
 * computation loads every row of several tables through their DAOs' annaKaikki and joins them in
 * memory: the Lahete's procedures, billed Kaynti rows, Lisapalvelu rows on those Kaynti rows, and
 * finally the PalvelunToimenpide rows whose Korvaus is subtracted. The list overload finds the
 * distinct Lahete rows behind the given procedures and sums their per-Lahete results.
 */
using System;
using System.Collections;
using NHibernate;
using System.Collections.Generic;
using NHibernate.Linq;
using asiakashallinta;

public class LahetteDAO : GeneerinenDAO<Lahete>, ILahetteDAO
{
    /// <summary>
    /// Returns the Lahete rows with Poistettu 0 for asiakas_id; the ? placeholder is bound by
    /// position 0 as Int32.
    /// </summary>
    public List<Lahete> haeAsiakkaanLahetteet(int asiakas_id)
    {
        List<Lahete> lahetteet = new List<Lahete>();
        ISession session = null;
        ITransaction tx = null;
        IList laheteList;
        try
        {
            session = SessionManager.CurrentSession;
            // Makes up to two attempts to begin a transaction: a failure is logged and
            // SessionRecovery reconnects before the second try, and a successful start leaves the
            // loop at once.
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
            laheteList = session.CreateQuery("from asiakashallinta.Lahete as lahete where lahete.Poistettu = 0 AND lahete.Asiakas_id = ?").SetParameter(0, asiakas_id, NHibernate.NHibernateUtil.Int32).List();
            tx.Commit();
        }
        catch (Exception e)
        {
            // On failure the session is reset and any started transaction is rolled back before
            // the exception is rethrown.
            SessionManager.ResetSession();
            if (tx != null)
            {
                tx.Rollback();
            }
            throw e;
        }
        finally
        {
            // Runs on both success and failure, so the session is already closed when the results
            // are copied below.
            SessionManager.CloseSession();
        }
        // The untyped IList from NHibernate is copied into a typed List<Lahete>.
        foreach (Lahete lahete in laheteList)
        {
            lahetteet.Add(lahete);
        }
        return lahetteet;
    }

    /// <summary>
    /// Unpaid Omavastuu for one Lahete: its Omavastuu minus the summed Korvaus of
    /// PalvelunToimenpide rows under its procedures that are tied to a billed Kaynti, or to a
    /// Lisapalvelu on a billed Kaynti, clamped so it never goes below zero.
    /// </summary>
    public decimal annaMaksamatonOmavastuu(int lahete_id)
    {
        ConsignmentProcedureDao lahetteenToimenpideDao = new ConsignmentProcedureDao();
        LaskutapahtumaDao laskutapahtumaDao = new LaskutapahtumaDao();
        KayntiDao kayntiDao = new KayntiDao();
        ServiceAddonRepository lisapalveluDao = new ServiceAddonRepository();
        ServiceProcedureDao palvelunToimenpideDao = new ServiceProcedureDao();
        LahetteDAO laheteDao = new LahetteDAO();
        List<LahetteenToimenpide> lahetteenToimenpiteet = new List<LahetteenToimenpide>();
        // Every Kaynti is loaded once here and then scanned for each qualifying Laskutapahtuma
        // below.
        List<Kaynti> kaikkiKaynnit = kayntiDao.annaKaikki();
        List<Kaynti> laskutetutKaynnit = new List<Kaynti>();
        List<Lisapalvelu> lisapalvelut = new List<Lisapalvelu>();
        List<PalvelunToimenpide> korvatutToimenpiteet = new List<PalvelunToimenpide>();

        foreach (LahetteenToimenpide lahetteenToimenpide in lahetteenToimenpideDao.annaKaikki())
        {
            if (lahetteenToimenpide.Lahete_id == lahete_id)
                lahetteenToimenpiteet.Add(lahetteenToimenpide);
        }

        // A Kaynti counts as billed when a Laskutapahtuma of Tyyppi 1 with a nonzero Lasku_id
        // carries its id as Tapahtuma_id; a Kaynti matched by two such events is added twice.
        foreach (Laskutapahtuma laskutapahtuma in laskutapahtumaDao.annaKaikki())
        {
            if (laskutapahtuma.Tyyppi == 1 && laskutapahtuma.Lasku_id != 0)
            {
                foreach (Kaynti kaynti in kaikkiKaynnit)
                {
                    if (laskutapahtuma.Tapahtuma_id == kaynti.Kaynti_id)
                        laskutetutKaynnit.Add(kaynti);
                }
            }
        }

        // Keeps Lisapalvelu rows of Tapahtuma_tyyppi 1 whose Tapahtuma_id is a billed Kaynti.
        foreach (Lisapalvelu lisapalvelu in lisapalveluDao.annaKaikki())
        {
            foreach (Kaynti kaynti in laskutetutKaynnit)
            {
                if (lisapalvelu.Tapahtuma_tyyppi == 1 && lisapalvelu.Tapahtuma_id == kaynti.Kaynti_id)
                    lisapalvelut.Add(lisapalvelu);
            }
        }

        // Each PalvelunToimenpide is added at most once: loytyi ends the scan at the first match,
        // so duplicates in the billed lists do not double its Korvaus.
        foreach (PalvelunToimenpide palvelunToimenpide in palvelunToimenpideDao.annaKaikki())
        {
            bool loytyi = false;
            foreach (LahetteenToimenpide lahetteenToimenpide in lahetteenToimenpiteet)
            {
                if (palvelunToimenpide.LahetteenToimenpide_id == lahetteenToimenpide.Id)
                {
                    // A nonzero Kaynti_id settles the case alone; the Lisapalvelu branch is tried
                    // only when Kaynti_id is 0.
                    if (palvelunToimenpide.Kaynti_id != 0)
                    {
                        foreach (Kaynti kaynti in laskutetutKaynnit)
                        {
                            if (kaynti.Kaynti_id == palvelunToimenpide.Kaynti_id)
                            {
                                korvatutToimenpiteet.Add(palvelunToimenpide);
                                loytyi = true;
                                break;
                            }
                        }
                    }
                    else if (palvelunToimenpide.Lisapalvelu_id != 0)
                    {
                        foreach (Lisapalvelu lisapalvelu in lisapalvelut)
                        {
                            if (lisapalvelu.Lisapalvelu_id == palvelunToimenpide.Lisapalvelu_id)
                            {
                                korvatutToimenpiteet.Add(palvelunToimenpide);
                                loytyi = true;
                                break;
                            }
                        }
                    }
                }
                if (loytyi)
                    break;
            }
        }

        decimal korvauksetYhteensa = new decimal(0);
        foreach (PalvelunToimenpide palvelunToimenpide in korvatutToimenpiteet)
            korvauksetYhteensa += Convert.ToDecimal(palvelunToimenpide.Korvaus);

        // Example: Omavastuu 50 with Korvaus 20 and 15 gives 15; Korvaus totalling 60 gives -10,
        // which is clamped to 0 below.
        decimal maksamaton = (decimal)laheteDao.annaIdlla(lahete_id).Omavastuu - korvauksetYhteensa;
        if (maksamaton < new decimal(0))
            maksamaton = new decimal(0);
        return maksamaton;
    }

    /// <summary>
    /// Sums unpaid Omavastuu over distinct Lahete rows, so procedures under Lahete 5, 5 and 8 give
    /// the result for 5 plus the result for 8.
    /// </summary>
    public decimal annaMaksamatonOmavastuu(List<PalvelunToimenpide> pTpiteet)
    {
        List<int> lahete_idt = new List<int>();
        decimal summa = new decimal(0);
        ConsignmentProcedureDao lahetteenToimenpideDao = new ConsignmentProcedureDao();
        foreach (PalvelunToimenpide palvelunToimenpide in pTpiteet)
        {
            // Each procedure is resolved to its LahetteenToimenpide by id to reach the owning
            // Lahete_id.
            LahetteenToimenpide lahetteenToimenpide = lahetteenToimenpideDao.annaIdlla(palvelunToimenpide.LahetteenToimenpide_id);
            if (!lahete_idt.Contains(lahetteenToimenpide.Lahete_id))
                lahete_idt.Add(lahetteenToimenpide.Lahete_id);
        }
        foreach (int lahete_id in lahete_idt)
            summa += annaMaksamatonOmavastuu(lahete_id);
        return summa;
    }

    public LahetteDAO() { }

    private static log4net.ILog log = log4net.LogManager.GetLogger(((System.Type)(typeof(LahetteDAO))));
}
