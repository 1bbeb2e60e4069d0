/*
 * Queries Varaus bookings through NHibernate, using HQL for searches and raw SQL for clash,
 * billing and statistics reports. Every database method follows one pattern: take
 * SessionManager.CurrentSession, begin a transaction with one reconnect-and-retry, run the query,
 * commit, and on error reset the session and rethrow; the finally block closes the session in
 * every case. Query results are read fully inside the transaction, and any filtering or
 * de-duplication happens in memory afterwards. muodostaHakustring writes :sanaN placeholders that
 * asetaHakusanat must later bind from the same word array.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using asiakashallinta;
using System.Collections;
using NHibernate.Criterion;
using NHibernate.Linq;
using System.Data;

public class VarausDao : GeneerinenDAO<Varaus>,  IVarausDAO
{
    private static log4net.ILog log =
        log4net.LogManager.GetLogger(typeof(VarausDao));

    /// <summary>
    /// Returns the non-deleted bookings whose Toistuva_id equals the given id.
    /// </summary>
    public List<Varaus> haeToistuvat(int toistuva_id)
    {
        List<Varaus> lista = new List<Varaus>();
        ISession session = null;
        ITransaction transaction = null;

        IList results;

        try
        {
            session = SessionManager.CurrentSession;

            // At most two attempts: the loop breaks on the first successful BeginTransaction, and
            // after a failure it logs the error and reconnects through SessionRecovery before the
            // second try.
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            results = session.CreateQuery("from asiakashallinta.Varaus as varaus where varaus.Toistuva_id = ?")
                       .SetParameter(0, toistuva_id, NHibernateUtil.Int32)
                       .List();

            transaction.Commit();
        }
        catch (Exception ex)
        {
            // The session is reset before the rollback; the finally block still closes it, and the
            // exception is rethrown to the caller.
            SessionManager.ResetSession();

            if (transaction != null)
            {
                transaction.Rollback();
            }

            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        // Only Poistettu == 0 passes here, so rows carrying any other flag value are dropped after
        // the query has run.
        foreach (Varaus var in results)
        {
            if (var.Poistettu == 0)
            {
                lista.Add(var);
            }
        }

        return lista;
    }


    /// <summary>
    /// Searches bookings by customer or employee name words, optionally including deleted ones and
    /// restricted to given employee ids.
    /// </summary>
    public List<Varaus> haeSanalla(string[] hakusanat, bool haeTyontekijaa, bool poistetut, List<int> tyontekija_idt)
    {
        String hakustring = "from asiakashallinta.Varaus as varaus where ";
        bool hakusanoilla = false;

        // Only the first word is checked; when it is missing or blank, no name filter is used and
        // only the deletion condition remains. With poistetut true, rows with Poistettu 1 are also
        // kept, because only -99 is excluded.
        if (hakusanat.Length == 0 || hakusanat[0] == null || hakusanat[0].Trim().Length == 0)
        {
            if (poistetut)
            {
                hakustring += "varaus.Poistettu != -99";
            }
            else
            {
                hakustring += "varaus.Poistettu != 1";
            }
        }
        else
        {
            // The built string already begins with the from clause and ends with a closing
            // parenthesis, so the clauses appended below combine with the whole name condition.
            hakustring = muodostaHakustring(hakusanat, haeTyontekijaa, poistetut);
            hakusanoilla = true;
        }

        List<Varaus> lista = new List<Varaus>();
        ISession session = null;
        ITransaction transaction = null;

        // Ids [4, 7] append " and ( varaus.Tyontekija_id = 4 or varaus.Tyontekija_id = 7 ) "; a
        // null or empty list adds no employee filter.
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            hakustring += " and ( ";

            for (int i = 0; i < tyontekija_idt.Count; i++)
            {
                hakustring += "varaus.Tyontekija_id = " + tyontekija_idt[i];

                if (i < tyontekija_idt.Count - 1)
                {
                    hakustring += " or ";
                }
            }

            hakustring += " ) ";
        }

        IList results;

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            IQuery query = session.CreateQuery(hakustring);
            // Word parameters are bound only when muodostaHakustring wrote :sanaN placeholders
            // into the query.
            if (hakusanoilla)
            {
                asetaHakusanat(query, hakusanat);
            }
            results = query.List();

            transaction.Commit();
        }
        catch (Exception ex)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Varaus var in results)
        {
            lista.Add(var);
        }

        return lista;
    }

    /// <summary>
    /// Same search as the other overload, further limited to bookings that overlap the period from
    /// alku to loppu.
    /// </summary>
    public List<Varaus> haeSanalla(string[] hakusanat, DateTime alku, DateTime loppu, bool haeTyontekijaa, bool poistetut, List<int> tyontekija_idt)
    {
        String hakustring = "from asiakashallinta.Varaus as varaus where ";
        bool hakusanoilla = false;

        if (hakusanat.Length == 0 || hakusanat[0] == null || hakusanat[0].Trim().Length == 0)
        {
            if (poistetut)
            {
                hakustring += "varaus.Poistettu != -99";
            }
            else
            {
                hakustring += "varaus.Poistettu != 1";
            }
        }
        else
        {
            hakustring = muodostaHakustring(hakusanat, haeTyontekijaa, poistetut);
            hakusanoilla = true;
        }

        // Narrowing the window by one second on each side stops the inclusive between from
        // matching bookings that only touch its edges. For 10:00–11:00 the window becomes
        // 10:00:01–10:59:59, so a 09:00–10:00 booking is left out, while a 10:30–12:00 one is
        // kept.
        alku = alku.AddSeconds(1);
        loppu = loppu.AddSeconds(-1);

        // A booking overlaps if its start or end lies in the window, or if the whole window lies
        // inside it; for example, a 09:00–12:00 booking encloses a 10:00–11:00 window and is
        // matched by the second part.
        hakustring += " and ( (varaus.Aika_alkaa between :alku and :loppu or varaus.Aika_paattyy between :alku and :loppu)" +
            " or (:alku between varaus.Aika_alkaa and varaus.Aika_paattyy and :loppu between varaus.Aika_alkaa and varaus.Aika_paattyy) )";

        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            hakustring += " and ( ";

            for (int i = 0; i < tyontekija_idt.Count; i++)
            {
                hakustring += "varaus.Tyontekija_id = " + tyontekija_idt[i];

                if (i < tyontekija_idt.Count - 1)
                {
                    hakustring += " or ";
                }
            }

            hakustring += " ) ";
        }

        List<Varaus> lista = new List<Varaus>();
        ISession session = null;
        ITransaction transaction = null;

        IList results;

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            IQuery query = session.CreateQuery(hakustring);
            query.SetParameter("alku", alku, NHibernateUtil.DateTime);
            query.SetParameter("loppu", loppu, NHibernateUtil.DateTime);
            if (hakusanoilla)
            {
                asetaHakusanat(query, hakusanat);
            }
            results = query.List();

            transaction.Commit();
        }
        catch (Exception ex)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Varaus var in results)
        {
            lista.Add(var);
        }

        return lista;
    }

    /// <summary>
    /// Returns future, non-deleted bookings that clash either with an absence of the same employee
    /// or with another booking of the same employee.
    /// </summary>
    public List<Varaus> haeTulevatPaallekkaiset(bool poissaolot)
    {
        List<Varaus> lista = new List<Varaus>();
        ISession session = null;
        ITransaction transaction = null;

        IList results;

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            // For absences, rows with alkaa < paattyy are compared as time intervals. Rows with
            // alkaa >= paattyy are compared by day: a booking matches if it starts or ends on the
            // absence's start day, or spans that day.
            if (poissaolot)
            {
                string sql = "SELECT a.* FROM " + SessionManager.annaTaulu(typeof(Varaus)).TableName +
                    " AS a INNER JOIN " + SessionManager.annaTaulu(typeof(Poissaolo)).TableName +
                    " AS b ON ((b.alkaa < b.paattyy AND ((a.aika_alkaa >= b.alkaa AND a.aika_alkaa < b.paattyy) OR " +
                    "(a.aika_paattyy > b.alkaa AND a.aika_paattyy <= b.paattyy) OR (a.aika_alkaa < b.alkaa AND a.aika_paattyy > b.paattyy) " +
                    "OR (b.alkaa < a.aika_alkaa AND b.paattyy > a.aika_paattyy))) OR (b.alkaa >= b.paattyy AND " +
                    "(DATE(a.aika_alkaa) = DATE(b.alkaa) OR DATE(a.aika_paattyy) = DATE(b.alkaa) OR " +
                    "(DATE(a.aika_alkaa) < DATE(b.alkaa) AND DATE(a.aika_paattyy) > DATE(b.alkaa))))) " +
                    "WHERE a.tyontekija_id = b.tyontekija_id AND a.poistettu != 1 AND b.poistettu != 1 AND a.aika_alkaa > NOW()";

                var query = session.CreateSQLQuery(sql);
                // AddEntity maps the a.* columns back to Varaus objects, so only the booking side
                // of each joined pair is returned.
                query.AddEntity("a", typeof(Varaus));

                results = query.List();
            }
            else
            {
                // In this self-join, pairs with the same varaus_id are excluded and breaks (tauko)
                // are ignored. Bookings at 10–11 and 11–12 do not clash, because the start and end
                // checks are half-open. The case where b lies inside a is found through the
                // reversed pair, since each pair is joined in both directions.
                string sql = "SELECT a.* FROM " + SessionManager.annaTaulu(typeof(Varaus)).TableName +
                    " AS a INNER JOIN " + SessionManager.annaTaulu(typeof(Varaus)).TableName +
                    " AS b ON ((a.aika_alkaa >= b.aika_alkaa AND a.aika_alkaa < b.aika_paattyy) OR " +
                    "(a.aika_paattyy > b.aika_alkaa AND a.aika_paattyy <= b.aika_paattyy) OR " +
                    "(a.aika_alkaa < b.aika_alkaa AND a.aika_paattyy > b.aika_paattyy)) WHERE a.varaus_id != b.varaus_id AND a.tyontekija_id = b.tyontekija_id " +
                       "AND a.poistettu != 1 AND b.poistettu != 1 AND a.tauko = 0 AND b.tauko = 0 AND a.aika_alkaa > NOW()";

                var query = session.CreateSQLQuery(sql);
                query.AddEntity("a", typeof(Varaus));

                results = query.List();
            }

            transaction.Commit();
        }
        catch (Exception ex)
        {
            SessionManager.ResetSession();
            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        // A booking comes once for each clash; it is listed once.
        foreach (Varaus var in results)
        {
            if (!onkoVarausListassa(lista, var.Varaus_id)) lista.Add(var);
        }

        return lista;
    }

    /// <summary>
    /// Checks the bookings about to be saved against the stored bookings of the same employee. It
    /// returns each clashing booking once and, if palautaOnlineVaraukset is set, the stored
    /// bookings it clashes with as well.
    /// </summary>
    public List<Varaus> haePaallekkaiset(List<Varaus> talletettavat, bool palautaOnlineVaraukset)
    {
        List<Varaus> lista = new List<Varaus>();

        // A null or empty input returns an empty list without opening a session.
        if (talletettavat == null || talletettavat.Count == 0)
        {
            return lista;
        }

        ISession session = null;
        ITransaction transaction = null;

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            foreach (Varaus talletettava in talletettavat)
            {
                // Deleted bookings are never reported as clashing.
                if (talletettava.Poistettu == 1)
                {
                    continue;
                }

                // Clashes are searched only among stored, non-deleted rows of the database, not
                // among the other items of talletettavat.
                IQuery query = session.CreateQuery("from asiakashallinta.Varaus as varaus where " +
                    "((varaus.Aika_alkaa between :alku and :loppu or varaus.Aika_paattyy between :alku and :loppu) or " +
                    "(:alku between varaus.Aika_alkaa and varaus.Aika_paattyy and :loppu between varaus.Aika_alkaa and varaus.Aika_paattyy)) and " +
                    "varaus.Tyontekija_id = :id  and varaus.Poistettu = 0");

                // The same one-second narrowing as in the period search, so bookings that only
                // touch back to back are not clashes.
                DateTime paiva1 = talletettava.Aika_alkaa.AddSeconds(1);
                DateTime paiva2 = talletettava.Aika_paattyy.AddSeconds(-1);

                query.SetParameter("alku", paiva1, NHibernateUtil.DateTime);
                query.SetParameter("loppu", paiva2, NHibernateUtil.DateTime);
                query.SetParameter("id", talletettava.Tyontekija_id, NHibernateUtil.Int32);

                IList results = query.List();

                if (results == null || results.Count == 0)
                {
                    /* ei päällekkäisyyksiä */
                    continue;
                }
                else
                {
                    // A single hit with the same Varaus_id is the stored copy of the booking
                    // itself, so there is no clash.
                    if (results.Count == 1 && (results[0] as Varaus).Varaus_id == talletettava.Varaus_id)
                    {
                        /* ei päällekkäisyyksiä, kyse on itsestään (eli samasta tietokantaversiosta) */
                        continue;
                    }
                    else
                    {
                        /* talletettavalla varauksella on päällekkäisyyksiä */
                        if (!onkoVarausListassa(lista, talletettava.Varaus_id))
                        {
                            lista.Add(talletettava);
                        }

                        // The stored copy of the booking itself is skipped by comparing ids, and
                        // the duplicate check keeps a stored booking that clashes with several
                        // saved ones from appearing more than once.
                        if (palautaOnlineVaraukset)
                        {
                            foreach (Varaus paallekkainen in results)
                            {
                                if (talletettava.Varaus_id != paallekkainen.Varaus_id && !onkoVarausListassa(lista, paallekkainen.Varaus_id))
                                {
                                    lista.Add(paallekkainen);
                                }
                            }
                        }
                    }
                }
            }

            transaction.Commit();
        }
        catch (Exception ex)
        {
            SessionManager.ResetSession();
            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        return lista;
    }

    /// <summary>
    /// Linear search by Varaus_id, used to keep each booking at most once in the result list.
    /// </summary>
    private bool onkoVarausListassa(List<Varaus> lista, int v_id)
    {
        foreach (Varaus var in lista)
        {
            if (var.Varaus_id == v_id)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Binds :sana0 … :sanaN-1 as %word% patterns, so each word matches anywhere in the name; the
    /// array must be the one given to muodostaHakustring, so that the names match its placeholders.
    /// </summary>
    private static void asetaHakusanat(IQuery query, string[] sanat)
    {
        for (int i = 0; i < sanat.Length; i++)
        {
            query.SetParameter("sana" + i, "%" + sanat[i] + "%", NHibernateUtil.String);
        }
    }

    /// <summary>
    /// Builds the HQL for a name search. Within one word, first name or last name may match; across
    /// words, all must match. For two words the condition reads ( (Etunimi like :sana0 or Sukunimi
    /// like :sana0) and (Etunimi like :sana1 or Sukunimi like :sana1) ).
    /// </summary>
    public String muodostaHakustring(String[] sanat, bool haeTyontekijaa, bool poistetut)
    {
        String query;
        bool asiakasarvot = false;

        if (sanat.Length == 1 && sanat[0].Length == 0)
        {
            asiakasarvot = true;
        }

        // The employee search matches bookings whose Tyontekija_id belongs to an employee with
        // matching names.
        if (haeTyontekijaa)
        {
            query = "from asiakashallinta.Varaus as varaus ";
            query += "where ( varaus.Tyontekija_id in ";
            query += "(select tekija.Tyontekija_id from asiakashallinta.Tyontekija as tekija where ( ";

            for (int i = 0; i < sanat.Length; i++)
            {
                query += "( tekija.Etunimi like :sana" + i + " or " +
                     "tekija.Sukunimi like :sana" + i + " )";

                if (i != sanat.Length - 1)
                {
                    query += " and ";
                }
            }

            // Both endings close the outer "where (" parenthesis; the non-deleted one adds
            // Poistettu <> 1 inside it first.
            if (poistetut)
            {                    
                query += " ) ) )";
            }
            else
            {
                query += " ) ) and varaus.Poistettu <> 1 )";
            }
        }
        else
        {
            // The customer search matches on Asiakas_id through a subquery over Asiakas names.
            query = "from asiakashallinta.Varaus as varaus ";
            query += "where ( ( varaus.Asiakas_id in ";
            query += "(select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where (";

            for (int i = 0; i < sanat.Length; i++)
            {
                query += "( asiakas.Etunimi like :sana" + i + " or " +
                    "asiakas.Sukunimi like :sana" + i + " ) ";

                if (i != sanat.Length - 1)
                {
                    query += " and ";
                }
            }

            // When asiakasarvot is set, bookings with Asiakas_id 0 or -1 are also accepted, inside
            // the same group as the name subquery.
            query += " ) ) " + (asiakasarvot == true ? "or varaus.Asiakas_id = 0 or varaus.Asiakas_id = -1" : "") + " ) ";


            if (poistetut)
            {
                query += " )";
            }
            else
            {
                query += " and varaus.Poistettu <> 1 )";
            }
        }

        return query;
    }

    /// <summary>
    /// Returns one LaskutettuVaraus per booking and billing-event pair of tyyppi 3, for bookings
    /// lying wholly between alku and loppu, with a flag showing whether the booking counts as
    /// billed.
    /// </summary>
    public List<LaskutettuVaraus> haeLaskutetutVaraukset(DateTime alku, DateTime loppu)
    {
        ISession session = null;
        ITransaction transaction = null;
        IDataReader reader = null;

        List<LaskutettuVaraus> ret = new List<LaskutettuVaraus>();

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            IDbCommand cmd = session.Connection.CreateCommand();
            // Table names are written literally here, not looked up with annaTaulu. Dates use the
            // "s" format (yyyy-MM-ddTHH:mm:ss). Because the invoice join is a LEFT JOIN, a missing
            // invoice leaves maksettu, maksettu_summa and suoritukset NULL.
            cmd.CommandText = "SELECT varaukset.varaus_id, varaukset.toimipiste_id, laskut.maksettu, " +
                "laskut.maksettu_summa, laskutapahtumat.hinta, (SELECT SUM(lasku_suoritukset.summa) " +
                "FROM lasku_suoritukset WHERE lasku_suoritukset.lasku_id = laskut.lasku_id GROUP BY " +
                "lasku_suoritukset.lasku_id) as suoritukset FROM varaukset INNER JOIN laskutapahtumat ON " + 
                "varaukset.varaus_id = laskutapahtumat.tapahtuma_id LEFT JOIN laskut ON " +
                "laskut.lasku_id = laskutapahtumat.lasku_id WHERE laskutapahtumat.tyyppi =3 AND " +
                "varaukset.aika_alkaa >= \"" + alku.ToString("s") + "\" AND varaukset.aika_paattyy <= \"" + 
                loppu.ToString("s") + "\"";
            reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                int varaus_id = 0, toimipiste_id = 0, maksettu = 0;
                double maksetutsumma = 0, hinta = 0, suoritukset = 0;

                // Every NULL column is read as 0, so a booking without an invoice or without
                // payments still yields a row.
                varaus_id = reader.GetValue(0) == DBNull.Value ? 0 : Convert.ToInt32(reader.GetValue(0));
                toimipiste_id = reader.GetValue(1) == DBNull.Value ? 0 : Convert.ToInt32(reader.GetValue(1));
                maksettu = reader.GetValue(2) == DBNull.Value ? 0 : Convert.ToInt32(reader.GetValue(2));
                maksetutsumma = reader.GetValue(3) == DBNull.Value ? 0 : Convert.ToDouble(reader.GetValue(3));
                hinta = reader.GetValue(4) == DBNull.Value ? 0 : Convert.ToDouble(reader.GetValue(4));
                suoritukset = reader.GetValue(5) == DBNull.Value ? 0 : Convert.ToDouble(reader.GetValue(5));

                bool laskutettu = false;

                // With maksettu > 0, the booking is billed if no sum was recorded or the rounded
                // sum covers the price. Otherwise, the summed payments must cover it: payments of
                // 30 and 20 against a price of 50 give billed, no payments against 50 give not
                // billed, and a price of 0 with no payments gives billed.
                if (maksettu > 0)
                {
                    if (maksetutsumma == 0 || Math.Round(maksetutsumma, 2) >= Math.Round(hinta, 2))
                    {
                        laskutettu = true;
                    }
                }
                else if (Math.Round(suoritukset, 2) >= Math.Round(hinta, 2))
                {
                    laskutettu = true;
                }

                ret.Add(new LaskutettuVaraus(varaus_id, toimipiste_id, laskutettu ? 1 : 0));
            }

            reader.Close();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        return ret;
    }

    /// <summary>
    /// Lists bookings within the period that have a matching kaynnit row through luku2, one entry
    /// per matching row, always with a flag of 0.
    /// </summary>
    public List<LaskutettuVaraus> haeKayntiVaraukset(DateTime alku, DateTime loppu)
    {
        ISession session = null;
        ITransaction transaction = null;
        IDataReader reader = null;

        List<LaskutettuVaraus> ret = new List<LaskutettuVaraus>();

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            IDbCommand cmd = session.Connection.CreateCommand();
            // Uses the same literal table names and "s" date bounds as haeLaskutetutVaraukset; the
            // whole booking must fall inside the period.
            cmd.CommandText = "SELECT varaukset.varaus_id, varaukset.toimipiste_id FROM varaukset INNER JOIN kaynnit ON " +
                "varaukset.varaus_id = kaynnit.luku2 WHERE varaukset.aika_alkaa >= \"" + alku.ToString("s") + "\" AND varaukset.aika_paattyy <= \"" +
                loppu.ToString("s") + "\"";
            reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // The raw column values are passed to the constructor unchanged, without any NULL
                // handling.
                ret.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }

            reader.Close();

            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        return ret;
    }

    /// <summary>
    /// Returns the non-deleted bookings in which the given id is either the customer or the payer.
    /// </summary>
    public List<Varaus> haeAsiakkaallaTaiMaksajalla(int asiakas_id)
    {
        List<Varaus> lista = new List<Varaus>();
        ISession session = null;
        ITransaction transaction = null;

        IList results;

        try
        {
            session = SessionManager.CurrentSession;

            for (int i = 0; i < 2; i++)
            {
                try
                {
                    transaction = session.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            // Both positional parameters receive the same id.
            results = session.CreateQuery("from asiakashallinta.Varaus as varaus where varaus.Asiakas_id = ? OR varaus.Maksaja_id = ?")
                               .SetParameter(0, asiakas_id, NHibernateUtil.Int32)
                               .SetParameter(1, asiakas_id, NHibernateUtil.Int32)
                               .List();

            transaction.Commit();
        }
        catch (Exception ex)
        {
            SessionManager.ResetSession();

            if (transaction != null)
            {
                transaction.Rollback();
            }

            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Varaus var in results)
        {
            if (var.Poistettu == 0)
            {
                lista.Add(var);
            }
        }

        return lista;
    }

    /// <summary>
    /// Returns one ApuLuokka per day: the number of bookings and the summed price of their tyyppi 3
    /// billing events. A filter argument of 0, or a null asiakas, leaves that filter out.
    /// </summary>
    public List<ApuLuokka> varausTilastot(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, Asiakas asiakas)
    {
        // The tyyppi and poistettu conditions sit in the ON clause, so bookings without a billing
        // row still count, with a price of 0 through IFNULL; a booking with two billing rows
        // counts twice. Since DATE() is applied, both end days are included whatever their time of
        // day.
        string query = "SELECT DATE(TAULU_VARAUKSET.aika_alkaa) AS pvm, SUM(IFNULL(TAULU_LTAPAHTUMAT.hinta, 0)) AS yhteensa, COUNT(TAULU_VARAUKSET.varaus_id) AS kpl " +
            "FROM TAULU_VARAUKSET LEFT JOIN TAULU_LTAPAHTUMAT ON (TAULU_VARAUKSET.varaus_id = TAULU_LTAPAHTUMAT.tapahtuma_id AND TAULU_LTAPAHTUMAT.tyyppi = 3 " +
            "AND TAULU_LTAPAHTUMAT.poistettu != 1) WHERE TAULU_VARAUKSET.poistettu != 1 AND TAULU_VARAUKSET.tauko = 0 " +
            "AND DATE(TAULU_VARAUKSET.aika_alkaa) >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND DATE(TAULU_VARAUKSET.aika_alkaa) <= \"" + loppu.ToString("yyyy-MM-dd") + "\"";

        if (toimipiste_id != 0)
        {
            query += " AND TAULU_VARAUKSET.toimipiste_id = " + toimipiste_id;
        }

        if (tyontekija_id != 0)
        {
            query += " AND TAULU_VARAUKSET.tyontekija_id = " + tyontekija_id;
        }

        if (palvelutyyppi_id != 0)
        {
            query += " AND TAULU_VARAUKSET.palvelu_id IN (SELECT palvelu_id FROM TAULU_PALVELUT WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";
        }

        if (palvelu_id != 0)
        {
            query += " AND TAULU_VARAUKSET.palvelu_id = " + palvelu_id;
        }

        if (asiakasryhma_id != 0)
        {
            query += " AND TAULU_VARAUKSET.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }

        if (asiakas != null)
        {
            query += " AND TAULU_VARAUKSET.asiakas_id = " + asiakas.Asiakas_id;
        }

        // Grouping and ordering by pvm gives one row per calendar day in ascending order; days
        // without bookings produce no row.
        query += " GROUP BY pvm ORDER BY pvm";

        // The TAULU_ placeholders are replaced after all filters are added, so the subqueries get
        // the mapped table names too. No placeholder is a prefix of another, so the order of
        // replacement does not matter.
        query = query.Replace("TAULU_VARAUKSET", SessionManager.annaTaulu(typeof(Varaus)).TableName);
        query = query.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        query = query.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        query = query.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        ISession session = null;
        ITransaction transaction = null;
        IDataReader reader = null;

        List<ApuLuokka> lista = new List<ApuLuokka>();

        try
        {
            session = SessionManager.CurrentSession;

			for (int i = 0; i < 2; i++)
			{
				try
				{
					transaction = session.BeginTransaction();
					break;
				}
				catch (Exception e)
				{
					log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
				}
			}

            IDbCommand cmd = session.Connection.CreateCommand();

            cmd.CommandText = query;
            reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // The typed getters expect the date, sum and count columns in this order, matching
                // the SELECT list.
                DateTime pvm = reader.GetDateTime(0);
                double yhteensa = reader.GetDouble(1);
                int kpl = reader.GetInt32(2);

                lista.Add(new ApuLuokka(kpl, "", yhteensa, pvm));
            }

            reader.Close();

            transaction.Commit();
        }
        catch (Exception ex)
        {
            SessionManager.ResetSession();
            throw ex;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        return lista;
    }
}
