/*
 * Reads sales statistics, customer reviews, statements and invoices from the database. The
 * server-backed classes share one pattern: take the current NHibernate session from
 * SessionManager, try up to twice to begin a transaction (logging and calling SessionRecovery to
 * reconnect after a failure), run the query and commit. On any exception they reset the session
 * and rethrow, and the HQL methods also roll back. The session is closed in finally whether the
 * call succeeds or fails. LocalReviewDao reads through SqliteTableAccess instead, and InvoiceDao's
 * text search pairs a query builder with a parameter binder that must split the search text the
 * same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using asiakashallinta;

public class StockTransactionDao : GeneerinenDAO<Varastotapahtuma>, IVarastotapahtumaDAO
{
    /// <summary>
    /// Returns one ApuLuokka per calendar day between alku and loppu, both inclusive, holding the
    /// count and the price total of outgoing stock transactions (muutos &lt; 0) that are not
    /// deleted and not reversed. Any id argument of 0 and a null asiakas mean that filter is not
    /// applied.
    /// </summary>
    public List<ApuLuokka> myyntiTilastot(DateTime alku, DateTime loppu, int toimipiste_id, int tyontekija_id, int tuote_id, int asiakasryhma_id, Asiakas asiakas)
    {
        // The total takes the joined type 2 invoice event's price when one exists, and otherwise
        // vt.hinta: with vt.hinta 10 and an event price of 12, 10 + (12 - 10) = 12, and with no
        // match IFNULL gives 10 + 0 = 10. The NOT IN subquery drops a transaction when another
        // non-deleted transaction names it as its vastakirjaus_id. Dates are compared as
        // yyyy-MM-dd strings, so the time parts of alku and loppu are ignored.
        String kysely = "SELECT DATE(vt.paivamaara) AS pvm, "
                      + "SUM(vt.hinta + IFNULL(TAULU_LTAPAHTUMAT.hinta - vt.hinta, 0)) AS yhteensa, "
                      + "COUNT(vt.varastotapa_id) AS kpl "
                      + "FROM TAULU_VT AS vt "
                      + "LEFT JOIN TAULU_LTAPAHTUMAT ON (vt.varastotapa_id = TAULU_LTAPAHTUMAT.tapahtuma_id AND TAULU_LTAPAHTUMAT.tyyppi = 2 AND TAULU_LTAPAHTUMAT.poistettu != 1) "
                      + "WHERE vt.poistettu != 1 AND vt.muutos < 0 AND "
                      + "DATE(vt.paivamaara) >= \"" + alku.ToString("yyyy-MM-dd") + "\" AND "
                      + "DATE(vt.paivamaara) <= \"" + loppu.ToString("yyyy-MM-dd") + "\" "
                      + "AND vt.varastotapa_id NOT IN "
                      + "(SELECT vt2.vastakirjaus_id FROM TAULU_VT AS vt2 WHERE vt.varastotapa_id = vt2.vastakirjaus_id AND vt2.poistettu != 1)";

        // Each optional filter is appended as another AND condition after the fixed WHERE clause.
        if (toimipiste_id != 0)
        {
            kysely += " AND vt.toimipiste_id = " + toimipiste_id;
        }
        if (tyontekija_id != 0)
        {
            kysely += " AND vt.tyontekija_id = " + tyontekija_id;
        }
        if (tuote_id != 0)
        {
            kysely += " AND vt.tuote_id = " + tuote_id;
        }
        if (asiakasryhma_id != 0)
        {
            // The customer group is matched through the luku2 column of non-deleted customers.
            kysely += " AND vt.asiakas_id IN (SELECT asiakas_id FROM TAULU_ASIAKKAAT WHERE luku2 = " + asiakasryhma_id + " AND poistettu != 1)";
        }
        if (asiakas != null)
        {
            kysely += " AND vt.asiakas_id = " + asiakas.Asiakas_id;
        }
        // Grouping by the date alias gives one row per day in ascending order. A day with no
        // matching sales produces no row.
        kysely += " GROUP BY pvm ORDER BY pvm";

        // The TAULU_ tokens are placeholders, replaced here with the table names mapped for each
        // entity so that the raw SQL uses the same tables as NHibernate.
        kysely = kysely.Replace("TAULU_VT", SessionManager.annaTaulu(typeof(Varastotapahtuma)).TableName);
        kysely = kysely.Replace("TAULU_LTAPAHTUMAT", SessionManager.annaTaulu(typeof(Laskutapahtuma)).TableName);
        kysely = kysely.Replace("TAULU_ASIAKKAAT", SessionManager.annaTaulu(typeof(Asiakas)).TableName);

        NHibernate.ISession ses = null;
        NHibernate.ITransaction transaction = null;
        System.Data.IDataReader dr = null;
        List<ApuLuokka> palautettavat = new List<ApuLuokka>();
        try
        {
            ses = SessionManager.CurrentSession;
            // The first failed BeginTransaction is logged and followed by a reconnect. The second
            // attempt runs on the same ses variable, and break ends the loop as soon as a
            // transaction starts.
            for (int yrityksia = 0; yrityksia < 2; yrityksia++)
            {
                try
                {
                    transaction = ses.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            // The SQL is run directly on the session's ADO.NET connection rather than as HQL.
            System.Data.IDbCommand cmnd = ses.Connection.CreateCommand();
            cmnd.CommandText = kysely;
            dr = cmnd.ExecuteReader();
            while (dr.Read())
            {
                // Columns are read by position, in the SELECT order pvm, yhteensa, kpl.
                DateTime pvm = dr.GetDateTime(0);
                double summa = dr.GetDouble(1);
                int kpl = dr.GetInt32(2);
                // ApuLuokka receives the count, an empty text, the total and the date, in that
                // order.
                palautettavat.Add(new ApuLuokka(kpl, "", summa, pvm));
            }
            // The reader is closed before the commit on the same connection.
            dr.Close();
            transaction.Commit();
        }
        catch (Exception e)
        {
            // After a reset the exception is rethrown, and the finally block still closes the
            // session.
            SessionManager.ResetSession();
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        return palautettavat;
    }

    /// <summary>
    /// Shared by every call, and used only to log failed attempts to start a transaction.
    /// </summary>
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(StockTransactionDao));
}
/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// GeneerinenLokaaliDAO&lt;Asiakasryhma&gt;.
/// </summary>
public class CustomerGroupDao2 : GeneerinenLokaaliDAO<Asiakasryhma>, CustomerGroupDao
{
}
public class LocalReviewDao : GeneerinenLokaaliDAO<Arvio>, IArvioDAO
{
    /// <summary>
    /// Builds the row filter as text. For id 5 it is "Asiakas_id=5 and Poistettu=0". A null table
    /// gives an empty list, and each remaining row becomes one Arvio through its DataRow
    /// constructor.
    /// </summary>
    public List<Arvio> haeAsiakkaanArviot(int asiakas_id)
    {
        SqliteTableAccess kt = new SqliteTableAccess(typeof(Arvio));
        System.Data.DataTable taulu = kt.Select("Asiakas_id=" + asiakas_id + " and Poistettu=0");
        List<Arvio> palautettavat = new List<Arvio>();
        if (taulu == null)
        {
            return palautettavat;
        }
        foreach (System.Data.DataRow rivi in taulu.Rows)
        {
            palautettavat.Add(new Arvio(rivi));
        }
        return palautettavat;
    }
}
public class ReviewDao : GeneerinenDAO<Arvio>, IArvioDAO
{
    /// <summary>
    /// Returns the customer's non-deleted reviews. The id is bound as an Int32 positional parameter
    /// instead of being written into the HQL.
    /// </summary>
    public List<Arvio> haeAsiakkaanArviot(int asiakas_id)
    {
        List<Arvio> palautattavat = new List<Arvio>();
        NHibernate.ISession ses = null;
        NHibernate.ITransaction transaction = null;
        IList lista;
        try
        {
            ses = SessionManager.CurrentSession;
            for (int yrityksia = 0; yrityksia < 2; yrityksia++)
            {
                try
                {
                    transaction = ses.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            lista = ses.CreateQuery("from asiakashallinta.Arvio as arvio where arvio.Poistettu = 0 AND arvio.Asiakas_id = ?").SetParameter(0, asiakas_id, NHibernate.NHibernateUtil.Int32).List();
            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        // Copying runs only after a successful query, because every failure is rethrown. The
        // entities are already loaded, so the copy does not need the closed session.
        foreach (Arvio arvio in lista)
        {
            palautattavat.Add(arvio);
        }
        return palautattavat;
    }

    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReviewDao));
}
public class StatementDao : GeneerinenDAO<Lausunto>, ILausuntoDAO
{
    /// <summary>
    /// Works the same way as the review query, with Lausunto entities in place of Arvio.
    /// </summary>
    public List<Lausunto> haeAsiakkaanLausunnot(int asiakas_id)
    {
        List<Lausunto> palautattavat = new List<Lausunto>();
        NHibernate.ISession ses = null;
        NHibernate.ITransaction transaction = null;
        IList lista;
        try
        {
            ses = SessionManager.CurrentSession;
            for (int yrityksia = 0; yrityksia < 2; yrityksia++)
            {
                try
                {
                    transaction = ses.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            lista = ses.CreateQuery("from asiakashallinta.Lausunto as lausunto where lausunto.Poistettu = 0 AND lausunto.Asiakas_id = ?").SetParameter(0, asiakas_id, NHibernate.NHibernateUtil.Int32).List();
            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Lausunto lausunto in lista)
        {
            palautattavat.Add(lausunto);
        }
        return palautattavat;
    }

    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(StatementDao));
}
public class InvoiceDao : GeneerinenDAO<Lasku>, ILaskuDAO
{
    /// <summary>
    /// Returns invoices whose Paivamaara lies between alku and loppu inclusive, compared with the
    /// time of day. When haku is non-empty, invoices must also match every word of it, and haku
    /// must not be null because its Length is read.
    /// </summary>
    public List<Lasku> annaValilta(String haku, DateTime alku, DateTime loppu)
    {
        List<Lasku> palautattavat = new List<Lasku>();
        NHibernate.ISession ses = null;
        NHibernate.ITransaction transaction = null;
        IList lista;
        try
        {
            ses = SessionManager.CurrentSession;
            for (int yrityksia = 0; yrityksia < 2; yrityksia++)
            {
                try
                {
                    transaction = ses.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            String kysely = "from asiakashallinta.Lasku as lasku where lasku.Paivamaara >= :alku and lasku.Paivamaara <= :loppu";
            if (haku.Length > 0)
            {
                // The word conditions from luoHakuString come first and the date range is
                // appended, so both kinds of placeholder sit in the one query.
                kysely = luoHakuString(haku) + " and lasku.Paivamaara >= :alku and lasku.Paivamaara <= :loppu";
            }
            NHibernate.IQuery nkysely = ses.CreateQuery(kysely);
            if (haku.Length > 0)
            {
                // Binds the per-word placeholders. It runs only when luoHakuString was used,
                // because otherwise the query has no such names.
                asetaHakuParametrit(nkysely, haku);
            }
            // alku and loppu are bound in every case, since both query forms contain :alku and
            // :loppu.
            nkysely.SetParameter("alku", alku, NHibernate.NHibernateUtil.DateTime);
            nkysely.SetParameter("loppu", loppu, NHibernate.NHibernateUtil.DateTime);
            lista = nkysely.List();
            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Lasku lasku in lista)
        {
            palautattavat.Add(lasku);
        }
        return palautattavat;
    }

    /// <summary>
    /// Same search without a date range. An empty haku returns every Lasku the query yields.
    /// </summary>
    public List<Lasku> haeHakusanalla(String haku)
    {
        List<Lasku> palautattavat = new List<Lasku>();
        NHibernate.ISession ses = null;
        NHibernate.ITransaction transaction = null;
        IList lista;
        try
        {
            ses = SessionManager.CurrentSession;
            for (int yrityksia = 0; yrityksia < 2; yrityksia++)
            {
                try
                {
                    transaction = ses.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            String kysely = "from asiakashallinta.Lasku as lasku";
            if (haku.Length > 0)
            {
                kysely = luoHakuString(haku);
            }
            NHibernate.IQuery nkysely = ses.CreateQuery(kysely);
            if (haku.Length > 0)
            {
                asetaHakuParametrit(nkysely, haku);
            }
            lista = nkysely.List();
            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Lasku lasku in lista)
        {
            palautattavat.Add(lasku);
        }
        return palautattavat;
    }

    /// <summary>
    /// Splits the text on single spaces and builds one bracketed group per word, joined with "and",
    /// so every word must match. Inside a group, a word matches a reference number that starts with
    /// it, or a customer or payer whose first name, surname or Teksti6 contains it, or whose
    /// Teksti7 equals it. "a  b" splits into "a", "" and "b", and the empty word's contains pattern
    /// "%%" matches any value.
    /// </summary>
    private String luoHakuString(String hakuteksti)
    {
        String kysely = "from asiakashallinta.Lasku as lasku where ";
        String[] parametrit = hakuteksti.Split(' ');
        for (int i = 0; i < parametrit.Length; i++)
        {
            // Appending the word index keeps the placeholder names unique across groups: word 1
            // uses :sana1, :sanaAlku1 and :sanaOsa1.
            String sanaP = ":sana" + i;
            String alkuP = ":sanaAlku" + i;
            String osaP = ":sanaOsa" + i;
            // With this setting the group also searches street address and city by substring and
            // postcode by exact match, reusing the same three placeholders.
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                kysely += " ( lasku.Viitenumero like " + alkuP + " or lasku.Asiakas_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + osaP + " or asiakas.Sukunimi like " + osaP + " or asiakas.Teksti6 like " + osaP + " or asiakas.Teksti7 = " + sanaP + " or asiakas.DbLahiosoite like " + osaP + " or asiakas.DbPostinumero = " + sanaP + " or asiakas.DbPostipaikka like " + osaP + " ) or lasku.Maksaja_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + osaP + " or asiakas.Sukunimi like " + osaP + " or asiakas.Teksti6 like " + osaP + " or asiakas.Teksti7 = " + sanaP + " or asiakas.DbLahiosoite like " + osaP + " or asiakas.DbPostinumero = " + sanaP + " or asiakas.DbPostipaikka like " + osaP + " ) ) ";
            }
            else
            {
                kysely += " ( lasku.Viitenumero like " + alkuP + " or lasku.Asiakas_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + osaP + " or asiakas.Sukunimi like " + osaP + " or asiakas.Teksti6 like " + osaP + " or asiakas.Teksti7 = " + sanaP + " ) or lasku.Maksaja_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where asiakas.Etunimi like " + osaP + " or asiakas.Sukunimi like " + osaP + " or asiakas.Teksti6 like " + osaP + " or asiakas.Teksti7 = " + sanaP + " ) ) ";
            }
            // The separator is added only between groups, so the query never ends with a dangling
            // "and".
            if (i < parametrit.Length - 1)
            {
                kysely += " and ";
            }
        }
        return kysely;
    }

    /// <summary>
    /// Binds the values for the names written by luoHakuString, without the colon. For word 0 =
    /// "123" it binds sana0 = "123", sanaAlku0 = "123%" and sanaOsa0 = "%123%". Both methods split
    /// on ' ', so the placeholder counts match.
    /// </summary>
    private void asetaHakuParametrit(NHibernate.IQuery nkysely, String hakuteksti)
    {
        String[] parametrit = hakuteksti.Split(' ');
        for (int i = 0; i < parametrit.Length; i++)
        {
            nkysely.SetParameter("sana" + i, parametrit[i], NHibernate.NHibernateUtil.String);
            nkysely.SetParameter("sanaAlku" + i, parametrit[i] + "%", NHibernate.NHibernateUtil.String);
            nkysely.SetParameter("sanaOsa" + i, "%" + parametrit[i] + "%", NHibernate.NHibernateUtil.String);
        }
    }

    /// <summary>
    /// Returns the non-deleted invoices where the customer is either the invoicee or the payer. The
    /// integer id is written straight into the HQL text.
    /// </summary>
    public List<Lasku> haeAsiakkaalla(int asiakas_id)
    {
        List<Lasku> palautattavat = new List<Lasku>();
        NHibernate.ISession ses = null;
        NHibernate.ITransaction transaction = null;
        IList lista;
        try
        {
            ses = SessionManager.CurrentSession;
            for (int yrityksia = 0; yrityksia < 2; yrityksia++)
            {
                try
                {
                    transaction = ses.BeginTransaction();
                    break;
                }
                catch (Exception e)
                {
                    log.Error(e.Message);
                    SessionRecovery.Instance.Reconnect();
                }
            }
            String kysely = "from asiakashallinta.Lasku as lasku where ( lasku.Asiakas_id = " + asiakas_id + " OR lasku.Maksaja_id = " + asiakas_id + " ) and lasku.Poistettu != 1";
            NHibernate.IQuery nkysely = ses.CreateQuery(kysely);
            lista = nkysely.List();
            transaction.Commit();
        }
        catch (Exception e)
        {
            SessionManager.ResetSession();
            if (transaction != null)
            {
                transaction.Rollback();
            }
            throw e;
        }
        finally
        {
            SessionManager.CloseSession();
        }
        foreach (Lasku lasku in lista)
        {
            palautattavat.Add(lasku);
        }
        return palautattavat;
    }

    /// <summary>
    /// Shared by all InvoiceDao calls to log failed attempts to start a transaction.
    /// </summary>
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(InvoiceDao));
}
