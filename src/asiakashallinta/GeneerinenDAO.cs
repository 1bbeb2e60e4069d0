using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NHibernate;
using NHibernate.Type;

namespace asiakashallinta
{
    /// <summary>
    /// Koska lähes kaikille tietokantaolioille on tarve tehdä luonti, muokkaus ja hakuoperaatiot
    /// (create, update ja read), luodaan yksi yleinen, geneerinen tietokantaluokka, jota ources käyttämään. 
    /// Seuraavassa luokassa kaapataan kolme tietokantaoperaatiota ja sidotaan ne NHibernate-kirjastoa ja tietokantaa T muuttujalle määritettyyn tietotyyppiin. 
    /// Näin voidaan tallentaa, muokata ja selata tietoja kaikilla tallennettaessa, muokattaessa ja selattaessa.
    /// </summary>
    /// <typeparam name="T">T on rajoitettu tietyyppityön, jossa on tieto omasta tallenussarakkeestaan, eli T voi olla vain 
    /// tietyyppi joka perii abstraktin Tietotyyppi-luokan</typeparam>
    public class GeneerinenDAO<T> : IGeneerinenDAO<T> where T : Tietotyyppi, new()
    {
        /// <summary>
        /// The logger is named after T, so every closed generic type logs under its own entity
        /// name.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(T));

        /// <summary>
        /// Tallennetaan T-tyypin oliota nettiin. Palauttaa nettiin tallennetun olion id:n
        /// </summary>
        /// <param name="olio">T-tyypin olio</param>
        /// <returns></returns>
        public virtual int tallenna(T olio)
        {
            // These stay null until assigned, so the catch block can tell whether a transaction
            // was ever opened.
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            // This stays -1 if Save never returns, and the finally block still passes that value
            // to asetaId.
            int nettiId = -1;
            try
            {

                // The session comes from SessionManager, and every method here closes it in its
                // finally block.
                istunto = SessionManager.CurrentSession;


                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    // Each method makes at most two attempts to begin a transaction and reconnects
                    // after a failure. If both attempts fail, transaktio is still null, and the
                    // first use of it throws into the outer catch.
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                // Save returns the generated key as an object. Convert.ToInt32 turns it into the
                // online id.
                nettiId = Convert.ToInt32(istunto.Save(olio));

                // Tuote keeps its Finnish name and description in a separate table. They are
                // written in the same transaction, so they commit or roll back together with the
                // row.
                if (typeof(T) == typeof(Tuote))
                {
                    Tuote tmpTuote = olio as Tuote;
                    tallennaTuotteenKieli(nettiId, tmpTuote.Nimi, tmpTuote.Lisatiedot, istunto);
                }

                // Commit comes after the language row, so a failure there also undoes the product
                // insert.
                transaktio.Commit();
            }

            catch (Exception e)
            {
                // The session is reset before the rollback, and the original exception is rethrown
                // to the caller.
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                // The finally block runs on success and on failure alike. The local copy is
                // written even when the online save threw, and the id it gets is then -1.
                SessionManager.CloseSession();

                olio.asetaId(nettiId);

                // The local store always gets the object only after the online id has been set on
                // it.
                GeneerinenLokaaliDAO<T> lokaaliDao = new GeneerinenLokaaliDAO<T>();
                lokaaliDao.tallenna(olio);
            }
            return nettiId;
        }

        /// <summary>
        /// Tallennetaan lista T-tyyppisiä olioita nettiin ja lokaaliin kantaan.
        /// </summary>
        /// <param name="oliot"></param>
        public void tallenna(IList<T> oliot)
        {
            // This overload always writes to the local store as well.
            tallennaLista(oliot, true);
        }

        /// <summary>
        /// Tallennetaan lista T-tyyppisiä olioita nettiin. Kaikki oliot saa tietokannasta uuden id:n, joista muodostetaan lista.
        /// 
        /// Oliot tallennetaan myös lokaaliin kantaan, kun tallennetaan nettiin.
        /// </summary>
        /// <param name="oliot"></param>
        public List<int> tallennaLista(IList<T> oliot, bool tallennaLokaaliin)
        {
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;

            List<int> lista = new List<int>();

            try
            {
                istunto = SessionManager.CurrentSession;


                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }



                if (transaktio == null)
                {
                    throw new InvalidOperationException("Transaction could not be started.");
                }

                foreach (T t in oliot)
                {
                    // An id of zero or less marks a row that has never been saved online, so it is
                    // inserted. Any other row is updated.
                    if (t.annaId() <= 0) // Jos olioilla ei ole nettikannassa id:tä, luodaan ne nettikantaan
                    {
                        t.asetaId(Convert.ToInt32(istunto.Save(t)));
                    }
                    else // Muutoin päivitetään
                    {
                        istunto.Update(t);

                        // The timestamp column is set with the database's NOW(), not the client
                        // clock. haeUudemmat compares against this value.
                        IDbCommand updCmd = istunto.Connection.CreateCommand();
                        updCmd.CommandText = teeAikatunnisteUpdateString(t.annaId());
                        updCmd.ExecuteNonQuery();
                    }

                    // The returned list keeps the order of the input, and it includes the new ids
                    // of inserted rows.
                    lista.Add(t.annaId());

                    if (typeof(T) == typeof(Tuote))
                    {
                        Tuote tmpTuote = t as Tuote;
                        // For updated rows Tuote_id is the existing id. For inserted rows asetaId
                        // has just set it.
                        tallennaTuotteenKieli(tmpTuote.Tuote_id, tmpTuote.Nimi, tmpTuote.Lisatiedot, istunto);
                    }
                }
                // All rows share one transaction, so one failure rolls back the whole list.
                transaktio.Commit();


                // The local write happens only after a successful commit. This is unlike the
                // single-object tallenna, which writes locally in finally.
                if (tallennaLokaaliin)
                {
                    GeneerinenLokaaliDAO<T> lokaaliDao = new GeneerinenLokaaliDAO<T>();
                    lokaaliDao.tallenna(oliot);
                }

            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }
            return lista;

        }

        /// <summary>
        /// Päivitetään T-tyyppinen olio nettiin ja samalla myös paivitetaan lokaali kanta
        /// </summary>
        /// <param name="olio"></param>
        public virtual void paivita(T olio)
        {
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            try
            {
                istunto = SessionManager.CurrentSession;


                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                // The update and the timestamp refresh run in the same transaction.
                istunto.Update(olio);

                IDbCommand updCmd = istunto.Connection.CreateCommand();
                updCmd.CommandText = teeAikatunnisteUpdateString(olio.annaId());
                updCmd.ExecuteNonQuery();

                if (typeof(T) == typeof(Tuote))
                {
                    Tuote tmpTuote = olio as Tuote;
                    tallennaTuotteenKieli(tmpTuote.Tuote_id, tmpTuote.Nimi, tmpTuote.Lisatiedot, istunto);
                }

                transaktio.Commit();

            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();

                // This local update runs in finally, so it happens even when the online update
                // failed and was rolled back.
                GeneerinenLokaaliDAO<T> lokaaliDao = new GeneerinenLokaaliDAO<T>();
                lokaaliDao.paivita(olio);
            }
        }

        /// <summary>
        /// Otetaan nettikannasta ulos kaikki taulun T-tyyppiset olion. Jos ei oliota löydy, palautetaan tyhjä lista.
        /// </summary>
        /// <returns></returns>
        public virtual List<T> annaKaikki()
        {
            // The default includes rows marked as deleted.
            return annaKaikki(true);
        }

        /// <summary>
        /// When poistetut is true, deleted rows are included. When it is false, only rows whose
        /// Poistettu is not 1 are returned.
        /// </summary>
        public virtual List<T> annaKaikki(bool poistetut)
        {
            List<T> lista = new List<T>();

            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            IList taulutIlist;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }
                if (poistetut == true)
                {
                    // The HQL entity name is the full CLR type name of T, so the mapping has to
                    // use that name.
                    taulutIlist = istunto.CreateQuery("from " + typeof(T).ToString() + " as olio").List();
                }
                else
                {
                    taulutIlist = istunto.CreateQuery("from " + typeof(T).ToString() + " as olio where olio.Poistettu != 1").List();
                }


                if (typeof(T) == typeof(Tuote))
                {
                    // This overwrites Nimi and Lisatiedot with the Finnish texts before the
                    // transaction ends.
                    haeTuotteenKielet(taulutIlist, istunto);
                }

                transaktio.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            // The copy into a typed list happens after the session is closed. An empty result
            // gives an empty list.
            foreach (T olio in taulutIlist)
            {
                lista.Add(olio);

            }
            return lista;
        }

        /// <summary>
        /// Palauttaa kaikki nettikannasta löytyvät olion which_lause perusteella
        /// </summary>
        /// <param name="where_lause">String jälkeen haluttu where lauseessa tehtävä haku</param>
        /// <param name="parametrit">Merkkijonossa edellä ":sarakkeen nimi", seuraavassa olion mitä setataan merkkijonoa vastaan</param>
        /// <returns>Lista, joka voi olla tyhjä jos ei löydy ei yhtään</returns>
        public List<T> haeEhdoilla(String where_lause, object[,] parametrit)
        {
            List<T> lista = new List<T>();

            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            IList taulutIlist;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                // where_lause is appended as-is after "where". It must use the alias olio and
                // property names, not column names.
                NHibernate.IQuery qu = istunto.CreateQuery("from " + typeof(T).ToString() + " as olio where " + where_lause);
                // Row i of parametrit holds a named-parameter name in column 0, without the colon,
                // and its value in column 1. A null array binds nothing.
                if (parametrit != null)
                {
                    for (int i = 0; i < parametrit.GetLength(0); i++)
                    {
                        qu.SetParameter((String)parametrit[i, 0], parametrit[i, 1]);
                    }
                }

                taulutIlist = qu.List();

                if (typeof(T) == typeof(Tuote))
                {
                    haeTuotteenKielet(taulutIlist, istunto);
                }

                transaktio.Commit();

            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }

            finally
            {
                SessionManager.CloseSession();
            }

            foreach (T olio in taulutIlist)
            {
                lista.Add(olio);
            }

            return lista;
        }

        /// <summary>
        /// Metodi palauttaa kaikki annetun timestampin jälkeen muuttuneet asiakkaat.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public List<T> haeUudemmat(DateTime timestamp)
        {
            List<T> taulut = new List<T>();

            NHibernate.ISession session = null;
            NHibernate.ITransaction transaction = null;

            IList taulutIlist;

            try
            {

                session = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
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

                // A throwaway instance is created only to ask for the timestamp property name of
                // T.
                T tyhja = new T();
                // The comparison is strictly greater, so rows stamped exactly at the given time
                // are left out.
                NHibernate.IQuery qu = session.CreateQuery("from " + typeof(T).ToString() + " as olio where olio."
                    + tyhja.annaAikatunnisteSarakkeenNimi() + " > ?");
                qu.SetParameter(0, timestamp, NHibernateUtil.DateTime);
                taulutIlist = qu.List();

                if (typeof(T) == typeof(Tuote))
                {
                    haeTuotteenKielet(taulutIlist, session);
                }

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

            foreach (T olio in taulutIlist)
            {
                taulut.Add(olio);
            }

            return taulut;
        }

        /// <summary>
        /// Hakee asiakkaan kannasta id:n perusteella
        /// </summary>
        /// <param name="id">Haettavan asiakkaan id</param>
        /// <returns>Haettu asiakas</returns>
        public T annaIdlla(int id)
        {
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            T taulu;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                // Get returns null for an unknown id. haeTuotteenKielet skips null, and null is
                // returned to the caller.
                taulu = (T)istunto.Get(typeof(T), id);


                if (typeof(T) == typeof(Tuote))
                {
                    Tuote tuote = taulu as Tuote;
                    haeTuotteenKielet(tuote, istunto);
                }


                transaktio.Commit();

            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            return taulu;
        }

        /// <summary>
        /// Luodaan sql-komento <i>Aikatunniste</i> sarakkeen tämän hetkisen ajan asettamiseksi.
        /// Jokainen tietokantaolio luo itsensä, koska eri olioilla on eri sarakkeet, joten tästä metodista luodaan ainoastaan taulun nimeä
        /// </summary>
        /// <param name="id">Tietokantaolion id-arvo, koska id on taulun pääavain, sitä tarvitaan jotta tiedetään asettaa oikean olion aikatunniste</param>
        /// <returns>Update komento Aikatunnisteen asetukselle</returns>
        private string teeAikatunnisteUpdateString(int id)
        {
            // The statement is built by string concatenation from the mapped table name, the first
            // primary key column and the id. For id 42 it ends in "WHERE `<pk>` =42;". The
            // timestamp column comes from T itself because column names differ by type.
            String sql = " UPDATE `" + SessionManager.annaTaulu(typeof(T)).TableName + "` SET `"
                + (new T()).annaAikatunnisteSarakkeenNimi()
                + "` = NOW( ) WHERE `" + SessionManager.annaTaulu(typeof(T)).PrimaryKey[0].ColumnName + "` ="
                + id + ";";

            return sql;

        }
        /// <summary>
        /// Metodi tarkistaa yhteyden tietokantaan
        /// </summary>
        /// <returns>Palauttaa tietokannan ajan, jos yhteys saatu aikaiseksi</returns>
        public DateTime testaaYhteys()
        {

            // This is the fallback when the query returns no row: the client's own clock.
            DateTime data = DateTime.Now;
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                IDbCommand cmd = istunto.Connection.CreateCommand();
                // Reading the server's time checks the connection and gives a clock on the server
                // side for later comparisons.
                cmd.CommandText = "SELECT NOW()";

                IDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    data = dr.GetDateTime(0);
                }
                dr.Close();
                transaktio.Commit();

            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            return data;
        }

        /// <summary>
        /// Metodi palauttaa kaikki tyyppiin tuodun olion riippuvuuksien mukaan
        /// </summary>
        /// <param name="tyyppi">Droolattavan olion tyyppi</param>
        /// <param name="id">Droolattavan olion id</param>
        /// <returns>Lista annetun olion kaikista riippuvuuksista</returns>
        public List<T> annaRiippuvuudella(Type tyyppi, int id)
        {
            List<T> lista = new List<T>();

            T tyhja = new T();
            // where[1] is the HQL form that uses the olio alias. A null result means T does not
            // depend on tyyppi, so an empty list is returned without opening a session.
            String[] where = tyhja.annaRiippuvuudellaWhere(tyyppi, id);
            if(where==null)
            {
                return lista;
            }
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            IList taulutIlist;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                taulutIlist = istunto.CreateQuery("from " + typeof(T).ToString() + " as olio where " + where[1]).List();

                if (typeof(T) == typeof(Tuote))
                {
                    haeTuotteenKielet(taulutIlist, istunto);
                }

                transaktio.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            foreach (T olio in taulutIlist)
            {
                lista.Add(olio);

            }
            return lista;
        }


        public List<T> annaRiippuvuudella(Type tyyppi, List<int> lista)
        {
            List<T> lopullinen_lista = new List<T>();

            T tyhja = new T();
            // This is the same as the single-id overload, but the condition covers a list of ids.
            String[] where = tyhja.annaRiippuvuudellaWhere(tyyppi, lista);
            if (where == null)
            {
                return lopullinen_lista;
            }
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            IList taulutIlist;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                taulutIlist = istunto.CreateQuery("from " + typeof(T).ToString() + " as olio where " + where[1]).List();

                if (typeof(T) == typeof(Tuote))
                {
                    haeTuotteenKielet(taulutIlist, istunto);
                }

                transaktio.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            foreach (T olio in taulutIlist)
            {
                lopullinen_lista.Add(olio);

            }
            return lopullinen_lista;
        }

        /// <summary>
        /// Metodi ottaa ulos kannasta listalta haettujen id-numeroiden mukaiset oliot.
        /// </summary>
        /// <param name="lista">Lista id-numeroista</param>
        /// <returns></returns>
        public List<T> annaIdListalla(List<int> lista)
        {
            List<T> lopullinen_lista = new List<T>();

            // The early return avoids building "IN ()" from an empty list, which is not valid
            // query syntax.
            if (lista.Count == 0)
            {
                return lopullinen_lista;
            }

            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            IList taulutIlist;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                T tyhja = new T();

                // The id property name comes from T, and the ids are joined with commas into an IN
                // list.
                NHibernate.IQuery qu = istunto.CreateQuery("from " + typeof(T).ToString() + " as olio where olio."
                    + tyhja.annaIdSarakkeenNimi() + " IN (" + AppHelpers.numerotlistaksi(lista, ",") + ")");
                taulutIlist = qu.List();

                if (typeof(T) == typeof(Tuote))
                {
                    haeTuotteenKielet(taulutIlist, istunto);
                }

                transaktio.Commit();
            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            foreach (T olio in taulutIlist)
            {
                lopullinen_lista.Add(olio);
            }
            return lopullinen_lista;
        }

        /// <summary>
        /// This counts rows with raw SQL on the mapped table name, not HQL. When poistetut is true,
        /// rows marked as deleted are included.
        /// </summary>
        public int Kappalemaara(bool poistetut)
        {
            int palautus = 0;
            NHibernate.ISession istunto = null;
            NHibernate.ITransaction transaktio = null;
            try
            {

                istunto = SessionManager.CurrentSession;

                //Sometimes it happens we can not start transaction somehow. Then we will try few times to start it
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        transaktio = istunto.BeginTransaction();
                        break;
                    }
                    catch (Exception e)
                    {
                        log.Error(e.Message);
                        SessionRecovery.Instance.Reconnect();
                    }
                }

                String sql = "SELECT COUNT(*) FROM " + SessionManager.annaTaulu(typeof(T)).TableName;

                if (!poistetut)
                {
                    // Here the alias and Poistettu refer to the database column, not to a mapped
                    // property.
                    sql = sql + " AS olio WHERE olio.Poistettu != 1";
                }


                IDbCommand cmd = istunto.Connection.CreateCommand();
                cmd.CommandText = sql;

                IDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    palautus = dr.GetInt32(0);
                }
                dr.Close();

                transaktio.Commit();

            }
            catch (Exception e)
            {
                SessionManager.ResetSession();
                if (transaktio != null)
                {
                    transaktio.Rollback();
                }
                throw e;
            }
            finally
            {
                SessionManager.CloseSession();
            }

            return palautus;
        }


        /// <summary>
        /// Only the 'fi' row is read. If there is none, Nimi and Lisatiedot keep the values loaded
        /// from the product table.
        /// </summary>
        private void haeTuotteenKielet(Tuote tuote, NHibernate.ISession session)
        {
            if (tuote == null)
            {
                return;
            }


            IList tupleList = session.CreateSQLQuery("SELECT nimi, lisatiedot FROM varasto_tuotteen_kielet WHERE lang = 'fi' AND tuote_id = " + tuote.Tuote_id)
                .AddScalar("nimi", NHibernateUtil.String)
                .AddScalar("lisatiedot", NHibernateUtil.String).List();

            // Only the first row is used, even if the query returns several.
            foreach (object[] tuple in tupleList)
            {
                tuote.Nimi = (string)tuple[0];
                tuote.Lisatiedot = (string)tuple[1];
                break;
            }
        }


        /// <summary>
        /// One query fetches the texts for the whole list instead of one query per product.
        /// </summary>
        private void haeTuotteenKielet(IList tuotelista, NHibernate.ISession session)
        {
            if (tuotelista == null || tuotelista.Count == 0)
            {
                return;
            }

            List<int> tuoteidlist = new List<int>();
            // The ids come from annaId, while matching below uses Tuote_id. Both refer to the same
            // key for Tuote.
            foreach (T tuote in tuotelista)
            {
                tuoteidlist.Add(tuote.annaId());
            }


            IList tupleList = session.CreateSQLQuery("SELECT tuote_id, nimi, lisatiedot FROM varasto_tuotteen_kielet WHERE lang = 'fi' AND tuote_id IN (" + AppHelpers.numerotlistaksi(tuoteidlist, ",") + ")")
                .AddScalar("tuote_id", NHibernateUtil.Int32)
                .AddScalar("nimi", NHibernateUtil.String)
                .AddScalar("lisatiedot", NHibernateUtil.String).List();

            // Each text row is matched to the first product with the same id. Products without a
            // row keep their loaded texts.
            foreach (object[] tuple in tupleList)
            {
                foreach (Tuote tuote in tuotelista)
                {
                    if (tuote.Tuote_id == (int)tuple[0])
                    {
                        tuote.Nimi = (string)tuple[1];
                        tuote.Lisatiedot = (string)tuple[2];
                        break;
                    }
                }
            }
        }



        private string luoTuoteKieliSql()
        {
            // The insert becomes an update of nimi and lisatiedot when it collides with an
            // existing unique key. This way repeated saves do not create duplicate language rows.
            return "INSERT INTO varasto_tuotteen_kielet (tuote_id, lang, nimi, lisatiedot) VALUES (:tuote_id, 'fi', :nimi, :lisatiedot" +
                    ") ON DUPLICATE KEY UPDATE nimi = :nimi, lisatiedot = :lisatiedot";
        }

        /// <summary>
        /// The caller passes its own session, so the write joins the caller's open transaction.
        /// </summary>
        private void tallennaTuotteenKieli(int tuote_id, string nimi, string lisatiedot, NHibernate.ISession session)
        {
            NHibernate.IQuery q = session.CreateSQLQuery(luoTuoteKieliSql());
            q.SetInt32("tuote_id", tuote_id);
            q.SetString("nimi", nimi);
            q.SetString("lisatiedot", lisatiedot);
            q.ExecuteUpdate();
        }

    }
}
