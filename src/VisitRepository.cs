/*
 * Reads visit rows from SQLite and returns them either as Kaynti lists or as per-period
 * statistics. The name searches share one WHERE fragment built by muodostaHakustring, which
 * callers extend with deletion, date and employee conditions. The lookups by customer, payer or
 * Luku2 return an empty list when nothing matches. The statistics methods build query text with
 * placeholder table names, add each filter only when its argument is nonzero or non-null, swap in
 * real table names last, and map each grouped row to an ApuLuokka.
 */
using System;
using System.Data;
using System.Collections.Generic;
using log4net;
using asiakashallinta;

public class VisitRepository : asiakashallinta.GeneerinenLokaaliDAO<asiakashallinta.Kaynti>, IKayntiDAO, asiakashallinta.IGeneerinenDAO<asiakashallinta.Kaynti>
{
    /// <summary>
    /// Returns non-deleted visits whose customer or employee name matches every word.
    /// </summary>
    public List<asiakashallinta.Kaynti> haeSanalla(String [] sanat)
    {
        SqliteTableAccess t = new SqliteTableAccess(typeof(asiakashallinta.Kaynti));
        String s = muodostaHakustring(sanat);
        // The search string starts at "from", so a select list is put in front of it.
        DataTable tulokset = t.ExecuteSelect("select * " + s + " and (kaynti.poistettu=0)");

        return AppHelpers.ToKayntiList(tulokset);
    }

    public List<asiakashallinta.Kaynti> haeSanalla(string[] sanat, DateTime alku_pvm_in, DateTime loppu_pvm_in, List<int> tyontekija_idt)
    {


        SqliteTableAccess t = new SqliteTableAccess(typeof(asiakashallinta.Kaynti));
        string s = muodostaHakustring(sanat);

        // The "s" format gives sortable yyyy-MM-ddTHH:mm:ss text, which is compared against
        // Paivamaara; between includes both ends.
        string alku_pvm = alku_pvm_in.ToString("s");
        string loppu_pvm = loppu_pvm_in.ToString("s");

        // Appending with and is correct only because muodostaHakustring wraps its whole
        // customer-or-employee test in one outer pair of parentheses.
        s += " and ( kaynti.Paivamaara between '" + alku_pvm + "' and '" + loppu_pvm + "' ) and (kaynti.poistettu=0)";

        // A null or empty list adds no employee condition. For ids 3 and 7 the loop adds (
        // kaynti.Tyontekija_id = 3 or kaynti.Tyontekija_id = 7 ).
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            s += " and ( ";

            for (int i = 0; i < tyontekija_idt.Count; i++)
            {
                s += "kaynti.Tyontekija_id = " + tyontekija_idt[i];
                if (i < tyontekija_idt.Count - 1)
                {
                    s += " or ";
                }
            }
            s += " ) ";
        }
       
        System.Data.DataTable tulokset = t.ExecuteSelect("select * " + s);
        return AppHelpers.ToKayntiList(tulokset);
    }

    public List<asiakashallinta.Kaynti> haeAsiakkaalla(int asiakas_id)
    {
        SqliteTableAccess t = new SqliteTableAccess(typeof(asiakashallinta.Kaynti));
        // A null result and a zero-row result both give an empty list.
        DataTable tulokset = t.Select("Asiakas_id=" + asiakas_id + " and Poistettu=0");
        List<asiakashallinta.Kaynti> kaynnit = new List<asiakashallinta.Kaynti>();
        if (tulokset == null)
        {
            return kaynnit;
        }
        else if (tulokset.Rows.Count == 0)
        {
            return kaynnit;
        }
        return AppHelpers.ToKayntiList(tulokset);
    }

    public List<asiakashallinta.Kaynti> haeAsiakkaallaTaiMaksajalla(int asiakas_id)
    {
        SqliteTableAccess t = new SqliteTableAccess(typeof(asiakashallinta.Kaynti));
        // The parentheses keep Poistettu=0 applied to both the customer match and the payer match.
        // A visit where the id is both customer and payer is one row, so it appears once.
        DataTable tulokset = t.Select("(Asiakas_id=" + asiakas_id + " OR Maksaja_id=" + asiakas_id + ") AND Poistettu=0");
        List<asiakashallinta.Kaynti> kaynnit = new List<asiakashallinta.Kaynti>();
        if (tulokset == null)
        {
            return kaynnit;
        }
        else if (tulokset.Rows.Count == 0)
        {
           return kaynnit;
        }
        return AppHelpers.ToKayntiList(tulokset);
    }

    public List<asiakashallinta.Kaynti> haeVarauksella(int varaus_id)
    {
        SqliteTableAccess t = new SqliteTableAccess(typeof(asiakashallinta.Kaynti));
        DataTable tulokset = t.Select("Luku2=" + varaus_id + " and Poistettu=0");
        List<asiakashallinta.Kaynti> kaynnit = new List<asiakashallinta.Kaynti>();
        if (tulokset == null)
        {
            return kaynnit;
        }
        else if (tulokset.Rows.Count == 0)
        {
            return kaynnit;
        }
        return AppHelpers.ToKayntiList(tulokset);
    }

    /// <summary>
    /// Returns text starting at from, so callers must supply the select list. Every word must
    /// appear as a substring in the first or last name of one and the same customer, or of one and
    /// the same employee. For the words Ma and Vi, a customer matches when some name contains Ma
    /// and some name contains Vi.
    /// </summary>
    private String muodostaHakustring(String[] sanat)
    {
        string s = "from " + SessionManager.annaTaulu(typeof(asiakashallinta.Kaynti)).TableName + " as kaynti where ( kaynti.Asiakas_id in (select asiakas.Asiakas_id from " + SessionManager.annaTaulu(typeof(asiakashallinta.Asiakas)).TableName + " as asiakas where ( ";

        for (int i = 0; i < sanat.Length; i++)
        {
            s += "( ";

            // A null word becomes empty, which turns into like '%%'. Single quotes are doubled so
            // that a word with an apostrophe stays inside the literal.
            string sana = (sanat[i] ?? "").Replace("'", "''");
            s += "asiakas.Etunimi like '%" + sana + "%' or asiakas.Sukunimi like '%" + sana + "%' ) ";

            if (i != sanat.Length - 1) { s += " and "; }
        }
        // Closes the word group and the customer subquery but leaves the outer parenthesis open
        // for the employee alternative.
        s += " ) )";

        s += " or kaynti.Tyontekija_id in (select hieroja.Tyontekija_id from " + SessionManager.annaTaulu(typeof(asiakashallinta.Tyontekija)).TableName + " as hieroja where ( ";
        for (int i = 0; i < sanat.Length; i++)
        {
            s += "( ";
            
            string sana = (sanat[i] ?? "").Replace("'", "''");
            s += "hieroja.Etunimi like '%" + sana + "%' or hieroja.Sukunimi like '%" + sana + "%' ) ";

            if (i != sanat.Length - 1) { s += " and "; }
        }
        // The third parenthesis closes the outer group opened right after where.
        s += " ) ) )";

        return s;
    }
    #region Tilastot

    /// <summary>
    /// For each day, returns the visit count and summed price of non-deleted visits in the
    /// inclusive date range. Each nonzero id or non-null customer narrows the set.
    /// </summary>
    public List<ApuLuokka> kayntiTilastot(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id,
        int asiakasryhma_id, Asiakas asiakas)
    {
        string query =
            "SELECT DATE(TAULU_KAYNNIT.paivamaara) AS pvm, " +
            "SUM(TAULU_KAYNNIT.kokonaishinta + IFNULL(TAULU_LTAPAHTUMAT.hinta - TAULU_KAYNNIT.kokonaishinta, 0)) AS yhteensa, " +
            "COUNT(TAULU_KAYNNIT.kaynti_id) AS kpl " +
            "FROM TAULU_KAYNNIT " +
            "LEFT JOIN TAULU_LTAPAHTUMAT ON (" +
            "TAULU_KAYNNIT.kaynti_id = TAULU_LTAPAHTUMAT.tapahtuma_id " +
            "AND TAULU_LTAPAHTUMAT.tyyppi = 1 " +
            "AND TAULU_LTAPAHTUMAT.poistettu != 1) " +
            "WHERE TAULU_KAYNNIT.poistettu != 1 " +
            "AND DATE(TAULU_KAYNNIT.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\"" +
            " AND DATE(TAULU_KAYNNIT.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";

        if (toimipiste_id != 0) {
            query += " AND TAULU_KAYNNIT.toimipiste_id = " + toimipiste_id;
        }
        if (tyontekija_id != 0) {
            query += " AND TAULU_KAYNNIT.tyontekija_id = " + tyontekija_id;
        }
        // The service type and service filters can both apply, and together they require the
        // visit's service to be that one and also of that type.
        if (palvelutyyppi_id != 0) {
            query += " AND TAULU_KAYNNIT.palvelu_id IN " +
            "(SELECT palvelu_id FROM TAULU_PALVELUT " +
            "WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";
        }
        if (palvelu_id != 0) {
            query += " AND TAULU_KAYNNIT.palvelu_id = " + palvelu_id;
        }
        if (asiakasryhma_id != 0) {
            query += " AND TAULU_KAYNNIT.asiakas_id IN " +
            "(SELECT asiakas_id FROM TAULU_ASIAKKAAT " +
            "WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }
        if (asiakas != null) {
            query += " AND TAULU_KAYNNIT.asiakas_id = " + asiakas.Asiakas_id;
        }

        query += " GROUP BY pvm ORDER BY pvm";

        // Replacement runs last because the filter subqueries above contain placeholders too.
        query = query.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        query = query.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        query = query.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        query = query.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        List<ApuLuokka> apu = new List<ApuLuokka>();

        try
        {
            SqliteTableAccess t = new SqliteTableAccess(typeof(Kaynti));

            DataTable ret = t.QueryTable(query);
            // Columns are read by position in SELECT order: date, total, count.
            foreach (DataRow r in ret.Rows)
            {
                DateTime pvm = Convert.ToDateTime(r[0]);
                double yhteensa = Convert.ToDouble(r[1]);
                int kpl = Convert.ToInt32(r[2]);

                apu.Add(new ApuLuokka(kpl, "", yhteensa, pvm));
            }
        }
        catch (Exception e) {
            throw e;
        }

        return apu;
    }
	
    /// <summary>
    /// Counts distinct customers per day, or per month when kuukausi is true; each item's total is
    /// 0.
    /// </summary>
    public List<ApuLuokka> kayntiAsiakkaat(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id,
        int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, bool kuukausi, Asiakas asiakas)
    {
        String muoto = "DATE(TAULU_KAYNNIT.paivamaara)";
        if (kuukausi) {
            // Every day of a month maps to that month's first day, so grouping by pvm yields one
            // row per month and a customer who visits twice in it counts once. The range filter
            // below still works by day, so months at the edges count only visits inside alku and
            // loppu.
            muoto = "STRFTIME(\"%Y-%m-01\", TAULU_KAYNNIT.paivamaara)";
        }

        string query =
            "SELECT " + muoto + " AS pvm, " +
            "COUNT(DISTINCT TAULU_KAYNNIT.asiakas_id) AS kpl " +
            "FROM TAULU_KAYNNIT " +
            "WHERE TAULU_KAYNNIT.poistettu != 1 " +
            "AND DATE(TAULU_KAYNNIT.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\"" +
            " AND DATE(TAULU_KAYNNIT.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";

        if (toimipiste_id != 0) {
            query += " AND TAULU_KAYNNIT.toimipiste_id = " + toimipiste_id;
        }
        if (tyontekija_id != 0) {
            query += " AND TAULU_KAYNNIT.tyontekija_id = " + tyontekija_id;
        }
        if (palvelutyyppi_id != 0) {
            query += " AND TAULU_KAYNNIT.palvelu_id IN " +
            "(SELECT palvelu_id FROM TAULU_PALVELUT " +
            "WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";
        }
        if (palvelu_id != 0) {
            query += " AND TAULU_KAYNNIT.palvelu_id = " + palvelu_id;
        }
        if (asiakasryhma_id != 0) {
            query += " AND TAULU_KAYNNIT.asiakas_id IN " +
            "(SELECT asiakas_id FROM TAULU_ASIAKKAAT " +
            "WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }
        if (asiakas != null) {
            query += " AND TAULU_KAYNNIT.asiakas_id = " + asiakas.Asiakas_id;
        }

        query += " GROUP BY pvm ORDER BY pvm";

        // No invoice table appears in this query, so only three placeholders are replaced.
        query = query.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        query = query.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        query = query.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        List<ApuLuokka> apu = new List<ApuLuokka>();

        try
        {
            SqliteTableAccess t = new SqliteTableAccess(typeof(Kaynti));

            DataTable ret = t.QueryTable(query);
            foreach (DataRow r in ret.Rows)
            {
                DateTime pvm = Convert.ToDateTime(r[0]);
                int kpl = Convert.ToInt32(r[1]);

                apu.Add(new ApuLuokka(kpl, "", 0, pvm));
            }
        }
        catch (Exception e)
        {
            throw e;
        }

        return apu;
    }
	
    #endregion
}
