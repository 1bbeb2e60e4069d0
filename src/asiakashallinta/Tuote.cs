/*
 * Holds one product or service row and maps it to and from a DataRow. lueDataRow reads the column
 * values through the property setters, and each setter passes its value through
 * AppHelpers.NullSafeSetter. annaDataRow writes the raw fields into a new row of a given table, or
 * of the table SessionManager returns for this type. The synchronisation overrides expose the id,
 * timestamp and deleted flag to the Tietotyyppi base, and haeTuote is a linear lookup in a list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /**
     * Kuvaa yhtä tuotetta / palvelua
     */
    public class Tuote : Tietotyyppi
    {

        private int tuote_id;
        private string nimi;
        private double a_hinta;
        private string lisatiedot;
        private int aineellinen;
        private string tuotekoodi;
        private string viivakoodi;
        private DateTime aikatunniste;
        private int poistettu;
        private int alv;
        /// <summary>
        /// The constructor fills this with an empty list, and neither lueDataRow nor annaDataRow
        /// touches it.
        /// </summary>
        public IList<TuotteenKieli> Kielet { get; set; } // Tuotteen käännetyt nimet ja lisätiedot

        /** 
         * Oletuskonstruktori
         */
        public Tuote()
        {
            // -1 marks a product not yet saved, which RecordStockChange rejects. aikatunniste is
            // not set here, so it stays DateTime.MinValue until it is read from a row or assigned.
            tuote_id = -1;
            nimi = "";
            a_hinta = 0.0;
            lisatiedot = "";
            tuotekoodi = "";
            viivakoodi = "";
            poistettu = 0;
            // New products default to material stock, which gets checked withdrawals in
            // RecordStockChange.
            aineellinen = 1;
            // The VAT default is copied from AppSettings when the object is built, so later
            // changes to the setting do not affect existing objects.
            alv = AppSettings.ProductVat;

            Kielet = new List<TuotteenKieli>();
        }

        /// <summary>
        /// Chaining to the default constructor leaves Kielet as an empty list, and every column
        /// field is then overwritten from the row.
        /// </summary>
        public Tuote(DataRow row)
            : this()
        {
            this.lueDataRow(row);
        }

        /**
         * Hae tuotteen oliota, jossa on id:si id:tä vastaava tuote. 
         * Palauttaa null jos listasta ei löydy oliota.
         */
        public static Tuote haeTuote(int id, List<Tuote> lista)
        {
            // Returns the first product with the id in list order, or null when none matches; a
            // null list throws on the foreach.
            foreach (Tuote tuote in lista)
                if (tuote.Tuote_id == id)
                    return tuote;

            return null;
        }

        #region Tietotyyppibaseclass
        public override void lueDataRow(DataRow row)
        {
            // Each value goes through ToString and then Convert, so a DBNull cell becomes an empty
            // string and the numeric and date conversions throw FormatException. Doubles and dates
            // are parsed with the current culture.
            this.Tuote_id = Convert.ToInt32(row["tuote_id"].ToString());
            this.Nimi = row["nimi"].ToString();
            this.A_hinta = Convert.ToDouble(row["a_hinta"].ToString());
            this.Lisatiedot = row["lisatiedot"].ToString();
            this.Tuotekoodi = row["tuotekoodi"].ToString();
            this.Viivakoodi = row["viivakoodi"].ToString();
            this.Aineellinen = Convert.ToInt32(row["aineellinen"].ToString());
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"].ToString());
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            this.Alv = Convert.ToInt32(row["alv"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow builds a row with the table's schema but does not add it to the table; that
            // is left to the caller.
            DataRow row = taulu.NewRow();
            row["tuote_id"] = tuote_id;
            row["nimi"] = nimi;
            row["a_hinta"] = a_hinta;
            row["lisatiedot"] = lisatiedot;
            row["aineellinen"] = aineellinen;
            row["tuotekoodi"] = tuotekoodi;
            row["viivakoodi"] = viivakoodi;
            // Written in the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss with no offset, rather than
            // in a culture-dependent format.
            row["aikatunniste"] = aikatunniste.ToString("s");
            row["poistettu"] = poistettu;
            row["alv"] = alv;
            return row;
        }

        public override string ToString()
        {
            // Lists and combo boxes show the product by name, and through the getter a null name
            // shows a placeholder.
            return this.Nimi;
        }


        #region Synkronisaatiota tukevat metodit
        public override int annaId()
        {
            return this.tuote_id;
        }
        public override void asetaId(int uusiId)
        {
            this.tuote_id = uusiId;
        }
        public override String annaIdSarakkeenNimi()
        {
            // Name of the id column reported to the synchronisation code.
            return "Tuote_id";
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
        #endregion
        #endregion

        #region Muuttujalle Get ja Set
        public int Tuote_id
        {
            get
            {
                return tuote_id;
            }
            set
            {
                tuote_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Nimi
        {
            get { 
                // A null name is shown as a fixed placeholder text, while the stored field stays
                // null.
                if (nimi == null)
                {
                    return "nimetön";
                }
                return nimi; 
            }
            set
            {
                nimi = AppHelpers.NullSafeSetter(value); ;
            }
        }
        
        public double A_hinta
        {
            get
            {
                return a_hinta;
            }
            set
            {
                a_hinta = AppHelpers.NullSafeSetter(value);
            }
        }
        
        public string Lisatiedot 
        {
            get
            {
                return lisatiedot;
            }
            set
            {
                lisatiedot = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Tuotekoodi
        {
            get { return tuotekoodi; }
            set { tuotekoodi = AppHelpers.NullSafeSetter(value); }
        }

        public string Viivakoodi
        {
            get { return viivakoodi; }
            set { viivakoodi = AppHelpers.NullSafeSetter(value); }
        }

        public int Aineellinen
        {
            get { return aineellinen; }
            set { aineellinen = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        public int Alv
        {
            get { return alv; }
            set { alv = AppHelpers.NullSafeSetter(value); }
        }
        #endregion // Muuttujan Get ja Set

    }
}
