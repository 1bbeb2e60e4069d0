/*
 * Reads customer data from SQLite tables by building SQL text, running it through a new
 * SqliteTableAccess, and turning each returned DataRow into an Asiakas or a count. Free-text
 * search builds its WHERE fragment in muodostaHakustring, and haeSanalla then appends employee,
 * type and limit clauses to it. The payer lookup tries the owner first when LicenseForm.Industry
 * is 7, and falls back to the customer group's payer. Both new-customer statistics methods count a
 * customer on the date of their earliest non-deleted visit. Table names come from
 * SessionManager.annaTaulu, so each query runs against the session's current tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

/// <summary>
/// No state is kept between calls: every method opens its own SqliteTableAccess and builds its SQL
/// from scratch.
/// </summary>
public class CustomerDao2 : GeneerinenLokaaliDAO<Asiakas>, IAsiakasDAO, IGeneerinenDAO<Asiakas>
{
    /// <summary>
    /// Counts customers whose earliest visit falls inside [alku, loppu]. The inner query takes
    /// MIN(paivamaara) per customer, and HAVING filters on that minimum, so a customer with visits
    /// on day 3 and day 10 is not counted for days 5–12, because their first visit is on day 3.
    /// Both bounds are inclusive and keep their time of day, because the "s" format writes the full
    /// date and time.
    /// </summary>
    public int uudetAsiakkaat(DateTime alku, DateTime loppu)
    {
        int uudet_asiakkaat = 0;

        string cmd_asiakkaat = "SELECT COUNT(*) as count FROM " +
            "(SELECT a.asiakas_id, MIN(k.paivamaara) as pvm FROM " +
            SessionManager.annaTaulu(typeof(Asiakas)).TableName +
            " AS a INNER JOIN " + SessionManager.annaTaulu(typeof(Kaynti)).TableName + " AS k " +
            "ON a.asiakas_id = k.asiakas_id WHERE a.poistettu != 1 AND k.poistettu != 1 " +
            "GROUP BY a.asiakas_id HAVING pvm >= '" + alku.ToString("s") + "' AND " +
            "pvm <= '" + loppu.ToString("s") + "') as inner_query";

        // asiakkaat
        try
        {
            // QueryTable is given the whole statement, while Select elsewhere in this class is
            // given only a condition.
            SqliteTableAccess asiakas = new SqliteTableAccess(typeof(Asiakas));
            DataTable dt = asiakas.QueryTable(cmd_asiakkaat);

            // COUNT(*) in the outer query always returns exactly one row, so Rows[0] exists and
            // holds 0 when no customer qualifies.
            uudet_asiakkaat = Convert.ToInt32(dt.Rows[0].ItemArray[0]);
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return uudet_asiakkaat;
    }

    /// <summary>
    /// The condition is built in layers: the search fragment, an optional employee filter, an
    /// optional type filter, then LIMIT. Select receives this as a condition string, as in the
    /// other lookups. The first layer is wrapped in parentheses when hakustr is set, so the later
    /// AND clauses apply to both search alternatives.
    /// </summary>
    public List<Asiakas> haeSanalla(string[] sanat, string hakustr, int limit, List<int> tyontekija_idt, bool vain_alusta, HaeAsiakasTyypit tyyppi)
    {
        string cmd = muodostaHakustring(sanat, hakustr, vain_alusta);

        // A null or empty list adds no employee filter. The ids are ORed inside one parenthesised
        // group, so [4, 9] gives " and ( Tyontekija_id = 4 or Tyontekija_id = 9 ) ".
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            cmd = cmd + " and ( ";

            for (int i = 0; i < tyontekija_idt.Count; i++)
            {
                cmd = cmd + "Tyontekija_id = " + tyontekija_idt[i];
                if (i < tyontekija_idt.Count - 1)
                {
                    cmd = cmd + " or ";
                }
            }

            cmd = cmd + " ) ";
        }

        // Each case adds one Tyyppi condition. Muu matches types 0 and 1, and the two combined
        // cases match type 0 plus one other type. Any value without a case leaves Tyyppi
        // unfiltered.
        switch (tyyppi)
        {
            case HaeAsiakasTyypit.Maksaja:
                cmd = cmd + " AND Tyyppi = 0";
                break;

            case HaeAsiakasTyypit.Omistaja:
                cmd = cmd + " AND Tyyppi = 1";
                break;

            case HaeAsiakasTyypit.Potilas:
                cmd = cmd + " AND Tyyppi = 2";
                break;

            case HaeAsiakasTyypit.Tyontekija:
                cmd = cmd + " AND Tyyppi = 3";
                break;

            case HaeAsiakasTyypit.Muu:
                cmd = cmd + " AND (Tyyppi = 0 OR Tyyppi = 1)";
                break;

            case HaeAsiakasTyypit.Maksaja_Potilas:
                cmd = cmd + " AND (Tyyppi = 0 OR Tyyppi = 2)";
                break;

            case HaeAsiakasTyypit.Maksaja_Tyontekija:
                cmd = cmd + " AND (Tyyppi = 0 OR Tyyppi = 3)";
                break;
        }

        // A zero or negative limit leaves the result unbounded.
        if (limit > 0)
        {
            cmd = cmd + " LIMIT " + limit;
        }

        List<Asiakas> asiakkaat = new List<Asiakas>();
        
        SqliteTableAccess dao = new SqliteTableAccess(typeof(Asiakas));
        DataTable dt = dao.Select(cmd);

        foreach (DataRow row in dt.Rows)
        {
            asiakkaat.Add(new Asiakas(row));
        }                        

        return asiakkaat;
    }

    /// <summary>
    /// Finds non-deleted customers whose Teksti5 matches htunnus, leaving out the customer with id
    /// ei_haettava_asiakas_id. Single quotes are doubled so the value stays one literal. Because
    /// the comparison uses LIKE, any % or _ in htunnus acts as a wildcard. A null htunnus becomes
    /// '', which matches only an empty Teksti5, and the LENGTH test then drops that whenever
    /// minimi_pituus is above 0.
    /// </summary>
    public List<Asiakas> haeHenkilotunnuksella(string htunnus, int ei_haettava_asiakas_id, int minimi_pituus)
    {
        List<Asiakas> asiakkaat = new List<Asiakas>();

        try
        {
            SqliteTableAccess dao = new SqliteTableAccess(typeof(Asiakas));
            DataTable dt = dao.Select("Teksti5 LIKE '" + (htunnus ?? string.Empty).Replace("'", "''") + "' AND Asiakas_id != " + ei_haettava_asiakas_id + " AND LENGTH(Teksti5) >= " + minimi_pituus + " AND Poistettu != 1");
            foreach (DataRow row in dt.Rows)
            {
                asiakkaat.Add(new Asiakas(row));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return asiakkaat;
    }

    /// <summary>
    /// Builds a WHERE fragment. Every word in sanat must match some field, because the word groups
    /// are joined with AND. The whole hakustr is an OR alternative to that group, e.g. "(((w1) and
    /// (w2)) OR ((hakustr)))". Postinumero must match exactly, while the other fields use LIKE.
    /// </summary>
    private string muodostaHakustring(string[] sanat, string hakustr, bool vain_alusta)
    {
        string cmd = "(";
        // Each word becomes one parenthesised OR group over the name and text fields. When
        // AppSettings.Lomake_hae_myos_osoitteesta is set, Lahiosoite, Postinumero and Postipaikka
        // are added to the group.
        for (int i = 0; i < sanat.Length; i++)
        {
            // sallitaan osoitteen haku
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                if (vain_alusta) // Palauttaa vain alkavat
                {
                    // With vain_alusta the pattern is 'word%', a prefix match. Doubling quotes
                    // turns O'Brien into 'O''Brien%'.
                    cmd = cmd + "( Etunimi like '" + sanat[i].Replace("'", "''") + "%' "
                 + "or Sukunimi like '" + sanat[i].Replace("'", "''") + "%' or Teksti5 like '" + sanat[i].Replace("'", "''")
                 + "%' or Teksti6 like '" + sanat[i].Replace("'", "''") + "%' or Teksti7 like '" + sanat[i].Replace("'", "''")
                 + "%' or Lahiosoite like '" + sanat[i].Replace("'", "''")
                 + "%' or Postinumero = '" + sanat[i].Replace("'", "''")
                 + "' or Postipaikka like '" + sanat[i].Replace("'", "''") + "%' ) ";
                }
                else // Palauttaa alkavat ja sisaltavat
                {
                    // Without vain_alusta the pattern is '%word%', so the word may appear anywhere
                    // in the field. Postinumero is still compared exactly.
                    cmd = cmd + "( Etunimi like '%" + sanat[i].Replace("'", "''") + "%' "
                 + "or Sukunimi like '%" + sanat[i].Replace("'", "''") + "%' or Teksti5 like '%" + sanat[i].Replace("'", "''")
                 + "%' or Teksti6 like '%" + sanat[i].Replace("'", "''") + "%' or Teksti7 like '%" + sanat[i].Replace("'", "''")
                 + "%' or Lahiosoite like '%" + sanat[i].Replace("'", "''")
                 + "%' or Postinumero = '" + sanat[i].Replace("'", "''")
                 + "' or Postipaikka like '%" + sanat[i].Replace("'", "''") + "%' ) ";
                }
            }
            else // Ei salleta osoitteen hakua
            {
                if (vain_alusta) // Palauttaa vain alkavat
                {
                    cmd = cmd + "( Etunimi like '" + sanat[i].Replace("'", "''") + "%' "
                 + "or Sukunimi like '" + sanat[i].Replace("'", "''") + "%' or Teksti5 like '" + sanat[i].Replace("'", "''")
                 + "%' or Teksti6 like '" + sanat[i].Replace("'", "''") + "%' or Teksti7 like '" + sanat[i].Replace("'", "''")
                 + "%' ) ";
                }
                else
                {
                    cmd = cmd + "( Etunimi like '%" + sanat[i].Replace("'", "''") + "%' "
                 + "or Sukunimi like '%" + sanat[i].Replace("'", "''") + "%' or Teksti5 like '%" + sanat[i].Replace("'", "''")
                 + "%' or Teksti6 like '%" + sanat[i].Replace("'", "''") + "%' or Teksti7 like '%" + sanat[i].Replace("'", "''")
                 + "%' ) ";
                }
            }

            // " and " goes between groups but not after the last one. For ["ann", "lee"] this
            // gives "((…ann…) and (…lee…) ".
            if (i != sanat.Length - 1)
            {
                cmd = cmd + " and ";
            }
        }

        // With a null hakustr the fragment holds only the word groups. Otherwise the whole phrase,
        // for example "ann lee", is tried as one value against the same fields.
        if (hakustr != null)
        {
            // This closes the word group and opens the alternative, so a row matches either every
            // word or the whole phrase.
            cmd = cmd + ") OR (";
            // sallitaan osoitteen haku
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                if (vain_alusta) // Palauttaa vain alkavat
                {
                    cmd = cmd + "( Etunimi like '" + hakustr.Replace("'", "''") + "%' "
                 + "or Sukunimi like '" + hakustr.Replace("'", "''") + "%' or Teksti5 like '" + hakustr.Replace("'", "''")
                 + "%' or Teksti6 like '" + hakustr.Replace("'", "''") + "%' or Teksti7 like '" + hakustr.Replace("'", "''")
                 + "%' or Lahiosoite like '" + hakustr.Replace("'", "''")
                 + "%' or Postinumero = '" + hakustr.Replace("'", "''")
                 + "' or Postipaikka like '" + hakustr.Replace("'", "''") + "%' ) ";
                }
                else // Palauttaa alkavat ja sisaltavat
                {
                    cmd = cmd + "( Etunimi like '%" + hakustr.Replace("'", "''") + "%' "
                 + "or Sukunimi like '%" + hakustr.Replace("'", "''") + "%' or Teksti5 like '%" + hakustr.Replace("'", "''")
                 + "%' or Teksti6 like '%" + hakustr.Replace("'", "''") + "%' or Teksti7 like '%" + hakustr.Replace("'", "''")
                 + "%' or Lahiosoite like '%" + hakustr.Replace("'", "''")
                 + "%' or Postinumero = '" + hakustr.Replace("'", "''")
                 + "' or Postipaikka like '%" + hakustr.Replace("'", "''") + "%' ) ";
                }
            }
            else // Ei salleta osoitteen hakua
            {
                if (vain_alusta) // Palauttaa vain alkavat
                {
                    cmd = cmd + "( Etunimi like '" + hakustr.Replace("'", "''") + "%' "
                 + "or Sukunimi like '" + hakustr.Replace("'", "''") + "%' or Teksti5 like '" + hakustr.Replace("'", "''")
                 + "%' or Teksti6 like '" + hakustr.Replace("'", "''") + "%' or Teksti7 like '" + hakustr.Replace("'", "''")
                 + "%' ) ";
                }
                else // Palauttaa alkavat ja sisaltavat
                {
                    cmd = cmd + "( Etunimi like '%" + hakustr.Replace("'", "''") + "%' "
                 + "or Sukunimi like '%" + hakustr.Replace("'", "''") + "%' or Teksti5 like '%" + hakustr.Replace("'", "''")
                 + "%' or Teksti6 like '%" + hakustr.Replace("'", "''") + "%' or Teksti7 like '%" + hakustr.Replace("'", "''")
                 + "%' ) ";
                }
            }
        }
        // This closes whichever group is still open: the word group, or the hakustr alternative.
        cmd = cmd + ")";

        // Wraps both alternatives so that conditions appended by the caller apply to each of them.
        if (hakustr != null)
        {
            cmd = "(" + cmd + ")";
        }

        return cmd;
    }

    public List<LaskutettuVaraus> haeVaraustenMaara()
    {
        // Passes null as the id list to the overload. What null selects is decided by
        // GetCustomerReservationCounts.
        return haeVaraustenMaara(null);
    }

    public List<LaskutettuVaraus> haeKayntienMaara()
    {
        // Passes null as the id list to the overload. What null selects is decided by
        // GetCustomerVisitCounts.
        return haeKayntienMaara(null);
    }

    public List<LaskutettuVaraus> haeVaraustenMaara(List<int> asiakas_idt)
    {
        // Counting is left entirely to SqliteTableAccess, bound to the reservation table.
        SqliteTableAccess varDao = new SqliteTableAccess(typeof(Varaus));

        return varDao.GetCustomerReservationCounts(asiakas_idt);
    }

    public List<LaskutettuVaraus> haeKayntienMaara(List<int> asiakas_idt)
    {
        // Counting is left entirely to SqliteTableAccess, bound to the visit table.
        SqliteTableAccess kayntiDao = new SqliteTableAccess(typeof(Kaynti));

        return kayntiDao.GetCustomerVisitCounts(asiakas_idt);
    }

    public List<LaskutettuVaraus> haeLaskuttamattomienTapahtumienMaara()
    {
        // Counting is left to SqliteTableAccess, bound to the Laskutapahtuma table.
        SqliteTableAccess laskuDao = new SqliteTableAccess(typeof(Laskutapahtuma));

        return laskuDao.GetCustomerEventCounts();
    }

    /// <summary>
    /// Returns null when neither source gives a payer. When Industry is 7 and the owner lookup
    /// finds someone, the group payer is never consulted.
    /// </summary>
    public Asiakas annaAsiakkaanMaksaja(Asiakas asiakas)
    {
        Asiakas maksaja = null;

        if (LicenseForm.Industry == 7)
        {
            maksaja = maksajaOmistajanPerusteella(asiakas);
        }

        if (maksaja == null)
        {
            maksaja = maksajaAsiakasryhmanPerusteella(asiakas);
        }

        return maksaja;
    }

    private Asiakas maksajaOmistajanPerusteella(Asiakas asiakas)
    {
        // Omistaja_id values of 0 and -1 both mean no owner, so no lookup is made.
        if (asiakas == null || asiakas.Omistaja_id == 0 || asiakas.Omistaja_id == -1)
        {
            return null;
        }

        // Haetaan omistajan potilaalle maksaja Asiakas
        //      - tahan 'potilaalle' ei sovi omistajan '*' maksaja
        return annaIdlla(asiakas.Omistaja_id);
    }

    private Asiakas maksajaAsiakasryhmanPerusteella(Asiakas asiakas)
    {
        // Luku2 is used as the customer group id, as in the asiakasryhma_id filter of
        // uudetAsiakkaat. The values 0 and -1 mean no group.
        if (asiakas == null || asiakas.Luku2 == 0 || asiakas.Luku2 == -1)
        {
            return null;
        }

        List<Asiakas> asiakkaat = new List<Asiakas>();

        try
        {
            SqliteTableAccess dao = new SqliteTableAccess(typeof(Asiakas));
            // The subquery collects the maksaja_id of the group row, and the outer condition loads
            // those customers. Rows marked deleted are not excluded here.
            DataTable dt = dao.Select("Asiakas_id IN (select maksaja_id from " +
                SessionManager.annaTaulu(typeof(Asiakasryhma)).TableName + " where asiakasryhma_id = " + asiakas.Luku2 + ")");
            foreach (DataRow row in dt.Rows)
            {
                asiakkaat.Add(new Asiakas(row));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        // The query has no ORDER BY, so when several rows come back, the first one is whichever
        // the database returns first.
        if (asiakkaat.Count == 0) { return null; }

        // haetaan 1. asiakas
        return asiakkaat[0];
    }

    public List<Asiakas> haeAsiakkaatIdNumeroilla(int[] idt)
    {
        List<Asiakas> asiakkaat = new List<Asiakas>();
        // An empty array returns at once without a query. A null array throws
        // NullReferenceException here.
        if (idt.Length == 0)
        {
            return asiakkaat;
        }

        try
        {
            SqliteTableAccess aDAO = new SqliteTableAccess(typeof(Asiakas));

            string ehto = "Asiakas_id IN (";
            foreach (int l in idt)
            {
                // Every id is followed by a comma, and the last one is trimmed below: [3, 8]
                // becomes "Asiakas_id IN (3,8)". Duplicate ids still match each customer only
                // once, and rows are not returned in idt order.
                ehto = ehto + l + ",";
            }
            ehto = ehto.Substring(0, ehto.Length - 1);
            ehto = ehto + ")";

            DataTable dt = aDAO.Select(ehto);
            foreach (DataRow row in dt.Rows)
            {
                asiakkaat.Add(new Asiakas(row));
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return asiakkaat;
    }

    /// <summary>
    /// Returns one ApuLuokka per day that had at least one new customer, each holding that day's
    /// count; days with none are absent. The optional filters restrict the visits before MIN is
    /// taken, so with toimipiste_id set, a customer counts on their first visit to that location
    /// even if they visited elsewhere earlier.
    /// </summary>
    public List<ApuLuokka> uudetAsiakkaat(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, Asiakas asiakas)
    {
        string cmd_asiakkaat = "SELECT pvm, COUNT(aid) FROM " +
            "(SELECT a.asiakas_id AS aid, DATE(MIN(k.paivamaara)) AS pvm FROM TAULU_ASIAKKAAT AS a " +
            "INNER JOIN TAULU_KAYNNIT AS k " +
            "ON a.asiakas_id = k.asiakas_id " +
            "WHERE a.poistettu != 1 AND k.poistettu != 1";

        // For each filter, 0 means "not applied".
        if (toimipiste_id != 0)
        {
            cmd_asiakkaat = cmd_asiakkaat + " AND k.toimipiste_id = " + toimipiste_id;
        }

        if (tyontekija_id != 0)
        {
            cmd_asiakkaat = cmd_asiakkaat + " AND k.tyontekija_id = " + tyontekija_id;
        }

        if (palvelutyyppi_id != 0)
        {
            cmd_asiakkaat = cmd_asiakkaat + " AND k.palvelu_id IN (SELECT palvelu_id FROM TAULU_PALVELUT WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";
        }

        if (palvelu_id != 0)
        {
            cmd_asiakkaat = cmd_asiakkaat + " AND k.palvelu_id = " + palvelu_id;
        }

        if (asiakasryhma_id != 0)
        {
            cmd_asiakkaat = cmd_asiakkaat + " AND k.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }

        // Passing a customer narrows the statistic to that single customer, giving one row at
        // most.
        if (asiakas != null)
        {
            cmd_asiakkaat = cmd_asiakkaat + " AND k.asiakas_id = " + asiakas.Asiakas_id;
        }

        // DATE() and the yyyy-MM-dd bounds compare whole days, so every visit on the loppu date is
        // included. The outer GROUP BY pvm turns per-customer first dates into per-day counts.
        cmd_asiakkaat = cmd_asiakkaat +
            " GROUP BY a.asiakas_id HAVING pvm >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND " +
            "pvm <= \"" + loppu.ToString("yyyy-MM-dd") + "\") AS inner_query GROUP BY pvm ORDER BY pvm";

        // The TAULU_* placeholders are replaced as plain text, so each occurrence is swapped,
        // including those inside subqueries.
        cmd_asiakkaat = cmd_asiakkaat.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        cmd_asiakkaat = cmd_asiakkaat.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        cmd_asiakkaat = cmd_asiakkaat.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        // asiakkaat
        List<ApuLuokka> apuluokat = new List<ApuLuokka>();

        try
        {
            SqliteTableAccess kaynti = new SqliteTableAccess(typeof(Kaynti));
            DataTable dt = kaynti.QueryTable(cmd_asiakkaat);

            foreach (DataRow row in dt.Rows)
            {
                // Column 0 is the text from DATE() and column 1 is the COUNT for that day.
                DateTime pvm = Convert.ToDateTime(row[0]);
                int lkm = Convert.ToInt32(row[1]);

                ApuLuokka al = new ApuLuokka(lkm, "", 0, pvm);
                apuluokat.Add(al);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return apuluokat;
    }
}
