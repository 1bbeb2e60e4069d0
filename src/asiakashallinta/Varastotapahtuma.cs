using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Varastotapahtuma (stock event): one change of a product's stock at a branch. Muutos is
    /// negative for a sale, Hinta is the total price of the event, and Vastakirjaus_id points to
    /// the event a reversal cancels.
    /// </summary>
    public class Varastotapahtuma : Tietotyyppi
    {
        private int varastotapa_id;
        private int vastakirjaus_id;
        /// <summary>
        /// The default is the local time at creation; lueDataRow replaces it with the stored date.
        /// </summary>
        private DateTime paivamaara = DateTime.Now;
        private double hinta;
        private int muutos;
        private int toimipiste_id;
        private int tyontekija_id;
        private int tuote_id;
        private int asiakas_id;
        private int maksaja_id;
        private int kaynti_id;
        private string selite = "";
        private int poistettu;
        private DateTime aikatunniste;

        public Varastotapahtuma()
        {
            // -1 marks an event not stored yet.
            varastotapa_id = -1;
        }

        /// <summary>
        /// A new event dated now. -1 in kaynti_id, asiakas_id or tyontekija_id means none.
        /// </summary>
        public Varastotapahtuma(int toimipiste_id, int tuote_id, int muutos, double hinta, string selite, int kaynti_id, int asiakas_id, int tyontekija_id)
        {
            // Vastakirjaus_id, Maksaja_id and Poistettu are not set here and stay 0.
            this.varastotapa_id = -1;
            this.Toimipiste_id = toimipiste_id;
            this.Tuote_id = tuote_id;
            this.Muutos = muutos;
            this.Hinta = hinta;
            this.Selite = selite;
            this.Kaynti_id = kaynti_id;
            this.Asiakas_id = asiakas_id;
            this.Tyontekija_id = tyontekija_id;
        }

        public Varastotapahtuma(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            this.Varastotapa_id = Convert.ToInt32(rivi["varastotapa_id"].ToString());
            this.Vastakirjaus_id = Convert.ToInt32(rivi["vastakirjaus_id"].ToString());
            this.Paivamaara = Convert.ToDateTime(rivi["paivamaara"].ToString());
            this.Hinta = Convert.ToDouble(rivi["hinta"].ToString());
            this.Muutos = Convert.ToInt32(rivi["muutos"].ToString());
            this.Toimipiste_id = Convert.ToInt32(rivi["toimipiste_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(rivi["tyontekija_id"].ToString());
            this.Tuote_id = Convert.ToInt32(rivi["tuote_id"].ToString());
            this.Asiakas_id = Convert.ToInt32(rivi["asiakas_id"].ToString());
            this.Maksaja_id = Convert.ToInt32(rivi["maksaja_id"].ToString());
            this.Kaynti_id = Convert.ToInt32(rivi["kaynti_id"].ToString());
            // Selite takes DBNull as empty text, unlike the numeric columns, which throw
            // FormatException on it.
            this.Selite = rivi["selite"].ToString();
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            DataRow rivi = taulu.NewRow();

            rivi["varastotapa_id"] = this.varastotapa_id;
            rivi["vastakirjaus_id"] = this.vastakirjaus_id;
            // The "s" pattern keeps whole seconds and no time zone. Paivamaara is local time when
            // it comes from DateTime.Now.
            rivi["paivamaara"] = this.paivamaara.ToString("s");
            rivi["hinta"] = this.hinta;
            rivi["muutos"] = this.muutos;
            rivi["toimipiste_id"] = this.toimipiste_id;
            rivi["tyontekija_id"] = this.tyontekija_id;
            rivi["tuote_id"] = this.tuote_id;
            rivi["asiakas_id"] = this.asiakas_id;
            rivi["maksaja_id"] = this.maksaja_id;
            rivi["kaynti_id"] = this.kaynti_id;
            rivi["selite"] = this.selite;
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// The date and the amount, as invoice lines describe the event.
        /// </summary>
        public override string ToString()
        {
            // Math.Abs drops the sign, so a sale of -3 and an intake of 3 both show 3 and the
            // translated unit. Math.Abs throws OverflowException for int.MinValue.
            return paivamaara.ToShortDateString() + ", " + Math.Abs(muutos) + " " + Language.Translate("Yleiset", "kpl");
        }

        public override int annaId()
        {
            return varastotapa_id;
        }

        public override void asetaId(int uusiId)
        {
            varastotapa_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Varastotapa_id";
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
        /// A customer id can match both the customer and the payer, so both are checked.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }
                if (this.Maksaja_id == lokaaliId)
                {
                    this.Maksaja_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Toimipiste))
            {
                if (this.Toimipiste_id == lokaaliId)
                {
                    this.Toimipiste_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Tyontekija))
            {
                if (this.Tyontekija_id == lokaaliId)
                {
                    this.Tyontekija_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Tuote))
            {
                if (this.Tuote_id == lokaaliId)
                {
                    this.Tuote_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Kaynti))
            {
                if (this.Kaynti_id == lokaaliId)
                {
                    this.Kaynti_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Varastotapahtuma))
            {
                // For its own type the reference is a reversal. When the cancelled event gets its
                // server id, Vastakirjaus_id follows it. Only Vastakirjaus_id is rewritten for
                // this type.
                if (this.Vastakirjaus_id == lokaaliId)
                {
                    this.Vastakirjaus_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Asiakas));
            riippuvuudet.Add(typeof(Toimipiste));
            riippuvuudet.Add(typeof(Tyontekija));
            riippuvuudet.Add(typeof(Tuote));
            riippuvuudet.Add(typeof(Kaynti));
            // The event lists its own type because Vastakirjaus_id refers to another event.
            riippuvuudet.Add(typeof(Varastotapahtuma));
            return riippuvuudet;
        }

        public override bool onkoSynkronoitavissa()
        {
            // All seven references must be above -2. A -1 passes, and so does the 0 of an id never
            // set.
            return (this.Asiakas_id > -2 &&
                this.Maksaja_id > -2 &&
                this.Toimipiste_id > -2 &&
                this.Tyontekija_id > -2 &&
                this.Tuote_id > -2 &&
                this.Kaynti_id > -2 &&
                this.Vastakirjaus_id > -2);
        }

        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                // Index 0 tests the bare columns and index 1 makes the same test on columns
                // qualified by "olio.". For id 42 index 0 is "Asiakas_id = 42 OR Maksaja_id = 42".
                // The OR is not bracketed, so joining it with another condition by AND needs
                // brackets round it.
                string[] wherelauseet = new string[2];

                wherelauseet[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                wherelauseet[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;

                return wherelauseet;
            }

            // Any type but Asiakas gives null, not an empty array.
            return null;
        }

        public int Varastotapa_id
        {
            get { return varastotapa_id; }
            set { varastotapa_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Vastakirjaus_id
        {
            get { return vastakirjaus_id; }
            set { vastakirjaus_id = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Paivamaara
        {
            get { return paivamaara; }
            set { paivamaara = AppHelpers.NullSafeSetter(value); }
        }

        public double Hinta
        {
            get { return hinta; }
            set { hinta = AppHelpers.NullSafeSetter(value); }
        }

        public int Muutos
        {
            get { return muutos; }
            set { muutos = AppHelpers.NullSafeSetter(value); }
        }

        public int Toimipiste_id
        {
            get { return toimipiste_id; }
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tyontekija_id
        {
            get { return tyontekija_id; }
            set { tyontekija_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Tuote_id
        {
            get { return tuote_id; }
            set { tuote_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Asiakas_id
        {
            get { return asiakas_id; }
            set { asiakas_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Maksaja_id
        {
            get { return maksaja_id; }
            set { maksaja_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Kaynti_id
        {
            get { return kaynti_id; }
            set { kaynti_id = AppHelpers.NullSafeSetter(value); }
        }

        public string Selite
        {
            get { return selite; }
            set { selite = AppHelpers.NullSafeSetter(value); }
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
