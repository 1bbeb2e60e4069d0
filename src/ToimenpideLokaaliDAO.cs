/*
 * Binds GeneerinenLokaaliDAO to Toimenpide under IToimenpideDAO, adding no members.
 */
using NHibernate;
using NHibernate.Linq;
using asiakashallinta;

public class ToimenpideLokaaliDAO : GeneerinenLokaaliDAO<Toimenpide>, IToimenpideDAO
{
    public ToimenpideLokaaliDAO() { }
}
