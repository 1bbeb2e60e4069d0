/*
 * Maps a customer group record to and from a DataRow, keeping its name, payer id, deleted flag and
 * timestamp. Rows are read in through lueDataRow and written out through annaDataRow, which takes
 * the target table from SessionManager by runtime type. The remaining overrides tie the payer
 * field to Asiakas: annaRiippuvuudet declares that link, paivitaRiippuvuus swaps a local payer id
 * for a net id, and annaRiippuvuudellaWhere builds filter strings on the payer column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

namespace asiakashallinta
{
    public class Asiakasryhma:Tietotyyppi
    {
        private int asiakasryhma_id;
        private int maksaja_id;
        private string nimi;
        private int poistettu;
        private DateTime aikatunniste;
        
        /// <summary>
        /// Linear scan that returns the first group with a matching id, or null when none matches
        /// or the list is empty.
        /// </summary>
        public static Asiakasryhma etsiAsiakasryhma(List<Asiakasryhma> lista, int as_id)
        {
            foreach (Asiakasryhma a in lista)
            {
                if (a.Asiakasryhma_id == as_id)
                {
                    return a;
                }
            }
            return null;
        }
        
        public Asiakasryhma()
        {

        }

        public Asiakasryhma(DataRow row)
        {
            lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            // Every column goes through ToString before conversion, so a DBNull value becomes an
            // empty string, which Convert.ToInt32 and Convert.ToDateTime reject with a
            // FormatException.
            Asiakasryhma_id = Convert.ToInt32(row["asiakasryhma_id"].ToString());
            Maksaja_id = Convert.ToInt32(row["maksaja_id"].ToString());
            Nimi = row["nimi"].ToString();
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            // Delegates to the overload below, using the table registered for this object's
            // runtime type.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow only gives a row with the table's schema; it is not added to the table, so
            // the caller must add it.
            DataRow dr = taulu.NewRow();
            dr["asiakasryhma_id"] = this.asiakasryhma_id;
            dr["maksaja_id"] = this.maksaja_id;
            dr["nimi"] = this.nimi;
            dr["poistettu"] = this.poistettu;
            // The "s" format writes the timestamp as yyyy-MM-ddTHH:mm:ss, which drops fractional
            // seconds.
            dr["aikatunniste"] = this.aikatunniste.ToString("s");
            return dr;
        }
        
        public override String ToString() 
        {
            return this.nimi;
        }

        public override int annaId()
        {
            return asiakasryhma_id;
        }

        public override void asetaId(int uusiId) 
        {
            asiakasryhma_id=uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Asiakasryhma_id";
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
            this.aikatunniste = uusiAikatunniste;
        }

        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            // Only an Asiakas dependency whose current payer equals the local id is rewritten; for
            // example, payer 5 with lokaaliId 5 and nettiId 120 becomes 120.
            if (tyyppi == typeof(Asiakas) && Maksaja_id==lokaaliId) 
            {
                Maksaja_id = nettiId;
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> tyypit = new List<Type>();
            tyypit.Add(typeof(Asiakas));
            return tyypit;
        }

        public override bool onkoSynkronoitavissa()
        {
            // True for payer ids of -1 and above, false for -2 or lower.
            return(Maksaja_id > -2);
        }

        public override String[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if(tyyppi == typeof(Asiakas))
            {
                // For id 7 this yields "Maksaja_id = 7" and "olio.Maksaja_id = 7"; other types
                // give null.
                return new String[] {"Maksaja_id = "+id, "olio.Maksaja_id = "+id};
            }
            return null;
        }

        #region Gets & Sets
        public int Asiakasryhma_id
        {
            get { return asiakasryhma_id; }
            set { asiakasryhma_id = AppHelpers.NullSafeSetter(value); }

        }

        public int Maksaja_id
        {
            get { return maksaja_id; }
            set { maksaja_id = AppHelpers.NullSafeSetter(value); }
        }

        public string Nimi
        {
            get { return nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }
        #endregion
    }
}
