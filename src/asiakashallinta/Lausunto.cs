/*
 * Holds one Lausunto record, linked to a customer (Asiakas_id) and an employee (Tyontekija_id),
 * and converts it to and from DataRow with lowercase column names. It also reports its links to
 * other types. annaRiippuvuudet names Asiakas and Tyontekija, and paivitaRiippuvuus swaps a
 * matching old id for a new one. onkoSynkronoitavissa refuses while either id is -2 or lower, and
 * annaRiippuvuudellaWhere builds filters by customer id. The static haeLausunnot filters an
 * in-memory list by customer.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class Lausunto : Tietotyyppi
    {
        private int lausunto_id;
        private int asiakas_id;
        /// <summary>
        /// New statements default to their creation time; lueDataRow replaces it.
        /// </summary>
        private DateTime paivamaara = DateTime.Now;
        /// <summary>
        /// Defaults to 0; StatementDao2 lists only rows where this value is 0.
        /// </summary>
        private int poistettu = 0;
        /// <summary>
        /// DateTime.MinValue until set, since there is no initializer.
        /// </summary>
        private DateTime aikatunniste;
        /// <summary>
        /// Plain int defaulting to 0, which onkoSynkronoitavissa accepts; only values of -2 or
        /// below block it.
        /// </summary>
        private int tyontekija_id;
        /// <summary>
        /// Text fields default to "", so unset ones are written as empty strings, not null.
        /// </summary>
        private string teksti1 = "";
        private string teksti2 = "";
        private string teksti3 = "";
        private string teksti4 = "";
        private string teksti5 = "";
        private string teksti6 = "";
        private string teksti7 = "";
        private string teksti8 = "";
        private string teksti9 = "";
        private string teksti10 = "";
        private string teksti11 = "";
        private string teksti12 = "";
        private string teksti13 = "";
        private string teksti14 = "";
        private string teksti15 = "";
        private string teksti16 = "";
        private string isoteksti1 = "";
        private string isoteksti2 = "";
        /// <summary>
        /// Number fields default to 0.
        /// </summary>
        private int luku1;
        private int luku2;
        private int luku3;
        /// <summary>
        /// paiva1 and paiva2 have no initializer, unlike paivamaara. They stay DateTime.MinValue
        /// unless set and are written as that value's "s" string.
        /// </summary>
        private DateTime paiva1;
        private DateTime paiva2;
        
        /// <summary>
        /// Linear scan that keeps the input order and does not filter out flagged statements.
        /// Example: statements with Asiakas_id 4, 9, 4 and asiakas_id 4 give the first and third.
        /// An empty list gives an empty result, and a null list throws NullReferenceException in
        /// the foreach.
        /// </summary>
        public static List<Lausunto> haeLausunnot(List<Lausunto> lista, int asiakas_id){
            List<Lausunto> palautuslista = new List<Lausunto>();
            foreach (Lausunto l in lista)
            {
                if (l.Asiakas_id == asiakas_id)
                {
                    palautuslista.Add(l);
                }	
            }
            return palautuslista;
	    }

        public Lausunto()
        {
        }

        /// <summary>
        /// Reads every column at construction, so a missing column or a NULL in a numeric or date
        /// column makes the constructor throw.
        /// </summary>
        public Lausunto(DataRow row)
        {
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
            Lausunto_id     = Convert.ToInt32(row["lausunto_id"].ToString());
            // Integer columns go through ToString and Convert.ToInt32, so a NULL value, whose
            // string is empty, throws FormatException rather than giving 0.
            Asiakas_id      = Convert.ToInt32(row["asiakas_id"].ToString());
            // Convert.ToDateTime takes a DateTime or a parseable string; DBNull throws
            // InvalidCastException.
            Paivamaara      = Convert.ToDateTime(row["paivamaara"]);
            Poistettu       = Convert.ToInt32(row["poistettu"].ToString());
            Aikatunniste    = Convert.ToDateTime(row["aikatunniste"]);
            Tyontekija_id   = Convert.ToInt32(row["tyontekija_id"].ToString());
            // A NULL text column becomes "" because DBNull.ToString() returns an empty string.
            Teksti1         = row["teksti1"].ToString();
            Teksti2         = row["teksti2"].ToString();
            Teksti3         = row["teksti3"].ToString();
            Teksti4         = row["teksti4"].ToString();
            Teksti5         = row["teksti5"].ToString();
            Teksti6         = row["teksti6"].ToString();
            Teksti7         = row["teksti7"].ToString();
            Teksti8         = row["teksti8"].ToString();
            Teksti9         = row["teksti9"].ToString();
            Teksti10        = row["teksti10"].ToString();
            Teksti11        = row["teksti11"].ToString();
            Teksti12        = row["teksti12"].ToString();
            Teksti13        = row["teksti13"].ToString();
            Teksti14        = row["teksti14"].ToString();
            Teksti15        = row["teksti15"].ToString();
            Teksti16        = row["teksti16"].ToString();
            Isoteksti1      = row["isoteksti1"].ToString();
            Isoteksti2      = row["isoteksti2"].ToString();
            Luku1           = Convert.ToInt32(row["luku1"].ToString());
            Luku2           = Convert.ToInt32(row["luku2"].ToString());
            Luku3           = Convert.ToInt32(row["luku3"].ToString());
            Paiva1          = Convert.ToDateTime(row["paiva1"]);
            Paiva2          = Convert.ToDateTime(row["paiva2"]);
        }

        /**
         * Palauttaa tämän olion sisällön DataRownkan sarakeinformaation mukaisesti.
         */
        public override DataRow annaDataRow()
        {
            // Looks up the target table by runtime type through SessionManager, then fills it
            // through the overload below.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }
        /**
         * Palauttaa tämän olion sisällön DataRownkan annettua taulua vastaavien sarakkeiden mukaisesti.
         */
        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow creates a row with the table's schema but does not add it to taulu.Rows; the
            // caller decides what to do with it.
            DataRow row = taulu.NewRow();
            row["lausunto_id"] = lausunto_id;
            row["asiakas_id"] = asiakas_id;
            // Dates are stored as "s" strings, which drop fractional seconds, so values read back
            // can differ by under a second.
            row["paivamaara"] = paivamaara.ToString("s");
            row["poistettu"] = poistettu;
            row["aikatunniste"] = aikatunniste.ToString("s");
            row["tyontekija_id"] = tyontekija_id;
            row["teksti1"] = teksti1;
            row["teksti2"] = teksti2;
            row["teksti3"] = teksti3;
            row["teksti4"] = teksti4;
            row["teksti5"] = teksti5;
            row["teksti6"] = teksti6;
            row["teksti7"] = teksti7;
            row["teksti8"] = teksti8;
            row["teksti9"] = teksti9;
            row["teksti10"] = teksti10;
            row["teksti11"] = teksti11;
            row["teksti12"] = teksti12;
            row["teksti13"] = teksti13;
            row["teksti14"] = teksti14;
            row["teksti15"] = teksti15;
            row["teksti16"] = teksti16;
            row["isoteksti1"] = isoteksti1;
            row["isoteksti2"] = isoteksti2;
            row["luku1"] = luku1;
            row["luku2"] = luku2;
            row["luku3"] = luku3;
            row["paiva1"] = paiva1.ToString("s");
            row["paiva2"] = paiva2.ToString("s");
            return row;
        }

        /// <summary>
        /// Palauttaa taulussa id:tä vastaavan sarakkeen nimen.
        /// </summary>
        /// <returns>Palauttaa sarakkeen nimen</returns>
        public override string annaIdSarakkeenNimi()
        {
            // Capitalised form of the lowercase lausunto_id column used in lueDataRow and
            // annaDataRow.
            return "Lausunto_id";
        }

        public override int annaId()
        {
            return lausunto_id;
        }

        public override void asetaId(int uusiId)
        {
            // Direct field write, bypassing the NullSafeSetter in the Lausunto_id property.
            lausunto_id = uusiId;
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
            // Direct field write, bypassing the Aikatunniste property setter.
            aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// Päivittää riippuvuuden aliolion id:n
        /// </summary>
        /// <param name="riippuvuusTyyppi">Aliolion tyyppi. Esim typeof(Asiakas).</param>
        /// <param name="lokaaliId">Aliolion aiempi id.</param>
        /// <param name="nettiId">Aliolion uusi id.</param>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // Only the field for the named type is checked. Example: with Asiakas_id = -5 and
            // Tyontekija_id = -5, calling with typeof(Asiakas), -5, 120 sets Asiakas_id to 120 and
            // leaves Tyontekija_id at -5. Other types, or an id that does not match, change
            // nothing.
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (Asiakas_id == lokaaliId)
                {
                    Asiakas_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Tyontekija))
            {
                if (Tyontekija_id == lokaaliId)
                {
                    Tyontekija_id = nettiId;
                }
            }
        }

        /// <summary>
        /// Palauttaa listan tietotyypeistä, joista tämä on riippuvainen
        /// </summary>
        /// <returns>Palauttaa listan tietotyypeistä</returns>
        public override List<Type> annaRiippuvuudet()
        {
            // A new list is built on each call, with Asiakas first and Tyontekija second, so
            // callers may modify it freely.
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Asiakas));
            riippuvuudet.Add(typeof(Tyontekija));
            return riippuvuudet;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Returns false while either link is -2 or below; -1, 0 and positive ids pass.
            // Example: Asiakas_id -3 gives false until paivitaRiippuvuus replaces it, say with
            // 120. The check then passes if Tyontekija_id is above -2.
            if (Asiakas_id <= -2) return false;
            if (Tyontekija_id <= -2) return false;
            return true;
        }

        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            // Only Asiakas gets filters: the first uses the bare column and the second the olio
            // alias. Tyontekija, although listed by annaRiippuvuudet, and every other type get
            // null, so callers must handle null.
            if (tyyppi == typeof(Asiakas))
            {
                string[] wheret = new string[2];
                // Example: id 12 gives "Asiakas_id = 12" and "olio.Asiakas_id = 12".
                wheret[0] = "Asiakas_id = " + id + "";
                wheret[1] = "olio.Asiakas_id = " + id + "";
                return wheret;
            }
            return null;
        }


        public int Lausunto_id
        {
            get
            {
                return lausunto_id;
            }
            set
            {
                // Setters pass through AppHelpers.NullSafeSetter, and both lueDataRow and
                // paivitaRiippuvuus assign through these properties, so their values go through it
                // as well.
                lausunto_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Asiakas_id
        {
            get
            {
                return asiakas_id;
            }
            set
            {
                // paivitaRiippuvuus rewrites this property when the matching customer id is
                // replaced, and haeLausunnot filters on it.
                asiakas_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Paivamaara
        {
            get
            {
                return paivamaara;
            }
            set
            {
                paivamaara = AppHelpers.NullSafeSetter(value);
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
                // StatementDao2 selects only rows where this is 0.
                poistettu = AppHelpers.NullSafeSetter(value);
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

        public int Tyontekija_id
        {
            get
            {
                return tyontekija_id;
            }
            set
            {
                // paivitaRiippuvuus rewrites this property when the matching employee id is
                // replaced.
                tyontekija_id = AppHelpers.NullSafeSetter(value);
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

        public string Teksti5
        {
            get
            {
                return teksti5;
            }
            set
            {
                teksti5 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti6
        {
            get
            {
                return teksti6;
            }
            set
            {
                teksti6 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti7
        {
            get
            {
                return teksti7;
            }
            set
            {
                teksti7 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti8
        {
            get
            {
                return teksti8;
            }
            set
            {
                teksti8 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti9
        {
            get
            {
                return teksti9;
            }
            set
            {
                teksti9 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti10
        {
            get
            {
                return teksti10;
            }
            set
            {
                teksti10 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti11
        {
            get
            {
                return teksti11;
            }
            set
            {
                teksti11 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti12
        {
            get
            {
                return teksti12;
            }
            set
            {
                teksti12 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti13
        {
            get
            {
                return teksti13;
            }
            set
            {
                teksti13 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti14
        {
            get
            {
                return teksti14;
            }
            set
            {
                teksti14 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti15
        {
            get
            {
                return teksti15;
            }
            set
            {
                teksti15 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti16
        {
            get
            {
                return teksti16;
            }
            set
            {
                teksti16 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Isoteksti1
        {
            get
            {
                return isoteksti1;
            }
            set
            {
                // The large text fields are read and written like the other text fields.
                isoteksti1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Isoteksti2
        {
            get
            {
                return isoteksti2;
            }
            set
            {
                isoteksti2 = AppHelpers.NullSafeSetter(value);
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

        public int Luku3
        {
            get
            {
                return luku3;
            }
            set
            {
                luku3 = AppHelpers.NullSafeSetter(value);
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
                // Set only through this property, lueDataRow or the DateTime default, so an unread
                // new object keeps DateTime.MinValue here.
                paiva1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Paiva2
        {
            get
            {
                return paiva2;
            }
            set
            {
                paiva2 = AppHelpers.NullSafeSetter(value);
            }
        }
    }
}
