/*
 * Maps a Lisapalvelu record, a priced Palvelu attached to a tapahtuma, to and from a DataRow and
 * implements the id, timestamp, deletion and dependency hooks of Tietotyyppi. tapahtuma_id is a
 * key whose target depends on tapahtuma_tyyppi: 1 points to a Kaynti and 2 to a Varaus, and
 * paivitaRiippuvuus checks that pair before replacing a local id with a network id. ToString looks
 * up the Palvelu through SessionManager to build a display text. The LahetteenToimenpide list
 * lives in memory only and is never written to or read from the DataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace asiakashallinta
{
    public class Lisapalvelu : Tietotyyppi
    {
        #region jasenet

        private int lisapalvelu_id;
        private int tapahtuma_id;
        private int palvelu_id;
        private int tapahtuma_tyyppi;
        private DateTime aikatunniste;
        private int poistettu;
        private double hinta;
        /// <summary>
        /// Neither constructor fills this field; the property getter creates an empty list on first
        /// read.
        /// </summary>
        private List<LahetteenToimenpide> lahetteenToimenpideLista;

        #endregion

        #region "Rakentaja"

        /// <summary>
        /// aikatunniste stays at DateTime.MinValue and the list field stays null here.
        /// </summary>
        public Lisapalvelu()
        {
            lisapalvelu_id = 0;
            tapahtuma_id = 0;
            palvelu_id = 0;
            tapahtuma_tyyppi = 0;
            poistettu = 0;
            hinta = 0;
        }

        public Lisapalvelu(DataRow row)
        {
            lueDataRow(row);
        }
        #endregion

        #region "julkiset"
        /// <summary>
        /// Numeric columns are parsed from their string form, so a DBNull value becomes an empty
        /// string and throws FormatException, and hinta uses the current culture's decimal
        /// separator. The LahetteenToimenpide list is left untouched.
        /// </summary>
        public override void lueDataRow(DataRow row)
        {
            Lisapalvelu_id = Convert.ToInt32(row["lisapalvelu_id"].ToString());
            Tapahtuma_id = Convert.ToInt32(row["tapahtuma_id"].ToString());
            Palvelu_id = Convert.ToInt32(row["palvelu_id"].ToString());
            Tapahtuma_tyyppi = Convert.ToInt32(row["tapahtuma_tyyppi"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            Hinta = Convert.ToDouble(row["hinta"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(null);
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu == null)
            {
                taulu = SessionManager.annaTaulu(this.GetType());
            }
            // NewRow gives the row taulu's schema but does not add it to the table's Rows; with a
            // null taulu the table comes from SessionManager for this type.
            DataRow row = taulu.NewRow();
            row["lisapalvelu_id"] = this.lisapalvelu_id;
            row["tapahtuma_id"] = this.tapahtuma_id;
            row["palvelu_id"] = this.palvelu_id;
            row["tapahtuma_tyyppi"] = this.tapahtuma_tyyppi;
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["poistettu"] = this.poistettu;
            row["hinta"] = this.hinta;
            return row;
        }

        public override string ToString()
        {
            Palvelu palvelu = SessionManager.annaPalvelu(this.Palvelu_id);
            // For example, Nimi "A" and hinta 12.5 give "A 12.50 €" in a culture whose decimal
            // separator is a period.
            return palvelu.Nimi + " " + hinta.ToString("f2") + " €";
        }

        public override int annaId()
        {
            return lisapalvelu_id;
        }
        public override void asetaId(int uusiId)
        {
            this.lisapalvelu_id = uusiId;
        }

        /// <summary>
        /// This name starts with an upper-case L, unlike the lisapalvelu_id column written to the
        /// DataRow.
        /// </summary>
        public override string annaIdSarakkeenNimi()
        {
            return "Lisapalvelu_id";
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }


        /// <summary>
        /// Palvelu_id is replaced whenever it equals lokaaliId for typeof(Palvelu), but
        /// Tapahtuma_id is replaced only when the type also matches tapahtuma_tyyppi. For example,
        /// with Tapahtuma_tyyppi 2 and Tapahtuma_id 5, a call with typeof(Kaynti), 5, 40 changes
        /// nothing, while typeof(Varaus), 5, 40 sets Tapahtuma_id to 40.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(asiakashallinta.Palvelu) && this.Palvelu_id == lokaaliId)
            {
                this.Palvelu_id = nettiId;
            }
            if (riippuvuusTyyppi == typeof(asiakashallinta.Kaynti) && this.Tapahtuma_tyyppi == 1 && this.Tapahtuma_id == lokaaliId)
            {
                this.Tapahtuma_id = nettiId;
            }
            if (riippuvuusTyyppi == typeof(asiakashallinta.Varaus) && this.Tapahtuma_tyyppi == 2 && this.Tapahtuma_id == lokaaliId)
            {
                this.Tapahtuma_id = nettiId;
            }
        }
        
        /// <summary>
        /// All three possible targets are listed whatever tapahtuma_tyyppi holds, so both Kaynti
        /// and Varaus appear; a new list is built on each call.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> palautettava = new List<Type>();
            palautettava.Add(typeof(Palvelu));
            palautettava.Add(typeof(Kaynti));
            palautettava.Add(typeof(Varaus));
            return palautettava;
        }

        /// <summary>
        /// Both Tapahtuma_id and Palvelu_id must be above -2; tapahtuma_tyyppi and the list play no
        /// part in the check.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            return this.Tapahtuma_id > -2 && this.Palvelu_id > -2;
        }

        #endregion
        #region Ominaisuudet
        /// <summary>
        /// Lisäpalvelun yksilöivä pääavain
        /// </summary>
        public int Lisapalvelu_id { get { return lisapalvelu_id; } set { lisapalvelu_id = AppHelpers.NullSafeSetter(value); } }
        /// <summary>
        /// Tapahtuman, johon tämä lisäpalvelu kuuluu yksilöivä pääavain 
        /// </summary>
        public int Tapahtuma_id { get { return tapahtuma_id; } set { tapahtuma_id = AppHelpers.NullSafeSetter(value); } }
        /// <summary>
        /// Palvelun, joka lisätään tapahtumalle yksilöivä pääavain
        /// </summary>
        public int Palvelu_id { get { return palvelu_id; } set { palvelu_id = AppHelpers.NullSafeSetter(value); } }
        /// <summary>
        /// Tapahtuman tyyppi. Tämä olio on aina joko KAYNTI (1) tai VARAUS (2)
        /// </summary>
        public int Tapahtuma_tyyppi
        {
            get { return tapahtuma_tyyppi; }
            set { tapahtuma_tyyppi = AppHelpers.NullSafeSetter(value); }
        }
        /// <summary>
        /// Viimeisin muokkauspäivämäärä. Käytetään verkkosynkronoinnin apuna.
        /// </summary>
        public DateTime Aikatunniste { get { return aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }
        /// <summary>
        /// Sarake poistettu. Jos poistettu = 0, niin tietue on edelleen voimassa, muutoin tietue on poistettu.
        /// </summary>
        public int Poistettu { get { return poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }
        /// <summary>
        /// Tämän lisäpalvelun veloitettava hinta. 
        /// </summary>
        public double Hinta { get { return hinta; } set { hinta = AppHelpers.NullSafeSetter(value); } }

        /// <summary>
        /// The getter replaces a null field with an empty list, so readers never get null, even
        /// after null is assigned. The setter stores the given reference itself, not a copy.
        /// </summary>
        public List<LahetteenToimenpide> LahetteenToimenpideLista
        {
            get
            {
                if (lahetteenToimenpideLista == null)
                {
                    lahetteenToimenpideLista = new List<LahetteenToimenpide>();
                }
                return lahetteenToimenpideLista;
            }
            set
            {
                if (lahetteenToimenpideLista == null)
                {
                    lahetteenToimenpideLista = new List<LahetteenToimenpide>();
                }
                lahetteenToimenpideLista = value;
            }
        }
        #endregion
    }
}
