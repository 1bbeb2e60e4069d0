/*
 * Represents one bookable service as a row-backed record. lueDataRow reads it from a DataRow, and
 * annaDataRow writes it back into a new row of a table. Name, duration, price, VAT and ordering
 * are read through getters. When Palvelutyyppi_id holds a real id (not 0 or -1), these getters
 * return the values of the matching entry in ServiceTypeForm.ServiceTypes and otherwise fall back
 * to the service's own fields. annaPalvelut filters a list by office and employee.
 * paivitaRiippuvuus, annaRiippuvuudet and onkoSynkronoitavissa rewrite and check the three foreign
 * keys.
 */
using System;
using System.Collections.Generic;
using log4net;
using System.Data;
using System.Windows;

namespace asiakashallinta
{
    public class Palvelu : Tietotyyppi
    {
        private static readonly log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Backing fields hold the service's own stored values, which are the ones written to rows;
        /// the getters below may report service-type values instead.
        /// </summary>
        private Int32 palvelu_id;
        private String nimi;
        private Double hinta;
        private Int32 kesto;
        private Int32 poistettu;
        private DateTime aikatunniste;
        private Int32 alv;
        private Int32 toimipiste_id;
        private Int32 tyontekija_id;
        private Int32 jarjestys_id;
        private Int32 palvelutyyppi_id;
        private Int32 ei_nettivaraus;

        //oletusarvojen asetus
        public Palvelu()
        {
            // Foreign keys start at 0, the value annaPalvelut treats as matching any office or
            // employee. nimi stays null and aikatunniste stays DateTime.MinValue until they are
            // set.
            palvelu_id = 0; 
            hinta = 0;
            // Duration and VAT default to the application settings rather than to zero.
            kesto = AppSettings.BookingUnit;
            poistettu = 0;
            alv = AppSettings.ServiceVat;
            toimipiste_id = 0;
            tyontekija_id = 0;
            jarjestys_id = 0;
            palvelutyyppi_id = 0;
            ei_nettivaraus = 0;
        }

        public Palvelu(DataRow palvelu)
        {
            // Every column read by lueDataRow must exist in the row, or the indexer throws.
            lueDataRow(palvelu);
        }

        public override void lueDataRow(DataRow palvelu)
        {
            // Each cell goes through ToString and then Convert. A DBNull cell becomes an empty
            // string, which makes the numeric and date conversions throw a FormatException. Values
            // pass through the property setters, and each setter writes its own backing field.
            Palvelu_id = Convert.ToInt32(palvelu["palvelu_id"].ToString());
            Nimi = palvelu["nimi"].ToString();
            Hinta = Convert.ToDouble(palvelu["hinta"].ToString());
            Kesto = Convert.ToInt32(palvelu["kesto"].ToString());
            Poistettu = Convert.ToInt32(palvelu["poistettu"].ToString());
            Aikatunniste = Convert.ToDateTime(palvelu["aikatunniste"].ToString());
            Alv = Convert.ToInt32(palvelu["alv"].ToString());
            Toimipiste_id = Convert.ToInt32(palvelu["toimipiste_id"].ToString());
            Tyontekija_id = Convert.ToInt32(palvelu["tyontekija_id"].ToString());
            Jarjestys_id = Convert.ToInt32(palvelu["jarjestys_id"].ToString());
            Palvelutyyppi_id = Convert.ToInt32(palvelu["palvelutyyppi_id"].ToString());
            Ei_nettivaraus = Convert.ToInt32(palvelu["ei_nettivaraus"].ToString());
        }

        public override DataRow annaDataRow()
        {
            // Builds the row against the table that SessionManager returns for this runtime type.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow only creates a detached row with the table's schema; adding it to the table
            // is left to the caller.
            DataRow rivi = taulu.NewRow();
            // The raw fields are written, not the getters, so values taken over from a service
            // type never overwrite the service's own stored values.
            rivi["palvelu_id"] = palvelu_id;
            rivi["nimi"] = nimi;
            rivi["kesto"] = kesto;
            rivi["hinta"] = hinta;
            rivi["poistettu"] = poistettu;
            // Stored as sortable "s" text, for example 2020-01-31T14:05:00 with no fraction or
            // time zone. The default DateTime.MinValue gives 0001-01-01T00:00:00.
            rivi["aikatunniste"] = aikatunniste.ToString("s");
            rivi["alv"] = alv;
            rivi["toimipiste_id"] = toimipiste_id;
            rivi["tyontekija_id"] = tyontekija_id;
            rivi["jarjestys_id"] = jarjestys_id;
            rivi["palvelutyyppi_id"] = palvelutyyppi_id;
            rivi["ei_nettivaraus"] = ei_nettivaraus;
            return rivi;
        }

        public int Palvelu_id
        {
            get { return palvelu_id; }
            set { palvelu_id = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

        /// <summary>
        /// Returns a new list and leaves the input untouched. Example: with tp_id 3 and tt_id 0,
        /// services with office 0, -1 or 3 are kept, office 4 is dropped, and any employee passes.
        /// </summary>
        public static List<Palvelu> annaPalvelut(List<Palvelu> lista, Int32 tp_id, Int32 tt_id)
        {
            List<Palvelu> palvelutPalautettavaksi = new List<Palvelu>();
            foreach (Palvelu palvelu in lista)
            {
                //tuote kuuluu toimipisteelle, jos parametri on 0 (esim. tultaessa ryhmäkalenteriin), 
                //jos palvelun toimipiste-attribuutti on 0 (ns. "geneerinen" palvelu), tai 
                //jos toimipisteiden tunnisteet vastaavat toisiaan.
                if (tp_id == 0 || palvelu.Toimipiste_id == 0 || palvelu.Toimipiste_id == -1 || tp_id == palvelu.Toimipiste_id) {
                    // Employee filtering uses the same rule as the office check: 0 on either side
                    // or -1 on the service acts as a wildcard.
                    if (tt_id == 0 || palvelu.Tyontekija_id == 0 || palvelu.Tyontekija_id == -1 || tt_id == palvelu.Tyontekija_id) {
                        palvelutPalautettavaksi.Add(palvelu);
                    }
                }
            }
            return palvelutPalautettavaksi;
        }


        //Tietotyyppi-rajapinnan metodit
        public override Int32 annaId()
        {
            return palvelu_id;
        }

        public override void asetaId(int uusiId)
        {
            palvelu_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Palvelu_id";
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
        /// Replaces a local id with its network id, only when the current key equals lokaaliId.
        /// Example: Toimipiste_id 5 with (Toimipiste, 5, 120) becomes 120. A call with (Toimipiste,
        /// 6, 120) changes nothing.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(Toimipiste) && Toimipiste_id == lokaaliId)
            {
                Toimipiste_id = nettiId;
            }
            else if (riippuvuusTyyppi == typeof(Tyontekija) && Tyontekija_id == lokaaliId)
            {
                Tyontekija_id = nettiId;
            }
            else if (riippuvuusTyyppi == typeof(Palvelutyyppi) && Palvelutyyppi_id == lokaaliId)
            {
                Palvelutyyppi_id = nettiId;
            }
        }

        /// <summary>
        /// Lists the same three types that paivitaRiippuvuus can remap: office, employee and
        /// service type.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Toimipiste));
            riippuvuudet.Add(typeof(Tyontekija));
            riippuvuudet.Add(typeof(Palvelutyyppi));
            return riippuvuudet;
        }

        public override bool onkoSynkronoitavissa()
        {
            // Syncing is allowed only while all three foreign keys are -1 or higher; a single key
            // at -2 or below blocks it.
            return (Toimipiste_id > -2 && Tyontekija_id > -2 && Palvelutyyppi_id > -2);
        }

        public override string ToString()
        {
            // A deleted service shows its name in parentheses. The name comes from Nimi, so it may
            // be the service type's name.
            if (poistettu == 0)
            {
                return Nimi;
            }

            else
            {
                return "(" + Nimi + ")";
            }
        }

        public String Nimi 
        {
            get
            {
                // 0 and -1 both mean "no service type". For any other id the list is scanned
                // linearly and the first entry with an equal id wins.
                if ((Palvelutyyppi_id != 0) && (Palvelutyyppi_id != -1))
                {
                    foreach (Palvelutyyppi pt in ServiceTypeForm.ServiceTypes)
                    {
                        if (Palvelutyyppi_id == pt.Palvelutyyppi_id)
                        {
                            return pt.Nimi;
                        }
                    }
                }
                // Also reached when the id is set but no matching service type is found in the
                // list.
                return nimi;
            }

            set { nimi = AppHelpers.NullSafeSetter(value); }
        
        }

        /// <summary>
        /// Resolved the same way as Nimi: the matching service type's duration first, else kesto.
        /// The setter changes only kesto.
        /// </summary>
        public Int32 Kesto
        {
            get
            {
                if ((Palvelutyyppi_id != 0) && (Palvelutyyppi_id != -1))
                {
                    foreach (Palvelutyyppi pt in ServiceTypeForm.ServiceTypes)
                    {
                        if (Palvelutyyppi_id == pt.Palvelutyyppi_id)
                        {
                            return pt.Kesto;
                        }
                    }
                }
                return kesto;
            }
            
            set { kesto = AppHelpers.NullSafeSetter(value); }
        
        }

        /// <summary>
        /// The service type's price overrides the stored hinta whenever a match exists.
        /// </summary>
        public Double Hinta
        {
            get
            {
                if ((Palvelutyyppi_id != 0) && (Palvelutyyppi_id != -1))
                {
                    foreach (Palvelutyyppi pt in ServiceTypeForm.ServiceTypes)
                    {
                        if (Palvelutyyppi_id == pt.Palvelutyyppi_id)
                        {
                            return pt.Hinta;
                        }
                    }
                }
                return hinta;
            }

            set { hinta = AppHelpers.NullSafeSetter(value); }
        
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }

        /// <summary>
        /// VAT follows the same override rule, so the default from AppSettings only shows when no
        /// service type matches.
        /// </summary>
        public Int32 Alv
        {
            get
            {
                if ((Palvelutyyppi_id != 0) && (Palvelutyyppi_id != -1))
                {
                    foreach (Palvelutyyppi pt in ServiceTypeForm.ServiceTypes)
                    {
                        if (Palvelutyyppi_id == pt.Palvelutyyppi_id)
                        {
                            return pt.Alv;
                        }
                    }
                }
                return alv;
            }
            
            set { alv = AppHelpers.NullSafeSetter(value); }
        
        }

        public Int32 Toimipiste_id
        {
            get { return toimipiste_id; }
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
        }

        public Int32 Tyontekija_id
        {
            get { return tyontekija_id; }
            set { tyontekija_id = AppHelpers.NullSafeSetter(value); }
        }

        /// <summary>
        /// Ordering also defers to the service type, so services sharing a type report the same
        /// Jarjestys_id.
        /// </summary>
        public Int32 Jarjestys_id
        {
            get
            {
                if ((Palvelutyyppi_id != 0) && (Palvelutyyppi_id != -1))
                {
                    foreach (Palvelutyyppi pt in ServiceTypeForm.ServiceTypes)
                    {
                        if (Palvelutyyppi_id == pt.Palvelutyyppi_id)
                        {
                            return pt.Jarjestys_id;
                        }
                    }
                }
                return jarjestys_id;
            }
            
            set { jarjestys_id = AppHelpers.NullSafeSetter(value); }
        
        }

        /// <summary>
        /// Changing this id immediately changes what Nimi, Kesto, Hinta, Alv and Jarjestys_id
        /// return.
        /// </summary>
        public Int32 Palvelutyyppi_id
        {
            get { return palvelutyyppi_id; }
            set { palvelutyyppi_id = AppHelpers.NullSafeSetter(value); }
        }


        public Int32 Ei_nettivaraus
        {
            get { return ei_nettivaraus; }
            set { ei_nettivaraus = AppHelpers.NullSafeSetter(value); }
        }
    }
}
