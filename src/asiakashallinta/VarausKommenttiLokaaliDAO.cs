/*
 * Local SQLite version of the VarausKommentti date-range lookup, which returns an empty list when
 * the select gives no rows.
 */
using System.Collections.Generic;
using System;
using System.Data;

namespace asiakashallinta
{
	public class VarausKommenttiLokaaliDAO : GeneerinenLokaaliDAO<VarausKommentti>, IVarausKommenttiDAO
	{
		public List<VarausKommentti> haeValilta(DateTime alku, DateTime loppu) {
		    SqliteTableAccess db = new SqliteTableAccess(typeof(VarausKommentti));
		    // Uses the same half-open range as the NHibernate version; the dates are written in
		    // the "s" format and compared with Paivamaara as text.
		    DataTable tiedot = db.Select("Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara < '" + loppu.ToString("s") + "'");
		    List<VarausKommentti> lista = new List<VarausKommentti>();
		    if (tiedot == null)
		        return lista;
		    if (tiedot.Rows.Count == 0)
		        return lista;
		    return AppHelpers.dataTableVarausKommenttiListaksi(tiedot);
		}
	}
}
