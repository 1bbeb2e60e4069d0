/*
 * Reads bookings from the local SQLite store. Each method creates a SqliteTableAccess for the
 * Varaus type and passes it either a filter or a full SQL string. The returned DataTable becomes
 * Varaus objects through AppHelpers.ToVarausList, or a count, per-day totals or billing rows.
 * Table names are looked up at run time through SessionManager.annaTaulu, and values are
 * concatenated into the SQL text. Both name searches start from muodostaHakustring and add time
 * and employee conditions to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

public class ReservationDao : GeneerinenLokaaliDAO<Varaus>, IVarausDAO
{

    /// <summary>
    /// Returns the customer's bookings that are not marked deleted. A null or empty result gives an
    /// empty list, not null.
    /// </summary>
    public List<Varaus> haeAsiakkaalla(int asiakas_id)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.Select("Asiakas_id=" + asiakas_id + " and Poistettu=0");
        List<Varaus> vlist = new List<Varaus>();
        if (dt == null)
            return vlist;
        if (dt.Rows.Count == 0)
            return vlist;
        return AppHelpers.ToVarausList(dt);
    }

    /// <summary>
    /// Returns the customer's bookings with Eisaapunut set to 1. Unlike haeAsiakkaalla, it does not
    /// filter out rows marked deleted.
    /// </summary>
    public List<Varaus> haePeruuttamattomat(int asiakas_id)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.Select("Asiakas_id=" + asiakas_id + " and Eisaapunut=1");
        List<Varaus> vlist = new List<Varaus>();
        if (dt == null)
            return vlist;
        if (dt.Rows.Count == 0)
            return vlist;
        return AppHelpers.ToVarausList(dt);
    }

    /// <summary>
    /// Counts the same rows that haePeruuttamattomat returns, using COUNT(*) in SQLite instead of
    /// loading them. Returns 0 when the result has no row.
    /// </summary>
    public int haePeruuttamattomatKpl(int asiakas_id)
    {
        int laskuri = 0;
        string sql = "SELECT COUNT(*) FROM " + SessionManager.annaTaulu(typeof(Varaus)).TableName + " WHERE Asiakas_id = " + asiakas_id + " AND Eisaapunut = 1";
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.QueryTable(sql);
        if (dt.Rows.Count > 0)
            laskuri = Convert.ToInt32(dt.Rows[0][0]);
        return laskuri;
    }

    /// <summary>
    /// Returns every booking with the given Toistuva_id, deleted ones included, because no
    /// Poistettu condition is added.
    /// </summary>
    public List<Varaus> haeToistuvat(int toistuva_id)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.Select("Toistuva_id=" + toistuva_id);

        List<Varaus> vlist = new List<Varaus>();
        if (dt == null)
            return vlist;
        if (dt.Rows.Count == 0)
            return vlist;
        return AppHelpers.ToVarausList(dt);
    }

    /// <summary>
    /// Searches bookings by name words. It matches customer names by default and employee names
    /// when haeTyontekijaa is true; poistetut set to true keeps deleted bookings in the result.
    /// </summary>
    public List<Varaus> haeSanalla(string[] hakusanat, bool haeTyontekijaa, bool poistetut, List<int> tyontekija_idt)
    {
        string hakustring = muodostaHakustring(hakusanat, haeTyontekijaa, poistetut);

        // rajataan hakua tyontekijoihin jotta vain lupajaan saa varaukset hakuun
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            // For ids 3 and 7 this appends " and ( varaus.Tyontekija_id = 3 or
            // varaus.Tyontekija_id = 7 ) " after the WHERE clause built by muodostaHakustring. A
            // null or empty list leaves employees unrestricted.
            hakustring += " and ( ";
            for (int s = 0; s < tyontekija_idt.Count; s++)
            {
                hakustring += "varaus.Tyontekija_id = " + tyontekija_idt[s];
                if (s < tyontekija_idt.Count - 1)
                    hakustring += " or ";
            }
            hakustring += " ) ";
        }

        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.ExecuteSelect("SELECT * " + hakustring + ";");

        return AppHelpers.ToVarausList(dt);
    }

    /// <summary>
    /// Runs the same search as the overload above, further limited to bookings that overlap the
    /// window from alku to loppu.
    /// </summary>
    public List<Varaus> haeSanalla(string[] sanat, DateTime alku, DateTime loppu, bool haeTyontekijaa, bool poistetut, List<int> tyontekija_idt)
    {
        // Shrinking the window by one second at each end keeps out bookings that only touch it.
        // For 10:00–11:00 the bounds become 10:00:01 and 10:59:59, so a booking ending at 10:00
        // satisfies none of the BETWEEN tests.
        alku = alku.AddSeconds(1);
        loppu = loppu.AddSeconds(-1);
        string a = alku.ToString("s");
        string b = loppu.ToString("s");
        string hakustring = muodostaHakustring(sanat, haeTyontekijaa, poistetut);
        // A booking matches when its start or end lies inside the window, or when it covers the
        // whole window, which is the case of a window inside one long booking.
        hakustring += " and ( (varaus.Aika_alkaa between '" + a
            + "' and '" + b
            + "' or varaus.Aika_paattyy between '" + a
            + "' and '" + b
            + "') or ('" + a
            + "' between varaus.Aika_alkaa and varaus.Aika_paattyy and '" + b
            + "' between varaus.Aika_alkaa and varaus.Aika_paattyy) )";

        // rajataan hakua tyontekijoihin jotta vain lupajaan saa varaukset hakuun
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            hakustring += " and ( ";
            for (int s = 0; s < tyontekija_idt.Count; s++)
            {
                hakustring += "varaus.Tyontekija_id = " + tyontekija_idt[s];
                if (s < tyontekija_idt.Count - 1)
                    hakustring += " or ";
            }
            hakustring += " ) ";
        }

        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.ExecuteSelect("SELECT * " + hakustring + ";");
        
        return AppHelpers.ToVarausList(dt);
    }    

    /// <summary>
    /// Passes the range straight to GetBilledReservations; no SQL is built here.
    /// </summary>
    public List<LaskutettuVaraus> haeLaskutetutVaraukset(DateTime alku, DateTime loppu)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        
        return sqldao.GetBilledReservations(alku, loppu);
    }

    // hakee kaynnit haetusta ajasta riippuen TS. varausluvut
    public List<LaskutettuVaraus> haeKayntiVaraukset(DateTime alku, DateTime loppu)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));

        return sqldao.GetReservationVisits(alku, loppu);
    }

    /// <summary>
    /// Returns undeleted bookings where the id is the customer or the payer. A booking with both
    /// set to the id is one row, so it appears once.
    /// </summary>
    public List<Varaus> haeAsiakkaallaTaiMaksajalla(int asiakas_id)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        DataTable dt = sqldao.Select("(Asiakas_id=" + asiakas_id + " OR Maksaja_id=" + asiakas_id + ") AND Poistettu=0");
        List<Varaus> vlist = new List<Varaus>();
        if (dt == null)
            return vlist;
        if (dt.Rows.Count == 0)
            return vlist;
        return AppHelpers.ToVarausList(dt);
    }

    /// <summary>
    /// Lists future, undeleted bookings that collide with something for the same employee. With
    /// poissaolot true the collision is with one of the employee's absences; otherwise it is with
    /// another booking.
    /// </summary>
    public List<Varaus> haeTulevatPaallekkaiset(bool poissaolot)
    {
        SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
        string sql = "";
        if (poissaolot)
        {
            // An absence whose start is before its end is compared by time as a half-open
            // interval: booking 10:00–11:00 hits absence 10:30–12:00 but not one starting at
            // 11:00. An absence whose start is not before its end counts as its whole day, and a
            // booking hits it by starting on, ending on or spanning that date.
            sql = "SELECT a.* " +
                "FROM " + SessionManager.annaTaulu(typeof(Varaus)).TableName + " AS a " +
                "INNER JOIN " + SessionManager.annaTaulu(typeof(Poissaolo)).TableName + " AS b ON " +
                "((b.alkaa < b.paattyy AND ((a.aika_alkaa >= b.alkaa AND a.aika_alkaa < b.paattyy) OR " +
                "(a.aika_paattyy > b.alkaa AND a.aika_paattyy <= b.paattyy) OR " +
                "(a.aika_alkaa < b.alkaa AND a.aika_paattyy > b.paattyy) OR " +
                "(b.alkaa < a.aika_alkaa AND b.paattyy > a.aika_paattyy))) OR " +
                "(b.alkaa >= b.paattyy AND (" +
                "DATE(a.aika_alkaa) = DATE(b.alkaa) OR " +
                "DATE(a.aika_paattyy) = DATE(b.alkaa) OR " +
                "(DATE(a.aika_alkaa) < DATE(b.alkaa) AND DATE(a.aika_paattyy) > DATE(b.alkaa))))) " +
                "WHERE a.tyontekija_id = b.tyontekija_id AND a.poistettu != 1 AND b.poistettu != 1 AND a.aika_alkaa > datetime('now')";
        }
        else
        {
            // In this self-join, a.varaus_id != b.varaus_id keeps a booking from matching itself,
            // and break rows (tauko) are excluded on both sides. There is no DISTINCT, so a
            // booking that overlaps two others is returned twice.
            sql = "SELECT a.* " +
                "FROM " + SessionManager.annaTaulu(typeof(Varaus)).TableName + " AS a " +
                "INNER JOIN " + SessionManager.annaTaulu(typeof(Varaus)).TableName + " AS b ON " +
                "((a.aika_alkaa >= b.aika_alkaa AND a.aika_alkaa < b.aika_paattyy) OR " +
                "(a.aika_paattyy > b.aika_alkaa AND a.aika_paattyy <= b.aika_paattyy) OR " +
                "(a.aika_alkaa < b.aika_alkaa AND a.aika_paattyy > b.aika_paattyy)) " +
                "WHERE a.varaus_id != b.varaus_id AND a.tyontekija_id = b.tyontekija_id AND a.poistettu != 1 AND b.poistettu != 1 AND a.tauko = 0 AND b.tauko = 0" +
                " AND a.aika_alkaa > datetime('now')";
        }

        DataTable dt = sqldao.ExecuteSelect(sql);

        List<Varaus> vlist = new List<Varaus>();
        if (dt == null)
            return vlist;
        if (dt.Rows.Count == 0)
            return vlist;

        // Only the columns of "a" are selected, and ExecuteSelect names them as in the booking
        // table, without the alias.
        return AppHelpers.ToVarausList(dt);
    }

    /// <summary>
    /// Builds the FROM and WHERE part of the query, without SELECT. Every word must appear in the
    /// first or last name of the customer (or employee). For example, ["Ann", "Lee"] needs both
    /// words, each found in either field.
    /// </summary>
    private string muodostaHakustring(string[] sanat, bool haeTyontekijaa, bool poistetut)
    {
        string hakustring;
        bool poikkeus = false;
        // A single empty word sets poikkeus. In the customer branch this also admits bookings with
        // Asiakas_id 0 or -1; the employee branch ignores the flag.
        if (sanat.Length == 1 && sanat[0].Length == 0)
            poikkeus = true;
        if (haeTyontekijaa)
        {
            hakustring = "from " + SessionManager.annaTaulu(typeof(Varaus)).TableName +
                " as varaus where ( varaus.Tyontekija_id in (select tekija.Tyontekija_id from " +
                SessionManager.annaTaulu(typeof(Tyontekija)).TableName + " as tekija where ( ";
            for (int x = 0; x < sanat.Length; x++)
            {
                // Doubling single quotes keeps a word such as it's inside its string literal. A
                // null word concatenates as empty, becomes like '%%', and matches every name.
                string sana = sanat[x] == null ? null : sanat[x].Replace("'", "''");
                hakustring = hakustring + "( tekija.Etunimi like '%" + sana + "%' or " +
                    "tekija.Sukunimi like '%" + sana + "%' )";
                if (x != sanat.Length - 1)
                    hakustring = hakustring + " and ";
            }
            // These endings close the three parentheses opened above. The deleted filter sits
            // inside the outermost one, so it applies to every match.
            if (poistetut)
                hakustring = hakustring + " ) ) )";
            else
                hakustring = hakustring + " ) ) and varaus.Poistettu <> 1 )";
        }
        else
        {
            hakustring = "from " + SessionManager.annaTaulu(typeof(Varaus)).TableName +
                " as varaus where ( ( varaus.Asiakas_id in (select asiakas.Asiakas_id from " +
                SessionManager.annaTaulu(typeof(Asiakas)).TableName + " as asiakas where (";
            for (int x = 0; x < sanat.Length; x++)
            {
                string sana = sanat[x] == null ? null : sanat[x].Replace("'", "''");
                hakustring = hakustring + "( asiakas.Etunimi like '%" + sana + "%' or " +
                    "asiakas.Sukunimi like '%" + sana + "%' ) ";
                if (x != sanat.Length - 1)
                    hakustring = hakustring + " and ";
            }
            // Closes the subquery and name condition, then adds the optional 0/-1 alternative
            // before the deleted filter is ANDed on.
            hakustring = hakustring + " ) ) " + (poikkeus ? "or varaus.Asiakas_id = 0 or varaus.Asiakas_id = -1" : "") + " ) ";
            if (poistetut)
                hakustring = hakustring + " )";
            else
                hakustring = hakustring + " and varaus.Poistettu <> 1 )";

        }

        return hakustring;
    }

    /// <summary>
    /// Builds per-day statistics for bookings starting from alku to loppu, both days inclusive.
    /// Each ApuLuokka holds the count, the summed price and the day.
    /// </summary>
    public List<ApuLuokka> varausTilastot(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, Asiakas asiakas)
    {
        string sql;

        // The LEFT JOIN pairs each undeleted, non-break booking with undeleted billing events of
        // type 3 whose tapahtuma_id is the booking id. A booking without such an event adds 0 to
        // the sum, and a booking with two events is counted twice.
        sql = "SELECT DATE(TAULU_VARAUKSET.aika_alkaa) AS pvm, SUM(IFNULL(TAULU_LTAPAHTUMAT.hinta, 0)) AS yhteensa, COUNT(TAULU_VARAUKSET.varaus_id) AS kpl FROM TAULU_VARAUKSET LEFT JOIN TAULU_LTAPAHTUMAT ON (TAULU_VARAUKSET.varaus_id = TAULU_LTAPAHTUMAT.tapahtuma_id AND TAULU_LTAPAHTUMAT.tyyppi = 3 AND TAULU_LTAPAHTUMAT.poistettu != 1) WHERE TAULU_VARAUKSET.poistettu != 1 AND TAULU_VARAUKSET.tauko = 0 AND DATE(TAULU_VARAUKSET.aika_alkaa) >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND DATE(TAULU_VARAUKSET.aika_alkaa) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";

        // Each filter below applies only when its id is nonzero, so 0 means no restriction.
        if (toimipiste_id != 0)
            sql = sql + " AND TAULU_VARAUKSET.toimipiste_id = " + toimipiste_id;

        if (tyontekija_id != 0)
            sql = sql + " AND TAULU_VARAUKSET.tyontekija_id = " + tyontekija_id;

        if (palvelutyyppi_id != 0)
            sql = sql + " AND TAULU_VARAUKSET.palvelu_id IN (SELECT palvelu_id FROM TAULU_PALVELUT WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";

        if (palvelu_id != 0)
            sql = sql + " AND TAULU_VARAUKSET.palvelu_id = " + palvelu_id;

        // A customer's group is matched through its luku2 column.
        if (asiakasryhma_id != 0)
            sql = sql + " AND TAULU_VARAUKSET.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";

        if (asiakas != null)
            sql = sql + " AND TAULU_VARAUKSET.asiakas_id = " + asiakas.Asiakas_id;

        sql = sql + " GROUP BY pvm ORDER BY pvm";
        // Placeholders are replaced after all filters are added, so the names inside the
        // subqueries are resolved too.
        sql = sql.Replace("TAULU_VARAUKSET", SessionManager.annaTaulu(typeof(Varaus)).TableName);
        sql = sql.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        sql = sql.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        sql = sql.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        List<ApuLuokka> ltaulukko = new List<ApuLuokka>();

        try
        {
            SqliteTableAccess sqldao = new SqliteTableAccess(typeof(Varaus));
            DataTable dt = sqldao.QueryTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                DateTime pvm = Convert.ToDateTime(dr[0]);
                double yhteensa_summa = Convert.ToDouble(dr[1]);
                int kpl = Convert.ToInt32(dr[2]);

                ltaulukko.Add(new ApuLuokka(kpl, "", yhteensa_summa, pvm));
            }
        }
        catch (Exception e)
        {
            // A failure in the query or in the conversions reaches the caller, and no partial list
            // is returned.
            throw e;
        }

        return ltaulukko;
    }
}
