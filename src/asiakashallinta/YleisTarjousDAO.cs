/*
 * Searches YleisTarjous offers by free text, optionally limited to an inclusive date range.
 * luoHakuString turns the text into an HQL where clause with one numbered parameter pair per
 * space-separated word, and asetaHakuParametrit binds those same names on the created query. Both
 * must split the text the same way. Each public method queries inside a transaction on
 * SessionManager's current session, retries the begin once after a reconnect, and closes the
 * session in finally. Neither public query filters on Poistettu.
 */
using System;
using System.Collections.Generic;
using log4net;
using NHibernate;
using System.Collections;

namespace asiakashallinta
{

    public class YleisTarjousDAO : GeneerinenDAO<YleisTarjous>, IYleisTarjousDAO
    {
        //loggeri
        private static readonly ILog log = LogManager.GetLogger(typeof(YleisTarjousDAO));

        /// <summary>
        /// haku must not be null. An empty string skips the word search and returns every offer
        /// whose Paivamaara lies from alku to loppu, both ends included.
        /// </summary>
        public List<YleisTarjous> annaValilta(String haku, DateTime alku, DateTime loppu)
        {
            List<YleisTarjous> tarjoukset = new List<YleisTarjous>();
            ISession session = null;
            ITransaction transaction = null;
            IList result;

            try
            {
                session = SessionManager.CurrentSession;

                // jos transaktiota ei saada aloitettua, yritetään uudelleen
                for (int i = 0; i < 2; i++)
                {
                    // Two attempts at most; a failure logs the message and requests a reconnect
                    // before the last pass.
                    try
                    {
                        transaction = session.BeginTransaction();
                        break;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                String hql = "from asiakashallinta.YleisTarjous as tt where tt.Paivamaara >= :alku and tt.Paivamaara <= :loppu";

                if (haku.Length > 0)
                {
                    // The word clauses come first and the date conditions are appended with and,
                    // so an offer must match every word and the range.
                    hql = luoHakuString(haku) + " and tt.Paivamaara >= :alku and tt.Paivamaara <= :loppu";
                }

                IQuery k = session.CreateQuery(hql);
                if (haku.Length > 0)
                {
                    // Binding happens only when luoHakuString was used, because only then does the
                    // HQL contain the :hakuN and :osahakuN names.
                    asetaHakuParametrit(k, haku);
                }
                // Both bounds are bound as date-time values, so the time of day takes part in the
                // comparison.
                k.SetParameter("alku", alku, NHibernateUtil.DateTime);
                k.SetParameter("loppu", loppu, NHibernateUtil.DateTime);
                result = k.List();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The reset comes before the rollback, and the rollback is skipped when no
                // transaction was begun; the exception is then rethrown.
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

            foreach (YleisTarjous tarjous in result)
            {
                tarjoukset.Add(tarjous);
            }

            return tarjoukset;
        }

        public List<YleisTarjous> haeHakusanalla(String haku)
        {
            List<YleisTarjous> tarjoukset = new List<YleisTarjous>();
            ISession session = null;
            ITransaction transaction = null;
            IList result;

            try
            {
                session = SessionManager.CurrentSession;

                // jos transaktiota ei saada aloitettua, yritetään uudelleen
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaction = session.BeginTransaction();
                        break;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                String hql = "from asiakashallinta.YleisTarjous as tt";

                if (haku.Length > 0)
                {
                    // With an empty haku every offer is returned. Otherwise only the word clauses
                    // apply, with no date limit.
                    hql = luoHakuString(haku);
                }

                IQuery k = session.CreateQuery(hql);
                if (haku.Length > 0)
                {
                    asetaHakuParametrit(k, haku);
                }
                result = k.List();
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

            foreach (YleisTarjous tarjous in result)
            {
                tarjoukset.Add(tarjous);
            }

            return tarjoukset;
        }

        /// <summary>
        /// Builds one parenthesised clause per word and joins them with and. For "kivi 00100" the
        /// words get :haku0/:osahaku0 and :haku1/:osahaku1. An offer qualifies only if, for each
        /// word, its Asiakas_id or Maksaja_id belongs to an Asiakas matching that word. Splitting
        /// on a single space means two adjacent spaces produce an empty word.
        /// </summary>
        private String luoHakuString(String hakuteksti)
        {          
            String hql = "from asiakashallinta.YleisTarjous as tt where ";
        
            String[] hakulista = hakuteksti.Split(' ');

            for (int i = 0; i < hakulista.Length; i++)
            {

                // haku names the exact-match parameter and osahaku the like-pattern parameter for
                // word i.
                String haku = ":haku" + i;
                String osahaku = ":osahaku" + i;

                    // With this setting on, DbLahiosoite and DbPostipaikka are also matched as
                    // substrings and DbPostinumero exactly.
                    if (AppSettings.Lomake_hae_myos_osoitteesta)
                    {
                        hql = hql + " ( tt.Asiakas_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where " +
                                "asiakas.Etunimi like " + osahaku + " or " +
                                "asiakas.Sukunimi like " + osahaku + " or " +
                                "asiakas.Teksti6 like " + osahaku + " or " +
                                "asiakas.Teksti7 = " + haku + " or " +
                                "asiakas.DbLahiosoite like " + osahaku + " or " +
                                "asiakas.DbPostinumero = " + haku + " or " +
                                "asiakas.DbPostipaikka like " + osahaku + " " +
                            ") or tt.Maksaja_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where " +
                                "asiakas.Etunimi like " + osahaku + " or " +
                                "asiakas.Sukunimi like " + osahaku + " or " +
                                "asiakas.Teksti6 like " + osahaku + " or " +
                                "asiakas.Teksti7 = " + haku + " or " +
                                "asiakas.DbLahiosoite like " + osahaku + " or " +
                                "asiakas.DbPostinumero = " + haku + " or " +
                                "asiakas.DbPostipaikka like " + osahaku + " " +
                            ") ) ";

                    }
                    else
                    {
                        // Without it, only Etunimi, Sukunimi and Teksti6 are matched as
                        // substrings, and Teksti7 must equal the word.
                        hql = hql + " ( tt.Asiakas_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where " +
                        "asiakas.Etunimi like " + osahaku + " or " +
                        "asiakas.Sukunimi like " + osahaku + " or " +
                        "asiakas.Teksti6 like " + osahaku + " or " +
                        "asiakas.Teksti7 = " + haku + " " +
                        ") or tt.Maksaja_id in ( select asiakas.Asiakas_id from asiakashallinta.Asiakas as asiakas where " +
                                "asiakas.Etunimi like " + osahaku + " or " +
                                "asiakas.Sukunimi like " + osahaku + " or " +
                                "asiakas.Teksti6 like " + osahaku + " or " +
                                "asiakas.Teksti7 = " + haku + " " +
                            ") ) ";
                    }
                

                // No and follows the last word, so annaValilta can append further conditions that
                // begin with and.
                if (i < hakulista.Length - 1)
                {
                    hql = hql + " and ";
                }
            }
            return hql;
        }

        /* asettaa hakusanat kyselyn parametreiksi */
        private void asetaHakuParametrit(IQuery kysely, String hakuteksti)
        {
            // Must split exactly as luoHakuString does so that index i names the same word in
            // both.
            String[] hakulista = hakuteksti.Split(' ');

            for (int i = 0; i < hakulista.Length; i++)
            {
                kysely.SetString("haku" + i, hakulista[i]);
                // The substring form wraps the word in %, e.g. kivi becomes %kivi%. An empty word
                // becomes %%, which matches any non-null value with like.
                kysely.SetString("osahaku" + i, "%" + hakulista[i] + "%");
            }
        }

    }
}
