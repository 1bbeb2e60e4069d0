/*
 * Holds procedure codes, both as a static list read from an XML file and as a record type that
 * converts to and from DataRows for the Tietotyyppi base. lueToimenpiteet does the same
 * state-driven streaming read as the diagnosis loader, keyed on Toimenpide, Id and Name elements.
 * Entries loaded this way get only a code and a name; id, korvaus and poistettu keep the
 * constructor's zeros and aikatunniste stays at DateTime's default. annaDataRow and lueDataRow map
 * the same six columns in both directions.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using log4net;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    // Toimenpide sisältää toimenpidekoodistossa käytettäviä tietoja.
    public class Toimenpide : Tietotyyppi
    {
        // Määritellään lokitus
        private static ILog log = LogManager.GetLogger(typeof(Toimenpide));

        //Yksittäisen Toimenpiteen kentät
        private int id;
        private string koodi;
        private string nimi;
        private double korvaus;
        private DateTime aikatunniste;
        private int poistettu;

        /// <summary>
        /// Filled only by lueToimenpiteet, which appends without clearing; etsiToimenpide searches
        /// only this list.
        /// </summary>
        public static List<Toimenpide> Toimenpiteet = new List<Toimenpide>();

        public static String toimenpide_tiedosto = "toimenpiteet.zml";

        // Toimenpiteiden lukufunktio. Lukee kaikki toimenpiteet tiedostosta.
        public static void lueToimenpiteet()
        {
            Toimenpide uusi = null;
            int lukuTila = -1;
            XmlTextReader xmlReader;

            try
            {
                xmlReader = new XmlTextReader(Toimenpide.toimenpide_tiedosto);
                xmlReader.XmlResolver = null;

                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            if (xmlReader.Name == "Toimenpide")
                            {
                                uusi = new Toimenpide();
                            }
                            else
                            {
                                // Elements other than Toimenpide, Id and Name reset the state, so
                                // their text is never read into the object.
                                lukuTila = -1;

                                if (xmlReader.Name == "Id")
                                    lukuTila = 0;
                                else if (xmlReader.Name == "Name")
                                    lukuTila = 1;
                            }
                            break;
                        case XmlNodeType.Text:
                            switch (lukuTila)
                            {
                                case 0: //luetaan koodia
                                    uusi.Koodi = xmlReader.Value;
                                    break;
                                case 1: //luetaan nimeä
                                    uusi.Nimi = xmlReader.Value;
                                    break;
                                default:
                                    break;
                            }
                            lukuTila = -1; //resetoidaan
                            break;
                        case XmlNodeType.EndElement:
                            if (xmlReader.Name == "Toimenpide")
                            {
                                // The object is added at its end tag; Id or Name text before any
                                // Toimenpide start tag would find uusi null, and that exception
                                // goes to the catch below with earlier entries kept.
                                Toimenpiteet.Add(uusi);
                                uusi = null;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                MessageBoxEx mboxex = SessionManager.CreateMessageBox();
                mboxex.Caption = Language.Translate("Toimenpide", "luku_virhe_otsikko");
                mboxex.Text = Language.Translate("Toimenpide", "luku_virhe");
                mboxex.Show();

            }
        }

        /// <summary>
        /// Returns the first entry whose code equals id exactly, or null.
        /// </summary>
        public static Toimenpide etsiToimenpide(String id)
        {
            foreach (Toimenpide toimen in Toimenpiteet)
            {
                if (toimen.Koodi == id)
                    return toimen;
            }
            return null;
        }

        /// <summary>
        /// Fields start at empty strings and zeros, so a new record has no null values for
        /// annaDataRow to write; aikatunniste stays at DateTime's default.
        /// </summary>
        public Toimenpide()
        {
            nimi = "";
            koodi = "";
            id = 0;
            korvaus = 0;
            poistettu = 0;
        }

        /// <summary>
        /// this() runs first, and then the two values go through the property setters.
        /// </summary>
        public Toimenpide(String uusiKoodi, String uusiNimi) : this()
        {
            Koodi = uusiKoodi;
            Nimi = uusiNimi;
        }

        // tietotyypin abstraktien metodien toteutukset
        public override DataRow annaDataRow()
        {
            return annaDataRow(null);
        }

        /// <summary>
        /// With no table given, the table for this runtime type comes from SessionManager; NewRow
        /// only creates a row with that table's columns and does not add it, so the caller must.
        /// aikatunniste is written as text in the sortable yyyy-MM-ddTHH:mm:ss form.
        /// </summary>
        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu == null)
                taulu = SessionManager.annaTaulu(this.GetType());
            
            DataRow dr = taulu.NewRow();

            dr["id"] = id;
            dr["koodi"] = koodi;
            dr["nimi"] = nimi;
            dr["korvaus"] = korvaus;
            dr["poistettu"] = poistettu;
            dr["aikatunniste"] = aikatunniste.ToString("s");

            return dr;
        }

        /// <summary>
        /// Each numeric column goes through ToString and Convert, so a DBNull there becomes an
        /// empty string and makes the conversion throw; korvaus is parsed with the current
        /// culture's decimal separator.
        /// </summary>
        public override void lueDataRow(DataRow luettava)
        {
            this.Nimi = luettava["nimi"].ToString();
            this.Koodi = luettava["koodi"].ToString();
            this.Id = Convert.ToInt32(luettava["id"].ToString());
            this.Korvaus = Convert.ToDouble(luettava["korvaus"].ToString());
            this.Poistettu = Convert.ToInt32(luettava["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(luettava["aikatunniste"]);

        }

        public override string ToString()
        {
            return Koodi + " " + Nimi;
        }

        public override int annaId()
        {
            return id;
        }

        /// <summary>
        /// Only the field changes; a row made earlier by annaDataRow keeps the old id.
        /// </summary>
        public override void asetaId(int uusiId)
        {
            id = uusiId;
        }

        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        public override int annaPoistettu()
        {
            return poistettu;
        }

        //getterit ja setterit
        public int Id
        {
            get { return id; }
            set { id = AppHelpers.NullSafeSetter(value); }
        }
        public String Koodi
        {
            get { return koodi; }
            set { koodi = AppHelpers.NullSafeSetter(value); }
        }

        public String Nimi
        {
            get { return nimi; }
            set { nimi = AppHelpers.NullSafeSetter(value); }
        }

        public double Korvaus
        {
            get { return korvaus; }
            set { korvaus = AppHelpers.NullSafeSetter(value); }
        }

        public DateTime Aikatunniste
        {
            get { return aikatunniste; }
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
        }

        public int Poistettu
        {
            get { return poistettu; }
            set { poistettu = AppHelpers.NullSafeSetter(value); }
        }

    }
}
