using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace asiakashallinta
{
    /// <summary>
    /// Stores a customer's extra-information values, grouped by the key types in AvainTyypit.
    /// </summary>
    public interface IAsiakkaanLisatiedotArvoDAO : IGeneerinenDAO<AsiakkaanLisatiedotArvo>
    {
        /// <summary>
        /// Hae asiakkaan arvot
        /// </summary>
        /// <param name="asiakas_id"></param>
        /// <returns></returns>
        List<AsiakkaanLisatiedotArvo> annaAsiakkaalla(int asiakas_id);

        /// <summary>
        /// Palauttaa tietyn avainlisätietoluokan arvot
        /// </summary>
        /// <param name="asiakas_id"></param>
        /// <param name="tyyppi"></param>
        /// <returns></returns>
        List<string> haeAsiakkaanArvot(int asiakas_id, AvainTyypit tyyppi);

        List<AsiakkaanLisatiedotArvo> haeHakusanalla(string hakusana, int avain_id);
    }

    /// <summary>
    /// Kind of key an extra-information value belongs to; used to filter a customer's values.
    /// </summary>
    public enum AvainTyypit { Yleinen, Osoite, Puhelin, Fax, Sahkoposti, WwwSivut, ELaskuOsoite, ELaskuValittaja, YhteydenottoPaiva }
}
