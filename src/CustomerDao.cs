/*
 * Loads customer (Asiakas) data and statistics for the customer-management layer, through
 * NHibernate HQL queries and raw SQL run on the session's own connection. Every public method
 * follows the same cycle: take SessionManager.CurrentSession, open a transaction with one retry
 * after a reconnect, run the query, commit, and close the session in finally. On any failure the
 * session is reset and the exception is thrown again, so callers always see the error. Because
 * each call closes the session, every method is self-contained and needs no call order. Raw SQL
 * builders swap placeholder tokens such as TAULU_KAYNNIT for the mapped table names before
 * running.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using asiakashallinta;
using NHibernate;

/// <summary>
/// Data access for Asiakas entities: the generic base supplies the common operations, such as
/// annaIdlla, and this class adds searches, payer resolution and per-customer counts.
/// </summary>
public class CustomerDao : GeneerinenDAO<Asiakas>, IAsiakasDAO, IGeneerinenDAO<Asiakas>
{
    /// <summary>
    /// Shared by all instances; the transaction-retry loops use it to record why BeginTransaction
    /// failed before reconnecting.
    /// </summary>
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(CustomerDao));

    /// <summary>
    /// Palauttaa niiden asiakkaiden määrän, jotka ovat ensimmäistä kertaa käyneet sovelluksen tarjoaman palvelun asiakkaana halutun aikavälin sisällä. 
    /// </summary>
    /// <param name="alku">Aikavälin alku.</param>
    /// <param name="loppu">Aikavälin loppu.</param>
    /// <returns>Uutten asiakkaiden määrä</returns>
    public int uudetAsiakkaat(DateTime alku, DateTime loppu)
    {
        ISession sessio = null;
        ITransaction trans = null;
        int asiakkaat = 0;

        // A customer counts as new only when the earliest date among their non-deleted visits
        // falls inside the range. For example, with visits on day 1 and day 10 and a range of days
        // 5–15, MIN gives day 1, so that customer is left out.
        string queryString = "SELECT COUNT(*) as count FROM (SELECT a.asiakas_id, MIN(k.paivamaara) as pvm " +
            "FROM TAULU_ASIAKKAAT AS a INNER JOIN TAULU_KAYNNIT AS k ON a.asiakas_id = k.asiakas_id " +
            "WHERE a.poistettu != 1 AND k.poistettu != 1 GROUP BY a.asiakas_id HAVING pvm >= ? AND pvm <= ?) as inner_query";

        // The query is plain SQL, so the placeholder tokens must be replaced with the mapped table
        // names from SessionManager before the query runs.
        queryString = queryString.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        queryString = queryString.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);

        try
        {
            sessio = SessionManager.CurrentSession;
            // At most two attempts are made; after a failed attempt, the error is logged and
            // SessionRecovery reconnects before the second BeginTransaction.
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            // Both bounds are sent as strings in the sortable "s" format (yyyy-MM-ddTHH:mm:ss), so
            // the HAVING comparison against the visit dates includes the time of day.
            IList counts = sessio.CreateSQLQuery(queryString)
                .SetParameter(0, alku.ToString("s"), NHibernate.NHibernateUtil.String)
                .SetParameter(1, loppu.ToString("s"), NHibernate.NHibernateUtil.String)
                .List();
            // COUNT(*) always returns exactly one row, so index 0 holds the total, which is 0 when
            // no customer qualifies.
            asiakkaat = Convert.ToInt32(counts[0]);

            trans.Commit();
        }
        catch (Exception e)
        {
            // The shared session is reset before the rollback and rethrow, so the next call begins
            // on a new session.
            SessionManager.ResetSession();
            if (trans != null) trans.Rollback();
            throw e;
        }
        finally
        {
            // Runs on both success and failure, so no session stays open after the method returns.
            SessionManager.CloseSession();
        }
        return asiakkaat;
    }

    /// <summary>
    /// Hakee listan asiakkaista, joiden teksti-kentistä Asiakas löytyy.
    /// </summary>
    /// <param name="sanat">Asiakkaassa hakukysely.</param>
    /// <param name="hakustr">Asiakkaassa hakukysely.</param>
    /// <param name="vain_alusta">Haetaanko vain kenttien alusta</param>  
    /// <returns>Lista hakuehtoja vastaavista asiakkaista.</returns>
    public List<Asiakas> haeSanalla(string[] sanat, string hakustr, int limit, List<int> tyontekija_idt, bool vain_alusta, HaeAsiakasTyypit tyyppi)
    {
        
        ISession sessio = null;
        ITransaction trans = null;

        // The base HQL joins one bracketed condition per search word with "and", so every word
        // must match some field. Employee and type filters are appended after it.
        string queryString = muodostaHakustring(sanat, hakustr, vain_alusta);
        if (tyontekija_idt != null && tyontekija_idt.Count > 0)
        {
            // Employee ids are joined with "or" inside one bracket. For [3, 8] this adds " and (
            // asiakas.Tyontekija_id = 3 or asiakas.Tyontekija_id = 8 ) ". A null or empty list
            // adds no employee filter.
            queryString += " and ( ";
            for (int i = 0; i < tyontekija_idt.Count; i++)
            {
                 queryString += "asiakas.Tyontekija_id = " + tyontekija_idt[i];
                 if (i < tyontekija_idt.Count - 1)
                 {
                     queryString += " or ";
                 }
            }
            queryString += " ) ";
        }

        // Each enum value maps to the Tyyppi numbers written below, and the combined values accept
        // either of two numbers. Any other value adds no type filter.
        switch (tyyppi)
        {
            case HaeAsiakasTyypit.Asiakkaat: queryString += " AND asiakas.Tyyppi = 0"; break;
            case HaeAsiakasTyypit.Yhteistyotahot: queryString += " AND asiakas.Tyyppi = 1"; break;
            case HaeAsiakasTyypit.Lahettavat: queryString += " AND asiakas.Tyyppi = 2"; break;
            case HaeAsiakasTyypit.Maksajat: queryString += " AND asiakas.Tyyppi = 3"; break;
            case HaeAsiakasTyypit.Asiakkaat_ja_yhteystyotahot: queryString += " AND (asiakas.Tyyppi = 0 OR asiakas.Tyyppi = 1)"; break;
            case HaeAsiakasTyypit.Asiakkaat_ja_lahettavat: queryString += " AND (asiakas.Tyyppi = 0 OR asiakas.Tyyppi = 2)"; break;
            case HaeAsiakasTyypit.Asiakkaat_ja_maksajat: queryString += " AND (asiakas.Tyyppi = 0 OR asiakas.Tyyppi = 3)"; break;
        }

        List<Asiakas> asiakkaat = new List<Asiakas>();
        IList tulokset = null;
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }

            IQuery kysely = sessio.CreateQuery(queryString);
            // Every :kuvioN placeholder from muodostaHakustring gets a LIKE pattern. With
            // vain_alusta, "abc" becomes "abc%", which matches field starts only; otherwise it
            // becomes "%abc%", which matches anywhere.
            for (int i = 0; i < sanat.Length; i++)
            {
                kysely.SetString("kuvio" + i, vain_alusta ? sanat[i] + "%" : "%" + sanat[i] + "%");
                // The :sanaN placeholders are emitted only when the address-search setting is on,
                // so this must read the same setting as muodostaHakustring to keep the parameters
                // in step with the query.
                if (AppSettings.Lomake_hae_myos_osoitteesta)
                    kysely.SetString("sana" + i, sanat[i]);
            }
            tulokset = kysely.List();
            trans.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (trans != null) trans.Rollback();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        // The results are copied into a typed list after the session has closed. An empty result
        // gives an empty list.
        foreach (Asiakas asiakas in tulokset)
            asiakkaat.Add(asiakas);
        return asiakkaat;

    }

    /// <summary>
    /// Builds the HQL select with one bracketed OR-group per word, joined by "and". Words are never
    /// inlined; each becomes the named parameters :kuvioN and, when the setting is on, :sanaN. The
    /// where keyword is always emitted, so sanat must hold at least one word.
    /// </summary>
    private string muodostaHakustring(string[] sanat, string hakustr, bool vain_alusta)
    {
        string queryString = "select asiakas from asiakashallinta.Asiakas as asiakas where ";

        for (int i = 0; i < sanat.Length; i++)
        {
            string sana = ":sana" + i;
            string kuvio = ":kuvio" + i;
            // With the address setting on, street address and postal town are also searched by
            // pattern, and the postal code is compared exactly against the bare word through
            // :sanaN.
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                if (vain_alusta)
                {
                    queryString += "( asiakas.Etunimi like " + kuvio + " or asiakas.Sukunimi like " + kuvio + " or asiakas.Teksti5 like " + kuvio + " or asiakas.Teksti6 like " + kuvio
                      + " or asiakas.Teksti7 like " + kuvio + " or asiakas.DbLahiosoite like " + kuvio + " or asiakas.DbPostinumero = " + sana + " or asiakas.DbPostipaikka like " + kuvio + " ) ";
                }
                else
                {
                    queryString += "( asiakas.Etunimi like " + kuvio + " or asiakas.Sukunimi like " + kuvio + " or asiakas.Teksti5 like " + kuvio + " or asiakas.Teksti6 like " + kuvio
                        + " or asiakas.Teksti7 like " + kuvio + " or asiakas.DbLahiosoite like " + kuvio + " or asiakas.DbPostinumero = " + sana + " or asiakas.DbPostipaikka like " + kuvio + " ) ";
                }

            }
            else
            {
                if (vain_alusta)
                {
                    queryString += "( asiakas.Etunimi like " + kuvio + " or asiakas.Sukunimi like " + kuvio + " or asiakas.Teksti5 like " + kuvio + " or asiakas.Teksti6 like " + kuvio
                      + " or asiakas.Teksti7 like " + kuvio + " ) ";
                }
                else
                {
                    queryString += "( asiakas.Etunimi like " + kuvio + " or asiakas.Sukunimi like " + kuvio + " or asiakas.Teksti5 like " + kuvio + " or asiakas.Teksti6 like " + kuvio
                      + " or asiakas.Teksti7 like " + kuvio + " ) ";
                }
            }

            // "and" goes only between groups, so two words give "( … ) and ( … )".
            if (i != sanat.Length - 1)
            {
                queryString += " and ";
            }
        }
        // Trailing spaces keep the clauses that haeSanalla appends separate from the last bracket.
        queryString += "  ";
        return queryString;
    }

    /// <summary>
    /// Hakee asiakkaiden varausten määriä.
    /// </summary>
    /// <returns>Lista objekteja, joissa ensimmäinen arvo on asiakkaan id ja toinen on varausten määrä.</returns>
    public List<LaskutettuVaraus> haeVaraustenMaara()
    {
        ISession sessio = null;
        ITransaction trans = null;
        IDataReader reader = null;
        List<LaskutettuVaraus> kaynnit = new List<LaskutettuVaraus>();
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            // Raw SQL is run on the session's connection, and the rows are read directly instead
            // of being mapped to entities.
            IDbCommand query = sessio.Connection.CreateCommand();
            // One row per customer holding the count of their non-deleted reservations. Customers
            // with no reservations produce no row at all, not a zero.
            query.CommandText = "SELECT asiakas_id, COUNT(varaus_id) AS varaukset_kpl FROM varaukset WHERE poistettu != 1 GROUP BY asiakas_id";
            reader = query.ExecuteReader();
            while (reader.Read())
            {
                // Each row becomes a LaskutettuVaraus built from the customer id and the count, as
                // untyped reader values, with 0 as the third argument.
                kaynnit.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            // The reader is closed before Commit so that the connection is free for the
            // transaction to finish.
            reader.Close();

            trans.Commit();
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
        return kaynnit;
    }

    /// <summary>
    /// Hakee asiakkaat, joiden henkilötunnus vastaa annettua.
    /// </summary>
    /// <param name="htunnus">Haettava henkilötunnus.</param>
    /// <param name="ei_haettava_asiakas_id">Asiakas, jota ei oteta mukaan.</param>
    /// <param name="minimi_pituus">Henkilötunnuksen vähimmäispituus.</param>
    /// <returns>Lista löydetyistä asiakkaista.</returns>
    public List<Asiakas> haeHenkilotunnuksella(string htunnus, int ei_haettava_asiakas_id, int minimi_pituus)
    {
        List<Asiakas> asiakkaat = new List<Asiakas>();
        ISession sessio = null;
        ITransaction trans = null;
        IList tulokset;
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            // htunnus is passed to LIKE as given, so it matches exactly unless the caller includes
            // wildcards. Rows whose Teksti5 is shorter than minimi_pituus, the excluded customer
            // id, and deleted customers are all filtered out.
            tulokset = sessio.CreateQuery("from asiakashallinta.Asiakas as asiakas where asiakas.Teksti5 LIKE ? AND asiakas.Asiakas_id != ? AND CHAR_LENGTH(asiakas.Teksti5) >= ? AND asiakas.Poistettu != 1")
                .SetParameter(0, htunnus, NHibernate.NHibernateUtil.String)
                .SetParameter(1, ei_haettava_asiakas_id, NHibernate.NHibernateUtil.Int32)
                .SetParameter(2, minimi_pituus, NHibernate.NHibernateUtil.Int32)
                .List();
            trans.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (trans != null) trans.Rollback();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }

        foreach (Asiakas asiakas in tulokset)
            asiakkaat.Add(asiakas);
        return asiakkaat;
    }

    /// <summary>
    /// Hakee asiakkaiden käyntien määriä.
    /// </summary>
    /// <returns>Lista objekteja, joissa ensimmäinen arvo on asiakkaan id ja toinen on käyntien määrä.</returns>
    public List<LaskutettuVaraus> haeKayntienMaara()
    {
        ISession sessio = null;
        ITransaction trans = null;
        IDataReader reader = null;
        List<LaskutettuVaraus> kaynnit = new List<LaskutettuVaraus>();
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            IDbCommand query = sessio.Connection.CreateCommand();
            // The same pattern as haeVaraustenMaara, but counting non-deleted visits per customer
            // in the kaynnit table.
            query.CommandText = "SELECT asiakas_id, COUNT(kaynti_id) AS kaynnit_kpl FROM kaynnit WHERE poistettu != 1 GROUP BY asiakas_id";
            reader = query.ExecuteReader();
            while (reader.Read())
            {
                kaynnit.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            reader.Close();

            trans.Commit();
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
        return kaynnit;
    }

    /// <summary>
    /// Hakee asiakkaiden sinänsä laskuttamattomien tapahtumien määriä.
    /// </summary>
    /// <returns>Lista objekteja, joissa parien ensimmäinen arvo on asiakkaan id ja toinen on laskuttamattomien kertojen määrä.</returns>
    public List<LaskutettuVaraus> haeLaskuttamattomienTapahtumienMaara()
    {
        ISession sessio = null;
        ITransaction trans = null;
        IDataReader reader = null;
        List<LaskutettuVaraus> kaynnit = new List<LaskutettuVaraus>();
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            IDbCommand query = sessio.Connection.CreateCommand();
            // Only non-deleted event rows whose lasku_id is 0 are counted, grouped per customer.
            // Customers with no such rows are missing from the result.
            query.CommandText = "SELECT asiakas_id, COUNT(laskutapahtuma_id) AS tapahtumat_kpl FROM laskutapahtumat WHERE poistettu != 1 AND lasku_id = 0 GROUP BY asiakas_id";
            reader = query.ExecuteReader();
            while (reader.Read())
            {
                kaynnit.Add(new LaskutettuVaraus(reader.GetValue(0), reader.GetValue(1), 0));
            }
            reader.Close();

            trans.Commit();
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
        return kaynnit;
    }

    /// <summary>
    /// Hakee asiakkaan maksajan.
    /// </summary>
    /// <param name="asiakas">Asiakas, jonka maksaja haetaan.</param>
    /// <returns>Asiakkaan maksaja tai null.</returns>
    public Asiakas annaAsiakkaanMaksaja(Asiakas asiakas)
    {
        // The owner-based lookup is tried only when LicenseForm.Industry is 7. If that lookup is
        // skipped or finds nothing, the customer-group payer is used as the fallback.
        Asiakas maksaja = null;
        //Omistajakentta on käytössä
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

    /// <summary>
    /// An Omistaja_id of 0 or -1 means no owner and returns null. Otherwise the owner is loaded by
    /// id through the base class, and that owner record is the payer.
    /// </summary>
    private Asiakas maksajaOmistajanPerusteella(Asiakas asiakas)
    {
        if (asiakas == null || asiakas.Omistaja_id == 0 || asiakas.Omistaja_id == -1)
            return null;

        return annaIdlla(asiakas.Omistaja_id);
    }

    private Asiakas maksajaAsiakasryhmanPerusteella(Asiakas asiakas)
    {
        ISession sessio = null;
        ITransaction trans = null;
        IList asiakkaat = null;
        // Luku2 holds the customer-group id here. A value of 0 or -1 means no group and returns
        // null before any session is opened.
        if (asiakas == null || asiakas.Luku2 == 0 || asiakas.Luku2 == -1)
            return null;
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            // Selects the customers whose id appears as Maksaja_id on the group matching Luku2.
            // The subquery keeps the whole lookup to one database round trip.
            asiakkaat = sessio.CreateQuery("from asiakashallinta.Asiakas as asiakas where asiakas.Asiakas_id IN " +
                                                                        "(select aryhma.Maksaja_id from asiakashallinta.Asiakasryhma as aryhma where " +
                                                                            "aryhma.Asiakasryhma_id = ?)")
                .SetParameter(0, asiakas.Luku2, NHibernate.NHibernateUtil.Int32)
                .List();
             
            trans.Commit();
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

        // If more than one customer matches, the first in query order is returned. No match gives
        // null.
        if (asiakkaat != null && asiakkaat.Count > 0)
            return (Asiakas)asiakkaat[0];

        return null;
    }

    /// <summary>
    /// Hakee asiakkaat annetuilla asiakas_id:illä.
    /// </summary>
    /// <param name="idt">ID numerot, joilla halutut asiakkaat löytyvät.</param>
    /// <returns>Lista asiakkaista.</returns>
    public List<Asiakas> haeAsiakkaatIdNumeroilla( int[] idt)
    {
        ISession sessio = null;
        ITransaction trans = null;
        IList asiakkaat = null;
        List<Asiakas> palautettavat = new List<Asiakas>();

        // An empty array returns an empty list at once, without opening a session.
        if (idt.Length == 0)
            return palautettavat;

        // The ids are inlined as integers, and the trailing comma is then cut off. For [4, 9] the
        // clause becomes "IN (4,9)".
        string queryString = "from asiakashallinta.Asiakas as asiakas where asiakas.Asiakas_id IN (";
        foreach (int id in idt)
        {
            queryString += id + ",";
        }
        queryString = queryString.Substring(0, queryString.Length - 1);
        queryString += ")";

        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            asiakkaat = sessio.CreateQuery(queryString)
                .List();
            trans.Commit();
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

        foreach (Asiakas asiakas in asiakkaat)
        {
            palautettavat.Add(asiakas);
        }
        return palautettavat;
    }

    /// <summary>
    /// Palauttaa uudet asiakkaat halutun aikavalin ajalta
    /// </summary>
    /// <param name="alku">Aikavälin alku.</param>
    /// <param name="loppu">Aikavälin loppu.</param>
    /// <returns>Lista, jossa on uusien asiakkaiden määrä päivittäin.</returns>
    public List<ApuLuokka> uudetAsiakkaat(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id, int palvelutyyppi_id, int palvelu_id, int asiakasryhma_id, Asiakas asiakas)
    {
        // Like the count-only overload, except it groups new customers by the date of their first
        // visit, so the output gives one count per day. Days with no new customers produce no row.
        string queryString = "SELECT pvm, COUNT(aid) FROM (SELECT a.asiakas_id AS aid, DATE(MIN(k.paivamaara)) AS pvm " +
            "FROM TAULU_ASIAKKAAT AS a INNER JOIN TAULU_KAYNNIT AS k ON a.asiakas_id = k.asiakas_id " +
            "WHERE a.poistettu != 1 AND k.poistettu != 1";
        // Each nonzero filter is added inside the inner query, so MIN is taken only over the
        // matching visits. A customer whose first visit at a given office falls in the range
        // therefore counts as new there, even if they have earlier visits elsewhere.
        if (toimipiste_id != 0)
            queryString += " AND k.toimipiste_id = " + toimipiste_id;
        if (tyontekija_id != 0)
            queryString += " AND k.tyontekija_id = " + tyontekija_id;
        // The service type is resolved to its non-deleted services through a subquery on the
        // placeholder table, which is replaced with the mapped Palvelu table below.
        if (palvelutyyppi_id != 0)
            queryString += " AND k.palvelu_id IN (SELECT palvelu_id FROM TAULU_PALVELUT WHERE palvelutyyppi_id = " + palvelutyyppi_id + " AND poistettu != 1)";
        if (palvelu_id != 0)
            queryString += " AND k.palvelu_id = " + palvelu_id;
        // The group filter matches customers whose luku2 column equals the group id, the same
        // field that maksajaAsiakasryhmanPerusteella reads as Luku2.
        if (asiakasryhma_id != 0)
            queryString += " AND k.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        if (asiakas != null)
            queryString += " AND k.asiakas_id = " + asiakas.Asiakas_id;

        // The bounds are whole dates in yyyy-MM-dd format compared with DATE(MIN(...)), so both
        // end days are included. The outer query then counts the customers per day, oldest day
        // first.
        queryString += " GROUP BY a.asiakas_id HAVING pvm >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND pvm <= \"" + loppu.ToString("yyyy-MM-dd") + "\") AS inner_query GROUP BY pvm ORDER BY pvm";

        // The placeholder tokens must be replaced before the query runs, and each one is replaced
        // wherever it occurs, subqueries included.
        queryString = queryString.Replace("TAULU_KAYNNIT", SessionManager.annaTaulu(typeof(Kaynti)).TableName);
        queryString = queryString.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);
        queryString = queryString.Replace("TAULU_PALVELUT", SessionManager.annaTaulu(typeof(Palvelu)).TableName);

        ISession sessio = null;
        ITransaction trans = null;
        IDataReader reader = null;
        List<ApuLuokka> tulokset = new List<ApuLuokka>();
        try
        {
            sessio = SessionManager.CurrentSession;
            for (int yritys = 0; yritys < 2; yritys++)
            {
                try
                {
                    trans = sessio.BeginTransaction();
                    break;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            IDbCommand query = sessio.Connection.CreateCommand();
            query.CommandText = queryString;
            reader = query.ExecuteReader();
            while (reader.Read())
            {
                // Column 0 is the day and column 1 is the number of new customers on that day.
                // They go into ApuLuokka together with an empty string and 0d.
                DateTime pvm = reader.GetDateTime(0);
                int maara = reader.GetInt32(1);
                tulokset.Add(new ApuLuokka(maara, "", 0d, pvm));
            }
            reader.Close();

            trans.Commit();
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
        return tulokset;
    }

}
