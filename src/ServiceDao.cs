/*
 * Palvelu data access that inherits all its behaviour from GeneerinenDAO and adds only a
 * class-specific log4net logger.
 */
using asiakashallinta;
using NHibernate;

/// <summary>
/// DAO-luokka palveluiden hallintaan
/// </summary>
public class ServiceDao : GeneerinenDAO<Palvelu>, IServiceDao, IGeneerinenDAO<Palvelu>
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ServiceDao));
}
