using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Utils.MessageBoxExLib;
using log4net;

public partial class LicenseForm : CascadingForm {
    /// <summary>
    /// LataaLisenssi and TarkistaLisenssi use these same lengths as literals, so a change here must
    /// be made there too.
    /// </summary>
    private const int LYHYT_PITUUS = 31;
    private const int PITKA_PITUUS = 36;

    /// <summary>
    /// The flags are checked in order, so the 2012 bit wins over Module1Enabled and both win over
    /// Feature8Enabled. With none set, the result is "2008".
    /// </summary>
    public static String VuosiVersio {
      get {
        if (Brivavik2012) {
          return "2012";
        }
        if (Module1Enabled) {
          return "2011";
        }
        if (Feature8Enabled) {
          return "2009";
        }

        return "2008";
      }
    }

    public static void luoTietokoneenTunniste() {
        // Without WMI (Mono) the computer id stays empty, so no licence code matches it.
        tietokoneen_tunniste = "";
        // Any exception leaves the id empty. Resetting it first keeps a failed rerun from leaving
        // an older id in place.
        try {
        string motherbSerial = asiakashallinta.BralerioActivation.ReadMotherboardSerial(true);
        string motherbSerialSha1 = asiakashallinta.BralerioActivation.ReadMotherboardSerial(false);
        string CPUId = asiakashallinta.BralerioActivation.ReadCPUId(true);
        string CPUIdSha1 = asiakashallinta.BralerioActivation.ReadCPUId(false);
        string hardDriveId = asiakashallinta.BralerioActivation.ReadHardDriveId(true);
        string hardDriveIdSha1 = asiakashallinta.BralerioActivation.ReadHardDriveId(false);

        tietokoneen_tunniste = asiakashallinta.BralerioActivation.GenerateComputerId(motherbSerial, motherbSerialSha1, CPUId, CPUIdSha1, hardDriveId, hardDriveIdSha1);
        } catch (Exception) {
        }
    }

    /// <summary>
    /// The main window is kept so that an accepted licence code can update its menus.
    /// </summary>
    public LicenseForm(SessionRecovery mainform) {
        InitializeComponent();
        // mainform is static, so the most recently constructed form is the one that accepted codes
        // update.
        LicenseForm.mainform = mainform;
        // This runs after InitializeComponent and replaces the designer texts with translations.
        paivitaTekstit();
    }

    private void paivitaTekstit() {
        this.Text = Language.Translate("Lisenssinhallinta", "form_otsikko");

        label_lisenssikoodi.Text = Language.Translate("Lisenssinhallinta", "label_lisenssi");
        label_aktivointi.Text = Language.Translate("Lisenssinhallinta", "label_aktivointi");
        button_lisenssilomake_vaihda.Text = Language.Translate("Lisenssinhallinta", "button_vaihda");
        button_aktivoi.Text = Language.Translate("Lisenssinhallinta", "button_aktivoi");
        button_sulje.Text = Language.Translate("Lisenssinhallinta", "button_sulje");
    }

    /// <summary>
    /// Returns false only when the licence file is missing. A read error, an empty line or a
    /// rejected code still returns true, and demo stays set.
    /// </summary>
    public static bool LataaLisenssi(){
        // The computer id must be built before TarkistaLisenssi, because an empty id fails every
        // code.
        luoTietokoneenTunniste();

        if(!File.Exists(asiakashallinta.Tiedostojarjestelma.Lisenssitiedosto)) {
            return false;
        }
        else {
            if (!lueLisenssi()) {
                MessageBoxEx box = SessionManager.ᠤᙂ();
                box.Caption = Language.Translate("Lisenssinhallinta", "luku_virhe_otsikko");
                box.Text = Language.Translate("Lisenssinhallinta", "luku_virhe");
                box.Show();
                return true;
            }

            // An empty first line counts as no licence and shows no message.
            if (lisenssikoodi.Length == 0) {
                return true;
            }

            if (!TarkistaLisenssi(lisenssikoodi, true)) {
                #region [Vaara lisenssi]
                // No warning is shown when the last nine characters are "0000-0000". For 31
                // characters that is index 22 onward, and for 36 characters index 27 onward.
                if ((lisenssikoodi.Length == 31 && lisenssikoodi.Substring(22, 9) != "0000-0000") ||
                    (lisenssikoodi.Length == 36 && lisenssikoodi.Substring(27, 9) != "0000-0000")) {
                    MessageBoxEx box = SessionManager.ᠤᙂ();
                    box.Caption = Language.Translate("Lisenssinhallinta", "vaara_lisenssi_otsikko");
                    box.Text = Language.Translate("Lisenssinhallinta", "vaara_lisenssi");
                    box.Show();
                }
                #endregion
                return true;
            }

            #region [Lisenssi ok]
            
            // The licence's default language is applied only after a code has passed and been
            // stored.
            Language.SelectActiveLanguage(oletuskieli);

            return true;
            #endregion
        }
    }

    public static bool TarkistaLisenssi(string lisenssi, bool tallenna) {
        bool lisenssi_ok = true;

        // Only 31- and 36-character codes are parsed. Any other length, or null, returns false
        // before anything is read or stored.
        if (lisenssi == null ||
            (lisenssi.Length != 31 && lisenssi.Length != 36)) {
            return false;
        }

        // K1 is characters 0 to 15 and carries the settings. K2 starts at index 22 and runs to the
        // end of a 36-character code.
        string K1 = lisenssi.Substring(0, 16);
        string K2 = lisenssi.Substring(22, 14);

        // An empty computer id fails the check, but parsing still runs, so a badly formed K1 still
        // returns false early.
        if (tietokoneen_tunniste.Length == 0) {
            lisenssi_ok = false;
        }
        else {
            MD5 md5 = MD5.Create();
            SHA1 sha1 = SHA1.Create();

            // The computer id is hashed with K1 appended. Encoding.Default depends on the
            // machine's code page, so an id or K1 with non-ASCII characters can hash differently
            // on another machine.
            byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(tietokoneen_tunniste + K1));
            byte[] sha_hash = sha1.ComputeHash(Encoding.Default.GetBytes(tietokoneen_tunniste + K1));

            // Luodaan merkkijonot
            StringBuilder sb = new StringBuilder();
            StringBuilder sb_sha = new StringBuilder();
            // Lowercase "x2" turns MD5 into 32 hex digits and SHA1 into 40. Every index compared
            // below is within those lengths, for example SHA index 27 and MD5 index 30.
            for (int i = 0; i < hash.Length; i++) {
                sb.Append(hash[i].ToString("x2"));
            }
            for (int i = 0; i < sha_hash.Length; i++) {
                sb_sha.Append(sha_hash[i].ToString("x2"));
            }
            string tarkistettavaSummie = sb.ToString();
            string tarkistettavaSummie_SHA = sb_sha.ToString();

            // Verrataan lisenssin summan paikkoja tarkistettavaan summaan
            if (K2[0] != tarkistettavaSummie_SHA[13] ||
                K2[1] != tarkistettavaSummie[2] ||
                K2[2] != tarkistettavaSummie_SHA[27] ||
                K2[3] != tarkistettavaSummie[8] ||
                K2[5] != tarkistettavaSummie_SHA[18] ||
                K2[6] != tarkistettavaSummie_SHA[6] ||
                K2[7] != tarkistettavaSummie[3] ||
                K2[8] != tarkistettavaSummie[30] ||
                K2[10] != tarkistettavaSummie[17] ||
                K2[11] != tarkistettavaSummie_SHA[15] ||
                K2[12] != tarkistettavaSummie[14] ||
                K2[13] != tarkistettavaSummie_SHA[3] ) {
                lisenssi_ok = false;
            }
        }

        #region [Lisenssin varsinaiset tiedot]
        #region [Pakollisten parametrien testaus]
        // 1. Online-ajanvarauksen määrä
        int arvo = 0;
        int ajanvaraukset = 0;
        int toimiala_arvo = 0;
        int kieli = 0;
        int lisenssiBitit1_arvo = 0;
        int lisenssiBitit2_arvo = 0;
        int lisenssiBitit3_arvo = 0;
        int lisenssiBitit4_arvo = 0;

        bool onlineVaraukset = false;
        bool ajanvaraus_ok, asiakashallinta_ok, varastonhallinta_ok, laskutus_ok;
        // Every format error below returns false at once. Only a mismatched checksum or an empty
        // id reaches the final return as false.
        if (K1[0] == '0') {
            onlineVaraukset = false;
        }
        else if (K1[0] == '1') {
            onlineVaraukset = true;
        }
        else {
            return false;
        }
        // 2. Toimipisteiden määrä
        try {
            // Convert.ToInt32 of a single non-digit character throws FormatException, which is
            // treated as an invalid code.
            arvo = Convert.ToInt32(K1.Substring(1, 1));
        }
        catch (FormatException) {
            return false;
        }
        // The allowed ranges are 1 to 9 here, 0 to 7 for toimiala and 0 to 6 for the language.
        if (arvo >= 1 && arvo <= 9) {
            ajanvaraukset = arvo;
        }
        else {
            return false;
        }
        // 3. Toimiala
        try {
            arvo = Convert.ToInt32(K1.Substring(2, 1));
        }
        catch (FormatException) {
            return false;
        }
        if (arvo >= 0 && arvo <= 7) {
            toimiala_arvo = arvo;
        }
        else {
            return false;
        }
        // 4. Oletuskieli
        try {
            arvo = Convert.ToInt32(K1.Substring(3, 1));
        }
        catch (FormatException) {
            return false;
        }
        if (arvo >= 0 && arvo <= 6) {
            kieli = arvo;
        }
        else {
            return false;
        }
        // 5. Ajanvaraus
        if (K1[4] == '0') {
            ajanvaraus_ok = false;
        }
        else if (K1[4] == '1') {
            ajanvaraus_ok = true;
        }
        else {
            return false;
        }
        // 7. Asiakashallinta
        if (K1[6] == '0') {
            asiakashallinta_ok = false;
        }
        else if (K1[6] == '1') {
            asiakashallinta_ok = true;
        }
        else {
            return false;
        }
        // 8. Varastonhallinta
        if (K1[7] == '0') {
            varastonhallinta_ok = false;
        }
        else if (K1[7] == '1') {
            varastonhallinta_ok = true;
        }
        else {
            return false;
        }
        // 9. Laskutus
        if (K1[8] == '0') {
            laskutus_ok = false;
        }
        else if (K1[8] == '1') {
            laskutus_ok = true;
        }
        else {
            return false;
        }
        // 10. lisenssiBitit1_arvo
        if (K1[9] >= '0' && K1[9] <= '9') {
            lisenssiBitit1_arvo = K1[9] - '0';
        }
        else if(K1[9] >= 'a' && K1[9] <= 'z') {
            lisenssiBitit1_arvo = K1[9] - 'a' + 10;
        }
        else if(K1[9] >= 'A' && K1[9] <= 'Z') {
            lisenssiBitit1_arvo = K1[9] - 'A' + 36;
        }
        // 11. lisenssiBitit2_arvo
        if (K1[10] >= '0' && K1[10] <= '9') {
            lisenssiBitit2_arvo = K1[10] - '0';
        }
        else if(K1[10] >= 'a' && K1[10] <= 'z') {
            lisenssiBitit2_arvo = K1[10] - 'a' + 10;
        }
        else if(K1[10] >= 'A' && K1[10] <= 'Z') {
            lisenssiBitit2_arvo = K1[10] - 'A' + 36;
        }
        // 12. lisenssiBitit3_arvo ja 13. lisenssiBitit4_arvo, vain pitkässä lisenssissä
        if (lisenssi.Length == 36) {
            if (K1[12] >= '0' && K1[12] <= '9') {
                lisenssiBitit3_arvo = K1[12] - '0';
            }
            else if(K1[12] >= 'a' && K1[12] <= 'z') {
                lisenssiBitit3_arvo = K1[12] - 'a' + 10;
            }
            else if(K1[12] >= 'A' && K1[12] <= 'Z') {
                lisenssiBitit3_arvo = K1[12] - 'A' + 36;
            }
            if (K1[13] >= '0' && K1[13] <= '9') {
                lisenssiBitit4_arvo = K1[13] - '0';
            }
            else if(K1[13] >= 'a' && K1[13] <= 'z') {
                lisenssiBitit4_arvo = K1[13] - 'a' + 10;
            }
            else if(K1[13] >= 'A' && K1[13] <= 'Z') {
                lisenssiBitit4_arvo = K1[13] - 'A' + 36;
            }
        }

        // This is the same bit that the Kansainvalinen property reads from bits3. A code without
        // it is rejected even when the checksum matches.
        bool Kansainvalinen = !((lisenssiBitit3_arvo & 2) == 0);
        if (!Kansainvalinen)
        {
            // Vain kansainvälinen lisenssi kelpaa
            return false;
        }
        #endregion
        // A code that fails the check changes no flag.
        if (tallenna && lisenssi_ok) {
            toimiala = toimiala_arvo;
            salli_online = onlineVaraukset;
            toimipisteet = ajanvaraukset;
            oletuskieli = kieli;
            salli_ajanvaraus = ajanvaraus_ok;
            salli_asiakaskortisto = asiakashallinta_ok;
            salli_varastonhallinta = varastonhallinta_ok;
            // This is set to true for every accepted code, whatever K1 holds.
            salli_toimipisteiden_muokkaus = true; // Toimii kaikissa!
            salli_laskutus = laskutus_ok;
            bits1 = lisenssiBitit1_arvo;
            bits2 = lisenssiBitit2_arvo;
            bits3 = lisenssiBitit3_arvo;
            bits4 = lisenssiBitit4_arvo;
    #endregion

            // Only an accepted code clears demo. Nothing shown sets it back to true.
            demo = false;
            if (mainform != null) { mainform.ᣭᙂ(true); }
        }
        return lisenssi_ok;
    }

    /// <summary>
    /// Overwrites the licence file with the current lisenssikoodi as a single line.
    /// </summary>
    public static bool TallennaLisenssi()
    {
        String polku = asiakashallinta.Tiedostojarjestelma.Lisenssitiedosto;

        StreamWriter output;
        try {
            output = new StreamWriter(polku);
            output.WriteLine(lisenssikoodi);
            output.Close();
        }
        catch(Exception) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only the first line is used. An empty file gives null and counts as a read error, and
    /// lisenssikoodi then keeps its previous value.
    /// </summary>
    private static bool lueLisenssi()
    {
        String polku = asiakashallinta.Tiedostojarjestelma.Lisenssitiedosto;

        // Yritetaan avata tiedosto luettavaksi
        String rivi;
        bool virhe_luettaessa = false;
        try
        {
            StreamReader sr = new StreamReader(polku);
            rivi = sr.ReadLine();
            if (rivi != null)
            {
              lisenssikoodi = rivi;
            }
            else
            {
              virhe_luettaessa = true;
            }
            sr.Close();
        }
        catch (Exception) {
            virhe_luettaessa = true;
        }

        return (!virhe_luettaessa);
    }

    void Button_lisenssilomake_vaihdaClick(object sender, EventArgs e)
    {
        // The check stores the new settings before the code is saved. If saving then fails, the
        // settings stay applied in memory while the file keeps the old code.
        if (!TarkistaLisenssi(textBox_lisenssikoodi.Text.Trim(), true)) {
            MessageBoxEx box = SessionManager.ᠤᙂ();
            box.Caption = Language.Translate("Lisenssinhallinta", "vaara_uusi_lisenssi_otsikko");
            box.Text = Language.Translate("Lisenssinhallinta", "vaara_uusi_lisenssi");
            box.Show();
            return;
        }

        // lisenssikoodi is set only after the check passes, so a rejected code is never written.
        lisenssikoodi = textBox_lisenssikoodi.Text.Trim();
        if (!TallennaLisenssi()) {
            MessageBoxEx box = SessionManager.ᠤᙂ();
            box.Caption = Language.Translate("Lisenssinhallinta", "tallennus_virhe_otsikko");
            box.Text = Language.Translate("Lisenssinhallinta", "tallennus_virhe");
            box.Show();
            return;
        }

        MessageBoxEx box2 = SessionManager.ᠤᙂ();
        box2.Caption = Language.Translate("Lisenssinhallinta", "onnistui_otsikko");
        box2.Text = Language.Translate("Lisenssinhallinta", "onnistui");
        box2.Show();
    }

    void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    // *** Onko kyseessä demo ***
    public static bool IsDemo {
      get { return demo; }
    }

    // *** Montako toimipistettä sallitaan ***
    public static int BranchCount {
      get { return toimipisteet; }
    }

    // *** Saa muokata toimipisteitä vapaasti ***
    public static bool AllowBranchEditing {
      get { return salli_toimipisteiden_muokkaus; }
    }

    // *** Saa muokata varastonhallinta ***
    public static bool AllowInventory {
      get { return salli_varastonhallinta; }
    }

    // *** Saa käyttää asiakaskortistoa ***
    public static bool AllowCustomerRegister {
      get { return salli_asiakaskortisto; }
    }

    public static bool AllowAppointments {
      get { return salli_ajanvaraus; }
    }

    // *** Saa muokata online asetukset ***
    public static bool AllowOnline {
      get { return salli_online; }
      // This setter changes the flag without any licence check, and a later accepted code
      // overwrites it.
      set { salli_online = value; }
    }

    // *** Saa muokata laskutus ***
    public static bool AllowInvoicing {
      get { return salli_laskutus; }
    }

    // *** Mikä on toimiala ***
    public static int Industry {
      get { return toimiala; }
      // This setter changes toimiala directly, which shifts every property derived from it.
      set { toimiala = value; }
    }

    // *** Oletuskieli ***
    public static int DefaultLanguage {
      get { return oletuskieli; }
    }

    // *** Rajoituksia demoon ***
    public static int DemoReservationLimit {
      get { return demo_rajoita_varaukset; }
    }
    public static int DemoCustomerLimit {
      get { return demo_rajoita_asiakkaat; }
    }
    public static int DemoVisitLimit {
      get { return demo_rajoita_kaynnit; }
    }
    public static int DemoStockLimit {
      get { return demo_rajoita_varasto; }
    }

    // *** Lisenssikoodi ***
    public static string LicenseCode {
      get { return lisenssikoodi; }
      set { lisenssikoodi = value; }
    }

    #region [Lisenssi : bitit]
    public static bool HasExtendedIndustry {
        get {
          if (toimiala == 3 || toimiala == 4 || toimiala == 5 || toimiala == 7)
            return true;
          else
            return false;
        }
    }

    /// <summary>
    /// Unlike HasExtendedIndustry, this includes 1 and excludes 7.
    /// </summary>
    public static bool HasStandardIndustry {
      get
      {
        if (toimiala == 1 || toimiala == 3 || toimiala == 4 || toimiala == 5)
          return true;
        else
          return false;
      }
    }

    /// <summary>
    /// With Module1Enabled or the 2012 bit set, only toimiala 3, 4, 5 and 7 are allowed. Otherwise
    /// every value is allowed.
    /// </summary>
    public static bool AllowsNewIndustry {
      get {
        if (Module1Enabled || Brivavik2012) {
          if (toimiala == 3 || toimiala == 4 || toimiala == 5 || toimiala == 7) {
            return true;
          }
          else {
            return false;
          }
        }
        else {
          return true;
        }
      }
    }

    /// <summary>
    /// toimiala 3 gives 1, 4 or 5 give 2, and every other value gives 0.
    /// </summary>
    public static int ProductTier {
      get
      {
        if (toimiala == 3)
        {
            return 1;
        }
        else
        if (toimiala == 4 || toimiala == 5)
        {
            return 2;
        }

        return 0;
      }
    }

    #region [Varausnäkymä]

    public static bool Feature1Enabled {
      get { return (bits1 & 0x01) != 0; }
    }

    public static bool Feature2Enabled {
      get { return (bits1 & 0x02) != 0; }
    }

    public static bool Feature4Enabled {
      get { return (bits1 & 0x04) != 0; }
    }

    public static bool Feature8Enabled {
      get { return (bits1 & 0x08) != 0; }
    }

    public static bool Feature16Enabled {
      get { return (bits1 & 0x10) != 0; }
    }

    #endregion

    #region [Näppäinvalikossa]

    public static bool Module1Enabled {
      get { return (bits2 & 0x01) != 0; }
    }

    public static bool Module2Enabled {
      get { return (bits2 & 0x02) != 0; }
    }

    public static bool Module3Enabled {
      // Stays false while demo is set, even when the bit is present. Module3Unrestricted ignores
      // demo.
      get { if (demo) return false; else return (bits2 & 0x04) != 0; }
    }
    public static bool Module3Unrestricted {
      get { return (bits2 & 0x04) != 0; }
    }

    public static bool AllowsOldWorkflow {
      get {
        // This is true when Feature8Enabled or Module1Enabled is set; otherwise only the 2012 bit
        // decides.
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }
    public static bool AllowsOldReports {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool AllowsFeature1Legacy {
      get { 
        if (Feature8Enabled || Module1Enabled || Brivavik2012)
        {
            return Feature1Enabled;
        }
        else
        {
            return false;
        }
      }
    }

    public static bool AllowsOldBilling {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else
        {
          return true;
        }
      }
    }

    public static bool AllowsOldStock {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool AllowsOldCustomers {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool AllowsOldScheduling {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool AllowsOldOnline {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool AllowsOldAccounting {
      get {
        if (!(Feature8Enabled || Module1Enabled))
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool NeverAvailable {
      get {
        return false;
      }
    }

    public static bool HasSecondaryEdition {
      get {
        if (Module1Enabled || Brivavik2012) {
          return true;
        }
        else {
          return false;
        }
      }
    }

    public static bool IsIndustryFour {
      get {
        if (Feature8Enabled || Module1Enabled || Brivavik2012) {
          return (Industry == 4);
        }
        else {
          return false;
        }
      }
    }

    public static bool AlwaysAvailable {
      get {
        return true;
      }
    }

    public static bool AllowsLegacyPayment {
      get {
        // Unlike the AllowsOld properties, Feature8Enabled does not count here.
        if (!Module1Enabled)
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    public static bool AllowsLegacyInvoice {
      get {
        if (!Module1Enabled)
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    #endregion

    public static bool SalliLaskutusPalvelu {
      get {
        if (!Module1Enabled)
          return Brivavik2012;
        else {
          return true;
        }
      }
    }

    /// <summary>
    /// SalliMaksupaate and SalliKassa read the same bit, so one cannot be set without the other.
    /// </summary>
    public static bool SalliMaksupaate {
      get { 
        return (bits2 & 0x08) != 0; 
      }
    }
    public static bool SalliKassa {
      get { 
        return (bits2 & 0x08) != 0; 
      }
    }

    public static bool TarkistaLisenssiNetista {
      get { 
        return (bits2 & 0x10) != 0; 
      }
    }

    #region [Asiakkaan lisätiedot]
    public static bool SalliAsiakkaanLisatiedot {
      get {
        if (!Module1Enabled)
          return Brivavik2012;
        else {
          return true;
        }
      }
    }
    #endregion

    #region [Verkon lisenssi]
    public static bool Aktivointi {
      get { 
        return (bits3 & 0x01) != 0; 
      }
    }
    #endregion

    public static bool Kansainvalinen {
      get { 
        return (bits3 & 0x02) != 0; 
      }
    }

    // *** OSTOREKONTRA ***
    public static bool OstoReskontra {
      get { 
        return (bits3 & 0x04) != 0; 
      }
    }

    // *** TARJOUS JA TILAUS ***
    public static bool TarjousJaTilaus {
      get { 
        return (bits3 & 0x08) != 0; 
      }
    }

    public static bool Brivavik2012 {
      get {
        return (bits3 & 0x10) != 0;
      }
    }

    public static bool VarausnakymanKommentit {
      get {
        if (Brivavik2012) {
          return true;
        }

        return false;
      }
    }

    public static bool Kirjanpito {
      get { 
        return (bits4 & 0x01) != 0; 
      }
    }

    #endregion
    // Static Lisenssinhallinta

        private static ILog log = LogManager.GetLogger(typeof(LicenseForm));

        /// <summary>
        /// These defaults are the demo state. Only an accepted code in TarkistaLisenssi replaces
        /// them.
        /// </summary>
        private static bool demo = true; // Onko demo vai full
        private static int toimipisteet = 1;
        private static bool salli_toimipisteiden_muokkaus = false;
        private static bool salli_varastonhallinta = true;
        private static bool salli_asiakaskortisto = true;
        private static bool salli_ajanvaraus = true;
        private static bool salli_online = false;
        private static bool salli_laskutus = true;
        private static int toimiala = 0;
        private static int oletuskieli = 1;
        /// <summary>
        /// The demo limits are constants of this class, and no code sets them.
        /// </summary>
        private static int demo_rajoita_varaukset = 50;
        private static int demo_rajoita_asiakkaat = 10;
        private static int demo_rajoita_kaynnit = 50;
        private static int demo_rajoita_varasto = 10;
        // bittimuuttujat
        private static int bits1 = 0;
        private static int bits2 = 0;
        private static int bits3 = 0;
        private static int bits4 = 0;

        private static String lisenssikoodi = "";
        private static String tietokoneen_tunniste = "";

        private static SessionRecovery mainform = null;
    

  #region [Aktivointinvahvistus]
    #region [pae1]
  private void button_aktivoi_Click(object sender, EventArgs e)
    {
        string aktivointikoodi = textBox_aktivointi.Text.Trim();
        if(aktivointikoodi.Length == 0)
        {
            SessionManager.naytaOkBoxi(Language.Translate("Lisenssinhallinta", "syota_aktivointikoodi_otsikko"), Language.Translate("Lisenssinhallinta", "syota_aktivointikoodi"));
            return;
        }
        // An activation needs the computer id, which stays empty when hardware identification
        // failed.
        if(tietokoneen_tunniste.Length == 0)
        {
            SessionManager.naytaOkBoxi(Language.Translate("Lisenssinhallinta", "ei_tietokoneen_tunnistetta_otsikko"), Language.Translate("Lisenssinhallinta", "ei_tietokoneen_tunnistetta"));
            return;
        }

        try
        {
            // A negative result is an error. Zero shows a message but still goes on to activate. A
            // positive count is shown in the confirmation, and No cancels.
            int aktivointi = asiakashallinta.BralerioActivation.ActivationsRemaining("crm_reservations", aktivointikoodi, tietokoneen_tunniste);
            if(aktivointi < 0)
            {
                throw new Exception("Aktivoinnin virhekoodi: " + asiakashallinta.BralerioActivation.GetErrorCode());
            }
            if(aktivointi == 0)
            {
                SessionManager.naytaOkBoxi(Language.Translate("Lisenssinhallinta", "aktivoitu_ennestaan_otsikko"), Language.Translate("Lisenssinhallinta", "aktivoitu_ennestaan"));
            }
            else
            {
                // The remaining count is prepended to both translated texts.
                if(SessionManager.naytaKyllaEiBoxi(aktivointi + Language.Translate("Lisenssinhallinta", "aktivointi_vahvistus_otsikko"), aktivointi + Language.Translate("Lisenssinhallinta", "aktivointi_vahvistus")) == DialogResult.No)
                {
                    return;
                }
            }

            String temp_new_license = asiakashallinta.BralerioActivation.ActivateProduct("crm_reservations", aktivointikoodi, tietokoneen_tunniste);
            if (temp_new_license == null) {
                throw new Exception("Aktivoinnin virhekoodi: " + asiakashallinta.BralerioActivation.GetErrorCode());
            }
            // The returned code goes through the same path as a code typed by hand: it is checked,
            // stored and saved.
            textBox_lisenssikoodi.Text = temp_new_license;
            Button_lisenssilomake_vaihdaClick(null, null);
        }
        catch(Exception exception)
        {
            log.Error(exception.ToString());
            SessionManager.naytaOkBoxi(Language.Translate("Lisenssinhallinta", "virhe_aktivoitaessa_otsikko"), Language.Translate("Lisenssinhallinta", "virhe_aktivoitaessa"));
        }
    }
    #endregion
    #endregion
}
