using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    /// <summary>
    /// Työvuorovaihtoehto (shift option): a working time for each weekday, like Aukiolo. Only the
    /// time of day of the fields is used; a day whose end is 00:00 has no shift.
    /// </summary>
    public class Tyovuorovaihtoehto : Tietotyyppi
    {
        private int vaihtoehto_id;
        private string nimi = "";
        /// <summary>
        /// A locked option is not edited in place; the booking view edits a copy of it.
        /// </summary>
        private int lukittu;
        /// <summary>
        /// 2 = the shift is not offered for web bookings.
        /// </summary>
        private int vain_nettivaraus;
        /// <summary>
        /// The work group this option is offered first for; 0 = none.
        /// </summary>
        private int oletus_ryhma_id;
        /// <summary>
        /// Every start and end defaults to 2000-01-01 00:00, so a new option has end 00:00 on every
        /// day and therefore no shift on any day. The date part only carries the time of day.
        /// </summary>
        private DateTime ma_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime ma_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime ti_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime ti_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime ke_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime ke_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime to_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime to_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime pe_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime pe_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime la_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime la_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime su_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
        private DateTime su_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
        private int poistettu;
        private DateTime aikatunniste;

        public Tyovuorovaihtoehto()
        {
            // -1 marks an option not stored yet.
            vaihtoehto_id = -1;
        }

        /// <summary>
        /// A new, unlocked and unsaved copy (Vaihtoehto_id -1) of the given option with the same
        /// name and times.
        /// </summary>
        public Tyovuorovaihtoehto(Tyovuorovaihtoehto vanha)
        {
            // -1 makes the copy an unsaved option, so storing it adds a new one and leaves the
            // locked original as it was.
            this.Vaihtoehto_id = -1;
            // A null vanha throws NullReferenceException here.
            this.Nimi = vanha.nimi;
            // The copy starts unlocked so that it can be edited in place.
            this.Lukittu = 0;
            // The web-booking setting and the default group are kept from the original.
            this.Vain_nettivaraus = vanha.vain_nettivaraus;
            this.Oletus_ryhma_id = vanha.oletus_ryhma_id;
            this.Ma_alkaa = vanha.ma_alkaa;
            this.Ma_loppuu = vanha.ma_loppuu;
            this.Ti_alkaa = vanha.ti_alkaa;
            this.Ti_loppuu = vanha.ti_loppuu;
            this.Ke_alkaa = vanha.ke_alkaa;
            this.Ke_loppuu = vanha.ke_loppuu;
            this.To_alkaa = vanha.to_alkaa;
            this.To_loppuu = vanha.to_loppuu;
            this.Pe_alkaa = vanha.pe_alkaa;
            this.Pe_loppuu = vanha.pe_loppuu;
            this.La_alkaa = vanha.la_alkaa;
            this.La_loppuu = vanha.la_loppuu;
            this.Su_alkaa = vanha.su_alkaa;
            this.Su_loppuu = vanha.su_loppuu;
            // Poistettu is reset, so copying a deleted option gives a live one. Aikatunniste is
            // not copied and stays DateTime.MinValue.
            this.Poistettu = 0;
        }

        public Tyovuorovaihtoehto(DataRow rivi)
        {
            lueDataRow(rivi);
        }

        public override void lueDataRow(DataRow rivi)
        {
            // A DBNull or empty column becomes an empty string and makes Convert throw
            // FormatException.
            this.Vaihtoehto_id = Convert.ToInt32(rivi["vaihtoehto_id"].ToString());
            this.Nimi = rivi["nimi"].ToString();
            this.Lukittu = Convert.ToInt32(rivi["lukittu"].ToString());
            this.Vain_nettivaraus = Convert.ToInt32(rivi["vain_nettivaraus"].ToString());
            this.Oletus_ryhma_id = Convert.ToInt32(rivi["oletus_ryhma_id"].ToString());
            this.Ma_alkaa = Convert.ToDateTime(rivi["ma_alkaa"].ToString());
            this.Ma_loppuu = Convert.ToDateTime(rivi["ma_loppuu"].ToString());
            this.Ti_alkaa = Convert.ToDateTime(rivi["ti_alkaa"].ToString());
            this.Ti_loppuu = Convert.ToDateTime(rivi["ti_loppuu"].ToString());
            this.Ke_alkaa = Convert.ToDateTime(rivi["ke_alkaa"].ToString());
            this.Ke_loppuu = Convert.ToDateTime(rivi["ke_loppuu"].ToString());
            this.To_alkaa = Convert.ToDateTime(rivi["to_alkaa"].ToString());
            this.To_loppuu = Convert.ToDateTime(rivi["to_loppuu"].ToString());
            this.Pe_alkaa = Convert.ToDateTime(rivi["pe_alkaa"].ToString());
            this.Pe_loppuu = Convert.ToDateTime(rivi["pe_loppuu"].ToString());
            this.La_alkaa = Convert.ToDateTime(rivi["la_alkaa"].ToString());
            this.La_loppuu = Convert.ToDateTime(rivi["la_loppuu"].ToString());
            this.Su_alkaa = Convert.ToDateTime(rivi["su_alkaa"].ToString());
            this.Su_loppuu = Convert.ToDateTime(rivi["su_loppuu"].ToString());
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

            rivi["vaihtoehto_id"] = this.vaihtoehto_id;
            rivi["nimi"] = this.nimi;
            rivi["lukittu"] = this.lukittu;
            rivi["vain_nettivaraus"] = this.vain_nettivaraus;
            rivi["oletus_ryhma_id"] = this.oletus_ryhma_id;
            // Each time is written with its date part in the "s" form, e.g. 2000-01-01T08:00:00,
            // and lueDataRow reads it back with Convert.ToDateTime.
            rivi["ma_alkaa"] = this.ma_alkaa.ToString("s");
            rivi["ma_loppuu"] = this.ma_loppuu.ToString("s");
            rivi["ti_alkaa"] = this.ti_alkaa.ToString("s");
            rivi["ti_loppuu"] = this.ti_loppuu.ToString("s");
            rivi["ke_alkaa"] = this.ke_alkaa.ToString("s");
            rivi["ke_loppuu"] = this.ke_loppuu.ToString("s");
            rivi["to_alkaa"] = this.to_alkaa.ToString("s");
            rivi["to_loppuu"] = this.to_loppuu.ToString("s");
            rivi["pe_alkaa"] = this.pe_alkaa.ToString("s");
            rivi["pe_loppuu"] = this.pe_loppuu.ToString("s");
            rivi["la_alkaa"] = this.la_alkaa.ToString("s");
            rivi["la_loppuu"] = this.la_loppuu.ToString("s");
            rivi["su_alkaa"] = this.su_alkaa.ToString("s");
            rivi["su_loppuu"] = this.su_loppuu.ToString("s");
            rivi["poistettu"] = this.poistettu;
            rivi["aikatunniste"] = this.aikatunniste.ToString("s");

            return rivi;
        }

        /// <summary>
        /// Start of the shift on the weekday of paiva. Only the time of day of the result is
        /// meaningful.
        /// </summary>
        public DateTime AlkuAika(DateTime paiva)
        {
            // Only the day of the week of paiva counts. For any Tuesday the result is ti_alkaa
            // with its own stored date, e.g. 2000-01-01T08:00:00, so combine paiva.Date with its
            // TimeOfDay to get the start on that day.
            switch (paiva.DayOfWeek)
            {
                case DayOfWeek.Sunday: return this.su_alkaa;
                case DayOfWeek.Monday: return this.ma_alkaa;
                case DayOfWeek.Tuesday: return this.ti_alkaa;
                case DayOfWeek.Wednesday: return this.ke_alkaa;
                case DayOfWeek.Thursday: return this.to_alkaa;
                case DayOfWeek.Friday: return this.pe_alkaa;
                case DayOfWeek.Saturday: return this.la_alkaa;
                // Not reached for the seven defined DayOfWeek values. 00:00 here matches a day
                // without a shift.
                default: return new DateTime(2000, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// End of the shift on the weekday of paiva. 00:00 means no shift that day.
        /// </summary>
        public DateTime LoppuAika(DateTime paiva)
        {
            // The end is chosen by weekday alone, like AlkuAika. For example, a Saturday with
            // la_loppuu 2000-01-01T00:00:00 has no shift, so a shift ending at midnight stored as
            // 00:00 also reads as no shift.
            switch (paiva.DayOfWeek)
            {
                case DayOfWeek.Sunday: return this.su_loppuu;
                case DayOfWeek.Monday: return this.ma_loppuu;
                case DayOfWeek.Tuesday: return this.ti_loppuu;
                case DayOfWeek.Wednesday: return this.ke_loppuu;
                case DayOfWeek.Thursday: return this.to_loppuu;
                case DayOfWeek.Friday: return this.pe_loppuu;
                case DayOfWeek.Saturday: return this.la_loppuu;
                default: return new DateTime(2000, 1, 1, 0, 0, 0);
            }
        }

        public override string ToString()
        {
            return nimi;
        }

        public override int annaId()
        {
            return vaihtoehto_id;
        }

        public override void asetaId(int uusiId)
        {
            vaihtoehto_id = uusiId;
        }

        /// <summary>
        /// The id column name, spelt like the property.
        /// </summary>
        public override string annaIdSarakkeenNimi()
        {
            return "Vaihtoehto_id";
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
            // Only the default work group is a reference here, and a Tyoryhma id change rewrites
            // Oletus_ryhma_id only when it equals lokaaliId.
            if (tyyppi == typeof(Tyoryhma) && this.Oletus_ryhma_id == lokaaliId)
            {
                this.Oletus_ryhma_id = nettiId;
            }
        }

        /// <summary>
        /// Tyoryhma only, matching paivitaRiippuvuus.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Tyoryhma));
            return lista;
        }

        /// <summary>
        /// Oletus_ryhma_id 0 (no group) passes, since only -2 or less holds the option back.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            return this.Oletus_ryhma_id > -2;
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

        public int Lukittu
        {
            get { return lukittu; }
            set { lukittu = AppHelpers.NullSafeSetter(value); }
        }

        public int Vain_nettivaraus
        {
            get { return vain_nettivaraus; }
            set { vain_nettivaraus = AppHelpers.NullSafeSetter(value); }
        }

        public int Oletus_ryhma_id
        {
            get { return oletus_ryhma_id; }
            set { oletus_ryhma_id = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Ma_alkaa
        {
            get { return ma_alkaa; }
            set { ma_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Ma_loppuu
        {
            get { return ma_loppuu; }
            set { ma_loppuu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Ti_alkaa
        {
            get { return ti_alkaa; }
            set { ti_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Ti_loppuu
        {
            get { return ti_loppuu; }
            set { ti_loppuu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Ke_alkaa
        {
            get { return ke_alkaa; }
            set { ke_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Ke_loppuu
        {
            get { return ke_loppuu; }
            set { ke_loppuu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime To_alkaa
        {
            get { return to_alkaa; }
            set { to_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime To_loppuu
        {
            get { return to_loppuu; }
            set { to_loppuu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Pe_alkaa
        {
            get { return pe_alkaa; }
            set { pe_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Pe_loppuu
        {
            get { return pe_loppuu; }
            set { pe_loppuu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime La_alkaa
        {
            get { return la_alkaa; }
            set { la_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime La_loppuu
        {
            get { return la_loppuu; }
            set { la_loppuu = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Su_alkaa
        {
            get { return su_alkaa; }
            set { su_alkaa = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Su_loppuu
        {
            get { return su_loppuu; }
            set { su_loppuu = AppHelpers.NullSafeSetter(value); }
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
