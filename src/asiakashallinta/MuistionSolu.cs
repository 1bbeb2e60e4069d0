using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace asiakashallinta
{
    /// <summary>
    /// One cell of the memo: the text (Arvo) in row Rivi_id (MuistionRivi) and column Sarake_id
    /// (MuistionSarake). The memo grid holds these objects in its cells, so the converter turns
    /// typed text into a cell and the grid shows the cell through ToString.
    /// </summary>
    [TypeConverter(typeof(MuistionSoluMuunnin))]
    public class MuistionSolu : Tietotyyppi
    {
        private int id = 0;
        private int rivi_id = 0;
        private int sarake_id = 0;
        private string arvo = "";
        private int poistettu = 0;
        private DateTime aikatunniste;

        /// <summary>
        /// Set when the text of a stored cell changes, so only changed cells are updated; not
        /// stored.
        /// </summary>
        public bool muokattu = false;

        public MuistionSolu()
        {
        }

        public MuistionSolu(int sarake_id)
        {
            this.sarake_id = sarake_id;
        }

        public MuistionSolu(int sarake_id, int rivi_id)
        {
            this.sarake_id = sarake_id;
            this.rivi_id = rivi_id;
        }

        public MuistionSolu(DataRow row)
        {
            lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            // Every column goes through ToString and Convert, so a DBNull or empty value makes
            // Convert throw FormatException.
            this.Id = System.Convert.ToInt32(row["id"].ToString());
            this.Rivi_id = System.Convert.ToInt32(row["rivi_id"].ToString());
            this.Sarake_id = System.Convert.ToInt32(row["sarake_id"].ToString());
            this.Arvo = row["arvo"].ToString();
            this.Poistettu = System.Convert.ToInt32(row["poistettu"].ToString());
            this.Aikatunniste = System.Convert.ToDateTime(row["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow only gives a detached row with the table's columns, and the caller adds it to
            // a table.
            DataRow rivi = taulu.NewRow();
            rivi["id"] = id;
            rivi["rivi_id"] = rivi_id;
            rivi["sarake_id"] = sarake_id;
            rivi["arvo"] = arvo;
            rivi["poistettu"] = poistettu;
            // The sortable "s" form, e.g. 2000-01-01T08:30:00, has no culture-dependent parts and
            // is read back by Convert.ToDateTime in lueDataRow.
            rivi["aikatunniste"] = aikatunniste.ToString("s");
            return rivi;
        }

        /// <summary>
        /// The cell text, as the memo grid shows it.
        /// </summary>
        public override string ToString()
        {
            return arvo;
        }

        public override int annaId()
        {
            return id;
        }

        public override void asetaId(int uusiId)
        {
            id = uusiId;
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
            aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// When a MuistionRivi or MuistionSarake gets its new id, a reference equal to lokaaliId is
        /// replaced with nettiId. Other types and other ids leave the cell unchanged.
        /// </summary>
        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            if (tyyppi == typeof(MuistionRivi))
            {
                if (this.Rivi_id == lokaaliId)
                {
                    this.Rivi_id = nettiId;
                }
            }
            else if (tyyppi == typeof(MuistionSarake))
            {
                if (this.Sarake_id == lokaaliId)
                {
                    this.Sarake_id = nettiId;
                }
            }
        }

        /// <summary>
        /// These are the row and column types, the same two that paivitaRiippuvuus rewrites, so
        /// keep the two lists in step.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(MuistionRivi));
            lista.Add(typeof(MuistionSarake));
            return lista;
        }

        public override bool onkoSynkronoitavissa()
        {
            // A cell can be synchronised only while both Rivi_id and Sarake_id are -1 or greater.
            // A value of -2 or less in either one holds it back.
            return this.Rivi_id > -2 && this.Sarake_id > -2;
        }

        public int Id
        {
            get { return id; }
            set { id = AppHelpers.NullSafeSetter(value); }
        }

        public int Rivi_id
        {
            get { return rivi_id; }
            set { rivi_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Sarake_id
        {
            get { return sarake_id; }
            set { sarake_id = AppHelpers.NullSafeSetter(value); }
        }

        public string Arvo
        {
            get { return arvo; }
            set { arvo = AppHelpers.NullSafeSetter(value); }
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
    }

    /// <summary>
    /// Text typed into a memo cell becomes a new MuistionSolu holding that text; the memo form
    /// copies its Arvo into the cell already there.
    /// </summary>
    public class MuistionSoluMuunnin : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string teksti = value as string;
            if (teksti != null)
            {
                // The new cell has Id, Rivi_id and Sarake_id 0, so only Arvo carries over.
                MuistionSolu solu = new MuistionSolu();
                solu.Arvo = teksti;
                return solu;
            }
            // Values other than strings go to the base converter, which throws
            // NotSupportedException when it cannot convert them.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
