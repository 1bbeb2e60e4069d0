/*
 * Adds no queries to the generic Palvelutyyppi DAO; it declares only a logger.
 */
using log4net;
using NHibernate;
using asiakashallinta;

public class PalvelutyyppiDAO : GeneerinenDAO<Palvelutyyppi>, IPalvelutyyppiDAO
{
    //loggeri
    private static readonly ILog log = LogManager.GetLogger(typeof(PalvelutyyppiDAO));

}
