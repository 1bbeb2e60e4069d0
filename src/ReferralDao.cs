/*
 * Reads a customer's referrals (Lahete) and works out how much of a referral's deductible
 * (Omavastuu) is still unbilled. The per-referral calculation takes procedures, invoice
 * transactions, visits, addons and service procedures from the other DAOs and joins them in
 * memory. A service procedure counts as billed when its visit, or the visit of its addon, has a
 * transaction with a nonzero Lasku_id. The list overload maps procedures to their distinct
 * referrals and sums the per-referral results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;
using asiakashallinta;

public class ReferralDao : GeneerinenLokaaliDAO<Lahete>, ILahetteDAO
{
    /// <summary>
    /// Palauttaa kaikki tietyn asiakkaan lähetteet.
    /// </summary>
    /// <param name="asiakas_id">Asiakas.</param>
    /// <returns>Asiakkaan lähetteet.</returns>
    public List<Lahete> haeAsiakkaanLahetteet(int asiakas_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Lahete));
        // Keeps only this customer's rows that are not marked deleted. A null table from Select
        // gives an empty list, not null.
        DataTable dt = AG.Select("Asiakas_id=" + asiakas_id + " and Poistettu=0");
        List<Lahete> palautettava = new List<Lahete>();
        if (dt == null)
        {
            return palautettava;
        }
        foreach (DataRow row in dt.Rows)
        {
            palautettava.Add(new Lahete(row));
        }

        return palautettava;
    }

    /// <summary>
    /// Hakee laskuttamatta oleva omavastuun.
    /// </summary>
    /// <param name="lahete_id">Laheten ID.</param>
    /// <returns>Maksamattoman omavastuun määrän.</returns>
    public decimal annaMaksamatonOmavastuu(int lahete_id)
    {
        // Every DAO is created anew on each call, and leDao is used only to read the referral at
        // the end. All filtering below runs in memory over what annaKaikki returns.
        LocalConsignmentProcedureDao lDao = new LocalConsignmentProcedureDao();
        TransactionDao lsDao = new TransactionDao();
        VisitRepository kDao = new VisitRepository();
        ServiceAddonDao liDao = new ServiceAddonDao();
        LocalServiceProcedureDao pDao = new LocalServiceProcedureDao();
        ReferralDao leDao = new ReferralDao();

        List<LahetteenToimenpide> toimenpiteet = new List<LahetteenToimenpide>();
        List<Kaynti> kaynnit = kDao.annaKaikki();
        List<Kaynti> kaynnitMaksettu = new List<Kaynti>();
        List<Lisapalvelu> lpit = new List<Lisapalvelu>();
        List<PalvelunToimenpide> pTpiteet = new List<PalvelunToimenpide>();

        // Keraa toimenpiteet talta laheteelta.
        foreach (LahetteenToimenpide lT in lDao.annaKaikki())
        {
            if (lT.Lahete_id == lahete_id)
            {
                toimenpiteet.Add(lT);
            }
        }

        // Keraa listalle kaynnit, joilta loytyy jo laskuja.
        foreach (Laskutapahtuma LT in lsDao.annaKaikki())
        {
            // A visit counts as paid when a visit-type transaction points at it through
            // Tapahtuma_id and already carries a Lasku_id. A Lasku_id of 0 means the transaction
            // is not yet on an invoice. A visit with several such transactions is added once per
            // transaction, so kaynnitMaksettu can hold duplicates.
            if (LT.Tyyppi == (int)ELaskuRyhma.KAYNTI && LT.Lasku_id != 0)
            {
                foreach (Kaynti K in kaynnit)
                {
                    if (LT.Tapahtuma_id == K.Kaynti_id)
                    {
                        kaynnitMaksettu.Add(K);
                    }
                }
            }
        }

        // Keraa lisapalvelut, jotka kuuluvat maksetulle kaynnille.
        foreach (Lisapalvelu lp in liDao.annaKaikki())
        {
            foreach (Kaynti K in kaynnitMaksettu)
            {
                // Keeps addons whose visit is paid. A duplicated visit repeats the addon in lpit,
                // which is only used for lookups.
                if (lp.Tapahtuma_tyyppi == (int)ELaskuRyhma.KAYNTI && lp.Tapahtuma_id == K.Kaynti_id)
                {
                    lpit.Add(lp);
                }
            }
        }

        //Keraa PalvelunToimenpiteet, jotka kuuluvat laheteen ja joiden kaynteja on jo laskutettu.
        foreach (PalvelunToimenpide pT in pDao.annaKaikki())
        {
            bool loytyi = false;
            foreach (LahetteenToimenpide lT in toimenpiteet)
            {
                if (pT.LahetteenToimenpide_id == lT.Id)
                {
                    // A nonzero Kaynti_id decides the case on its own. Only a procedure with no
                    // visit is checked through an addon whose visit was paid.
                    if (pT.Kaynti_id != 0)
                    {
                        foreach (Kaynti K in kaynnitMaksettu)
                        {
                            if (K.Kaynti_id == pT.Kaynti_id)
                            {
                                pTpiteet.Add(pT);
                                loytyi = true;
                                break;
                            }
                        }
                    }
                    else if (pT.Lisapalvelu_id != 0)
                    {
                        foreach (Lisapalvelu lp in lpit)
                        {
                            if (lp.Lisapalvelu_id == pT.Lisapalvelu_id)
                            {
                                pTpiteet.Add(pT);
                                loytyi = true;
                                break;
                            }
                        }
                    }
                }
                // After a match the loop over toimenpiteet also stops. Each service procedure is
                // therefore added at most once, and its Korvaus counts once even when visits or
                // addons repeat.
                if (loytyi)
                {
                    break;
                }
            }
        }

        // Vahennetaan omavastuusta jo laskutetut korvaukset, omavastuu ei mene pakkaselle.
        decimal laskutettu = new decimal();
        foreach (PalvelunToimenpide pT in pTpiteet)
        {
            // Korvaus is converted so that the sum and the subtraction below stay in decimal.
            laskutettu += Convert.ToDecimal(pT.Korvaus);
        }

        // Example: Omavastuu 100 with billed Korvaus 30 and 20 leaves 50. With 70 and 50 the
        // result of -20 is clamped to 0.
        decimal palautettava = (decimal)leDao.annaIdlla(lahete_id).Omavastuu - laskutettu;
        if (palautettava < 0)
        {
            palautettava = 0;
        }
        return palautettava;
    }

    /// <summary>
    /// Hakee PalvelunToimenpiteessä olevien toimenpiteiden omavastuut.
    /// </summary>
    /// <param name="pTpiteet">Lista toimenpiteitä.</param>
    /// <returns>Maksamattoman omavastuun määrän.</returns>
    public decimal annaMaksamatonOmavastuu(List<PalvelunToimenpide> pTpiteet)
    {
        // Collects distinct referral ids so that a referral shared by several procedures is
        // evaluated only once. For example, procedures on referrals 5, 5 and 8 give
        // annaMaksamatonOmavastuu(5) + annaMaksamatonOmavastuu(8). An empty list returns 0.
        List<int> lahetteet = new List<int>();
        decimal omavastuu = new decimal();
        LocalConsignmentProcedureDao lDao = new LocalConsignmentProcedureDao();
        foreach (PalvelunToimenpide pT in pTpiteet)
        {
            LahetteenToimenpide lT = lDao.annaIdlla(pT.LahetteenToimenpide_id);
            if (!lahetteet.Contains(lT.Lahete_id))
            {
                lahetteet.Add(lT.Lahete_id);
            }
        }
        foreach (int i in lahetteet)
        {
            omavastuu += annaMaksamatonOmavastuu(i);
        }
        return omavastuu;
    }
}
