/*
 * Binds GeneerinenDAO to Toimenpide under IToimenpideDAO, adding no members.
 */
using NHibernate;
using NHibernate.Linq;
using asiakashallinta;

public class ToimenpideDAO : GeneerinenDAO<Toimenpide>, IToimenpideDAO
{
    public ToimenpideDAO() { }
}
