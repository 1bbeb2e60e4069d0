using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Toimipiste (branch). Bookings, employees, services, opening hours and stock refer to it by
    /// Toimipiste_id.
    /// </summary>
    public class Toimipiste : Tietotyyppi
    {
        private int toimipiste_id;
        private string nimi = "";
        private string osoite = "";
        private int poistettu;
        private DateTime aikatunniste;

        public Toimipiste()
        {
            // -1 marks a branch not stored yet; asetaId gives the real id.
            toimipiste_id = -1;
        }

        public Toimipiste(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        /// <summary>
        /// Returns the first branch in lista with the given id, or null.
        /// </summary>
        public static Toimipiste haeToimipiste(int id, List<Toimipiste> lista)
        {
            // This is a linear search. A null lista throws, and with duplicate ids the earliest
            // one wins.
            foreach (Toimipiste toimipiste in lista)
                if (toimipiste.Toimipiste_id == id)
                    return toimipiste;

            return null;
        }

        public override void lueDataRow(DataRow rivi)
        {
            // A DBNull or empty column becomes an empty string and makes Convert throw
            // FormatException.
            this.Toimipiste_id = Convert.ToInt32(rivi["toimipiste_id"].ToString());
            this.Nimi = rivi["nimi"].ToString();
            this.Osoite = rivi["osoite"].ToString();
            this.Poistettu = Convert.ToInt32(rivi["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(rivi["aikatunniste"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow gives a detached row with the table's columns, and adding it to the table is
            // left to the caller.
            DataRow rivi = taulu.NewRow();

            rivi["toimipiste_id"] = this.toimipiste_id;
            rivi["nimi"] = this.nimi;
            rivi["osoite"] = this.osoite;
            rivi["poistettu"] = this.poistettu;
            // The time is written in the sortable "s" form, e.g. 2000-01-01T08:30:00, which
            // lueDataRow reads back with Convert.ToDateTime.
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// A deleted branch is shown in parentheses; lists recognise a removed branch by the
        /// leading "(".
        /// </summary>
        public override string ToString()
        {
            // Any nonzero Poistettu counts as deleted and gets the parentheses.
            if (poistettu == 0)
                return nimi;
            return "(" + nimi + ")";
        }

        public override int annaId()
        {
            return toimipiste_id;
        }

        public override void asetaId(int uusiId)
        {
            toimipiste_id = uusiId;
        }

        /// <summary>
        /// Returns the id column name with the property's capitalisation, not the lowercase key
        /// that annaDataRow writes.
        /// </summary>
        public override string annaIdSarakkeenNimi()
        {
            return "Toimipiste_id";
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

        public int Toimipiste_id
        {
            get { return toimipiste_id; }
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
        }

        public string Nimi
        {
            get { return nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }

        public string Osoite
        {
            get { return osoite; }
            set { osoite = AppHelpers.NullSafeSetter(value); }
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
