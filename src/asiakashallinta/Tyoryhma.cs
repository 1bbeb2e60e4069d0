using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Työryhmä (work group). Employees join a group through Tyontekija.Tyovuororyhma_id, and the
    /// group's shift lists (Tyovuorolista) give its shifts.
    /// </summary>
    public class Tyoryhma : Tietotyyppi
    {
        private int ryhma_id;
        private string ryhma_nimi = "";
        /// <summary>
        /// Sort key of the group lists; groups with the same number sort by name.
        /// </summary>
        private int ryhma_numero;
        private int poistettu;
        private DateTime aikatunniste;

        public Tyoryhma()
        {
            // -1 marks a group not stored yet. 0 and -1 both read as "no group" on an employee.
            ryhma_id = -1;
        }

        public Tyoryhma(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            this.Ryhma_id = Convert.ToInt32(rivi["ryhma_id"].ToString());
            this.Ryhma_nimi = rivi["ryhma_nimi"].ToString();
            this.Ryhma_numero = Convert.ToInt32(rivi["ryhma_numero"].ToString());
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

            rivi["ryhma_id"] = this.ryhma_id;
            rivi["ryhma_nimi"] = this.ryhma_nimi;
            rivi["ryhma_numero"] = this.ryhma_numero;
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// The group name, as the group lists and the employee name show it.
        /// </summary>
        public override string ToString()
        {
            return ryhma_nimi;
        }

        public override int annaId()
        {
            return ryhma_id;
        }

        public override void asetaId(int uusiId)
        {
            ryhma_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Ryhma_id";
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

        public int Ryhma_id
        {
            get { return ryhma_id; }
            set { ryhma_id = AppHelpers.NullSafeSetter(value); }
        }

        public string Ryhma_nimi
        {
            get { return ryhma_nimi; }
            set { ryhma_nimi = AppHelpers.NullSafeSetter(value); }
        }

        public int Ryhma_numero
        {
            get { return ryhma_numero; }
            set { ryhma_numero = AppHelpers.NullSafeSetter(value); }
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
