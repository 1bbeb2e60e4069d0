using System;
using System.Collections.Generic;

namespace asiakashallinta
{
    /// <summary>
    /// Tämä rajapinta kertoo miltä näyttää generysten daoluokkien interface
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IGeneerinenDAO<T> where T : Tietotyyppi, new()
    {
        /// <summary>
        /// Saves one object and returns its id.
        /// </summary>
        int tallenna(T olio);
        void tallenna(IList<T> lista);
        void paivita(T olio);
        List<T> annaKaikki();
        List<T> annaKaikki(bool poistetut);
        T annaIdlla(int id);
        /// <summary>
        /// Hakee olion riippuvuudelle id. 
        /// </summary>
        /// <param name="tyyppi"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        List<T> annaRiippuvuudella(Type tyyppi, int id);
        List<T> annaRiippuvuudella(Type tyyppi, List<int> lista);
        /// <summary>
        /// The sync buffer passes a cutoff far in the future here to get the rows waiting for
        /// upload.
        /// </summary>
        List<T> haeUudemmat(DateTime timestamp);

        /// <summary>
        /// Hakee oliot id-listan perusteella
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        List<T> annaIdListalla(List<int> lista);

        /// <summary>
        /// Palauttaa rivien määrän kannassa
        /// </summary>
        /// <param name="poistetut">Näytetäänkö poistetut oliot (true) vai ei (false) </param>
        /// <returns></returns>
        int Kappalemaara(bool poistetut); 

        /// <summary>
        /// Funktio jonka avulla voi itse kirjoittaa where-lauseen ja parametrit siihen
        /// </summary>
        /// <param name="where_lause">Where-lause</param>
        /// <param name="parametrit">Parametrit muodossa {{avain, arvo}}</param>
        /// <returns></returns>
        List<T> haeEhdoilla(string where_lause, object[,] parametrit);
    }
}
