using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

/// <summary>
/// Referral (lähete) of one customer; DoctorForm reports doctors back to it. The payer is picked
/// on a customer form, which hands it back through SetCustomer. The referral's procedures are
/// saved with it; a procedure taken off the list is marked deleted.
/// </summary>
public class DeliveryForm : CascadingForm
{
    private Asiakas asiakas;

    /// <summary>
    /// Null until a new referral is saved.
    /// </summary>
    private Lahete lahete;
    /// <summary>
    /// Null means no payer, which is saved as Maksaja_id 0.
    /// </summary>
    private Asiakas maksaja;

    /// <summary>
    /// Kept in list order: item i of list_toimenpiteet shows toimenpiteet[i].
    /// </summary>
    private List<LahetteenToimenpide> toimenpiteet = new List<LahetteenToimenpide>();
    /// <summary>
    /// Stored procedures taken off the list since the last save. Only entries with a nonzero Id go
    /// here, and each is written back with Poistettu = 1.
    /// </summary>
    private List<LahetteenToimenpide> poistetutToimenpiteet = new List<LahetteenToimenpide>();

    /// <summary>
    /// When set, it is told of a saved or deleted referral; when null, no form is told.
    /// </summary>
    public CustomerForm KutsuvaLomake { get; set; }

    /// <summary>
    /// Shared by both constructors. InitializeComponent must run first because every control used
    /// below is created there. A loading failure is logged and shown, and the form still opens with
    /// whatever items were added before it.
    /// </summary>
    private void yhteisetAlustukset(Asiakas asiakas)
    {
        InitializeComponent();
        paivitaTekstit();
        this.asiakas = asiakas;
        text_asiakas.Text = asiakas.ToString();
        SetCustomer(null);

        // The diagnosis list is static and read only when empty, so later forms reuse it.
        if (Diagnoosi.Diagnoosit.Count == 0)
        {
            Diagnoosi.lueDiagnoosit();
        }
        foreach (Diagnoosi d in Diagnoosi.Diagnoosit)
        {
            combo_diagnoosi.Items.Add(d);
        }

        try
        {
            foreach (Laakari l in SessionManager.GetDoctorDao().annaKaikki())
            {
                // Doctors marked deleted are left out, so a referral whose doctor is marked
                // deleted opens with no doctor selected.
                if (l.Poistettu != 1)
                {
                    combo_laakari.Items.Add(l);
                }
            }
            foreach (Toimenpide t in SessionManager.annaToimenpideDAO().annaKaikki())
            {
                if (t.Poistettu != 1)
                {
                    combo_toimenpide.Items.Add(t);
                }
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    /// <summary>
    /// The delete button stays off because there is no stored referral (lahete is null) to delete.
    /// </summary>
    public DeliveryForm(Asiakas asiakas)
    {
        yhteisetAlustukset(asiakas);
        button_poista.Enabled = false;
    }

    public DeliveryForm(Asiakas asiakas, Lahete lahete)
    {
        yhteisetAlustukset(asiakas);
        this.lahete = lahete;

        date_paivamaara.Value = lahete.Paivamaara;
        // Matched by id because the loaded doctors are separate objects from the referral's data.
        foreach (Laakari l in combo_laakari.Items)
        {
            if (l.Laakari_id == lahete.Laakari_id)
            {
                combo_laakari.SelectedItem = l;
            }
        }
        text_diagnoosit.Text = lahete.Diagnoosit;
        text_tavoite.Text = lahete.Tavoite;
        text_vasta_aiheet.Text = lahete.Vasta_aiheet;
        // NumericUpDown throws ArgumentOutOfRangeException for a value outside 0..1000, so a
        // stored visit count above 1000 stops the form from opening.
        numeric_kaynti_maara.Value = lahete.Kaynti_maara;
        text_omavastuu.Text = lahete.Omavastuu.ToString();
        // Stored as 1 or 0.
        check_maksusitoumus.Checked = lahete.Maksusitoumus == 1;
        text_vakuutus_nro.Text = lahete.Vakuutus_nro;
        text_vahinko_nro.Text = lahete.Vahinko_nro;

        try
        {
            if (lahete.Maksaja_id != 0)
            {
                // If this lookup throws, the procedures below are not loaded either.
                SetCustomer(SessionManager.GetCustomerDao().annaIdlla(lahete.Maksaja_id));
            }
            // The list also holds procedures marked deleted; those are not shown.
            foreach (LahetteenToimenpide t in SessionManager.annaLahetteenToimenpideDAO().annaLahetteella(lahete.Lahete_id))
            {
                if (t.Poistettu == 0)
                {
                    lisaaToimenpideListaan(t);
                }
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Lahetelomake", "form_otsikko");
        label_asiakas.Text = Language.Translate("Lahetelomake", "label_asiakas");
        label_paivamaara.Text = Language.Translate("Lahetelomake", "label_paivamaara");
        label_laakari.Text = Language.Translate("Lahetelomake", "label_laakari");
        button_uusi_laakari.Text = Language.Translate("Lahetelomake", "button_uusi_laakari");
        button_muokkaa_laakari.Text = Language.Translate("Lahetelomake", "button_muokkaa_laakari");
        label_maksaja.Text = Language.Translate("Lahetelomake", "label_maksaja");
        button_valitse_maksaja.Text = Language.Translate("Lahetelomake", "button_valitse_maksaja");
        label_diagnoosit.Text = Language.Translate("Lahetelomake", "label_diagnoosit");
        button_lisaa_diagnoosi.Text = Language.Translate("Lahetelomake", "button_lisaa_diagnoosi");
        label_tavoite.Text = Language.Translate("Lahetelomake", "label_tavoite");
        label_vasta_aiheet.Text = Language.Translate("Lahetelomake", "label_vasta_aiheet");
        label_kaynti_maara.Text = Language.Translate("Lahetelomake", "label_kaynti_maara");
        label_omavastuu.Text = Language.Translate("Lahetelomake", "label_omavastuu");
        check_maksusitoumus.Text = Language.Translate("Lahetelomake", "check_maksusitoumus");
        label_vakuutus_nro.Text = Language.Translate("Lahetelomake", "label_vakuutus_nro");
        label_vahinko_nro.Text = Language.Translate("Lahetelomake", "label_vahinko_nro");
        label_toimenpiteet.Text = Language.Translate("Lahetelomake", "label_toimenpiteet");
        label_kappalemaara.Text = Language.Translate("Lahetelomake", "label_kappalemaara");
        button_lisaa_toimenpide.Text = Language.Translate("Lahetelomake", "button_lisaa_toimenpide");
        button_poista_toimenpide.Text = Language.Translate("Lahetelomake", "button_poista_toimenpide");
        button_tallenna.Text = Language.Translate("Lahetelomake", "button_tallenna");
        button_poista.Text = Language.Translate("Lahetelomake", "button_poista");
        button_sulje.Text = Language.Translate("Lahetelomake", "button_sulje");
    }

    /// <summary>
    /// Sets the payer picked on the customer form; null clears it.
    /// </summary>
    public void SetCustomer(Asiakas asiakas)
    {
        maksaja = asiakas;
        if (asiakas == null)
        {
            text_maksaja.Text = Language.Translate("Lahetelomake", "ei_maksajaa");
        }
        else
        {
            text_maksaja.Text = asiakas.ToString();
        }
    }

    /// <summary>
    /// A doctor created on DoctorForm is added and selected at once.
    /// </summary>
    public void AddDoctor(Laakari laakari)
    {
        combo_laakari.Items.Add(laakari);
        combo_laakari.SelectedItem = laakari;
    }

    public void UpdateDoctor(Laakari laakari)
    {
        // DoctorForm edits the listed object itself; setting the item again redraws its name.
        int i = combo_laakari.Items.IndexOf(laakari);
        // A doctor that is not in the list is ignored.
        if (i >= 0)
        {
            combo_laakari.Items[i] = laakari;
            combo_laakari.SelectedIndex = i;
        }
    }

    /// <summary>
    /// Adds to both lists together to keep their indexes in step. With Koodi "K", Nimi "N" and
    /// Kappalemaara 2 the row reads "K N, 2".
    /// </summary>
    private void lisaaToimenpideListaan(LahetteenToimenpide t)
    {
        toimenpiteet.Add(t);
        list_toimenpiteet.Items.Add(t.Koodi + " " + t.Nimi + ", " + t.Kappalemaara);
    }

    private void Button_uusi_laakariClick(object sender, EventArgs e)
    {
        DoctorForm laakarilomake = new DoctorForm(this);
        // Opened in the same MDI parent as this form; DoctorForm reports back through AddDoctor or
        // UpdateDoctor.
        laakarilomake.MdiParent = this.MdiParent;
        laakarilomake.ShowCascaded();
    }

    private void Button_muokkaa_laakariClick(object sender, EventArgs e)
    {
        Laakari laakari = combo_laakari.SelectedItem as Laakari;
        if (laakari == null)
        {
            return;
        }
        DoctorForm laakarilomake = new DoctorForm(this, laakari);
        laakarilomake.MdiParent = this.MdiParent;
        laakarilomake.ShowCascaded();
    }

    private void Button_valitse_maksajaClick(object sender, EventArgs e)
    {
        CustomerForm asiakasvalinta = new CustomerForm();
        asiakasvalinta.MdiParent = this.MdiParent;
        // With a payer already chosen, the customer form opens on that payer. In both cases it
        // receives this form so it can return its choice through SetCustomer.
        if (maksaja == null)
        {
            asiakasvalinta.InitDispatchForm(this);
        }
        else
        {
            asiakasvalinta.InitExistingDispatchForm(this, maksaja);
        }
    }

    private void Button_lisaa_diagnoosiClick(object sender, EventArgs e)
    {
        if (combo_diagnoosi.SelectedItem == null)
        {
            return;
        }
        // The newline goes only between entries, so the box never starts with a blank line.
        if (text_diagnoosit.Text.Length > 0)
        {
            text_diagnoosit.AppendText(Environment.NewLine);
        }
        text_diagnoosit.AppendText(combo_diagnoosi.SelectedItem.ToString());
    }

    private void Button_lisaa_toimenpideClick(object sender, EventArgs e)
    {
        Toimenpide toimenpide = combo_toimenpide.SelectedItem as Toimenpide;
        if (toimenpide == null)
        {
            return;
        }
        LahetteenToimenpide t = new LahetteenToimenpide(toimenpide);
        // The spinner allows 0..1000 and starts at 1; the decimal value is cut to an int.
        t.Kappalemaara = (int)numeric_kappalemaara.Value;
        lisaaToimenpideListaan(t);
    }

    private void Button_poista_toimenpideClick(object sender, EventArgs e)
    {
        int i = list_toimenpiteet.SelectedIndex;
        if (i < 0)
        {
            return;
        }
        // Only a stored procedure needs marking deleted; a new one is just dropped.
        if (toimenpiteet[i].Id != 0)
        {
            poistetutToimenpiteet.Add(toimenpiteet[i]);
        }
        // Remove from both lists at the same index so item i keeps matching toimenpiteet[i].
        toimenpiteet.RemoveAt(i);
        list_toimenpiteet.Items.RemoveAt(i);
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        double omavastuu = 0.0;
        try
        {
            // Parsed with the current culture, matching the ToString used when loading. Empty text
            // also raises FormatException, so the field must hold a number; it starts as "0".
            omavastuu = Convert.ToDouble(text_omavastuu.Text);
        }
        catch (FormatException)
        {
            MessageBoxEx mbox = SessionManager.CreateMessageBox();
            mbox.Caption = Language.Translate("Lahetelomake", "virhe_omavastuu_otsikko");
            mbox.Text = Language.Translate("Lahetelomake", "virhe_omavastuu");
            mbox.Show();
            return;
        }

        // Decided before lahete is assigned, so it still tells a first save from an update.
        bool uusi = lahete == null;
        if (uusi)
        {
            lahete = new Lahete();
            // The customer is set only on a new referral and never changed later.
            lahete.Asiakas_id = asiakas.Asiakas_id;
        }
        Laakari laakari = combo_laakari.SelectedItem as Laakari;
        // Id 0 stands for no doctor; likewise 0 stands for no payer, as read back in the
        // constructor.
        lahete.Laakari_id = laakari == null ? 0 : laakari.Laakari_id;
        lahete.Maksaja_id = maksaja == null ? 0 : maksaja.Asiakas_id;
        lahete.Paivamaara = date_paivamaara.Value;
        lahete.Diagnoosit = text_diagnoosit.Text;
        lahete.Tavoite = text_tavoite.Text;
        lahete.Vasta_aiheet = text_vasta_aiheet.Text;
        lahete.Kaynti_maara = (int)numeric_kaynti_maara.Value;
        lahete.Omavastuu = omavastuu;
        lahete.Maksusitoumus = check_maksusitoumus.Checked ? 1 : 0;
        lahete.Vakuutus_nro = text_vakuutus_nro.Text;
        lahete.Vahinko_nro = text_vahinko_nro.Text;

        try
        {
            ILahetteDAO dao = SessionManager.annaLahetteDAO();
            if (uusi)
            {
                dao.tallenna(lahete);
            }
            else
            {
                dao.paivita(lahete);
            }

            // The referral has its id now, so its new procedures can point to it.
            ILahetteenToimenpideDAO tdao = SessionManager.annaLahetteenToimenpideDAO();
            foreach (LahetteenToimenpide t in toimenpiteet)
            {
                // Id 0 means not yet stored. Stored procedures are not written again because their
                // quantity cannot be changed here.
                if (t.Id == 0)
                {
                    t.Lahete_id = lahete.Lahete_id;
                    tdao.tallenna(t);
                }
            }
            foreach (LahetteenToimenpide t in poistetutToimenpiteet)
            {
                t.Poistettu = 1;
                tdao.paivita(t);
            }
            // Cleared only after every write has succeeded; on an exception the list is kept and
            // the next save marks the same procedures again.
            poistetutToimenpiteet.Clear();

            if (KutsuvaLomake != null)
            {
                // The calling form hears of the referral only after all writes have gone through.
                KutsuvaLomake.OnReferralAdded(lahete);
            }
        }
        catch (Exception ex)
        {
            // The form stays open with its entries, so the user can try saving again.
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
            return;
        }
        Close();
    }

    private void Button_poistaClick(object sender, EventArgs e)
    {
        MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
        kysymys.Caption = Language.Translate("Lahetelomake", "poisto_otsikko");
        kysymys.Text = Language.Translate("Lahetelomake", "haluatko_poistaa");
        // Any answer but "kylla", including closing the box, leaves the referral as it is.
        if (kysymys.Show() != "kylla")
        {
            return;
        }

        try
        {
            // A referral is only marked deleted, not removed; its procedures are handled by the
            // DAO call below.
            lahete.Poistettu = 1;
            SessionManager.annaLahetteDAO().paivita(lahete);
            SessionManager.annaLahetteenToimenpideDAO().poistaKaikkiAnnetunLahetteenToimenpiteet(lahete.Lahete_id);
            if (KutsuvaLomake != null)
            {
                KutsuvaLomake.OnReferralRemoved(lahete);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
            return;
        }
        Close();
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.label_asiakas = new System.Windows.Forms.Label();
        this.text_asiakas = new System.Windows.Forms.TextBox();
        this.label_paivamaara = new System.Windows.Forms.Label();
        this.date_paivamaara = new System.Windows.Forms.DateTimePicker();
        this.label_laakari = new System.Windows.Forms.Label();
        this.combo_laakari = new System.Windows.Forms.ComboBox();
        this.button_uusi_laakari = new System.Windows.Forms.Button();
        this.button_muokkaa_laakari = new System.Windows.Forms.Button();
        this.label_maksaja = new System.Windows.Forms.Label();
        this.text_maksaja = new System.Windows.Forms.TextBox();
        this.button_valitse_maksaja = new System.Windows.Forms.Button();
        this.label_diagnoosit = new System.Windows.Forms.Label();
        this.text_diagnoosit = new System.Windows.Forms.TextBox();
        this.combo_diagnoosi = new System.Windows.Forms.ComboBox();
        this.button_lisaa_diagnoosi = new System.Windows.Forms.Button();
        this.label_tavoite = new System.Windows.Forms.Label();
        this.text_tavoite = new System.Windows.Forms.TextBox();
        this.label_vasta_aiheet = new System.Windows.Forms.Label();
        this.text_vasta_aiheet = new System.Windows.Forms.TextBox();
        this.label_kaynti_maara = new System.Windows.Forms.Label();
        this.numeric_kaynti_maara = new System.Windows.Forms.NumericUpDown();
        this.label_omavastuu = new System.Windows.Forms.Label();
        this.text_omavastuu = new System.Windows.Forms.TextBox();
        this.check_maksusitoumus = new System.Windows.Forms.CheckBox();
        this.label_vakuutus_nro = new System.Windows.Forms.Label();
        this.text_vakuutus_nro = new System.Windows.Forms.TextBox();
        this.label_vahinko_nro = new System.Windows.Forms.Label();
        this.text_vahinko_nro = new System.Windows.Forms.TextBox();
        this.label_toimenpiteet = new System.Windows.Forms.Label();
        this.list_toimenpiteet = new System.Windows.Forms.ListBox();
        this.combo_toimenpide = new System.Windows.Forms.ComboBox();
        this.label_kappalemaara = new System.Windows.Forms.Label();
        this.numeric_kappalemaara = new System.Windows.Forms.NumericUpDown();
        this.button_lisaa_toimenpide = new System.Windows.Forms.Button();
        this.button_poista_toimenpide = new System.Windows.Forms.Button();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.numeric_kaynti_maara)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numeric_kappalemaara)).BeginInit();
        this.SuspendLayout();

        // Left column: customer, date, doctor, payer, diagnoses, goal, contraindications.
        this.label_asiakas.Location = new System.Drawing.Point(12, 12);
        this.label_asiakas.Name = "label_asiakas";
        this.label_asiakas.Size = new System.Drawing.Size(200, 20);
        this.label_asiakas.Text = "asiakas";

        this.text_asiakas.Location = new System.Drawing.Point(12, 32);
        this.text_asiakas.Name = "text_asiakas";
        this.text_asiakas.ReadOnly = true;
        this.text_asiakas.Size = new System.Drawing.Size(200, 20);
        this.text_asiakas.TabStop = false;

        this.label_paivamaara.Location = new System.Drawing.Point(225, 12);
        this.label_paivamaara.Name = "label_paivamaara";
        this.label_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.label_paivamaara.Text = "paivamaara";

        this.date_paivamaara.Location = new System.Drawing.Point(225, 32);
        this.date_paivamaara.Name = "date_paivamaara";
        this.date_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.date_paivamaara.TabIndex = 0;

        this.label_laakari.Location = new System.Drawing.Point(12, 62);
        this.label_laakari.Name = "label_laakari";
        this.label_laakari.Size = new System.Drawing.Size(200, 20);
        this.label_laakari.Text = "laakari";

        this.combo_laakari.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_laakari.Location = new System.Drawing.Point(12, 82);
        this.combo_laakari.Name = "combo_laakari";
        this.combo_laakari.Size = new System.Drawing.Size(200, 21);
        this.combo_laakari.TabIndex = 1;

        this.button_uusi_laakari.Location = new System.Drawing.Point(225, 80);
        this.button_uusi_laakari.Name = "button_uusi_laakari";
        this.button_uusi_laakari.Size = new System.Drawing.Size(72, 25);
        this.button_uusi_laakari.TabIndex = 2;
        this.button_uusi_laakari.Text = "uusi";
        this.button_uusi_laakari.Click += new System.EventHandler(this.Button_uusi_laakariClick);

        this.button_muokkaa_laakari.Location = new System.Drawing.Point(303, 80);
        this.button_muokkaa_laakari.Name = "button_muokkaa_laakari";
        this.button_muokkaa_laakari.Size = new System.Drawing.Size(72, 25);
        this.button_muokkaa_laakari.TabIndex = 3;
        this.button_muokkaa_laakari.Text = "muokkaa";
        this.button_muokkaa_laakari.Click += new System.EventHandler(this.Button_muokkaa_laakariClick);

        this.label_maksaja.Location = new System.Drawing.Point(12, 112);
        this.label_maksaja.Name = "label_maksaja";
        this.label_maksaja.Size = new System.Drawing.Size(200, 20);
        this.label_maksaja.Text = "maksaja";

        this.text_maksaja.Location = new System.Drawing.Point(12, 132);
        this.text_maksaja.Name = "text_maksaja";
        this.text_maksaja.ReadOnly = true;
        this.text_maksaja.Size = new System.Drawing.Size(200, 20);
        this.text_maksaja.TabStop = false;

        this.button_valitse_maksaja.Location = new System.Drawing.Point(225, 130);
        this.button_valitse_maksaja.Name = "button_valitse_maksaja";
        this.button_valitse_maksaja.Size = new System.Drawing.Size(150, 25);
        this.button_valitse_maksaja.TabIndex = 4;
        this.button_valitse_maksaja.Text = "valitse maksaja";
        this.button_valitse_maksaja.Click += new System.EventHandler(this.Button_valitse_maksajaClick);

        this.label_diagnoosit.Location = new System.Drawing.Point(12, 162);
        this.label_diagnoosit.Name = "label_diagnoosit";
        this.label_diagnoosit.Size = new System.Drawing.Size(200, 20);
        this.label_diagnoosit.Text = "diagnoosit";

        this.text_diagnoosit.Location = new System.Drawing.Point(12, 182);
        this.text_diagnoosit.Multiline = true;
        this.text_diagnoosit.Name = "text_diagnoosit";
        this.text_diagnoosit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_diagnoosit.Size = new System.Drawing.Size(363, 60);
        this.text_diagnoosit.TabIndex = 5;

        this.combo_diagnoosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_diagnoosi.Location = new System.Drawing.Point(12, 248);
        this.combo_diagnoosi.Name = "combo_diagnoosi";
        this.combo_diagnoosi.Size = new System.Drawing.Size(263, 21);
        this.combo_diagnoosi.TabIndex = 6;

        this.button_lisaa_diagnoosi.Location = new System.Drawing.Point(281, 246);
        this.button_lisaa_diagnoosi.Name = "button_lisaa_diagnoosi";
        this.button_lisaa_diagnoosi.Size = new System.Drawing.Size(94, 25);
        this.button_lisaa_diagnoosi.TabIndex = 7;
        this.button_lisaa_diagnoosi.Text = "lisaa";
        this.button_lisaa_diagnoosi.Click += new System.EventHandler(this.Button_lisaa_diagnoosiClick);

        this.label_tavoite.Location = new System.Drawing.Point(12, 278);
        this.label_tavoite.Name = "label_tavoite";
        this.label_tavoite.Size = new System.Drawing.Size(363, 20);
        this.label_tavoite.Text = "tavoite";

        this.text_tavoite.Location = new System.Drawing.Point(12, 298);
        this.text_tavoite.Multiline = true;
        this.text_tavoite.Name = "text_tavoite";
        this.text_tavoite.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_tavoite.Size = new System.Drawing.Size(363, 50);
        this.text_tavoite.TabIndex = 8;

        this.label_vasta_aiheet.Location = new System.Drawing.Point(12, 354);
        this.label_vasta_aiheet.Name = "label_vasta_aiheet";
        this.label_vasta_aiheet.Size = new System.Drawing.Size(363, 20);
        this.label_vasta_aiheet.Text = "vasta-aiheet";

        this.text_vasta_aiheet.Location = new System.Drawing.Point(12, 374);
        this.text_vasta_aiheet.Multiline = true;
        this.text_vasta_aiheet.Name = "text_vasta_aiheet";
        this.text_vasta_aiheet.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_vasta_aiheet.Size = new System.Drawing.Size(363, 50);
        this.text_vasta_aiheet.TabIndex = 9;

        // Right column: visits, deductible, payment commitment, procedures.
        this.label_kaynti_maara.Location = new System.Drawing.Point(392, 12);
        this.label_kaynti_maara.Name = "label_kaynti_maara";
        this.label_kaynti_maara.Size = new System.Drawing.Size(150, 20);
        this.label_kaynti_maara.Text = "kaynteja";

        this.numeric_kaynti_maara.Location = new System.Drawing.Point(392, 32);
        this.numeric_kaynti_maara.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        this.numeric_kaynti_maara.Name = "numeric_kaynti_maara";
        this.numeric_kaynti_maara.Size = new System.Drawing.Size(150, 20);
        this.numeric_kaynti_maara.TabIndex = 10;

        this.label_omavastuu.Location = new System.Drawing.Point(555, 12);
        this.label_omavastuu.Name = "label_omavastuu";
        this.label_omavastuu.Size = new System.Drawing.Size(150, 20);
        this.label_omavastuu.Text = "omavastuu";

        this.text_omavastuu.Location = new System.Drawing.Point(555, 32);
        this.text_omavastuu.Name = "text_omavastuu";
        this.text_omavastuu.Size = new System.Drawing.Size(150, 20);
        this.text_omavastuu.TabIndex = 11;
        this.text_omavastuu.Text = "0";

        this.check_maksusitoumus.Location = new System.Drawing.Point(392, 62);
        this.check_maksusitoumus.Name = "check_maksusitoumus";
        this.check_maksusitoumus.Size = new System.Drawing.Size(313, 20);
        this.check_maksusitoumus.TabIndex = 12;
        this.check_maksusitoumus.Text = "maksusitoumus";

        this.label_vakuutus_nro.Location = new System.Drawing.Point(392, 88);
        this.label_vakuutus_nro.Name = "label_vakuutus_nro";
        this.label_vakuutus_nro.Size = new System.Drawing.Size(150, 20);
        this.label_vakuutus_nro.Text = "vakuutus nro";

        this.text_vakuutus_nro.Location = new System.Drawing.Point(392, 108);
        this.text_vakuutus_nro.Name = "text_vakuutus_nro";
        this.text_vakuutus_nro.Size = new System.Drawing.Size(150, 20);
        this.text_vakuutus_nro.TabIndex = 13;

        this.label_vahinko_nro.Location = new System.Drawing.Point(555, 88);
        this.label_vahinko_nro.Name = "label_vahinko_nro";
        this.label_vahinko_nro.Size = new System.Drawing.Size(150, 20);
        this.label_vahinko_nro.Text = "vahinko nro";

        this.text_vahinko_nro.Location = new System.Drawing.Point(555, 108);
        this.text_vahinko_nro.Name = "text_vahinko_nro";
        this.text_vahinko_nro.Size = new System.Drawing.Size(150, 20);
        this.text_vahinko_nro.TabIndex = 14;

        this.label_toimenpiteet.Location = new System.Drawing.Point(392, 162);
        this.label_toimenpiteet.Name = "label_toimenpiteet";
        this.label_toimenpiteet.Size = new System.Drawing.Size(313, 20);
        this.label_toimenpiteet.Text = "toimenpiteet";

        this.list_toimenpiteet.Location = new System.Drawing.Point(392, 182);
        this.list_toimenpiteet.Name = "list_toimenpiteet";
        this.list_toimenpiteet.Size = new System.Drawing.Size(313, 134);
        this.list_toimenpiteet.TabIndex = 15;

        this.combo_toimenpide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_toimenpide.Location = new System.Drawing.Point(392, 322);
        this.combo_toimenpide.Name = "combo_toimenpide";
        this.combo_toimenpide.Size = new System.Drawing.Size(313, 21);
        this.combo_toimenpide.TabIndex = 16;

        this.label_kappalemaara.Location = new System.Drawing.Point(392, 352);
        this.label_kappalemaara.Name = "label_kappalemaara";
        this.label_kappalemaara.Size = new System.Drawing.Size(100, 20);
        this.label_kappalemaara.Text = "kpl";

        this.numeric_kappalemaara.Location = new System.Drawing.Point(498, 350);
        this.numeric_kappalemaara.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
        this.numeric_kappalemaara.Name = "numeric_kappalemaara";
        this.numeric_kappalemaara.Size = new System.Drawing.Size(60, 20);
        this.numeric_kappalemaara.TabIndex = 17;
        this.numeric_kappalemaara.Value = new decimal(new int[] { 1, 0, 0, 0 });

        this.button_lisaa_toimenpide.Location = new System.Drawing.Point(392, 380);
        this.button_lisaa_toimenpide.Name = "button_lisaa_toimenpide";
        this.button_lisaa_toimenpide.Size = new System.Drawing.Size(150, 25);
        this.button_lisaa_toimenpide.TabIndex = 18;
        this.button_lisaa_toimenpide.Text = "lisaa toimenpide";
        this.button_lisaa_toimenpide.Click += new System.EventHandler(this.Button_lisaa_toimenpideClick);

        this.button_poista_toimenpide.Location = new System.Drawing.Point(555, 380);
        this.button_poista_toimenpide.Name = "button_poista_toimenpide";
        this.button_poista_toimenpide.Size = new System.Drawing.Size(150, 25);
        this.button_poista_toimenpide.TabIndex = 19;
        this.button_poista_toimenpide.Text = "poista toimenpide";
        this.button_poista_toimenpide.Click += new System.EventHandler(this.Button_poista_toimenpideClick);

        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(12, 440);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(120, 37);
        this.button_tallenna.TabIndex = 20;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_poista.BackColor = System.Drawing.Color.Red;
        this.button_poista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_poista.Location = new System.Drawing.Point(145, 440);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(120, 37);
        this.button_poista.TabIndex = 21;
        this.button_poista.Text = "poista";
        this.button_poista.UseVisualStyleBackColor = false;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);

        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(585, 440);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(120, 37);
        this.button_sulje.TabIndex = 22;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(718, 490);
        this.Controls.Add(this.label_asiakas);
        this.Controls.Add(this.text_asiakas);
        this.Controls.Add(this.label_paivamaara);
        this.Controls.Add(this.date_paivamaara);
        this.Controls.Add(this.label_laakari);
        this.Controls.Add(this.combo_laakari);
        this.Controls.Add(this.button_uusi_laakari);
        this.Controls.Add(this.button_muokkaa_laakari);
        this.Controls.Add(this.label_maksaja);
        this.Controls.Add(this.text_maksaja);
        this.Controls.Add(this.button_valitse_maksaja);
        this.Controls.Add(this.label_diagnoosit);
        this.Controls.Add(this.text_diagnoosit);
        this.Controls.Add(this.combo_diagnoosi);
        this.Controls.Add(this.button_lisaa_diagnoosi);
        this.Controls.Add(this.label_tavoite);
        this.Controls.Add(this.text_tavoite);
        this.Controls.Add(this.label_vasta_aiheet);
        this.Controls.Add(this.text_vasta_aiheet);
        this.Controls.Add(this.label_kaynti_maara);
        this.Controls.Add(this.numeric_kaynti_maara);
        this.Controls.Add(this.label_omavastuu);
        this.Controls.Add(this.text_omavastuu);
        this.Controls.Add(this.check_maksusitoumus);
        this.Controls.Add(this.label_vakuutus_nro);
        this.Controls.Add(this.text_vakuutus_nro);
        this.Controls.Add(this.label_vahinko_nro);
        this.Controls.Add(this.text_vahinko_nro);
        this.Controls.Add(this.label_toimenpiteet);
        this.Controls.Add(this.list_toimenpiteet);
        this.Controls.Add(this.combo_toimenpide);
        this.Controls.Add(this.label_kappalemaara);
        this.Controls.Add(this.numeric_kappalemaara);
        this.Controls.Add(this.button_lisaa_toimenpide);
        this.Controls.Add(this.button_poista_toimenpide);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_poista);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "Lahetelomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Lahetelomake";
        ((System.ComponentModel.ISupportInitialize)(this.numeric_kaynti_maara)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numeric_kappalemaara)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_asiakas;
    private System.Windows.Forms.TextBox text_asiakas;
    private System.Windows.Forms.Label label_paivamaara;
    private System.Windows.Forms.DateTimePicker date_paivamaara;
    private System.Windows.Forms.Label label_laakari;
    private System.Windows.Forms.ComboBox combo_laakari;
    private System.Windows.Forms.Button button_uusi_laakari;
    private System.Windows.Forms.Button button_muokkaa_laakari;
    private System.Windows.Forms.Label label_maksaja;
    private System.Windows.Forms.TextBox text_maksaja;
    private System.Windows.Forms.Button button_valitse_maksaja;
    private System.Windows.Forms.Label label_diagnoosit;
    private System.Windows.Forms.TextBox text_diagnoosit;
    private System.Windows.Forms.ComboBox combo_diagnoosi;
    private System.Windows.Forms.Button button_lisaa_diagnoosi;
    private System.Windows.Forms.Label label_tavoite;
    private System.Windows.Forms.TextBox text_tavoite;
    private System.Windows.Forms.Label label_vasta_aiheet;
    private System.Windows.Forms.TextBox text_vasta_aiheet;
    private System.Windows.Forms.Label label_kaynti_maara;
    private System.Windows.Forms.NumericUpDown numeric_kaynti_maara;
    private System.Windows.Forms.Label label_omavastuu;
    private System.Windows.Forms.TextBox text_omavastuu;
    private System.Windows.Forms.CheckBox check_maksusitoumus;
    private System.Windows.Forms.Label label_vakuutus_nro;
    private System.Windows.Forms.TextBox text_vakuutus_nro;
    private System.Windows.Forms.Label label_vahinko_nro;
    private System.Windows.Forms.TextBox text_vahinko_nro;
    private System.Windows.Forms.Label label_toimenpiteet;
    private System.Windows.Forms.ListBox list_toimenpiteet;
    private System.Windows.Forms.ComboBox combo_toimenpide;
    private System.Windows.Forms.Label label_kappalemaara;
    private System.Windows.Forms.NumericUpDown numeric_kappalemaara;
    private System.Windows.Forms.Button button_lisaa_toimenpide;
    private System.Windows.Forms.Button button_poista_toimenpide;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_poista;
    private System.Windows.Forms.Button button_sulje;
    /// <summary>
    /// Used by every error handler in this form before the error dialog is shown.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(DeliveryForm));
}
