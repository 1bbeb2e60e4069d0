/*
 * Holds process-wide static state: three data-access objects and four shared lists, and
 * nollaaKaikki clears them all at once.
 */
using System.Collections.Generic;

namespace asiakashallinta
{
    public class Staattiset
    {
        private static ReservationDao _varausLokaaliDao = null;
        public static ReservationDao varausLokaaliDao
        {
            get
            {
                // While nothing is assigned, each read builds a new ReservationDao and does not
                // store it, so callers share one instance only after the setter is used.
                if (_varausLokaaliDao == null)
                    return new ReservationDao();
                else
                    return _varausLokaaliDao;
            }
            set { _varausLokaaliDao = value; }
        }

        private static VisitRepository _kayntiLokaaliDao = null;
        public static VisitRepository kayntiLokaaliDao
        {
            get
            {
                // Follows the same rule: while unset, each read returns a fresh VisitRepository.
                if (_kayntiLokaaliDao == null)
                    return new VisitRepository();
                else
                    return _kayntiLokaaliDao;
            }
            set { _kayntiLokaaliDao = value; }
        }

        private static StockTransactionRepository _varastotapaLokaaliDao = null;
        public static StockTransactionRepository varastotapaLokaaliDao
        {
            get
            {
                if (_varastotapaLokaaliDao == null)
                    return new StockTransactionRepository();
                else
                    return _varastotapaLokaaliDao;
            }
            set { _varastotapaLokaaliDao = value; }
        }

        /// <summary>
        /// These lists are null until some caller assigns them.
        /// </summary>
        public static List<Asiakas> asiakasLista = null;
        public static List<Varaus> varausLista = null;
        public static List<Kaynti> kayntiLista = null;
        public static List<Varastotapahtuma> varastotapahtumaLista = null;

        /// <summary>
        /// Resets the stored data-access objects and the lists to null. After this the getters
        /// again return a new instance on each read.
        /// </summary>
        public static void nollaaKaikki()
        {
            _varausLokaaliDao = null;
            _kayntiLokaaliDao = null;
            _varastotapaLokaaliDao = null;
            asiakasLista = null;
            varausLista = null;
            kayntiLista = null;
            varastotapahtumaLista = null;
        }
    }
}
