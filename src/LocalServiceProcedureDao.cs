using System.Collections.Generic;
using System.Data;
using asiakashallinta;

/// <summary>
/// Local version of the service-procedure data access.
/// </summary>
public class LocalServiceProcedureDao : GeneerinenLokaaliDAO<PalvelunToimenpide>, IPalvelunToimenpideDAO, IGeneerinenDAO<PalvelunToimenpide> {

    /// <summary>
    /// Antaa lähetteen toimenpiteen, johon palvelun toimenpide viittaa
    /// </summary>
    /// <param name="pTpide">Palvelun toimenpide</param>
    /// <returns>Lähetteen toimenpide</returns>
    public LahetteenToimenpide annaLahetteenToimenpidePalvelunToimenpiteenPerusteella(PalvelunToimenpide pTpide) {
        // The lookup stays in the local database because the local referral-procedure data access
        // is used here.
        LocalConsignmentProcedureDao dao = new LocalConsignmentProcedureDao();
        return dao.annaIdlla(pTpide.LahetteenToimenpide_id);
    }

    /// <summary>
    /// Antaa asiakkaan käyntien ja niiden lisäpalveluiden palvelun toimenpiteet
    /// </summary>
    /// <param name="asiakas_id">Asiakkaan id</param>
    /// <returns>Lista palvelun toimenpiteistä</returns>
    public List<PalvelunToimenpide> annaAsiakkaanPalvelunToimenpiteet(int asiakas_id) {
        // All additional services and all service procedures are loaded once and then matched in
        // memory for each visit.
        List<Kaynti> kaynnit = new List<Kaynti>(SessionManager.annaKayntiDAO().haeAsiakkaalla(asiakas_id));
        List<Lisapalvelu> lisapalvelut = new List<Lisapalvelu>(((IGeneerinenDAO<Lisapalvelu>)SessionManager.annaLisapalveluDAO()).annaKaikki());
        List<PalvelunToimenpide> toimenpiteet = new List<PalvelunToimenpide>(annaKaikki());
        List<PalvelunToimenpide> asiakkaanToimenpiteet = new List<PalvelunToimenpide>();
        foreach (Kaynti kaynti in kaynnit) {
            foreach (Lisapalvelu lisapalvelu in lisapalvelut) {
                // An additional service with Tapahtuma_id 0 is not tied to any visit and is
                // skipped. As in the SQL query below, only Tapahtuma_tyyppi 1 is matched here.
                if (lisapalvelu.Tapahtuma_id != 0 && lisapalvelu.Tapahtuma_tyyppi == 1 && lisapalvelu.Tapahtuma_id == kaynti.Kaynti_id) {
                    // Procedures of additional services come first for each visit, followed by the
                    // visit's own procedures.
                    foreach (PalvelunToimenpide toimenpide in toimenpiteet)
                        if (toimenpide.Lisapalvelu_id == lisapalvelu.Lisapalvelu_id && toimenpide.Poistettu == 0)
                            asiakkaanToimenpiteet.Add(toimenpide);
                }
            }
            // A procedure that has both Kaynti_id and Lisapalvelu_id matching the same visit is
            // added twice.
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
        SqliteTableAccess yDAO = new SqliteTableAccess(typeof(PalvelunToimenpide));
        // Returns the visit's own procedures plus those of its additional services where
        // Tapahtuma_tyyppi = 1. Soft-deleted procedures and services are excluded. The table name
        // is resolved at run time.
        string ehto = "Poistettu != 1 and (Kaynti_id = " + kaynti_id +
            " or Lisapalvelu_id in (select lp.Lisapalvelu_id from " + SessionManager.annaTaulu(typeof(Lisapalvelu)).TableName +
            " as lp where lp.Poistettu != 1 and lp.Tapahtuma_tyyppi = 1 and lp.Tapahtuma_id = " + kaynti_id + "))";
        DataTable taulu = yDAO.Select(ehto);
        List<PalvelunToimenpide> lista = new List<PalvelunToimenpide>();
        // A null or empty result gives an empty list.
        if (taulu == null) return lista;
        if (taulu.Rows.Count == 0) return lista;
        return AppHelpers.ToPalvelunToimenpideList(taulu);
    }
}
