using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Kirjanpitotili (ledger account). Oletus_kaytto tells which automatic entry uses the
    /// account by default (KirjanpitoTilinOletusKaytot lists the uses; 0 = none).
    /// </summary>
    public class KirjanpitoTili : Tietotyyppi
    {
        /// <summary>
        /// An account starts with id 0 until asetaId or a loaded row sets it.
        /// </summary>
        private int id = 0;
        private int numero;
        private string nimi = "";
        private int oletus_kaytto;
        private int poistettu;
        private DateTime aikatunniste;

        public KirjanpitoTili()
        {
        }

        public KirjanpitoTili(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            this.Id = Convert.ToInt32(rivi["id"].ToString());
            this.Numero = Convert.ToInt32(rivi["numero"].ToString());
            this.Nimi = rivi["nimi"].ToString();
            // 0 means the account has no default use.
            this.Oletus_kaytto = Convert.ToInt32(rivi["oletus_kaytto"].ToString());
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

            rivi["id"] = this.id;
            rivi["numero"] = this.numero;
            rivi["nimi"] = this.nimi;
            rivi["oletus_kaytto"] = this.oletus_kaytto;
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// Number and name; the blank "not selected" entry (number 0) shows its name only.
        /// </summary>
        public override string ToString()
        {
            if (numero == 0)
                return nimi;
            // Numero 100 with nimi "X" gives "100 X".
            return numero + " " + nimi;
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

        public int Id
        {
            get { return id; }
            set { id = AppHelpers.NullSafeSetter(value); }
        }

        public int Numero
        {
            get { return numero; }
            set { numero = AppHelpers.NullSafeSetter(value); }
        }

        public string Nimi
        {
            get { return nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }

        public int Oletus_kaytto
        {
            get { return oletus_kaytto; }
            set { oletus_kaytto = AppHelpers.NullSafeSetter(value); }
        }

        /// <summary>
        /// Oletus_kaytto under the name the account grid binds to.
        /// </summary>
        public int OletusKaytto
        {
            get { return oletus_kaytto; }
            // Goes through Oletus_kaytto, so the value takes the same path as when set under the
            // other name.
            set { Oletus_kaytto = value; }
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
