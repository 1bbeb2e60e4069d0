/*
 * Local SQLite queries for YleisTarjousRivi: prefix suggestions for selite text, the rows of one
 * YleisTarjous, and the rows of several. Results pass through
 * AppHelpers.dataTableYleisTarjousRivilistaksi, and a null or empty table gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class YleisTarjousRiviLokaaliDAO : GeneerinenLokaaliDAO<YleisTarjousRivi>, IYleisTarjousRiviDAO
    {

        /// <summary>
        /// Returns up to 10 distinct selite values that start with alku, in alphabetical order.
        /// Only rows with poistettu 0 count, and only when their parent also has poistettu 0 and is
        /// dated within the last AppSettings.Lasku_selite_ehdotukset_kk months.
        /// </summary>
        public List<string> haeSeliteEhdotukset(string alku)
        {
            List<string> lista = new List<string>();
            // Quotes in alku are doubled so the prefix stays inside the LIKE literal, and the
            // cutoff date is compared as "s"-formatted text.
            string info = "SELECT DISTINCT tr.selite FROM " +
                SessionManager.annaTaulu(typeof(YleisTarjousRivi)).TableName + " AS tr INNER JOIN " +
                SessionManager.annaTaulu(typeof(YleisTarjous)).TableName + " AS t ON t.id = tr.yleis_tarjous_id WHERE tr.selite LIKE '" +
                 alku.Replace("'", "''") + "%' AND t.poistettu = 0 AND tr.poistettu = 0 AND t.paivamaara >= '" +
                 DateTime.Now.AddMonths(-AppSettings.Lasku_selite_ehdotukset_kk).ToString("s") + "' ORDER BY tr.selite LIMIT 10";
            SqliteTableAccess db = new SqliteTableAccess(typeof(YleisTarjousRivi));
            DataTable ehdotukset = db.QueryTable(info);
            foreach (DataRow rivi in ehdotukset.Rows)
            {
                // Each result row holds only the single selected column, read by index 0.
                lista.Add((string)rivi[0]);
            }
            return lista;
        }

        public List<YleisTarjousRivi> annaTarjouksella(int tarjous_id)
        {
            SqliteTableAccess db = new SqliteTableAccess(typeof(YleisTarjousRivi));
            // Select takes only the condition text, and the int id is concatenated as a plain
            // number.
            DataTable kyselyn_tulos = db.Select("Yleis_tarjous_id = " + tarjous_id);
            List<YleisTarjousRivi> lista = new List<YleisTarjousRivi>();

            if (kyselyn_tulos is null)
            {
                return lista;
            }

            if (kyselyn_tulos.Rows.Count == 0)
            {
                return lista;
            }

            return AppHelpers.dataTableYleisTarjousRivilistaksi(kyselyn_tulos);
        }

        /// <summary>
        /// Metodi hakee kaikki tarjousrivit inputina annetuista tarjouksista.
        /// </summary>
        public List<YleisTarjousRivi> haeTarjouksilla(List<YleisTarjous> lista)
		{
		    // Returning early also avoids sending an empty IN () list.
		    if (lista is null || lista.Count == 0)
		    {
		        return new List<YleisTarjousRivi>();
		    }

		    SqliteTableAccess db = new SqliteTableAccess(typeof(YleisTarjousRivi));
		    string sql = "Yleis_tarjous_id IN (";
		    // Ids are joined with commas, so offers 4, 9 and 12 give "Yleis_tarjous_id IN
		    // (4,9,12)".
		    for (int i = 0, loopTo = lista.Count - 1; i <= loopTo; i++)
		    {
		        sql += lista[i].Id;
		        if (i < lista.Count - 1)
		        {
		            sql += ",";
		        }
		    }
		    sql += ")";
		    DataTable kyselyn_tulos = db.Select(sql);
		    List<YleisTarjousRivi> tulos_lista = new List<YleisTarjousRivi>();
		    if (kyselyn_tulos is null)
		    {
		        return tulos_lista;
		    }
		    if (kyselyn_tulos.Rows.Count == 0)
		    {
		        return tulos_lista;
		    }
		    return AppHelpers.dataTableYleisTarjousRivilistaksi(kyselyn_tulos);
		}
    }
}
