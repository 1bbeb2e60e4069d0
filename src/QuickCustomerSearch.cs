/*
 * A search box lets the user find and pick a customer. Each edit to the text queries CustomerDao2
 * with the space-separated words, fills a combo box and a list box with the same results, and
 * selects the first one. The customer the control works on is kept in lomakkeenAsiakas and changed
 * through LomakkeenAsiakas, which raises LomakkeenAsiakasVaihtunut only when the reference
 * changes. When the search is empty or finds nothing, Taustaasiakas is restored instead. The
 * buttons report back to the hosting form through AsiakasValittu, which carries a chosen or
 * released customer, and through PikaAsiakasHakuNappiaPainettu. Whether results appear in the list
 * box or the combo box is read from and saved to AppSettings, and the two controls are kept on the
 * same index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using asiakashallinta;
using log4net;

/// <summary>
/// Toimii pikavalintatyökaluna.
/// </summary>
public class QuickCustomerSearch : UserControl
{
    /// <summary>
    /// Section name passed to every Language.Translate call in paivitaTekstit.
    /// </summary>
    private String formNimi = "PikaAsiakas";
    /// <summary>
    /// Passed unchanged as the last argument of every haeSanalla search; nothing in this class
    /// assigns it, so only the host sets it.
    /// </summary>
    public HaeAsiakasTyypit haettavanAsiakkaanTyyppi;

    /// <summary>
    /// Filled with translated texts by paivitaTekstit, which also copies them onto button_luo and
    /// button_avaa.
    /// </summary>
    private String uusiNappi = "";
    private String avaaNappi = "";

    /// <summary>
    /// Luo pikavalinta-työkalun.
    /// </summary>
    public QuickCustomerSearch()
    {
        // InitializeComponent must run first, because paivitaTekstit and naytaLista write into the
        // controls it creates.
        InitializeComponent();
        paivitaTekstit();
        naytaLista();
    }

    /// <summary>
    /// Luo pikavalinta-työkalun omaan lomakkeeseensa.
    /// </summary>
    public static PikaAsiakasHakuForm luoForm()
    {
        PikaAsiakasHakuForm pikaHakuForm = new PikaAsiakasHakuForm();
        // Showing and then hiding the form forces its window to be created while returning it
        // invisible.
        pikaHakuForm.Show();
        pikaHakuForm.Hide();
        pikaHakuForm.PikaAsiakasHaku = new QuickCustomerSearch(); //ettei ole taustalla enää tyhjää tunnistamatonta.
        return pikaHakuForm;
    }

    /// <summary>
    /// Saa työkalun näyttämään tulosvalinnan listaboksissa tai comboboxissa sen mukaan mikä on asetusten mukaan paras.
    /// </summary>
    public void naytaLista()
    {
        // Settings are reloaded before the flag is read, so each call applies the stored
        // preference.
        AppSettings.LoadSettings();
        naytaLista(AppSettings.Asiakkaan_pikavalinta_listBox);
    }

    /// <summary>
    /// Kertoo pikahakukomponentille näytetäänkö listaboksi vai combobox tulosten valitsimeksi.
    /// </summary>
    /// <param name="asetus">truena näyttää listaboksin, falsena comboboxin.</param>
    public void naytaLista(Boolean asetus)
    {
        // True shows the list box and hides the combo with its name label, and false does the
        // reverse. The current customer is selected in whichever control becomes visible.
        if (asetus)
        {
            combo_asiakas.Visible = false;
            label_asiakas_nimi.Visible = false;
            listBox_asiakkaat.Visible = true;
            listBox_asiakkaat.SelectedItem = lomakkeenAsiakas;
        }
        else
        {
            combo_asiakas.Visible = true;
            label_asiakas_nimi.Visible = true;
            listBox_asiakkaat.Visible = false;
            combo_asiakas.SelectedItem = lomakkeenAsiakas;            
        }

        // Settings are written only when the value differs. So naytaLista() never writes them, and
        // only a menu choice changes the stored preference.
        if (asetus != AppSettings.Asiakkaan_pikavalinta_listBox)
        {
            AppSettings.Asiakkaan_pikavalinta_listBox = asetus;
            AppSettings.SaveSettings();
        }
    }

    /// <summary>
    /// Used here only to record failures of the visit and reservation count queries.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(InvoiceForm));


    /// <summary>
    /// Runs on every edit. Both result controls are cleared first, so no stale rows survive a new
    /// search.
    /// </summary>
    private void Text_asiakas_hakuTextChanged(object sender, System.EventArgs e)
    {
        combo_asiakas.Items.Clear();
        listBox_asiakkaat.Items.Clear();
        combo_asiakas.SelectedIndex = -1;
        listBox_asiakkaat.SelectedIndex = -1;
        // An empty box falls back to Taustaasiakas. The open button is disabled only when that
        // fallback is null too.
        if(text_asiakas_haku.Text.Equals(""))
        {
            LomakkeenAsiakas = Taustaasiakas;
            if (LomakkeenAsiakas == null)
            {
                button_avaa.Enabled = false;
            }
            return;
        }
        button_avaa.Enabled = true;
        // Commas are dropped and the text is split on single spaces, so "ab, cd" becomes the words
        // "ab" and "cd".
        String hakusana = text_asiakas_haku.Text.Replace(",", "");

        CustomerDao2 dao = new CustomerDao2();
        String[] hakusanat = hakusana.Split(' ');
        List<Asiakas> loydyt = dao.haeSanalla(hakusanat, null, 50, null, false,haettavanAsiakkaanTyyppi);


        AppHelpers.SortCustomers(loydyt);

        // Counts are fetched only for 1 to 29 results and stored in BookingMenuControl's shared
        // fields. A failing query is logged, and the list is still filled.
        if (loydyt.Count > 0 && loydyt.Count < 30)
        {
            try
            {
                BookingMenuControl.SharedVisitReservations = dao.haeKayntienMaara(AppHelpers.annaIdLista(loydyt));
                BookingMenuControl.SharedBilledReservations = dao.haeVaraustenMaara(AppHelpers.annaIdLista(loydyt));
            }
            catch (Exception ee)
            {
                log.Error(ee.ToString());
            }
        }

        // naytaKaynnit is set true only for fewer than 30 results and is reset to false after each
        // item, so it is on only while that item is added.
        foreach (Asiakas asiakas in loydyt)
        {
            if (loydyt.Count < 30) // ei suoriteta jos liikaa
            {
                asiakas.naytaKaynnit = true;
            }
            else
            {
                asiakas.naytaKaynnit = false;
            }
            // The first pass lists only customers with Poistettu equal to 0.
            if (asiakas.Poistettu == 0)
            {
                combo_asiakas.Items.Add(asiakas);
                listBox_asiakkaat.Items.Add(asiakas);
            }
            asiakas.naytaKaynnit = false;
        }

        // Results with Poistettu values {0, 2} show only the 0 entry, and {2, 1} shows only the 2
        // entry. Customers with any other value are never listed.
        if (combo_asiakas.Items.Count == 0) //piilotetut vain viimeisenä
        {
            foreach (Asiakas asiakas in loydyt)
            {
                if (loydyt.Count < 30) // ei suoriteta jos liikaa
                {
                    asiakas.naytaKaynnit = true;
                }
                else
                {
                    asiakas.naytaKaynnit = false;
                }
                if (asiakas.Poistettu == 2)
                {
                    combo_asiakas.Items.Add(asiakas);
                    listBox_asiakkaat.Items.Add(asiakas);
                }
                asiakas.naytaKaynnit = false;
            }

            // With no listable result, the fallback is the same as for an empty search box.
            if(combo_asiakas.Items.Count == 0) {
                LomakkeenAsiakas = Taustaasiakas;
                if (LomakkeenAsiakas == null)
                {
                    button_avaa.Enabled = false;
                }
                return;
            }
        }

        // Selecting index 0 raises Combo_asiakasSelectedIndexChanged, which makes the first result
        // the current customer.
        if (combo_asiakas.Items.Count > 0)
        {
            combo_asiakas.SelectedIndex = 0;
            button_avaa.Enabled = true;
        }
        if (listBox_asiakkaat.Items.Count > 0)
        {
            listBox_asiakkaat.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Komennolla voi asettaa haluttuna olevan asiakkaan.
    /// Myös työkalu itsessään muuttaa tämän propertyn arvoa hyväksyttäessä valinta.
    /// </summary>
    public Asiakas SelectedCustomer
    {
        get
        {
            return lomakkeenAsiakas;
        }
        set
        {
            // A new non-null value writes its text into the search box. That reruns the search,
            // and only then is the value selected in both controls and made current. Assigning the
            // current customer again does nothing.
            if(value != null && value != SelectedCustomer) {
                text_asiakas_haku.Text = value.ToString();
                combo_asiakas.SelectedItem = value;
                listBox_asiakkaat.SelectedItem = value;
                LomakkeenAsiakas = value;
            } else if (value == null) {
                if(!text_asiakas_haku.Text.Equals(""))
                    text_asiakas_haku.Text = "";
                combo_asiakas.SelectedIndex = -1;
                listBox_asiakkaat.SelectedIndex = -1;
                LomakkeenAsiakas = value;
            }                
        }
    }
    
    /// <summary>
    /// Muokkaa näkyykö hakulomakkeen avaus nappi
    /// </summary>
    public Boolean HakuLomakeNappi {
        get {
            return button_avaaHakuLomakkeelle.Visible;
        }
        set {
            button_avaaHakuLomakkeelle.Visible = value;
        }
    }
    
    /// <summary>
    /// Muokkaa näkyykö piilotusnappi työkalussa
    /// </summary>
    public Boolean Piilotusruksi {
        get {
            return button_piilota.Visible;
        }
        set {
            button_piilota.Visible = value;
        }
    }

    /// <summary>
    /// Returns the checkbox control itself, so callers can read or change its state directly.
    /// </summary>
    public CheckBox Turvaruksi {
        get {
            return checkBox_salliMuokkaus;
        }
        set {
            checkBox_salliMuokkaus = value;
        }
    }

    /// <summary>
    /// Muokkaa näkyykö valintanappi työkalussa
    /// </summary>
    public Boolean Valintanappi {
        get {
            return button_valitse.Visible;
        }
        set {
            button_valitse.Visible = value;
        }
    }
    
    /// <summary>
    /// Muokkaa näkyykö vapautusnappi työkalussa
    /// </summary>
    public Boolean Vapautusnappi {
        get {
            return button_vapauta.Visible;
        }
        set {
            button_vapauta.Visible = value;
        }
    }
    
    /// <summary>
    /// Muokkaa näkyykö hakupaneeli työkalussa
    /// </summary>
    public Boolean Hakupaneeli {
        get {
            return this.panel2.Visible;
        }
        // Hiding also hides the hint label and the H button, and unchecks the checkbox. Showing
        // clears the search, which restores Taustaasiakas, and focuses the box.
        set {
            this.panel2.Visible = value;
            this.label_haku_ohje.Visible = value;
            this.button_avaaHakuLomakkeelle.Visible = value;
            // Changing Checked raises CheckBox_salliMuokkausCheckedChanged. That handler finds
            // panel2 already matching and does not call back, so there is no loop.
            this.checkBox_salliMuokkaus.Checked = value;
            if(value) {
                text_asiakas_haku.Text = "";
                hakukentta_aktiiviseksi();
            }
        }
    }
    
    /// <summary>
    /// The getter returns this field rather than button_luo.Visible, which in WinForms reads false
    /// whenever a parent is hidden.
    /// </summary>
    private Boolean luontiNappi = false;
    /// <summary>
    /// Uuden asiakkaan luonnin nappi
    /// </summary>
    public Boolean LuontiNappi {
        get {
        	return luontiNappi;
        }
        set {
        	luontiNappi = value;
            button_luo.Visible = value;
        }
    }
    
    private Asiakas lomakkeenAsiakas = null;
    /// <summary>
    /// Tässä on asiakas, jota pikahakutyökalu työstää.
    /// </summary>
    private Asiakas LomakkeenAsiakas
    {
        get { return lomakkeenAsiakas; }
        set
        {
            // Setting the same reference raises nothing. Writing the field directly, as
            // PikaAsiakasHakuVisibleChanged does, also skips the event.
            if (lomakkeenAsiakas != value)
            {
                lomakkeenAsiakas = value;
                AktiivinenAsiakasEventArgs var = new AktiivinenAsiakasEventArgs();
                var.AktiivinenAsiakas = lomakkeenAsiakas;
                if (LomakkeenAsiakasVaihtunut != null)
                {
                    LomakkeenAsiakasVaihtunut(this, var);
                }
            }
        }
    }

    /// <summary>
    /// Fallback customer used by the search handler and by PikaAsiakasHakuVisibleChanged when
    /// nothing is selected.
    /// </summary>
    private Asiakas taustaasiakas = null;
    /// <summary>
    /// Taustalla oleva asiakas
    /// </summary>
    public Asiakas Taustaasiakas {
        get {
            return taustaasiakas;
        }
        set {
            taustaasiakas = value;
        }
    }
    
    /// <summary>
    /// Asettaa valintanapin tooltipin.
    /// </summary>
    public String ToolTip_Valitse_Teksti {
        // Write-only; it only sets the tooltip on button_valitse.
        set {
            toolTip1.SetToolTip(button_valitse, value);
        }
    }
    
    /// <summary>
    /// Replaces the designer placeholder texts with translations looked up under formNimi.
    /// </summary>
    private void paivitaTekstit()
    {
        avaaNappi = Language.Translate(formNimi, "button_avaa");
        uusiNappi = Language.Translate(formNimi, "button_uusi");
        button_avaa.Text = avaaNappi;
        button_luo.Text = uusiNappi;
        this.button_valitse.Text = Language.Translate(formNimi, "button_valitse");
        this.button_vapauta.Text = Language.Translate(formNimi, "button_vapauta");

     
        this.label_asiakas_haku.Text = Language.Translate(formNimi, "label_asiakas_haku");
        this.label_asiakas_nimi.Text = Language.Translate(formNimi, "label_asiakas_nimi");
        this.label_haku_ohje.Text = Language.Translate(formNimi, "label_haku_ohje");
        
        this.checkBox_salliMuokkaus.Text = Language.Translate(formNimi, "check_salli_vaihto");
        toolTip1.SetToolTip(button_avaaHakuLomakkeelle, Language.Translate(formNimi, "tooltip_avaa_hakulomakkeelle"));
		toolStripMenuItem_combo.Text = Language.Translate(formNimi, "menuitem_comboksi");
        toolStripMenuItem_listbox.Text = Language.Translate(formNimi, "menuitem_listboxiksi");
    }
    
    /// <summary>
    /// Signature shared by LomakkeenAsiakasVaihtunut and AsiakasValittu, which pass the customer in
    /// AktiivinenAsiakasEventArgs.
    /// </summary>
    public delegate void AktiivinenAsiakasEventHandler(object sender, AktiivinenAsiakasEventArgs e);
    /// <summary>
    /// Kun nappia on painettu.
    /// </summary>
    public event System.EventHandler PikaAsiakasHakuNappiaPainettu;
    /// <summary>
    /// Kun pikahakutyökalun mielestä lomakkeen asiakas on vaihtunut.
    /// Kuuntelun hyödyntää tätä pitääkseen lomakkeen asiakkaan ajan tasalla.
    /// </summary>
    public event AktiivinenAsiakasEventHandler LomakkeenAsiakasVaihtunut;
    /// <summary>
    /// Kun pikahakutyökalun mielestä asiakasta on vaihdettu
    /// ja on syytä vaihtaa pikahakutyökalun tarjoamaa asiakasta
    /// </summary>
    public event AktiivinenAsiakasEventHandler AsiakasValittu;
    
    /// <summary>
    /// Raised with this control as sender and empty arguments.
    /// </summary>
    private void nappiaPainettu() {
        if(PikaAsiakasHakuNappiaPainettu != null) {
        	PikaAsiakasHakuNappiaPainettu(this, new EventArgs());
        }
    }
    
    /// <summary>
    /// Aktivoi hakukentän.
    /// </summary>
    public void hakukentta_aktiiviseksi()
    {
        text_asiakas_haku.Focus();
    }

    private void ListBox_asiakkaatSelectedIndexChanged(object sender, EventArgs e)
    {
        // Routes every list box selection through the combo box, whose handler updates the current
        // customer. An item missing from the combo gives index -1 and clears its selection.
        combo_asiakas.SelectedIndex = combo_asiakas.Items.IndexOf(listBox_asiakkaat.SelectedItem);
    }

    void Combo_asiakasSelectedIndexChanged(object sender, System.EventArgs e)
    {
        // The open button is enabled exactly when the new selection is a customer.
        LomakkeenAsiakas = combo_asiakas.SelectedItem as Asiakas;
        if (SelectedCustomer != null)
        {
            button_avaa.Enabled = true;
        }
        else
        {
            button_avaa.Enabled = false;
        }
     }

    /// <summary>
    /// Kutsuu tapahtumaa joka pyytää lomakkeen eli tämän pikavalinta-komponenttia useamman kenttänsä hallitsijaa
    /// vastaanottamaan tämän valinnan. Tapahtuma käsitellään pikavalinta-komponenttia hallitsevassa lomakkeessa.
    /// </summary>
    /// <param name="asiakas">Valittu asiakas</param>
    private void valitse_asiakas(Asiakas asiakas)
    {
        // The sender is null, so handlers get the customer only from the event arguments. A null
        // customer is passed through as the release signal.
        if (AsiakasValittu != null)
        {
            AktiivinenAsiakasEventArgs var = new AktiivinenAsiakasEventArgs();
            var.AktiivinenAsiakas = asiakas;
            AsiakasValittu(null, var);
        }
    }

    void Button_valitseClick(object sender, EventArgs e)
    {
        // The customer is captured before the button event fires, so a selection changed by that
        // event's handlers is not what gets sent.
        Asiakas asiakas = SelectedCustomer;
        nappiaPainettu();
        valitse_asiakas(asiakas);
    }
    void Button_piilotaClick(object sender, EventArgs e)
    {
    	this.Hide();
    }
    void Button_vapautaClick(object sender, EventArgs e)
    {
        // The release event is raised before the button event, in the reverse order of
        // Button_valitseClick.
        valitse_asiakas(null); //lomaketta hallitseva muuttuja olkoon tyhjä
        nappiaPainettu();
    }
    void Button_avaaClick(object sender, EventArgs e)
    {
        // The card opens in save-and-notify mode. When it is saved,
        // asiakaslomake_AsiakasTallennettu makes the saved customer the selection. With nothing
        // selected, the clicked button disables itself.
        if (SelectedCustomer != null)
        {
            Asiakas asiakas = SelectedCustomer;
            nappiaPainettu();
            CustomerForm asiakaslomake = AppHelpers.avaaAsiakaskortti(asiakas);
            asiakaslomake.Tallennustyyli = Tallennustyyli.TallennaJaIlmoita;
            asiakaslomake.AsiakasTallennettu += new SessionManager.AktiivinenAsiakasEventHandler(asiakaslomake_AsiakasTallennettu);
        }
        else {
            ((Button) sender).Enabled = false;
        }
    }
    /// <summary>
    /// The card gets the save handler and save mode before Asiakas is assigned. Button_luoClick
    /// always passes true.
    /// </summary>
    private void luoUusiAsiakas(Boolean jaTallennaSe) {
    	CustomerForm asiakaslomake = new CustomerForm();
        asiakaslomake.MdiParent = SessionRecovery.Instance;
        asiakaslomake.AsiakasTallennettu += new SessionManager.AktiivinenAsiakasEventHandler(asiakaslomake_AsiakasTallennettu);
        Asiakas asiakas = new Asiakas();
        // The first word becomes Etunimi and the trimmed rest becomes Sukunimi: "ab cd ef" gives
        // "ab" and "cd ef". A leading space gives an empty Etunimi and Sukunimi "ab" for " ab".
        if (text_asiakas_haku.Text.Length > 0)
        {
            String[] names = text_asiakas_haku.Text.Split(' ');
            asiakas.Etunimi = names[0];
            if (names.Length > 1)
            {
                asiakas.Sukunimi = text_asiakas_haku.Text.Substring(names[0].Length).TrimStart(' ');
            }
        }
        if (!jaTallennaSe)
        {
            asiakaslomake.Tallennustyyli = Tallennustyyli.LiitaTallentamattaKantaan;
        }
        else
        {
            asiakaslomake.Tallennustyyli = Tallennustyyli.TallennaJaIlmoita;
        }
        asiakaslomake.Asiakas = asiakas;
    }
    void Button_luoClick(object sender, EventArgs e)
    {
    	luoUusiAsiakas(true);
        nappiaPainettu();
    }
    void asiakaslomake_AsiakasTallennettu(object sender, AktiivinenAsiakasEventArgs e)
    {
        // Then AsiakasValittu tells the host about the saved customer.
        SelectedCustomer = null; //Jotta tilalla on varmasti uusi asiakas.
        SelectedCustomer = e.AktiivinenAsiakas;
        valitse_asiakas(SelectedCustomer);
    }
    void Text_asiakas_hakuKeyDown(object sender, KeyEventArgs e)
    {
        // Enter acts as the choose button, called with null sender and arguments.
        if (e.KeyCode == Keys.Return)
        {
            Button_valitseClick(null, null);
        }
        else if (e.KeyCode == Keys.Up)
        {
            // The Up and Down key presses are suppressed in the text box and then forwarded to
            // PikaAsiakasHakuKeyDown, which moves the selection.
            e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.Down)
        {
            e.SuppressKeyPress = true;
        }
        PikaAsiakasHakuKeyDown(sender, e);
    }
    void Button_avaaHakuLomakkeelleClick(object sender, EventArgs e)
    {
        // Does nothing when the search box is empty.
        if (!text_asiakas_haku.Text.Equals(""))
        {
            CustomerListForm ah = null;
            // A new CustomerListForm opens in the main form and receives the search text. When
            // ReservationView.Avattu is set, that window is only raised and activated, and no text
            // is passed.
            if (ReservationView.Avattu == null)
            {
                ah = new CustomerListForm();
                ah.MdiParent = SessionManager.GetMainForm();
        		ah.ShowCascaded();
            }
            else
            {
                ReservationView.Avattu.ShowCascaded();
                ReservationView.Avattu.Activate();
            }
            
            if (ah != null)
            {
                ah.Hakusana = text_asiakas_haku.Text;
            }
        }
    }

    void CheckBox_salliMuokkausCheckedChanged(object sender, EventArgs e)
    {
        CheckBox cb = sender as CheckBox;
        // The guard keeps this in step with the Hakupaneeli setter, which also sets Checked.
        if (Hakupaneeli != cb.Checked)
        {
            Hakupaneeli = cb.Checked;
        }
    }
    void PikaAsiakasHakuVisibleChanged(object sender, EventArgs e)
    {
        // Each time the control becomes visible, the stored list or combo preference is reapplied.
        if (this.Visible)
        {
            naytaLista();
            if (SelectedCustomer == null)
            {
                // The field is written directly, so taking the fallback raises no
                // LomakkeenAsiakasVaihtunut.
                lomakkeenAsiakas = taustaasiakas;
            }
            if (LomakkeenAsiakas != null)
            {
                button_avaa.Enabled = true;
            }
            else
            {
                button_avaa.Enabled = false;
            }
            
        }
    }
    /// <param name="maara">joko 1 tai -1</param>
    private void eteneListassa(int maara)
    {
        // maara is 1 for Down and -1 for Up. With 3 items at index 2, Down gives 3, which is out
        // of range, so nothing moves. From index -1, Down gives 0.
        int indeksi = combo_asiakas.SelectedIndex + maara; //1 = Down, -1 = Up
        // Item count of the combo box, the exclusive upper bound for the new index.
        int värikoodi = combo_asiakas.Items.Count;
        if (indeksi >= 0 && indeksi < värikoodi)
        {
            // Both controls are set, and the list box handler maps back to the same combo index.
            combo_asiakas.SelectedIndex = indeksi;
            listBox_asiakkaat.SelectedIndex = indeksi;
        }            
    }

    /// <summary>
    /// Reached from the text box handler and from the control's own KeyDown. Keys other than Up and
    /// Down are ignored.
    /// </summary>
    void PikaAsiakasHakuKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Down)
        {
            eteneListassa(1);
            return;
        }
        else if (e.KeyCode == Keys.Up)
        {
            eteneListassa(-1);
            return;
        }
    }

    private void naytaValikko() {

        // The menu is opened and then moved to the cursor. Only the entry that switches to the
        // currently hidden view is shown.
        contextMenuStrip_pikavalintaAsetus.Show();
        contextMenuStrip_pikavalintaAsetus.Location = new Point(MousePosition.X, MousePosition.Y);

        toolStripMenuItem_combo.Visible = listBox_asiakkaat.Visible;
        toolStripMenuItem_listbox.Visible = !listBox_asiakkaat.Visible;
    }

    void ListBox_asiakkaatDoubleClick(object sender, EventArgs e)
    {
        // A double-click sends the list box item straight to AsiakasValittu, without raising
        // PikaAsiakasHakuNappiaPainettu.
        valitse_asiakas(listBox_asiakkaat.SelectedItem as Asiakas);
    }
    void Combo_asiakasMouseDown(object sender, MouseEventArgs e)
    {
        // A right click on either result control opens the view menu.
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            naytaValikko();
        }
    }
    void ListBox_asiakkaatMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            naytaValikko();
        }
    }
    void ToolStripMenuItem_comboClick(object sender, EventArgs e)
    {
        // Both menu entries go through naytaLista(bool), so the choice is saved to settings.
        naytaLista(false);
    }

    void ToolStripMenuItem_listboxClick(object sender, EventArgs e)
    {
        naytaLista(true);
    }

    /// <summary>
    /// Owns the tooltip and the context menu, which are released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// panel1 holds the hint label, panel2, the checkbox and the H and X buttons. panel2 holds the
    /// search box, both result controls, the labels and the four-button table. Every event handler
    /// above is wired here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.label_asiakas_haku = new System.Windows.Forms.Label();
        this.combo_asiakas = new System.Windows.Forms.ComboBox();
        this.label_asiakas_nimi = new System.Windows.Forms.Label();
        this.text_asiakas_haku = new System.Windows.Forms.TextBox();
        this.button_valitse = new System.Windows.Forms.Button();
        this.button_vapauta = new System.Windows.Forms.Button();
        this.button_piilota = new System.Windows.Forms.Button();
        this.button_avaa = new System.Windows.Forms.Button();
        this.listBox_asiakkaat = new System.Windows.Forms.ListBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.label_haku_ohje = new System.Windows.Forms.Label();
        this.panel2 = new System.Windows.Forms.Panel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.button_luo = new System.Windows.Forms.Button();
        this.checkBox_salliMuokkaus = new System.Windows.Forms.CheckBox();
        this.button_avaaHakuLomakkeelle = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.contextMenuStrip_pikavalintaAsetus = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItem_combo = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_listbox = new System.Windows.Forms.ToolStripMenuItem();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.contextMenuStrip_pikavalintaAsetus.SuspendLayout();
        this.SuspendLayout();
        // 
        // label_asiakas_haku
        // 
        this.label_asiakas_haku.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.label_asiakas_haku.Location = new System.Drawing.Point(295, 6);
        this.label_asiakas_haku.Name = "label_asiakas_haku";
        this.label_asiakas_haku.Size = new System.Drawing.Size(52, 20);
        this.label_asiakas_haku.TabIndex = 39;
        this.label_asiakas_haku.Text = "haku";
        this.label_asiakas_haku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // combo_asiakas
        // 
        this.combo_asiakas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.combo_asiakas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_asiakas.FormattingEnabled = true;
        this.combo_asiakas.Location = new System.Drawing.Point(4, 65);
        this.combo_asiakas.Name = "combo_asiakas";
        this.combo_asiakas.Size = new System.Drawing.Size(283, 21);
        this.combo_asiakas.TabIndex = 38;
        this.combo_asiakas.SelectedIndexChanged += new System.EventHandler(this.Combo_asiakasSelectedIndexChanged);
        this.combo_asiakas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Combo_asiakasMouseDown);
        // 
        // label_asiakas_nimi
        // 
        this.label_asiakas_nimi.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.label_asiakas_nimi.Location = new System.Drawing.Point(293, 64);
        this.label_asiakas_nimi.Name = "label_asiakas_nimi";
        this.label_asiakas_nimi.Size = new System.Drawing.Size(54, 21);
        this.label_asiakas_nimi.TabIndex = 37;
        this.label_asiakas_nimi.Text = "nimi";
        this.label_asiakas_nimi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // text_asiakas_haku
        // 
        this.text_asiakas_haku.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.text_asiakas_haku.Location = new System.Drawing.Point(3, 7);
        this.text_asiakas_haku.Name = "text_asiakas_haku";
        this.text_asiakas_haku.Size = new System.Drawing.Size(284, 20);
        this.text_asiakas_haku.TabIndex = 36;
        this.text_asiakas_haku.TextChanged += new System.EventHandler(this.Text_asiakas_hakuTextChanged);
        this.text_asiakas_haku.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Text_asiakas_hakuKeyDown);
        // 
        // button_valitse
        // 
        this.button_valitse.BackColor = System.Drawing.Color.LightSkyBlue;
        this.button_valitse.Dock = System.Windows.Forms.DockStyle.Fill;
        this.button_valitse.Location = new System.Drawing.Point(0, 0);
        this.button_valitse.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.button_valitse.MinimumSize = new System.Drawing.Size(74, 0);
        this.button_valitse.Name = "button_valitse";
        this.button_valitse.Size = new System.Drawing.Size(74, 25);
        this.button_valitse.TabIndex = 42;
        this.button_valitse.Text = "_valitse";
        this.button_valitse.UseVisualStyleBackColor = false;
        this.button_valitse.Click += new System.EventHandler(this.Button_valitseClick);
        // 
        // button_vapauta
        // 
        this.button_vapauta.AutoSize = true;
        this.button_vapauta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.button_vapauta.BackColor = System.Drawing.Color.LightSkyBlue;
        this.button_vapauta.Dock = System.Windows.Forms.DockStyle.Fill;
        this.button_vapauta.Location = new System.Drawing.Point(276, 0);
        this.button_vapauta.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.button_vapauta.MinimumSize = new System.Drawing.Size(66, 0);
        this.button_vapauta.Name = "button_vapauta";
        this.button_vapauta.Size = new System.Drawing.Size(68, 25);
        this.button_vapauta.TabIndex = 43;
        this.button_vapauta.Text = "_vapauta";
        this.button_vapauta.UseVisualStyleBackColor = false;
        this.button_vapauta.Click += new System.EventHandler(this.Button_vapautaClick);
        // 
        // button_piilota
        // 
        this.button_piilota.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.button_piilota.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button_piilota.Location = new System.Drawing.Point(325, 4);
        this.button_piilota.Name = "button_piilota";
        this.button_piilota.Size = new System.Drawing.Size(21, 20);
        this.button_piilota.TabIndex = 44;
        this.button_piilota.Text = "X";
        this.button_piilota.UseVisualStyleBackColor = true;
        this.button_piilota.Click += new System.EventHandler(this.Button_piilotaClick);
        // 
        // button_avaa
        // 
        this.button_avaa.BackColor = System.Drawing.Color.LightSkyBlue;
        this.button_avaa.Dock = System.Windows.Forms.DockStyle.Fill;
        this.button_avaa.Enabled = false;
        this.button_avaa.Location = new System.Drawing.Point(74, 0);
        this.button_avaa.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.button_avaa.MinimumSize = new System.Drawing.Size(120, 0);
        this.button_avaa.Name = "button_avaa";
        this.button_avaa.Size = new System.Drawing.Size(120, 25);
        this.button_avaa.TabIndex = 45;
        this.button_avaa.Text = "_avaa asiakaskortti";
        this.button_avaa.UseVisualStyleBackColor = false;
        this.button_avaa.Click += new System.EventHandler(this.Button_avaaClick);
        // 
        // listBox_asiakkaat
        // 
        this.listBox_asiakkaat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.listBox_asiakkaat.FormattingEnabled = true;
        this.listBox_asiakkaat.Location = new System.Drawing.Point(3, 31);
        this.listBox_asiakkaat.Margin = new System.Windows.Forms.Padding(5);
        this.listBox_asiakkaat.Name = "listBox_asiakkaat";
        this.listBox_asiakkaat.Size = new System.Drawing.Size(284, 56);
        this.listBox_asiakkaat.TabIndex = 46;
        this.listBox_asiakkaat.Visible = false;
        this.listBox_asiakkaat.SelectedIndexChanged += new System.EventHandler(this.ListBox_asiakkaatSelectedIndexChanged);
        this.listBox_asiakkaat.DoubleClick += new System.EventHandler(this.ListBox_asiakkaatDoubleClick);
        this.listBox_asiakkaat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox_asiakkaatMouseDown);
        // 
        // panel1
        // 
        this.panel1.AutoSize = true;
        this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.panel1.Controls.Add(this.label_haku_ohje);
        this.panel1.Controls.Add(this.panel2);
        this.panel1.Controls.Add(this.checkBox_salliMuokkaus);
        this.panel1.Controls.Add(this.button_avaaHakuLomakkeelle);
        this.panel1.Controls.Add(this.button_piilota);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(5, 5);
        this.panel1.MinimumSize = new System.Drawing.Size(284, 145);
        this.panel1.Name = "panel1";
        this.panel1.Padding = new System.Windows.Forms.Padding(1);
        this.panel1.Size = new System.Drawing.Size(350, 154);
        this.panel1.TabIndex = 47;
        // 
        // label_haku_ohje
        // 
        this.label_haku_ohje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.label_haku_ohje.Location = new System.Drawing.Point(5, 3);
        this.label_haku_ohje.Name = "label_haku_ohje";
        this.label_haku_ohje.Size = new System.Drawing.Size(173, 26);
        this.label_haku_ohje.TabIndex = 52;
        this.label_haku_ohje.Text = "ohje";
        this.label_haku_ohje.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // panel2
        // 
        this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.panel2.Controls.Add(this.label_asiakas_haku);
        this.panel2.Controls.Add(this.combo_asiakas);
        this.panel2.Controls.Add(this.label_asiakas_nimi);
        this.panel2.Controls.Add(this.tableLayoutPanel1);
        this.panel2.Controls.Add(this.text_asiakas_haku);
        this.panel2.Controls.Add(this.listBox_asiakkaat);
        this.panel2.Location = new System.Drawing.Point(0, 31);
        this.panel2.Margin = new System.Windows.Forms.Padding(0);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(350, 122);
        this.panel2.TabIndex = 51;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.tableLayoutPanel1.ColumnCount = 4;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.Controls.Add(this.button_avaa, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.button_valitse, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.button_luo, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.button_vapauta, 3, 0);
        this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 92);
        this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 25);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.Size = new System.Drawing.Size(344, 29);
        this.tableLayoutPanel1.TabIndex = 47;
        // 
        // button_luo
        // 
        this.button_luo.AutoSize = true;
        this.button_luo.BackColor = System.Drawing.Color.Yellow;
        this.button_luo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.button_luo.Location = new System.Drawing.Point(194, 0);
        this.button_luo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.button_luo.MinimumSize = new System.Drawing.Size(82, 0);
        this.button_luo.Name = "button_luo";
        this.button_luo.Size = new System.Drawing.Size(82, 25);
        this.button_luo.TabIndex = 49;
        this.button_luo.Text = "_uusi asiakas";
        this.button_luo.UseVisualStyleBackColor = false;
        this.button_luo.Visible = false;
        this.button_luo.Click += new System.EventHandler(this.Button_luoClick);
        // 
        // checkBox_salliMuokkaus
        // 
        this.checkBox_salliMuokkaus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.checkBox_salliMuokkaus.Checked = true;
        this.checkBox_salliMuokkaus.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBox_salliMuokkaus.Location = new System.Drawing.Point(184, 6);
        this.checkBox_salliMuokkaus.Name = "checkBox_salliMuokkaus";
        this.checkBox_salliMuokkaus.Size = new System.Drawing.Size(108, 19);
        this.checkBox_salliMuokkaus.TabIndex = 50;
        this.checkBox_salliMuokkaus.Text = "_salli muokkaus";
        this.checkBox_salliMuokkaus.UseVisualStyleBackColor = true;
        this.checkBox_salliMuokkaus.Visible = false;
        this.checkBox_salliMuokkaus.CheckedChanged += new System.EventHandler(this.CheckBox_salliMuokkausCheckedChanged);
        // 
        // button_avaaHakuLomakkeelle
        // 
        this.button_avaaHakuLomakkeelle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.button_avaaHakuLomakkeelle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button_avaaHakuLomakkeelle.Location = new System.Drawing.Point(298, 4);
        this.button_avaaHakuLomakkeelle.Name = "button_avaaHakuLomakkeelle";
        this.button_avaaHakuLomakkeelle.Size = new System.Drawing.Size(21, 20);
        this.button_avaaHakuLomakkeelle.TabIndex = 48;
        this.button_avaaHakuLomakkeelle.Text = "H";
        this.button_avaaHakuLomakkeelle.UseVisualStyleBackColor = true;
        this.button_avaaHakuLomakkeelle.Click += new System.EventHandler(this.Button_avaaHakuLomakkeelleClick);
        // 
        // contextMenuStrip_pikavalintaAsetus
        // 
        this.contextMenuStrip_pikavalintaAsetus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_combo,
            this.toolStripMenuItem_listbox});
        this.contextMenuStrip_pikavalintaAsetus.Name = "contextMenuStrip1";
        this.contextMenuStrip_pikavalintaAsetus.Size = new System.Drawing.Size(218, 70);
        // 
        // toolStripMenuItem_combo
        // 
        this.toolStripMenuItem_combo.Name = "toolStripMenuItem_combo";
        this.toolStripMenuItem_combo.Size = new System.Drawing.Size(217, 22);
        this.toolStripMenuItem_combo.Text = "toolStripMenuItem_combo";
        this.toolStripMenuItem_combo.Click += new System.EventHandler(this.ToolStripMenuItem_comboClick);
        // 
        // toolStripMenuItem_listbox
        // 
        this.toolStripMenuItem_listbox.Name = "toolStripMenuItem_listbox";
        this.toolStripMenuItem_listbox.Size = new System.Drawing.Size(217, 22);
        this.toolStripMenuItem_listbox.Text = "toolStripMenuItem_listbox";
        this.toolStripMenuItem_listbox.Click += new System.EventHandler(this.ToolStripMenuItem_listboxClick);
        // 
        // QuickCustomerSearch
        // 
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.panel1);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.MinimumSize = new System.Drawing.Size(360, 162);
        this.Name = "PikaAsiakasHaku";
        this.Padding = new System.Windows.Forms.Padding(5);
        this.Size = new System.Drawing.Size(360, 164);
        this.VisibleChanged += new System.EventHandler(this.PikaAsiakasHakuVisibleChanged);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PikaAsiakasHakuKeyDown);
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.contextMenuStrip_pikavalintaAsetus.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Controls created and wired in InitializeComponent.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip_pikavalintaAsetus;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_listbox;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_combo;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label label_haku_ohje;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.CheckBox checkBox_salliMuokkaus;
    private System.Windows.Forms.Button button_luo;
    private System.Windows.Forms.Button button_avaaHakuLomakkeelle;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ListBox listBox_asiakkaat;
    private System.Windows.Forms.Button button_avaa;
    private System.Windows.Forms.Button button_vapauta;
    private System.Windows.Forms.Button button_piilota;
    private System.Windows.Forms.Button button_valitse;
    private System.Windows.Forms.TextBox text_asiakas_haku;
    private System.Windows.Forms.Label label_asiakas_nimi;
    private System.Windows.Forms.ComboBox combo_asiakas;
    private System.Windows.Forms.Label label_asiakas_haku;
}
