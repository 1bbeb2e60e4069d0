/*
 * Reads Maksuhuomautus rows for one Lasku_id from SQLite through SqliteTableAccess, converting the
 * DataTable with AppHelpers; a null or empty select result gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using log4net;
using NHibernate;
using System.Data;
using asiakashallinta;

public class MaksuhuomautusLokaaliDAO : GeneerinenLokaaliDAO<Maksuhuomautus>, IMaksuhuomautusDAO
{
    public List<Maksuhuomautus> annaLaskulla(int lasku_id)
    {
        SqliteTableAccess Db = new SqliteTableAccess(typeof(Maksuhuomautus));
        // For lasku_id 42 the filter text is Lasku_id = 42.
        string ehto = "Lasku_id = " + lasku_id;
        DataTable ryhma = Db.Select(ehto);
        List<Maksuhuomautus> maksuhuomautuslista = new List<Maksuhuomautus>();
        if (ryhma == null) return maksuhuomautuslista;
        if (ryhma.Rows.Count == 0) return maksuhuomautuslista;
        return AppHelpers.dataTableMaksuhuomautuslistaksi(ryhma);
    }

    public MaksuhuomautusLokaaliDAO() { }
}
