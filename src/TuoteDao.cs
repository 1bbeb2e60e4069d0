/*
 * Inherits all data access for Tuote from GeneerinenDAO and adds only a class logger.
 */
using NHibernate;
using NHibernate.Criterion;
using asiakashallinta;
using log4net;

/**
 * Tuotteet-luokan DAO-toteutus
 **/
public class TuoteDao : GeneerinenDAO<Tuote>, ITuoteDao
{
    private static readonly ILog log = LogManager.GetLogger(typeof(TuoteDao));
}
