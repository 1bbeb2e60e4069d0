/*
 * Holds one value record that points to an Asiakas and an AsiakkaanLisatiedotAvain by id, and
 * converts it to and from a DataRow. lueDataRow parses each column through the property setters.
 * annaDataRow goes the other way, copying the raw fields into a new row of the table that
 * SessionManager supplies for this type. The remaining overrides expose those two ids so they can
 * be listed, rewritten, turned into filters and checked.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class AsiakkaanLisatiedotArvo : Tietotyyppi
    {
        int id;
        int asiakas_id;
        int avain_id;
        string avain = "";
        string arvo = "";
        int jarjestys;
        int poistettu;
        DateTime aikatunniste;
        DateTime luontipaiva;

        /// <summary>
        /// lueDataRow does not fill this field and annaDataRow does not write it, so it lives only
        /// on the object.
        /// </summary>
        public AsiakkaanLisatiedotAvain avainOlio;

        public AsiakkaanLisatiedotArvo() { }

        public AsiakkaanLisatiedotArvo(DataRow row)
        {
            lueDataRow(row);
        }

        /// <summary>
        /// The integer columns go through ToString, so a DBNull becomes an empty string and
        /// Convert.ToInt32 throws FormatException. The date columns pass the raw object, and a
        /// DBNull there also throws.
        /// </summary>
        public override void lueDataRow(DataRow row)
        {
            Id = Convert.ToInt32(row["id"].ToString());
            Asiakas_id = Convert.ToInt32(row["asiakas_id"].ToString());
            Avain_id = Convert.ToInt32(row["avain_id"].ToString());
            Avain = row["avain"].ToString();
            Arvo = row["arvo"].ToString();
            Jarjestys = Convert.ToInt32(row["jarjestys"].ToString());
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            Luontipaiva = Convert.ToDateTime(row["luontipaiva"]);
        }

        public override DataRow annaDataRow()
        {
            // Passes null so that the overload fetches this type's table from SessionManager.
            return annaDataRow(null);
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu == null)
            {
                taulu = SessionManager.annaTaulu(this.GetType());
            }
            // NewRow builds a row with the table's schema but does not add it to taulu, so the
            // caller has to add it to Rows.
            DataRow row = taulu.NewRow();
            row["id"] = this.id;
            row["asiakas_id"] = this.asiakas_id;
            row["avain_id"] = this.avain_id;
            row["avain"] = this.avain;
            row["arvo"] = this.arvo;
            row["jarjestys"] = this.jarjestys;
            row["poistettu"] = this.poistettu;
            // The "s" format writes yyyy-MM-ddTHH:mm:ss, which drops fractions of a second, so a
            // value read back loses its milliseconds.
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["luontipaiva"] = this.luontipaiva.ToString("s");

            return row;
        }

        public override string ToString()
        {
            return Arvo;
        }

        public override int annaId()
        {
            return id;
        }

        public override void asetaId(int uusiId)
        {
            // Writes the field directly instead of going through the Id setter.
            this.id = uusiId;
        }

        public override String annaIdSarakkeenNimi()
        {
            return "Id";
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override int annaPoistettu()
        {
            return poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // Only a reference equal to lokaaliId is rewritten. With Asiakas_id 7, the call
            // (Asiakas, 7, 120) sets it to 120, while (Asiakas, 8, 120) or any other type leaves
            // it unchanged.
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(AsiakkaanLisatiedotAvain))
            {
                if (this.Avain_id == lokaaliId)
                {
                    this.Avain_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Asiakas));
            riippuvuudet.Add(typeof(AsiakkaanLisatiedotAvain));

            return riippuvuudet;
        }

        /// <summary>
        /// The values of one customer (used when customers are merged).
        /// </summary>
        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            // Only Asiakas yields filters: id 5 gives "Asiakas_id = 5" and "olio.Asiakas_id = 5".
            // Any other type, including AsiakkaanLisatiedotAvain, gets null.
            if (tyyppi == typeof(Asiakas))
            {
                string[] wherelauseet = new string[2];
                wherelauseet[0] = "Asiakas_id = " + id;
                wherelauseet[1] = "olio.Asiakas_id = " + id;
                return wherelauseet;
            }
            return null;
        }

        /// <summary>
        /// A reference at -2 or lower blocks the sync.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            // With Asiakas_id -1 and Avain_id 4 the result is true; with Avain_id -2 it is false.
            return Asiakas_id > -2 && Avain_id > -2;
        }

        //setterit
        public int Id { get { return this.id; } set { id = AppHelpers.NullSafeSetter(value); } }
        public int Asiakas_id { get { return this.asiakas_id; } set { asiakas_id = AppHelpers.NullSafeSetter(value); } }
        public int Avain_id { get { return this.avain_id; } set { avain_id = AppHelpers.NullSafeSetter(value); } }
        public string Avain { get { return this.avain; } set { avain = AppHelpers.NullSafeSetter(value); } }
        public string Arvo { get { return this.arvo; } set { arvo = AppHelpers.NullSafeSetter(value); } }
        public int Jarjestys { get { return this.jarjestys; } set { jarjestys = AppHelpers.NullSafeSetter(value); } }
        public int Poistettu { get { return this.poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }
        public DateTime Aikatunniste { get { return this.aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }
        public DateTime Luontipaiva { get { return this.luontipaiva; } set { luontipaiva = AppHelpers.NullSafeSetter(value); } }
    }
}
