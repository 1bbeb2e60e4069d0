/*
 * Holds one general offer row as a Tietotyyppi whose fields mirror table columns. lueDataRow and
 * annaDataRow copy values between a DataRow and the object, and every property setter passes its
 * value through AppHelpers.NullSafeSetter. GeneerinenDAO<YleisTarjousRivi> depends on these
 * overrides: asetaId stores the id that Save returns, annaIdSarakkeenNimi names the property used
 * in its IN query, and annaRiippuvuudellaWhere supplies the clause for finding rows by Tuote or
 * YleisTarjous. paivitaRiippuvuus and onkoSynkronoitavissa work on the same two foreign keys,
 * tuote_id and yleis_tarjous_id.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// YleisTarjousRivi-luokka määrittää jokaiselle yleistarjousrivillä olevalle tuotteelle itseään vastaavat tietokantasarakkeet,
    /// joita vastaavat samannimiset muuttujat.
    /// Tälä luokka myös testaa muuttujille annetut, näille varatut datatyypit, jos arvo ei vastaa
    /// tietokannan määriteltyä datan tyyppiä, se vaihdetaan.
    /// </summary>
    public class YleisTarjousRivi : Tietotyyppi
    {
        #region Muuttujat
        private int id;
        private int tuote_id;
        private int yleis_tarjous_id;
        /// <summary>
        /// A row made with the parameterless constructor has a quantity of one until Maara is set.
        /// </summary>
        private double maara = 1.0;
        private double hinta;
        /// <summary>
        /// The VAT default is read from AppSettings when each instance is constructed, so every new
        /// row starts with the product VAT.
        /// </summary>
        private int alv = AppSettings.ProductVat; 
        private string selite;
        private int ale_prosentti;
        private int poistettu;
        private DateTime luonti_paiva;
        private DateTime aikatunniste;
        #endregion

        /// <summary>
        /// This field is neither read nor written by lueDataRow or annaDataRow, so it does not
        /// travel through DataRows.
        /// </summary>
        public Tuote tempTuote;

        #region Luokka
        /// <summary>
        /// Alustakoodi yyleistarjousrivi tietotyypille
        /// </summary>
        public YleisTarjousRivi()
        {
        }

        /// <summary>
        /// YleisTarjousRivin hakemiseen tarvittava koodi
        /// </summary>
        /// <param name="row"></param>
        public YleisTarjousRivi(DataRow row)
        {
            // The row must contain all eleven columns read by lueDataRow, or the indexer throws.
            lueDataRow(row);
        }

        #endregion

        #region Metodit

        /// <summary>
        /// RDataRowin asetus muuttujille
        /// </summary>
        /// <param name="row"></param>
        public override void lueDataRow(DataRow row)
        {
            Id = Convert.ToInt32(row["id"].ToString());
            Tuote_id = Convert.ToInt32(row["tuote_id"].ToString());
            Yleis_tarjous_id = Convert.ToInt32(row["yleis_tarjous_id"].ToString());
            Maara = Convert.ToDouble(row["maara"].ToString());
            Hinta = Convert.ToDouble(row["hinta"].ToString());
            Alv = Convert.ToInt32(row["alv"].ToString());
            Selite = row["selite"].ToString();
            Ale_prosentti = Convert.ToInt32(row["ale_prosentti"].ToString());
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            // The date columns are converted from the object directly, without ToString.
            Luonti_paiva = Convert.ToDateTime(row["luonti_paiva"]);
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
        }

        /// <summary>
        /// Metodi muodostaa rivin arvoista oman taulunsa DataRow-olion
        /// </summary>
        public override DataRow annaDataRow()
        {
            // The table is chosen by the runtime type, so the schema comes from whatever
            // SessionManager has registered for this class.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        /// <summary>
        /// Metodi asettaa rivin arvot annetun taulun uuteen DataRow-olioon
        /// </summary>
        /// <param name="taulu"></param>
        /// <returns></returns>
        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow gives a row with the table's schema but does not add it to the table; callers
            // must add it themselves if they need it stored there.
            DataRow row = taulu.NewRow();
            row["id"] = id;
            row["tuote_id"] = tuote_id;
            row["yleis_tarjous_id"] = yleis_tarjous_id;
            row["maara"] = maara;
            row["hinta"] = hinta;
            row["alv"] = alv;
            row["selite"] = selite;
            row["ale_prosentti"] = ale_prosentti;
            row["poistettu"] = poistettu;
            // Dates are written as strings in the sortable pattern yyyy-MM-ddTHH:mm:ss, which
            // drops fractions of a second and any offset.
            row["luonti_paiva"] = luonti_paiva.ToString("s");
            row["aikatunniste"] = aikatunniste.ToString("s");         

            return row;
        }
        /// <summary>
        /// Metodi palauttaa rivin id:n.
        /// </summary>
        /// <returns>Palauttaa rivin id:n</returns>
        public override int annaId()
        {
            return id;
        }
        /// <summary>
        /// Metodi asettaa rivin id:n.
        /// </summary>
        /// <param name="uusiId"></param>
        public override void asetaId(int uusiId)
        {
            // The field is set directly, bypassing NullSafeSetter; GeneerinenDAO calls this with
            // the id returned by Save.
            id = uusiId;
        }
        /// <summary>
        /// Metodi palauttaa id-sarakkeen nimen.
        /// </summary>
        public override string annaIdSarakkeenNimi()
        {
            // This is the mapped property name, not the column name "id";
            // GeneerinenDAO.annaIdListalla builds HQL such as olio.Id IN (1,2,3) from it.
            return "Id";
        }
        /// <summary>
        /// Metodi palauttaa rivin aikatunnisteen.
        /// </summary>
        /// <returns>Aikatuntiste on rivin tallennusajankohta</returns>
        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }
        /// <summary>
        /// Metodi palauttaa poistettu-muuttujan arvon.
        /// </summary>
        /// <returns>poistettu -muttujan arvon</returns>
        public override int annaPoistettu()
        {
            return poistettu;
        }
        /// <summary>
        /// Metodi asettaa rivin aikatunnisteen.
        /// </summary>
        /// <param name="uusiAikatunniste"></param>
        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// Metodi päivittää riippuvuuden lokaali arvon netin arvolla.
        /// </summary>
        /// <param name="riippuvuusTyyppi">tuote, yleistarjous</param>
        /// <param name="lokaaliId">Paikallisen kannan lokaali arvo</param>
        /// <param name="nettiId">Nettikannan arvo</param>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // A key is replaced only when it currently equals lokaaliId, so with Tuote_id -3,
            // lokaaliId -3 and nettiId 42, Tuote_id becomes 42; any other type or id leaves the
            // row unchanged. At most one key changes per call.
            if (riippuvuusTyyppi == typeof(Tuote) && Tuote_id == lokaaliId)
            {
                Tuote_id = nettiId;
            }
            else if (riippuvuusTyyppi == typeof(YleisTarjous) && Yleis_tarjous_id == lokaaliId)
            {
                Yleis_tarjous_id = nettiId;
            }
        }

        /// <summary>
        /// Metodi määrittää luokan riippuvuudet(tuote, yleistarjous) 
        /// </summary>
        /// <returns>Lista riippuvuuksista</returns>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Tuote));
            lista.Add(typeof(YleisTarjous));

            return lista;
        }

        /// <summary>
        /// True only when both foreign keys are greater than -2; for example, Tuote_id 5 with
        /// Yleis_tarjous_id -2 gives false, while -1 in either key still passes.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            if (Tuote_id <= -2)
            {
                return false;
            }
            else
            {
                return (Yleis_tarjous_id > -2);
            }
        }

        /// <summary>
        /// Index 0 holds the bare column condition and index 1 the same condition with the olio
        /// alias, which GeneerinenDAO.annaRiippuvuudella appends to its HQL; for Tuote and id 7
        /// that is olio.Tuote_id = 7. The null returned for any other type makes that method return
        /// an empty list without querying.
        /// </summary>
        public override String[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Tuote))
            {
                String[] ret = new String[2];
                ret[0] = "Tuote_id = " + id;
                ret[1] = "olio.Tuote_id = " + id;
                return ret;
            }
            if (tyyppi == typeof(YleisTarjous))
            {
                String[] ret = new String[2];
                ret[0] = "Yleis_tarjous_id = " + id;
                ret[1] = "olio.Yleis_tarjous_id = " + id;
                return ret;
            }
            return null;
        }
        #endregion
        #region Setterit ja getterit

        public int Id
        {
            get { return id; }
            // Each setter stores the result of NullSafeSetter, so a value read back may differ
            // from the value assigned.
            set { id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tuote_id
        {
            get { return tuote_id; }
            set { tuote_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Yleis_tarjous_id
        {
            get { return yleis_tarjous_id; }
            set { yleis_tarjous_id = AppHelpers.NullSafeSetter(value); }
        }

        public double Maara
        {
            get { return maara; }
            set { maara = AppHelpers.NullSafeSetter(value); }
        }

        public double Hinta
        {
            get { return hinta; }
            set { hinta = AppHelpers.NullSafeSetter(value); }
        }

        public int Alv
        {
            get { return alv; }
            set { alv = AppHelpers.NullSafeSetter(value); }
        }


        public string Selite
        {
            get { return selite; }
            set { selite = AppHelpers.NullSafeSetter(value); }
        }

        public int Ale_prosentti
        {
            get { return ale_prosentti; }
            set { ale_prosentti = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Luonti_paiva
        {
            get { return luonti_paiva; }
            set { luonti_paiva = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }
        #endregion
    }
}
