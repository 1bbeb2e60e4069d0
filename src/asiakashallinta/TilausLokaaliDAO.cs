/*
 * Reads Tilaus rows from a local table through SqliteTableAccess. annaValilta limits them to an
 * inclusive Paivamaara range, optionally narrowed by search words. haeHakusanalla filters by
 * search words alone, or returns every row when the search is blank. luoHakuString turns each
 * space-separated word into a test that the order's Asiakas_id or Maksaja_id belongs to an Asiakas
 * row matching that word, and joins the tests with and, so every word must match.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Type;
using log4net;
using System.Data;

namespace asiakashallinta
{
    public class TilausLokaaliDAO : GeneerinenLokaaliDAO<Tilaus>, ITilausDAO
    {
        public List<Tilaus> annaValilta(String haku, DateTime alku, DateTime loppu)
        {
            SqliteTableAccess asennin = new SqliteTableAccess(typeof(Tilaus));

            // The "s" format (yyyy-MM-ddTHH:mm:ss) sorts as text in time order, so these
            // comparisons form an inclusive range. With search text the condition is rebuilt with
            // the word tests in front. haku must not be null and is not trimmed.
            string ehto = "Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
            if (haku.Length > 0)
            {
                ehto = luoHakuString(haku)+ " AND Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
            }

            // Both a null and an empty table lead to an empty list below.
            DataTable taulu = asennin.Select(ehto);
            List<Tilaus> result = new List<Tilaus>();
            if (taulu == null)
            {
                return result;
            }
            if (taulu.Rows.Count == 0)
            {
                return result;
            }
            else
            {
                return AppHelpers.dataTableTilauslistaksi(taulu);
            }
        }


        public List<Tilaus> haeHakusanalla(string haku)
        {
            SqliteTableAccess asennin = new SqliteTableAccess(typeof(Tilaus));

            DataTable taulu;

            // Trimming makes a blank search return all rows via SelectAll.
            if (haku.Trim().Length > 0)
            {
                string ehto = luoHakuString(haku.Trim());
                taulu = asennin.Select(ehto);
            }
            else
            {
                taulu = asennin.SelectAll();
            }

            List<Tilaus> result = new List<Tilaus>();

            if (taulu == null)
            {
                return result;
            }
            if (taulu.Rows.Count == 0)
            {
                return result;
            }
            else
            {
                return AppHelpers.dataTableTilauslistaksi(taulu);
            }
        }

        private String luoHakuString(String hakuteksti)
        {
            string ehto = "";

            string[] kentat = hakuteksti.Split(' ');

            for (int i = 0; i < kentat.Length; i++)
            {
                // Doubling single quotes keeps the word inside each quoted literal of the
                // subqueries.
                string kentta = kentat[i].Replace("'", "''");

                // AppSettings.Lomake_hae_myos_osoitteesta widens the match to Lahiosoite and
                // Postipaikka (LIKE) and Postinumero (exact). Otherwise only Etunimi, Sukunimi and
                // Teksti6 are LIKE-matched, and Teksti7 must equal the word. The same subquery is
                // repeated for Asiakas_id and for Maksaja_id, and the outer brackets keep the or
                // between them inside this word's test. Example: "abc" matches an order whose
                // Asiakas or Maksaja row has Sukunimi containing abc.
                if (AppSettings.Lomake_hae_myos_osoitteesta)
                {
                    ehto = ehto + " ( Asiakas_id in ( select asiakas.Asiakas_id from "
                    + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + kentta + "%' or asiakas.Sukunimi like '%" + kentta + "%'" 
                    + " or asiakas.Teksti6 like '%" + kentta + "%'" 
                    + " or asiakas.Teksti7 = '" + kentta + "'" 
                    + " or asiakas.Lahiosoite like '%" + kentta+ "%' or asiakas.Postinumero = '" + kentta + "' or asiakas.Postipaikka like '%" + kentta + "%' ) " 
                    + " or Maksaja_id in ( select asiakas.Asiakas_id from "
                    + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + kentta + "%' or asiakas.Sukunimi like '%" + kentta + "%'" 
                    + " or asiakas.Teksti6 like '%" + kentta + "%'" 
                    + " or asiakas.Teksti7 = '" + kentta + "'" 
                    + " or asiakas.Lahiosoite like '%" + kentta + "%' or asiakas.Postinumero = '" + kentta + "' or asiakas.Postipaikka like '%" + kentta + "%' ) ) ";
                }
                else
                {
                    ehto = ehto + " ( Asiakas_id in ( select asiakas.Asiakas_id from "
                    + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + kentta + "%' or asiakas.Sukunimi like '%" + kentta + "%'" 
                    + " or asiakas.Teksti6 like '%" + kentta + "%'" + " or asiakas.Teksti7 = '" + kentta + "' ) " 
                    + " or Maksaja_id in ( select asiakas.Asiakas_id from "
                    + SessionManager.annaTaulu(typeof(Asiakas)).TableName+ " as asiakas where asiakas.Etunimi like '%" + kentta + "%' or asiakas.Sukunimi like '%" + kentta + "%'" 
                    + " or asiakas.Teksti6 like '%" + kentta + "%'" + " or asiakas.Teksti7 = '" + kentta + "' ) ) ";
                }


                // Words are joined with and, so an order must match every word; there is no
                // separator after the last word.
                if (i < kentat.Length - 1)
                {
                    ehto = ehto + " and ";
                }
            }

            return ehto;
        }
    }
}
