using System.Collections.Generic;
using System.Linq;
using System.Data;
using asiakashallinta;

/// <summary>
/// Statement storage; everything except the per-customer search comes from the generic local DAO.
/// </summary>
public class StatementDao2 : GeneerinenLokaaliDAO<Lausunto>, ILausuntoDAO
{
    /**
     * Palauttaa yhden asiakkaan kaikki lausunnot.
     * Jos haku onnistuu palauttaa listan lausunnoita, muuten palauttaa tyhjän listan.
     *  
     * @param asiakas_id	Asiakkaan id
     * @return				Asiakkaan kaikki lausunnot tai jos epäonnistuu niin tyhjä lista
     */
    public List<Lausunto> haeAsiakkaanLausunnot(int asiakas_id)
    {
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Lausunto));
        // Rows marked deleted are left out.
        DataTable dt = ltw.Select("Asiakas_id=" + asiakas_id + " and Poistettu=0");

        List<Lausunto> palautuslista = new List<Lausunto>();
        if (dt == null)
            return palautuslista;

        // Unlike the other DAOs, an empty result is not checked separately; the loop just yields
        // an empty list.
        foreach (DataRow row in dt.Rows)
        {
            palautuslista.Add(new Lausunto(row));
        }
        return palautuslista;
    }
}
