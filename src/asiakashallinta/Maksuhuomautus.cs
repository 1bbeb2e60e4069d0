/*
 * Models one Maksuhuomautus linked to a Lasku. It converts the object to and from DataRow form and
 * supplies the id, timestamp, deletion and dependency hooks that Tietotyyppi defines. lueDataRow
 * and annaDataRow use the same lowercase column names, and dates are written in the sortable "s"
 * pattern. paivitaRiippuvuus and onkoSynkronoitavissa both act on Lasku_id, the single dependency
 * the object reports.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class Maksuhuomautus : Tietotyyppi
    {
        // Poistettu value of a deleted row.
        public const int POISTETTU_TOSI = 1;

        private Int32 id;
        private Int32 lasku_id;
        /// <summary>
        /// A new object takes the current local time as its date and AppSettings.ReminderMessage as
        /// its message until these are set.
        /// </summary>
        private DateTime paiva = DateTime.Now;
        private String viesti = AppSettings.ReminderMessage;

        private DateTime aikatunniste;
        private Int32 poistettu;

        public Maksuhuomautus()
        {
        }

        public Maksuhuomautus(System.Data.DataRow row)
        {

        }

        /* asetetaan DataRow sisältö */
        public override void lueDataRow(System.Data.DataRow row)
        {
            // All six columns must exist. Integer columns go through ToString before
            // Convert.ToInt32, so a DBNull value becomes an empty string and throws
            // FormatException.
            Id = Convert.ToInt32(row["id"].ToString());
            Lasku_id = Convert.ToInt32(row["lasku_id"].ToString());
            Paiva = Convert.ToDateTime(row["paiva"]);
            Viesti = row["viesti"].ToString();
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
        }

        /* luodaan uusi datarivi tästä objektista */
        public override System.Data.DataRow annaDataRow()
        {
            // Builds the row against the table that SessionManager returns for this runtime type.
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        /* luo uusi data row */
        public override System.Data.DataRow annaDataRow(DataTable taulu)
        {
            DataRow uusiMaksuhuomautus = taulu.NewRow();

            uusiMaksuhuomautus["id"] = id;
            uusiMaksuhuomautus["lasku_id"] = lasku_id;
            // Dates are stored as text in the "s" pattern yyyy-MM-ddTHH:mm:ss, which drops
            // fractions of a second and any time zone.
            uusiMaksuhuomautus["paiva"] = paiva.ToString("s");
            uusiMaksuhuomautus["viesti"] = viesti;
            uusiMaksuhuomautus["poistettu"] = poistettu;
            uusiMaksuhuomautus["aikatunniste"] = aikatunniste.ToString("s");

            return uusiMaksuhuomautus;
        }

        /* id */
        public Int32 Id { get { return id; } set { id = AppHelpers.NullSafeSetter(value); } }

        /* tietokantakohtainen id */
        public override Int32 annaId()
        {
            return id;
        }

        /* id:n asetus */
        public override void asetaId(Int32 uusiId)
        {
            id = uusiId;
        }

        /* laskun id (maksuhuomautuksen omistaja) */
        public Int32 Lasku_id { get { return lasku_id; } set { lasku_id = AppHelpers.NullSafeSetter(value); } }

        /* poistettu-kenttä */
        public Int32 Poistettu { get { return poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }

        /* maksuhuomautuksen aikatunniste */
        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        /* palauttaa poistettu arvon */
        public override Int32 annaPoistettu()
        {
            return poistettu;
        }

        /* maksuhuomautuksen aikatunniste */
        public DateTime Aikatunniste { get { return aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }

        /* maksuhuomautuksen aikatunnisteen asetus */
        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        /* riippuvuuden päivitys */
        public override void paivitaRiippuvuus(Type tyyppi, Int32 lokaaliId, Int32 nettiId)
        {
            // Lasku_id changes only when the type is Lasku and the id matches. With lokaaliId -5
            // and nettiId 120, a Lasku_id of -5 becomes 120 and any other value stays.
            if (tyyppi == typeof(Lasku))
            {
                if (Lasku_id == lokaaliId)
                {
                    Lasku_id = nettiId;
                }
            }
        }

        /* riippuvuuksien lista */
        public override List<Type> annaRiippuvuudet()
        {
            // A new list is built on every call.
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Lasku));
            return riippuvuudet;
        }

        public override Boolean onkoSynkronoitavissa()
        {
            // A Lasku_id of -1 or above allows synchronisation; -2 and below do not, e.g. -3
            // returns false.
            if (Lasku_id > -2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /* maksuhuomautuksen tulostettava muoto */
        public override String ToString()
        {
            // Shows only the date part, in the current culture's short date format.
            return paiva.ToShortDateString();
        }

        /* maksuhuomautuksen paivamaara */
        public DateTime Paiva { get { return paiva; } set { paiva = AppHelpers.NullSafeSetter(value); } }

        /* maksuhuomautuksen viesti */
        public String Viesti { get { return viesti; } set { viesti = AppHelpers.NullSafeSetter(value); } }
    }
}
