/*
 * Maps a record that links a Toimenpide to a Lahete with a count to and from a DataRow, and
 * provides the id, timestamp, deletion flag and dependency hooks that Tietotyyppi declares.
 * annaDataRow and lueDataRow are the two halves of a round trip through the same nine columns.
 * paivitaRiippuvuus, annaRiippuvuudet and onkoSynkronoitavissa all work on the two foreign keys,
 * toimenpide_id and lahete_id.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class LahetteenToimenpide : Tietotyyppi
    {
        #region jasenet

        private int id;
        private int toimenpide_id;
        private int lahete_id;
        /// <summary>
        /// koodi, nimi and korvaus are copies taken from a Toimenpide by the second constructor, so
        /// later changes to that Toimenpide do not reach them.
        /// </summary>
        private string koodi;
        private string nimi;
        private double korvaus;
        private int kappalemaara;
        /// <summary>
        /// Only the DataRow constructor sets this, so other new objects hold DateTime.MinValue
        /// until a value is assigned.
        /// </summary>
        private DateTime aikatunniste;
        private int poistettu;
        
        #endregion

        #region "Rakentaja"

        public LahetteenToimenpide()
        {
            this.id = 0;
            this.toimenpide_id = 0;
            this.lahete_id = 0;
            this.koodi = "";
            this.nimi = "";
            this.korvaus = 0.0;
            this.kappalemaara = 0;
            this.poistettu = 0;
        }

        /// <summary>
        /// Lahete_id and Kappalemaara start at 0 rather than coming from tpide; a null tpide throws
        /// NullReferenceException.
        /// </summary>
        public LahetteenToimenpide(Toimenpide tpide)
        {
            this.Id = 0;
            this.Toimenpide_id = tpide.Id;
            this.Lahete_id = 0;
            this.Koodi = tpide.Koodi;
            this.Nimi = tpide.Nimi;
            this.Korvaus = tpide.Korvaus;
            this.Kappalemaara = 0;
            this.Poistettu = 0;
        }

        public LahetteenToimenpide(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        #endregion
        
        #region "julkiset"
        public override DataRow annaDataRow()
        {
            return annaDataRow(null);
        }
        /// <summary>
        /// With a null taulu the schema comes from the table SessionManager returns for this type;
        /// NewRow only creates the row and does not add it to the table's Rows.
        /// </summary>
        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu == null)
            {
                taulu = SessionManager.annaTaulu(this.GetType());
            }
            DataRow rivi = taulu.NewRow();
            rivi["id"] = this.id;
            rivi["toimenpide_id"] = this.toimenpide_id;
            rivi["lahete_id"] = this.lahete_id;
            rivi["koodi"] = this.koodi;
            rivi["nimi"] = this.nimi;
            rivi["korvaus"] = this.korvaus;
            rivi["kappalemaara"] = this.kappalemaara;
            rivi["poistettu"] = this.poistettu;
            // The "s" format drops fractional seconds and time zone, and Convert.ToDateTime in
            // lueDataRow parses it back.
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");
            return rivi;
        }

        /// <summary>
        /// Numeric columns are parsed from their string form, so a DBNull value becomes an empty
        /// string and throws FormatException; korvaus uses the current culture's decimal separator.
        /// </summary>
        public override void lueDataRow(DataRow luettava)
        {
            this.Nimi = luettava["nimi"].ToString();
            this.Koodi = luettava["koodi"].ToString();
            this.Id = Convert.ToInt32(luettava["id"].ToString());
            this.Korvaus = Convert.ToDouble(luettava["korvaus"].ToString());
            this.Poistettu = Convert.ToInt32(luettava["poistettu"].ToString());
            this.Kappalemaara = Convert.ToInt32(luettava["kappalemaara"].ToString());
            this.Aikatunniste = Convert.ToDateTime(luettava["aikatunniste"]);
            this.Lahete_id = Convert.ToInt32(luettava["lahete_id"].ToString());
            this.Toimenpide_id = Convert.ToInt32(luettava["toimenpide_id"].ToString());
        }

        public override int annaId()
        {
            return this.id;
        }
        public override void asetaId(int uusiId)
        {
            this.id = uusiId;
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
        /// A key equal to lokaaliId is replaced with nettiId when tyyppi names its target; for
        /// example, with Toimenpide_id 7, a call with typeof(Toimenpide), 7, 120 sets it to 120,
        /// while any other type or id leaves both keys unchanged.
        /// </summary>
        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            if (tyyppi == typeof(asiakashallinta.Toimenpide) && this.Toimenpide_id == lokaaliId)
            {
                this.Toimenpide_id = nettiId;
            }
            if (tyyppi == typeof(asiakashallinta.Lahete) && this.Lahete_id == lokaaliId)
            {
                this.Lahete_id = nettiId;
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> palautettava = new List<Type>();
            palautettava.Add(typeof(Toimenpide));
            palautettava.Add(typeof(Lahete));
            return palautettava;
        }

        /// <summary>
        /// Both keys must be above -2: Toimenpide_id -1 with Lahete_id 3 gives true, while
        /// Lahete_id -2 gives false.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            return this.Toimenpide_id > -2 && this.Lahete_id > -2;
        }

        #endregion
        #region Ominaisuudet


        public int Id { get { return id; } set { id = AppHelpers.NullSafeSetter(value); } }
        public int Toimenpide_id { get { return toimenpide_id; } set { toimenpide_id = AppHelpers.NullSafeSetter(value); } }
        public int Lahete_id { get { return lahete_id; } set { lahete_id = AppHelpers.NullSafeSetter(value); } }
        public string Koodi { get { return koodi; } set { koodi = AppHelpers.NullSafeSetter(value); } }
        public string Nimi { get { return nimi; } set { nimi = AppHelpers.NullSafeSetter(value); } }
        public double Korvaus { get { return korvaus; } set { korvaus = AppHelpers.NullSafeSetter(value); } }
        public int Kappalemaara { get { return kappalemaara; } set { kappalemaara = AppHelpers.NullSafeSetter(value); } }
        public DateTime Aikatunniste { get { return aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }
        public int Poistettu { get { return poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }

        #endregion
    }
}
