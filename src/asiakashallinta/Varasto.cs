using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Varasto (stock): how many of one product (Tuote_id) a branch (Toimipiste_id) has.
    /// </summary>
    public class Varasto : Tietotyyppi
    {
        private int varasto_id;
        private int toimipiste_id;
        private int tuote_id;
        private int varastossa;
        private int poistettu;
        private DateTime aikatunniste;

        /// <summary>
        /// The branch object, set by the sales form for the stock rows it lists; not stored.
        /// </summary>
        public Toimipiste tpiste;

        public Varasto()
        {
            // -1 marks a stock row not stored yet.
            varasto_id = -1;
        }

        /// <summary>
        /// A new stock row of the product at the branch, holding the given amount.
        /// </summary>
        public Varasto(int toimipiste_id, int tuote_id, int varastossa)
        {
            this.varasto_id = -1;
            this.Toimipiste_id = toimipiste_id;
            this.Tuote_id = tuote_id;
            this.Varastossa = varastossa;
        }

        public Varasto(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            // Every column must hold a value. DBNull turns into empty text, and Convert.ToInt32 or
            // Convert.ToDateTime throws FormatException on it.
            this.Varasto_id = Convert.ToInt32(rivi["varasto_id"].ToString());
            this.Toimipiste_id = Convert.ToInt32(rivi["toimipiste_id"].ToString());
            this.Tuote_id = Convert.ToInt32(rivi["tuote_id"].ToString());
            this.Varastossa = Convert.ToInt32(rivi["varastossa"].ToString());
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            // The row is built against the table SessionManager gives for this type.
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow shapes the row after the table's columns, but the row is not in taulu.Rows
            // until the caller adds it.
            DataRow rivi = taulu.NewRow();

            rivi["varasto_id"] = this.varasto_id;
            rivi["toimipiste_id"] = this.toimipiste_id;
            rivi["tuote_id"] = this.tuote_id;
            rivi["varastossa"] = this.varastossa;
            rivi["poistettu"] = this.poistettu;
            // The "s" pattern keeps whole seconds and no time zone, so fractions of a second are
            // lost on the way back through lueDataRow.
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// The branch name, as the sales form lists the stock rows to sell from.
        /// </summary>
        public override string ToString()
        {
            if (tpiste != null)
                return tpiste.ToString();
            // Without tpiste the bare branch id shows instead, for example "5".
            return toimipiste_id.ToString();
        }

        public override int annaId()
        {
            return varasto_id;
        }

        public override void asetaId(int uusiId)
        {
            varasto_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Varasto_id";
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

        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            // Only a reference equal to the local id is replaced by the server id; a reference to
            // any other object stays as it is.
            if (tyyppi == typeof(Toimipiste))
            {
                if (this.Toimipiste_id == lokaaliId)
                {
                    this.Toimipiste_id = nettiId;
                }
            }
            else if (tyyppi == typeof(Tuote))
            {
                if (this.Tuote_id == lokaaliId)
                {
                    this.Tuote_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            // These are the types whose ids this row refers to, and so the ones paivitaRiippuvuus
            // can rewrite.
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Toimipiste));
            lista.Add(typeof(Tuote));
            return lista;
        }

        public override bool onkoSynkronoitavissa()
        {
            // A stock row is ready to sync while both references are above -2. A -1 passes; -2 or
            // lower holds the row back.
            return this.Toimipiste_id > -2 && this.Tuote_id > -2;
        }

        public int Varasto_id
        {
            get { return varasto_id; }
            set { varasto_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Toimipiste_id
        {
            get { return toimipiste_id; }
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tuote_id
        {
            get { return tuote_id; }
            set { tuote_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Varastossa
        {
            get { return varastossa; }
            set { varastossa = AppHelpers.NullSafeSetter(value); }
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
}
