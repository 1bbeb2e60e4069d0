/*
 * Produces daily sales totals for stock transactions. It builds one SQLite query as text with
 * placeholder table names, appends optional filters, runs it, and turns each result row into an
 * ApuLuokka. A filter whose argument is 0 or null is left out. Placeholders are swapped for real
 * table names only after every filter has been appended.
 */
using System;
using System.Data;
using System.Collections.Generic;
using log4net;
using asiakashallinta;

public class StockTransactionRepository : asiakashallinta.GeneerinenLokaaliDAO<asiakashallinta.Varastotapahtuma>, IVarastotapahtumaDAO, asiakashallinta.IGeneerinenDAO<asiakashallinta.Varastotapahtuma>
{

    #region Tilastot

    /// <summary>
    /// Each returned item holds a day, the number of matching transactions and their summed price.
    /// A day with no matching rows gets no item.
    /// </summary>
    public List<ApuLuokka> myyntiTilastot(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id,
        int tuote_id, int asiakasryhma_id, Asiakas asiakas)
    {
        string query =
            "SELECT DATE(vt.paivamaara) AS pvm, " +
            "SUM(vt.hinta + IFNULL(TAULU_LTAPAHTUMAT.hinta - vt.hinta, 0)) AS yhteensa, " +
            "COUNT(vt.varastotapa_id) AS kpl " +
            "FROM TAULU_VT AS vt " +
            "LEFT JOIN TAULU_LTAPAHTUMAT ON (" +
            "vt.varastotapa_id = TAULU_LTAPAHTUMAT.tapahtuma_id " +
            "AND TAULU_LTAPAHTUMAT.tyyppi = 2 " +
            "AND TAULU_LTAPAHTUMAT.poistettu != 1) " +
            "WHERE vt.poistettu != 1 AND vt.muutos < 0 " +
            "AND DATE(vt.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\"" +
            " AND DATE(vt.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"" +
            " AND vt.varastotapa_id NOT IN (SELECT vt2.vastakirjaus_id FROM TAULU_VT AS vt2 WHERE vt.varastotapa_id = vt2.vastakirjaus_id AND vt2.poistettu != 1)";

        if (toimipiste_id != 0) {
            query += " AND vt.toimipiste_id = " + toimipiste_id;
        }
        if (tyontekija_id != 0) {
            query += " AND vt.tyontekija_id = " + tyontekija_id;
        }
        if (tuote_id != 0) {
            query += " AND vt.tuote_id = " + tuote_id;
        }
        if (asiakasryhma_id != 0) {
            query += " AND vt.asiakas_id IN " +
            "(SELECT asiakas_id FROM TAULU_ASIAKKAAT " +
            "WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }
        if (asiakas != null) {
            query += " AND vt.asiakas_id = " + asiakas.Asiakas_id;
        }

        query += " GROUP BY pvm ORDER BY pvm";

        // Must run after the filters above, because the customer-group subquery also uses a
        // placeholder.
        query = query.Replace("TAULU_VT", SessionManager.annaTaulu(typeof(Varastotapahtuma)).TableName);
        query = query.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        query = query.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);

        List<ApuLuokka> apu = new List<ApuLuokka>();

        try
        {
            SqliteTableAccess t = new SqliteTableAccess(typeof(Varastotapahtuma));
            
            DataTable ret = t.QueryTable(query);
            foreach (DataRow r in ret.Rows)
            {
                DateTime pvm = Convert.ToDateTime(r[0]);
                double yhteensa = Convert.ToDouble(r[1]);
                int kpl = Convert.ToInt32(r[2]);

                apu.Add(new ApuLuokka(kpl, "", yhteensa, pvm));
            }
        }
        catch (Exception e) {
            throw e;
        }

        return apu;
    }
	
    #endregion

}
