/*
 * Holds one calendar booking or break as fields that mirror a database row. It can be filled field
 * by field, copied from another instance, or read from a DataRow whose column names are either
 * plain or prefixed with an alias. annaDataRow reverses lueDataRow, writing dates in the sortable
 * "s" format that Convert.ToDateTime reads back. The Tietotyyppi overrides expose the id,
 * timestamp and deleted flag, list the referenced types, and replace a matching lokaaliId with
 * nettiId through paivitaRiippuvuus. Display helpers build calendar text from the tauko value, a
 * locally looked-up customer and AppSettings switches, while onkoValilla and laskeSolujenMaara map
 * the booking's time span onto grid slots of a given length.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace asiakashallinta
{
    /// <summary>
    /// Varaustietoja sis‰lt‰v‰ tietotyyppi.
    /// </summary>
    public class Varaus : Tietotyyppi
    {
        /// <summary>
        /// Varauksen uniikki tunniste tietokannassa.
        /// </summary>
        private int varaus_id;

        /// <summary>
        /// Varaukseen liittyv‰n ty—tekij‰n yksikˆn uniikki tunniste.
        /// </summary>
        private int tyontekija_id;

        /// <summary>
        /// Varaukseen liittyv‰n ensisijaisen asiakkaan uniikki tunniste.
        /// </summary>
        private int asiakas_id;

        /// <summary>
        /// Varaukseen liittyv‰n toimipisteen yksikˆn uniikki tunniste.
        /// </summary>
        private int toimipiste_id;

        /// <summary>
        /// Varauksella suoritettavan palvelun yksikˆn uniikki tunniste.
        /// </summary>
        private int palvelu_id;

        /// <summary>
        /// Varaukseen liittyv‰n maksajan yksikˆn uniikki tunniste.
        /// </summary>
        private int maksaja_id;

        /// <summary>
        /// Varauksen aika/p‰iv‰ m‰‰re.
        /// </summary>
        private DateTime aika_alkaa;

        /// <summary>
        /// Aika, jolloin t‰m‰ varaus p‰‰ttyy.
        /// </summary>
        private DateTime aika_paattyy;

        /// <summary>
        /// Varattu aika.
        /// </summary>
        private DateTime aikatunniste;

        /// <summary>
        /// 0 = varaus on voimassa. 1 = varaus on poistettu.
        /// </summary>
        private int poistettu;
        
        /// <summary>
        /// Like muistutus below, this value is only carried through row reads, row writes, the copy
        /// constructor and its property; no method here interprets it.
        /// </summary>
        private int eisaapunut;

        /// <summary>
        /// Tauon tyyppi: 0 = tavallinen varaus, 1 = ruokatauko, 2 = muu tauko, 3 ja 4 = muokattavat merkinn‰t.
        /// </summary>
        private int tauko;

        private int muistutus;

        /// <summary>
        /// Varauksen IP-osoite.
        /// </summary>
        private string IP = "0.0.0.0";

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti1;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti2;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti3;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti4;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti5;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti6;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti7;

        /// <summary>
        /// Varaukseen liittyv‰ teksti.
        /// </summary>
        private string teksti8;

        /// <summary>
        /// Varaukseen liittyv‰ teksti
        /// </summary>
        private string isoteksti1;

        /// <summary>
        /// Varaukseen liittyv‰ teksti
        /// </summary>
        private string isoteksti2;

        /// <summary>
        /// Varaukseen liittyv‰ luku
        /// </summary>
        private int luku1;

        /// <summary>
        /// Varaukseen liittyv‰ luku
        /// </summary>
        private int luku2;

        /// <summary>
        /// Varaukseen liittyv‰ luku
        /// </summary>
        private int luku3;

        /// <summary>
        /// Varauksiin liittyv‰ p‰iv‰ my—hempi‰ tapahtumia varten.
        /// </summary>
        private DateTime paiva1;

        /// <summary>
        /// Varauksiin liittyv‰ p‰iv‰ my—hempi‰ tapahtumia varten.
        /// </summary>
        private DateTime paiva2;

        /// <summary>
        /// Jos varaus on toistuva, t‰h‰n tallennetaan ensimm‰isen toistoryhm‰n varauksen id. Kaikki ryhm‰n varaukset liittyv‰t t‰h‰n.
        /// </summary>
        private int toistuva_id;

        private int toistuva_jakso;

        /// <summary>
        /// Starts at 1, while the other numeric fields default to 0. Only instances that never read
        /// a row keep this value, because both lueDataRow overloads overwrite it.
        /// </summary>
        private int toistuva_vali = 1;

        /// <summary>
        /// Kuinka monta solua tt‰ varausta varten t‰ytyy varata (alapuolella) kalenterin p‰iv‰sarakeiden m‰‰r‰st‰.
        /// </summary>
        public int SolujaGridissa;

        /// <summary>
        /// Jos varaus on ep‰kelvossa tilassa, se sis‰lt‰‰ j‰lkimm‰isen virheen ep‰kelvon syyn tˆiss‰ attribuutissa.
        /// </summary>
        private string virheet;

        public int ongelma;

        /// <summary>
        /// Display-only state, like the other public fields here: no row method reads or writes it,
        /// and the copy constructor leaves the new instance with its own empty list.
        /// </summary>
        public List<Color> LisaVarit = new List<Color>();

        /// <summary>
        /// Reference an asiakasobject, so you don't have to re-read it from the DB, if you know that it has been already read.
        /// </summary>
        public Asiakas asiakas;

        public string tooltip_lisat = "";

        /// <summary>
        /// The initializer runs per instance, so each booking captures the colour configured in
        /// AppSettings at the moment it is constructed.
        /// </summary>
        public Color TekstinVari = AppSettings.BookingTextColor;

        public Color TaustanVari = AppSettings.BookingBackColor;

        /// <summary>
        /// Luo varaus-olion, jolle asetetaan eri arvoja annetun mallin mukaan
        /// </summary>
        public Varaus()
        {
            varaus_id = -1;  // Asetetaan Varaus_id = -1 apumuuttujien arvoiksi. Oikea arvo asetetaan, kun Varaus lis‰t‰‰n tietokantaan.
            poistettu = 0;
            asiakas_id = 0;
            eisaapunut = 0;
            tauko = 0;
            palvelu_id = 0;
            toistuva_id = 0;
        }

        /// <summary>
        /// Copies every stored column through the public properties, so each value passes through
        /// the same setters that row reads use. SolujaGridissa, ongelma, the colours, LisaVarit,
        /// asiakas, tooltip_lisat and virheet are not copied and start from their initializers.
        /// </summary>
        public Varaus(Varaus vanha)
        {
            this.Varaus_id = vanha.varaus_id;
            this.Tyontekija_id = vanha.tyontekija_id;
            this.Asiakas_id = vanha.asiakas_id;
            this.Toimipiste_id = vanha.toimipiste_id;
            this.Maksaja_id = vanha.maksaja_id;
            this.Aika_alkaa = vanha.aika_alkaa;
            this.Aika_paattyy = vanha.aika_paattyy;
            this.Aikatunniste = vanha.aikatunniste;
            this.Poistettu = vanha.poistettu;
            this.Eisaapunut = vanha.eisaapunut;
            this.Tauko = vanha.tauko;
            this.Palvelu_id = vanha.palvelu_id;
            this.Muistutus = vanha.muistutus;
            this.Ip = vanha.IP;
            this.Teksti1 = vanha.teksti1;
            this.Teksti2 = vanha.teksti2;
            this.Teksti3 = vanha.teksti3;
            this.Teksti4 = vanha.teksti4;
            this.Teksti5 = vanha.teksti5;
            this.Teksti6 = vanha.teksti6;
            this.Teksti7 = vanha.teksti7;
            this.Teksti8 = vanha.teksti8;
            this.Isoteksti1 = vanha.isoteksti1;
            this.Isoteksti2 = vanha.isoteksti2;
            this.Luku1 = vanha.luku1;
            this.Luku2 = vanha.luku2;
            this.Luku3 = vanha.luku3;
            this.Paiva1 = vanha.paiva1;
            this.Paiva2 = vanha.paiva2;
            this.Toistuva_id = vanha.toistuva_id;
            this.Toistuva_jakso = vanha.toistuva_jakso;
            this.Toistuva_vali = vanha.toistuva_vali;
        }

        /// <summary>
        /// Luo varausolion annetun varausrivin avulla.
        /// </summary>
        public Varaus(DataRow varausrivi)
        {
            // Field initializers run first, and then every column is overwritten from the row.
            this.lueDataRow(varausrivi);
        }

        /// <summary>
        /// Same as the one-argument row constructor, but every column name is looked up with the
        /// alias prefix.
        /// </summary>
        public Varaus(DataRow varausrivi, String alias)
        {
            this.lueDataRow(varausrivi, alias);
        }

        /// <summary>
        /// Lukee tiedot annetusta varausrivist‰
        /// </summary>
        /// <param name="varausrivi">Varausrivi, josta tiedot luetaan</param>
        public override void lueDataRow(DataRow varausrivi)
        {
              // Every numeric and date column must hold a value. DBNull.ToString() gives an empty
              // string, on which Convert.ToInt32 and Convert.ToDateTime throw FormatException, so
              // reading stops partway with the earlier properties already set. Text columns read
              // from DBNull become empty strings.
              this.Aika_alkaa = Convert.ToDateTime(varausrivi["aika_alkaa"].ToString());
              this.Aika_paattyy = Convert.ToDateTime(varausrivi["aika_paattyy"].ToString());
              this.Varaus_id = Convert.ToInt32(varausrivi["varaus_id"].ToString());
              this.Tyontekija_id = Convert.ToInt32(varausrivi["tyontekija_id"].ToString());
              this.Asiakas_id = Convert.ToInt32(varausrivi["asiakas_id"].ToString());
              this.Toimipiste_id = Convert.ToInt32(varausrivi["toimipiste_id"].ToString());
              this.Maksaja_id = Convert.ToInt32(varausrivi["maksaja_id"].ToString());
              this.Aikatunniste = Convert.ToDateTime(varausrivi["aikatunniste"].ToString());
              this.Poistettu = Convert.ToInt32(varausrivi["poistettu"].ToString());
              this.Eisaapunut = Convert.ToInt32(varausrivi["eisaapunut"].ToString());
              this.Tauko = Convert.ToInt32(varausrivi["tauko"].ToString());
              this.Palvelu_id = Convert.ToInt32(varausrivi["palvelu_id"].ToString());
              this.Muistutus = Convert.ToInt32(varausrivi["muistutus"].ToString());
              // The column here is named "IP" in upper case, matching the field rather than the Ip
              // property.
              this.Ip = varausrivi["IP"].ToString();
              this.Teksti1 = varausrivi["teksti1"].ToString();
              this.Teksti2 = varausrivi["teksti2"].ToString();
              this.Teksti3 = varausrivi["teksti3"].ToString();
              this.Teksti4 = varausrivi["teksti4"].ToString();
              this.Teksti5 = varausrivi["teksti5"].ToString();
              this.Teksti6 = varausrivi["teksti6"].ToString();
              this.Teksti7 = varausrivi["teksti7"].ToString();
              this.Teksti8 = varausrivi["teksti8"].ToString();
              this.Isoteksti1 = varausrivi["isoteksti1"].ToString();
              this.Isoteksti2 = varausrivi["isoteksti2"].ToString();
              this.Luku1 = Convert.ToInt32(varausrivi["luku1"].ToString());
              this.Luku2 = Convert.ToInt32(varausrivi["luku2"].ToString());
              this.Luku3 = Convert.ToInt32(varausrivi["luku3"].ToString());
              this.Paiva1 = Convert.ToDateTime(varausrivi["paiva1"].ToString());
              this.Paiva2 = Convert.ToDateTime(varausrivi["paiva2"].ToString());
              this.Toistuva_id = Convert.ToInt32(varausrivi["toistuva_id"].ToString());
              this.Toistuva_jakso = Convert.ToInt32(varausrivi["toistuva_jakso"].ToString());
              // Overwrites the default of 1 with whatever the row holds.
              this.Toistuva_vali = Convert.ToInt32(varausrivi["toistuva_vali"].ToString());
        }

        public void lueDataRow(DataRow varausrivi, String alias)
        {
            // Column names are built as alias + "." + column. For example, alias "v" reads
            // "v.aika_alkaa", so a row holding columns from more than one source can be read. The
            // null and format rules of the plain overload apply here too.
            this.Aika_alkaa = Convert.ToDateTime(varausrivi[alias + ".aika_alkaa"].ToString());
            this.Aika_paattyy = Convert.ToDateTime(varausrivi[alias + ".aika_paattyy"].ToString());
            this.Varaus_id = Convert.ToInt32(varausrivi[alias + ".varaus_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(varausrivi[alias + ".tyontekija_id"].ToString());
            this.Asiakas_id = Convert.ToInt32(varausrivi[alias + ".asiakas_id"].ToString());
            this.Toimipiste_id = Convert.ToInt32(varausrivi[alias + ".toimipiste_id"].ToString());
            this.Maksaja_id = Convert.ToInt32(varausrivi[alias + ".maksaja_id"].ToString());
            this.Aikatunniste = Convert.ToDateTime(varausrivi[alias + ".aikatunniste"].ToString());
            this.Poistettu = Convert.ToInt32(varausrivi[alias + ".poistettu"].ToString());
            this.Eisaapunut = Convert.ToInt32(varausrivi[alias + ".eisaapunut"].ToString());
            this.Tauko = Convert.ToInt32(varausrivi[alias + ".tauko"].ToString());
            this.Palvelu_id = Convert.ToInt32(varausrivi[alias + ".palvelu_id"].ToString());
            this.Muistutus = Convert.ToInt32(varausrivi[alias + ".muistutus"].ToString());
            this.Ip = varausrivi[alias + ".IP"].ToString();
            this.Teksti1 = varausrivi[alias + ".teksti1"].ToString();
            this.Teksti2 = varausrivi[alias + ".teksti2"].ToString();
            this.Teksti3 = varausrivi[alias + ".teksti3"].ToString();
            this.Teksti4 = varausrivi[alias + ".teksti4"].ToString();
            this.Teksti5 = varausrivi[alias + ".teksti5"].ToString();
            this.Teksti6 = varausrivi[alias + ".teksti6"].ToString();
            this.Teksti7 = varausrivi[alias + ".teksti7"].ToString();
            this.Teksti8 = varausrivi[alias + ".teksti8"].ToString();
            this.Isoteksti1 = varausrivi[alias + ".isoteksti1"].ToString();
            this.Isoteksti2 = varausrivi[alias + ".isoteksti2"].ToString();
            this.Luku1 = Convert.ToInt32(varausrivi[alias + ".luku1"].ToString());
            this.Luku2 = Convert.ToInt32(varausrivi[alias + ".luku2"].ToString());
            this.Luku3 = Convert.ToInt32(varausrivi[alias + ".luku3"].ToString());
            this.Paiva1 = Convert.ToDateTime(varausrivi[alias + ".paiva1"].ToString());
            this.Paiva2 = Convert.ToDateTime(varausrivi[alias + ".paiva2"].ToString());
            this.Toistuva_id = Convert.ToInt32(varausrivi[alias + ".toistuva_id"].ToString());
            this.Toistuva_jakso = Convert.ToInt32(varausrivi[alias + ".toistuva_jakso"].ToString());
            this.Toistuva_vali = Convert.ToInt32(varausrivi[alias + ".toistuva_vali"].ToString());
        }

        /// <summary>
        /// Antaa datarivin, joka vastaa t‰t‰ objektia
        /// </summary>
        /// <returns></returns>
        public override DataRow annaDataRow()
        {
            // The table returned for typeof(Varaus) only supplies the column layout for the new
            // row.
            return this.annaDataRow(SessionManager.annaTaulu(typeof(Varaus)));
        }

        /// <summary>
        /// Antaa datarivin, joka vastaa t‰t‰ objektia, taulun muoto huomioituna
        /// </summary>
        /// <param name="taulu">Tietokantataulu, joka sis‰lt‰‰ formaatin</param>
        /// <returns></returns>
        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow gives a detached row that has the table's schema but is not in its Rows
            // collection; the caller must add it if it should belong to the table.
            DataRow varausrivi = taulu.NewRow();

            // The "s" format writes yyyy-MM-ddTHH:mm:ss. A start at 09:05:30.750 becomes
            // ...T09:05:30, so fractions of a second are lost in the round trip through
            // lueDataRow.
            varausrivi["aika_alkaa"] = aika_alkaa.ToString("s");
            varausrivi["aika_paattyy"] = aika_paattyy.ToString("s");
            varausrivi["varaus_id"] = varaus_id;
            varausrivi["tyontekija_id"] = tyontekija_id;
            varausrivi["asiakas_id"] = asiakas_id;
            varausrivi["toimipiste_id"] = toimipiste_id;
            varausrivi["maksaja_id"] = maksaja_id;
            varausrivi["aikatunniste"] = aikatunniste.ToString("s");
            varausrivi["poistettu"] = poistettu;
            varausrivi["eisaapunut"] = eisaapunut;
            varausrivi["tauko"] = tauko;
            varausrivi["palvelu_id"] = palvelu_id;
            varausrivi["muistutus"] = muistutus;
            varausrivi["IP"] = IP;
            varausrivi["teksti1"] = teksti1;
            varausrivi["teksti2"] = teksti2;
            varausrivi["teksti3"] = teksti3;
            varausrivi["teksti4"] = teksti4;
            varausrivi["teksti5"] = teksti5;
            varausrivi["teksti6"] = teksti6;
            varausrivi["teksti7"] = teksti7;
            varausrivi["teksti8"] = teksti8;
            varausrivi["isoteksti1"] = isoteksti1;
            varausrivi["isoteksti2"] = isoteksti2;
            varausrivi["luku1"] = luku1;
            varausrivi["luku2"] = luku2;
            varausrivi["luku3"] = luku3;
            varausrivi["paiva1"] = paiva1.ToString("s");
            varausrivi["paiva2"] = paiva2.ToString("s");
            varausrivi["toistuva_id"] = toistuva_id;
            varausrivi["toistuva_jakso"] = toistuva_jakso;
            varausrivi["toistuva_vali"] = toistuva_vali;

            return varausrivi;
        }

        /// <summary>
        /// Checks only the time order; no other field is validated. Returns false and records a
        /// message when the check fails.
        /// </summary>
        public bool validoi()
        {
            bool ok = true;

            // The end must be strictly later than the start. Start 10:00 with end 10:00 gives
            // CompareTo 0, so the booking fails, as does any end before the start.
            if (aika_paattyy.CompareTo(aika_alkaa) <= 0)
            {
                // Appends the message rather than replacing it, and nothing in this class clears
                // virheet. Each failed call therefore adds another line, and concatenating onto a
                // null field just starts the text.
                virheet += Language.Translate("Varaus", "virheellinen_aika") + "\r\n";
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Palauttaa varauksen ep‰kelvon syyn.
        /// </summary>
        /// <returns>Varauksen ep‰kelv‰n syyn selitys.</returns>
        public String annaVirheilmoitus()
        {
            // Returns null if validoi has never failed on this instance, because virheet has no
            // initializer.
            return virheet;
        }

        /// <summary>
        /// Palauttaa string-esityksen t‰m‰n varauksen tiedoista
        /// </summary>
        public string annaTietoString()
        {
            // Break types 1 to 4 return just their label, with no time, customer or employee. Any
            // other tauko value, including 0, falls through to the full description.
            if (this.tauko == 1)
            {
                return Language.Translate("Yleiset","ruokatauko"); 
            }
            else if (this.tauko == 2)
            {
                return Language.Translate("Yleiset","tauko"); 
            }
            else if (this.tauko == 3)
            {
                return AppSettings.Editable1Text; 
            }
            else if (this.tauko == 4)
            {
                return AppSettings.Editable2Text; 
            }

            // The local lookup shadows the asiakas field and runs on every call. A customer that
            // is not found gives empty names instead of an exception.
            Asiakas asiakas = Asiakas.haeLokaalista(this.asiakas_id);

            string etunimi = (asiakas == null) ? "" : asiakas.Etunimi;
            string sukunimi = (asiakas == null) ? "" : asiakas.Sukunimi;

            // "dd.MM" shows the start's day and month, but the end shows only its clock time, so a
            // booking that crosses midnight prints its end without the day. The result begins with
            // a line break so it can be appended after other text.
            string s = "\r\nAjankohta: " + this.Aika_alkaa.ToString("dd.MM klo HH:mm") + " - " + this.Aika_paattyy.ToString("HH:mm") +
                        ", Asiakas: " + etunimi + " " + sukunimi + ", Työntekijä: " + SessionManager.annaNimi(this.Tyontekija_id);
            return s;
        }

        /// <summary>
        /// Palauttaa string-esityksen t‰m‰n varauksen tiedoista
        /// </summary>
        public override string ToString()
        {
            // Passes true, so the full text includes the service, Teksti1 and Teksti2 whenever the
            // matching AppSettings switches allow them.
            return toStringTeksti(true);
        }

        /// <summary>
        /// Builds the calendar label in a fixed order: optional start time, break label or customer
        /// name, then service, Teksti1 and Teksti2. Each later part is added only if non-empty,
        /// with ", " between parts.
        /// </summary>
        public String toStringTeksti(bool naytaLisatiedot)
        {

            String s = "";

            // The time ends with a space, so it is joined to the following label without a comma.
            if (AppSettings.Nayta_aika_varausnakymassa)
            {
                s = s + Aika_alkaa.ToString("HH:mm") + " ";
            }

            // A tauko value outside 1 to 4 adds no label here, and only 0 adds a customer below.
            // Any other value leaves just the optional time and Teksti2.
            switch (this.tauko)
            {
                case 1: // Ruokatauko
                    {
                        s = s + Language.Translate("Yleiset","ruokatauko");
                        break;
                    }
                case 2: // Muu tauko
                    {
                        s = s + Language.Translate("Yleiset","tauko");
                        break;
                    }
                case 3:
                    {
                        s = s + AppSettings.Editable1Text;
                        break;
                    }
                case 4:
                    {
                        s = s + AppSettings.Editable2Text;
                        break;
                    }
            }

            if (this.tauko == 0)
            {
                // Has the side effect of storing the lookup result in the asiakas field. If the
                // lookup returns null, the next call searches again.
                if (asiakas == null)
                    asiakas = Asiakas.haeLokaalista(asiakas_id);

                if (asiakas != null)
                {
                    // Teksti6 replaces the name only when both name parts are blank after trimming
                    // and Teksti6 has visible content; otherwise tulostaNimi is used even if it
                    // prints blanks.
                    if (asiakas.Etunimi.Trim().Length == 0 && asiakas.Sukunimi.Trim().Length == 0 && asiakas.Teksti6.Trim().Length > 0)
                    {
                        s += asiakas.Teksti6;
                    }
                    else
                    {
                        s = s + asiakas.tulostaNimi();
                    }
                }
                else
                {
                    // A booking whose customer is neither cached nor found locally shows a
                    // translated placeholder instead of an empty name.
                    s = s + Language.Translate("Varaus","tuntematon");
                }
            }

            // The service and Teksti1 are shown only for ordinary bookings (tauko 0), never for
            // breaks.
            if (naytaLisatiedot && this.Tauko==0)
            {

                if (AppSettings.Nayta_palvelu_varausnakymassa)
                {
                    // Both 0 and -1 mean that no service is attached, so neither triggers a
                    // lookup.
                    if (Palvelu_id != 0 && Palvelu_id != -1)
                    {
                        Palvelu palvelu = SessionManager.annaPalvelu(this.Palvelu_id);
                        if (palvelu != null)
                        {
                            // The comma is added only after existing text. For example, with the
                            // time hidden and an empty name, the service text starts the label
                            // with no leading ", ".
                            if (s.Length > 0)
                                s = s + ", ";
                            s = s + palvelu.ToString();
                        }
                    }
                }
                if (AppSettings.Nayta_palvelun_lisatiedot_vnakymassa)
                {
                    if (Teksti1 != null && Teksti1.Length > 0)
                    {
                        if (s.Length > 0)
                            s = s + ", ";
                        s = s + Teksti1;
                    }
                }
            }

            // Unlike the block above, this one is not limited to tauko 0. With naytaLisatiedot
            // false, same-line details on and the horizontal view off, Teksti2 is still appended,
            // even to a break label.
            if (naytaLisatiedot || (AppSettings.Varauksen_lisatiedot_samalla_rivilla && !AppSettings.HorizontalView))
            {
                if (AppSettings.ShowBookingDetails)
                {
                    if (Teksti2 != null && Teksti2.Length > 0)
                    {
                        if (s.Length > 0)
                            s = s + ", ";
                        s = s + Teksti2;
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Tarkistaa, kattaako varaus annetun p‰iv‰n ajan ja keston muodostaman v‰lin.
        /// </summary>
        /// <param name="paiva">Tarkasteltava p‰iv‰.</param>
        /// <param name="aika">V‰lin alkamisaika, muodossa HH:mm.</param>
        /// <param name="kesto">V‰lin kesto (esim 00:15:00)</param>
        public bool onkoValilla(DateTime paiva, string aika, TimeSpan kesto)
        {
            // aika must be zero-padded "HH:mm": the hour is taken from characters 0–1 and the
            // minutes from 3–4. "09:05" gives 9 and 5, while "9:05" would take "9:" as the hour
            // and fail to convert.
            int tasmuutettutunti = Convert.ToInt32(aika.Substring(0, 2));
            int tasmuutettuminuutti = Convert.ToInt32(aika.Substring(3, 2));

            // The arguments are days, hours, minutes and seconds, so the slot runs from
            // nakokulmaGDA to nakokulmaGDA plus kesto, measured from midnight.
            TimeSpan nakokulmaGDA = new TimeSpan(0, tasmuutettutunti, tasmuutettuminuutti, 0);
            TimeSpan nakokulmaGDAKesto = nakokulmaGDA.Add(kesto);
            TimeSpan tempC, tempD;

            // Reduces the booking to the part that falls on one day, [tempC, tempD]. For a booking
            // that starts and ends on the same date, only the times of day are compared and paiva
            // is not checked.
            if (this.Aika_alkaa.Date == this.Aika_paattyy.Date)
            { // varaus alkaa ja p‰‰ttyy samana p‰iv‰n‰
                tempC = this.Aika_alkaa.TimeOfDay;
                tempD = this.Aika_paattyy.TimeOfDay;
            }
            else if (this.Aika_alkaa.Date == paiva.Date)
            {
                tempC = this.Aika_alkaa.TimeOfDay;
                // The booking starts on this day and runs past it, so its part of the day extends
                // to 24:00.
                tempD = new TimeSpan(1, 0, 0, 0);
            }
            else if (this.Aika_paattyy.Date == paiva.Date)
            {
                tempC = new TimeSpan(0, 0, 0, 0);
                tempD = this.Aika_paattyy.TimeOfDay;
            }
            else
            {
                // The booking starts before and ends after this day, so it covers all of it, from
                // 00:00 to 24:00.
                tempC = new TimeSpan(0, 0, 0, 0);
                tempD = new TimeSpan(1, 0, 0, 0);
            }

            // The slot must lie entirely inside the booking's span. For a booking from 10:00 to
            // 11:00, aika "10:15" with 15 minutes gives 10:15–10:30, which is inside, so the
            // result is true. "10:50" gives 10:50–11:05, which passes 11:00, so the result is
            // false.
            if (tempC <= nakokulmaGDA && tempD >= nakokulmaGDAKesto)
                return true;

            return false;
        }

        /// <summary>
        /// Counts how many steps of kesto, starting from Aika_alkaa, begin before Aika_paattyy, so
        /// a partly covered last cell still counts. For 10:00–10:40 with 15 minutes, the steps
        /// start at 10:00, 10:15 and 10:30, giving 3. An end at or before the start gives 0.
        /// </summary>
        public int laskeSolujenMaara(TimeSpan kesto)
        {
            int lkm = 0;

            DateTime i = Aika_alkaa;

            for (; i.CompareTo(Aika_paattyy) < 0; i = i.Add(kesto))
            {
                lkm++;
            }

            return lkm;
        }

        public override int annaId()
        {
            return varaus_id;
        }

        public override void asetaId(int uusiId)
        {
            varaus_id = uusiId;
        }

        public override String annaIdSarakkeenNimi()
        {
            return "Varaus_id";
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        /// <summary>
        /// Assigns the field directly, unlike the Aikatunniste property, whose setter goes through
        /// AppHelpers.NullSafeSetter.
        /// </summary>
        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// Replaces a matching lokaaliId with nettiId only in the fields that reference
        /// riippuvuusTyyppi. Fields holding other ids are left alone, and a type not listed here
        /// changes nothing.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                // The customer and payer checks are independent, so when both hold lokaaliId, both
                // are replaced.
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }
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
            else if (riippuvuusTyyppi == typeof(Varaus))
            {
                // A booking's own type is a dependency because Toistuva_id refers to another
                // booking's id.
                if (this.Toistuva_id == lokaaliId)
                {
                    this.Toistuva_id = nettiId;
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
        }

        /// <summary>
        /// Lists the same five types that paivitaRiippuvuus handles. A new list is built on each
        /// call, so callers may modify it.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Tyontekija));
            riippuvuudet.Add(typeof(Asiakas));
            riippuvuudet.Add(typeof(Toimipiste));
            riippuvuudet.Add(typeof(Varaus));
            riippuvuudet.Add(typeof(Palvelu));
            return riippuvuudet;
        }

        /// <summary>
        /// Any reference of -2 or lower among these five ids makes the booking not synchronisable,
        /// while -1 and 0 still pass. Toistuva_id and Varaus_id are not checked.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            return (this.Tyontekija_id > -2 &&
                this.Asiakas_id > -2 &&
                this.Toimipiste_id > -2 &&
                this.Palvelu_id > -2 &&
                this.Maksaja_id > -2);
        }

        /// <summary>
        /// Only customer dependencies produce filters; every other type returns null. Both strings
        /// match either the customer or the payer column, and the second prefixes the columns with
        /// "olio.". For id 7, the first reads "Asiakas_id = 7 OR Maksaja_id = 7".
        /// </summary>
        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                string[] wherelauseet = new string[2];

                wherelauseet[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                wherelauseet[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;

                return wherelauseet;
            }

            return null;
        }

        /// <summary>
        /// Every property from here on routes its value through AppHelpers.NullSafeSetter before
        /// storing it. lueDataRow and the copy constructor use these setters, while asetaId and
        /// asetaAikatunniste write their fields directly.
        /// </summary>
        public int Varaus_id
        {
            set { varaus_id = AppHelpers.NullSafeSetter(value); }
            get { return varaus_id; }
        }

        public int Tyontekija_id
        {
            set { tyontekija_id = AppHelpers.NullSafeSetter(value); }
            get { return tyontekija_id; }
        }

        public int Asiakas_id
        {
            set { asiakas_id = AppHelpers.NullSafeSetter(value); }
            get { return asiakas_id; }
        }

        public int Toimipiste_id
        {
            set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
            get { return toimipiste_id; }
        }

        public int Maksaja_id
        {
            set { maksaja_id = AppHelpers.NullSafeSetter(value); }
            get { return maksaja_id; }
        }

        public DateTime Aika_alkaa
        {
            set { aika_alkaa = AppHelpers.NullSafeSetter(value); }
            get { return aika_alkaa; }
        }

        public DateTime Aika_paattyy
        {
            set { aika_paattyy = AppHelpers.NullSafeSetter(value); }
            get { return aika_paattyy; }
        }

        public int Poistettu
        {
            set { poistettu = AppHelpers.NullSafeSetter(value); }
            get { return poistettu; }
        }

        public DateTime Aikatunniste
        {
            set { aikatunniste = AppHelpers.NullSafeSetter(value); }
            get { return aikatunniste; }
        }

        public int Eisaapunut
        {
            set { eisaapunut = AppHelpers.NullSafeSetter(value); }
            get { return eisaapunut; }
        }

        public int Tauko
        {
            set { tauko = AppHelpers.NullSafeSetter(value); }
            get { return tauko; }
        }

        public int Palvelu_id
        {
            set { palvelu_id = AppHelpers.NullSafeSetter(value); }
            get { return palvelu_id; }
        }

        public int Muistutus
        {
            set { muistutus = AppHelpers.NullSafeSetter(value); }
            get { return muistutus; }
        }

        public string Ip
        {
            set { IP = AppHelpers.NullSafeSetter(value); }
            get { return IP; }
        }

        public string Teksti1
        {
            set { teksti1 = AppHelpers.NullSafeSetter(value); }
            get { return teksti1; }
        }

        public string Teksti2
        {
            set { teksti2 = AppHelpers.NullSafeSetter(value); }
            get { return teksti2; }
        }
        public string Teksti3
        {
            set { teksti3 = AppHelpers.NullSafeSetter(value); }
            get { return teksti3; }
        }
        public string Teksti4
        {
            set { teksti4 = AppHelpers.NullSafeSetter(value); }
            get { return teksti4; }
        }
        public string Teksti5
        {
            set { teksti5 = AppHelpers.NullSafeSetter(value); }
            get { return teksti5; }
        }
        public string Teksti6
        {
            set { teksti6 = AppHelpers.NullSafeSetter(value); }
            get { return teksti6; }
        }
        public string Teksti7
        {
            set { teksti7 = AppHelpers.NullSafeSetter(value); }
            get { return teksti7; }
        }
        public string Teksti8
        {
            set { teksti8 = AppHelpers.NullSafeSetter(value); }
            get { return teksti8; }
        }

        public string Isoteksti1
        {
            set { isoteksti1 = AppHelpers.NullSafeSetter(value); }
            get { return isoteksti1; }
        }

        public string Isoteksti2
        {
            set { isoteksti2 = AppHelpers.NullSafeSetter(value); }
            get { return isoteksti2; }
        }

        public int Luku1
        {
            set { luku1 = AppHelpers.NullSafeSetter(value); }
            get { return luku1; }
        }

        public int Luku2
        {
            set { luku2 = AppHelpers.NullSafeSetter(value); }
            get { return luku2; }
        }

        public int Luku3
        {
            set { luku3 = AppHelpers.NullSafeSetter(value); }
            get { return luku3; }
        }

        public DateTime Paiva1
        {
            set { paiva1 = AppHelpers.NullSafeSetter(value); }
            get { return paiva1; }
        }

        public DateTime Paiva2
        {
            set { paiva2 = AppHelpers.NullSafeSetter(value); }
            get { return paiva2; }
        }

        public int Toistuva_id
        {
            set { toistuva_id = AppHelpers.NullSafeSetter(value); }
            get { return toistuva_id; }
        }

        public int Toistuva_jakso
        {
            set { toistuva_jakso = AppHelpers.NullSafeSetter(value); }
            get { return toistuva_jakso; }
        }

        public int Toistuva_vali
        {
            set { toistuva_vali = AppHelpers.NullSafeSetter(value); }
            get { return toistuva_vali; }
        }

        /// <summary>
        /// Treats Luku2 as a set of bit flags indexed by tunniste. For Luku2 = 10 (binary 1010),
        /// tunniste 3 tests mask 8 and returns true, and tunniste 2 tests mask 4 and returns false.
        /// C# uses only the low five bits of the shift count, so tunniste 32 acts as 0.
        /// </summary>
        public Boolean VapaaValintainen(int tunniste)
        {
            return ((Luku2 & (1 << tunniste)) != 0);            
        }

        /// <summary>
        /// Sets or clears one bit of Luku2 and leaves the others unchanged. For Luku2 = 10, setting
        /// tunniste 0 gives 11, and clearing tunniste 1 gives 10 &amp; ~2 = 8. The change is stored
        /// through the Luku2 property setter.
        /// </summary>
        public void AsetaVapaaValintainen(int tunniste, Boolean arvo)
        {
            if (arvo)
            {
                Luku2 |= (1 << tunniste);
            }
            else
            {
                Luku2 &= ~(1 << tunniste);
            }
        }
    }
}
