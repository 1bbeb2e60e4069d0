/*
 * Searches YleisTarjous records in the local SQLite database by free-text words and an optional
 * date range. luoHakuString builds a plain SQL condition that writes each escaped word as a quoted
 * literal rather than a bound parameter, and SqliteTableAccess.Select runs it. AppHelpers converts
 * the result table, and a null or empty table gives an empty list.
 */
using System.Collections.Generic;
using System;
using System.Data;

namespace asiakashallinta
{
    public class YleisTarjousLokaaliDAO : GeneerinenLokaaliDAO<YleisTarjous>, IYleisTarjousDAO
    {
        /// <summary>
        /// Both dates are inclusive and are compared as text in the "s" format. Unlike
        /// haeHakusanalla, haku is not trimmed here, so leading or trailing spaces produce empty
        /// words that match broadly.
        /// </summary>
        public List<YleisTarjous> annaValilta(string haku, DateTime alku, DateTime loppu)
		{
		    SqliteTableAccess db = new SqliteTableAccess(typeof(YleisTarjous));
		    string ehto = "Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
		    if (haku.Length > 0)
		    {
		        ehto = luoHakuString(haku) + " AND Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
		    }
		    DataTable tiedot = db.Select(ehto);
		    List<YleisTarjous> lista = new List<YleisTarjous>();
		    if (tiedot is null)
		    {
		        return lista;
		    }
		    if (tiedot.Rows.Count == 0)
		    {
		        return lista;
		    }
		    return AppHelpers.dataTableYleisTarjouslistaksi(tiedot);
		}


        public List<YleisTarjous> haeHakusanalla(string haku)
		{
		    SqliteTableAccess db = new SqliteTableAccess(typeof(YleisTarjous));
		    DataTable tiedot;
		    // The branch depends on the trimmed text, so a search made only of spaces returns
		    // every row through SelectAll.
		    if (haku.Trim().Length > 0)
		    {
		        string ehto = luoHakuString(haku.Trim());
		        tiedot = db.Select(ehto);
		    }
		    else
		    {
		        tiedot = db.SelectAll();
		    }
		    List<YleisTarjous> lista = new List<YleisTarjous>();
		    if (tiedot is null)
		    {
		        return lista;
		    }
		    if (tiedot.Rows.Count == 0)
		    {
		        return lista;
		    }
		    return AppHelpers.dataTableYleisTarjouslistaksi(tiedot);
		}


        /// <summary>
        /// Each word becomes a parenthesized group, and the groups are joined with and, so every
        /// word must match. Inside a group the word may match the customer or the payer: contains
        /// on the names and Teksti6, and exact value on Teksti7. The column names are the table's
        /// own, not the Db-prefixed properties used in the HQL of TilausDAO.
        /// </summary>
        private string luoHakuString(string hakuteksti)
		{
		    string hqlQuery = "";
		    string[] temp = hakuteksti.Split(' ');
		    for (int i = 0, loopTo = temp.Length - 1; i <= loopTo; i++)
		    {
		        // Quotes are doubled so each word stays inside its literal: O'B becomes O''B,
		        // giving like '%O''B%'.
		        string temp2 = temp[i].Replace("'", "''");
		        // When this setting is on, the street address and post office are matched by
		        // contains and the postal code by exact value.
		        if (AppSettings.Lomake_hae_myos_osoitteesta)
		        {
		            hqlQuery = hqlQuery + " ( Asiakas_id in ( select asiakas.Asiakas_id " + " from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + temp2 + "%' " + " or asiakas.Sukunimi like '%" + temp2 + "%' " + " or asiakas.Teksti6 like '%" + temp2 + "%' " + " or asiakas.Teksti7 = '" + temp2 + "' " + " or asiakas.Lahiosoite like '%" + temp2 + "%' " + " or asiakas.Postinumero = '" + temp2 + "' " + " or asiakas.Postipaikka like '%" + temp2 + "%' ) " + " or Maksaja_id in ( select asiakas.Asiakas_id " + " from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + temp2 + "%' " + " or asiakas.Sukunimi like '%" + temp2 + "%' " + " or asiakas.Teksti6 like '%" + temp2 + "%' " + " or asiakas.Teksti7 = '" + temp2 + "' " + " or asiakas.Lahiosoite like '%" + temp2 + "%' " + " or asiakas.Postinumero = '" + temp2 + "' " + " or asiakas.Postipaikka like '%" + temp2 + "%' ) ) ";
		        }
		        else
		        {
		            hqlQuery = hqlQuery + " ( Asiakas_id in ( select asiakas.Asiakas_id " + " from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + temp2 + "%' " + " or asiakas.Sukunimi like '%" + temp2 + "%' " + " or asiakas.Teksti6 like '%" + temp2 + "%' " + " or asiakas.Teksti7 = '" + temp2 + "' ) " + " or Maksaja_id in ( select asiakas.Asiakas_id " + " from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + temp2 + "%' " + " or asiakas.Sukunimi like '%" + temp2 + "%' " + " or asiakas.Teksti6 like '%" + temp2 + "%' " + " or asiakas.Teksti7 = '" + temp2 + "' ) ) ";
		        }
		        if (i < temp.Length - 1)
		        {
		            hqlQuery = hqlQuery + " and ";
		        }
		    }
		    return hqlQuery;
		}
    }
}
