using System.Collections.Generic;

namespace asiakashallinta
{
    /// <summary>
    /// Laskutuspalveluiden yleisinterface
    /// </summary>
    public interface ILaskutuspalvelu
    {
        /// <summary>
        /// Lähetä lasku laskutuspalveluun
        /// </summary>
        /// <param name="lasku">Lähetettävä lasku</param>
        /// <param name="tapahtumat">Laskuun liittyvät rivit</param>
        /// <param name="maksaja">Asiakas joka maksaa laskun</param>
        /// <returns>Onnistuiko lähetys?</returns>
        bool lahetaLasku(Lasku lasku, List<Laskutapahtuma> tapahtumat, Asiakas maksaja);
    }
}
