using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using Utils;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    public class GeneerinenLokaaliDAO<T> : IGeneerinenDAO<T> where T : Tietotyyppi, new()
    {
        private static int lokaali_index = -2;

        /// <summary>
        /// Default constructor
        /// </summary>
        public GeneerinenLokaaliDAO()
        {

            // haetaan paikallisen taulun pienin id
            // ja jos sita ei loydy, asetetaan paikalliseksi id-counteriksi -1
            SqliteTableAccess s = new SqliteTableAccess(typeof(T));
            DataTable d = SessionManager.annaTaulu(typeof(T));
            Object o = s.MinValue(d.PrimaryKey[0].ColumnName);
            if (o == null)
            {
                GeneerinenLokaaliDAO<T>.lokaali_index = -1;
            }
            else
            {
                GeneerinenLokaaliDAO<T>.lokaali_index = Convert.ToInt32(o.ToString());
            }
            if(lokaali_index >= 0)
            {
                lokaali_index = -1;
            }
            lokaali_index--;
        }

        #region IClassDAO Members

        /// <summary>
        /// Metodi, joka tallentaa olion T tietokantaan
        /// </summary>
        /// <param name="olio">olio joka tallennetaan tietokantaan</param>
        /// <returns>olion id tietokannassa</returns>
        /// <exception cref="BusinessException">Jos tietokantaan tallennus ei onnistu</exception>
        public virtual int tallenna(T olio)
        {
            if (AppSettings.Esta_offline_muutokset && !SessionManager.IsOnline && ConnectionState.IsOffline)
            {
                MessageBoxEx viesti = SessionManager.CreateMessageBox();
                viesti.Caption = Language.Translate("Yleiset", "ei_offline_muutoksia_otsikko");
                viesti.Text = Language.Translate("Yleiset", "ei_offline_muutoksia");
                viesti.Show();
                return olio.annaId();
            }
            int palautusarvo = -1;
           
          if (olio.annaId() <= 0)
          {
            olio.asetaId(GeneerinenLokaaliDAO<T>.lokaali_index);
            olio.asetaAikatunniste(SessionManager.CurrentTimestamp);
            GeneerinenLokaaliDAO<T>.lokaali_index--;
          }

          try
          {
            SqliteTableAccess s = new SqliteTableAccess(typeof(T));
            DataRow dr = olio.annaDataRow();
            palautusarvo = s.Insert(dr);
          }
          catch (Exception e)
          {
              throw e;
          }
        
            return palautusarvo;
        }

        /// <summary>
        /// Metodi, joka tallentaa listallisen olioita T tietokantaan.
        /// </summary>
        /// <param name="oliot">IList-olio olio joka tallennetaan tietokantaan</param>
        /// <exception cref="BusinessException">Jos tietokantaan tallennus ei onnistu</exception>
        public void tallenna(IList<T> oliot)
        {
            tallenna(oliot, !SessionManager.IsOnline || StartupArguments.IsOfflineMode);
        }

        /// <summary>
        /// As tallenna(IList), but leimaa tells whether stored objects are stamped for the sync (as
        /// paivita stamps them offline); the reload from the server (SessionManager) writes server
        /// rows with false. New objects are always stamped.
        /// </summary>
        internal void tallenna(IList<T> oliot, bool leimaa)
        {
            if (AppSettings.Esta_offline_muutokset && !SessionManager.IsOnline && ConnectionState.IsOffline)
            {
                MessageBoxEx viesti = SessionManager.CreateMessageBox();
                viesti.Caption = Language.Translate("Yleiset", "ei_offline_muutoksia_otsikko");
                viesti.Text = Language.Translate("Yleiset", "ei_offline_muutoksia");
                viesti.Show();
                return;
            }
            try
            {
                DataTable temp_taulu = SessionManager.annaTaulu(typeof(T));
                SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                foreach (T olio in oliot)
                {
                    // Ids 0 and -1 mark an object not stored yet. Local ids run from -2 down, so
                    // a row stored locally keeps its id and is written over by Insert.
                    if (olio.annaId() == 0 || olio.annaId() == -1)
                    {
                        olio.asetaId(GeneerinenLokaaliDAO<T>.lokaali_index);
                        olio.asetaAikatunniste(SessionManager.CurrentTimestamp);
                        GeneerinenLokaaliDAO<T>.lokaali_index--;
                    }
                    else if (leimaa)
                    {
                        olio.asetaAikatunniste(SessionManager.CurrentTimestamp);
                    }
                    DataRow rivi = olio.annaDataRow(temp_taulu);
                    temp_taulu.Rows.Add(rivi);
                }
                s.Insert(temp_taulu);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metodi, joka päivittää olion T tietokannassa
        /// </summary>
        /// <param name="olio">olio joka tallennetaan tietokantaan</param>
        /// <exception cref="BusinessException">Jos tietokantaan paivitys ei onnistu</exception>
        public virtual void paivita(T olio)
        {
            if (AppSettings.Esta_offline_muutokset && !SessionManager.IsOnline && ConnectionState.IsOffline)
            {
                MessageBoxEx viesti = SessionManager.CreateMessageBox();
                viesti.Caption = Language.Translate("Yleiset", "ei_offline_muutoksia_otsikko");
                viesti.Text = Language.Translate("Yleiset", "ei_offline_muutoksia");
                viesti.Show();
                return;
            }
            if (!SessionManager.IsOnline || StartupArguments.IsOfflineMode)
            {
                olio.asetaAikatunniste(SessionManager.CurrentTimestamp);
            }
            try
            {
                SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                DataTable d = SessionManager.annaTaulu(typeof(T));
                DataRow dr = d.NewRow();
                dr.ItemArray = olio.annaDataRow().ItemArray;
                d.Rows.Add(dr);
                s.Update(d);
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Metodi, joka palauttaa listan T-olioita jotka saadaan rajoittamattomalla kyselylla tietokannasta
        /// </summary>
        /// <returns>Lista T-olioita. Lista on tyhja jos kyseysta t-ryhman olioita ei loydy</returns>
        /// <exception cref="BusinessException">Jos tietokanta haku ei onnistu</exception>
        public virtual List<T> annaKaikki()
        {
            return this.annaKaikki(true);
        }

        /// <summary>
        /// Metodi, joka palauttaa listan T-olioita jotka saadaan rajoittamattomalla kyselylla tietokannasta
        /// </summary>
        /// <param name="poistetut">Jos false palauttaa myös poistetut</param>
        /// <returns>Lista T-olioita. Lista on tyhja jos kyseysta t-ryhman olioita ei loydy</returns>
        /// <exception cref="BusinessException">Jos tietokanta haku ei onnistu</exception>
        public virtual List<T> annaKaikki(Boolean poistetut)
        {
            List<T> lista = new List<T>();

                try
                {
                    // haetaan luokka T tyyppiset oliot ja yritetaan
                    // luoda listallinen luokka T tyyppisia olioita
                    SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                    DataTable d = s.SelectAll(poistetut);
                    foreach (DataRow row in d.Rows)
                    {
                        T olio = new T();
                        olio.lueDataRow(row);
                        lista.Add(olio);
                    }
                }
                catch (Exception e)
                {
                    throw e;

                }

            return lista;
        }

        /// <summary>
        /// Metodi, joka palauttaa listan T-olioita jotka saadaan annetulla WHERE lauseella
        /// </summary>
        /// <param name="where_lause">SQL-WHERE -lause</param>
        /// <returns>Lista T-olioita. Lista on tyhja jos kyseysta t-ryhman olioita ei loydy</returns>
        /// <exception cref="BusinessException">Jos tietokanta haku ei onnistu</exception>
        public List<T> haeEhdoilla(String where_lause, Object[,] parametrit)
        {
            List<T> lista = new List<T>();
                try
                {

                    // haetaan luokka T tyyppiset oliot,joiden arvot
                    // vastaavat annettua kysely,ja yritetaan
                    // luoda listallinen luokka T tyyppisia olioita
                    SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                    DataTable d = s.Select(where_lause, parametrit);
                    foreach (DataRow row in d.Rows)
                    {
                        T olio = new T();
                        olio.lueDataRow(row);
                        lista.Add(olio);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            return lista;
        }

        /// <summary>
        /// Metodi, joka palauttaa T-olioita, joiden aikatunniste on uudempi kuin timestamp.
        /// </summary>
        /// <returns>Lista T-olioita. Lista on tyhja jos kyseysta t-ryhman olioita ei loydy</returns>
        /// <exception cref="BusinessException">Jos tietokanta haku ei onnistu</exception>
        public List<T> haeUudemmat(DateTime timestamp)
        {
            List<T> lista = new List<T>();
            try
            {
                SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                DataTable d = s.SelectChangedSince(timestamp,new T().annaAikatunnisteSarakkeenNimi());
                foreach (DataRow row in d.Rows)
                {
                    T olio = new T();
                    olio.lueDataRow(row);
                    lista.Add(olio);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return lista;
        }

        /// <summary>
        /// Metodi, joka yrittaa hakea tietokannasta
        /// annetun T luokan olion annetulla ID:lla ja palauttaa
        /// T -olion
        /// </summary>
        /// <returns>T - olio joka lukee tietokannasta</returns>
        /// <exception cref="BusinessException">Jos olion lukeminen ei onnistu, t-olioita ei loydy tai tietokanta-hakuteknisista syista johtuen</exception>
        public T annaIdlla(int id)
        {
            try
            {
                SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                DataTable d = s.Select(id);
                if (d.Rows.Count > 0)
                {
                    T olio = new T();
                    olio.lueDataRow(d.Rows[0]);
                    return olio;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return default(T);
        }

        /// <summary>
        /// Metodi, joka tyhjentaa vajaiden tietueiden korvaustaulun
        /// </summary>
        /// <exception cref="BusinessException">Jos tietokanta haku ei onnistu</exception>
        public bool tyhjennaPuskuri()
        {
            try
            {
                DataTable dt = SessionManager.annaTaulu(typeof(T));
                SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                s.TryExecute("DELETE from " + dt.TableName + @" WHERE ( (" + 
                    dt.PrimaryKey[0].ColumnName + @" < 0) or (date(" + 
                    new T().annaAikatunnisteSarakkeenNimi() + @") > '3000-00-00') );");
                lokaali_index = -2;
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;
        }

        /// <summary>
        /// Metodi palauttaa uusimman tietueen paivamaaran.
        /// </summary>
        public DateTime annaUusimmanTimeStamp()
        {
            SqliteTableAccess s = new SqliteTableAccess(typeof(T));
            DateTime palautus;
            try
            {
                palautus = Convert.ToDateTime(s.MaxValue(new T().annaAikatunnisteSarakkeenNimi()));
            }
            catch (Exception e)
            {
                palautus = new DateTime(1000, 1, 1);
            }

            return palautus;
        }

        /// <summary>
        /// Metodi palauttaa kaikki T-rajapintaiset oliot, jotka viittavat annettuun luokkaan.
        /// </summary>
        /// <param name="tyyppi">Haettava olio, joka tarkastaa.</param>
        public List<T> annaRiippuvuudella(Type tyyppi, int id)
        {
            List<T> s = new List<T>();
            String[] where = new T().annaRiippuvuudellaWhere(tyyppi, id);
            if (where == null)
                return s;
            try
            {
                // haetaan luokka T tyyppiset oliot,joiden arvot
                // vastaavat annettua kysely,ja yritetaan
                // luoda listallinen luokka T tyyppisia olioita
                SqliteTableAccess serv = new SqliteTableAccess(typeof(T));
                DataTable dt = serv.Select(where[0]);
                foreach (DataRow row in dt.Rows)
                {
                    T olio = new T();
                    olio.lueDataRow(row);
                    s.Add(olio);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return s;
        }

        /// <summary>
        /// Metodi palauttaa kaikki T-rajapintaiset oliot, jotka viittavat annettuun luokkaan.
        /// </summary>
        /// <param name="tyyppi">Haettava olio, joka tarkastaa.</param>
        public List<T> annaRiippuvuudella(Type tyyppi, List<int> lista)
        {
            List<T> s = new List<T>();
            String[] where = new T().annaRiippuvuudellaWhere(tyyppi, lista);
            if (where == null)
                return s;
            try
            {
                // haetaan luokka T tyyppiset oliot,joiden arvot
                // vastaavat annettua kysely,ja yritetaan
                // luoda listallinen luokka T tyyppisia olioita
                SqliteTableAccess serv = new SqliteTableAccess(typeof(T));
                DataTable dt = serv.Select(where[0]);
                foreach (DataRow row in dt.Rows)
                {
                    T olio = new T();
                    olio.lueDataRow(row);
                    s.Add(olio);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return s;
        }

        public List<T> annaIdListalla(List<int> lista)
        {
            List<T> lista2 = new List<T>();
            if (lista.Count == 0)
                return lista2;
            try
            {
                // haetaan luokka T tyyppiset oliot,joiden arvot
                // vastaavat annettua kysely,ja yritetaan
                // luoda listallinen luokka T tyyppisia olioita
                SqliteTableAccess s = new SqliteTableAccess(typeof(T));
                DataTable d = s.Select(new T().annaIdSarakkeenNimi() + @" IN (" + AppHelpers.numerotlistaksi(lista, ",") + @")");
                foreach (DataRow row in d.Rows)
                {
                    T olio = new T();
                    olio.lueDataRow(row);
                    lista2.Add(olio);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return lista2;
        }

        /// <summary>
        /// Metodi, joka palauttaa kappalemaaran annetun luokan tietokantataulussa
        /// </summary>
        public int Kappalemaara(Boolean poistetut)
        {
            SqliteTableAccess s = new SqliteTableAccess(typeof(T));
            return s.CountRecords(poistetut);
        }
        #endregion
    }
}
