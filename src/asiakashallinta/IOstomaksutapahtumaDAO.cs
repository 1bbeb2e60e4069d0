using System.Collections.Generic;

namespace asiakashallinta
{
    /// <summary>
    /// Payment entries for purchase invoices.
    /// </summary>
    public interface IOstomaksutapahtumaDAO : IGeneerinenDAO<Ostomaksutapahtuma>
    {
        /// <summary>
        /// Hakee tietylle laskujoukolle kuuluvat tapahtumat
        /// </summary>
        /// <param name="laskut">Haettavien tapahtumien laskut</param>
        /// <returns>Löytyneet tapahtumat</returns>
        List<Ostomaksutapahtuma> haeOstolaskuilla(List<Ostolasku> laskut);
    }
}
