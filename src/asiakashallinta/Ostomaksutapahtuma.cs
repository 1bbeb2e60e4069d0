using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Auttaa yhden osto-operaation maksamisessa.
    /// Jos operaatiossa on useampaakin maksutapaa, niin luodaan
    /// jokaisella maksutavalla oma Ostomaksutapahtuma-olionsa.
    /// </summary>
    public class Ostomaksutapahtuma : Tietotyyppi
    {

        private int id;
        private int ostolasku_id;
        private int maksutapa;
        private decimal summa;
        private string arkistointitunnus;
        private string lisatiedot;
        private DateTime paivamaara;
        private DateTime aikatunniste;  // synkroa varten
        private int poistettu;

        /// <summary>
        /// Default new-konstruktori.
        /// Tehdään tyhjä osto maksutapahtuma.
        /// Oletus pvm on nykyinen pvm.
        /// </summary>
        public Ostomaksutapahtuma()
        {
            // Strings start empty rather than null, so annaDataRow writes "" for fields that were
            // never set.
            arkistointitunnus = "";
            lisatiedot = "";
            // Only the date part of the current time is kept, with the time set to midnight.
            // aikatunniste stays at DateTime.MinValue until it is set.
            paivamaara = DateTime.Now.Date;
        }

        /// <summary>
        /// new-konstruktori: lue tietokantarivi
        /// </summary>
        /// <param name="row"></param>
        public Ostomaksutapahtuma(DataRow row)
        {
            // These are the same defaults as in the empty constructor. Every column is then
            // overwritten from the row.
            arkistointitunnus = "";
            lisatiedot = "";
            paivamaara = DateTime.Now.Date;
            lueDataRow(row);
        }

        /// <summary>
        /// Asettaa propertyille arvot datarivilta.
        /// </summary>
        public override void lueDataRow(DataRow row)
        {
            // Each column is read through ToString before conversion, so a DBNull value becomes an
            // empty string and the conversion throws. Only maksutapa and aikatunniste are
            // converted directly.
            Id = Convert.ToInt32(row["id"].ToString());
            Ostolasku_id = Convert.ToInt32(row["ostolasku_id"].ToString());
            Maksutapa = Convert.ToInt32(row["maksutapa"]);
            Summa = Convert.ToDecimal(row["summa"].ToString());
            Arkistointitunnus = row["arkistointitunnus"].ToString();
            Lisatiedot = row["lisatiedot"].ToString();
            Paivamaara = Convert.ToDateTime(row["paivamaara"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
        }

        /// <summary>
        /// Palauttaa olion tiedot sisältävän YHDEN datarivin.
        /// Käyttää oletustaulua
        /// </summary>
        /// <returns></returns>
        public override DataRow annaDataRow()
        {
            // The default table is looked up by this object's runtime type, so a subclass would
            // get its own table.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        /// <summary>
        /// Palauttaa olion tiedot sisältävän YHDEN datarivin.
        /// Taulu täytyy antaa parametrina
        /// </summary>
        /// <param name="taulu">
        /// a table instance with the same columns as the original table
        /// </param>
        /// <returns></returns>
        public override DataRow annaDataRow(DataTable taulu)
        {
            // The given table must contain every column named below, or the indexer throws. NewRow
            // only creates the row, so the caller still has to add it to the table.
            DataRow row = taulu.NewRow();
            row["id"] = this.id;
            row["ostolasku_id"] = this.ostolasku_id;
            row["maksutapa"] = this.maksutapa;
            row["summa"] = this.summa;
            row["arkistointitunnus"] = this.arkistointitunnus;
            row["lisatiedot"] = this.lisatiedot;
            // Dates are stored as sortable ISO 8601 text without a time zone, for example
            // 2024-03-05T00:00:00. lueDataRow parses this back with Convert.ToDateTime.
            row["paivamaara"] = this.paivamaara.ToString("s"); // ISO 8601;
            row["aikatunniste"] = this.aikatunniste.ToString("s"); // ISO 8601
            row["poistettu"] = this.poistettu;
            return row;
        }

        public override int annaId()
        {
            return id;
        }

        /// <summary>
        /// Uuden ID:n asettaminen olettaa, että olion tiedot
        /// on siirretty tietokantaan.
        /// </summary>
        public override void asetaId(int uusiId)
        {
            id = uusiId;
        }


        /// <summary>
        /// Palauttaa aikatunnisteen
        /// </summary>
        /// <returns>aikatunniste</returns>
        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        /// <summary>
        /// Palauttaa poistettu lipun
        /// </summary>
        /// <returns>poistettu lippu</returns>
        public override int annaPoistettu()
        {
            return poistettu;
        }


        /// <summary>
        /// Asettaa aikatunnisteen annetuksi ajanhetkeksi
        /// </summary>
        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// Päivittää riippuvuuksia
        /// </summary>
        /// <param name="riippuvuusTyyppi">Päivitettävän olion tyyppi</param>
        /// <param name="lokaaliId">Päivitettävän olion lokaali ID</param>
        /// <param name="nettiId">Päivitettävän olion netti ID</param>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // This only rewrites the reference when the dependency is an Ostolasku whose local id
            // matches exactly. Updates for any other type or id leave this record unchanged.
            if (riippuvuusTyyppi == typeof(Ostolasku) && Ostolasku_id == lokaaliId)
            {
                Ostolasku_id = nettiId;
            }
        }

        /// <summary>
        /// Palauttaa listan tämän olion riippuvuuksista
        /// </summary>
        /// <returns>Lista tämän olion riippuvuuksista</returns>
        public override List<Type> annaRiippuvuudet()
        {
            // The purchase invoice is the only dependency, so it has to be synchronised before
            // this payment.
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Ostolasku));
            return riippuvuudet;
        }

        /// <summary>
        /// Metodi palauttaa true jos synkronointi on mahdollista. Metodi palauttaa false jos esim. olion
        /// riippuvuus on keskeneräis.
        /// </summary>
        /// <returns>Boolean tieto synkronoitavuudesta</returns>
        public override bool onkoSynkronoitavissa()
        {
            // Only an Ostolasku_id of -2 or lower counts as a dependency that is not finished, so
            // the payment is held back until paivitaRiippuvuus replaces that id. An id of -1 or 0
            // still passes.
            return Ostolasku_id > -2;
        }

        // -- Properties --

        /// <summary>
        /// Osto maksutapahtuman ID
        /// </summary>
        public int Id
        {
            // Every setter passes its value through AppHelpers.NullSafeSetter, which covers
            // both lueDataRow and direct assignment.
            set { id = AppHelpers.NullSafeSetter<int>(value); }
            get { return id; }
        }

        public int Ostolasku_id
        {
            set { ostolasku_id = AppHelpers.NullSafeSetter<int>(value); }
            get { return ostolasku_id; }
        }

        public int Maksutapa
        {
            set { maksutapa = AppHelpers.NullSafeSetter<int>(value); }
            get { return maksutapa; }
        }

        public decimal Summa
        {
            set { summa = AppHelpers.NullSafeSetter<decimal>(value); }
            get { return summa; }
        }

        public string Arkistointitunnus
        {
            set { arkistointitunnus = AppHelpers.NullSafeSetter<string>(value); }
            get { return arkistointitunnus; }
        }

        public string Lisatiedot
        {
            set { lisatiedot = AppHelpers.NullSafeSetter<string>(value); }
            get { return lisatiedot; }
        }

        public DateTime Paivamaara
        {
            set { paivamaara = AppHelpers.NullSafeSetter<DateTime>(value); }
            get { return paivamaara; }
        }

        public DateTime Aikatunniste
        {
            set { aikatunniste = AppHelpers.NullSafeSetter<DateTime>(value); }
            get { return aikatunniste; }
        }

        public int Poistettu
        {
            set { poistettu = AppHelpers.NullSafeSetter<int>(value); }
            get { return poistettu; }
        }

    }
}
