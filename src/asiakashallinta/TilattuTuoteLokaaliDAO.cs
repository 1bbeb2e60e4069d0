/*
 * Local SQLite counterpart of the NHibernate TilattuTuote DAO, with the same ITilattuTuoteDAO
 * lookups by order plus prefix suggestions for the lisatieto text. Queries go through
 * SqliteTableAccess. AppHelpers.dataTableTilattuTuotelistaksi turns a result table into objects,
 * and a null or empty table gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class TilattuTuoteLokaaliDAO : GeneerinenLokaaliDAO<TilattuTuote>, ITilattuTuoteDAO
    {

        /// <summary>
        /// Suggests up to 10 distinct lisatieto values that start with alku, in alphabetical order.
        /// Only rows and orders with poistettu 0 count, and only orders dated within
        /// AppSettings.Lasku_selite_ehdotukset_kk months before now.
        /// </summary>
        public List<string> haeSeliteEhdotukset(string alku)
        {
            List<string> lista = new List<string>();
            // Single quotes in alku are doubled so the prefix stays inside the SQL literal: O'B
            // becomes 'O''B%'. The cutoff is written in the "s" format, so it is compared with
            // paivamaara as text, which follows date order when the stored values use the same
            // format.
            string info = "SELECT DISTINCT tr.lisatieto FROM " +
                SessionManager.annaTaulu(typeof(TilattuTuote)).TableName + " AS tr INNER JOIN " +
                SessionManager.annaTaulu(typeof(Tilaus)).TableName + " AS t ON t.id = tr.tilaus_id WHERE tr.lisatieto LIKE '" +
                alku.Replace("'", "''") + "%' AND t.poistettu = 0 AND tr.poistettu = 0 AND t.paivamaara >= '" + 
                DateTime.Now.AddMonths(-AppSettings.Lasku_selite_ehdotukset_kk).ToString("s") + 
                "' ORDER BY tr.lisatieto LIMIT 10";
            SqliteTableAccess db = new SqliteTableAccess(typeof(TilattuTuote));
            DataTable ehdotukset = db.QueryTable(info);
            foreach (DataRow rivi in ehdotukset.Rows)
            {
                // Each result row holds only the one selected column, read by index 0.
                lista.Add((string)rivi[0]);
            }
            return lista;
        }

        public List<TilattuTuote> annaTilauksella(int tilaus_id)
        {
            SqliteTableAccess db = new SqliteTableAccess(typeof(TilattuTuote));
            // Select takes only the condition text, and the int id is concatenated as a plain
            // number.
            DataTable kyselyn_tulos = db.Select("Tilaus_id = " + tilaus_id);
            List<TilattuTuote> lista = new List<TilattuTuote>();

            if (kyselyn_tulos == null)
                return lista;

            if (kyselyn_tulos.Rows.Count == 0)
                return lista;

            return AppHelpers.dataTableTilattuTuotelistaksi(kyselyn_tulos);
        }

        /// <summary>
        /// Metodi hakee kaikki Tilattu tuote rivit inputina annetuista tilauksista.
        /// </summary>
        public List<TilattuTuote> haeTilauksilla(List<Tilaus> lista)
        {
            if (lista == null || lista.Count == 0)
                return new List<TilattuTuote>();

            SqliteTableAccess db = new SqliteTableAccess(typeof(TilattuTuote));

            // The list is built like the NHibernate version: ids 3 and 7 give "Tilaus_id IN
            // (3,7)".
            string sql = "Tilaus_id IN (";
            for (int i = 0; i < lista.Count; i++)
            {
                sql += lista[i].Id;
                if (i < lista.Count - 1)
                    sql += ",";
            }
            sql += ")";

            DataTable kyselyn_tulos = db.Select(sql);
            List<TilattuTuote> tulos_lista = new List<TilattuTuote>();

            if (kyselyn_tulos == null)
                return tulos_lista;

            if (kyselyn_tulos.Rows.Count == 0)
                return tulos_lista;

            return AppHelpers.dataTableTilattuTuotelistaksi(kyselyn_tulos);
        }
    }
}
