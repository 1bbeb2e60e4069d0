/*
 * Exposes GeneerinenLokaaliDAO data access for Varasto through the StockDao interface.
 */
using NHibernate;
using asiakashallinta;

public class VarastoLocalDao : GeneerinenLokaaliDAO<Varasto>, StockDao
{
}
