/*
 * Holds one Laakari record and converts it to and from DataRow. lueDataRow fills the properties
 * from a row's lowercase columns. annaDataRow writes the fields into a new row of either the given
 * table or the one SessionManager returns for this type. The anna/aseta overrides expose the id,
 * timestamp and deleted flag to the Tietotyyppi base. Property setters pass values through
 * AppHelpers.NullSafeSetter, while asetaId and asetaAikatunniste assign the fields directly.
 */
using System;
using System.Data;

namespace asiakashallinta
{
    public class Laakari : Tietotyyppi
    {
        private int laakari_id;
        private string sv_numero;
        private string nimi;
        private string puhelin;
        /// <summary>
        /// Text fields start as empty strings, so a new object writes "" rather than null into
        /// these columns. sv_numero, nimi and puhelin have no initializer and stay null until set.
        /// </summary>
        private string teksti1 = "";
        private string teksti2 = "";
        private string teksti3 = "";
        private string teksti4 = "";
        /// <summary>
        /// With no initializer this is DateTime.MinValue until set, and annaDataRow writes that
        /// value as its "s" string.
        /// </summary>
        private DateTime aikatunniste;
        private int poistettu = 0;
        private int luku1;
        private int luku2;
        /// <summary>
        /// Set to the construction time for new objects; lueDataRow overwrites it from the row.
        /// </summary>
        private DateTime paiva1 = DateTime.Now;

        public Laakari()
        {
        }

        public Laakari(DataRow row)
        {
            // Every column that lueDataRow reads must exist in the row, otherwise the column
            // lookup throws.
            lueDataRow(row);
        }

        /**
         * Asettaa oliolle tiedot datarowsta
         */
        public override void lueDataRow(DataRow row)
        {
            /*
             * Asetetaan otetaan tietotyypin tiedot datarowsta
             * ja laitetaan ne omiin muuttujiinsa
             */
            Laakari_id  = Convert.ToInt32(row["laakari_id"].ToString());
            // A NULL text column becomes "" because DBNull.ToString() returns an empty string.
            Sv_numero   = row["sv_numero"].ToString();
            Nimi        = row["nimi"].ToString();
            Puhelin     = row["puhelin"].ToString();
            // Convert.ToDateTime accepts a DateTime or a parseable string; a DBNull value throws
            // InvalidCastException.
            Aikatunniste= Convert.ToDateTime(row["aikatunniste"]);
            // Integer columns go through ToString and Convert.ToInt32, so a NULL value, whose
            // string is empty, throws FormatException rather than giving 0.
            Poistettu   = Convert.ToInt32(row["poistettu"].ToString());
            Teksti1     = row["teksti1"].ToString();
            Teksti2     = row["teksti2"].ToString();
            Teksti3     = row["teksti3"].ToString();
            Teksti4     = row["teksti4"].ToString();
            Luku1       = Convert.ToInt32(row["luku1"].ToString());
            Luku2       = Convert.ToInt32(row["luku2"].ToString());
            Paiva1      = Convert.ToDateTime(row["paiva1"]);
        }

        /**
         * Palauttaa tämän olion sisällön DataRownkan sarakeinformaation mukaisesti.
         */
        public override DataRow annaDataRow()
        {
            // Looks up the table for the runtime type, then fills a row through the overload
            // below.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }
        /**
         * Palauttaa tämän olion sisällön DataRownkan annettua taulua vastaavien sarakkeiden mukaisesti.
         */
        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow gives a row with the table's columns but does not add it to taulu.Rows;
            // adding or saving the row is left to the caller.
            DataRow row = taulu.NewRow();
            row["laakari_id"]       = laakari_id;
            row["sv_numero"]        = sv_numero;
            row["nimi"]             = nimi;
            row["puhelin"]          = puhelin;
            // The "s" format drops fractional seconds, so a timestamp read back from this row can
            // differ from the in-memory value by under a second.
            row["aikatunniste"]     = aikatunniste.ToString("s");
            row["poistettu"]        = poistettu;
            row["teksti1"]          = teksti1;
            row["teksti2"]          = teksti2;
            row["teksti3"]          = teksti3;
            row["teksti4"]          = teksti4;
            row["luku1"]            = luku1;
            row["luku2"]            = luku2;
            row["paiva1"]           = paiva1.ToString("s");
            return row;
        }

        /**
         * palautettava merkkijonoesitys oliosta
         */
        public override string ToString()
        {
            // Returns null for an object whose Nimi was never set.
            return nimi;
        }

        public override int annaId()
        {
            return laakari_id;
        }

        public override void asetaId(int uusiId)
        {
            // Writes the field directly, skipping the NullSafeSetter used by the Laakari_id
            // property.
            laakari_id = uusiId;
        }

        /// <summary>
        /// Palauttaa taulussa id:tä vastaavan sarakkeen nimen.
        /// </summary>
        /// <returns>Palauttaa sarakkeen nimen</returns>
        public override string annaIdSarakkeenNimi()
        {
            // Capitalised differently from the lowercase column names in lueDataRow; DataTable
            // column lookups by name ignore case when only one column matches.
            return "Laakari_id";
        }

        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        public override int annaPoistettu()
        {
            return poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            // Direct assignment, unlike the Aikatunniste property setter.
            aikatunniste = uusiAikatunniste;
        }

        public int Laakari_id
        {
            get
            {
                return laakari_id;
            }
            set
            {
                // All property setters route through AppHelpers.NullSafeSetter. lueDataRow assigns
                // through these properties, so values read from a row pass through it too.
                laakari_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Sv_numero
        {
            get
            {
                return sv_numero;
            }
            set
            {
                sv_numero = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Nimi
        {
            get
            {
                return nimi;
            }
            set
            {
                nimi = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Puhelin
        {
            get
            {
                return puhelin;
            }
            set
            {
                puhelin = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Aikatunniste
        {
            get
            {
                return aikatunniste;
            }
            set
            {
                aikatunniste = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Poistettu
        {
            get
            {
                return poistettu;
            }
            set
            {
                poistettu = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti1
        {
            get
            {
                return teksti1;
            }
            set
            {
                teksti1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti2
        {
            get
            {
                return teksti2;
            }
            set
            {
                teksti2 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti3
        {
            get
            {
                return teksti3;
            }
            set
            {
                teksti3 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti4
        {
            get
            {
                return teksti4;
            }
            set
            {
                teksti4 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku1
        {
            get
            {
                return luku1;
            }
            set
            {
                luku1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku2
        {
            get
            {
                return luku2;
            }
            set
            {
                luku2 = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Paiva1
        {
            get
            {
                return paiva1;
            }
            set
            {
                paiva1 = AppHelpers.NullSafeSetter(value);
            }
        }
    }
}
