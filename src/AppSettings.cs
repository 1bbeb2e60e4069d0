/*
 * Holds the program's settings as private static fields with built-in defaults and public static
 * properties, and moves them to and from one encrypted XML settings file. LoadSettings reads the
 * file named by asiakashallinta.Tiedostojarjestelma.Asetukset into a DataSet and copies each
 * column of its first row over the matching field; a column the file lacks leaves that field's
 * current value in place. SaveSettings works the other way: teeAsetusTaulu builds a one-row table
 * from the current fields, and CryptoXML.XMLEncryptor writes it. The column names are the contract
 * between the two methods, so a setting must be written and read under the same name and a
 * compatible type. Colors are stored as ARGB integers, fonts as TypeConverter strings, and the
 * bottom-bar button list as one comma-joined string. A failed write, or a read that returns no
 * DataSet, ends the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using Utils;
using Utils.MessageBoxExLib;

using log4net;

/// <summary>
/// All settings live in static fields that the whole process shares. A value set through any
/// property is visible to every caller at once, and it is what the next SaveSettings writes;
/// nothing reaches disk before that call. Static field initializers run in declaration order the
/// first time the class is used. This matters for the one initializer below that reads another
/// class.
/// </summary>
public static class AppSettings
{
    /// <summary>
    /// Records the full exception text when SaveSettings fails and a fixed message when
    /// LoadSettings gets no DataSet back; nothing else in this class logs.
    /// </summary>
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AppSettings));

    /// <summary>
    /// Database connection parts that BuildConnectionString combines. They start empty, so a
    /// connection string built before LoadSettings or the DbServer, DbName, DbUser and DbPassword
    /// setters have run has empty Server, Initial Catalog, User ID and Password values. They are
    /// saved under the column names serveri, kanta, tunnus and salasana.
    /// </summary>
    private static string serveri = "";
    private static string kanta = "";
    private static string tunnus = "";
    private static string salasana = "";
    /// <summary>
    /// Exposed as AdminUser and AdminPassword and saved under k_tunnus and k_salasana. A settings
    /// file that has those columns replaces the initializer value on load.
    /// </summary>
    private static string k_tunnus = "brivavik";
    private static string k_salasana = "ADMIN_PASSWORD_PLACEHOLDER";
    /// <summary>
    /// Integer settings like this one are stored in Int32 columns and read back with
    /// Convert.ToInt32. This class puts no range on them, so any caller that uses one as a size,
    /// delay, order or index must cope with whatever value the file holds.
    /// </summary>
    private static int suojaustaso = 0;
    private static int varausyksikko = 15;
    private static bool pikavaraus = true;
    private static bool vaaka = false;
    private static bool viikkonakyma = false;
    /// <summary>
    /// Language index. LoadSettings passes it to Language.SelectActiveLanguage as its last step,
    /// while the Language property setter only stores it and selects nothing.
    /// </summary>
    private static int kieli = 1;
    /// <summary>
    /// Exposed as CellWidth and CellHeight and saved as the Int32 columns solunleveys and
    /// solunkorkeus; the two are declared apart but always travel as a pair through save and load
    /// by name.
    /// </summary>
    private static int solunleveys = 120;
    private static int solunkorkeus = 22;
    private static bool paivitykset = true;
    /// <summary>
    /// VAT rates are whole numbers in Int32 columns, so a fractional rate cannot be held here; 23
    /// comes back as 23 after a save and load.
    /// </summary>
    private static int tuote_alv = 23;
    private static int palvelu_alv = 23;
    private static bool korosta_nykyhetki = true;
    private static bool salli_tyoryhmaton_varaus = true;
    private static bool tietokanta_saie = false;
    /// <summary>
    /// Exposed as DbThreadEnabled and DbThreadDelay. This class only stores the flag and the delay
    /// and starts no thread itself.
    /// </summary>
    private static int tietokanta_saie_viive = 30;
    private static int nimien_naytto = 0;
    private static int nimien_haku = 0;
    private static bool nayta_varauksen_lisatiedot = true;
    private static bool poissaolot_paivanakymassa = true;
    private static bool nayta_htunnus = false;
    private static int tyovuorolistojen_kesto = 1;
    private static float viivastyskorko = 15f;
    private static bool varita_varaus_valikko = false;
    private static bool varausnakyman_paivitys = false;
    private static int varausnakyman_paivitys_viive = 60;
    private static int tyontekijoiden_jarjestys = 1;
    private static bool nayta_tekijan_tyoryhma = false;
    private static bool salli_pikavuorot = true;
    private static bool nopeuta_vnakyman_varitysta = false;
    private static bool poistettu_kaksi_suluissa = true;
    private static bool poistettu_sulut_vnakyma = false;
    private static bool muokkaa_rivin_korkeutta_vaakanakymassa = false;
    private static bool palvelut_pikavarauksessa = true;
    private static bool sulje_hakulomake_varausta_avattaessa = false;
    private static bool nayta_ikonipalkki = true;
    private static bool sulje_hakulomake_asiakasta_avattaessa = false;
    private static bool piilota_tekija_toissa = false;
    private static int laskun_maksuaika = 14;
    private static bool varausnakyma_poistetut = false;
    private static bool asiakaslomake_uusi_nakyma = false;
    /// <summary>
    /// Depends on LicenseForm.Industry at the moment this class's static fields are first
    /// initialized, not on its value when LoadSettings runs. If the file has a nayta_laskulla_0alv
    /// column, that value replaces this one. So the initializer decides the setting only when the
    /// column is missing or no file exists.
    /// </summary>
    private static bool nayta_laskulla_0alv = LicenseForm.Industry == 4;
    /// <summary>
    /// Invoice text that goes with nayta_laskulla_0alv, exposed as ZeroVatInvoiceText. It is saved
    /// as a string column, so a file value replaces it, an empty one included.
    /// </summary>
    private static string laskun_teksti_0alv = "ALV 0% (AVL 34-36§)";
    private static bool nayta_solujen_lisavarit = true;
    private static bool tarkasta_admin_oikeudet = true;
    private static bool nayta_taukojen_lisatiedot = true;
    private static bool sulje_asiakaskortit_uutta_avattaessa = false;
    private static bool asiakaskortin_muutokset_varauslomakkeelta = true;
    private static bool salli_ajanvaraus_kaksoisklikkauksella = true;
    private static int laskun_tulostuksen_fonttikoko = 10;
    private static bool nayta_help_painike = true;
    private static bool update_hae_beta_versiot = false;
    /// <summary>
    /// Default body of a payment reminder, exposed as ReminderMessage. A maksuhuomautus_viesti
    /// column in the file replaces it completely. A column that is present but null loads as an
    /// empty string, because Convert.ToString turns DBNull into String.Empty.
    /// </summary>
    private static string maksuhuomautus_viesti = "Tämä lasku on reskontramme mukaan maksamatta. Pyydämme maksamaan sen välittömästi. Epäselvissä tilanteissa pyydämme ottamaan yhteyttä maksuhuomautukselta löytyviin yhteystietoihin.";
    private static bool disabloi_tekija_tpiste_varauslomakkeelta = false;
    private static bool nayta_palvelu_varausnakymassa = true;
    private static bool nayta_palvelun_lisatiedot_vnakymassa = false;
    private static bool nayta_katkoviivat_varausnakymassa = true;
    private static bool nayta_aika_varausnakymassa = false;
    private static bool sulje_lomakkeet_tallennettaessa = false;
    private static bool nayta_aika_tyhjissa_soluissa = true;
    private static int lasku_selite_ehdotukset_kk = 6;
    private static bool esta_offline_muutokset = false;
    private static float maksuhuomautuslisa = 5f;
    private static bool luo_toistuvista_laskutapahtumat = false;
    private static bool asiakaskorttien_yhdistaminen = false;
    private static bool valittu_asiakas_autom_valinta = false;
    private static bool asiakkaan_pikavalinta_listBox = false;
    private static bool varauksen_lisatiedot_samalla_rivilla = false;
    private static bool ala_tulosta_yrityksen_tietoja_laskulle = false;
    private static bool tasaa_laskun_summat_oikealle = false;
    private static bool kuitti_kapealle_paperille = false;
    private static bool tulosta_tuotteen_lisatiedot_laskulle = false;
    private static bool luo_oletuksena_laskutapahtumat = false;
    private static bool korjaa_varausnakyman_scrollaus = false;
    /// <summary>
    /// Exposed as RemoteControlEnabled, RemoteControlPort and RemoteControlHideSubform. Each is its
    /// own column, and the port defaults to 4040 only while the file lacks etahallinta_portti.
    /// </summary>
    private static bool etahallinta_yhteys = false;
    private static int etahallinta_portti = 4040;
    private static bool etahallinta_piilota_alomake = false;
    /// <summary>
    /// Messaging settings exposed as InstantMessagingEnabled, NotepadEnabled, ShowInstantMessages,
    /// MessageName and MessageDelay. LoadSettings reads these first, but each read stands alone, so
    /// the order has no effect.
    /// </summary>
    private static bool pikaviestin = false;
    private static bool muistio = false;
    private static bool nayta_pikaviestit = false;
    private static string viestin_nimi = "Nimimerkki";
    private static int viestin_viive = 1;
    /// <summary>
    /// Mail settings exposed through the Mail* properties. The port defaults to 587 and is saved as
    /// Int32. The password is saved under mail_salasana in the same file as the other settings.
    /// </summary>
    private static string mail_palvelin = "";
    private static int mail_portti = 587;
    private static string mail_kayttaja = "";
    private static string mail_salasana = "";
    private static string mail_lahettaja = "";
    private static string mail_hakemisto = "";
    /// <summary>
    /// Form-variant switches exposed as the Advanced* and Lomake_* properties. Each is its own
    /// Boolean column, saved and loaded by name.
    /// </summary>
    private static bool lomake_palvelut_kehittynyt = false;
    private static bool lomake_asiakashaku_kehittynyt = false;
    private static bool lomake_varaushaku_kehittynyt = false;
    private static bool lomake_tilastot_kehittynyt = false;
    private static bool lomake_kayntihaku_kehittynyt = false;
    private static bool lomake_laskuhaku_kehittynyt = false;
    private static bool lomake_pikaasiakashaku_esikatselu = false;
    private static bool lomake_hae_myos_osoitteesta = false;
    private static bool lomake_varauskommentit = false;
    /// <summary>
    /// Access flags in two parallel sets, turv_* and turv_tyontekijan_*. Eleven names appear in
    /// both sets. turv_muutokset_asetukset and turv_kryptaa_tietokanta have no turv_tyontekijan_
    /// twin, and turv_tyontekijan_kirjautuminen has no plain twin. This class stores and saves them
    /// but reads none of them to decide anything.
    /// </summary>
    private static bool turv_muutokset_ajanvaraus = true;
    private static bool turv_muutokset_asetukset = false;
    private static bool turv_muutokset_asiakaskortisto = true;
    private static bool turv_muutokset_laskutus = true;
    private static bool turv_poista_tekija = true;
    private static bool turv_poista_toimipiste = false;
    private static bool turv_tyovuorot = true;
    private static bool turv_tyovuorot_lom = true;
    private static bool turv_asiakas_valilehdet = true;
    private static bool turv_katselu_ajanvaraus = true;
    private static bool turv_katselu_asiakaskortisto = true;
    private static bool turv_tilastot = true;
    private static bool turv_tyontekijan_muutokset_ajanvaraus = false;
    private static bool turv_tyontekijan_muutokset_asiakaskortisto = false;
    private static bool turv_tyontekijan_muutokset_laskutus = false;
    private static bool turv_tyontekijan_poista_tekija = false;
    private static bool turv_tyontekijan_poista_toimipiste = false;
    private static bool turv_tyontekijan_tyovuorot = false;
    private static bool turv_tyontekijan_tyovuorot_lom = false;
    private static bool turv_tyontekijan_asiakas_valilehdet = false;
    private static bool turv_tyontekijan_katselu_ajanvaraus = false;
    private static bool turv_tyontekijan_katselu_asiakaskortisto = false;
    private static bool turv_tyontekijan_tilastot = false;
    private static bool turv_kryptaa_tietokanta = true;
    private static bool turv_tyontekijan_kirjautuminen = false;
    /// <summary>
    /// Company details exposed as the Company* properties. All start empty and are saved as string
    /// columns.
    /// </summary>
    private static string yrityksen_nimi = "";
    private static string yrityksen_osoite = "";
    private static string yrityksen_pnumero = "";
    private static string yrityksen_ppaikka = "";
    private static string yrityksen_puhelin = "";
    private static string yrityksen_fax = "";
    private static string yrityksen_www = "";
    private static string yrityksen_email = "";
    private static string yrityksen_ytunnus = "";
    /// <summary>
    /// Four bank account slots, each made of a bank name, an account number and a BIC that share
    /// the same digit. Nothing here ties the three together beyond that naming. Each is saved,
    /// loaded and exposed on its own, for example tili2_numero through Account2Number.
    /// </summary>
    private static string tili1_pankki = "";
    private static string tili2_pankki = "";
    private static string tili3_pankki = "";
    private static string tili4_pankki = "";
    private static string tili1_numero = "";
    private static string tili2_numero = "";
    private static string tili3_numero = "";
    private static string tili4_numero = "";
    private static string tili1_bic = "";
    private static string tili2_bic = "";
    private static string tili3_bic = "";
    private static string tili4_bic = "";
    /// <summary>
    /// Cell colors. SaveSettings stores each one as Color.ToArgb in an Int32 column, and
    /// LoadSettings rebuilds it with Color.FromArgb(int). FromArgb(223, 248, 255) has alpha 255, so
    /// ToArgb gives 0xFFDFF8FF, which is -2098945 as a signed Int32, and FromArgb(-2098945) returns
    /// the same channels. The rebuilt color carries no known-color name, so it does not compare
    /// equal to a named color such as Color.White even when the channels match.
    /// </summary>
    private static System.Drawing.Color tausta_varaus = System.Drawing.Color.FromArgb(223, 248, 255);
    private static System.Drawing.Color tausta_nettivaraus = System.Drawing.Color.FromArgb(223, 248, 255);
    private static System.Drawing.Color tausta_ei_saapunut = System.Drawing.Color.FromArgb(223, 248, 255);
    private static System.Drawing.Color tausta_tauko = System.Drawing.Color.Lavender;
    private static System.Drawing.Color tausta_ruokatauko = System.Drawing.Color.LightGreen;
    private static System.Drawing.Color tausta_poissaolo = System.Drawing.Color.FromArgb(225, 225, 225);
    private static System.Drawing.Color tausta_tyoryhma = System.Drawing.Color.FromArgb(225, 225, 225);
    private static System.Drawing.Color tausta_tyoryhma_ei_nv = System.Drawing.Color.White;
    private static System.Drawing.Color tausta_kiinni = System.Drawing.Color.FromArgb(225, 225, 225);
    private static System.Drawing.Color tausta_tausta = System.Drawing.Color.FromArgb(200, 200, 200);
    private static System.Drawing.Color tausta_tyhja = System.Drawing.Color.White;
    /// <summary>
    /// Taken from the system palette, as teksti_valinta is. ToArgb stores the palette's RGB as it
    /// stands at save time, so after a save and load these follow that stored RGB, not later
    /// changes to the system highlight colors.
    /// </summary>
    private static System.Drawing.Color tausta_valinta = System.Drawing.SystemColors.Highlight;
    private static System.Drawing.Color tausta_reunat = System.Drawing.SystemColors.ControlDark;
    private static System.Drawing.Color tausta_lasku = System.Drawing.Color.FromArgb(223, 191, 255);
    private static System.Drawing.Color tausta_maksettu = System.Drawing.Color.White;
    private static System.Drawing.Color tausta_muokattava1 = System.Drawing.Color.Cornsilk;
    private static System.Drawing.Color tausta_muokattava2 = System.Drawing.Color.Tan;
    private static System.Drawing.Color tausta_kaynti = System.Drawing.Color.FromArgb(255, 240, 180);
    private static System.Drawing.Color tausta_vapaa1 = System.Drawing.Color.FromArgb(153, 217, 234);
    private static System.Drawing.Color tausta_vapaa2 = System.Drawing.Color.FromArgb(166, 165, 190);
    private static System.Drawing.Color tausta_vapaa3 = System.Drawing.Color.FromArgb(116, 149, 0);
    /// <summary>
    /// Text colors. Each tausta_* background above has a teksti_* partner except tausta_kiinni,
    /// tausta_tausta, tausta_tyhja and tausta_reunat. Both kinds go through the same ToArgb and
    /// FromArgb round trip.
    /// </summary>
    private static System.Drawing.Color teksti_varaus = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_nettivaraus = System.Drawing.Color.DarkGray;
    private static System.Drawing.Color teksti_ei_saapunut = System.Drawing.Color.Gray;
    private static System.Drawing.Color teksti_tauko = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_ruokatauko = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_poissaolo = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_tyoryhma = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_tyoryhma_ei_nv = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_valinta = System.Drawing.SystemColors.HighlightText;
    private static System.Drawing.Color teksti_lasku = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_maksettu = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_muokattava1 = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_muokattava2 = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_kaynti = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_vapaa1 = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_vapaa2 = System.Drawing.Color.Black;
    private static System.Drawing.Color teksti_vapaa3 = System.Drawing.Color.Black;
    /// <summary>
    /// Comment marker colors, exposed as Kommentti_teksti, Kommentti_piste and Kommentti_tausta and
    /// saved like the other colors.
    /// </summary>
    private static System.Drawing.Color kommentti_teksti = System.Drawing.Color.Black;
    private static System.Drawing.Color kommentti_piste = System.Drawing.Color.Red;
    private static System.Drawing.Color kommentti_tausta = System.Drawing.Color.Silver;
    /// <summary>
    /// Exposed as BookingFont and VarausPikkuFontti; the second defaults to a smaller size, 6.75
    /// points against 8.25. Both are saved as the text that the Font TypeConverter produces.
    /// </summary>
    private static System.Drawing.Font varausfontti = new System.Drawing.Font("Sans Serif", 8.25f);
    private static System.Drawing.Font varausPikkuFontti = new System.Drawing.Font("Sans Serif", 6.75f);
    /// <summary>
    /// Two editable labels, each with a show flag, exposed as ShowEditable1, ShowEditable2,
    /// Editable1Text and Editable2Text. Their colors are tausta_muokattava1 and tausta_muokattava2
    /// with their teksti_ partners.
    /// </summary>
    private static bool nayta_muokattava1 = true;
    private static bool nayta_muokattava2 = false;
    private static string muokattava1 = "Ei vuorossa";
    private static string muokattava2 = "Varalla";
    /// <summary>
    /// Three optional slots. Each has a kaytossa flag, an _on text, an _ei text and a
    /// tausta_vapaa/teksti_vapaa color pair, linked only by the digit in the names. All are saved
    /// and loaded one by one.
    /// </summary>
    private static bool vapaa1_kaytossa = false;
    private static bool vapaa2_kaytossa = false;
    private static bool vapaa3_kaytossa = false;
    private static string vapaa1_on = "Vahvistamaton recall-varaus";
    private static string vapaa1_ei = "Poista recall varauksen merkintä";
    private static string vapaa2_on = "Asiakas on ilmottautunut vastaanotossa";
    private static string vapaa2_ei = "Asiakas ei ole ilmottaunut vastaanotossa";
    private static string vapaa3_on = "Asiakas vastaanottaa palvelua";
    private static string vapaa3_ei = "Asiakas ei vastaanota palvelua";
    /// <summary>
    /// Public table of bank services. Each inner array holds a display name at index 0 and the
    /// service address at index 1, which BankServiceUrl reads. It has one entry, so 0 is the only
    /// pankki_kaytossa value that resolves. As a public field, callers can replace or change it at
    /// run time.
    /// </summary>
    public static string[][] BankServices = new string[][]
    {
        new string[] { "Nordea", "https://filetransfer.nordea.com/services/CorporateFileService" }
    };
    /// <summary>
    /// Names of billing services. laskutuspalvelu is a separate int setting that this class stores
    /// and saves but never uses to index this array.
    /// </summary>
    public static string[] Laskutuspalvelut = new string[] { "TrustPoint" };
    private static int laskutuspalvelu = 0;
    private static string laskutuspalvelu_kayttajatunnus = "";
    private static string laskutuspalvelu_salasana = "";
    private static bool laskutuspalvelu_debug = true;
    // Address of the billing service's API folder; LaskutusTrustPoint adds the request names to it.
    private static string laskutuspalvelu_osoite = "https://www.trustpoint.fi/API/";
    // Host of the licence activation server (BralerioActivation, port 4444).
    private static string aktivointipalvelin = "activation.example";
    /// <summary>
    /// Bank settings exposed as the Bank* properties and saved under pankki_* columns.
    /// pankki_kaytossa is the index BankServiceUrl applies to BankServices.
    /// </summary>
    private static int pankki_kaytossa = 0;
    private static string pankki_client_cert_serial = "";
    private static string pankki_server_cert_serial = "";
    private static string pankki_asiakasnumero = "";
    private static string pankki_aineistoryhma = "";
    private static int pankki_portti = 8888;
    private static bool pankki_debug = false;
    /// <summary>
    /// Folder path exposed as EmvAgentPolku and saved as a string; a file value, even an empty one,
    /// replaces this default.
    /// </summary>
    private static string emvAgentPolku = "C:\\EmvCard";
    /// <summary>
    /// Exposed as ValidityPeriod, Deductible and ReimbursementRate. The two decimals go into
    /// Decimal columns and come back through Convert.ToDecimal, so 13.46m and 0.75m keep their
    /// exact digits; a double could not hold 13.46 exactly.
    /// </summary>
    private static int voimassaolo = 12;
    private static decimal omavastuu = 13.46m;
    private static decimal korvausprosentti = 0.75m;
    /// <summary>
    /// Credentials handed to CryptoXML.XMLEncryptor by both SaveSettings and LoadSettings. They are
    /// not columns of the settings table, because they are needed before the file can be read. Both
    /// methods build the encryptor with this same pair.
    /// </summary>
    private static string xml_kayttaja = "XML_USER_PLACEHOLDER";
    private static string xml_salasana = "XML_PASSWORD_PLACEHOLDER";
    /// <summary>
    /// Public list of bottom-bar button keys. LoadSettings adds five defaults and then replaces
    /// them from the alapalkin_napit column. teeAsetusTaulu joins the list with commas to save it.
    /// </summary>
    public static List<string> AlapalkkiNapit = new List<string>();

    /// <summary>
    /// Returns the address part of the BankServices entry chosen by pankki_kaytossa. With one
    /// entry, any other value, negative ones included, throws IndexOutOfRangeException here rather
    /// than when the setting is loaded.
    /// </summary>
    public static string BankServiceUrl
    {
        get { return BankServices[pankki_kaytossa][1]; }
    }

    /// <summary>
    /// Only ever turns asiakaslomake_uusi_nakyma on, and only when the license has Module1Enabled
    /// or Industry equals 4; it never turns it off. Called after LoadSettings, it overrides a false
    /// value read from the file. Called before, the file's value wins if the column exists.
    /// </summary>
    public static void ApplyNewCustomerViewDefault()
    {
        if (LicenseForm.Module1Enabled || LicenseForm.Industry == 4)
        { 
            asiakaslomake_uusi_nakyma = true;
        }
    }

    /// <summary>
    /// Joins the four fields in a fixed order, each value placed as given after its key and before
    /// a semicolon. With serveri db1, kanta main, tunnus app and salasana pw, the result is
    /// Server=db1;Initial Catalog=main;User ID=app;Password=pw;. Empty fields give empty values, as
    /// in Server=;.
    /// </summary>
    public static string BuildConnectionString()
    {
        return "Server=" + serveri + ";Initial Catalog=" + kanta + ";User ID=" + tunnus + ";Password=" + salasana + ";";
    }

    /// <summary>
    /// Returns false without reading any setting or field.
    /// </summary>
    public static bool IsRestricted()
    {
        return false;
    }

    /// <summary>
    /// Builds the one-row table with teeAsetusTaulu, puts it in a new DataSet and passes that to
    /// the encryptor to write. A DataTable can belong to only one DataSet at a time. teeAsetusTaulu
    /// returns a new table on each call, so adding it here never clashes with an earlier save.
    /// </summary>
    public static void SaveSettings()
    {
        DataTable asetukset = teeAsetusTaulu();
        DataSet dsXML = new DataSet();
        dsXML.Tables.Add(asetukset);

        // The same path LoadSettings reads, so a save followed by a load uses one file.
        string tiedosto = asiakashallinta.Tiedostojarjestelma.Asetukset;
        try
        {
            // The try covers both building the encryptor and writing, and the catch takes any
            // exception type from either step.
            CryptoXML.XMLEncryptor xmlEncryptor = new CryptoXML.XMLEncryptor(xml_kayttaja, xml_salasana);
            xmlEncryptor.WriteEncryptedXML(dsXML, tiedosto);
        }
        catch (Exception e)
        {
            // Any failure is fatal. The full exception is logged, a translated message is shown,
            // and Environment.Exit(0) ends the process with the same exit code as a normal end.
            // Callers therefore never see an exception or a return from this path.
            log.Error(e.ToString());
            MessageBoxEx pop = SessionManager.CreateMessageBox();
            pop.Caption = global::Language.Translate("Yleiset", "ei_kirjoitusoikeutta_asetuksiin_otsikko");
            pop.Text = global::Language.Translate("Yleiset", "ei_kirjoitusoikeutta_asetuksiin");
            pop.Show();
            Environment.Exit(0);
        }            
    }

    /// <summary>
    /// Returns false only when the settings file does not exist, leaving the fields as they were
    /// apart from the five button defaults. Otherwise it copies each column of the file's first row
    /// over the matching field and returns true. If no DataSet could be read, it ends the process
    /// instead.
    /// </summary>
    public static bool LoadSettings()
    {
        // Added before the file check so the bar has buttons even when there is no file. When the
        // file has an alapalkin_napit column, these five are cleared and replaced near the end.
        AlapalkkiNapit.Add("lisaa_kaynti");
        AlapalkkiNapit.Add("hae_kaynti");
        AlapalkkiNapit.Add("valittu_asiakas");
        AlapalkkiNapit.Add("lisaa_asiakas");
        AlapalkkiNapit.Add("hae_asiakas");

        string tiedosto = asiakashallinta.Tiedostojarjestelma.Asetukset;
        // A missing file is not an error. The method returns before Language.SelectActiveLanguage
        // runs and leaves it to the caller to handle a first start.
        if (!File.Exists(tiedosto))
        {
            return false;
        }

        // Built with the same credentials as in SaveSettings. A null DataSet from ReadEncryptedXML
        // is the failure signal checked next.
        CryptoXML.XMLEncryptor xmlEncryptor = new CryptoXML.XMLEncryptor(xml_kayttaja, xml_salasana);
        DataSet dsXML = xmlEncryptor.ReadEncryptedXML(tiedosto);
        // Handled like a write failure in SaveSettings: the failure is logged, the translated text
        // is shown with the file path appended, and the process ends.
        if (dsXML == null)
        {
            log.Error("Ei lukuoikeutta asetukset-tiedostoon.");
            MessageBoxEx pop = SessionManager.CreateMessageBox();
            pop.Caption = global::Language.Translate("Yleiset", "ei_lukuoikeutta_asetuksiin_otsikko");
            pop.Text = global::Language.Translate("Yleiset", "ei_lukuoikeutta_asetuksiin") + tiedosto;
            pop.Show();
            Environment.Exit(0);
        }
        // Only the first row of the first table is read, matching the single row that
        // teeAsetusTaulu writes.
        DataRow asetukset = dsXML.Tables[0].Rows[0];

        // Each setting is read in its own try. The DataRow indexer throws ArgumentException when
        // the column does not exist. Catching just that leaves the field at its current value, so
        // a file saved without some setting still loads, and that setting keeps its default. For
        // string settings, a column that is present but null loads as an empty string.
        try { viestin_nimi = Convert.ToString(asetukset["viestin_nimi"]); }
        catch (ArgumentException)
        {
        }

        try { viestin_viive = Convert.ToInt32(asetukset["viestin_viive"]); }
        catch (ArgumentException)
        {
        }

        try { pikaviestin = Convert.ToBoolean(asetukset["pikaviestin"]); }
        catch (ArgumentException)
        {
        }

        try { muistio = Convert.ToBoolean(asetukset["muistio"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_pikaviestit = Convert.ToBoolean(asetukset["nayta_pikaviestit"]); }
        catch (ArgumentException)
        {
        }

        try { sulje_hakulomake_varausta_avattaessa = Convert.ToBoolean(asetukset["sulje_hakulomake_varausta_avattaessa"]); }
        catch (ArgumentException)
        {
        }

        try { sulje_hakulomake_asiakasta_avattaessa = Convert.ToBoolean(asetukset["sulje_hakulomake_asiakasta_avattaessa"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_ikonipalkki = Convert.ToBoolean(asetukset["nayta_ikonipalkki"]); }
        catch (ArgumentException)
        {
        }

        // The connection parts arrive here. Nothing in this method opens a connection;
        // BuildConnectionString only combines what was read.
        try { serveri = Convert.ToString(asetukset["serveri"]); }
        catch (ArgumentException)
        {
        }

        try { kanta = Convert.ToString(asetukset["kanta"]); }
        catch (ArgumentException)
        {
        }

        try { tunnus = Convert.ToString(asetukset["tunnus"]); }
        catch (ArgumentException)
        {
        }

        try { salasana = Convert.ToString(asetukset["salasana"]); }
        catch (ArgumentException)
        {
        }

        // Replaces the initializer values of k_tunnus and k_salasana when the file has these
        // columns.
        try { k_tunnus = Convert.ToString(asetukset["k_tunnus"]); }
        catch (ArgumentException)
        {
        }

        try { k_salasana = Convert.ToString(asetukset["k_salasana"]); }
        catch (ArgumentException)
        {
        }
       
        // Exposed as SecurityLevel and read with no range check; IsRestricted does not consult it.
        try { suojaustaso = Convert.ToInt32(asetukset["suojaustaso"]); }
        catch (ArgumentException)
        {
        }

        try { varausyksikko = Convert.ToInt32(asetukset["varausyksikko"]); }
        catch (ArgumentException)
        {
        }

        try { pikavaraus = Convert.ToBoolean(asetukset["pikavaraus"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_varauksen_lisatiedot = Convert.ToBoolean(asetukset["nayta_varauksen_lisatiedot"]); }
        catch (ArgumentException)
        {
        }

        try { muokkaa_rivin_korkeutta_vaakanakymassa = Convert.ToBoolean(asetukset["muokkaa_rivin_korkeutta_vaakanakymassa"]); }
        catch (ArgumentException)
        {
        }

        // The file column is named vaakataso while the field is vaaka. teeAsetusTaulu writes under
        // the same column name, so the two names must change together.
        try { vaaka = Convert.ToBoolean(asetukset["vaakataso"]); }
        catch (ArgumentException)
        {
        }

        try { viikkonakyma = Convert.ToBoolean(asetukset["viikkonakyma"]); }
        catch (ArgumentException)
        {
        }

        // Only stored here. It takes effect through Language.SelectActiveLanguage at the end of
        // this method, after every other setting has been read.
        try { kieli = Convert.ToInt32(asetukset["kieli"]); }
        catch (ArgumentException)
        {
        }

        try { solunleveys = Convert.ToInt32(asetukset["solunleveys"]); }
        catch (ArgumentException)
        {
        }

        try { solunkorkeus = Convert.ToInt32(asetukset["solunkorkeus"]); }
        catch (ArgumentException)
        {
        }

        try { paivitykset = Convert.ToBoolean(asetukset["paivitykset"]); }
        catch (ArgumentException)
        {
        }

        try { tuote_alv = Convert.ToInt32(asetukset["tuote_alv"]); }
        catch (ArgumentException)
        {
        }

        try { palvelu_alv = Convert.ToInt32(asetukset["palvelu_alv"]); }
        catch (ArgumentException)
        {
        }

        try { korosta_nykyhetki = Convert.ToBoolean(asetukset["korosta_nykyhetki"]); }
        catch (ArgumentException)
        {
        }

        try { poistettu_kaksi_suluissa = Convert.ToBoolean(asetukset["poistettu_kaksi_suluissa"]); }
        catch (ArgumentException)
        {
        }

        try { poistettu_sulut_vnakyma = Convert.ToBoolean(asetukset["poistettu_sulut_vnakyma"]); }
        catch (ArgumentException)
        {
        }

        try { nimien_naytto = Convert.ToInt32(asetukset["nimien_naytto"]); }
        catch (ArgumentException)
        {
        }

        try { nimien_haku = Convert.ToInt32(asetukset["nimien_haku"]); }
        catch (ArgumentException)
        {
        }
        
        // The Font TypeConverter parses the string that ConvertToString wrote in teeAsetusTaulu. A
        // missing column is skipped like the others, and the default 8.25-point font stays in
        // place.
        try
        {
            System.ComponentModel.TypeConverter font_conv;
            font_conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
            varausfontti = (Font)font_conv.ConvertFromString(Convert.ToString(asetukset["varausfontti"]));
        }
        catch (ArgumentException)
        {
        }

        try
        {
            System.ComponentModel.TypeConverter font_conv;
            font_conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
            // The same parsing for the smaller font; its 6.75-point default stays when the column
            // is missing.
            varausPikkuFontti = (Font)font_conv.ConvertFromString(Convert.ToString(asetukset["varausPikkuFontti"]));
        }
        catch (ArgumentException)
        {
        }
       
        try { salli_tyoryhmaton_varaus = Convert.ToBoolean(asetukset["salli_tyoryhmaton_varaus"]); }
        catch (ArgumentException)
        {
        }

        try { tietokanta_saie = Convert.ToBoolean(asetukset["tietokanta_saie"]); }
        catch (ArgumentException)
        {
        }

        try { tietokanta_saie_viive = Convert.ToInt32(asetukset["tietokanta_saie_viive"]); }
        catch (ArgumentException)
        {
        }

        try { nopeuta_vnakyman_varitysta = Convert.ToBoolean(asetukset["nopeuta_vnakyman_varitysta"]); }
        catch (ArgumentException)
        {
        }

        try { poissaolot_paivanakymassa = Convert.ToBoolean(asetukset["poissaolot_paivanakymassa"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_htunnus = Convert.ToBoolean(asetukset["nayta_htunnus"]); }
        catch (ArgumentException)
        {
        }

        try { tyovuorolistojen_kesto = Convert.ToInt32(asetukset["tyovuorolistojen_kesto"]); }
        catch (ArgumentException)
        {
        }

        // The column holds a double, so it is read as a double and narrowed to float to fit the
        // field.
        try { viivastyskorko = (float)Convert.ToDouble(asetukset["viivastyskorko"]); }
        catch (ArgumentException)
        {
        }

        try { piilota_tekija_toissa = Convert.ToBoolean(asetukset["piilota_tekija_toissa"]); }
        catch (ArgumentException)
        {
        }

        try { laskun_maksuaika = Convert.ToInt32(asetukset["laskun_maksuaika"]); }
        catch (ArgumentException)
        {
        }

        // Overrides the default false. ApplyNewCustomerViewDefault can still set it to true
        // afterwards, depending on call order.
        try { asiakaslomake_uusi_nakyma = Convert.ToBoolean(asetukset["asiakaslomake_uusi_nakyma"]); }
        catch (ArgumentException)
        {
        }

        // A present column replaces the value the static initializer took from
        // LicenseForm.Industry.
        try { nayta_laskulla_0alv = Convert.ToBoolean(asetukset["nayta_laskulla_0alv"]); }
        catch (ArgumentException)
        {
        }

        try { laskun_teksti_0alv = Convert.ToString(asetukset["laskun_teksti_0alv"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_solujen_lisavarit = Convert.ToBoolean(asetukset["nayta_solujen_lisavarit"]); }
        catch (ArgumentException)
        {
        }

        try { tarkasta_admin_oikeudet = Convert.ToBoolean(asetukset["tarkasta_admin_oikeudet"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_taukojen_lisatiedot = Convert.ToBoolean(asetukset["nayta_taukojen_lisatiedot"]); }
        catch (ArgumentException)
        {
        }

        try { sulje_asiakaskortit_uutta_avattaessa = Convert.ToBoolean(asetukset["sulje_asiakaskortit_uutta_avattaessa"]); }
        catch (ArgumentException)
        {
        }

        try { asiakaskortin_muutokset_varauslomakkeelta = Convert.ToBoolean(asetukset["asiakaskortin_muutokset_varauslomakkeelta"]); }
        catch (ArgumentException)
        {
        }

        try { salli_ajanvaraus_kaksoisklikkauksella = Convert.ToBoolean(asetukset["salli_ajanvaraus_kaksoisklikkauksella"]); }
        catch (ArgumentException)
        {
        }

        // Read here among the general settings rather than with the other security flags. Each
        // read stands alone, so its position changes nothing.
        try { turv_tyontekijan_kirjautuminen = Convert.ToBoolean(asetukset["turv_tyontekijan_kirjautuminen"]); }
        catch (ArgumentException)
        {
        }

        // The remote-control switch, port and form flag are read one after another; any of them
        // can be present without the others.
        try { etahallinta_yhteys = Convert.ToBoolean(asetukset["etahallinta_yhteys"]); }
        catch (ArgumentException)
        {
        }
        
        try { etahallinta_portti = Convert.ToInt32(asetukset["etahallinta_portti"]); }
        catch (ArgumentException)
        {
        }

        try { etahallinta_piilota_alomake = Convert.ToBoolean(asetukset["etahallinta_piilota_alomake"]); }
        catch (ArgumentException)
        {
        }

        try { laskun_tulostuksen_fonttikoko = Convert.ToInt32(asetukset["laskun_tulostuksen_fonttikoko"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_help_painike = Convert.ToBoolean(asetukset["nayta_help_painike"]); }
        catch (ArgumentException)
        {
        }

        try { update_hae_beta_versiot = Convert.ToBoolean(asetukset["update_hae_beta_versiot"]); }
        catch (ArgumentException)
        {
        }

        // A present column replaces the whole built-in reminder text, an empty value included.
        try { maksuhuomautus_viesti = Convert.ToString(asetukset["maksuhuomautus_viesti"]); }
        catch (ArgumentException)
        {
        }

        try { disabloi_tekija_tpiste_varauslomakkeelta = Convert.ToBoolean(asetukset["disabloi_tekija_tpiste_varauslomakkeelta"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_palvelu_varausnakymassa = Convert.ToBoolean(asetukset["nayta_palvelu_varausnakymassa"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_palvelun_lisatiedot_vnakymassa = Convert.ToBoolean(asetukset["nayta_palvelun_lisatiedot_vnakymassa"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_katkoviivat_varausnakymassa = Convert.ToBoolean(asetukset["nayta_katkoviivat_varausnakymassa"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_aika_varausnakymassa = Convert.ToBoolean(asetukset["nayta_aika_varausnakymassa"]); }
        catch (ArgumentException)
        {
        }

        try { sulje_lomakkeet_tallennettaessa = Convert.ToBoolean(asetukset["sulje_lomakkeet_tallennettaessa"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_aika_tyhjissa_soluissa = Convert.ToBoolean(asetukset["nayta_aika_tyhjissa_soluissa"]); }
        catch (ArgumentException)
        {
        }

        try { lasku_selite_ehdotukset_kk = Convert.ToInt32(asetukset["lasku_selite_ehdotukset_kk"]); }
        catch (ArgumentException)
        {
        }

        // Stored as a plain int; it is not checked against the length of Laskutuspalvelut.
        try { laskutuspalvelu = Convert.ToInt32(asetukset["laskutuspalvelu"]); }
        catch (ArgumentException)
        {
        }

        // Billing service credentials come from the same encrypted file as the other settings.
        try { laskutuspalvelu_kayttajatunnus = Convert.ToString(asetukset["laskutuspalvelu_kayttajatunnus"]); }
        catch (ArgumentException)
        {
        }

        try { laskutuspalvelu_salasana = Convert.ToString(asetukset["laskutuspalvelu_salasana"]); }
        catch (ArgumentException)
        {
        }

        try { laskutuspalvelu_debug = Convert.ToBoolean(asetukset["laskutuspalvelu_debug"]); }
        catch (ArgumentException)
        {
        }

        // A file value replaces the built-in service address, and the next read does the same for
        // the activation host. An empty column gives an empty string, not the default.
        try { laskutuspalvelu_osoite = Convert.ToString(asetukset["laskutuspalvelu_osoite"]); }
        catch (ArgumentException)
        {
        }

        try { aktivointipalvelin = Convert.ToString(asetukset["aktivointipalvelin"]); }
        catch (ArgumentException)
        {
        }

        try { esta_offline_muutokset = Convert.ToBoolean(asetukset["esta_offline_muutokset"]); }
        catch (ArgumentException)
        {
        }

        // The same double-to-float narrowing as for viivastyskorko.
        try { maksuhuomautuslisa = (float)Convert.ToDouble(asetukset["maksuhuomautuslisa"]); }
        catch (ArgumentException)
        {
        }

        try { luo_toistuvista_laskutapahtumat = Convert.ToBoolean(asetukset["luo_toistuvista_laskutapahtumat"]); }
        catch (ArgumentException)
        {
        }

        try { asiakaskorttien_yhdistaminen = Convert.ToBoolean(asetukset["asiakaskorttien_yhdistaminen"]); }
        catch (ArgumentException)
        {
        }

        try { valittu_asiakas_autom_valinta = Convert.ToBoolean(asetukset["valittu_asiakas_autom_valinta"]); }
        catch (ArgumentException)
        {
        }

        try { asiakkaan_pikavalinta_listBox = Convert.ToBoolean(asetukset["asiakkaan_pikavalinta_listBox"]); }
        catch (ArgumentException)
        {
        }

        try { varauksen_lisatiedot_samalla_rivilla = Convert.ToBoolean(asetukset["varauksen_lisatiedot_samalla_rivilla"]); }
        catch (ArgumentException)
        {
        }

        try { ala_tulosta_yrityksen_tietoja_laskulle = Convert.ToBoolean(asetukset["ala_tulosta_yrityksen_tietoja_laskulle"]); }
        catch (ArgumentException)
        {
        }

        try { tasaa_laskun_summat_oikealle = Convert.ToBoolean(asetukset["tasaa_laskun_summat_oikealle"]); }
        catch (ArgumentException)
        {
        }

        try { kuitti_kapealle_paperille = Convert.ToBoolean(asetukset["kuitti_kapealle_paperille"]); }
        catch (ArgumentException)
        {
        }

        try { tulosta_tuotteen_lisatiedot_laskulle = Convert.ToBoolean(asetukset["tulosta_tuotteen_lisatiedot_laskulle"]); }
        catch (ArgumentException)
        {
        }

        try { luo_oletuksena_laskutapahtumat = Convert.ToBoolean(asetukset["luo_oletuksena_laskutapahtumat"]); }
        catch (ArgumentException)
        {
        }

        try { korjaa_varausnakyman_scrollaus = Convert.ToBoolean(asetukset["korjaa_varausnakyman_scrollaus"]); }
        catch (ArgumentException)
        {
        }

        // The optional slots are read flags first, then on-texts, then off-texts; their colors
        // come later with the other colors.
        try { vapaa1_kaytossa = Convert.ToBoolean(asetukset["vapaa1_kaytossa"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa2_kaytossa = Convert.ToBoolean(asetukset["vapaa2_kaytossa"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa3_kaytossa = Convert.ToBoolean(asetukset["vapaa3_kaytossa"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa1_on = Convert.ToString(asetukset["vapaa1_on"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa2_on = Convert.ToString(asetukset["vapaa2_on"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa3_on = Convert.ToString(asetukset["vapaa3_on"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa1_ei = Convert.ToString(asetukset["vapaa1_ei"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa2_ei = Convert.ToString(asetukset["vapaa2_ei"]); }
        catch (ArgumentException)
        {
        }

        try { vapaa3_ei = Convert.ToString(asetukset["vapaa3_ei"]); }
        catch (ArgumentException)
        {
        }

        try { mail_palvelin = Convert.ToString(asetukset["mail_palvelin"]); }
        catch (ArgumentException)
        {
        }

        // Read as Int32; the 587 default remains only when the column is missing.
        try { mail_portti = Convert.ToInt32(asetukset["mail_portti"]); }
        catch (ArgumentException)
        {
        }

        try { mail_kayttaja = Convert.ToString(asetukset["mail_kayttaja"]); }
        catch (ArgumentException)
        {
        }

        try { mail_salasana = Convert.ToString(asetukset["mail_salasana"]); }
        catch (ArgumentException)
        {
        }

        try { mail_lahettaja = Convert.ToString(asetukset["mail_lahettaja"]); }
        catch (ArgumentException)
        {
        }

        try { mail_hakemisto = Convert.ToString(asetukset["mail_hakemisto"]); }
        catch (ArgumentException)
        {
        }

        // Read without checking against BankServices. BankServiceUrl will throw later for any
        // value outside 0 to BankServices.Length - 1, which with one entry means anything but 0.
        try { pankki_kaytossa = Convert.ToInt32(asetukset["pankki_kaytossa"]); }
        catch (ArgumentException)
        {
        }

        try { pankki_client_cert_serial = Convert.ToString(asetukset["pankki_client_cert_serial"]); }
        catch (ArgumentException)
        {
        }

        try { pankki_server_cert_serial = Convert.ToString(asetukset["pankki_server_cert_serial"]); }
        catch (ArgumentException)
        {
        }

        try { pankki_asiakasnumero = Convert.ToString(asetukset["pankki_asiakasnumero"]); }
        catch (ArgumentException)
        {
        }

        try { pankki_aineistoryhma = Convert.ToString(asetukset["pankki_aineistoryhma"]); }
        catch (ArgumentException)
        {
        }

        try { pankki_portti = Convert.ToInt32(asetukset["pankki_portti"]); }
        catch (ArgumentException)
        {
        }

        try { pankki_debug = Convert.ToBoolean(asetukset["pankki_debug"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_palvelut_kehittynyt = Convert.ToBoolean(asetukset["lomake_palvelut_kehittynyt"]); }
        catch (ArgumentException)
        {
        }
        
        try { lomake_varaushaku_kehittynyt = Convert.ToBoolean(asetukset["lomake_varaushaku_kehittynyt"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_asiakashaku_kehittynyt = Convert.ToBoolean(asetukset["lomake_asiakashaku_kehittynyt"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_tilastot_kehittynyt = Convert.ToBoolean(asetukset["lomake_tilastot_kehittynyt"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_kayntihaku_kehittynyt = Convert.ToBoolean(asetukset["lomake_kayntihaku_kehittynyt"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_laskuhaku_kehittynyt = Convert.ToBoolean(asetukset["lomake_laskuhaku_kehittynyt"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_pikaasiakashaku_esikatselu = Convert.ToBoolean(asetukset["lomake_pikaasiakashaku_esikatselu"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_hae_myos_osoitteesta = Convert.ToBoolean(asetukset["lomake_hae_myos_osoitteesta"]); }
        catch (ArgumentException)
        {
        }

        try { lomake_varauskommentit = Convert.ToBoolean(asetukset["lomake_varauskommentit"]); }
        catch (ArgumentException)
        {
        }

        try { varausnakyma_poistetut = Convert.ToBoolean(asetukset["varausnakyma_poistetut"]); }
        catch (ArgumentException)
        {
        }

        try { varita_varaus_valikko = Convert.ToBoolean(asetukset["varita_varaus_valikko"]); }
        catch (ArgumentException)
        {
        }

        try { varausnakyman_paivitys = Convert.ToBoolean(asetukset["varausnakyman_paivitys"]); }
        catch (ArgumentException)
        {
        }

        try { varausnakyman_paivitys_viive = Convert.ToInt32(asetukset["varausnakyman_paivitys_viive"]); }
        catch (ArgumentException)
        {
        }

        try { tyontekijoiden_jarjestys = Convert.ToInt32(asetukset["tyontekijoiden_jarjestys"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_tekijan_tyoryhma = Convert.ToBoolean(asetukset["nayta_tekijan_tyoryhma"]); }
        catch (ArgumentException)
        {
        }

        try { salli_pikavuorot = Convert.ToBoolean(asetukset["salli_pikavuorot"]); }
        catch (ArgumentException)
        {
        }

        // Company details and the account slots below are plain strings copied as stored.
        try { yrityksen_nimi = Convert.ToString(asetukset["yrityksen_nimi"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_osoite = Convert.ToString(asetukset["yrityksen_osoite"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_pnumero = Convert.ToString(asetukset["yrityksen_pnumero"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_ppaikka = Convert.ToString(asetukset["yrityksen_ppaikka"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_puhelin = Convert.ToString(asetukset["yrityksen_puhelin"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_fax = Convert.ToString(asetukset["yrityksen_fax"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_www = Convert.ToString(asetukset["yrityksen_www"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_email = Convert.ToString(asetukset["yrityksen_email"]); }
        catch (ArgumentException)
        {
        }

        try { yrityksen_ytunnus = Convert.ToString(asetukset["yrityksen_ytunnus"]); }
        catch (ArgumentException)
        {
        }

        // The twelve account strings are read one at a time. A slot can end up with, for example,
        // a number but no BIC if only some of its columns exist.
        try { tili1_pankki = Convert.ToString(asetukset["tili1_pankki"]); }
        catch (ArgumentException)
        {
        }

        try { tili2_pankki = Convert.ToString(asetukset["tili2_pankki"]); }
        catch (ArgumentException)
        {
        }

        try { tili3_pankki = Convert.ToString(asetukset["tili3_pankki"]); }
        catch (ArgumentException)
        {
        }

        try { tili4_pankki = Convert.ToString(asetukset["tili4_pankki"]); }
        catch (ArgumentException)
        {
        }

        try { tili1_numero = Convert.ToString(asetukset["tili1_numero"]); }
        catch (ArgumentException)
        {
        }

        try { tili2_numero = Convert.ToString(asetukset["tili2_numero"]); }
        catch (ArgumentException)
        {
        }

        try { tili3_numero = Convert.ToString(asetukset["tili3_numero"]); }
        catch (ArgumentException)
        {
        }

        try { tili4_numero = Convert.ToString(asetukset["tili4_numero"]); }
        catch (ArgumentException)
        {
        }

        try { tili1_bic = Convert.ToString(asetukset["tili1_bic"]); }
        catch (ArgumentException)
        {
        }

        try { tili2_bic = Convert.ToString(asetukset["tili2_bic"]); }
        catch (ArgumentException)
        {
        }

        try { tili3_bic = Convert.ToString(asetukset["tili3_bic"]); }
        catch (ArgumentException)
        {
        }

        try { tili4_bic = Convert.ToString(asetukset["tili4_bic"]); }
        catch (ArgumentException)
        {
        }

        
        // Editable label flags and texts. The texts replace the defaults when present, including
        // with an empty string.
        try { nayta_muokattava1 = Convert.ToBoolean(asetukset["nayta_muokattava1"]); }
        catch (ArgumentException)
        {
        }

        try { nayta_muokattava2 = Convert.ToBoolean(asetukset["nayta_muokattava2"]); }
        catch (ArgumentException)
        {
        }

        try { muokattava1 = Convert.ToString(asetukset["muokattava1"]); }
        catch (ArgumentException)
        {
        }

        try { muokattava2 = Convert.ToString(asetukset["muokattava2"]); }
        catch (ArgumentException)
        {
        }

        // The general security flags. Their employee twins follow from
        // turv_tyontekijan_muutokset_ajanvaraus on.
        try { turv_muutokset_ajanvaraus = Convert.ToBoolean(asetukset["turv_muutokset_ajanvaraus"]); }
        catch (ArgumentException)
        {
        }

        try { turv_muutokset_asetukset = Convert.ToBoolean(asetukset["turv_muutokset_asetukset"]); }
        catch (ArgumentException)
        {
        }

        try { turv_muutokset_asiakaskortisto = Convert.ToBoolean(asetukset["turv_muutokset_asiakaskortisto"]); }
        catch (ArgumentException)
        {
        }

        try { turv_muutokset_laskutus = Convert.ToBoolean(asetukset["turv_muutokset_laskutus"]); }
        catch (ArgumentException)
        {
        }

        try { turv_poista_tekija = Convert.ToBoolean(asetukset["turv_poista_tekija"]); }
        catch (ArgumentException)
        {
        }

        try { turv_poista_toimipiste = Convert.ToBoolean(asetukset["turv_poista_toimipiste"]); }
        catch (ArgumentException)
        {
        }

        try { turv_kryptaa_tietokanta = Convert.ToBoolean(asetukset["turv_kryptaa_tietokanta"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyovuorot = Convert.ToBoolean(asetukset["turv_tyovuorot"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyovuorot_lom = Convert.ToBoolean(asetukset["turv_tyovuorot_lom"]); }
        catch (ArgumentException)
        {
        }

        try { turv_asiakas_valilehdet = Convert.ToBoolean(asetukset["turv_asiakas_valilehdet"]); }
        catch (ArgumentException)
        {
        }

       

        try { turv_katselu_ajanvaraus = Convert.ToBoolean(asetukset["turv_katselu_ajanvaraus"]); }
        catch (ArgumentException)
        {
        }

        try { turv_katselu_asiakaskortisto = Convert.ToBoolean(asetukset["turv_katselu_asiakaskortisto"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tilastot = Convert.ToBoolean(asetukset["turv_tilastot"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_muutokset_ajanvaraus = Convert.ToBoolean(asetukset["turv_tyontekijan_muutokset_ajanvaraus"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_muutokset_asiakaskortisto = Convert.ToBoolean(asetukset["turv_tyontekijan_muutokset_asiakaskortisto"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_muutokset_laskutus = Convert.ToBoolean(asetukset["turv_tyontekijan_muutokset_laskutus"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_poista_tekija = Convert.ToBoolean(asetukset["turv_tyontekijan_poista_tekija"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_poista_toimipiste = Convert.ToBoolean(asetukset["turv_tyontekijan_poista_toimipiste"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_tyovuorot = Convert.ToBoolean(asetukset["turv_tyontekijan_tyovuorot"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_tyovuorot_lom = Convert.ToBoolean(asetukset["turv_tyontekijan_tyovuorot_lom"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_asiakas_valilehdet = Convert.ToBoolean(asetukset["turv_tyontekijan_asiakas_valilehdet"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_katselu_ajanvaraus = Convert.ToBoolean(asetukset["turv_tyontekijan_katselu_ajanvaraus"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_katselu_asiakaskortisto = Convert.ToBoolean(asetukset["turv_tyontekijan_katselu_asiakaskortisto"]); }
        catch (ArgumentException)
        {
        }

        try { turv_tyontekijan_tilastot = Convert.ToBoolean(asetukset["turv_tyontekijan_tilastot"]); }
        catch (ArgumentException)
        {
        }

        try { palvelut_pikavarauksessa = Convert.ToBoolean(asetukset["palvelut_pikavarauksessa"]); }
        catch (ArgumentException)
        {
        }

        // Colors come back from their Int32 ARGB form: -2098945 gives alpha 255, red 223, green
        // 248, blue 255, the default tausta_varaus.
        try { tausta_varaus = Color.FromArgb(Convert.ToInt32(asetukset["tausta_varaus"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_nettivaraus = Color.FromArgb(Convert.ToInt32(asetukset["tausta_nettivaraus"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_ei_saapunut = Color.FromArgb(Convert.ToInt32(asetukset["tausta_ei_saapunut"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_tauko = Color.FromArgb(Convert.ToInt32(asetukset["tausta_tauko"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_ruokatauko = Color.FromArgb(Convert.ToInt32(asetukset["tausta_ruokatauko"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_poissaolo = Color.FromArgb(Convert.ToInt32(asetukset["tausta_poissaolo"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_tyoryhma = Color.FromArgb(Convert.ToInt32(asetukset["tausta_tyoryhma"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_tyoryhma_ei_nv = Color.FromArgb(Convert.ToInt32(asetukset["tausta_tyoryhma_ei_nv"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_kiinni = Color.FromArgb(Convert.ToInt32(asetukset["tausta_kiinni"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_tausta = Color.FromArgb(Convert.ToInt32(asetukset["tausta_tausta"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_tyhja = Color.FromArgb(Convert.ToInt32(asetukset["tausta_tyhja"])); }
        catch (ArgumentException)
        {
        }

        // Here tausta_valinta changes from a system color to the fixed RGB stored at save time;
        // teksti_valinta does the same further down.
        try { tausta_valinta = Color.FromArgb(Convert.ToInt32(asetukset["tausta_valinta"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_reunat = Color.FromArgb(Convert.ToInt32(asetukset["tausta_reunat"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_lasku = Color.FromArgb(Convert.ToInt32(asetukset["tausta_lasku"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_maksettu = Color.FromArgb(Convert.ToInt32(asetukset["tausta_maksettu"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_muokattava1 = Color.FromArgb(Convert.ToInt32(asetukset["tausta_muokattava1"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_muokattava2 = Color.FromArgb(Convert.ToInt32(asetukset["tausta_muokattava2"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_kaynti = Color.FromArgb(Convert.ToInt32(asetukset["tausta_kaynti"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_vapaa1 = Color.FromArgb(Convert.ToInt32(asetukset["tausta_vapaa1"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_vapaa2 = Color.FromArgb(Convert.ToInt32(asetukset["tausta_vapaa2"])); }
        catch (ArgumentException)
        {
        }

        try { tausta_vapaa3 = Color.FromArgb(Convert.ToInt32(asetukset["tausta_vapaa3"])); }
        catch (ArgumentException)
        {
        }

        // Text colors use the same FromArgb rebuild. A missing column keeps the named default,
        // such as Color.Black, with its name intact.
        try { teksti_varaus = Color.FromArgb(Convert.ToInt32(asetukset["teksti_varaus"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_nettivaraus = Color.FromArgb(Convert.ToInt32(asetukset["teksti_nettivaraus"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_ei_saapunut = Color.FromArgb(Convert.ToInt32(asetukset["teksti_ei_saapunut"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_tauko = Color.FromArgb(Convert.ToInt32(asetukset["teksti_tauko"])); }
        catch (ArgumentException)
        {
        }
        
        try { teksti_ruokatauko = Color.FromArgb(Convert.ToInt32(asetukset["teksti_ruokatauko"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_poissaolo = Color.FromArgb(Convert.ToInt32(asetukset["teksti_poissaolo"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_tyoryhma = Color.FromArgb(Convert.ToInt32(asetukset["teksti_tyoryhma"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_tyoryhma_ei_nv = Color.FromArgb(Convert.ToInt32(asetukset["teksti_tyoryhma_ei_nv"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_valinta = Color.FromArgb(Convert.ToInt32(asetukset["teksti_valinta"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_lasku = Color.FromArgb(Convert.ToInt32(asetukset["teksti_lasku"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_maksettu = Color.FromArgb(Convert.ToInt32(asetukset["teksti_maksettu"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_muokattava1 = Color.FromArgb(Convert.ToInt32(asetukset["teksti_muokattava1"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_muokattava2 = Color.FromArgb(Convert.ToInt32(asetukset["teksti_muokattava2"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_kaynti = Color.FromArgb(Convert.ToInt32(asetukset["teksti_kaynti"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_vapaa1 = Color.FromArgb(Convert.ToInt32(asetukset["teksti_vapaa1"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_vapaa2 = Color.FromArgb(Convert.ToInt32(asetukset["teksti_vapaa2"])); }
        catch (ArgumentException)
        {
        }

        try { teksti_vapaa3 = Color.FromArgb(Convert.ToInt32(asetukset["teksti_vapaa3"])); }
        catch (ArgumentException)
        {
        }

        try { kommentti_teksti = Color.FromArgb(Convert.ToInt32(asetukset["kommentti_teksti"])); }
        catch (ArgumentException)
        {
        }

        try { kommentti_piste = Color.FromArgb(Convert.ToInt32(asetukset["kommentti_piste"])); }
        catch (ArgumentException)
        {
        }

        try { kommentti_tausta = Color.FromArgb(Convert.ToInt32(asetukset["kommentti_tausta"])); }
        catch (ArgumentException)
        {
        }

        try { voimassaolo = Convert.ToInt32(asetukset["voimassaolo"]); }
        catch (ArgumentException)
        {
        }

        // Convert.ToDecimal keeps the stored decimal exact, so 13.46 comes back as 13.46.
        try { omavastuu = Convert.ToDecimal(asetukset["omavastuu"]); }
        catch (ArgumentException)
        {
        }

        try { korvausprosentti = Convert.ToDecimal(asetukset["korvausprosentti"]); }
        catch (ArgumentException)
        {
        }

        // Path for EmvAgentPolku, under the same missing-column rule as the others.
        try { emvAgentPolku = Convert.ToString(asetukset["emvAgentPolku"]); }
        catch (ArgumentException) { };

        try
        {
            // The stored string is split on commas, and each piece is added unless it is already
            // present. "a,b,a" gives [a, b]. The comparison is ordinal and case-sensitive, so "a"
            // and "A" both stay. An empty string splits into one empty piece, so the list becomes
            // a single empty entry.
            string a = Convert.ToString(asetukset["alapalkin_napit"]);

            string[] lyhytnumero = a.Split(',');
            // Reached only when the column exists, so a file without it keeps the five defaults
            // added at the top.
            AlapalkkiNapit.Clear();
            foreach (string b in lyhytnumero)
            {
                if (!AlapalkkiNapit.Contains(b))
                {
                    AlapalkkiNapit.Add(b);
                }
            }
        }
        catch (ArgumentException)
        {
        }

        
        // Runs once every setting is in place. On the missing-file path this call never happens,
        // so the active language stays whatever was selected before.
        global::Language.SelectActiveLanguage(kieli);
        return true;
    }

    /// <summary>
    /// Builds a new DataTable named asetukset with one typed column per saved setting and fills its
    /// single row from the static fields. The column names here are the keys LoadSettings looks up.
    /// A new setting therefore needs a column here, a row assignment here and a read there, all
    /// under the same name.
    /// </summary>
    private static DataTable teeAsetusTaulu()
    {
        DataTable asetukset = new DataTable("asetukset");
        // These locals share the names of the static fields they describe and hide them inside
        // this method. That is why the row assignments below name AppSettings.field explicitly.
        DataColumn serveri = new DataColumn("serveri", System.Type.GetType("System.String"));
        DataColumn kanta = new DataColumn("kanta", System.Type.GetType("System.String"));
        DataColumn tunnus = new DataColumn("tunnus", System.Type.GetType("System.String"));
        DataColumn salasana = new DataColumn("salasana", System.Type.GetType("System.String"));
        DataColumn k_tunnus = new DataColumn("k_tunnus", System.Type.GetType("System.String"));
        DataColumn k_salasana = new DataColumn("k_salasana", System.Type.GetType("System.String"));
        // Integer settings get Int32 columns; colors do too, as their ARGB values.
        DataColumn suojaustaso = new DataColumn("suojaustaso", System.Type.GetType("System.Int32"));
        DataColumn varausyksikko = new DataColumn("varausyksikko", System.Type.GetType("System.Int32"));
        DataColumn pikavaraus = new DataColumn("pikavaraus", System.Type.GetType("System.Boolean"));
        DataColumn vaakataso = new DataColumn("vaakataso", System.Type.GetType("System.Boolean"));
        DataColumn viikkonakyma = new DataColumn("viikkonakyma", System.Type.GetType("System.Boolean"));
        DataColumn kieli = new DataColumn("kieli", System.Type.GetType("System.Int32"));
        DataColumn solunleveys = new DataColumn("solunleveys", System.Type.GetType("System.Int32"));
        DataColumn paivitykset = new DataColumn("paivitykset", System.Type.GetType("System.Boolean"));
        DataColumn tuote_alv = new DataColumn("tuote_alv", System.Type.GetType("System.Int32"));
        DataColumn palvelu_alv = new DataColumn("palvelu_alv", System.Type.GetType("System.Int32"));
        // Fonts are stored as strings because the table holds their TypeConverter text, not Font
        // objects.
        DataColumn varausfontti = new DataColumn("varausfontti", System.Type.GetType("System.String"));
        DataColumn korosta_nykyhetki = new DataColumn("korosta_nykyhetki", System.Type.GetType("System.Boolean"));
        DataColumn salli_tyoryhmaton_varaus = new DataColumn("salli_tyoryhmaton_varaus", System.Type.GetType("System.Boolean"));
        DataColumn tietokanta_saie = new DataColumn("tietokanta_saie", System.Type.GetType("System.Boolean"));
        DataColumn tietokanta_saie_viive = new DataColumn("tietokanta_saie_viive", System.Type.GetType("System.Int32"));
        DataColumn nimien_naytto = new DataColumn("nimien_naytto", System.Type.GetType("System.Int32"));
        DataColumn nimien_haku = new DataColumn("nimien_haku", System.Type.GetType("System.Int32"));
        DataColumn nayta_varauksen_lisatiedot = new DataColumn("nayta_varauksen_lisatiedot", System.Type.GetType("System.Boolean"));
        DataColumn nayta_muokattava1 = new DataColumn("nayta_muokattava1", System.Type.GetType("System.Boolean"));
        DataColumn nayta_muokattava2 = new DataColumn("nayta_muokattava2", System.Type.GetType("System.Boolean"));
        DataColumn muokattava1 = new DataColumn("muokattava1", System.Type.GetType("System.String"));
        DataColumn muokattava2 = new DataColumn("muokattava2", System.Type.GetType("System.String"));
        DataColumn poissaolot_paivanakymassa = new DataColumn("poissaolot_paivanakymassa", System.Type.GetType("System.Boolean"));
        DataColumn nayta_htunnus = new DataColumn("nayta_htunnus", System.Type.GetType("System.Boolean"));
        DataColumn tyovuorolistojen_kesto = new DataColumn("tyovuorolistojen_kesto", System.Type.GetType("System.Int32"));
        // A Double column for a float field; the row assignment widens the value.
        DataColumn viivastyskorko = new DataColumn("viivastyskorko", System.Type.GetType("System.Double"));
        DataColumn varita_varaus_valikko = new DataColumn("varita_varaus_valikko", System.Type.GetType("System.Boolean"));
        DataColumn varausnakyman_paivitys = new DataColumn("varausnakyman_paivitys", System.Type.GetType("System.Boolean"));
        DataColumn varausnakyman_paivitys_viive = new DataColumn("varausnakyman_paivitys_viive", System.Type.GetType("System.Int32"));
        DataColumn tyontekijoiden_jarjestys = new DataColumn("tyontekijoiden_jarjestys", System.Type.GetType("System.Int32"));
        DataColumn nayta_tekijan_tyoryhma = new DataColumn("nayta_tekijan_tyoryhma", System.Type.GetType("System.Boolean"));
        DataColumn salli_pikavuorot = new DataColumn("salli_pikavuorot", System.Type.GetType("System.Boolean"));
        DataColumn solunkorkeus = new DataColumn("solunkorkeus", System.Type.GetType("System.Int32"));
        DataColumn nopeuta_vnakyman_varitysta = new DataColumn("nopeuta_vnakyman_varitysta", System.Type.GetType("System.Boolean"));
        DataColumn poistettu_kaksi_suluissa = new DataColumn("poistettu_kaksi_suluissa", System.Type.GetType("System.Boolean"));
        DataColumn poistettu_sulut_vnakyma = new DataColumn("poistettu_sulut_vnakyma", System.Type.GetType("System.Boolean"));
        DataColumn muokkaa_rivin_korkeutta_vaakanakymassa = new DataColumn("muokkaa_rivin_korkeutta_vaakanakymassa", System.Type.GetType("System.Boolean"));
        DataColumn palvelut_pikavarauksessa = new DataColumn("palvelut_pikavarauksessa", System.Type.GetType("System.Boolean"));
        DataColumn pikaviestin = new DataColumn("pikaviestin", System.Type.GetType("System.Boolean"));
        DataColumn muistio = new DataColumn("muistio", System.Type.GetType("System.Boolean"));
        DataColumn viestin_viive = new DataColumn("viestin_viive", System.Type.GetType("System.Int32"));
        DataColumn viestin_nimi = new DataColumn("viestin_nimi", System.Type.GetType("System.String"));
        DataColumn nayta_pikaviestit = new DataColumn("nayta_pikaviestit", System.Type.GetType("System.Boolean"));
        DataColumn sulje_hakulomake_varausta_avattaessa = new DataColumn("sulje_hakulomake_varausta_avattaessa", System.Type.GetType("System.Boolean"));
        DataColumn nayta_ikonipalkki = new DataColumn("nayta_ikonipalkki", System.Type.GetType("System.Boolean"));
        DataColumn sulje_hakulomake_asiakasta_avattaessa = new DataColumn("sulje_hakulomake_asiakasta_avattaessa", System.Type.GetType("System.Boolean"));
        DataColumn piilota_tekija_toissa = new DataColumn("piilota_tekija_toissa", System.Type.GetType("System.Boolean"));
        DataColumn laskun_maksuaika = new DataColumn("laskun_maksuaika", System.Type.GetType("System.Int32"));
        DataColumn varausnakyma_poistetut = new DataColumn("varausnakyma_poistetut", System.Type.GetType("System.Boolean"));
        DataColumn asiakaslomake_uusi_nakyma = new DataColumn("asiakaslomake_uusi_nakyma", System.Type.GetType("System.Boolean"));
        DataColumn nayta_laskulla_0alv = new DataColumn("nayta_laskulla_0alv", System.Type.GetType("System.Boolean"));
        DataColumn laskun_teksti_0alv = new DataColumn("laskun_teksti_0alv", System.Type.GetType("System.String"));
        DataColumn nayta_solujen_lisavarit = new DataColumn("nayta_solujen_lisavarit", System.Type.GetType("System.Boolean"));
        DataColumn tarkasta_admin_oikeudet = new DataColumn("tarkasta_admin_oikeudet", System.Type.GetType("System.Boolean"));
        DataColumn nayta_taukojen_lisatiedot = new DataColumn("nayta_taukojen_lisatiedot", System.Type.GetType("System.Boolean"));
        DataColumn sulje_asiakaskortit_uutta_avattaessa = new DataColumn("sulje_asiakaskortit_uutta_avattaessa", System.Type.GetType("System.Boolean"));
        DataColumn asiakaskortin_muutokset_varauslomakkeelta = new DataColumn("asiakaskortin_muutokset_varauslomakkeelta", System.Type.GetType("System.Boolean"));
        DataColumn salli_ajanvaraus_kaksoisklikkauksella = new DataColumn("salli_ajanvaraus_kaksoisklikkauksella", System.Type.GetType("System.Boolean"));
        DataColumn etahallinta_yhteys = new DataColumn("etahallinta_yhteys", System.Type.GetType("System.Boolean"));
        DataColumn etahallinta_portti = new DataColumn("etahallinta_portti", System.Type.GetType("System.Int32"));
        DataColumn laskun_tulostuksen_fonttikoko = new DataColumn("laskun_tulostuksen_fonttikoko", System.Type.GetType("System.Int32"));
        DataColumn nayta_help_painike = new DataColumn("nayta_help_painike", System.Type.GetType("System.Boolean"));
        DataColumn update_hae_beta_versiot = new DataColumn("update_hae_beta_versiot", System.Type.GetType("System.Boolean"));
        DataColumn maksuhuomautus_viesti = new DataColumn("maksuhuomautus_viesti", System.Type.GetType("System.String"));
        DataColumn etahallinta_piilota_alomake = new DataColumn("etahallinta_piilota_alomake", System.Type.GetType("System.Boolean"));
        DataColumn disabloi_tekija_tpiste_varauslomakkeelta = new DataColumn("disabloi_tekija_tpiste_varauslomakkeelta", System.Type.GetType("System.Boolean"));
        DataColumn varausPikkuFontti = new DataColumn("varausPikkuFontti", System.Type.GetType("System.String"));
        DataColumn nayta_palvelu_varausnakymassa = new DataColumn("nayta_palvelu_varausnakymassa", System.Type.GetType("System.Boolean"));
        DataColumn nayta_palvelun_lisatiedot_vnakymassa = new DataColumn("nayta_palvelun_lisatiedot_vnakymassa", System.Type.GetType("System.Boolean"));
        DataColumn nayta_katkoviivat_varausnakymassa = new DataColumn("nayta_katkoviivat_varausnakymassa", System.Type.GetType("System.Boolean"));
        DataColumn nayta_aika_varausnakymassa = new DataColumn("nayta_aika_varausnakymassa", System.Type.GetType("System.Boolean"));
        DataColumn sulje_lomakkeet_tallennettaessa = new DataColumn("sulje_lomakkeet_tallennettaessa", System.Type.GetType("System.Boolean"));
        DataColumn nayta_aika_tyhjissa_soluissa = new DataColumn("nayta_aika_tyhjissa_soluissa", System.Type.GetType("System.Boolean"));
        DataColumn lasku_selite_ehdotukset_kk = new DataColumn("lasku_selite_ehdotukset_kk", System.Type.GetType("System.Int32"));
        DataColumn laskutuspalvelu = new DataColumn("laskutuspalvelu", System.Type.GetType("System.Int32"));
        DataColumn laskutuspalvelu_kayttajatunnus = new DataColumn("laskutuspalvelu_kayttajatunnus", System.Type.GetType("System.String"));
        DataColumn laskutuspalvelu_salasana = new DataColumn("laskutuspalvelu_salasana", System.Type.GetType("System.String"));
        DataColumn laskutuspalvelu_debug = new DataColumn("laskutuspalvelu_debug", System.Type.GetType("System.Boolean"));
        DataColumn laskutuspalvelu_osoite = new DataColumn("laskutuspalvelu_osoite", System.Type.GetType("System.String"));
        DataColumn aktivointipalvelin = new DataColumn("aktivointipalvelin", System.Type.GetType("System.String"));
        DataColumn esta_offline_muutokset = new DataColumn("esta_offline_muutokset", System.Type.GetType("System.Boolean"));
        DataColumn maksuhuomautuslisa = new DataColumn("maksuhuomautuslisa", System.Type.GetType("System.Double"));
        DataColumn luo_toistuvista_laskutapahtumat = new DataColumn("luo_toistuvista_laskutapahtumat", System.Type.GetType("System.Boolean"));
        DataColumn asiakaskorttien_yhdistaminen = new DataColumn("asiakaskorttien_yhdistaminen", System.Type.GetType("System.Boolean"));
        DataColumn valittu_asiakas_autom_valinta = new DataColumn("valittu_asiakas_autom_valinta", System.Type.GetType("System.Boolean"));
        DataColumn asiakkaan_pikavalinta_listBox = new DataColumn("asiakkaan_pikavalinta_listBox", System.Type.GetType("System.Boolean"));
        DataColumn varauksen_lisatiedot_samalla_rivilla = new DataColumn("varauksen_lisatiedot_samalla_rivilla", System.Type.GetType("System.Boolean"));
        DataColumn ala_tulosta_yrityksen_tietoja_laskulle = new DataColumn("ala_tulosta_yrityksen_tietoja_laskulle", System.Type.GetType("System.Boolean"));
        DataColumn tasaa_laskun_summat_oikealle = new DataColumn("tasaa_laskun_summat_oikealle", System.Type.GetType("System.Boolean"));
        DataColumn kuitti_kapealle_paperille = new DataColumn("kuitti_kapealle_paperille", System.Type.GetType("System.Boolean"));
        DataColumn tulosta_tuotteen_lisatiedot_laskulle = new DataColumn("tulosta_tuotteen_lisatiedot_laskulle", System.Type.GetType("System.Boolean"));
        DataColumn luo_oletuksena_laskutapahtumat = new DataColumn("luo_oletuksena_laskutapahtumat", System.Type.GetType("System.Boolean"));
        DataColumn korjaa_varausnakyman_scrollaus = new DataColumn("korjaa_varausnakyman_scrollaus", System.Type.GetType("System.Boolean"));
        DataColumn mail_palvelin = new DataColumn("mail_palvelin", System.Type.GetType("System.String"));
        DataColumn mail_portti = new DataColumn("mail_portti", System.Type.GetType("System.Int32"));
        DataColumn mail_kayttaja = new DataColumn("mail_kayttaja", System.Type.GetType("System.String"));
        DataColumn mail_salasana = new DataColumn("mail_salasana", System.Type.GetType("System.String"));
        DataColumn mail_lahettaja = new DataColumn("mail_lahettaja", System.Type.GetType("System.String"));
        DataColumn mail_hakemisto = new DataColumn("mail_hakemisto", System.Type.GetType("System.String"));
        DataColumn lomake_palvelut_kehittynyt = new DataColumn("lomake_palvelut_kehittynyt", System.Type.GetType("System.Boolean"));
        DataColumn lomake_asiakashaku_kehittynyt = new DataColumn("lomake_asiakashaku_kehittynyt", System.Type.GetType("System.Boolean"));
        DataColumn lomake_varaushaku_kehittynyt = new DataColumn("lomake_varaushaku_kehittynyt", System.Type.GetType("System.Boolean"));
        DataColumn lomake_tilastot_kehittynyt = new DataColumn("lomake_tilastot_kehittynyt", System.Type.GetType("System.Boolean"));
        DataColumn lomake_kayntihaku_kehittynyt = new DataColumn("lomake_kayntihaku_kehittynyt", System.Type.GetType("System.Boolean"));
        DataColumn lomake_laskuhaku_kehittynyt = new DataColumn("lomake_laskuhaku_kehittynyt", System.Type.GetType("System.Boolean"));
        DataColumn lomake_pikaasiakashaku_esikatselu = new DataColumn("lomake_pikaasiakashaku_esikatselu", System.Type.GetType("System.Boolean"));
        DataColumn lomake_hae_myos_osoitteesta = new DataColumn("lomake_hae_myos_osoitteesta", System.Type.GetType("System.Boolean"));
        DataColumn lomake_varauskommentit = new DataColumn("lomake_varauskommentit", System.Type.GetType("System.Boolean"));
        DataColumn turv_muutokset_ajanvaraus = new DataColumn("turv_muutokset_ajanvaraus", System.Type.GetType("System.Boolean"));
        DataColumn turv_muutokset_asetukset = new DataColumn("turv_muutokset_asetukset", System.Type.GetType("System.Boolean"));
        DataColumn turv_muutokset_asiakaskortisto = new DataColumn("turv_muutokset_asiakaskortisto", System.Type.GetType("System.Boolean"));
        DataColumn turv_muutokset_laskutus = new DataColumn("turv_muutokset_laskutus", System.Type.GetType("System.Boolean"));
        DataColumn turv_poista_tekija = new DataColumn("turv_poista_tekija", System.Type.GetType("System.Boolean"));
        DataColumn turv_poista_toimipiste = new DataColumn("turv_poista_toimipiste", System.Type.GetType("System.Boolean"));
        DataColumn turv_kryptaa_tietokanta = new DataColumn("turv_kryptaa_tietokanta", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyovuorot = new DataColumn("turv_tyovuorot", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyovuorot_lom = new DataColumn("turv_tyovuorot_lom", System.Type.GetType("System.Boolean"));
        DataColumn turv_asiakas_valilehdet = new DataColumn("turv_asiakas_valilehdet", System.Type.GetType("System.Boolean"));
        
        // Placed with the general security columns. Column order only affects layout, since
        // LoadSettings finds columns by name.
        DataColumn turv_tyontekijan_kirjautuminen = new DataColumn("turv_tyontekijan_kirjautuminen", System.Type.GetType("System.Boolean"));

        DataColumn turv_katselu_ajanvaraus = new DataColumn("turv_katselu_ajanvaraus", System.Type.GetType("System.Boolean"));
        DataColumn turv_katselu_asiakaskortisto = new DataColumn("turv_katselu_asiakaskortisto", System.Type.GetType("System.Boolean"));
        DataColumn turv_tilastot = new DataColumn("turv_tilastot", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_muutokset_ajanvaraus = new DataColumn("turv_tyontekijan_muutokset_ajanvaraus", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_muutokset_asiakaskortisto = new DataColumn("turv_tyontekijan_muutokset_asiakaskortisto", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_muutokset_laskutus = new DataColumn("turv_tyontekijan_muutokset_laskutus", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_poista_tekija = new DataColumn("turv_tyontekijan_poista_tekija", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_poista_toimipiste = new DataColumn("turv_tyontekijan_poista_toimipiste", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_tyovuorot = new DataColumn("turv_tyontekijan_tyovuorot", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_tyovuorot_lom = new DataColumn("turv_tyontekijan_tyovuorot_lom", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_asiakas_valilehdet = new DataColumn("turv_tyontekijan_asiakas_valilehdet", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_katselu_ajanvaraus = new DataColumn("turv_tyontekijan_katselu_ajanvaraus", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_katselu_asiakaskortisto = new DataColumn("turv_tyontekijan_katselu_asiakaskortisto", System.Type.GetType("System.Boolean"));
        DataColumn turv_tyontekijan_tilastot = new DataColumn("turv_tyontekijan_tilastot", System.Type.GetType("System.Boolean"));
        DataColumn yrityksen_nimi = new DataColumn("yrityksen_nimi", System.Type.GetType("System.String"));
        DataColumn yrityksen_osoite = new DataColumn("yrityksen_osoite", System.Type.GetType("System.String"));
        DataColumn yrityksen_pnumero = new DataColumn("yrityksen_pnumero", System.Type.GetType("System.String"));
        DataColumn yrityksen_ppaikka = new DataColumn("yrityksen_ppaikka", System.Type.GetType("System.String"));
        DataColumn yrityksen_puhelin = new DataColumn("yrityksen_puhelin", System.Type.GetType("System.String"));
        DataColumn yrityksen_fax = new DataColumn("yrityksen_fax", System.Type.GetType("System.String"));
        DataColumn yrityksen_www = new DataColumn("yrityksen_www", System.Type.GetType("System.String"));
        DataColumn yrityksen_email = new DataColumn("yrityksen_email", System.Type.GetType("System.String"));
        DataColumn yrityksen_ytunnus = new DataColumn("yrityksen_ytunnus", System.Type.GetType("System.String"));
        DataColumn tili1_pankki = new DataColumn("tili1_pankki", System.Type.GetType("System.String"));
        DataColumn tili2_pankki = new DataColumn("tili2_pankki", System.Type.GetType("System.String"));
        DataColumn tili3_pankki = new DataColumn("tili3_pankki", System.Type.GetType("System.String"));
        DataColumn tili4_pankki = new DataColumn("tili4_pankki", System.Type.GetType("System.String"));
        DataColumn tili1_numero = new DataColumn("tili1_numero", System.Type.GetType("System.String"));
        DataColumn tili2_numero = new DataColumn("tili2_numero", System.Type.GetType("System.String"));
        DataColumn tili3_numero = new DataColumn("tili3_numero", System.Type.GetType("System.String"));
        DataColumn tili4_numero = new DataColumn("tili4_numero", System.Type.GetType("System.String"));
        DataColumn tili1_bic = new DataColumn("tili1_bic", System.Type.GetType("System.String"));
        DataColumn tili2_bic = new DataColumn("tili2_bic", System.Type.GetType("System.String"));
        DataColumn tili3_bic = new DataColumn("tili3_bic", System.Type.GetType("System.String"));
        DataColumn tili4_bic = new DataColumn("tili4_bic", System.Type.GetType("System.String"));
        // Colors as signed Int32 ARGB values.
        DataColumn tausta_varaus = new DataColumn("tausta_varaus", System.Type.GetType("System.Int32"));
        DataColumn tausta_nettivaraus = new DataColumn("tausta_nettivaraus", System.Type.GetType("System.Int32"));
        DataColumn tausta_ei_saapunut = new DataColumn("tausta_ei_saapunut", System.Type.GetType("System.Int32"));
        DataColumn tausta_tauko = new DataColumn("tausta_tauko", System.Type.GetType("System.Int32"));
        DataColumn tausta_ruokatauko = new DataColumn("tausta_ruokatauko", System.Type.GetType("System.Int32"));
        DataColumn tausta_poissaolo = new DataColumn("tausta_poissaolo", System.Type.GetType("System.Int32"));
        DataColumn tausta_tyoryhma = new DataColumn("tausta_tyoryhma", System.Type.GetType("System.Int32"));
        DataColumn tausta_kiinni = new DataColumn("tausta_kiinni", System.Type.GetType("System.Int32"));
        DataColumn tausta_tausta = new DataColumn("tausta_tausta", System.Type.GetType("System.Int32"));
        DataColumn tausta_tyhja = new DataColumn("tausta_tyhja", System.Type.GetType("System.Int32"));
        DataColumn tausta_valinta = new DataColumn("tausta_valinta", System.Type.GetType("System.Int32"));
        DataColumn tausta_reunat = new DataColumn("tausta_reunat", System.Type.GetType("System.Int32"));
        DataColumn tausta_lasku = new DataColumn("tausta_lasku", System.Type.GetType("System.Int32"));
        DataColumn tausta_maksettu = new DataColumn("tausta_maksettu", System.Type.GetType("System.Int32"));
        DataColumn tausta_muokattava1 = new DataColumn("tausta_muokattava1", System.Type.GetType("System.Int32"));
        DataColumn tausta_muokattava2 = new DataColumn("tausta_muokattava2", System.Type.GetType("System.Int32"));
        DataColumn tausta_kaynti = new DataColumn("tausta_kaynti", System.Type.GetType("System.Int32"));
        DataColumn tausta_vapaa1 = new DataColumn("tausta_vapaa1", System.Type.GetType("System.Int32"));
        DataColumn tausta_vapaa2 = new DataColumn("tausta_vapaa2", System.Type.GetType("System.Int32"));
        DataColumn tausta_vapaa3 = new DataColumn("tausta_vapaa3", System.Type.GetType("System.Int32"));
        DataColumn tausta_tyoryhma_ei_nv = new DataColumn("tausta_tyoryhma_ei_nv", System.Type.GetType("System.Int32"));
        DataColumn teksti_varaus = new DataColumn("teksti_varaus", System.Type.GetType("System.Int32"));
        DataColumn teksti_nettivaraus = new DataColumn("teksti_nettivaraus", System.Type.GetType("System.Int32"));
        DataColumn teksti_ei_saapunut = new DataColumn("teksti_ei_saapunut", System.Type.GetType("System.Int32"));
        DataColumn teksti_tauko = new DataColumn("teksti_tauko", System.Type.GetType("System.Int32"));
        DataColumn teksti_ruokatauko = new DataColumn("teksti_ruokatauko", System.Type.GetType("System.Int32"));
        DataColumn teksti_poissaolo = new DataColumn("teksti_poissaolo", System.Type.GetType("System.Int32"));
        DataColumn teksti_tyoryhma = new DataColumn("teksti_tyoryhma", System.Type.GetType("System.Int32"));
        DataColumn teksti_valinta = new DataColumn("teksti_valinta", System.Type.GetType("System.Int32"));
        DataColumn teksti_lasku = new DataColumn("teksti_lasku", System.Type.GetType("System.Int32"));
        DataColumn teksti_maksettu = new DataColumn("teksti_maksettu", System.Type.GetType("System.Int32"));
        DataColumn teksti_muokattava1 = new DataColumn("teksti_muokattava1", System.Type.GetType("System.Int32"));
        DataColumn teksti_muokattava2 = new DataColumn("teksti_muokattava2", System.Type.GetType("System.Int32"));
        DataColumn teksti_kaynti = new DataColumn("teksti_kaynti", System.Type.GetType("System.Int32"));
        DataColumn teksti_vapaa1 = new DataColumn("teksti_vapaa1", System.Type.GetType("System.Int32"));
        DataColumn teksti_vapaa2 = new DataColumn("teksti_vapaa2", System.Type.GetType("System.Int32"));
        DataColumn teksti_vapaa3 = new DataColumn("teksti_vapaa3", System.Type.GetType("System.Int32"));
        DataColumn teksti_tyoryhma_ei_nv = new DataColumn("teksti_tyoryhma_ei_nv", System.Type.GetType("System.Int32"));
        DataColumn kommentti_teksti = new DataColumn("kommentti_teksti", System.Type.GetType("System.Int32"));
        DataColumn kommentti_piste = new DataColumn("kommentti_piste", System.Type.GetType("System.Int32"));
        DataColumn kommentti_tausta = new DataColumn("kommentti_tausta", System.Type.GetType("System.Int32"));
        DataColumn vapaa1_on = new DataColumn("vapaa1_on", System.Type.GetType("System.String"));
        DataColumn vapaa2_on = new DataColumn("vapaa2_on", System.Type.GetType("System.String"));
        DataColumn vapaa3_on = new DataColumn("vapaa3_on", System.Type.GetType("System.String"));
        DataColumn vapaa1_ei = new DataColumn("vapaa1_ei", System.Type.GetType("System.String"));
        DataColumn vapaa2_ei = new DataColumn("vapaa2_ei", System.Type.GetType("System.String"));
        DataColumn vapaa3_ei = new DataColumn("vapaa3_ei", System.Type.GetType("System.String"));
        DataColumn vapaa1_kaytossa = new DataColumn("vapaa1_kaytossa", System.Type.GetType("System.Boolean"));
        DataColumn vapaa2_kaytossa = new DataColumn("vapaa2_kaytossa", System.Type.GetType("System.Boolean"));
        DataColumn vapaa3_kaytossa = new DataColumn("vapaa3_kaytossa", System.Type.GetType("System.Boolean"));
        DataColumn pankki_kaytossa = new DataColumn("pankki_kaytossa", System.Type.GetType("System.Int32"));
        DataColumn pankki_client_cert_serial = new DataColumn("pankki_client_cert_serial", System.Type.GetType("System.String"));
        DataColumn pankki_server_cert_serial = new DataColumn("pankki_server_cert_serial", System.Type.GetType("System.String"));
        DataColumn pankki_asiakasnumero = new DataColumn("pankki_asiakasnumero", System.Type.GetType("System.String"));
        DataColumn pankki_aineistoryhma = new DataColumn("pankki_aineistoryhma", System.Type.GetType("System.String"));
        DataColumn pankki_portti = new DataColumn("pankki_portti", System.Type.GetType("System.Int32"));
        DataColumn pankki_debug = new DataColumn("pankki_debug", System.Type.GetType("System.Boolean"));
        DataColumn emvAgentPolku = new DataColumn("emvAgentPolku", System.Type.GetType("System.String"));
        DataColumn voimassaolo = new DataColumn("voimassaolo", System.Type.GetType("System.Int32"));
        // Decimal columns keep the exact decimal value of the two money-like settings.
        DataColumn omavastuu = new DataColumn("omavastuu", System.Type.GetType("System.Decimal"));
        DataColumn korvausprosentti = new DataColumn("korvausprosentti", System.Type.GetType("System.Decimal"));
        // One string column holds the whole bottom-bar list, joined with commas.
        DataColumn alapalkin_napit = new DataColumn("alapalkin_napit", System.Type.GetType("System.String"));

        // Columns must be added before NewRow so the row has a slot for each. A name that is
        // assigned below but never added here would make the row indexer throw ArgumentException.
        asetukset.Columns.Add(serveri);
        asetukset.Columns.Add(kanta);
        asetukset.Columns.Add(tunnus);
        asetukset.Columns.Add(salasana);
        asetukset.Columns.Add(k_tunnus);
        asetukset.Columns.Add(k_salasana);
        asetukset.Columns.Add(suojaustaso);
        asetukset.Columns.Add(varausyksikko);
        asetukset.Columns.Add(pikavaraus);
        asetukset.Columns.Add(vaakataso);
        asetukset.Columns.Add(viikkonakyma);
        asetukset.Columns.Add(kieli);
        asetukset.Columns.Add(solunleveys);
        asetukset.Columns.Add(paivitykset);
        asetukset.Columns.Add(tuote_alv);
        asetukset.Columns.Add(palvelu_alv);
        asetukset.Columns.Add(varausfontti);
        asetukset.Columns.Add(korosta_nykyhetki);
        asetukset.Columns.Add(salli_tyoryhmaton_varaus);
        asetukset.Columns.Add(tietokanta_saie);
        asetukset.Columns.Add(tietokanta_saie_viive);
        asetukset.Columns.Add(nimien_naytto);
        asetukset.Columns.Add(nimien_haku);
        asetukset.Columns.Add(nayta_varauksen_lisatiedot);
        asetukset.Columns.Add(nayta_muokattava1);
        asetukset.Columns.Add(nayta_muokattava2);
        asetukset.Columns.Add(muokattava1);
        asetukset.Columns.Add(muokattava2);
        asetukset.Columns.Add(poissaolot_paivanakymassa);
        asetukset.Columns.Add(nayta_htunnus);
        asetukset.Columns.Add(tyovuorolistojen_kesto);
        asetukset.Columns.Add(viivastyskorko);
        asetukset.Columns.Add(varita_varaus_valikko);
        asetukset.Columns.Add(varausnakyman_paivitys);
        asetukset.Columns.Add(varausnakyman_paivitys_viive);
        asetukset.Columns.Add(tyontekijoiden_jarjestys);
        asetukset.Columns.Add(nayta_tekijan_tyoryhma);
        asetukset.Columns.Add(salli_pikavuorot);
        asetukset.Columns.Add(solunkorkeus);
        asetukset.Columns.Add(nopeuta_vnakyman_varitysta);
        asetukset.Columns.Add(poistettu_kaksi_suluissa);
        asetukset.Columns.Add(poistettu_sulut_vnakyma);
        asetukset.Columns.Add(muokkaa_rivin_korkeutta_vaakanakymassa);
        asetukset.Columns.Add(palvelut_pikavarauksessa);
        asetukset.Columns.Add(pikaviestin);
        asetukset.Columns.Add(muistio);
        asetukset.Columns.Add(viestin_nimi);
        asetukset.Columns.Add(viestin_viive);
        asetukset.Columns.Add(nayta_pikaviestit);
        asetukset.Columns.Add(sulje_hakulomake_varausta_avattaessa);
        asetukset.Columns.Add(nayta_ikonipalkki);
        asetukset.Columns.Add(sulje_hakulomake_asiakasta_avattaessa);
        asetukset.Columns.Add(piilota_tekija_toissa);
        asetukset.Columns.Add(laskun_maksuaika);
        asetukset.Columns.Add(varausnakyma_poistetut);
        asetukset.Columns.Add(asiakaslomake_uusi_nakyma);
        asetukset.Columns.Add(nayta_laskulla_0alv);
        asetukset.Columns.Add(laskun_teksti_0alv);
        asetukset.Columns.Add(nayta_solujen_lisavarit);
        asetukset.Columns.Add(tarkasta_admin_oikeudet);
        asetukset.Columns.Add(nayta_taukojen_lisatiedot);
        asetukset.Columns.Add(sulje_asiakaskortit_uutta_avattaessa);
        asetukset.Columns.Add(asiakaskortin_muutokset_varauslomakkeelta);
        asetukset.Columns.Add(salli_ajanvaraus_kaksoisklikkauksella);
        asetukset.Columns.Add(etahallinta_yhteys);
        asetukset.Columns.Add(etahallinta_portti);
        asetukset.Columns.Add(laskun_tulostuksen_fonttikoko);
        asetukset.Columns.Add(nayta_help_painike);
        asetukset.Columns.Add(update_hae_beta_versiot);
        asetukset.Columns.Add(maksuhuomautus_viesti);
        asetukset.Columns.Add(etahallinta_piilota_alomake);
        asetukset.Columns.Add(disabloi_tekija_tpiste_varauslomakkeelta);
        asetukset.Columns.Add(varausPikkuFontti);
        asetukset.Columns.Add(nayta_palvelu_varausnakymassa);
        asetukset.Columns.Add(nayta_palvelun_lisatiedot_vnakymassa);
        asetukset.Columns.Add(nayta_katkoviivat_varausnakymassa);
        asetukset.Columns.Add(nayta_aika_varausnakymassa);
        asetukset.Columns.Add(sulje_lomakkeet_tallennettaessa);
        asetukset.Columns.Add(nayta_aika_tyhjissa_soluissa);
        asetukset.Columns.Add(lasku_selite_ehdotukset_kk);
        asetukset.Columns.Add(laskutuspalvelu);
        asetukset.Columns.Add(laskutuspalvelu_kayttajatunnus);
        asetukset.Columns.Add(laskutuspalvelu_salasana);
        asetukset.Columns.Add(laskutuspalvelu_debug);
        asetukset.Columns.Add(laskutuspalvelu_osoite);
        asetukset.Columns.Add(aktivointipalvelin);
        asetukset.Columns.Add(esta_offline_muutokset);
        asetukset.Columns.Add(maksuhuomautuslisa);
        asetukset.Columns.Add(luo_toistuvista_laskutapahtumat);
        asetukset.Columns.Add(asiakaskorttien_yhdistaminen);
        asetukset.Columns.Add(valittu_asiakas_autom_valinta);
        asetukset.Columns.Add(asiakkaan_pikavalinta_listBox);
        asetukset.Columns.Add(varauksen_lisatiedot_samalla_rivilla);
        asetukset.Columns.Add(ala_tulosta_yrityksen_tietoja_laskulle);
        asetukset.Columns.Add(tasaa_laskun_summat_oikealle);
        asetukset.Columns.Add(kuitti_kapealle_paperille);
        asetukset.Columns.Add(tulosta_tuotteen_lisatiedot_laskulle);
        asetukset.Columns.Add(luo_oletuksena_laskutapahtumat);
        asetukset.Columns.Add(korjaa_varausnakyman_scrollaus);
        asetukset.Columns.Add(mail_palvelin);
        asetukset.Columns.Add(mail_portti);
        asetukset.Columns.Add(mail_kayttaja);
        asetukset.Columns.Add(mail_salasana);
        asetukset.Columns.Add(mail_lahettaja);
        asetukset.Columns.Add(mail_hakemisto);
        asetukset.Columns.Add(lomake_palvelut_kehittynyt);
        asetukset.Columns.Add(lomake_asiakashaku_kehittynyt);
        asetukset.Columns.Add(lomake_varaushaku_kehittynyt);
        asetukset.Columns.Add(lomake_tilastot_kehittynyt);
        asetukset.Columns.Add(lomake_kayntihaku_kehittynyt);
        asetukset.Columns.Add(lomake_laskuhaku_kehittynyt);
        asetukset.Columns.Add(lomake_pikaasiakashaku_esikatselu);
        asetukset.Columns.Add(lomake_hae_myos_osoitteesta);
        asetukset.Columns.Add(lomake_varauskommentit);
        asetukset.Columns.Add(turv_muutokset_ajanvaraus);
        asetukset.Columns.Add(turv_muutokset_asetukset);
        asetukset.Columns.Add(turv_muutokset_asiakaskortisto);
        asetukset.Columns.Add(turv_muutokset_laskutus);
        asetukset.Columns.Add(turv_poista_tekija);
        asetukset.Columns.Add(turv_poista_toimipiste);
        asetukset.Columns.Add(turv_kryptaa_tietokanta);
        asetukset.Columns.Add(turv_tyovuorot);
        asetukset.Columns.Add(turv_tyovuorot_lom);
        asetukset.Columns.Add(turv_asiakas_valilehdet);
        asetukset.Columns.Add(turv_tyontekijan_kirjautuminen);
        asetukset.Columns.Add(turv_katselu_ajanvaraus);
        asetukset.Columns.Add(turv_katselu_asiakaskortisto);
        asetukset.Columns.Add(turv_tilastot);
        asetukset.Columns.Add(turv_tyontekijan_muutokset_ajanvaraus);
        asetukset.Columns.Add(turv_tyontekijan_muutokset_asiakaskortisto);
        asetukset.Columns.Add(turv_tyontekijan_muutokset_laskutus);
        asetukset.Columns.Add(turv_tyontekijan_poista_tekija);
        asetukset.Columns.Add(turv_tyontekijan_poista_toimipiste);
        asetukset.Columns.Add(turv_tyontekijan_tyovuorot);
        asetukset.Columns.Add(turv_tyontekijan_tyovuorot_lom);
        asetukset.Columns.Add(turv_tyontekijan_asiakas_valilehdet);
        asetukset.Columns.Add(turv_tyontekijan_katselu_ajanvaraus);
        asetukset.Columns.Add(turv_tyontekijan_katselu_asiakaskortisto);
        asetukset.Columns.Add(turv_tyontekijan_tilastot);
        asetukset.Columns.Add(yrityksen_nimi);
        asetukset.Columns.Add(yrityksen_osoite);
        asetukset.Columns.Add(yrityksen_pnumero);
        asetukset.Columns.Add(yrityksen_ppaikka);
        asetukset.Columns.Add(yrityksen_puhelin);
        asetukset.Columns.Add(yrityksen_fax);
        asetukset.Columns.Add(yrityksen_www);
        asetukset.Columns.Add(yrityksen_email);
        asetukset.Columns.Add(yrityksen_ytunnus);
        asetukset.Columns.Add(tili1_pankki);
        asetukset.Columns.Add(tili2_pankki);
        asetukset.Columns.Add(tili3_pankki);
        asetukset.Columns.Add(tili4_pankki);
        asetukset.Columns.Add(tili1_numero);
        asetukset.Columns.Add(tili2_numero);
        asetukset.Columns.Add(tili3_numero);
        asetukset.Columns.Add(tili4_numero);
        asetukset.Columns.Add(tili1_bic);
        asetukset.Columns.Add(tili2_bic);
        asetukset.Columns.Add(tili3_bic);
        asetukset.Columns.Add(tili4_bic);
        asetukset.Columns.Add(tausta_varaus);
        asetukset.Columns.Add(tausta_nettivaraus);
        asetukset.Columns.Add(tausta_ei_saapunut);
        asetukset.Columns.Add(tausta_tauko);
        asetukset.Columns.Add(tausta_ruokatauko);
        asetukset.Columns.Add(tausta_poissaolo);
        asetukset.Columns.Add(tausta_tyoryhma);
        asetukset.Columns.Add(tausta_kiinni);
        asetukset.Columns.Add(tausta_tausta);
        asetukset.Columns.Add(tausta_tyhja);
        asetukset.Columns.Add(tausta_valinta);
        asetukset.Columns.Add(tausta_reunat);
        asetukset.Columns.Add(tausta_lasku);
        asetukset.Columns.Add(tausta_maksettu);
        asetukset.Columns.Add(tausta_muokattava1);
        asetukset.Columns.Add(tausta_muokattava2);
        asetukset.Columns.Add(tausta_kaynti);
        asetukset.Columns.Add(tausta_vapaa1);
        asetukset.Columns.Add(tausta_vapaa2);
        asetukset.Columns.Add(tausta_vapaa3);
        asetukset.Columns.Add(tausta_tyoryhma_ei_nv);
        asetukset.Columns.Add(teksti_varaus);
        asetukset.Columns.Add(teksti_nettivaraus);
        asetukset.Columns.Add(teksti_ei_saapunut);
        asetukset.Columns.Add(teksti_tauko);
        asetukset.Columns.Add(teksti_ruokatauko);
        asetukset.Columns.Add(teksti_poissaolo);
        asetukset.Columns.Add(teksti_tyoryhma);
        asetukset.Columns.Add(teksti_valinta);
        asetukset.Columns.Add(teksti_lasku);
        asetukset.Columns.Add(teksti_maksettu);
        asetukset.Columns.Add(teksti_muokattava1);
        asetukset.Columns.Add(teksti_muokattava2);
        asetukset.Columns.Add(teksti_kaynti);
        asetukset.Columns.Add(teksti_vapaa1);
        asetukset.Columns.Add(teksti_vapaa2);
        asetukset.Columns.Add(teksti_vapaa3);
        asetukset.Columns.Add(teksti_tyoryhma_ei_nv);
        asetukset.Columns.Add(kommentti_teksti);
        asetukset.Columns.Add(kommentti_piste);
        asetukset.Columns.Add(kommentti_tausta);
        asetukset.Columns.Add(vapaa1_on);
        asetukset.Columns.Add(vapaa2_on);
        asetukset.Columns.Add(vapaa3_on);
        asetukset.Columns.Add(vapaa1_ei);
        asetukset.Columns.Add(vapaa2_ei);
        asetukset.Columns.Add(vapaa3_ei);
        asetukset.Columns.Add(vapaa1_kaytossa);
        asetukset.Columns.Add(vapaa2_kaytossa);
        asetukset.Columns.Add(vapaa3_kaytossa);
        asetukset.Columns.Add(pankki_kaytossa);
        asetukset.Columns.Add(pankki_client_cert_serial);
        asetukset.Columns.Add(pankki_server_cert_serial);
        asetukset.Columns.Add(pankki_asiakasnumero);
        asetukset.Columns.Add(pankki_aineistoryhma);
        asetukset.Columns.Add(pankki_portti);
        asetukset.Columns.Add(pankki_debug);
        asetukset.Columns.Add(emvAgentPolku);
        asetukset.Columns.Add(voimassaolo);
        asetukset.Columns.Add(omavastuu);
        asetukset.Columns.Add(korvausprosentti);
        asetukset.Columns.Add(alapalkin_napit);
        

        // The new row starts with DBNull in every column. A column added above but not assigned
        // below would be saved as DBNull, which the numeric and Boolean reads in LoadSettings
        // cannot convert.
        DataRow asetus_rivi = asetukset.NewRow();
        asetus_rivi["serveri"] = AppSettings.serveri;
        asetus_rivi["kanta"] = AppSettings.kanta;
        asetus_rivi["tunnus"] = AppSettings.tunnus;
        asetus_rivi["salasana"] = AppSettings.salasana;
        asetus_rivi["k_tunnus"] = AppSettings.k_tunnus;
        asetus_rivi["k_salasana"] = AppSettings.k_salasana;
        asetus_rivi["suojaustaso"] = AppSettings.suojaustaso;
        asetus_rivi["varausyksikko"] = AppSettings.varausyksikko;
        asetus_rivi["pikavaraus"] = AppSettings.pikavaraus;
        // The unqualified name reads the static field, because the local column is called
        // vaakataso and nothing hides vaaka.
        asetus_rivi["vaakataso"] = vaaka;
        asetus_rivi["viikkonakyma"] = AppSettings.viikkonakyma;
        asetus_rivi["kieli"] = AppSettings.kieli;
        asetus_rivi["solunleveys"] = AppSettings.solunleveys;
        asetus_rivi["paivitykset"] = AppSettings.paivitykset;
        asetus_rivi["tuote_alv"] = AppSettings.tuote_alv;
        asetus_rivi["palvelu_alv"] = AppSettings.palvelu_alv;            
        asetus_rivi["korosta_nykyhetki"] = AppSettings.korosta_nykyhetki;
        asetus_rivi["salli_tyoryhmaton_varaus"] = AppSettings.salli_tyoryhmaton_varaus;
        asetus_rivi["tietokanta_saie"] = AppSettings.tietokanta_saie;
        asetus_rivi["tietokanta_saie_viive"] = AppSettings.tietokanta_saie_viive;
        asetus_rivi["nimien_naytto"] = AppSettings.nimien_naytto;
        asetus_rivi["nimien_haku"] = AppSettings.nimien_haku;
        asetus_rivi["nayta_varauksen_lisatiedot"] = AppSettings.nayta_varauksen_lisatiedot;
        asetus_rivi["nayta_htunnus"] = AppSettings.nayta_htunnus;
        asetus_rivi["tyovuorolistojen_kesto"] = AppSettings.tyovuorolistojen_kesto;
        // The float is boxed and converted to double by the Double column, so 15f is stored as 15.
        asetus_rivi["viivastyskorko"] = AppSettings.viivastyskorko;
        asetus_rivi["varausnakyman_paivitys"] = AppSettings.varausnakyman_paivitys;
        asetus_rivi["varausnakyman_paivitys_viive"] = AppSettings.varausnakyman_paivitys_viive;
        asetus_rivi["tyontekijoiden_jarjestys"] = AppSettings.tyontekijoiden_jarjestys;
        asetus_rivi["nayta_tekijan_tyoryhma"] = AppSettings.nayta_tekijan_tyoryhma;
        asetus_rivi["salli_pikavuorot"] = AppSettings.salli_pikavuorot;
        asetus_rivi["solunkorkeus"] = AppSettings.solunkorkeus;
        asetus_rivi["nopeuta_vnakyman_varitysta"] = AppSettings.nopeuta_vnakyman_varitysta;
        asetus_rivi["poistettu_kaksi_suluissa"] = AppSettings.poistettu_kaksi_suluissa;
        asetus_rivi["poistettu_sulut_vnakyma"] = AppSettings.poistettu_sulut_vnakyma;
        asetus_rivi["muokkaa_rivin_korkeutta_vaakanakymassa"] = AppSettings.muokkaa_rivin_korkeutta_vaakanakymassa;
        asetus_rivi["palvelut_pikavarauksessa"] = AppSettings.palvelut_pikavarauksessa;
        asetus_rivi["pikaviestin"] = AppSettings.pikaviestin;
        asetus_rivi["muistio"] = AppSettings.muistio;
        asetus_rivi["viestin_nimi"] = AppSettings.viestin_nimi;
        asetus_rivi["viestin_viive"] = AppSettings.viestin_viive;
        asetus_rivi["nayta_pikaviestit"] = AppSettings.nayta_pikaviestit;
        asetus_rivi["sulje_hakulomake_varausta_avattaessa"] = AppSettings.sulje_hakulomake_varausta_avattaessa;
        asetus_rivi["nayta_ikonipalkki"] = AppSettings.nayta_ikonipalkki;
        asetus_rivi["sulje_hakulomake_asiakasta_avattaessa"] = AppSettings.sulje_hakulomake_asiakasta_avattaessa;
        asetus_rivi["piilota_tekija_toissa"] = AppSettings.piilota_tekija_toissa;
        asetus_rivi["laskun_maksuaika"] = AppSettings.laskun_maksuaika;
        asetus_rivi["varausnakyma_poistetut"] = AppSettings.varausnakyma_poistetut;
        asetus_rivi["asiakaslomake_uusi_nakyma"] = AppSettings.asiakaslomake_uusi_nakyma;
        asetus_rivi["varita_varaus_valikko"] = AppSettings.varita_varaus_valikko;
        asetus_rivi["nayta_laskulla_0alv"] = AppSettings.nayta_laskulla_0alv;
        asetus_rivi["laskun_teksti_0alv"] = AppSettings.laskun_teksti_0alv;
        asetus_rivi["nayta_solujen_lisavarit"] = AppSettings.nayta_solujen_lisavarit;
        asetus_rivi["tarkasta_admin_oikeudet"] = AppSettings.tarkasta_admin_oikeudet;
        asetus_rivi["nayta_taukojen_lisatiedot"] = AppSettings.nayta_taukojen_lisatiedot;
        asetus_rivi["sulje_asiakaskortit_uutta_avattaessa"] = AppSettings.sulje_asiakaskortit_uutta_avattaessa;
        asetus_rivi["asiakaskortin_muutokset_varauslomakkeelta"] = AppSettings.asiakaskortin_muutokset_varauslomakkeelta;
        asetus_rivi["salli_ajanvaraus_kaksoisklikkauksella"] = AppSettings.salli_ajanvaraus_kaksoisklikkauksella;
        asetus_rivi["etahallinta_yhteys"] = AppSettings.etahallinta_yhteys;
        asetus_rivi["etahallinta_portti"] = AppSettings.etahallinta_portti;
        asetus_rivi["laskun_tulostuksen_fonttikoko"] = AppSettings.laskun_tulostuksen_fonttikoko;
        asetus_rivi["nayta_help_painike"] = AppSettings.nayta_help_painike;
        asetus_rivi["update_hae_beta_versiot"] = AppSettings.update_hae_beta_versiot;
        asetus_rivi["maksuhuomautus_viesti"] = AppSettings.maksuhuomautus_viesti;
        asetus_rivi["etahallinta_piilota_alomake"] = AppSettings.etahallinta_piilota_alomake;
        asetus_rivi["disabloi_tekija_tpiste_varauslomakkeelta"] = AppSettings.disabloi_tekija_tpiste_varauslomakkeelta;
        // One converter instance handles both fonts. Its string form is what LoadSettings parses
        // back with a converter of the same type.
        System.ComponentModel.TypeConverter font_conv;
        font_conv = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Font));
        asetus_rivi["varausfontti"] = font_conv.ConvertToString(AppSettings.varausfontti);
        asetus_rivi["varausPikkuFontti"] = font_conv.ConvertToString(AppSettings.varausPikkuFontti);            
        asetus_rivi["nayta_palvelu_varausnakymassa"] = AppSettings.nayta_palvelu_varausnakymassa;
        asetus_rivi["nayta_palvelun_lisatiedot_vnakymassa"] = AppSettings.nayta_palvelun_lisatiedot_vnakymassa;
        asetus_rivi["nayta_katkoviivat_varausnakymassa"] = AppSettings.nayta_katkoviivat_varausnakymassa;
        asetus_rivi["nayta_aika_varausnakymassa"] = AppSettings.nayta_aika_varausnakymassa;
        asetus_rivi["sulje_lomakkeet_tallennettaessa"] = AppSettings.sulje_lomakkeet_tallennettaessa;
        asetus_rivi["nayta_aika_tyhjissa_soluissa"] = AppSettings.nayta_aika_tyhjissa_soluissa;
        asetus_rivi["lasku_selite_ehdotukset_kk"] = AppSettings.lasku_selite_ehdotukset_kk;
        asetus_rivi["laskutuspalvelu"] = AppSettings.laskutuspalvelu;
        asetus_rivi["laskutuspalvelu_kayttajatunnus"] = AppSettings.laskutuspalvelu_kayttajatunnus;
        asetus_rivi["laskutuspalvelu_salasana"] = AppSettings.laskutuspalvelu_salasana;
        asetus_rivi["laskutuspalvelu_debug"] = AppSettings.laskutuspalvelu_debug;
        asetus_rivi["laskutuspalvelu_osoite"] = AppSettings.laskutuspalvelu_osoite;
        asetus_rivi["aktivointipalvelin"] = AppSettings.aktivointipalvelin;
        asetus_rivi["esta_offline_muutokset"] = AppSettings.esta_offline_muutokset;
        asetus_rivi["maksuhuomautuslisa"] = AppSettings.maksuhuomautuslisa;
        asetus_rivi["luo_toistuvista_laskutapahtumat"] = AppSettings.luo_toistuvista_laskutapahtumat;
        asetus_rivi["asiakaskorttien_yhdistaminen"] = AppSettings.asiakaskorttien_yhdistaminen;
        asetus_rivi["valittu_asiakas_autom_valinta"] = AppSettings.valittu_asiakas_autom_valinta;
        asetus_rivi["asiakkaan_pikavalinta_listBox"] = AppSettings.asiakkaan_pikavalinta_listBox;
        asetus_rivi["varauksen_lisatiedot_samalla_rivilla"] = AppSettings.varauksen_lisatiedot_samalla_rivilla;
        asetus_rivi["ala_tulosta_yrityksen_tietoja_laskulle"] = AppSettings.ala_tulosta_yrityksen_tietoja_laskulle;
        asetus_rivi["tasaa_laskun_summat_oikealle"] = AppSettings.tasaa_laskun_summat_oikealle;
        asetus_rivi["kuitti_kapealle_paperille"] = AppSettings.kuitti_kapealle_paperille;
        asetus_rivi["tulosta_tuotteen_lisatiedot_laskulle"] = AppSettings.tulosta_tuotteen_lisatiedot_laskulle;
        asetus_rivi["luo_oletuksena_laskutapahtumat"] = AppSettings.luo_oletuksena_laskutapahtumat;
        asetus_rivi["korjaa_varausnakyman_scrollaus"] = AppSettings.korjaa_varausnakyman_scrollaus;
        asetus_rivi["mail_palvelin"] = AppSettings.mail_palvelin;
        asetus_rivi["mail_portti"] = AppSettings.mail_portti;
        asetus_rivi["mail_kayttaja"] = AppSettings.mail_kayttaja;
        asetus_rivi["mail_salasana"] = AppSettings.mail_salasana;
        asetus_rivi["mail_lahettaja"] = AppSettings.mail_lahettaja;
        asetus_rivi["mail_hakemisto"] = AppSettings.mail_hakemisto;
        asetus_rivi["nayta_muokattava1"] = AppSettings.nayta_muokattava1;
        asetus_rivi["nayta_muokattava2"] = AppSettings.nayta_muokattava2;
        asetus_rivi["muokattava1"] = AppSettings.muokattava1;
        asetus_rivi["muokattava2"] = AppSettings.muokattava2;
        asetus_rivi["poissaolot_paivanakymassa"] = AppSettings.poissaolot_paivanakymassa;
        asetus_rivi["lomake_palvelut_kehittynyt"] = AppSettings.lomake_palvelut_kehittynyt;
        asetus_rivi["lomake_asiakashaku_kehittynyt"] = AppSettings.lomake_asiakashaku_kehittynyt;
        asetus_rivi["lomake_varaushaku_kehittynyt"] = AppSettings.lomake_varaushaku_kehittynyt;
        asetus_rivi["lomake_tilastot_kehittynyt"] = AppSettings.lomake_tilastot_kehittynyt;
        asetus_rivi["lomake_kayntihaku_kehittynyt"] = AppSettings.lomake_kayntihaku_kehittynyt;
        asetus_rivi["lomake_laskuhaku_kehittynyt"] = AppSettings.lomake_laskuhaku_kehittynyt;
        asetus_rivi["lomake_pikaasiakashaku_esikatselu"] = AppSettings.lomake_pikaasiakashaku_esikatselu;
        asetus_rivi["lomake_hae_myos_osoitteesta"] = AppSettings.lomake_hae_myos_osoitteesta;
        asetus_rivi["lomake_varauskommentit"] = AppSettings.lomake_varauskommentit;
        asetus_rivi["turv_muutokset_ajanvaraus"] = AppSettings.turv_muutokset_ajanvaraus;
        asetus_rivi["turv_muutokset_asetukset"] = AppSettings.turv_muutokset_asetukset;
        asetus_rivi["turv_muutokset_asiakaskortisto"] = AppSettings.turv_muutokset_asiakaskortisto;
        asetus_rivi["turv_muutokset_laskutus"] = AppSettings.turv_muutokset_laskutus;
        asetus_rivi["turv_poista_tekija"] = AppSettings.turv_poista_tekija;
        asetus_rivi["turv_poista_toimipiste"] = AppSettings.turv_poista_toimipiste;            
        asetus_rivi["turv_kryptaa_tietokanta"] = AppSettings.turv_kryptaa_tietokanta;
        asetus_rivi["turv_tyovuorot"] = AppSettings.turv_tyovuorot;
        asetus_rivi["turv_tyovuorot_lom"] = AppSettings.turv_tyovuorot_lom;
        asetus_rivi["turv_asiakas_valilehdet"] = AppSettings.turv_asiakas_valilehdet;
        asetus_rivi["turv_tyontekijan_kirjautuminen"] = AppSettings.turv_tyontekijan_kirjautuminen;
        asetus_rivi["turv_katselu_ajanvaraus"] = AppSettings.turv_katselu_ajanvaraus;
        asetus_rivi["turv_katselu_asiakaskortisto"] = AppSettings.turv_katselu_asiakaskortisto;
        asetus_rivi["turv_tilastot"] = AppSettings.turv_tilastot;
        asetus_rivi["turv_tyontekijan_muutokset_ajanvaraus"] = AppSettings.turv_tyontekijan_muutokset_ajanvaraus;
        asetus_rivi["turv_tyontekijan_muutokset_asiakaskortisto"] = AppSettings.turv_tyontekijan_muutokset_asiakaskortisto;
        asetus_rivi["turv_tyontekijan_muutokset_laskutus"] = AppSettings.turv_tyontekijan_muutokset_laskutus;
        asetus_rivi["turv_tyontekijan_poista_tekija"] = AppSettings.turv_tyontekijan_poista_tekija;
        asetus_rivi["turv_tyontekijan_poista_toimipiste"] = AppSettings.turv_tyontekijan_poista_toimipiste;
        asetus_rivi["turv_tyontekijan_tyovuorot"] = AppSettings.turv_tyontekijan_tyovuorot;
        asetus_rivi["turv_tyontekijan_tyovuorot_lom"] = AppSettings.turv_tyontekijan_tyovuorot_lom;
        asetus_rivi["turv_tyontekijan_asiakas_valilehdet"] = AppSettings.turv_tyontekijan_asiakas_valilehdet;
        asetus_rivi["turv_tyontekijan_katselu_ajanvaraus"] = AppSettings.turv_tyontekijan_katselu_ajanvaraus;
        asetus_rivi["turv_tyontekijan_katselu_asiakaskortisto"] = AppSettings.turv_tyontekijan_katselu_asiakaskortisto;
        asetus_rivi["turv_tyontekijan_tilastot"] = AppSettings.turv_tyontekijan_tilastot;
        asetus_rivi["yrityksen_nimi"] = AppSettings.yrityksen_nimi;
        asetus_rivi["yrityksen_osoite"] = AppSettings.yrityksen_osoite;
        asetus_rivi["yrityksen_pnumero"] = AppSettings.yrityksen_pnumero;
        asetus_rivi["yrityksen_ppaikka"] = AppSettings.yrityksen_ppaikka;
        asetus_rivi["yrityksen_puhelin"] = AppSettings.yrityksen_puhelin;
        asetus_rivi["yrityksen_fax"] = AppSettings.yrityksen_fax;
        asetus_rivi["yrityksen_www"] = AppSettings.yrityksen_www;
        asetus_rivi["yrityksen_email"] = AppSettings.yrityksen_email;
        asetus_rivi["yrityksen_ytunnus"] = AppSettings.yrityksen_ytunnus;
        asetus_rivi["tili1_pankki"] = AppSettings.tili1_pankki;
        asetus_rivi["tili2_pankki"] = AppSettings.tili2_pankki;
        asetus_rivi["tili3_pankki"] = AppSettings.tili3_pankki;
        asetus_rivi["tili4_pankki"] = AppSettings.tili4_pankki;
        asetus_rivi["tili1_numero"] = AppSettings.tili1_numero;
        asetus_rivi["tili2_numero"] = AppSettings.tili2_numero;
        asetus_rivi["tili3_numero"] = AppSettings.tili3_numero;
        asetus_rivi["tili4_numero"] = AppSettings.tili4_numero;
        asetus_rivi["tili1_bic"] = AppSettings.tili1_bic;
        asetus_rivi["tili2_bic"] = AppSettings.tili2_bic;
        asetus_rivi["tili3_bic"] = AppSettings.tili3_bic;
        asetus_rivi["tili4_bic"] = AppSettings.tili4_bic;
        // ToArgb packs alpha, red, green and blue into one int. tausta_varaus, with red 223, green
        // 248, blue 255 and alpha 255, becomes 0xFFDFF8FF and is stored as -2098945.
        asetus_rivi["tausta_varaus"] = AppSettings.tausta_varaus.ToArgb();
        asetus_rivi["tausta_nettivaraus"] = AppSettings.tausta_nettivaraus.ToArgb();
        asetus_rivi["tausta_ei_saapunut"] = AppSettings.tausta_ei_saapunut.ToArgb();
        asetus_rivi["tausta_tauko"] = AppSettings.tausta_tauko.ToArgb();
        asetus_rivi["tausta_ruokatauko"] = AppSettings.tausta_ruokatauko.ToArgb();
        asetus_rivi["tausta_poissaolo"] = AppSettings.tausta_poissaolo.ToArgb();
        asetus_rivi["tausta_tyoryhma"] = AppSettings.tausta_tyoryhma.ToArgb();
        asetus_rivi["tausta_tyoryhma_ei_nv"] = AppSettings.tausta_tyoryhma_ei_nv.ToArgb();
        asetus_rivi["tausta_kiinni"] = AppSettings.tausta_kiinni.ToArgb();
        asetus_rivi["tausta_tausta"] = AppSettings.tausta_tausta.ToArgb();
        asetus_rivi["tausta_tyhja"] = AppSettings.tausta_tyhja.ToArgb();
        // For the system highlight color, this stores its RGB as resolved at save time.
        asetus_rivi["tausta_valinta"] = AppSettings.tausta_valinta.ToArgb();
        asetus_rivi["tausta_reunat"] = AppSettings.tausta_reunat.ToArgb();
        asetus_rivi["tausta_lasku"] = AppSettings.tausta_lasku.ToArgb();
        asetus_rivi["tausta_maksettu"] = AppSettings.tausta_maksettu.ToArgb();
        asetus_rivi["tausta_muokattava1"] = AppSettings.tausta_muokattava1.ToArgb();
        asetus_rivi["tausta_muokattava2"] = AppSettings.tausta_muokattava2.ToArgb();
        asetus_rivi["tausta_kaynti"] = AppSettings.tausta_kaynti.ToArgb();
        asetus_rivi["tausta_vapaa1"] = AppSettings.tausta_vapaa1.ToArgb();
        asetus_rivi["tausta_vapaa2"] = AppSettings.tausta_vapaa2.ToArgb();
        asetus_rivi["tausta_vapaa3"] = AppSettings.tausta_vapaa3.ToArgb();
        asetus_rivi["teksti_varaus"] = AppSettings.teksti_varaus.ToArgb();
        asetus_rivi["teksti_nettivaraus"] = AppSettings.teksti_nettivaraus.ToArgb();
        asetus_rivi["teksti_ei_saapunut"] = AppSettings.teksti_ei_saapunut.ToArgb();
        asetus_rivi["teksti_tauko"] = AppSettings.teksti_tauko.ToArgb();
        asetus_rivi["teksti_ruokatauko"] = AppSettings.teksti_ruokatauko.ToArgb();
        asetus_rivi["teksti_poissaolo"] = AppSettings.teksti_poissaolo.ToArgb();
        asetus_rivi["teksti_tyoryhma"] = AppSettings.teksti_tyoryhma.ToArgb();
        asetus_rivi["teksti_tyoryhma_ei_nv"] = AppSettings.teksti_tyoryhma_ei_nv.ToArgb();            
        asetus_rivi["teksti_valinta"] = AppSettings.teksti_valinta.ToArgb();
        asetus_rivi["teksti_lasku"] = AppSettings.teksti_lasku.ToArgb();
        asetus_rivi["teksti_maksettu"] = AppSettings.teksti_maksettu.ToArgb();
        asetus_rivi["teksti_muokattava1"] = AppSettings.teksti_muokattava1.ToArgb();
        asetus_rivi["teksti_muokattava2"] = AppSettings.teksti_muokattava2.ToArgb();
        asetus_rivi["teksti_kaynti"] = AppSettings.teksti_kaynti.ToArgb();
        asetus_rivi["teksti_vapaa1"] = AppSettings.teksti_vapaa1.ToArgb();
        asetus_rivi["teksti_vapaa2"] = AppSettings.teksti_vapaa2.ToArgb();
        asetus_rivi["teksti_vapaa3"] = AppSettings.teksti_vapaa3.ToArgb();
        asetus_rivi["kommentti_teksti"] = AppSettings.kommentti_teksti.ToArgb();
        asetus_rivi["kommentti_piste"] = AppSettings.kommentti_piste.ToArgb();
        asetus_rivi["kommentti_tausta"] = AppSettings.kommentti_tausta.ToArgb();
        asetus_rivi["vapaa1_on"] = AppSettings.vapaa1_on;
        asetus_rivi["vapaa2_on"] = AppSettings.vapaa2_on;
        asetus_rivi["vapaa3_on"] = AppSettings.vapaa3_on;
        asetus_rivi["vapaa1_ei"] = AppSettings.vapaa1_ei;
        asetus_rivi["vapaa2_ei"] = AppSettings.vapaa2_ei;
        asetus_rivi["vapaa3_ei"] = AppSettings.vapaa3_ei;
        asetus_rivi["vapaa1_kaytossa"] = AppSettings.vapaa1_kaytossa;
        asetus_rivi["vapaa2_kaytossa"] = AppSettings.vapaa2_kaytossa;
        asetus_rivi["vapaa3_kaytossa"] = AppSettings.vapaa3_kaytossa;
        asetus_rivi["pankki_kaytossa"] = AppSettings.pankki_kaytossa;
        asetus_rivi["pankki_client_cert_serial"] = AppSettings.pankki_client_cert_serial;
        asetus_rivi["pankki_server_cert_serial"] = AppSettings.pankki_server_cert_serial;
        asetus_rivi["pankki_asiakasnumero"] = AppSettings.pankki_asiakasnumero;
        asetus_rivi["pankki_aineistoryhma"] = AppSettings.pankki_aineistoryhma;
        asetus_rivi["pankki_portti"] = AppSettings.pankki_portti;
        asetus_rivi["pankki_debug"] = AppSettings.pankki_debug;
        asetus_rivi["emvAgentPolku"] = AppSettings.emvAgentPolku;
        asetus_rivi["voimassaolo"] = AppSettings.voimassaolo;
        // The decimals go into their Decimal columns unchanged.
        asetus_rivi["omavastuu"] = AppSettings.omavastuu;
        asetus_rivi["korvausprosentti"] = AppSettings.korvausprosentti;

        // Joins the list with commas and no trailing comma: [lisaa_kaynti, hae_kaynti] becomes
        // lisaa_kaynti,hae_kaynti, and an empty list becomes an empty string. A key that itself
        // contains a comma would be split into two keys on the next load.
        string a = "";
        for (int j = 0; j < AlapalkkiNapit.Count; j++)
        {
            a = a + AlapalkkiNapit[j];
            if(j < AlapalkkiNapit.Count - 1) {
                a = a + ",";
            }
            
        }

        asetus_rivi["alapalkin_napit"] = a;

        // Adding the row makes it Rows[0], the row LoadSettings reads.
        asetukset.Rows.Add(asetus_rivi);

        // Returned without a DataSet; SaveSettings attaches it to a new one.
        return asetukset;
    }

    /// <summary>
    /// Plain wrappers over the fields, with no validation, no change event and no write to disk. A
    /// change lasts for the life of the process and reaches the file only through SaveSettings.
    /// </summary>
    public static string MessageName { get { return viestin_nimi; } set { viestin_nimi = value; } }
    public static int MessageDelay { get { return viestin_viive; } set { viestin_viive = value; } }
    public static bool InstantMessagingEnabled { get { return pikaviestin; } set { pikaviestin = value; } }
    public static bool NotepadEnabled { get { return muistio; } set { muistio = value; } }
    public static bool ShowInstantMessages { get { return nayta_pikaviestit; } set { nayta_pikaviestit = value; } }
    public static bool CloseSearchFormOnBooking { get { return sulje_hakulomake_varausta_avattaessa; } set { sulje_hakulomake_varausta_avattaessa = value; } }
    public static bool CloseSearchFormOnCustomer { get { return sulje_hakulomake_asiakasta_avattaessa; } set { sulje_hakulomake_asiakasta_avattaessa = value; } }
    public static bool ShowIconBar { get { return nayta_ikonipalkki; } set { nayta_ikonipalkki = value; } }
    public static bool HideEmployeeInFront { get { return piilota_tekija_toissa; } set { piilota_tekija_toissa = value; } }
    public static bool ShowDeletedBookings { get { return varausnakyma_poistetut; } set { varausnakyma_poistetut = value; } }
    /// <summary>
    /// Stored as given; any number, zero or negative included, is saved and loaded back unchanged.
    /// </summary>
    public static int InvoicePaymentDays { get { return laskun_maksuaika; } set { laskun_maksuaika = value; } }
    public static bool UseNewCustomerView { get { return asiakaslomake_uusi_nakyma; } set { asiakaslomake_uusi_nakyma = value; } }
    public static bool ShowZeroVatOnInvoice { get { return nayta_laskulla_0alv; } set { nayta_laskulla_0alv = value; } }
    public static string ZeroVatInvoiceText { get { return laskun_teksti_0alv; } set { laskun_teksti_0alv = value; } }
    public static bool ShowCellColors { get { return nayta_solujen_lisavarit; } set { nayta_solujen_lisavarit = value; } }
    public static bool CheckAdminRights { get { return tarkasta_admin_oikeudet; } set { tarkasta_admin_oikeudet = value; } }
    public static bool ShowBreakDetails { get { return nayta_taukojen_lisatiedot; } set { nayta_taukojen_lisatiedot = value; } }
    public static bool CloseCustomerCardsOnNew { get { return sulje_asiakaskortit_uutta_avattaessa; } set { sulje_asiakaskortit_uutta_avattaessa = value; } }
    public static bool CustomerCardChangesFromBooking { get { return asiakaskortin_muutokset_varauslomakkeelta; } set { asiakaskortin_muutokset_varauslomakkeelta = value; } }
    public static bool AllowDoubleClickBooking { get { return salli_ajanvaraus_kaksoisklikkauksella; } set { salli_ajanvaraus_kaksoisklikkauksella = value; } }
    /// <summary>
    /// Changing these does not open or close anything here; the new values are only stored and
    /// saved.
    /// </summary>
    public static bool RemoteControlEnabled { get { return etahallinta_yhteys; } set { etahallinta_yhteys = value; } }
    public static int RemoteControlPort { get { return etahallinta_portti; } set { etahallinta_portti = value; } }
    public static int InvoicePrintFontSize { get { return laskun_tulostuksen_fonttikoko; } set { laskun_tulostuksen_fonttikoko = value; } }
    public static bool ShowHelpButton { get { return nayta_help_painike; } set { nayta_help_painike = value; } }
    public static bool CheckBetaUpdates { get { return update_hae_beta_versiot; } set { update_hae_beta_versiot = value; } }
    public static string ReminderMessage { get { return maksuhuomautus_viesti; } set { maksuhuomautus_viesti = value; } }
    public static bool RemoteControlHideSubform { get { return etahallinta_piilota_alomake; } set { etahallinta_piilota_alomake = value; } }
    public static bool DisableEmployeeFieldInBooking { get { return disabloi_tekija_tpiste_varauslomakkeelta; } set { disabloi_tekija_tpiste_varauslomakkeelta = value; } }
    /// <summary>
    /// Some wrappers keep the field's name with a capital first letter; they behave like the
    /// others.
    /// </summary>
    public static bool Nayta_palvelu_varausnakymassa { get { return nayta_palvelu_varausnakymassa; } set { nayta_palvelu_varausnakymassa = value; } }
    public static bool Nayta_palvelun_lisatiedot_vnakymassa { get { return nayta_palvelun_lisatiedot_vnakymassa; } set { nayta_palvelun_lisatiedot_vnakymassa = value; } }
    public static bool Nayta_katkoviivat_varausnakymassa { get { return nayta_katkoviivat_varausnakymassa; } set { nayta_katkoviivat_varausnakymassa = value; } }
    public static bool Nayta_aika_varausnakymassa { get { return nayta_aika_varausnakymassa; } set { nayta_aika_varausnakymassa = value; } }
    public static bool Sulje_lomakkeet_tallennettaessa { get { return sulje_lomakkeet_tallennettaessa; } set { sulje_lomakkeet_tallennettaessa = value; } }
    public static bool Nayta_aika_tyhjissa_soluissa { get { return nayta_aika_tyhjissa_soluissa; } set { nayta_aika_tyhjissa_soluissa = value; } }
    public static int Lasku_selite_ehdotukset_kk { get { return lasku_selite_ehdotukset_kk; } set { lasku_selite_ehdotukset_kk = value; } }
    /// <summary>
    /// An index setting with no bound check against Laskutuspalvelut.
    /// </summary>
    public static int Laskutuspalvelu { get { return laskutuspalvelu; } set { laskutuspalvelu = value; } }
    public static string Laskutuspalvelu_kayttajatunnus { get { return laskutuspalvelu_kayttajatunnus; } set { laskutuspalvelu_kayttajatunnus = value; } }
    public static string Laskutuspalvelu_salasana { get { return laskutuspalvelu_salasana; } set { laskutuspalvelu_salasana = value; } }
    public static bool Laskutuspalvelu_debug { get { return laskutuspalvelu_debug; } set { laskutuspalvelu_debug = value; } }
    public static string Laskutuspalvelu_osoite { get { return laskutuspalvelu_osoite; } set { laskutuspalvelu_osoite = value; } }
    public static string Aktivointipalvelin { get { return aktivointipalvelin; } set { aktivointipalvelin = value; } }
    public static bool Esta_offline_muutokset { get { return esta_offline_muutokset; } set { esta_offline_muutokset = value; } }
    public static bool Luo_toistuvista_laskutapahtumat { get { return luo_toistuvista_laskutapahtumat; } set { luo_toistuvista_laskutapahtumat = value; } }
    public static bool Asiakaskorttien_yhdistaminen { get { return asiakaskorttien_yhdistaminen; } set { asiakaskorttien_yhdistaminen = value; } }
    public static bool Valittu_asiakas_autom_valinta { get { return valittu_asiakas_autom_valinta; } set { valittu_asiakas_autom_valinta = value; } }
    public static bool Asiakkaan_pikavalinta_listBox { get { return asiakkaan_pikavalinta_listBox; } set { asiakkaan_pikavalinta_listBox = value; } }
    public static bool Ala_tulosta_yrityksen_tietoja_laskulle { get { return ala_tulosta_yrityksen_tietoja_laskulle; } set { ala_tulosta_yrityksen_tietoja_laskulle = value; } }
    public static bool Tasaa_laskun_summat_oikealle { get { return tasaa_laskun_summat_oikealle; } set { tasaa_laskun_summat_oikealle = value; } }
    public static bool Kuitti_kapealle_paperille { get { return kuitti_kapealle_paperille; } set { kuitti_kapealle_paperille = value; } }
    public static bool Tulosta_tuotteen_lisatiedot_laskulle { get { return tulosta_tuotteen_lisatiedot_laskulle; } set { tulosta_tuotteen_lisatiedot_laskulle = value; } }
    public static bool Luo_oletuksena_laskutapahtumat { get { return luo_oletuksena_laskutapahtumat; } set { luo_oletuksena_laskutapahtumat = value; } }
    public static bool Korjaa_varausnakyman_scrollaus { get { return korjaa_varausnakyman_scrollaus; } set { korjaa_varausnakyman_scrollaus = value; } }

    /// <summary>
    /// These feed BuildConnectionString. A change takes effect the next time it is called and does
    /// not alter a connection string already built.
    /// </summary>
    public static string DbServer { get { return serveri; } set { serveri = value; } }
    public static string DbName { get { return kanta; } set { kanta = value; } }
    public static string DbUser { get { return tunnus; } set { tunnus = value; } }
    public static string DbPassword { get { return salasana; } set { salasana = value; } }
    public static string AdminUser { get { return k_tunnus; } set { k_tunnus = value; } }
    public static string AdminPassword { get { return k_salasana; } set { k_salasana = value; } }
    public static int SecurityLevel { get { return suojaustaso; } set { suojaustaso = value; } }
    public static int BookingUnit { get { return varausyksikko; } set { varausyksikko = value; } }
    /// <summary>
    /// Wrappers for the validity period and the two decimals. Setting a decimal keeps its exact
    /// value through the next save.
    /// </summary>
    public static int ValidityPeriod { get { return voimassaolo; } set { voimassaolo = value; } }
    public static decimal Deductible { get { return omavastuu; } set { omavastuu = value; } }
    public static decimal ReimbursementRate { get { return korvausprosentti; } set { korvausprosentti = value; } }
    public static bool QuickBooking { get { return pikavaraus; } set { pikavaraus = value; } }
    public static bool ShowBookingDetails { get { return nayta_varauksen_lisatiedot; } set { nayta_varauksen_lisatiedot = value; } }
    public static bool ServicesInQuickBooking { get { return palvelut_pikavarauksessa; } set { palvelut_pikavarauksessa = value; } }
    public static bool AbsencesInDayView { get { return poissaolot_paivanakymassa; } set { poissaolot_paivanakymassa = value; } }
    public static bool FastWeekColoring { get { return nopeuta_vnakyman_varitysta; } set { nopeuta_vnakyman_varitysta = value; } }
    /// <summary>
    /// Unlike the plain wrappers, a change here asks the main form to reset its booking view when
    /// AppContext.MainForm is set. The reset runs before the field is updated, so code that reads
    /// HorizontalView during the reset still sees the old value. Setting the same value again does
    /// nothing extra.
    /// </summary>
    public static bool HorizontalView
    {
        get { return vaaka; }
        set
        {
            if (vaaka != value && AppContext.MainForm != null) { AppContext.MainForm.ResetBookingView(); }
            vaaka = value;
        }
    }
    /// <summary>
    /// Same pattern as HorizontalView: the reset runs only on a real change, only when a main form
    /// exists, and before viikkonakyma takes the new value.
    /// </summary>
    public static bool WeekView
    {
        get { return viikkonakyma; }
        set
        {
            if (viikkonakyma != value && AppContext.MainForm != null) { AppContext.MainForm.ResetBookingView(); }
            viikkonakyma = value;
        }
    }
    /// <summary>
    /// Stores the index only. The active language changes through Language.SelectActiveLanguage,
    /// which this class calls only at the end of LoadSettings.
    /// </summary>
    public static int Language { get { return kieli; } set { kieli = value; } }
    public static int CellWidth { get { return solunleveys; } set { solunleveys = value; } }
    public static int CellHeight { get { return solunkorkeus; } set { solunkorkeus = value; } }
    public static bool AutoUpdates { get { return paivitykset; } set { paivitykset = value; } }
    public static int ProductVat { get { return tuote_alv; } set { tuote_alv = value; } }
    public static int ServiceVat { get { return palvelu_alv; } set { palvelu_alv = value; } }
    public static bool HighlightNow { get { return korosta_nykyhetki; } set { korosta_nykyhetki = value; } }
    public static bool AdjustRowHeightHorizontal { get { return muokkaa_rivin_korkeutta_vaakanakymassa; } set { muokkaa_rivin_korkeutta_vaakanakymassa = value; } }
    public static int NameDisplayMode { get { return nimien_naytto; } set { nimien_naytto = value; } }
    public static int NameSearchMode { get { return nimien_haku; } set { nimien_haku = value; } }
    /// <summary>
    /// The setter stores the given Font reference. That same object is what the next save turns
    /// into text.
    /// </summary>
    public static System.Drawing.Font BookingFont { get { return varausfontti; } set { varausfontti = value; } }
    public static System.Drawing.Font VarausPikkuFontti { get { return varausPikkuFontti; } set { varausPikkuFontti = value; } }
    public static bool AllowBookingWithoutWorkgroup { get { return salli_tyoryhmaton_varaus; } set { salli_tyoryhmaton_varaus = value; } }
    /// <summary>
    /// Stored values only; this class starts and times nothing with them.
    /// </summary>
    public static bool DbThreadEnabled { get { return tietokanta_saie; } set { tietokanta_saie = value; } }
    public static int DbThreadDelay { get { return tietokanta_saie_viive; } set { tietokanta_saie_viive = value; } }
    public static bool ShowHNumber { get { return nayta_htunnus; } set { nayta_htunnus = value; } }
    public static bool ShowDeletedInBrackets { get { return poistettu_kaksi_suluissa; } set { poistettu_kaksi_suluissa = value; } }
    public static bool ShowDeletedBracketsWeekView { get { return poistettu_sulut_vnakyma; } set { poistettu_sulut_vnakyma = value; } }
    public static int ShiftListDuration { get { return tyovuorolistojen_kesto; } set { tyovuorolistojen_kesto = value; } }
    /// <summary>
    /// Float wrappers whose values are saved through Double columns and come back as the same
    /// float.
    /// </summary>
    public static float LatePaymentRate { get { return viivastyskorko; } set { viivastyskorko = value; } }
    public static float Maksuhuomautuslisa { get { return maksuhuomautuslisa; } set { maksuhuomautuslisa = value; } }
    public static bool ColorBookingMenu { get { return varita_varaus_valikko; } set { varita_varaus_valikko = value; } }
    public static bool AdvancedServicesForm { get { return lomake_palvelut_kehittynyt; } set { lomake_palvelut_kehittynyt = value; } }
    public static bool AdvancedCustomerSearchForm { get { return lomake_asiakashaku_kehittynyt; } set { lomake_asiakashaku_kehittynyt = value; } }
    public static bool AdvancedBookingSearchForm { get { return lomake_varaushaku_kehittynyt; } set { lomake_varaushaku_kehittynyt = value; } }
    public static bool AdvancedStatisticsForm { get { return lomake_tilastot_kehittynyt; } set { lomake_tilastot_kehittynyt = value; } }
    public static bool AdvancedVisitSearchForm { get { return lomake_kayntihaku_kehittynyt; } set { lomake_kayntihaku_kehittynyt = value; } }
    public static bool Lomake_laskuhaku_kehittynyt { get { return lomake_laskuhaku_kehittynyt; } set { lomake_laskuhaku_kehittynyt = value; } }
    public static bool Lomake_pikaasiakashaku_esikatselu { get { return lomake_pikaasiakashaku_esikatselu; } set { lomake_pikaasiakashaku_esikatselu = value; } }
    public static bool Lomake_hae_myos_osoitteesta { get { return lomake_hae_myos_osoitteesta; } set { lomake_hae_myos_osoitteesta = value; } }
    public static bool Lomake_varauskommentit { get { return lomake_varauskommentit; } set { lomake_varauskommentit = value; } }
    public static bool RefreshBookingView { get { return varausnakyman_paivitys; } set { varausnakyman_paivitys = value; } }
    public static int RefreshBookingViewDelay { get { return varausnakyman_paivitys_viive; } set { varausnakyman_paivitys_viive = value; } }
    public static int EmployeeOrder { get { return tyontekijoiden_jarjestys; } set { tyontekijoiden_jarjestys = value; } }
    public static bool ShowEmployeeWorkgroup { get { return nayta_tekijan_tyoryhma; } set { nayta_tekijan_tyoryhma = value; } }
    public static bool AllowQuickShifts { get { return salli_pikavuorot; } set { salli_pikavuorot = value; } }
    public static bool Varauksen_lisatiedot_samalla_rivilla { get { return varauksen_lisatiedot_samalla_rivilla; } set { varauksen_lisatiedot_samalla_rivilla = value; } }
    /// <summary>
    /// The access flags, exposed one to one. SecEncryptDatabase and SecChangeSettings have no
    /// employee twin, and SecEmployeeLogin has no general twin.
    /// </summary>
    public static bool SecChangeBooking { get { return turv_muutokset_ajanvaraus; } set { turv_muutokset_ajanvaraus = value; } }
    public static bool SecChangeSettings { get { return turv_muutokset_asetukset; } set { turv_muutokset_asetukset = value; } }
    public static bool SecChangeCustomerRegister { get { return turv_muutokset_asiakaskortisto; } set { turv_muutokset_asiakaskortisto = value; } }
    public static bool SecChangeInvoicing { get { return turv_muutokset_laskutus; } set { turv_muutokset_laskutus = value; } }
    public static bool SecDeleteEmployee { get { return turv_poista_tekija; } set { turv_poista_tekija = value; } }
    public static bool SecDeleteBranch { get { return turv_poista_toimipiste; } set { turv_poista_toimipiste = value; } }
    public static bool SecEncryptDatabase { get { return turv_kryptaa_tietokanta; } set { turv_kryptaa_tietokanta = value; } }
    public static bool SecShifts { get { return turv_tyovuorot; } set { turv_tyovuorot = value; } }
    public static bool SecShiftsVacation { get { return turv_tyovuorot_lom; } set { turv_tyovuorot_lom = value; } }
    public static bool SecCustomerTabs { get { return turv_asiakas_valilehdet; } set { turv_asiakas_valilehdet = value; } }
    public static bool SecEmployeeLogin { get { return turv_tyontekijan_kirjautuminen; } set { turv_tyontekijan_kirjautuminen = value; } }
    public static bool SecViewBooking { get { return turv_katselu_ajanvaraus; } set { turv_katselu_ajanvaraus = value; } }
    public static bool SecViewCustomerRegister { get { return turv_katselu_asiakaskortisto; } set { turv_katselu_asiakaskortisto = value; } }
    public static bool Turv_tilastot { get { return turv_tilastot; } set { turv_tilastot = value; } }
    public static bool SecEmployeeChangeBooking { get { return turv_tyontekijan_muutokset_ajanvaraus; } set { turv_tyontekijan_muutokset_ajanvaraus = value; } }
    public static bool SecEmployeeChangeCustomerRegister { get { return turv_tyontekijan_muutokset_asiakaskortisto; } set { turv_tyontekijan_muutokset_asiakaskortisto = value; } }
    public static bool SecEmployeeChangeInvoicing { get { return turv_tyontekijan_muutokset_laskutus; } set { turv_tyontekijan_muutokset_laskutus = value; } }
    public static bool SecEmployeeDeleteEmployee { get { return turv_tyontekijan_poista_tekija; } set { turv_tyontekijan_poista_tekija = value; } }
    public static bool SecEmployeeDeleteBranch { get { return turv_tyontekijan_poista_toimipiste; } set { turv_tyontekijan_poista_toimipiste = value; } }
    public static bool SecEmployeeShifts { get { return turv_tyontekijan_tyovuorot; } set { turv_tyontekijan_tyovuorot = value; } }
    public static bool SecEmployeeShiftsVacation { get { return turv_tyontekijan_tyovuorot_lom; } set { turv_tyontekijan_tyovuorot_lom = value; } }
    public static bool SecEmployeeCustomerTabs { get { return turv_tyontekijan_asiakas_valilehdet; } set { turv_tyontekijan_asiakas_valilehdet = value; } }
    public static bool SecEmployeeViewBooking { get { return turv_tyontekijan_katselu_ajanvaraus; } set { turv_tyontekijan_katselu_ajanvaraus = value; } }
    public static bool SecEmployeeViewCustomerRegister { get { return turv_tyontekijan_katselu_asiakaskortisto; } set { turv_tyontekijan_katselu_asiakaskortisto = value; } }
    public static bool Turv_tyontekijan_tilastot { get { return turv_tyontekijan_tilastot; } set { turv_tyontekijan_tilastot = value; } }
    public static bool ShowEditable1 { get { return nayta_muokattava1; } set { nayta_muokattava1 = value; } }
    public static bool ShowEditable2 { get { return nayta_muokattava2; } set { nayta_muokattava2 = value; } }
    public static string Editable1Text { get { return muokattava1; } set { muokattava1 = value; } }
    public static string Editable2Text { get { return muokattava2; } set { muokattava2 = value; } }
    /// <summary>
    /// Company details, stored and saved as given, empty strings included.
    /// </summary>
    public static string CompanyName { get { return yrityksen_nimi; } set { yrityksen_nimi = value; } }
    public static string CompanyAddress { get { return yrityksen_osoite; } set { yrityksen_osoite = value; } }
    public static string CompanyPostalCode { get { return yrityksen_pnumero; } set { yrityksen_pnumero = value; } }
    public static string CompanyCity { get { return yrityksen_ppaikka; } set { yrityksen_ppaikka = value; } }
    public static string CompanyPhone { get { return yrityksen_puhelin; } set { yrityksen_puhelin = value; } }
    public static string CompanyFax { get { return yrityksen_fax; } set { yrityksen_fax = value; } }
    public static string CompanyWebsite { get { return yrityksen_www; } set { yrityksen_www = value; } }
    public static string CompanyEmail { get { return yrityksen_email; } set { yrityksen_email = value; } }
    public static string CompanyBusinessId { get { return yrityksen_ytunnus; } set { yrityksen_ytunnus = value; } }
    /// <summary>
    /// The account slots, one property per field. Filling one part of a slot does not touch the
    /// other two.
    /// </summary>
    public static string Account1Bank { get { return tili1_pankki; } set { tili1_pankki = value; } }
    public static string Account2Bank { get { return tili2_pankki; } set { tili2_pankki = value; } }
    public static string Account3Bank { get { return tili3_pankki; } set { tili3_pankki = value; } }
    public static string Account4Bank { get { return tili4_pankki; } set { tili4_pankki = value; } }
    public static string Account1Number { get { return tili1_numero; } set { tili1_numero = value; } }
    public static string Account2Number { get { return tili2_numero; } set { tili2_numero = value; } }
    public static string Account3Number { get { return tili3_numero; } set { tili3_numero = value; } }
    public static string Account4Number { get { return tili4_numero; } set { tili4_numero = value; } }
    public static string Account1Bic { get { return tili1_bic; } set { tili1_bic = value; } }
    public static string Account2Bic { get { return tili2_bic; } set { tili2_bic = value; } }
    public static string Account3Bic { get { return tili3_bic; } set { tili3_bic = value; } }
    public static string Account4Bic { get { return tili4_bic; } set { tili4_bic = value; } }
    /// <summary>
    /// Texts and switches for the optional slots. Their colors are the Free*BackColor and
    /// Free*TextColor properties below.
    /// </summary>
    public static string Free1On { get { return vapaa1_on; } set { vapaa1_on = value; } }
    public static string Free2On { get { return vapaa2_on; } set { vapaa2_on = value; } }
    public static string Free3On { get { return vapaa3_on; } set { vapaa3_on = value; } }
    public static string Free1Off { get { return vapaa1_ei; } set { vapaa1_ei = value; } }
    public static string Free2Off { get { return vapaa2_ei; } set { vapaa2_ei = value; } }
    public static string Free3Off { get { return vapaa3_ei; } set { vapaa3_ei = value; } }
    public static bool Free1Enabled { get { return vapaa1_kaytossa; } set { vapaa1_kaytossa = value; } }
    public static bool Free2Enabled { get { return vapaa2_kaytossa; } set { vapaa2_kaytossa = value; } }
    public static bool Free3Enabled { get { return vapaa3_kaytossa; } set { vapaa3_kaytossa = value; } }
    /// <summary>
    /// Color wrappers. A value set here is saved through ToArgb, so a named or system color set at
    /// run time comes back after a reload as an unnamed color with the same channels.
    /// </summary>
    public static System.Drawing.Color BookingBackColor { get { return tausta_varaus; } set { tausta_varaus = value; } }
    public static System.Drawing.Color WebBookingBackColor { get { return tausta_nettivaraus; } set { tausta_nettivaraus = value; } }
    public static System.Drawing.Color NotArrivedBackColor { get { return tausta_ei_saapunut; } set { tausta_ei_saapunut = value; } }
    public static System.Drawing.Color BreakBackColor { get { return tausta_tauko; } set { tausta_tauko = value; } }
    public static System.Drawing.Color LunchBreakBackColor { get { return tausta_ruokatauko; } set { tausta_ruokatauko = value; } }
    public static System.Drawing.Color AbsenceBackColor { get { return tausta_poissaolo; } set { tausta_poissaolo = value; } }
    public static System.Drawing.Color WorkgroupBackColor { get { return tausta_tyoryhma; } set { tausta_tyoryhma = value; } }
    public static System.Drawing.Color Tausta_tyoryhma_ei_nv { get { return tausta_tyoryhma_ei_nv; } set { tausta_tyoryhma_ei_nv = value; } }
    public static System.Drawing.Color ClosedBackColor { get { return tausta_kiinni; } set { tausta_kiinni = value; } }
    public static System.Drawing.Color BackgroundColor { get { return tausta_tausta; } set { tausta_tausta = value; } }
    public static System.Drawing.Color EmptyBackColor { get { return tausta_tyhja; } set { tausta_tyhja = value; } }
    public static System.Drawing.Color SelectionBackColor { get { return tausta_valinta; } set { tausta_valinta = value; } }
    public static System.Drawing.Color BorderBackColor { get { return tausta_reunat; } set { tausta_reunat = value; } }
    public static System.Drawing.Color InvoiceBackColor { get { return tausta_lasku; } set { tausta_lasku = value; } }
    public static System.Drawing.Color PaidBackColor { get { return tausta_maksettu; } set { tausta_maksettu = value; } }
    public static System.Drawing.Color Editable1BackColor { get { return tausta_muokattava1; } set { tausta_muokattava1 = value; } }
    public static System.Drawing.Color Editable2BackColor { get { return tausta_muokattava2; } set { tausta_muokattava2 = value; } }
    public static System.Drawing.Color VisitBackColor { get { return tausta_kaynti; } set { tausta_kaynti = value; } }
    public static System.Drawing.Color Free1BackColor { get { return tausta_vapaa1; } set { tausta_vapaa1 = value; } }
    public static System.Drawing.Color Free2BackColor { get { return tausta_vapaa2; } set { tausta_vapaa2 = value; } }
    public static System.Drawing.Color Free3BackColor { get { return tausta_vapaa3; } set { tausta_vapaa3 = value; } }
    public static System.Drawing.Color BookingTextColor { get { return teksti_varaus; } set { teksti_varaus = value; } }
    public static System.Drawing.Color WebBookingTextColor { get { return teksti_nettivaraus; } set { teksti_nettivaraus = value; } }
    public static System.Drawing.Color NotArrivedTextColor { get { return teksti_ei_saapunut; } set { teksti_ei_saapunut = value; } }
    public static System.Drawing.Color BreakTextColor { get { return teksti_tauko; } set { teksti_tauko = value; } }
    public static System.Drawing.Color LunchBreakTextColor { get { return teksti_ruokatauko; } set { teksti_ruokatauko = value; } }
    public static System.Drawing.Color AbsenceTextColor { get { return teksti_poissaolo; } set { teksti_poissaolo = value; } }
    public static System.Drawing.Color WorkgroupTextColor { get { return teksti_tyoryhma; } set { teksti_tyoryhma = value; } }
    public static System.Drawing.Color Teksti_tyoryhma_ei_nv { get { return teksti_tyoryhma_ei_nv; } set { teksti_tyoryhma_ei_nv = value; } }
    public static System.Drawing.Color SelectionTextColor { get { return teksti_valinta; } set { teksti_valinta = value; } }
    public static System.Drawing.Color InvoiceTextColor { get { return teksti_lasku; } set { teksti_lasku = value; } }
    public static System.Drawing.Color PaidTextColor { get { return teksti_maksettu; } set { teksti_maksettu = value; } }
    public static System.Drawing.Color Editable1TextColor { get { return teksti_muokattava1; } set { teksti_muokattava1 = value; } }
    public static System.Drawing.Color Editable2TextColor { get { return teksti_muokattava2; } set { teksti_muokattava2 = value; } }
    public static System.Drawing.Color VisitTextColor { get { return teksti_kaynti; } set { teksti_kaynti = value; } }
    public static System.Drawing.Color Free1TextColor { get { return teksti_vapaa1; } set { teksti_vapaa1 = value; } }
    public static System.Drawing.Color Free2TextColor { get { return teksti_vapaa2; } set { teksti_vapaa2 = value; } }
    public static System.Drawing.Color Free3TextColor { get { return teksti_vapaa3; } set { teksti_vapaa3 = value; } }
    public static System.Drawing.Color Kommentti_teksti { get { return kommentti_teksti; } set { kommentti_teksti = value; } }
    public static System.Drawing.Color Kommentti_piste { get { return kommentti_piste; } set { kommentti_piste = value; } }
    public static System.Drawing.Color Kommentti_tausta { get { return kommentti_tausta; } set { kommentti_tausta = value; } }
    /// <summary>
    /// Bank wrappers. Setting BankInUse to anything but 0 makes BankServiceUrl throw while
    /// BankServices has one entry.
    /// </summary>
    public static int BankInUse { get { return pankki_kaytossa; } set { pankki_kaytossa = value; } }
    public static string BankClientCertSerial { get { return pankki_client_cert_serial; } set { pankki_client_cert_serial = value; } }
    public static string BankServerCertSerial { get { return pankki_server_cert_serial; } set { pankki_server_cert_serial = value; } }
    public static string BankCustomerNumber { get { return pankki_asiakasnumero; } set { pankki_asiakasnumero = value; } }
    public static string BankFileGroup { get { return pankki_aineistoryhma; } set { pankki_aineistoryhma = value; } }
    public static int BankPort { get { return pankki_portti; } set { pankki_portti = value; } }
    public static bool BankDebug { get { return pankki_debug; } set { pankki_debug = value; } }
    public static string EmvAgentPolku { get { return emvAgentPolku; } set { emvAgentPolku = value; } }
    /// <summary>
    /// Mail wrappers. MailPort keeps any integer; the 587 default applies only until it is set or
    /// loaded.
    /// </summary>
    public static string MailServer { get { return mail_palvelin; } set { mail_palvelin = value; } }
    public static int MailPort { get { return mail_portti; } set { mail_portti = value; } }
    public static string MailUser { get { return mail_kayttaja; } set { mail_kayttaja = value; } }
    public static string MailPassword { get { return mail_salasana; } set { mail_salasana = value; } }
    public static string MailSender { get { return mail_lahettaja; } set { mail_lahettaja = value; } }
    public static string MailFolder { get { return mail_hakemisto; } set { mail_hakemisto = value; } }

    /// <summary>
    /// True when DbName ends with either of two fixed five-digit suffixes, so a name ending in
    /// 00080 gives true and one ending in 00081 gives false. It reads DbName on each access and so
    /// follows the value loaded from the file or set later.
    /// </summary>
    public static bool VelbeVo
    {
        get
        {
            if (DbName.EndsWith("00071") || DbName.EndsWith("00080")) { return true; }
            return false;
        }
    }


}
