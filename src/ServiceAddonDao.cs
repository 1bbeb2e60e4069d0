/*
 * Looks up the addons (Lisapalvelu) attached to one visit through SqliteTableAccess. It keeps rows
 * whose Tapahtuma_id is the visit, whose Tapahtuma_tyyppi is 1 and that are not marked deleted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;
using asiakashallinta;

public class ServiceAddonDao : GeneerinenLokaaliDAO<Lisapalvelu>, ILisapalveluDAO
{
    /// <summary>
    /// Palauttaa listan lisäpalveluista, jotka on annettu käynnille kaynti_id.
    /// </summary>
    /// <param name="kaynti_id">Käynnin id.</param>
    /// <returns>Käynnin lisäpalvelut.</returns>
    public List<Lisapalvelu> haeKaynnilla(int kaynti_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Lisapalvelu));
        DataTable dt = AG.Select("Tapahtuma_id=" + kaynti_id + " and Poistettu=0 and Tapahtuma_tyyppi=1");
        List<Lisapalvelu> palautettava = new List<Lisapalvelu>();
        if (dt == null)
        {
            return palautettava;
        }
        // A null result and an empty result both return an empty list, so callers never receive
        // null.
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLisapalveluList(dt);
        return palautettava;
    }
}
