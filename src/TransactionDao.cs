/*
 * Queries invoice transactions (Laskutapahtuma) by invoice, by source event, by customer and by
 * period, and builds description suggestions and daily statistics. Most methods build a WHERE
 * fragment for SqliteTableAccess.Select and convert the rows with AppHelpers.ToLaskutapahtumaList.
 * The suggestion and statistics methods instead build full SELECT statements, take table names
 * from SessionManager.annaTaulu and run them with QueryTable. A source event is identified by the
 * Tyyppi code together with Tapahtuma_id, and Lasku_id 0 marks a transaction not yet on any
 * invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using log4net;
using asiakashallinta;

public class TransactionDao : GeneerinenLokaaliDAO<Laskutapahtuma>, ILaskutapahtumaDAO
{
    /// <summary>
    /// Palauttaa listan laskutapahtumista, jotka kuuluvat listassa annettuihin laskuihin.
    /// </summary>
    /// <param name="laskut">Lasskut.</param>
    /// <returns>Lasksun laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeLaskuilla(List<Lasku> laskut)
    {
        // Null or empty input returns an empty list without querying.
        if (laskut == null || laskut.Count == 0)
        {
            return new List<Laskutapahtuma>();
        }
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        String SQL = "Lasku_id IN (";
        // Builds a comma-separated id list: invoices 4, 7 and 9 give "Lasku_id IN (4,7,9)".
        // Deleted rows are not filtered out here.
        for (int i = 0; i < laskut.Count; i++)
        {
            SQL += laskut[i].Lasku_id;
            if (i < laskut.Count - 1)
            {
                SQL += ",";
            }
        }
        SQL += ")";
        DataTable dt = AG.Select(SQL);
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        // Null and empty results both give an empty list. Every list query in this class ends with
        // this same pattern.
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa varausta vastaavat laskutapahtumat.
    /// </summary>
    /// <param name="varaus_id">varaus_id.</param>
    /// <returns>Varausta vastaavat laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeVarauksella(int varaus_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Tyyppi tells which kind of event Tapahtuma_id refers to. Here the reservation id is
        // matched under code 3, and deleted rows are excluded.
        DataTable dt = AG.Select("Tyyppi=3 and Tapahtuma_id=" + varaus_id + " and Poistettu=0");
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa käyntiä vastaavat laskutapahtumat.
    /// </summary>
    /// <param name="kaynti_id">kaynti_id.</param>
    /// <returns>Käyntiä vastaavat laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeKaynnilla(int kaynti_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Same query shape as haeVarauksella, with code 1 and the visit id.
        DataTable dt = AG.Select("Tyyppi=1 and Tapahtuma_id=" + kaynti_id + " and Poistettu=0");
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa varastotapahtumaa vastaavat laskutapahtumat.
    /// </summary>
    /// <param name="varastotapa_id">varastotapa_id.</param>
    /// <returns>Varastotapahtumaa vastaavat laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeVarastotapahtumalla(int varastotapa_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Same query shape, with code 2 and the storage-event id.
        DataTable dt = AG.Select("Tyyppi=2 and Tapahtuma_id=" + varastotapa_id + " and Poistettu=0");
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa palvelun toimenpidettä vastaavat laskutapahtumat.
    /// </summary>
    /// <param name="id">id.</param>
    /// <returns>Palvelun toimenpidettä vastaavat laskutapahtumat.</returns>
    public List<Laskutapahtuma> haePalvelunToimenpiteella(int id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Same query shape, with code 7 and the service procedure id.
        DataTable dt = AG.Select("Tyyppi=7 and Tapahtuma_id=" + id + " and Poistettu=0");
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa laskulla olevat Laskutapahtumat.
    /// </summary>
    /// <param name="lasku_id">Laskun ID.</param>
    /// <returns>Laskun Laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeLaskulla(int lasku_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Unlike the event lookups, this matches on Lasku_id alone, so rows flagged as deleted are
        // included.
        DataTable dt = AG.Select("Lasku_id = " + lasku_id);
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa asiakkaan laskutapahtumat.
    /// </summary>
    /// <param name="asiakas_id">asiakas_id.</param>
    /// <param name="maksaja">True, kun halutaan lisäksi asiakkaalle maksajana toimivat laskutapahtumat. False, jos halutaan ainoastaan asiakas-laskutapahtumat.</param>
    /// <param name="laskuttamattomat">True, kun halutaan vain ne laskutapahtumat, joita ei ole vielä laskutettu. False, kun halutaan kaikki laskutapahtumat.</param>
    /// <returns>Asiakkaan laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeAsiakkaalla(int asiakas_id, bool maksaja, bool laskuttamattomat)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Example: asiakas_id 12 with maksaja and laskuttamattomat both true gives "Poistettu = 0
        // AND (Asiakas_id = 12 OR Maksaja_id = 12) AND Lasku_id = 0". With both false it gives
        // "Poistettu = 0 AND Asiakas_id = 12".
        String ehto = "Poistettu = 0";
        if (maksaja)
        {
            ehto += " AND (Asiakas_id = " + asiakas_id + " OR Maksaja_id = " + asiakas_id + ")";
        }
        else
        {
            ehto += " AND Asiakas_id = " + asiakas_id;
        }
        if (laskuttamattomat)
        {
            ehto += " AND Lasku_id = 0";
        }
        DataTable dt = AG.Select(ehto);
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa asiakkaiden laskutapahtumat.
    /// </summary>
    /// <param name="asiakas_idt">asiakas_idt.</param>
    /// <param name="maksaja">True, kun halutaan lisäksi asiakkaalle maksajana toimivat laskutapahtumat. False, jos halutaan ainoastaan asiakas-laskutapahtumat.</param>
    /// <param name="laskuttamattomat">True, kun halutaan vain ne laskutapahtumat, joita ei ole vielä laskutettu. False, kun halutaan kaikki laskutapahtumat.</param>
    /// <returns>Asiakkaiden laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeAsiakkailla(List<int> asiakas_idt, bool maksaja, bool laskuttamattomat)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        String ehto = "Poistettu = 0";
        // A null id list adds no customer condition, so every non-deleted transaction is returned,
        // or only the unbilled ones. With maksaja set, the same joined id list is tested against
        // both the customer column and the payer column.
        if (asiakas_idt != null)
        {
            if (maksaja)
            {
                ehto += " AND (Asiakas_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") OR Maksaja_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + "))";
            }
            else
            {
                ehto += " AND Asiakas_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ")";
            }
        }
        if (laskuttamattomat)
        {
            ehto += " AND Lasku_id = 0";
        }
        DataTable dt = AG.Select(ehto);
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Palauttaa asiakkaiden laskutapahtumat listasssa mainitulta aikaväliltä.
    /// </summary>
    /// <param name="asiakas_idt">asiakas_idt.</param>
    /// <param name="maksaja">True, kun halutaan lisäksi asiakkaalle maksajana toimivat laskutapahtumat. False, jos halutaan ainoastaan asiakas-laskutapahtumat.</param>
    /// <param name="laskuttamattomat">True, kun halutaan vain ne laskutapahtumat, joita ei ole vielä laskutettu. False, kun halutaan kaikki laskutapahtumat.</param>
    /// <param name="alku">Ajanjakson alku.</param>
    /// <param name="loppu">Ajanjakson loppu.</param>
    /// <returns>Asiakkaiden laskutapahtumat.</returns>
    public List<Laskutapahtuma> haeAsiakkailla(List<int> asiakas_idt, bool maksaja, bool laskuttamattomat, DateTime alku, DateTime loppu)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        String ehto = "Poistettu = 0";
        if (asiakas_idt != null)
        {
            if (maksaja)
            {
                ehto += " AND (Asiakas_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ") OR Maksaja_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + "))";
            }
            else
            {
                ehto += " AND Asiakas_id IN (" + AppHelpers.numerotlistaksi(asiakas_idt, ",") + ")";
            }
        }
        if (laskuttamattomat)
        {
            ehto += " AND Lasku_id = 0";
        }
        // Both bounds are inclusive and written in the sortable "s" format (yyyy-MM-ddTHH:mm:ss).
        // The comparison is textual, so Paivamaara must be stored in a form that sorts the same
        // way. A loppu at midnight leaves out later times on that day.
        ehto += " AND Paivamaara >= '" + alku.ToString("s") + "' AND Paivamaara <= '" + loppu.ToString("s") + "'";
        DataTable dt = AG.Select(ehto);
        List<Laskutapahtuma> palautettava = new List<Laskutapahtuma>();
        if (dt == null)
        {
            return palautettava;
        }
        if (dt.Rows.Count == 0)
        {
            return palautettava;
        }
        palautettava = AppHelpers.ToLaskutapahtumaList(dt);
        return palautettava;
    }

    /// <summary>
    /// Etsii mahdollisia laskuselitteitä annetun alusekvenssin perusteella.
    /// </summary>
    /// <param name="alku">alusekvenssi.</param>
    /// <returns>Löytyneet selitteet.</returns>
    public List<String> haeSeliteEhdotukset(String alku)
    {
        List<String> palautettava = new List<String>();
        // Returns at most 10 distinct descriptions in alphabetical order. Each must start with
        // alku and belong to a non-deleted transaction on a non-deleted invoice dated within the
        // last AppSettings.Lasku_selite_ehdotukset_kk months. Single quotes in alku are doubled to
        // keep the SQL literal closed, and a null alku acts as an empty prefix that matches every
        // description.
        String SQL = "SELECT DISTINCT lt.selite FROM " + SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName + " AS lt INNER JOIN " + SessionManager.annaTaulu(typeof(Lasku)).TableName + " AS l ON l.lasku_id = lt.lasku_id WHERE lt.selite LIKE '" + (alku ?? "").Replace("'", "''") + "%' AND l.poistettu = 0 AND lt.poistettu = 0 AND l.paivamaara >= '" + DateTime.Now.AddMonths(-AppSettings.Lasku_selite_ehdotukset_kk).ToString("s") + "' ORDER BY lt.selite LIMIT 10";
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        DataTable dtable = AG.QueryTable(SQL);
        foreach (DataRow DR in dtable.Rows)
        {
            // Column 0 is the one selected description column.
            palautettava.Add((String)DR[0]);
        }
        return palautettava;
    }

    /// <summary>
    /// Palauttaa laskun viivstyskongon.
    /// </summary>
    /// <param name="lasku_id">Laskun ID.</param>
    /// <returns>Palautettava.</returns>
    public Laskutapahtuma haeViivastyskorko(int lasku_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // For these rows Tapahtuma_id holds the invoice id, and the type code is 8. Only a
        // non-deleted row not yet placed on an invoice qualifies. The first match is returned, or
        // null when there is none.
        DataTable dt = AG.Select("Tapahtuma_id=" + lasku_id + " AND Tyyppi=8 AND Lasku_id=0 AND Poistettu=0");
        if (dt == null)
        {
            return null;
        }
        if (dt.Rows.Count == 0)
        {
            return null;
        }
        List<Laskutapahtuma> l = AppHelpers.ToLaskutapahtumaList(dt);
        if (l.Count > 0)
        {
            return l[0];
        }
        return null;
    }

    /// <summary>
    /// Palauttaa laskun huomautusmaksun.
    /// </summary>
    /// <param name="lasku_id">Laskun ID.</param>
    /// <returns>Palautettava.</returns>
    public Laskutapahtuma haeHuomautuslisa(int lasku_id)
    {
        SqliteTableAccess AG = new SqliteTableAccess(typeof(Laskutapahtuma));
        // Same lookup as haeViivastyskorko, with type code 9.
        DataTable dt = AG.Select("Tapahtuma_id=" + lasku_id + " AND Tyyppi=9 AND Lasku_id=0 AND Poistettu=0");
        if (dt == null)
        {
            return null;
        }
        if (dt.Rows.Count == 0)
        {
            return null;
        }
        List<Laskutapahtuma> l = AppHelpers.ToLaskutapahtumaList(dt);
        if (l.Count > 0)
        {
            return l[0];
        }
        return null;
    }

    /// <summary>
    /// Palauttaa tilastot täytettyjen laskujen laskutapahtumista.
    /// </summary>
    /// <param name="alku">Alkuaika.</param>
    /// <param name="loppu">Loppuaika.</param>
    /// <param name="tyontekija_id">Tyontekija_id.</param>
    /// <param name="asiakasryhma_id">Asiakasryhma_id.</param>
    /// <param name="asiakas">Asiakas.</param>
    /// <returns>Palautettava.</returns>
    public List<ApuLuokka> muutTilastot(DateTime alku, DateTime loppu, int tyontekija_id, int asiakasryhma_id, Asiakas asiakas)
    {
        // Per invoice day, sums hinta (null counts as 0) and counts the type-0 transactions. Only
        // non-deleted transactions on non-deleted invoices dated from alku to loppu inclusive are
        // used. DATE() drops the time, so both bounds compare whole days.
        String SQL = "SELECT DATE(TAULU_LASKUT.paivamaara) AS pvm, SUM(IFNULL(TAULU_LTAPAHTUMAT.hinta, 0)) AS yhteensa, COUNT(TAULU_LTAPAHTUMAT.laskutapahtuma_id) AS kpl FROM TAULU_LTAPAHTUMAT INNER JOIN TAULU_LASKUT ON (TAULU_LASKUT.lasku_id = TAULU_LTAPAHTUMAT.lasku_id AND TAULU_LASKUT.poistettu != 1) WHERE TAULU_LTAPAHTUMAT.poistettu != 1 AND TAULU_LTAPAHTUMAT.tyyppi = 0 AND DATE(TAULU_LASKUT.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND DATE(TAULU_LASKUT.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";
        // A zero id or a null customer skips that filter. The group filter matches customers whose
        // luku2 equals asiakasryhma_id.
        if (tyontekija_id != 0)
        {
            SQL += " AND TAULU_LASKUT.tyontekija_id = " + tyontekija_id;
        }
        if (asiakasryhma_id != 0)
        {
            SQL += " AND TAULU_LASKUT.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }
        if (asiakas != null)
        {
            SQL += " AND TAULU_LASKUT.asiakas_id = " + asiakas.Asiakas_id;
        }
        SQL += " GROUP BY pvm ORDER BY pvm";
        // Placeholders are replaced only after every clause is appended, so the subquery's table
        // is resolved as well. No placeholder name is a substring of another.
        SQL = SQL.Replace("TAULU_LASKUT", SessionManager.annaTaulu(typeof(Lasku)).TableName);
        SQL = SQL.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        SQL = SQL.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        List<ApuLuokka> palautettava = new List<ApuLuokka>();
        try
        {
            SqliteTableAccess AG = new SqliteTableAccess(typeof(Lasku));
            DataTable dt = AG.QueryTable(SQL);
            foreach (DataRow DR in dt.Rows)
            {
                // Columns are read by position, so the SELECT order pvm, yhteensa, kpl must be
                // kept. Each row becomes one ApuLuokka per day.
                DateTime pvm = Convert.ToDateTime(DR[0]);
                double summa = Convert.ToDouble(DR[1]);
                int lkm = Convert.ToInt32(DR[2]);
                palautettava.Add(new ApuLuokka(lkm, "", summa, pvm));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return palautettava;
    }

}
