/*
 * Builds the form for creating or editing an invoice and the shared state it works from. Both
 * constructors run yhteisetAlustukset first, which creates the controls, applies translated texts
 * and list entries, fills the account numbers, and hides parts by license flags. Other dialogs
 * then feed the form through SetCustomer, SetPayer, SelectWorker and AddTransaction(s). These
 * calls fill the combo boxes, add grid rows and recompute the totals. Billing transactions for the
 * customer and payer are merged into one list without duplicate ids. Helpers check whether a
 * transaction already has a grid row and return a customer's visits that are not marked deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NHibernate;
using asiakashallinta;

public partial class InvoiceForm : CascadingForm
{
    //tiedot joihin laskua luodessa/muokatessa kohdistetaan
    Lasku lasku;

    /// <summary>
    /// Payer chosen separately from the customer; while set, tarkastaNaytetaankoYhtHenkiloCheckbox
    /// looks at its Teksti6 and ignores the selected customer.
    /// </summary>
    Asiakas maksaja;
    SuorakorvausRivi suorakorvaus;
    List<Tyontekija> tyontekijat;
    List<Maksusuoritus> suoritukset;
    /// <summary>
    /// Rebuilt in paivitaTekstit with seven translated entries; the same order is copied into
    /// combo_maksutapa and the grid's payment-method column, so an index means the same entry in
    /// both.
    /// </summary>
    List<String> maksutavat;
    /// <summary>
    /// Grows across calls of haeAsiakkaanLaskutapahtumat and holds at most one entry per
    /// Laskutapahtuma_id; created here so the duplicate check works before the first fetch.
    /// </summary>
    List<Laskutapahtuma> laskutapahtumat = new List<Laskutapahtuma>();
    /// <summary>
    /// These lists start empty, so code can add to them without a null check.
    /// </summary>
    List<Int32> poistettavatSuoritukset = new List<Int32>();
    List<Maksuhuomautus> poistettavatHuomautukset = new List<Maksuhuomautus>();
    List<Laskutapahtuma> tulostettavat_tapahtumat = new List<Laskutapahtuma>();

    bool huomioi_muokkaukset;

    public bool AllowEdits;
    public bool IsReadOnly;
    private bool huomioi_suoritusten_muutokset = true;

    private bool muutoksiaSuorituksiin = false;

    public Laskutapahtuma SelectedTransaction;
    public List<Laskutapahtuma> TransactionList;
    public Asiakas Customer;
    public Asiakas temp_maksaja = null;
    public Tyontekija Worker;
    SuggestionForm ehdottaja;

    KirjanpitoTapahtuma kp_tapahtuma;
    IList<KirjanpitoTapahtumaRivi> kp_rivit;

    bool nappainKasitelty;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.PictureBox pictureBox_kuitti;
    private System.Windows.Forms.Label label_tapahtumat_asti;
    private System.Windows.Forms.DateTimePicker date_tapahtumat_asti;
    private System.Windows.Forms.PictureBox pictureMaksu;
    private System.Windows.Forms.PictureBox pictureLaskutuspalvelu;
    private System.Windows.Forms.Label label_lahetystapa;
    private System.Windows.Forms.ComboBox combo_lahetystapa;
    private System.Windows.Forms.CheckBox checkCO;
    private System.Windows.Forms.TabPage tabEtusivu;
    private System.Windows.Forms.TabPage tabSuoritukset;
    private System.Windows.Forms.TabPage tabLisatiedot;
    private System.Windows.Forms.Label labelHuomautusViesti;
    private System.Windows.Forms.TextBox textHuomautusViesti;
    private System.Windows.Forms.ListBox listHuomautukset;
    private System.Windows.Forms.Button buttonHuomautusUusi;
    private System.Windows.Forms.Button buttonHuomautusPoista;
    private System.Windows.Forms.Button buttonHuomautusPdf;
    private System.Windows.Forms.Button buttonHuomautusEmail;
    private System.Windows.Forms.Button buttonHuomautusTulosta;
    private System.Windows.Forms.TabPage tabHuomautukset;
    private System.Windows.Forms.Label label_kelakorvaus_yht;
    private System.Windows.Forms.CheckBox checkPerinta;
    private System.Windows.Forms.CheckBox checkTulostaYhthenkilo;
    private System.Windows.Forms.PictureBox picturePdf;
    private System.Windows.Forms.PictureBox pictureSahkoposti;
    private System.Windows.Forms.DataGridViewTextBoxColumn laskutapahtuma;
    private System.Windows.Forms.Button button_laskeKorvaukset;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_yht;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_verollinen_yht;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_korvausperuste;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ale_prosentti;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_kokonaishinta;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_alv;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_maara;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_verollinen_kplhinta;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_kplhinta;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_selite;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_tapahtuma;
    private System.Windows.Forms.DataGridViewButtonColumn column_poista_nappi;
    private System.Windows.Forms.DataGridViewButtonColumn column_nayta_nappi;
    private System.Windows.Forms.TextBox textBoxLisatiedot2;
    private System.Windows.Forms.Label label_lahetteet_ohje;
    private System.Windows.Forms.CheckBox checkBoxLisatiedot1;
    private System.Windows.Forms.TextBox textBoxLisatiedot1;
    private System.Windows.Forms.GroupBox groupBoxLisatiedot2;
    private System.Windows.Forms.CheckBox checkBoxLisatiedot2;
    private System.Windows.Forms.GroupBox groupBoxLisatiedot1;
    private System.Windows.Forms.ComboBox comboLahetteet;
    private System.Windows.Forms.Label label_bic_arvo;
    private System.Windows.Forms.Label label_pankin_nimi_arvo;
    private System.Windows.Forms.Label label_pankin_nimi;
    private System.Windows.Forms.Label label_maksusuoritukset;
    private System.Windows.Forms.Label label_iso_ohje;
    private System.Windows.Forms.TextBox textBox_maksusuoritus_summa;
    private System.Windows.Forms.DateTimePicker dateTimePicker_maksusuoritus;
    private System.Windows.Forms.Label label_euro;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label_maksettu_yht;
    private System.Windows.Forms.Button button_maksettu;
    private System.Windows.Forms.Button button_lisaa_ms;
    private System.Windows.Forms.Button button_poista_ms;
    private System.Windows.Forms.DataGridView dataGridView2;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TextBox text_maksaja;
    private System.Windows.Forms.Button button_poista_maksaja;
    private System.Windows.Forms.Button button_valitse_maksaja;
    private System.Windows.Forms.Label label_maksaja;
    private System.Windows.Forms.GroupBox group_maksaja;
    private System.Windows.Forms.Label label_maksutapa;
    private System.Windows.Forms.ComboBox combo_maksutapa;
    private System.Windows.Forms.Label label_haku_ohje;
    private System.Windows.Forms.TextBox text_asiakas_haku;
    private System.Windows.Forms.ComboBox combo_asiakas;
    private System.Windows.Forms.Label label_asiakas_haku;
    private System.Windows.Forms.ComboBox combo_tilinro;
    private System.Windows.Forms.Label label_verollinen_yht;
    private System.Windows.Forms.Label label_veroton_yht;
    private System.Windows.Forms.Button button_poista_lt;
    private System.Windows.Forms.Button button_kaikki;
    private System.Windows.Forms.ComboBox combo_tapahtumat;
    private System.Windows.Forms.Button button_lisaa;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.ComboBox combo_tyontekijat;
    private System.Windows.Forms.GroupBox group_tyontekija;
    private System.Windows.Forms.Label label_otsikko;
    private System.Windows.Forms.CheckBox check_salli_muutokset;
    private System.Windows.Forms.Button button_poista;
    private System.Windows.Forms.Label label_viitenro;
    private System.Windows.Forms.TextBox text_viitenro;
    private System.Windows.Forms.Button button_tulosta;
    private System.Windows.Forms.CheckBox check_lahetetty;
    private System.Windows.Forms.DateTimePicker date_erapaiva;
    private System.Windows.Forms.DateTimePicker date_paiva;
    private System.Windows.Forms.TextBox text_saaja;
    private System.Windows.Forms.Label label_saaja;
    private System.Windows.Forms.Label label_tilinro;
    private System.Windows.Forms.GroupBox group_saaja;
    private System.Windows.Forms.Label label_erapaiva;
    private System.Windows.Forms.Label label_paiva;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_sulje;
    private System.Windows.Forms.Label label_asiakas_nimi;
    private System.Windows.Forms.TextBox text_asiakas_osoite;
    private System.Windows.Forms.TextBox text_asiakas_puhelin;
    private System.Windows.Forms.Label label_asiakas_osoite;
    private System.Windows.Forms.Label label_asiakas_puhelin;
    private System.Windows.Forms.Button button_asiakas_valitse;
    private System.Windows.Forms.GroupBox group_asiakas;
    private System.Windows.Forms.TextBox text_numero;
    private System.Windows.Forms.Label label_numero;
    private System.Windows.Forms.TabControl tabControl2;
    private System.Windows.Forms.TabPage tabLaskutiedot;
    private System.Windows.Forms.TabPage tabKirjanpito;
    /// <summary>
    /// ElementHost is the Windows Forms control that hosts a WPF element inside the form.
    /// </summary>
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private asiakashallinta.KPGrid kpGrid1;
    private System.Windows.Forms.CheckBox checkPaivitakirjanpito;
    private System.Windows.Forms.Label label_maksusuoritus_kp;
    private System.Windows.Forms.Integration.ElementHost elementHost2;
    private asiakashallinta.KPGrid kpGrid2;
    /// <summary>
    /// Columns of dataGridView2; paivitaTekstit looks them up by these names to set headers, and
    /// column_ms_id and column_ms_kp get no translated header there.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_kirjauspaiva;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_maksupaiva;
    private System.Windows.Forms.DataGridViewComboBoxColumn column_ms_maksutapa;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_selite;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_arkistointitunnus;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_summa;
    private System.Windows.Forms.DataGridViewCheckBoxColumn column_ms_valinta;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_id;
    private System.Windows.Forms.DataGridViewTextBoxColumn column_ms_kp;

    //alustukset, jotka ovat yhteisiä eri konstruktoreille
    private void yhteisetAlustukset()
    {
        // InitializeComponent has to run before paivitaTekstit, because every text and list item
        // is written into controls it creates; swapping the order would fail on the first control
        // access.
        InitializeComponent();
        paivitaTekstit();

        //tämä alustus pitää tehdä tässä koska paivitaTekstit päivittää myös niitä, jotka täytyy ottaa pois
        if (AppSettings.Account1Number.Length > 0)
        {
            // The first account is selected by default only when Account1Number is set; if it is
            // empty, nothing is selected even when later accounts exist, and SelectedIndex stays
            // -1.
            combo_tilinro.Items.Add(AppSettings.Account1Number);
            combo_tilinro.SelectedIndex = 0;
        }

        // Later accounts are appended without changing the selection, and empty ones are skipped,
        // so a combo index is not the account's slot: with Account1 empty and Account2 set,
        // Account2 sits at index 0.
        if (AppSettings.Account2Number.Length > 0)
        {
            combo_tilinro.Items.Add(AppSettings.Account2Number);
        }

        if (AppSettings.Account3Number.Length > 0)
        {
            combo_tilinro.Items.Add(AppSettings.Account3Number);
        }

        // The second additional-info group stays visible only when Industry is 3 or 4.
        if (LicenseForm.Industry != 3 && LicenseForm.Industry != 4)
        {
            groupBoxLisatiedot2.Visible = false;
        }

        // The compensation-basis column, its calculate button and its total label are shown only
        // when IsIndustryFour is true.
        if (!LicenseForm.IsIndustryFour)
        {
            column_korvausperuste.Visible = false;
            button_laskeKorvaukset.Visible = false;
            label_kelakorvaus_yht.Visible = false;
        }

        // Without the Kirjanpito license the bookkeeping tab is taken out of tabControl2's
        // collection, which removes the tab itself. The payment side's bookkeeping label and host
        // are hidden as well. The tab's text was already set in paivitaTekstit, so removing it
        // here does not affect that call.
        if (!LicenseForm.Kirjanpito)
        {
            tabControl2.Controls.Remove(tabKirjanpito);
            label_maksusuoritus_kp.Visible = false;
            elementHost2.Visible = false;
        }
    }

    /// <summary>
    /// Constructor for a new invoice: after the common setup it fills defaults for the title, the
    /// recipient, and the invoice and due dates.
    /// </summary>
    public InvoiceForm()
    {
        yhteisetAlustukset();

        // The title uses the key for a new invoice; the editing constructor leaves the title
        // unset.
        label_otsikko.Text = Language.Translate("Laskulomake", "label_otsikko_uusi");
        text_saaja.Text = AppSettings.CompanyName;
        date_paiva.Value = DateTime.Now;
        // The due date is today plus InvoicePaymentDays; with 14 days, an invoice made on the 1st
        // is due on the 15th. Both pickers take DateTime.Now, including the time of day.
        date_erapaiva.Value = DateTime.Now.AddDays(AppSettings.InvoicePaymentDays);

        // The bookkeeping-update checkbox is ticked here only for licensed users; otherwise it
        // keeps its initial state.
        if (LicenseForm.Kirjanpito)
        {
            checkPaivitakirjanpito.Checked = true;
        }

        // Windows Forms draws the caption help button only when the maximize and minimize boxes
        // are off, so MaximizeBox is cleared together with enabling it.
        if (AppSettings.ShowHelpButton)
        {
            this.MaximizeBox = false;
            this.HelpButton = true;
        }

        // A new invoice opens with the instruction label shown and the tabs hidden until
        // piilotaOhje is called; focus then goes to the customer search box.
        naytaOhje();
        text_asiakas_haku.Focus();
    }

    /// <summary>
    /// Constructor for an existing invoice: it runs only the common setup and stores the invoice.
    /// It sets no dates and no title, and it does not call naytaOhje.
    /// </summary>
    public InvoiceForm(Lasku vanha)
    {
        yhteisetAlustukset();

        lasku = vanha;
    }

    /// <summary>
    /// naytaOhje and piilotaOhje switch between the instruction label and tabControl2, so exactly
    /// one of the two is visible after either call.
    /// </summary>
    void naytaOhje()
    {
        label_iso_ohje.Visible = true;
        tabControl2.Visible = false;
    }

    void piilotaOhje()
    {
        label_iso_ohje.Visible = false;
        tabControl2.Visible = true;
    }

    /// <summary>
    /// The checkbox is hidden first and shown only when a non-empty Teksti6 is found. A set payer
    /// decides alone: a payer with an empty Teksti6 keeps it hidden even if the selected customer
    /// has one. The customer is checked only when no payer is set.
    /// </summary>
    void tarkastaNaytetaankoYhtHenkiloCheckbox()
    {
        checkTulostaYhthenkilo.Visible = false;

        if (maksaja != null)
        {
            if (maksaja.Teksti6 != null && maksaja.Teksti6.Length > 0)
            {
                checkTulostaYhthenkilo.Visible = true;
            }
        }
        else
        {
            // Index -1 means no customer is selected, and the checkbox then stays hidden.
            if (combo_asiakas.SelectedIndex >= 0)
            {
                Asiakas ass = combo_asiakas.SelectedItem as Asiakas;
                if (ass.Teksti6 != null && ass.Teksti6.Length > 0)
                {
                    checkTulostaYhthenkilo.Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Replaces the customer combo's contents with just the given customer and clears the search
    /// text. The customer is selected before paivitaAsiakas runs, so that method sees the new
    /// selection.
    /// </summary>
    public void SetCustomer(Asiakas asiak)
    {
        text_asiakas_haku.Text = "";
        combo_asiakas.Items.Clear();

        //ei lisätä varausta itsenäisesti vaan muiden dialogien palauttaman arvon perusteella
        combo_asiakas.Items.Add(asiak);

        combo_asiakas.SelectedIndex = 0;
        paivitaAsiakas();
    }

    /// <summary>
    /// Stores the payer and shows it in text_maksaja. The contact-person checkbox is then
    /// re-evaluated against the new payer, and the payer's billing transactions are merged into
    /// laskutapahtumat.
    /// </summary>
    public void SetPayer(Asiakas maks)
    {
        maksaja = maks;
        text_maksaja.Text = maks.ToString();

        tarkastaNaytetaankoYhtHenkiloCheckbox();

        if (maks != null)
        {
            haeAsiakkaanLaskutapahtumat(maks.Asiakas_id);
        }
    }

    /// <summary>
    /// Fetches the billing transactions of one customer id through the DAO and appends those whose
    /// id is not already in laskutapahtumat. Calling it for the customer and then the payer builds
    /// their union: a list with ids 5 and 7 plus a fetch of 7 and 9 ends up as 5, 7, 9.
    /// </summary>
    private void haeAsiakkaanLaskutapahtumat(int asiakas_id)
    {
        try
        {
            ILaskutapahtumaDAO dao = SessionManager.annaLaskutapahtumaDAO();
            IList<Laskutapahtuma> laskutapahtumat2 = dao.haeAsiakkaalla(asiakas_id, true, true);

            foreach (Laskutapahtuma lt in laskutapahtumat2)
            {
                // Set when an entry with the same Laskutapahtuma_id is already in the list; a
                // match is made on the id, not on object identity.
                var sisaltymaTaulukkoon = false;

                foreach (Laskutapahtuma l in laskutapahtumat)
                {
                    if (l.Laskutapahtuma_id == lt.Laskutapahtuma_id)
                    {
                        sisaltymaTaulukkoon = true;
                        break;
                    }
                }

                if (!sisaltymaTaulukkoon)
                {
                    laskutapahtumat.Add(lt);
                }
            }
        }
        catch (Exception exc)
        {
            // Errors are logged and shown in a dialog and are not rethrown; anything appended
            // before the failure stays in the list.
            log.Error(exc.ToString());
            ErrorDialog f = new ErrorDialog(exc);
            f.ShowDialog();
        }
    }

    /// <summary>
    /// Matches the given transaction by id against combo_tapahtumat. It adds the combo's own
    /// instance rather than the argument, so grid rows refer to the objects the combo holds. The
    /// totals are recomputed even when nothing matches.
    /// </summary>
    public void AddTransaction(Laskutapahtuma lt)
    {
        //ei lisätä varausta itsenäisesti vaan muiden dialogien palauttaman arvon perusteella

        //aloitetaan indeksistä 1, koska indeksissä 0 on tyhjä
        for (int i = 1; i < combo_tapahtumat.Items.Count; i++)
        {
            Laskutapahtuma temp = combo_tapahtumat.Items[i] as Laskutapahtuma;
            if (lt.Laskutapahtuma_id == temp.Laskutapahtuma_id)
            {
                // Each match adds its row first and then the related items of the visit the
                // transaction belongs to.
                lisaaRivi(temp);
                lisaaPalvelunToimenpiteetKaynninLaskutapahtumalta(temp);
            }
        }

        laskeYhteensa();
    }

    /// <summary>
    /// Same id matching as AddTransaction, done for each transaction in turn; laskeYhteensa runs
    /// once after all rows are added, not once per transaction.
    /// </summary>
    public void AddTransactions(List<Laskutapahtuma> laskut)
    {
        //ei lisätä varausta itsenäisesti vaan muiden dialogien palauttaman arvon perusteella
        foreach (Laskutapahtuma lt in laskut)
        {
            //aloitetaan indeksistä 1, koska indeksissä 0 on tyhjä
            for (int i = 1; i < combo_tapahtumat.Items.Count; i++)
            {
                Laskutapahtuma temp = combo_tapahtumat.Items[i] as Laskutapahtuma;
                if (lt.Laskutapahtuma_id == temp.Laskutapahtuma_id)
                {
                    lisaaRivi(temp);
                    lisaaPalvelunToimenpiteetKaynninLaskutapahtumalta(temp);
                }
            }

        }

        laskeYhteensa();
    }

    /// <summary>
    /// A null worker is ignored. Otherwise the first worker in the combo with the same
    /// Tyontekija_id is selected, and if none matches the current selection is left unchanged.
    /// </summary>
    public void SelectWorker(Tyontekija tt)
    {
        if (tt != null)
        {
            //aloitetaan indeksistä 1, koska indeksissä 0 on tyhjä
            for (int i = 1; i < combo_tyontekijat.Items.Count; i++)
            {
                Tyontekija tty = combo_tyontekijat.Items[i] as Tyontekija;
                if (tty.Tyontekija_id == tt.Tyontekija_id)
                {
                    combo_tyontekijat.SelectedIndex = i;
                    return;
                }
            }
        }
    }

    //hae kielelle sopivat tekstit field/tekstiominaisuuksista
    private void paivitaTekstit()
    {
        this.Text = Language.Translate("Laskulomake", "form_otsikko");
        tabEtusivu.Text = Language.Translate("Laskulomake", "tab_perus");
        tabSuoritukset.Text = Language.Translate("Laskulomake", "tab_suoritukset");
        tabLaskutiedot.Text = Language.Translate("Laskulomake", "tab_laskutiedot");
        tabKirjanpito.Text = Language.Translate("Laskulomake", "tab_kirjanpito");

        group_asiakas.Text = Language.Translate("Laskulomake", "group_asiakas");
        group_saaja.Text = Language.Translate("Laskulomake", "group_saaja");
        group_tyontekija.Text = Language.Translate("Laskulomake", "group_tyontekija");
        group_maksaja.Text = Language.Translate("Laskulomake", "group_maksaja");

        label_asiakas_haku.Text = Language.Translate("Laskulomake", "label_asiakas_haku");
        label_asiakas_nimi.Text = Language.Translate("Laskulomake", "label_asiakas_nimi");
        label_asiakas_osoite.Text = Language.Translate("Laskulomake", "label_asiakas_osoite");
        label_asiakas_puhelin.Text = Language.Translate("Laskulomake", "label_asiakas_puhelin");
        label_numero.Text = Language.Translate("Laskulomake", "label_numero");
        label_viitenro.Text = Language.Translate("Laskulomake", "label_viitenumero");
        label_saaja.Text = Language.Translate("Laskulomake", "label_saaja");
        label_tilinro.Text = Language.Translate("Laskulomake", "label_tilinumero");
        label_paiva.Text = Language.Translate("Laskulomake", "label_paiva");
        label_erapaiva.Text = Language.Translate("Laskulomake", "label_erapaiva");
        // The key ends with the search mode, so mode 1 reads "label_haku_ohje_1" and each mode has
        // its own instruction text.
        label_haku_ohje.Text = Language.Translate("Laskulomake", "label_haku_ohje_" + AppSettings.NameSearchMode);
        label_maksutapa.Text = Language.Translate("Laskulomake", "label_maksutapa");
        label_maksusuoritukset.Text = Language.Translate("Laskulomake", "label_maksusuoritukset");
        label_maksaja.Text = Language.Translate("Laskulomake", "label_maksaja");
        label_iso_ohje.Text = Language.Translate("Laskulomake", "label_iso_ohje");
        label_pankin_nimi.Text = Language.Translate("Laskulomake", "label_pankin_nimi");

        check_salli_muutokset.Text = Language.Translate("Laskulomake", "check_salli_muutokset");
        check_lahetetty.Text = Language.Translate("Laskulomake", "check_lahetetty");

        button_asiakas_valitse.Text = Language.Translate("Laskulomake", "button_asiakas_valitse_uusi");
        button_tulosta.Text = Language.Translate("Laskulomake", "button_tulosta");
        button_poista.Text = Language.Translate("Laskulomake", "button_poista");
        button_tallenna.Text = Language.Translate("Laskulomake", "button_tallenna");
        button_sulje.Text = Language.Translate("Laskulomake", "button_sulje");
        button_lisaa.Text = Language.Translate("Laskulomake", "button_lisaa");
        button_kaikki.Text = Language.Translate("Laskulomake", "button_kaikki");
        button_poista_lt.Text = Language.Translate("Laskulomake", "button_poista_lt");
        button_valitse_maksaja.Text = Language.Translate("Laskulomake", "button_valitse_maksaja");
        button_poista_maksaja.Text = Language.Translate("Laskulomake", "button_poista_maksaja");
        button_maksettu.Text = Language.Translate("Laskulomake", "button_merkitse_maksetuksi");
        button_lisaa_ms.Text = Language.Translate("Laskulomake", "button_lisaa_ms");
        button_poista_ms.Text = Language.Translate("Laskulomake", "button_poista_ms");
        groupBoxLisatiedot1.Text = Language.Translate("Laskulomake", "group_lisatiedot1");
        groupBoxLisatiedot2.Text = Language.Translate("Laskulomake", "group_lisatiedot2");
        checkBoxLisatiedot1.Text = Language.Translate("Laskulomake", "check_lisatiedot1");
        checkBoxLisatiedot2.Text = Language.Translate("Laskulomake", "check_lisatiedot2");
        label_lahetteet_ohje.Text = Language.Translate("Laskulomake", "lisatiedot_ohje_label");
        tabLisatiedot.Text = Language.Translate("Laskulomake", "tab_lisatiedot");

        checkPerinta.Text = Language.Translate("Laskulomake", "check_perinnassa");
        checkTulostaYhthenkilo.Text = Language.Translate("Laskulomake", "check_tulosta_yht_henkilon_nimi");

        checkPaivitakirjanpito.Text = Language.Translate("Laskulomake", "check_paivita_kp");

        button_laskeKorvaukset.Text = Language.Translate("Laskulomake", "button_kelakorvaus");
        label_lahetystapa.Text = Language.Translate("Laskulomake", "label_lahetystapa");

        label_tapahtumat_asti.Text = Language.Translate("Laskulomake", "label_tapahtumat_asti");
        label_maksusuoritus_kp.Text = Language.Translate("Laskulomake", "label_maksusuoritus_kp");

        label_euro.Text = Language.Translate("Yleiset", "valuutta");

        // Grid columns are looked up by their Name property; if a column is renamed without
        // updating these strings, the lookup returns no column and setting HeaderText fails.
        dataGridView1.Columns["column_tapahtuma"].HeaderText = Language.Translate("Laskulomake", "sarake_3");
        dataGridView1.Columns["column_selite"].HeaderText = Language.Translate("Laskulomake", "sarake_4");
        dataGridView1.Columns["column_veroton_kplhinta"].HeaderText = Language.Translate("Laskulomake", "sarake_5");
        dataGridView1.Columns["column_verollinen_kplhinta"].HeaderText = Language.Translate("Laskulomake", "sarake_6");
        dataGridView1.Columns["column_maara"].HeaderText = Language.Translate("Laskulomake", "sarake_7");
        dataGridView1.Columns["column_alv"].HeaderText = Language.Translate("Laskulomake", "sarake_8");
        dataGridView1.Columns["column_veroton_kokonaishinta"].HeaderText = Language.Translate("Laskulomake", "sarake_9");
        dataGridView1.Columns["column_ale_prosentti"].HeaderText = Language.Translate("Laskulomake", "sarake_10");
        dataGridView1.Columns["column_veroton_yht"].HeaderText = Language.Translate("Laskulomake", "sarake_11");
        dataGridView1.Columns["column_verollinen_yht"].HeaderText = Language.Translate("Laskulomake", "sarake_12");

        dataGridView2.Columns["column_ms_kirjauspaiva"].HeaderText = Language.Translate("Laskulomake", "sarake_kirjauspaiva");
        dataGridView2.Columns["column_ms_maksupaiva"].HeaderText = Language.Translate("Laskulomake", "sarake_maksupaiva");
        dataGridView2.Columns["column_ms_maksutapa"].HeaderText = Language.Translate("Laskulomake", "sarake_maksutapa");
        dataGridView2.Columns["column_ms_selite"].HeaderText = Language.Translate("Laskulomake", "sarake_selite");
        dataGridView2.Columns["column_ms_arkistointitunnus"].HeaderText = Language.Translate("Laskulomake", "sarake_arkistointitunnus");
        dataGridView2.Columns["column_ms_summa"].HeaderText = Language.Translate("Laskulomake", "sarake_summa");
        dataGridView2.Columns["column_ms_valinta"].HeaderText = Language.Translate("Laskulomake", "sarake_valinta");

        // Five translated sending methods are added in a fixed order, and the first one is
        // selected as the default.
        combo_lahetystapa.Items.Add(Language.Translate("Laskulomake", "lahetystapa_0"));
        combo_lahetystapa.Items.Add(Language.Translate("Laskulomake", "lahetystapa_1"));
        combo_lahetystapa.Items.Add(Language.Translate("Laskulomake", "lahetystapa_2"));
        combo_lahetystapa.Items.Add(Language.Translate("Laskulomake", "lahetystapa_3"));
        combo_lahetystapa.Items.Add(Language.Translate("Laskulomake", "lahetystapa_4"));

        combo_lahetystapa.SelectedIndex = 0;

        maksutavat = new List<String>();
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_0"));
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_1"));
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_2"));
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_3"));
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_4"));
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_5"));
        maksutavat.Add(Language.Translate("Laskulomake", "maksutapa_6"));

        // The cast requires column_ms_maksutapa to be a combo box column. Each payment method goes
        // into both the form's combo and the grid column, so a payment row and the form's combo
        // list the same entries at the same indexes.
        DataGridViewComboBoxColumn cb = (DataGridViewComboBoxColumn)dataGridView2.Columns["column_ms_maksutapa"];
        foreach (String maksutapa in maksutavat)
        {
            combo_maksutapa.Items.Add(maksutapa);
            cb.Items.Add(maksutapa);
        }

        // The first payment method is the form's default.
        combo_maksutapa.SelectedIndex = 0;

        //info messages
        toolTip1.SetToolTip(combo_asiakas, Language.Translate("Laskulomake", "tooltip_kaynnit_varaukset"));

        // Each tooltip text comes from the same Laskulomake section as the control texts.
        toolTip1.SetToolTip(button_kaikki, Language.Translate("Laskulomake", "tooltip_button_kaikki"));
        toolTip1.SetToolTip(button_maksettu, Language.Translate("Laskulomake", "tooltip_button_maksettu"));
        toolTip1.SetToolTip(picturePdf, Language.Translate("Laskulomake", "tooltip_pdf_ikoni"));
        toolTip1.SetToolTip(pictureSahkoposti, Language.Translate("Laskulomake", "tooltip_email_ikoni"));
        toolTip1.SetToolTip(checkCO, Language.Translate("Laskulomake", "tooltip_check_co"));
        toolTip1.SetToolTip(pictureLaskutuspalvelu, Language.Translate("Laskulomake", "tooltip_laskutuspalvelu_ikoni"));
        toolTip1.SetToolTip(pictureMaksu, Language.Translate("Laskulomake", "tooltip_maksupaate_ikoni"));
        toolTip1.SetToolTip(pictureBox_kuitti, Language.Translate("Laskulomake", "tooltip_kuitti"));

        // The texts for the complaint tab are set last and do not depend on the license checks
        // made later in yhteisetAlustukset.
        tabHuomautukset.Text = Language.Translate("Laskulomake", "tab_huomautukset");
        labelHuomautusViesti.Text = Language.Translate("Laskulomake", "label_huomautuksen_viesti");
        buttonHuomautusUusi.Text = Language.Translate("Laskulomake", "button_huomautukset_uusi");
        buttonHuomautusPoista.Text = Language.Translate("Laskulomake", "button_huomautukset_poista");

        buttonHuomautusTulosta.Text = Language.Translate("Laskulomake", "button_huomautukset_tulosta");
        buttonHuomautusPdf.Text = Language.Translate("Laskulomake", "button_huomautukset_pdf");
        buttonHuomautusEmail.Text = Language.Translate("Laskulomake", "button_huomautukset_email");
    }

    /// <summary>
    /// Scans the rows of dataGridView1 for a row whose laskutapahtuma cell holds a transaction with
    /// the given id, and returns true on the first match. Callers use it to avoid adding the same
    /// transaction twice. Any row whose cell is empty or holds something else throws inside the try
    /// block, and the empty catch just moves on to the next row.
    /// </summary>
    private bool onkoGridissa(int id)
    {
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            try
            {
                //jos toiminto lisataan taulukkoon, niin sitä ei lisätä toiseen kertaan
                Laskutapahtuma laskutapahtuma = (Laskutapahtuma)rivi.Cells["laskutapahtuma"].Value;
                // The id is passed through Convert.ToInt32 before comparing, so it is compared as
                // an int with the argument.
                if (Convert.ToInt32(laskutapahtuma.Laskutapahtuma_id) == id)
                {
                    return true;
                }
            }
            catch (Exception) { }

        }

        // Also reached when the grid has no rows.
        return false;
    }

    /// <summary>
    /// Loads the visits returned by VisitRepository for this id and returns a new list without
    /// those whose Poistettu equals 1. Any other value, such as 0 or 2, is kept, and an empty
    /// result gives an empty list.
    /// </summary>
    private List<Kaynti> haeAsiakkaanKaynnit(int asiakas_id)
    {
        VisitRepository kirje = new VisitRepository();
        List<Kaynti> kaynnit = kirje.haeAsiakkaallaTaiMaksajalla(asiakas_id);

        List<Kaynti> aktiivisetKaynnit = new List<Kaynti>();

        foreach(Kaynti temp in kaynnit)
        {
            if(temp.Poistettu != 1)
                aktiivisetKaynnit.Add(temp);
        }

        return aktiivisetKaynnit;
    }
}
