/*
 * Works with LahetteenToimenpide records through the GeneerinenLokaaliDAO base. The customer and
 * delete methods load all records with annaKaikki and filter in memory, saving deletions through
 * paivita one by one. annaLahetteella passes a condition string to SqliteTableAccess.Select and
 * converts the rows with AppHelpers, returning an empty list when no table or no rows come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using System.Data;
using asiakashallinta;

public class LocalConsignmentProcedureDao : GeneerinenLokaaliDAO<LahetteenToimenpide>, ILahetteenToimenpideDAO, IGeneerinenDAO<LahetteenToimenpide> {


    /// <summary>
    /// Antaa annetun asiakkaan ne lähetteen toimenpiteet, joiden lähetteen päiväys +
    /// lähetteen voimassaoloaika (kk) >= tämänhetkinen päivämäärä 
    /// </summary>
    /// <param name="asiakas_id"></param>
    /// <returns></returns>
    public List<LahetteenToimenpide> annaAsiakkaanLahetteenToimenpiteet(int asiakas_id) {
        ILahetteDAO dao = SessionManager.annaLahetteDAO();
        List<LahetteenToimenpide> toimenpiteet = annaKaikki();
        List<LahetteenToimenpide> asiakkaanToimenpiteet = new List<LahetteenToimenpide>();
        List<Lahete> laheteet = new List<Lahete>(dao.haeAsiakkaanLahetteet(asiakas_id));
        foreach(LahetteenToimenpide toimenpide in toimenpiteet)
            foreach (Lahete lahete in laheteet) {
                // Only the date part of Paivamaara is kept, so the Lahete stays valid until the
                // start of the day ValidityPeriod months later, measured against the current time.
                DateTime paivamaara = new DateTime(lahete.Paivamaara.Year, lahete.Paivamaara.Month, lahete.Paivamaara.Day);
                paivamaara = paivamaara.AddMonths(AppSettings.ValidityPeriod);

                if (paivamaara.CompareTo(DateTime.Now) >= 0)
                    if (toimenpide.Lahete_id == lahete.Lahete_id &&
                            toimenpide.Poistettu == 0 &&
                            lahete.Poistettu == 0                                )
                        asiakkaanToimenpiteet.Add(toimenpide);
            }
        
        return asiakkaanToimenpiteet;
    }

    /// <summary>
    /// Poistaa kaikki annetun lähetteen toimenpiteet 
    /// </summary>
    /// <param name="lahete_id">Lähetteen id</param>
    public void poistaKaikkiAnnetunLahetteenToimenpiteet(int lahete_id) {
        // Each matching record is soft-deleted with its own paivita call, whatever its current
        // Poistettu value.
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
        SqliteTableAccess yDAO = new SqliteTableAccess(typeof(LahetteenToimenpide));
        // This condition does not exclude deleted rows.
        string ehto = "Lahete_id = " + lahete_id;
        DataTable taulu = yDAO.Select(ehto);
        List<LahetteenToimenpide> lista = new List<LahetteenToimenpide>();
        // Both the null case and the zero-row case yield a fresh empty list without calling the
        // converter.
        if (taulu == null) return lista;
        if (taulu.Rows.Count == 0) return lista;
        lista = AppHelpers.dataTableLahetteenToimenpidelistaksi(taulu);
        return lista;
    }

}
