using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Työvuorolista (shift list): gives a work group (Ryhma_id) a shift option (Vaihtoehto_id) for
    /// the dates from Voimassaolo_alkaa to Voimassaolo_paattyy.
    /// </summary>
    public class Tyovuorolista : Tietotyyppi
    {
        private int lista_id;
        private int ryhma_id;
        private int vaihtoehto_id;
        private string nimi = "";
        /// <summary>
        /// Sort key of the lists shown together.
        /// </summary>
        private int viikonpaiva;
        private DateTime voimassaolo_alkaa;
        private DateTime voimassaolo_paattyy;
        private int poistettu;
        private DateTime aikatunniste;

        public Tyovuorolista()
        {
            // -1 marks a list not stored yet.
            lista_id = -1;
        }

        public Tyovuorolista(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            // Each column passes through ToString and Convert, so a DBNull or empty value throws
            // FormatException.
            this.Lista_id = Convert.ToInt32(rivi["lista_id"].ToString());
            this.Ryhma_id = Convert.ToInt32(rivi["ryhma_id"].ToString());
            this.Vaihtoehto_id = Convert.ToInt32(rivi["vaihtoehto_id"].ToString());
            this.Nimi = rivi["nimi"].ToString();
            // This is read as a plain integer, and no range is checked.
            this.Viikonpaiva = Convert.ToInt32(rivi["viikonpaiva"].ToString());
            this.Voimassaolo_alkaa = Convert.ToDateTime(rivi["voimassaolo_alkaa"].ToString());
            this.Voimassaolo_paattyy = Convert.ToDateTime(rivi["voimassaolo_paattyy"].ToString());
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow leaves the row detached, and the caller adds it to a table.
            DataRow rivi = taulu.NewRow();

            rivi["lista_id"] = this.lista_id;
            rivi["ryhma_id"] = this.ryhma_id;
            rivi["vaihtoehto_id"] = this.vaihtoehto_id;
            rivi["nimi"] = this.nimi;
            rivi["viikonpaiva"] = this.viikonpaiva;
            // Both validity bounds keep their time of day in the "s" form, e.g.
            // 2000-01-01T00:00:00, and come back through Convert.ToDateTime.
            rivi["voimassaolo_alkaa"] = this.voimassaolo_alkaa.ToString("s");
            rivi["voimassaolo_paattyy"] = this.voimassaolo_paattyy.ToString("s");
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        public override string ToString()
        {
            return nimi;
        }

        public override int annaId()
        {
            return lista_id;
        }

        public override void asetaId(int uusiId)
        {
            lista_id = uusiId;
        }

        /// <summary>
        /// The id column name, spelt like the property.
        /// </summary>
        public override string annaIdSarakkeenNimi()
        {
            return "Lista_id";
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
        /// When a Tyoryhma or Tyovuorovaihtoehto gets its new id, a Ryhma_id or Vaihtoehto_id equal
        /// to lokaaliId is changed to nettiId. Anything else is left alone.
        /// </summary>
        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            if (tyyppi == typeof(Tyoryhma))
            {
                if (this.Ryhma_id == lokaaliId)
                {
                    this.Ryhma_id = nettiId;
                }
            }
            else if (tyyppi == typeof(Tyovuorovaihtoehto))
            {
                if (this.Vaihtoehto_id == lokaaliId)
                {
                    this.Vaihtoehto_id = nettiId;
                }
            }
        }

        /// <summary>
        /// These are the two types this list refers to, matching the branches of paivitaRiippuvuus,
        /// so a new reference type needs both updated.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Tyoryhma));
            lista.Add(typeof(Tyovuorovaihtoehto));
            return lista;
        }

        /// <summary>
        /// A list can be synchronised only while Ryhma_id and Vaihtoehto_id are both -1 or greater.
        /// A value of -2 or less in either one holds it back.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            return this.Ryhma_id > -2 && this.Vaihtoehto_id > -2;
        }

        public int Lista_id
        {
            get { return lista_id; }
            set { lista_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Ryhma_id
        {
            get { return ryhma_id; }
            set { ryhma_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Vaihtoehto_id
        {
            get { return vaihtoehto_id; }
            set { vaihtoehto_id = AppHelpers.NullSafeSetter(value); }
        }

        public string Nimi
        {
            get { return nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }

        public int Viikonpaiva
        {
            get { return viikonpaiva; }
            set { viikonpaiva = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Voimassaolo_alkaa
        {
            get { return voimassaolo_alkaa; }
            set { voimassaolo_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Voimassaolo_paattyy
        {
            get { return voimassaolo_paattyy; }
            set { voimassaolo_paattyy = AppHelpers.NullSafeSetter(value); }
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
