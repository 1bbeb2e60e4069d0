/*
 * Exposes GeneerinenDAO data access for Varasto through StockDao, plus a logger.
 */
using NHibernate;
using NHibernate.Criterion;
using asiakashallinta;
using log4net;

public class VarastoDao : GeneerinenDAO<Varasto>, StockDao
{
    private static readonly ILog log = LogManager.GetLogger(typeof(VarastoDao));
}
