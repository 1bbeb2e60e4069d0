/*
 * Binds GeneerinenLokaaliDAO to Palvelutyyppi under IPalvelutyyppiDAO, adding no members.
 */
using NHibernate;
using NHibernate.Linq;
using asiakashallinta;

public class PalvelutyyppiLokaaliDAO : GeneerinenLokaaliDAO<Palvelutyyppi>, IPalvelutyyppiDAO
{
    public PalvelutyyppiLokaaliDAO() { }
}
