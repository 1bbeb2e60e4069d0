using System;
using System.Collections.Generic;

namespace asiakashallinta
{
    /// <summary>
    /// Purchase invoices; searches take a keyword and can be limited by date.
    /// </summary>
    public interface IOstolaskuDAO : IGeneerinenDAO<Ostolasku>
    {
        /// <summary>
        /// Hae tietyltä ajanjaksolta olevat ostolaskut
        /// </summary>
        /// <param name="haku">Hakuehdot</param>
        /// <param name="alku">Alkupäivämäärä</param>
        /// <param name="loppu">Loppuajankohta</param>
        /// <param name="erapaiva">Etsitäänkö laskun päivämäärän vai eräpäivän mukaan</param>
        /// <returns>Löytyneet laskut</returns>
        List<Ostolasku> annaValilta(string haku, DateTime alku, DateTime loppu, bool erapaiva);
        /// <summary>
        /// Hakee hakusanalla ostolaskut
        /// </summary>
        /// <param name="haku">Hakusana</param>
        /// <returns>Löytyneet laskut</returns>
        List<Ostolasku> haeHakusanalla(string haku);
    }
}
