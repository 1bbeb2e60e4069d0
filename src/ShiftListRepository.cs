/*
 * Binds Tyovuorolista to GeneerinenDAO under IShiftListDao and adds only a logger.
 */
using NHibernate;
using log4net;
using asiakashallinta;

public class ShiftListRepository : GeneerinenDAO<Tyovuorolista>, IShiftListDao
{
    private static ILog log = LogManager.GetLogger(typeof(ShiftListRepository));
}
