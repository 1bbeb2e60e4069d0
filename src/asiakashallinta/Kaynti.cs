using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Käynti (visit): a customer's visit with an employee, at a branch, for a service. Luku2 holds
    /// the id of the booking (Varaus) the visit was made from.
    /// </summary>
    public class Kaynti : Tietotyyppi
    {
        private int kaynti_id;
        private int asiakas_id;
        private int maksaja_id;
        private int tyontekija_id;
        private int toimipiste_id;
        private int palvelu_id;
        /// <summary>
        /// A new visit is dated at the moment the object is created.
        /// </summary>
        private DateTime paivamaara = DateTime.Now;
        private double kokonaishinta;
        private string teksti1 = "";
        private string teksti2 = "";
        private int luku1;
        /// <summary>
        /// Varaus_id of the booking this visit was made from.
        /// </summary>
        private int luku2;
        private int luku3;
        private int poistettu;
        private DateTime aikatunniste;

        /// <summary>
        /// Holds the reasons of the last failed validoi.
        /// </summary>
        private string virheet = "";

        public Kaynti()
        {
            // -1 marks a visit not stored yet.
            kaynti_id = -1;
        }

        public Kaynti(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            this.Kaynti_id = Convert.ToInt32(rivi["kaynti_id"].ToString());
            this.Asiakas_id = Convert.ToInt32(rivi["asiakas_id"].ToString());
            this.Maksaja_id = Convert.ToInt32(rivi["maksaja_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(rivi["tyontekija_id"].ToString());
            this.Toimipiste_id = Convert.ToInt32(rivi["toimipiste_id"].ToString());
            this.Palvelu_id = Convert.ToInt32(rivi["palvelu_id"].ToString());
            // The date text is parsed with the current culture. Dates are written in the "s"
            // pattern, which it reads back.
            this.Paivamaara = Convert.ToDateTime(rivi["paivamaara"].ToString());
            this.Kokonaishinta = Convert.ToDouble(rivi["kokonaishinta"].ToString());
            this.Teksti1 = rivi["teksti1"].ToString();
            this.Teksti2 = rivi["teksti2"].ToString();
            this.Luku1 = Convert.ToInt32(rivi["luku1"].ToString());
            this.Luku2 = Convert.ToInt32(rivi["luku2"].ToString());
            this.Luku3 = Convert.ToInt32(rivi["luku3"].ToString());
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            // Takes the session's table for this type, so the new row has exactly the columns
            // written below.
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow only creates a detached row with the table's columns. The caller adds it to
            // the table.
            DataRow rivi = taulu.NewRow();

            rivi["kaynti_id"] = this.kaynti_id;
            rivi["asiakas_id"] = this.asiakas_id;
            rivi["maksaja_id"] = this.maksaja_id;
            rivi["tyontekija_id"] = this.tyontekija_id;
            rivi["toimipiste_id"] = this.toimipiste_id;
            rivi["palvelu_id"] = this.palvelu_id;
            // The "s" pattern keeps seconds only, so milliseconds are lost on a round trip through
            // the row.
            rivi["paivamaara"] = this.paivamaara.ToString("s");
            rivi["kokonaishinta"] = this.kokonaishinta;
            rivi["teksti1"] = this.teksti1;
            rivi["teksti2"] = this.teksti2;
            rivi["luku1"] = this.luku1;
            rivi["luku2"] = this.luku2;
            rivi["luku3"] = this.luku3;
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// A visit must have a customer; ids 0 and -1 mean none.
        /// </summary>
        public bool validoi()
        {
            bool ok = true;
            // Cleared on every call so messages from an earlier run do not linger.
            virheet = "";

            // Only the customer is checked. Payer, employee, branch, service and booking may be
            // left empty.
            if (asiakas_id == 0 || asiakas_id == -1)
            {
                // Each message ends with a line break, so several can be shown in one box.
                virheet += Language.Translate("Kaynti", "virhe_asiakas") + "\r\n";
                ok = false;
            }

            return ok;
        }

        public string annaVirheIlmoitus()
        {
            return virheet;
        }

        /// <summary>
        /// The date and the service, as invoice lines describe the visit.
        /// </summary>
        public override string ToString()
        {
            string s = paivamaara.ToShortDateString();
            // When no service is found for palvelu_id, only the date is shown.
            Palvelu palvelu = SessionManager.annaPalvelu(palvelu_id);
            if (palvelu != null)
                s += ", " + palvelu.Nimi;
            return s;
        }

        public override int annaId()
        {
            return kaynti_id;
        }

        public override void asetaId(int uusiId)
        {
            kaynti_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Kaynti_id";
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
            // Called after a record of riippuvuusTyyppi got its server id: every field still
            // holding the local id is switched to the server id.
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }
                // Not else-if: a visit where the customer pays for themselves has the same id in
                // both fields, and both must change.
                if (this.Maksaja_id == lokaaliId)
                {
                    this.Maksaja_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Tyontekija))
            {
                if (this.Tyontekija_id == lokaaliId)
                {
                    this.Tyontekija_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Toimipiste))
            {
                if (this.Toimipiste_id == lokaaliId)
                {
                    this.Toimipiste_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Palvelu))
            {
                if (this.Palvelu_id == lokaaliId)
                {
                    this.Palvelu_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Varaus))
            {
                // Luku2 is compared only when a Varaus changed. The other Luku fields are never
                // remapped.
                if (this.Luku2 == lokaaliId)
                {
                    this.Luku2 = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            // Keep in step with the branches of paivitaRiippuvuus. A type listed here but not
            // handled there leaves its ids local.
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Asiakas));
            riippuvuudet.Add(typeof(Tyontekija));
            riippuvuudet.Add(typeof(Toimipiste));
            riippuvuudet.Add(typeof(Palvelu));
            riippuvuudet.Add(typeof(Varaus));
            return riippuvuudet;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Any id of -2 or less keeps the visit from syncing. The values -1 and 0, which mean
            // none, pass.
            return (this.Asiakas_id > -2 &&
                this.Maksaja_id > -2 &&
                this.Tyontekija_id > -2 &&
                this.Toimipiste_id > -2 &&
                this.Palvelu_id > -2 &&
                this.Luku2 > -2);
        }

        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            // Only customers have a where clause. Any other type returns null. Element 1 is the
            // same test with the "olio." prefix. With id 7, element 0 is "Asiakas_id = 7 OR
            // Maksaja_id = 7".
            if (tyyppi == typeof(Asiakas))
            {
                string[] wherelauseet = new string[2];

                wherelauseet[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                wherelauseet[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;

                return wherelauseet;
            }

            return null;
        }

        public int Kaynti_id
        {
            get { return kaynti_id; }
            set { kaynti_id = AppHelpers.NullSafeSetter(value); }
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

        public int Tyontekija_id
        {
            get { return tyontekija_id; }
            set { tyontekija_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Toimipiste_id
        {
            get { return toimipiste_id; }
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Palvelu_id
        {
            get { return palvelu_id; }
            set { palvelu_id = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Paivamaara
        {
            get { return paivamaara; }
            set { paivamaara = AppHelpers.NullSafeSetter(value); }
        }

        public double Kokonaishinta
        {
            get { return kokonaishinta; }
            set { kokonaishinta = AppHelpers.NullSafeSetter(value); }
        }

        public string Teksti1
        {
            get { return teksti1; }
            set { teksti1 = AppHelpers.NullSafeSetter(value); }
        }

        public string Teksti2
        {
            get { return teksti2; }
            set { teksti2 = AppHelpers.NullSafeSetter(value); }
        }

        public int Luku1
        {
            get { return luku1; }
            set { luku1 = AppHelpers.NullSafeSetter(value); }
        }

        public int Luku2
        {
            get { return luku2; }
            set { luku2 = AppHelpers.NullSafeSetter(value); }
        }

        public int Luku3
        {
            get { return luku3; }
            set { luku3 = AppHelpers.NullSafeSetter(value); }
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
