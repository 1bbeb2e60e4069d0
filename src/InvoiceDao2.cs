/*
 * Looks up Lasku rows through SqliteTableAccess by building SQL WHERE fragments as strings.
 * Invoices can be found by date range with optional search words, by search words alone, or by
 * customer id. luoHakuString turns search words into conditions: each word matches a
 * reference-number prefix or any customer linked as Asiakas_id or Maksaja_id, through subqueries
 * on the Asiakas table. Every public lookup turns a null or row-less DataTable into an empty list
 * and otherwise converts the rows with AppHelpers.ToLaskuList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using asiakashallinta;
using log4net;

public class InvoiceDao2 : GeneerinenLokaaliDAO<Lasku>, ILaskuDAO
{
    private static readonly ILog log = LogManager.GetLogger(typeof(InvoiceDao2));

    /// <summary>
    /// Returns invoices whose Paivamaara lies between alku and loppu inclusive, narrowed by the
    /// search words when haku is not empty.
    /// </summary>
    public List<Lasku> annaValilta(String haku, DateTime alku, DateTime loppu)
    {
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Lasku));
        // Both bounds use the "s" format (yyyy-MM-ddTHH:mm:ss), so this is a string comparison. A
        // time part on loppu means rows later on that same day fall outside the range.
        String ehto = "Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";

        // haku is not trimmed here, so a lone space still takes this branch; Split then yields
        // empty words, and their conditions match broadly.
        if (haku.Length > 0)
        {
            ehto = luoHakuString(haku) + " AND Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
        }

        DataTable dt = ltw.Select(ehto);

        List<Lasku> palautuslista = new List<Lasku>();
        // A null result and a result with no rows both give an empty list rather than reaching
        // ToLaskuList.
        if (dt == null)
            return palautuslista;
        if (dt.Rows.Count == 0)
            return palautuslista;
        return AppHelpers.ToLaskuList(dt);
    }

    /// <summary>
    /// Free-text search over all invoices. A blank or whitespace-only haku returns every row via
    /// SelectAll instead of building an empty WHERE.
    /// </summary>
    public List<Lasku> haeHakusanalla(String haku)
    {
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Lasku));
            
        DataTable dt;

        if (haku.Trim().Length > 0)
        {
            // Trimming removes outer spaces only; two spaces between words still produce an empty
            // word and an extra condition.
            String ehto = luoHakuString(haku.Trim());
            dt = ltw.Select(ehto);
        }
        else
        {
            dt = ltw.SelectAll();
        }

        List<Lasku> palautuslista = new List<Lasku>();
        if (dt == null)
            return palautuslista;
        if (dt.Rows.Count == 0)
            return palautuslista;
        return AppHelpers.ToLaskuList(dt);
    }

    /// <summary>
    /// Builds one bracketed condition per space-separated word and joins them with AND, so every
    /// word must match. Example: "aa bb" gives "( ...aa... ) and ( ...bb... )". An empty hakuteksti
    /// still produces one condition for the empty word.
    /// </summary>
    private String luoHakuString(String hakuteksti)
    {
        String hakustring = "";
        String[] haut = hakuteksti.Split(' ');
        for (int i = 0; i < haut.Length; i++)
        {
            // Doubling single quotes keeps the word inside its SQL string literal: a'b becomes
            // a''b.
            String haku = haut[i].Replace("'", "''");
            // With this setting on, street address, postal code and post office are searched too.
            // Postal code and Teksti7 need an exact match, while name and address fields match
            // anywhere in the value.
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                // Viitenumero matches as a prefix ('word%'). The same customer conditions are
                // applied twice, once for the invoice's Asiakas_id and once for its Maksaja_id, so
                // an invoice is found through either party.
                hakustring = hakustring + " ( Viitenumero like '" + haku + "%' or Asiakas_id in ( select asiakas.Asiakas_id from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + haku + "%' or asiakas.Sukunimi like '%" + haku + "%' or asiakas.Teksti6 like '%" + haku + "%' or asiakas.Teksti7 = '" + haku + "' or asiakas.Lahiosoite like '%" + haku + "%' or asiakas.Postinumero = '" + haku + "' or asiakas.Postipaikka like '%" + haku + "%' ) or Maksaja_id in ( select asiakas.Asiakas_id from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + haku + "%' or asiakas.Sukunimi like '%" + haku + "%' or asiakas.Teksti6 like '%" + haku + "%' or asiakas.Teksti7 = '" + haku + "' or asiakas.Lahiosoite like '%" + haku + "%' or asiakas.Postinumero = '" + haku + "' or asiakas.Postipaikka like '%" + haku + "%' ) ) ";
            }
            else
            {
                // Same structure as above, without the address fields.
                hakustring = hakustring + " ( Viitenumero like '" + haku + "%' or Asiakas_id in ( select asiakas.Asiakas_id from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + haku + "%' or asiakas.Sukunimi like '%" + haku + "%' or asiakas.Teksti6 like '%" + haku + "%' or asiakas.Teksti7 = '" + haku + "' ) or Maksaja_id in ( select asiakas.Asiakas_id from " + SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where asiakas.Etunimi like '%" + haku + "%' or asiakas.Sukunimi like '%" + haku + "%' or asiakas.Teksti6 like '%" + haku + "%' or asiakas.Teksti7 = '" + haku + "' ) ) ";
            }
            
            // No AND follows the last word, so the string never ends with a dangling operator.
            if (i < haut.Length - 1)
            {
                hakustring = hakustring + " and ";
            }
        }

        return hakustring;
    }

    /**
     * Hakee annetun asiakkaan kaikki laskut, maksaja_id tai lasku_id mukaan.
     * 
     * @param	asiakas_id	haettavan asiakkaan id
     * @return	Palauttaa listan löydetyistä tiedoista
     */
    public List<Lasku> haeAsiakkaalla(int asiakas_id)
    {
        // Matches invoices where the customer is either the recipient or the payer and leaves out
        // rows with Poistettu = 1. The id is concatenated as a number, so it needs no quoting.
        SqliteTableAccess ltw = new SqliteTableAccess(typeof(Lasku));
        DataTable dt = ltw.Select("(Asiakas_id = " + asiakas_id + " OR Maksaja_id = " + asiakas_id + ") AND Poistettu != 1");

        List<Lasku> palautuslista = new List<Lasku>();
        if (dt == null)
            return palautuslista;
        if (dt.Rows.Count == 0)
            return palautuslista;
        return AppHelpers.ToLaskuList(dt);
    }
}
