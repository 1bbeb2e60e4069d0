/*
 * Holds one customer record and turns it into text. It reads and writes the record as a DataRow,
 * validates the name and birth-year input, and formats the name for lists. It keeps the combined
 * address and its separate parts in step, supplies dependency data and filter strings used when
 * ids are remapped, and finds unpaid invoices. It also prints the customer's upcoming
 * reservations: TulostaVaraukset fills the shared print fields and resets the counters, and then
 * printDoc_PrintPage reads those fields once per printed page. The printing state lives in
 * instance fields, so the two print methods must run in that order on the same object.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using log4net;
using Utils.MessageBoxExLib;

namespace asiakashallinta {

    /// <summary>
    /// Implements the Tietotyyppi overrides for row conversion, id and timestamp access, and
    /// dependency remapping. The many generic text, number and date fields map one to one onto
    /// same-named columns in lueDataRow and annaDataRow.
    /// </summary>
    public class Asiakas : Tietotyyppi {

        private static ILog log = LogManager.GetLogger(typeof(Asiakas));

        public enum Sukupuolet { EiValittu, Mies, Nainen };

        // Poistettu values: 2 is an unconfirmed (passive) customer, e.g. from a web booking.
        public enum PoistoTilat { Aktiivinen = 0, Poistettu = 1, Passiivinen = 2 };

        /// <summary>
        /// By the code in annaSukupuoli, validoi, paivitaRiippuvuus and Sukupuoli, tyyppi 3 selects
        /// special validation and gender wording, luku2 holds an Asiakasryhma id, and luku5 holds
        /// the Sukupuolet value.
        /// </summary>
        private int asiakas_id;
        private int tyontekija_id;
        private int omistaja_id;
        private int tyyppi;
        private string etunimi = "";
        private string sukunimi = "";
        private string osoite = "";
        private string lahiosoite = "";
        private string postinumero = "";
        private string postipaikka = "";
        private string puhelinnumero = "";
        private int syntymavuosi;
        /// <summary>
        /// Compared against 1 and 2 in ToString and tulostaNimi to choose round or square brackets,
        /// matching the PoistoTilat numbers.
        /// </summary>
        private int poistettu;
        private DateTime aikatunniste;
        private string sahkoposti = "";
        private string teksti1;
        private string teksti2;
        private string teksti3;
        private string teksti4;
        private string teksti5;
        /// <summary>
        /// Only teksti6 and teksti7 start as empty strings among the text fields, so ToString and
        /// validoi null-check teksti6 before reading its length.
        /// </summary>
        private string teksti6 = "";
        private string teksti7 = "";
        private string teksti8;
        private string teksti9;
        private string teksti10;
        private string teksti11;
        private string teksti12;
        private string isoteksti1;
        private string isoteksti2;
        private string isoteksti3;
        private int luku1;
        private int luku2;
        private int luku3;
        private int luku4;
        private int luku5;
        private DateTime paiva1;
        private DateTime paiva2;
        private DateTime paiva3;

        // För att tulostaa varaukset
        List<Varaus> tulostettavat = new List<Varaus>();
        /// <summary>
        /// Page size for the reservation printout; TulostaVaraukset divides by it to get the page
        /// count, and printDoc_PrintPage stops each page after this many entries.
        /// </summary>
        int varauksiaPerSivu = 8;
        /// <summary>
        /// Lookup lists loaded by TulostaVaraukset and scanned by printDoc_PrintPage to resolve
        /// each reservation's branch, service and employee ids.
        /// </summary>
        List<Toimipiste> toimipisteet;
        List<Palvelu> palvelut;
        List<Tyontekija> tekijat;
        /// <summary>
        /// Print cursor: the running total indexes into tulostettavat across pages, the per-page
        /// count bounds each page, and the page fields feed the "n / total" header.
        /// </summary>
        int tulostettujaYhteensa;
        int tulostettujaSivulle;
        int sivujaYhteensa;
        int nykyinenSivu;

        // Ei tietokantaan tallennettava. Näitä tosin ei tarvita itse ohjelman toiminnan kannalta,
        // koska syntymävuosi tallennetaan kokonaislukuna ja validoinnin jälkeen. Näitä tarvitaan
        // dll:ää käytettäessä
        private string syntymavuosi_text;
        /// <summary>
        /// Collects translated error messages separated by "\n"; validoi appends to it and
        /// annaVirheIlmoitus returns it, giving null if nothing has ever been appended.
        /// </summary>
        private string virheet;

        /// <summary>
        /// Also switches ToString to add the two branch-id numbers taken from BookingMenuControl's
        /// invoice lists.
        /// </summary>
        public bool naytaKaynnit; // Kertoo nimenkirjoitusfunktiolle, kirjoitetaanko teksti5:nen kenttä;
        public bool tietojaMuokattu; // Myös dll-käyttö

        /// <summary>
        /// Id -1 is the only value set here; the other ints stay 0 and the dates stay
        /// DateTime.MinValue until they are assigned.
        /// </summary>
        public Asiakas() {
            asiakas_id = -1;
        }

        /// <summary>
        /// Fills every field straight from a database row through lueDataRow.
        /// </summary>
        public Asiakas(DataRow row) {
            lueDataRow(row);
        }

        /// <summary>
        /// Address columns go through the Db* setters rather than Lahiosoite, Postinumero or
        /// Postipaikka, because those setters rebuild osoite from the parts and would overwrite the
        /// stored osoite column with a half-loaded combination.
        /// </summary>
        public override void lueDataRow(DataRow row) {
            Etunimi = row["etunimi"].ToString();
            Sukunimi = row["sukunimi"].ToString();
            DbOsoite = row["osoite"].ToString();
            DbLahiosoite = row["lahiosoite"].ToString();
            DbPostinumero = row["postinumero"].ToString();
            DbPostipaikka = row["postipaikka"].ToString();
            Puhelinnumero = row["puhelinnumero"].ToString();
            // Every numeric and date column is parsed from its string form, so an empty or
            // non-numeric value throws here, and the properties assigned before the failing column
            // keep their new values.
            Syntymavuosi = Convert.ToInt32(row["syntymavuosi"].ToString());
            Asiakas_id = Convert.ToInt32(row["asiakas_id"].ToString());
            Tyontekija_id = Convert.ToInt32(row["tyontekija_id"].ToString());
            Omistaja_id = Convert.ToInt32(row["omistaja_id"].ToString());
            Tyyppi = Convert.ToInt32(row["tyyppi"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"].ToString());
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            Sahkoposti = row["sahkoposti"].ToString();
            Teksti1 = row["teksti1"].ToString();
            Teksti2 = row["teksti2"].ToString();
            Teksti3 = row["teksti3"].ToString();
            Teksti4 = row["teksti4"].ToString();
            Teksti5 = row["teksti5"].ToString();
            Teksti6 = row["teksti6"].ToString();
            Teksti7 = row["teksti7"].ToString();
            Teksti8 = row["teksti8"].ToString();
            Teksti9 = row["teksti9"].ToString();
            Teksti10 = row["teksti10"].ToString();
            Teksti11 = row["teksti11"].ToString();
            Teksti12 = row["teksti12"].ToString();
            Isoteksti1 = row["isoteksti1"].ToString();
            Isoteksti2 = row["isoteksti2"].ToString();
            Isoteksti3 = row["isoteksti3"].ToString();
            Luku1 = Convert.ToInt32(row["luku1"].ToString());
            Luku2 = Convert.ToInt32(row["luku2"].ToString());
            Luku3 = Convert.ToInt32(row["luku3"].ToString());
            Luku4 = Convert.ToInt32(row["luku4"].ToString());
            Luku5 = Convert.ToInt32(row["luku5"].ToString());
            Paiva1 = Convert.ToDateTime(row["paiva1"].ToString());
            Paiva2 = Convert.ToDateTime(row["paiva2"].ToString());
            Paiva3 = Convert.ToDateTime(row["paiva3"].ToString());
        }

        /// <summary>
        /// Builds the row against the table SessionManager gives for this runtime type.
        /// </summary>
        public override DataRow annaDataRow() {
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        /// <summary>
        /// NewRow only creates a row with the table's schema and does not add it, so the caller
        /// decides whether to add it to taulu2. Fields are read directly, so the raw osoite and its
        /// parts are written exactly as stored.
        /// </summary>
        public override DataRow annaDataRow(DataTable taulu2) {
            DataRow uusirivi = taulu2.NewRow();
            uusirivi["etunimi"] = etunimi;
            uusirivi["sukunimi"] = sukunimi;
            uusirivi["osoite"] = osoite;
            uusirivi["lahiosoite"] = lahiosoite;
            uusirivi["postinumero"] = postinumero;
            uusirivi["postipaikka"] = postipaikka;
            uusirivi["puhelinnumero"] = puhelinnumero;
            uusirivi["syntymavuosi"] = syntymavuosi;
            uusirivi["asiakas_id"] = asiakas_id;
            uusirivi["tyontekija_id"] = tyontekija_id;
            uusirivi["omistaja_id"] = omistaja_id;
            uusirivi["tyyppi"] = tyyppi;
            // The "s" sortable format writes yyyy-MM-ddTHH:mm:ss, so fractions of a second are
            // lost when the value is read back through Convert.ToDateTime.
            uusirivi["aikatunniste"] = aikatunniste.ToString("s");
            uusirivi["poistettu"] = poistettu;
            uusirivi["sahkoposti"] = sahkoposti;
            uusirivi["teksti1"] = teksti1;
            uusirivi["teksti2"] = teksti2;
            uusirivi["teksti3"] = teksti3;
            uusirivi["teksti4"] = teksti4;
            uusirivi["teksti5"] = teksti5;
            uusirivi["teksti6"] = teksti6;
            uusirivi["teksti7"] = teksti7;
            uusirivi["teksti8"] = teksti8;
            uusirivi["teksti9"] = teksti9;
            uusirivi["teksti10"] = teksti10;
            uusirivi["teksti11"] = teksti11;
            uusirivi["teksti12"] = teksti12;
            uusirivi["isoteksti1"] = isoteksti1;
            uusirivi["isoteksti2"] = isoteksti2;
            uusirivi["isoteksti3"] = isoteksti3;
            uusirivi["luku1"] = luku1;
            uusirivi["luku2"] = luku2;
            uusirivi["luku3"] = luku3;
            uusirivi["luku4"] = luku4;
            uusirivi["luku5"] = luku5;
            uusirivi["paiva1"] = paiva1.ToString("s");
            uusirivi["paiva2"] = paiva2.ToString("s");
            uusirivi["paiva3"] = paiva3.ToString("s");
            return uusirivi;
        }

        /// <summary>
        /// Returns false if any check failed, and records each failure as a line in virheet. The
        /// birth year is parsed first, so a valid Syntymavuosi_text updates syntymavuosi even when
        /// a name check then fails.
        /// </summary>
        public Boolean validoi() {
            Boolean onkoValid = true;
            try {
                // Muutetaan syntymavuosi
                if (syntymavuosi_text != null && syntymavuosi_text.Trim().Length != 0) {
                    // Blank or null text leaves the earlier syntymavuosi untouched; text such as
                    // "19x5" makes Int32.Parse throw, and the catch below turns that into an error
                    // message instead of a crash.
                    syntymavuosi = Int32.Parse(syntymavuosi_text);
                }
            }
            catch (Exception) {
                virheet += Language.Translate("Asiakas", "virheellinen_syntymavuosi") + "\n";
                onkoValid = false;
            }

            // Validoidaan pakolliset
            if (Teksti6 == null || Teksti6.Length == 0) {
                if (etunimi == null || etunimi.Length == 0) {
                    virheet += Language.Translate("Asiakas", "etunimi_puuttuu") + "\n";
                    onkoValid = false;
                }
                // The surname is optional only when the licensed industry is JUURI and tyyppi is
                // 3. For example, JUURI with tyyppi 1 and an empty surname fails, and JUURI with
                // tyyppi 3 passes.
                if (LicenseForm.Industry != asiakasTyyppi.JUURI || tyyppi != 3) 
                    if (sukunimi == null || sukunimi.Length == 0) {
                        virheet += Language.Translate("Asiakas", "sukunimi_puuttuu") + "\n";
                        onkoValid = false;
                    }
            }
            
            return onkoValid;
        }

        /// <summary>
        /// Gives the accumulated text of validoi, or null when no error was ever recorded.
        /// </summary>
        public string annaVirheIlmoitus() { // Palauttaa virheellisiä arvoja koskevan virheilmoituksen
            return virheet;
        }

        /// <summary>
        /// Builds the list label in stages: an optional Teksti5 prefix for the old view, the name
        /// in NameDisplayMode order, Teksti6, an optional Teksti5 suffix for the new view, the
        /// invoice branch numbers when naytaKaynnit is set, and finally the deletion brackets.
        /// </summary>
        public override string ToString() {
            // Ertuna ja sukunimi
            string nimenKirjoitus = "";
            // Soitettu aiemmin
            if (naytaKaynnit && Teksti5 != null && Teksti5.Length > 0 && AppSettings.ShowHNumber && !AppSettings.UseNewCustomerView) {
                nimenKirjoitus += Teksti5 + ", ";
            }

            // Modes 0 and 1 have fixed orders and every other value uses "Surname, Firstname",
            // unlike tulostaNimi, which produces an empty name for values outside 0–2.
            switch (AppSettings.NameDisplayMode) {
                // Etunimi Sukunimi
                case 0:
                    nimenKirjoitus += etunimi + " " + sukunimi;
                    break;
                // Sukunimi Eeunimi
                case 1:
                    nimenKirjoitus += sukunimi + " " + etunimi;
                    break;
                // Sukunimi, Etunimi
                default:
                    nimenKirjoitus += sukunimi + ", " + etunimi;
                    break;
            }
            // Lisäteksti
            if (teksti6 != null && teksti6.Length > 0) {
                // With no first name or surname, Teksti6 replaces everything built so far,
                // including any Teksti5 prefix. Otherwise it is appended, for example first name
                // E, surname S, mode 0 and Teksti6 X give "E S: X".
                if (etunimi.Length == 0 && sukunimi.Length == 0) {
                    nimenKirjoitus = teksti6;
                }
                else {
                    nimenKirjoitus += ": " + teksti6;
                }
            }
            // Soitettu myöhemmin
            if (naytaKaynnit && Teksti5 != null && Teksti5.Length > 0 && AppSettings.ShowHNumber && AppSettings.UseNewCustomerView) {
                // The two Teksti5 checks differ only in UseNewCustomerView, so at most one of them
                // adds Teksti5, before the name or after it.
                nimenKirjoitus += ", " + Teksti5;
            }
            // Laskujen määrä
            if (naytaKaynnit) {
                // Each number is the Toimipiste_id of the first entry whose Varaus_id equals this
                // customer's id, or 0 when the list is null or has no match.
                int edellinenLaskuTp = 0;
                int seuraavaLaskuTp = 0;
                if (BookingMenuControl.laskuttamattomat != null) {
                    foreach (LaskutettuVaraus laskuttamaton in BookingMenuControl.laskuttamattomat) {
                        if (laskuttamaton.Varaus_id == Asiakas_id) {
                            edellinenLaskuTp = laskuttamaton.Toimipiste_id;
                            break;
                        }
                    }
                }
                if (BookingMenuControl.laskutetaan != null) {
                    foreach (LaskutettuVaraus laskuttamaton in BookingMenuControl.laskutetaan) {
                        if (laskuttamaton.Varaus_id == Asiakas_id) {
                            seuraavaLaskuTp = laskuttamaton.Toimipiste_id;
                            break;
                        }
                    }
                }

                // Example with naytaKaynnit set, poistettu 1, label "E S", a match with branch 4
                // in laskuttamattomat and none in laskutetaan: the result is "(E S) (4, 0)".
                // Poistettu 2 gets square brackets only when ShowDeletedInBrackets is on.
                if (poistettu == 1)
                    return "(" + nimenKirjoitus + ") (" + edellinenLaskuTp + ", " + seuraavaLaskuTp + ")";
                else if (poistettu == 2 && AppSettings.ShowDeletedInBrackets)
                    return "[" + nimenKirjoitus + "] (" + edellinenLaskuTp + ", " + seuraavaLaskuTp + ")";
                else
                    return nimenKirjoitus + " (" + edellinenLaskuTp + ", " + seuraavaLaskuTp + ")";
            }
            // Same bracket rules as above, without the branch numbers.
            if (poistettu == 1)
                return "(" + nimenKirjoitus + ")";
            else if (poistettu == 2 && AppSettings.ShowDeletedInBrackets)
                return "[" + nimenKirjoitus + "]";
            return nimenKirjoitus;
        }

        /// <summary>
        /// Returns the customer's invoices that maksettuKokonaan reports as not fully paid, never a
        /// bool despite the question-style name.
        /// </summary>
        public List<Lasku> onkoMaksamattomiaLaskuja() {
            List<Lasku> maksamattomat = new List<Lasku>();
            try {
                ILaskuDAO laskudao = SessionManager.annaLaskuDAO();
                IMaksusuoritusDAO suoritusdao = SessionManager.annaMaksusuoritusDAO();
                ILaskutapahtumaDAO laskutapahtumadao = SessionManager.annaLaskutapahtumaDAO();

                // Payments and invoice events are loaded once for the whole invoice list, and each
                // invoice then checks itself against these shared lists instead of querying per
                // invoice.
                List<Lasku> laskut = laskudao.haeAsiakkaalla(Asiakas_id);
                List<Maksusuoritus> suoritukset = suoritusdao.haeLaskuilla(laskut);
                List<Laskutapahtuma> tapahtumat = laskutapahtumadao.haeLaskuilla(laskut);

                foreach (Lasku lasku in laskut) {
                    if (!lasku.maksettuKokonaan(suoritukset, tapahtumat)) {
                        maksamattomat.Add(lasku);
                    }
                }

            }
            catch (Exception e) {
                // Any failure is only logged, so the caller gets whatever was added before the
                // exception, often an empty list, and cannot tell this from "all paid".
                log.Error(e.ToString());
            }
            return maksamattomat;
        }

        public override int annaId() {
            return asiakas_id;
        }

        public override void asetaId(int uusiId) {
            this.asiakas_id = uusiId;
        }

        /// <summary>
        /// Capitalized as "Asiakas_id", while the row columns use the lower-case "asiakas_id".
        /// </summary>
        public override string annaIdSarakkeenNimi() {
            return "Asiakas_id";
        }

        public override DateTime annaAikatunniste() {
            return aikatunniste;
        }

        public override int annaPoistettu() {
            return poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste) {
            this.aikatunniste = uusiAikatunniste;
        }

        // Riippuvuudet synkronointia varten
        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId) {
            // Replaces a local id with its network id after synchronization: the employee
            // reference, the customer group stored in Luku2, or the owner customer. At most one
            // field changes per call, checked in that order.
            if (tyyppi == typeof(Tyontekija) && Tyontekija_id == lokaaliId)
                Tyontekija_id = nettiId;
            else if (tyyppi == typeof(Asiakasryhma) && Luku2 == lokaaliId)
                Luku2 = nettiId;
            else if (tyyppi == typeof(Asiakas) && Omistaja_id == lokaaliId)
                Omistaja_id = nettiId;
        }

        public override List<Type> annaRiippuvuudet() {
            List<Type> r = new List<Type>();
            r.Add(typeof(Tyontekija));
            r.Add(typeof(Asiakasryhma));
            r.Add(typeof(Asiakas));
            return r;
        }

        public override Boolean onkoSynkronoitavissa() {
            // All three references must be above -2; -1 passes, and -2 or lower on any reference
            // blocks synchronization.
            return (Tyontekija_id > -2 && Luku2 > -2 && Omistaja_id > -2);
        }

        /// <summary>
        /// For an Asiakas dependency, returns two filters on the owner id, a bare one and one
        /// prefixed with "olio."; for any other type it returns null, which the caller must handle.
        /// </summary>
        public override String[] annaRiippuvuudellaWhere(Type tyyppi, int id) {
            if (tyyppi == typeof(Asiakas)) {
                string[] palautettava = new string[2];
                palautettava[0] = "Omistaja_id = " + id;
                palautettava[1] = "olio.Omistaja_id = " + id;
                return palautettava;
            }

            return null;
        }

        public override String[] annaRiippuvuudellaWhere(Type tyyppi, List<int> lista) {
            if (tyyppi == typeof(Asiakas)) {
                string[] palautettava = new string[2];
                // The ids are joined with commas by AppHelpers.numerotlistaksi into an IN list;
                // the same text is built twice, once bare and once "olio."-prefixed.
                palautettava[0] = "Omistaja_id IN (" + AppHelpers.numerotlistaksi(lista, ",") + ")";
                palautettava[1] = "olio.Omistaja_id IN (" + AppHelpers.numerotlistaksi(lista, ",") + ")";
                return palautettava;
            }

            return null;
        }

        // Hakee Haekeasiakas listasta asiakkaan
        public static Asiakas haeAsiakas(int id, List<Asiakas> lista) {
            // Linear scan that returns the first customer with a matching id, or null; a null list
            // throws.
            foreach (Asiakas asiakas in lista) {
                if (asiakas.Asiakas_id == id) {
                    return asiakas;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads one customer through CustomerDao2 by id.
        /// </summary>
        public static Asiakas haeLokaalista(int id) {
            Asiakas a;
            try {
                CustomerDao2 ada = new CustomerDao2();
                a = ada.annaIdlla(id);
            }
            catch (Exception) {
                // Any exception from creating the DAO or from the lookup is swallowed and reported
                // as null, just like a customer that does not exist.
                a = null;
            }
          
            return a;
        }

        #region Parametriton osoite
        /// <summary>
        /// When any of the split parts is non-empty, the text is built from the parts, for example
        /// "Katu 1", "12345", "" gives "Katu 1, 12345 ". Only when all three are empty does the
        /// single osoite column come back unchanged.
        /// </summary>
        public string KokoOsoite {
            get {
                // The same "any part non-empty" test is repeated in the three part getters below,
                // so all four properties agree on which source is in use.
                if ((lahiosoite != null && lahiosoite.Length > 0) || (postinumero != null && postinumero.Length > 0) || (postipaikka != null && postipaikka.Length > 0)) {
                    return lahiosoite + ", " + postinumero + " " + postipaikka;
                }
                return osoite;
            }
        }

        /// <summary>
        /// Each part getter returns its stored part when any part is set. Otherwise it asks
        /// AppHelpers to extract the part from the combined osoite, which supports records that
        /// only have the combined field.
        /// </summary>
        public string Lahiosoite {
            get {
                if ((lahiosoite != null && lahiosoite.Length > 0) || (postinumero != null && postinumero.Length > 0) || (postipaikka != null && postipaikka.Length > 0)) {
                    return lahiosoite;
                }
                return AppHelpers.annaOsoitteenLahiosoite(osoite);
            }
            // The three part setters store the new part and then rebuild osoite from all three
            // parts, so DbOsoite always matches the last edit. For example, Lahiosoite "Katu 1"
            // with an empty postcode and place gives osoite "Katu 1" with no trailing comma.
            set {
                lahiosoite = AppHelpers.NullSafeSetter(value);
                osoite = lahiosoite; // pakko koska tulee muuten ongelmia
                // This reads postinumero.Length and postipaikka.Length directly, so it relies on
                // these fields holding strings, as they do from their "" initializers or from
                // earlier setter calls.
                if (postinumero.Length > 0 || postipaikka.Length > 0) {
                    osoite += ", " + postinumero + " " + postipaikka;
                }
            }
        }

        public string Postinumero {
            get {
                if ((lahiosoite != null && lahiosoite.Length > 0) || (postinumero != null && postinumero.Length > 0) || (postipaikka != null && postipaikka.Length > 0)) {
                    return postinumero;
                }
                return AppHelpers.annaOsoitteenPostinumero(osoite);
            }
            set {
                postinumero = AppHelpers.NullSafeSetter(value);
                osoite = lahiosoite; // pakko koska tulee muuten ongelmia
                if (postinumero.Length > 0 || postipaikka.Length > 0) {
                    osoite += ", " + postinumero + " " + postipaikka;
                }
            }
        }

        public string Postipaikka {
            get {
                if ((lahiosoite != null && lahiosoite.Length > 0) || (postinumero != null && postinumero.Length > 0) || (postipaikka != null && postipaikka.Length > 0)) {
                    return postipaikka;
                }
                return AppHelpers.annaOsoitteenPostipaikka(osoite);
            }
            set {
                postipaikka = AppHelpers.NullSafeSetter(value);
                osoite = lahiosoite; // pakko koska tulee muuten ongelmia
                if (postinumero.Length > 0 || postipaikka.Length > 0) {
                    osoite += ", " + postinumero + " " + postipaikka;
                }
            }
        }
        #endregion

        #region Parametrilliset osoite
        /// <summary>
        /// The Db* properties read and write the stored columns without rebuilding anything;
        /// lueDataRow uses them so that loading keeps the saved combination exactly.
        /// </summary>
        public string DbOsoite {
            get {
                return osoite;
            }
            set {
                osoite = AppHelpers.NullSafeSetter(value);
            }
        }

        public string DbLahiosoite {
            get {
                return lahiosoite;
            }
            set {
                lahiosoite = AppHelpers.NullSafeSetter(value);
            }
        }

        public string DbPostinumero {
            get {
                return postinumero;
            }
            set {
                postinumero = AppHelpers.NullSafeSetter(value);
            }
        }

        public string DbPostipaikka {
            get {
                return postipaikka;
            }
            set {
                postipaikka = AppHelpers.NullSafeSetter(value);
            }
        }
        #endregion

        public int Asiakasnumero {
            get {
                // The sign is dropped, so a new customer with id -1 shows number 1. Math.Abs
                // throws OverflowException for int.MinValue.
                return Math.Abs(asiakas_id);
            }
        }

        public int Asiakas_id {
            get {
                return this.asiakas_id;
            }
            set {
                this.asiakas_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Tyontekija_id {
            get {
                return this.tyontekija_id;
            }
            set {
                this.tyontekija_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Omistaja_id {
            get {
                return omistaja_id;
            }
            set {
                omistaja_id = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Tyyppi {
            get {
                return tyyppi;
            }
            set {
                tyyppi = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Etunimi {
            get {
                return this.etunimi;
            }
            set {
                this.etunimi = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Sukunimi {
            get {
                return this.sukunimi;
            }
            set {
                this.sukunimi = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Sahkoposti {
            get {
                return this.sahkoposti;
            }
            set { this.sahkoposti = AppHelpers.NullSafeSetter(value); }
        }

        public string Puhelinnumero {
            get {
                return this.puhelinnumero;
            }
            set {
                this.puhelinnumero = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Syntymavuosi {
            get {
                return this.syntymavuosi;
            }
            set {
                this.syntymavuosi = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Poistettu {
            get {
                return this.poistettu;
            }
            set {
                this.poistettu = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Aikatunniste {
            get {
                return this.aikatunniste;
            }
            set {
                this.aikatunniste = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Syntymavuosi_text {
            get {
                return syntymavuosi_text;
            }
            set {
                syntymavuosi_text = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti1 {
            get {
                return teksti1;
            }
            set {
                teksti1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti2 {
            get {
                return teksti2;
            }
            set {
                teksti2 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti3 {
            get {
                return teksti3;
            }
            set {
                teksti3 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti4 {
            get {
                return teksti4;
            }
            set {
                teksti4 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti5 {
            get {
                return teksti5;
            }
            set {
                teksti5 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti6 {
            get {
                return teksti6;
            }
            set {
                teksti6 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti7 {
            get {
                return teksti7;
            }
            set {
                teksti7 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti8 {
            get {
                return teksti8;
            }
            set {
                teksti8 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti9 {
            get {
                return teksti9;
            }
            set {
                teksti9 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti10 {
            get {
                return teksti10;
            }
            set {
                teksti10 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti11 {
            get {
                return teksti11;
            }
            set {
                teksti11 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Teksti12 {
            get {
                return teksti12;
            }
            set {
                teksti12 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Isoteksti1 {
            get {
                return isoteksti1;
            }
            set {
                isoteksti1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Isoteksti2 {
            get {
                return isoteksti2;
            }
            set {
                isoteksti2 = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Isoteksti3 {
            get {
                return isoteksti3;
            }
            set {
                isoteksti3 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku1 {
            get {
                return luku1;
            }
            set {
                luku1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku2 {
            get {
                return luku2;
            }
            set {
                luku2 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku3 {
            get {
                return luku3;
            }
            set {
                luku3 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku4 {
            get {
                return luku4;
            }
            set {
                luku4 = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Luku5 {
            get {
                return luku5;
            }
            set {
                luku5 = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Paiva1 {
            get {
                return paiva1;
            }
            set {
                paiva1 = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Paiva2 {
            get {
                return paiva2;
            }
            set {
                paiva2 = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Paiva3 {
            get {
                return paiva3;
            }
            set {
                paiva3 = AppHelpers.NullSafeSetter(value);
            }
        }

        /// <summary>
        /// Builds a translation key from tyyppi, luku1 and luku5. For example, tyyppi 3 with luku1
        /// 0 and luku5 2 looks up "sukupuoli_2_tyyppi_3", tyyppi 3 with luku1 5 looks up
        /// "luku1_sukupuoli_2", and any other type looks up "sukupuoli_2".
        /// </summary>
        public string annaSukupuoli() {
            if (tyyppi == 3) {
                if (luku1 == 0)
                    return Language.Translate("Asiakas", "sukupuoli_" + luku5 + "_tyyppi_3");
                else
                    return Language.Translate("Asiakas", "luku1_sukupuoli_" + luku5);
            }
            else {
                return Language.Translate("Asiakas", "sukupuoli_" + luku5);
            }
        }

        /// <summary>
        /// Enum view of Luku5, so setting either changes the other; a stored number outside 0–2
        /// comes back as an unnamed Sukupuolet value rather than an error.
        /// </summary>
        public Sukupuolet Sukupuoli {
            get {
                return (Sukupuolet)Luku5;
            }
            set {
                Luku5 = (int)value;
            }
        }

        #region Tulostaminen
        //Tulostamista varten
       public void TulostaVaraukset() {
            // Clearing first keeps reservations from an earlier print out of this one, because the
            // list is an instance field that printDoc_PrintPage reads.
            try {
                tulostettavat.Clear();
                IVarausDAO vdao = SessionManager.GetVarausDAO();

                // Tulostaminen käyttää tulostettavat listaa jossa määritellään varaukset jotka halutaan tulostaa
                List<Varaus> kaikki;
                String[] s = {""};
                // Searches with a single empty word over the next year starting from now, then
                // keeps only this customer's reservations whose Poistettu is not 1, so value 2 is
                // still printed.
                kaikki = vdao.haeSanalla(s, DateTime.Now, DateTime.Now.AddYears(1), false, false, null);
                foreach (Varaus v in kaikki) {
                    if (v.Poistettu != 1 && v.Asiakas_id == Asiakas_id) {
                        tulostettavat.Add(v);
                    }
                }

                // Listat toimipisteille, palveluille ja työntekijöille
                BranchDao2 tpdao = SessionManager.GetBranchDao();
                IServiceDao pdao = SessionManager.annaPalveluDAO();
                ITyontekijaDAO tdao = SessionManager.annaTyontekijaDAO();

                // The three lookup lists are replaced on every call and must be loaded before
                // printing starts, because printDoc_PrintPage scans them for each reservation.
                toimipisteet = tpdao.annaKaikki();
                palvelut = pdao.annaKaikki();
                tekijat = tdao.annaKaikki();
            }
            catch (Exception e) {
                // Any load failure is logged and shown in an ErrorDialog, and the method returns
                // before any print dialog appears.
                log.Error(e.ToString());
                ErrorDialog virhe = new ErrorDialog(e);
                virhe.ShowDialog();
                return;
            }

            // Jos tulostettavia varauksia ei ole, kerrotaan siitä
            if (tulostettavat.Count == 0) {
                // With no matching reservations the user gets a message instead of an empty
                // printout.
                MessageBoxEx tulos = SessionManager.CreateMessageBox();
                tulos.Caption = Language.Translate("Asiakas", "ei_varauksia_otsikko");
                tulos.Text = Language.Translate("Asiakas", "ei_varauksia");
                tulos.Show();
                return;
            }

            // A new PrintDocument is created on each call and printDoc_PrintPage is attached to
            // it, so the handler fires once per page while Print runs.
            PrintDocument printDoc = new PrintDocument();
            printDoc.PrintPage += printDoc_PrintPage;
            printDoc.DocumentName = "Varaukset";

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = printDoc;
            if (printDialog.ShowDialog() == DialogResult.OK) {
                // The counters must be reset right before Print, since the page handler continues
                // from tulostettujaYhteensa and numbers pages from nykyinenSivu. If they are not
                // reset, a second printout would start past the end of the list.
                tulostettujaYhteensa = 0;
                nykyinenSivu = 1;
                // Example: 17 reservations with 8 per page give Ceiling(2.125) = 3 pages, shown as
                // "1 / 3" up to "3 / 3".
                sivujaYhteensa = (int)Math.Ceiling((float)tulostettavat.Count / (float)varauksiaPerSivu);
                printDoc.Print();
            }
        }

        //Tulostamista varten
        public void printDoc_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            // Draws the header and up to varauksiaPerSivu reservations, continuing from
            // tulostettujaYhteensa. It sets HasMorePages so the print system keeps calling it
            // until every reservation in tulostettavat has been drawn.
            Graphics g = e.Graphics;
            // x is the vertical position in page units. Each reservation uses six rows of 20, so
            // eight entries starting at 80 end at 80 + 8 × 120 = 1040.
            int x = 80;
            int rivinkorkeus = 20;
            Font otsikkofontti = new Font("Arial", 8, FontStyle.Bold);
            Font fontti = new Font("Arial", 12);
            Font fontti2 = new Font("Arial", 12);
            Pen penni = new Pen(Color.Black);
            penni.Width = 1;

            g.DrawString(String.Format(Language.Translate("Hakulomake", "tulostus_otsikko"), "CRM Reservations", LicenseForm.VuosiVersio), otsikkofontti, Brushes.Black, 20, 20);
            // The page number is drawn before nykyinenSivu is incremented, so the first call shows
            // page 1.
            g.DrawString(Language.Translate("Hakulomake", "tulostus_sivu") + nykyinenSivu + " / " + sivujaYhteensa, otsikkofontti, Brushes.Black, e.PageBounds.Width - 80, 20);
            g.DrawLine(penni, 10, 40, e.PageBounds.Width - 10, 40);
            nykyinenSivu++;
            tulostettujaSivulle = 0;
            // Stops at the page limit or at the end of the list, whichever comes first; the last
            // page may hold fewer entries.
            while (tulostettujaYhteensa < tulostettavat.Count && tulostettujaSivulle < varauksiaPerSivu) {
                Varaus v = tulostettavat[tulostettujaYhteensa];

                // These stay null when no id matches, and the matching row is then drawn with its
                // label only and an empty value.
                Palvelu p = null;
                Toimipiste t = null;
                Tyontekija ty = null;

                // Haetaan oliot listoista
                foreach (Palvelu pp in palvelut) {
                    if (pp.Palvelu_id == v.Palvelu_id) {
                        p = pp;
                        break;
                    }
                }
                foreach (Toimipiste tp in toimipisteet) {
                    if (tp.Toimipiste_id == v.Toimipiste_id) {
                        t = tp;
                        break;
                    }
                }
                foreach (Tyontekija tty in tekijat) {
                    if (tty.Tyontekija_id == v.Tyontekija_id) {
                        ty = tty;
                        break;
                    }
                }

                // Päivä
                String aika;
                // A same-day reservation shows the date once with both times, such as "ma
                // 03.02.2025 10:00 - 11:30"; a multi-day one repeats the full date and time for
                // the end. The weekday text follows the current culture.
                if (v.Aika_alkaa.Date == v.Aika_paattyy.Date)
                    aika = v.Aika_alkaa.ToString("ddd dd.MM.yyyy HH:mm") + " - " + v.Aika_paattyy.ToString("HH:mm");
                else
                    aika = v.Aika_alkaa.ToString("ddd dd.MM.yyyy HH:mm") + " - " + v.Aika_paattyy.ToString("ddd dd.MM.yyyy HH:mm");

                g.DrawString(Language.Translate("Hakulomake", "tulostus_paiva"), fontti, Brushes.Black, 40, x);
                g.DrawString(aika, fontti2, Brushes.Black, 200, x);
                x += rivinkorkeus;

                // Asiakas
                g.DrawString(Language.Translate("Hakulomake", "tulostus_asiakas"), fontti, Brushes.Black, 40, x);
                // Uses this customer's ToString, so naytaKaynnit, Teksti5, Teksti6 and the
                // deletion state shape the printed name.
                g.DrawString(ToString(), fontti2, Brushes.Black, 200, x);
                x += rivinkorkeus;

                // Työntekijä
                g.DrawString(Language.Translate("Hakulomake", "tulostus_tyontekija"), fontti, Brushes.Black, 40, x);
                if (ty != null) {
                    g.DrawString(ty.ToString(), fontti2, Brushes.Black, 200, x);
                }
                x += rivinkorkeus;

                // Toimipiste
                g.DrawString(Language.Translate("Hakulomake", "tulostus_toimipiste"), fontti, Brushes.Black, 40, x);
                if (t != null) {
                    g.DrawString(t.ToString() + ", " + t.Osoite, fontti2, Brushes.Black, 200, x);
                }
                x += rivinkorkeus;

                // Palvelu
                g.DrawString(Language.Translate("Hakulomake", "tulostus_palvelu"), fontti, Brushes.Black, 40, x);
                if (p != null) {
                    g.DrawString(p.ToString(), fontti2, Brushes.Black, 200, x);
                }
                x += rivinkorkeus;

                // The extra step leaves one blank row between reservations.
                x += rivinkorkeus; // Tyhjä rivi
                tulostettujaYhteensa++;
                tulostettujaSivulle++;
            }
            // HasMorePages stays true while any reservation is left unprinted, which makes the
            // print system call this handler again for the next page.
            if (tulostettujaYhteensa == tulostettavat.Count) {
                e.HasMorePages = false;
            } else {
                e.HasMorePages = true;
            }
        }
        #endregion

        // Nimenkirjoitus
        public String tulostaNimi() {
            // Plainer than ToString: only the name order and deletion brackets, with no Teksti5,
            // Teksti6 or branch numbers, and square brackets controlled by
            // ShowDeletedBracketsWeekView instead of ShowDeletedInBrackets.
            String nimenKirjoitus = "";
            // A NameDisplayMode outside 0–2 matches no case and leaves the name empty, so a
            // deleted customer then prints as "()".
            switch (AppSettings.NameDisplayMode) {
                // Etunimi Sukunimi
                case 0:
                    nimenKirjoitus = Etunimi + " " + Sukunimi;
                    break;
                // Sukunimi Etunimi
                case 1:
                    nimenKirjoitus = Sukunimi + " " + Etunimi;
                    break;
                // Sukunimi, Etunimi
                case 2:
                    nimenKirjoitus = Sukunimi + ", " + Etunimi;
                    break;
            }
            // Example: mode 2 with first name E, surname S and Poistettu 1 gives "(S, E)";
            // Poistettu 2 gives "[S, E]" only when the week-view setting is on, and otherwise "S,
            // E".
            if (Poistettu == 1)
                return "(" + nimenKirjoitus + ")";
            else if (Poistettu == 2 && AppSettings.ShowDeletedBracketsWeekView)
                return "[" + nimenKirjoitus + "]";
            return nimenKirjoitus;
        }
    }
}
