using asiakashallinta;
using NHibernate;

/// <summary>
/// DAO-luokka palveluiden hallintaan
/// </summary>
public class LocalServiceDao : GeneerinenLokaaliDAO<Palvelu>, IServiceDao, IGeneerinenDAO<Palvelu>
{
    
}
