/*
 * Two DAOs for AsiakkaanLisatiedotAvain behind IAsiakkaanLisatiedotAvainDAO, one built on
 * GeneerinenLokaaliDAO and one on GeneerinenDAO. Neither adds queries of its own, so callers pick
 * the store by picking the class; each declares only a static logger.
 */
using System;
using NHibernate;
using NHibernate.Linq;

namespace asiakashallinta
{
    public class AsiakkaanLisatiedotAvainLokaaliDAO : GeneerinenLokaaliDAO<AsiakkaanLisatiedotAvain>, IAsiakkaanLisatiedotAvainDAO
    {
        public AsiakkaanLisatiedotAvainLokaaliDAO() { }

        private static log4net.ILog log = log4net.LogManager.GetLogger(((System.Type)(typeof(AsiakkaanLisatiedotAvainLokaaliDAO))));
    }

    public class AsiakkaanLisatiedotAvainDAO : GeneerinenDAO<AsiakkaanLisatiedotAvain>, IAsiakkaanLisatiedotAvainDAO
    {
        public AsiakkaanLisatiedotAvainDAO() { }

        private static log4net.ILog log = log4net.LogManager.GetLogger(((System.Type)(typeof(AsiakkaanLisatiedotAvainDAO))));
    }
}
