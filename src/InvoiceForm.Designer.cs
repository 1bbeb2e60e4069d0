using System;
using System.Windows.Forms;

partial class InvoiceForm
{
    /// <summary>
    /// Creates the controls that InvoiceForm*.cs declare. The texts are set by paivitaTekstit;
    /// the rows grid's columns keep the order that DataGridView1CellValueChanged reads by index
    /// (4 net unit price, 5 gross unit price, 6 quantity, 7 VAT).
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceForm));
        System.Windows.Forms.DataGridViewCellStyle summaTyyli = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle paivaTyyli = new System.Windows.Forms.DataGridViewCellStyle();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        this.label_otsikko = new System.Windows.Forms.Label();
        this.check_salli_muutokset = new System.Windows.Forms.CheckBox();
        this.group_asiakas = new System.Windows.Forms.GroupBox();
        this.label_asiakas_haku = new System.Windows.Forms.Label();
        this.text_asiakas_haku = new System.Windows.Forms.TextBox();
        this.label_haku_ohje = new System.Windows.Forms.Label();
        this.label_asiakas_nimi = new System.Windows.Forms.Label();
        this.combo_asiakas = new System.Windows.Forms.ComboBox();
        this.label_asiakas_osoite = new System.Windows.Forms.Label();
        this.text_asiakas_osoite = new System.Windows.Forms.TextBox();
        this.label_asiakas_puhelin = new System.Windows.Forms.Label();
        this.text_asiakas_puhelin = new System.Windows.Forms.TextBox();
        this.button_asiakas_valitse = new System.Windows.Forms.Button();
        this.group_maksaja = new System.Windows.Forms.GroupBox();
        this.label_maksaja = new System.Windows.Forms.Label();
        this.text_maksaja = new System.Windows.Forms.TextBox();
        this.button_valitse_maksaja = new System.Windows.Forms.Button();
        this.button_poista_maksaja = new System.Windows.Forms.Button();
        this.group_tyontekija = new System.Windows.Forms.GroupBox();
        this.combo_tyontekijat = new System.Windows.Forms.ComboBox();
        this.group_saaja = new System.Windows.Forms.GroupBox();
        this.label_saaja = new System.Windows.Forms.Label();
        this.text_saaja = new System.Windows.Forms.TextBox();
        this.label_tilinro = new System.Windows.Forms.Label();
        this.combo_tilinro = new System.Windows.Forms.ComboBox();
        this.label_pankin_nimi = new System.Windows.Forms.Label();
        this.label_pankin_nimi_arvo = new System.Windows.Forms.Label();
        this.label_bic_arvo = new System.Windows.Forms.Label();
        this.label_iso_ohje = new System.Windows.Forms.Label();
        this.tabControl2 = new System.Windows.Forms.TabControl();
        this.tabLaskutiedot = new System.Windows.Forms.TabPage();
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabEtusivu = new System.Windows.Forms.TabPage();
        this.label_numero = new System.Windows.Forms.Label();
        this.text_numero = new System.Windows.Forms.TextBox();
        this.label_viitenro = new System.Windows.Forms.Label();
        this.text_viitenro = new System.Windows.Forms.TextBox();
        this.label_paiva = new System.Windows.Forms.Label();
        this.date_paiva = new System.Windows.Forms.DateTimePicker();
        this.label_erapaiva = new System.Windows.Forms.Label();
        this.date_erapaiva = new System.Windows.Forms.DateTimePicker();
        this.check_lahetetty = new System.Windows.Forms.CheckBox();
        this.label_maksutapa = new System.Windows.Forms.Label();
        this.combo_maksutapa = new System.Windows.Forms.ComboBox();
        this.label_lahetystapa = new System.Windows.Forms.Label();
        this.combo_lahetystapa = new System.Windows.Forms.ComboBox();
        this.checkPerinta = new System.Windows.Forms.CheckBox();
        this.checkTulostaYhthenkilo = new System.Windows.Forms.CheckBox();
        this.checkCO = new System.Windows.Forms.CheckBox();
        this.combo_tapahtumat = new System.Windows.Forms.ComboBox();
        this.button_lisaa = new System.Windows.Forms.Button();
        this.button_kaikki = new System.Windows.Forms.Button();
        this.button_poista_lt = new System.Windows.Forms.Button();
        this.label_tapahtumat_asti = new System.Windows.Forms.Label();
        this.date_tapahtumat_asti = new System.Windows.Forms.DateTimePicker();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.column_nayta_nappi = new System.Windows.Forms.DataGridViewButtonColumn();
        this.column_poista_nappi = new System.Windows.Forms.DataGridViewButtonColumn();
        this.column_tapahtuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_selite = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_veroton_kplhinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_verollinen_kplhinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_maara = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_alv = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_veroton_kokonaishinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ale_prosentti = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_veroton_yht = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_verollinen_yht = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_korvausperuste = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.laskutapahtuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.label_veroton_yht = new System.Windows.Forms.Label();
        this.label_verollinen_yht = new System.Windows.Forms.Label();
        this.label_kelakorvaus_yht = new System.Windows.Forms.Label();
        this.button_laskeKorvaukset = new System.Windows.Forms.Button();
        this.tabSuoritukset = new System.Windows.Forms.TabPage();
        this.label_maksusuoritukset = new System.Windows.Forms.Label();
        this.dataGridView2 = new System.Windows.Forms.DataGridView();
        this.column_ms_kirjauspaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ms_maksupaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ms_maksutapa = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.column_ms_selite = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ms_arkistointitunnus = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ms_summa = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ms_valinta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.column_ms_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column_ms_kp = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.dateTimePicker_maksusuoritus = new System.Windows.Forms.DateTimePicker();
        this.textBox_maksusuoritus_summa = new System.Windows.Forms.TextBox();
        this.label_euro = new System.Windows.Forms.Label();
        this.button_lisaa_ms = new System.Windows.Forms.Button();
        this.button_poista_ms = new System.Windows.Forms.Button();
        this.button_maksettu = new System.Windows.Forms.Button();
        this.label_maksettu_yht = new System.Windows.Forms.Label();
        this.label_maksusuoritus_kp = new System.Windows.Forms.Label();
        this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
        this.kpGrid2 = new asiakashallinta.KPGrid();
        this.tabLisatiedot = new System.Windows.Forms.TabPage();
        this.groupBoxLisatiedot1 = new System.Windows.Forms.GroupBox();
        this.checkBoxLisatiedot1 = new System.Windows.Forms.CheckBox();
        this.textBoxLisatiedot1 = new System.Windows.Forms.TextBox();
        this.groupBoxLisatiedot2 = new System.Windows.Forms.GroupBox();
        this.checkBoxLisatiedot2 = new System.Windows.Forms.CheckBox();
        this.comboLahetteet = new System.Windows.Forms.ComboBox();
        this.label_lahetteet_ohje = new System.Windows.Forms.Label();
        this.textBoxLisatiedot2 = new System.Windows.Forms.TextBox();
        this.tabHuomautukset = new System.Windows.Forms.TabPage();
        this.listHuomautukset = new System.Windows.Forms.ListBox();
        this.labelHuomautusViesti = new System.Windows.Forms.Label();
        this.textHuomautusViesti = new System.Windows.Forms.TextBox();
        this.buttonHuomautusUusi = new System.Windows.Forms.Button();
        this.buttonHuomautusPoista = new System.Windows.Forms.Button();
        this.buttonHuomautusTulosta = new System.Windows.Forms.Button();
        this.buttonHuomautusPdf = new System.Windows.Forms.Button();
        this.buttonHuomautusEmail = new System.Windows.Forms.Button();
        this.tabKirjanpito = new System.Windows.Forms.TabPage();
        this.checkPaivitakirjanpito = new System.Windows.Forms.CheckBox();
        this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
        this.kpGrid1 = new asiakashallinta.KPGrid();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_tulosta = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.picturePdf = new System.Windows.Forms.PictureBox();
        this.pictureSahkoposti = new System.Windows.Forms.PictureBox();
        this.pictureLaskutuspalvelu = new System.Windows.Forms.PictureBox();
        this.pictureMaksu = new System.Windows.Forms.PictureBox();
        this.pictureBox_kuitti = new System.Windows.Forms.PictureBox();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.group_asiakas.SuspendLayout();
        this.group_maksaja.SuspendLayout();
        this.group_tyontekija.SuspendLayout();
        this.group_saaja.SuspendLayout();
        this.tabControl2.SuspendLayout();
        this.tabLaskutiedot.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabEtusivu.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.tabSuoritukset.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
        this.tabLisatiedot.SuspendLayout();
        this.groupBoxLisatiedot1.SuspendLayout();
        this.groupBoxLisatiedot2.SuspendLayout();
        this.tabHuomautukset.SuspendLayout();
        this.tabKirjanpito.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picturePdf)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureSahkoposti)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureLaskutuspalvelu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureMaksu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_kuitti)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();

        // label_otsikko
        this.label_otsikko.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.label_otsikko.Location = new System.Drawing.Point(12, 9);
        this.label_otsikko.Name = "label_otsikko";
        this.label_otsikko.Size = new System.Drawing.Size(600, 24);
        this.label_otsikko.TabIndex = 0;
        this.label_otsikko.Text = "label_otsikko";

        // check_salli_muutokset
        this.check_salli_muutokset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.check_salli_muutokset.Location = new System.Drawing.Point(688, 9);
        this.check_salli_muutokset.Name = "check_salli_muutokset";
        this.check_salli_muutokset.Size = new System.Drawing.Size(220, 24);
        this.check_salli_muutokset.TabIndex = 1;
        this.check_salli_muutokset.Text = "salli muutokset";
        this.check_salli_muutokset.CheckedChanged += new System.EventHandler(this.Check_salli_muutoksetCheckedChanged);

        // group_asiakas
        this.group_asiakas.Controls.Add(this.label_asiakas_haku);
        this.group_asiakas.Controls.Add(this.text_asiakas_haku);
        this.group_asiakas.Controls.Add(this.label_haku_ohje);
        this.group_asiakas.Controls.Add(this.label_asiakas_nimi);
        this.group_asiakas.Controls.Add(this.combo_asiakas);
        this.group_asiakas.Controls.Add(this.label_asiakas_osoite);
        this.group_asiakas.Controls.Add(this.text_asiakas_osoite);
        this.group_asiakas.Controls.Add(this.label_asiakas_puhelin);
        this.group_asiakas.Controls.Add(this.text_asiakas_puhelin);
        this.group_asiakas.Controls.Add(this.button_asiakas_valitse);
        this.group_asiakas.Location = new System.Drawing.Point(12, 40);
        this.group_asiakas.Name = "group_asiakas";
        this.group_asiakas.Size = new System.Drawing.Size(440, 130);
        this.group_asiakas.TabIndex = 2;
        this.group_asiakas.TabStop = false;
        this.group_asiakas.Text = "asiakas";

        this.label_asiakas_haku.Location = new System.Drawing.Point(8, 20);
        this.label_asiakas_haku.Name = "label_asiakas_haku";
        this.label_asiakas_haku.Size = new System.Drawing.Size(110, 20);
        this.label_asiakas_haku.TabIndex = 0;

        this.text_asiakas_haku.Location = new System.Drawing.Point(120, 18);
        this.text_asiakas_haku.Name = "text_asiakas_haku";
        this.text_asiakas_haku.Size = new System.Drawing.Size(200, 20);
        this.text_asiakas_haku.TabIndex = 1;
        this.text_asiakas_haku.TextChanged += new System.EventHandler(this.Text_asiakas_hakuTextChanged);

        this.label_haku_ohje.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
        this.label_haku_ohje.Location = new System.Drawing.Point(326, 16);
        this.label_haku_ohje.Name = "label_haku_ohje";
        this.label_haku_ohje.Size = new System.Drawing.Size(108, 26);
        this.label_haku_ohje.TabIndex = 2;

        this.label_asiakas_nimi.Location = new System.Drawing.Point(8, 46);
        this.label_asiakas_nimi.Name = "label_asiakas_nimi";
        this.label_asiakas_nimi.Size = new System.Drawing.Size(110, 20);
        this.label_asiakas_nimi.TabIndex = 3;

        this.combo_asiakas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_asiakas.Location = new System.Drawing.Point(120, 44);
        this.combo_asiakas.Name = "combo_asiakas";
        this.combo_asiakas.Size = new System.Drawing.Size(310, 21);
        this.combo_asiakas.TabIndex = 4;
        this.combo_asiakas.SelectedIndexChanged += new System.EventHandler(this.Combo_asiakasSelectedIndexChanged);

        this.label_asiakas_osoite.Location = new System.Drawing.Point(8, 72);
        this.label_asiakas_osoite.Name = "label_asiakas_osoite";
        this.label_asiakas_osoite.Size = new System.Drawing.Size(110, 20);
        this.label_asiakas_osoite.TabIndex = 5;

        this.text_asiakas_osoite.Location = new System.Drawing.Point(120, 70);
        this.text_asiakas_osoite.Name = "text_asiakas_osoite";
        this.text_asiakas_osoite.ReadOnly = true;
        this.text_asiakas_osoite.Size = new System.Drawing.Size(310, 20);
        this.text_asiakas_osoite.TabIndex = 6;

        this.label_asiakas_puhelin.Location = new System.Drawing.Point(8, 98);
        this.label_asiakas_puhelin.Name = "label_asiakas_puhelin";
        this.label_asiakas_puhelin.Size = new System.Drawing.Size(110, 20);
        this.label_asiakas_puhelin.TabIndex = 7;

        this.text_asiakas_puhelin.Location = new System.Drawing.Point(120, 96);
        this.text_asiakas_puhelin.Name = "text_asiakas_puhelin";
        this.text_asiakas_puhelin.ReadOnly = true;
        this.text_asiakas_puhelin.Size = new System.Drawing.Size(180, 20);
        this.text_asiakas_puhelin.TabIndex = 8;

        this.button_asiakas_valitse.Location = new System.Drawing.Point(306, 94);
        this.button_asiakas_valitse.Name = "button_asiakas_valitse";
        this.button_asiakas_valitse.Size = new System.Drawing.Size(124, 24);
        this.button_asiakas_valitse.TabIndex = 9;
        this.button_asiakas_valitse.UseVisualStyleBackColor = true;
        this.button_asiakas_valitse.Click += new System.EventHandler(this.Button_asiakas_valitseClick);

        // group_maksaja
        this.group_maksaja.Controls.Add(this.label_maksaja);
        this.group_maksaja.Controls.Add(this.text_maksaja);
        this.group_maksaja.Controls.Add(this.button_valitse_maksaja);
        this.group_maksaja.Controls.Add(this.button_poista_maksaja);
        this.group_maksaja.Location = new System.Drawing.Point(460, 40);
        this.group_maksaja.Name = "group_maksaja";
        this.group_maksaja.Size = new System.Drawing.Size(220, 80);
        this.group_maksaja.TabIndex = 3;
        this.group_maksaja.TabStop = false;
        this.group_maksaja.Text = "maksaja";

        this.label_maksaja.Location = new System.Drawing.Point(8, 20);
        this.label_maksaja.Name = "label_maksaja";
        this.label_maksaja.Size = new System.Drawing.Size(60, 20);
        this.label_maksaja.TabIndex = 0;

        this.text_maksaja.Location = new System.Drawing.Point(70, 18);
        this.text_maksaja.Name = "text_maksaja";
        this.text_maksaja.ReadOnly = true;
        this.text_maksaja.Size = new System.Drawing.Size(142, 20);
        this.text_maksaja.TabIndex = 1;

        this.button_valitse_maksaja.Location = new System.Drawing.Point(8, 46);
        this.button_valitse_maksaja.Name = "button_valitse_maksaja";
        this.button_valitse_maksaja.Size = new System.Drawing.Size(100, 24);
        this.button_valitse_maksaja.TabIndex = 2;
        this.button_valitse_maksaja.UseVisualStyleBackColor = true;
        this.button_valitse_maksaja.Click += new System.EventHandler(this.Button_valitse_maksajaClick);

        this.button_poista_maksaja.Location = new System.Drawing.Point(112, 46);
        this.button_poista_maksaja.Name = "button_poista_maksaja";
        this.button_poista_maksaja.Size = new System.Drawing.Size(100, 24);
        this.button_poista_maksaja.TabIndex = 3;
        this.button_poista_maksaja.UseVisualStyleBackColor = true;
        this.button_poista_maksaja.Click += new System.EventHandler(this.Button_poista_maksajaClick);

        // group_tyontekija
        this.group_tyontekija.Controls.Add(this.combo_tyontekijat);
        this.group_tyontekija.Location = new System.Drawing.Point(460, 124);
        this.group_tyontekija.Name = "group_tyontekija";
        this.group_tyontekija.Size = new System.Drawing.Size(220, 46);
        this.group_tyontekija.TabIndex = 4;
        this.group_tyontekija.TabStop = false;
        this.group_tyontekija.Text = "tyontekija";

        this.combo_tyontekijat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_tyontekijat.Location = new System.Drawing.Point(8, 17);
        this.combo_tyontekijat.Name = "combo_tyontekijat";
        this.combo_tyontekijat.Size = new System.Drawing.Size(204, 21);
        this.combo_tyontekijat.TabIndex = 0;

        // group_saaja
        this.group_saaja.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.group_saaja.Controls.Add(this.label_saaja);
        this.group_saaja.Controls.Add(this.text_saaja);
        this.group_saaja.Controls.Add(this.label_tilinro);
        this.group_saaja.Controls.Add(this.combo_tilinro);
        this.group_saaja.Controls.Add(this.label_pankin_nimi);
        this.group_saaja.Controls.Add(this.label_pankin_nimi_arvo);
        this.group_saaja.Controls.Add(this.label_bic_arvo);
        this.group_saaja.Location = new System.Drawing.Point(688, 40);
        this.group_saaja.Name = "group_saaja";
        this.group_saaja.Size = new System.Drawing.Size(220, 130);
        this.group_saaja.TabIndex = 5;
        this.group_saaja.TabStop = false;
        this.group_saaja.Text = "saaja";

        this.label_saaja.Location = new System.Drawing.Point(8, 20);
        this.label_saaja.Name = "label_saaja";
        this.label_saaja.Size = new System.Drawing.Size(60, 20);
        this.label_saaja.TabIndex = 0;

        this.text_saaja.Location = new System.Drawing.Point(70, 18);
        this.text_saaja.MaxLength = 128;
        this.text_saaja.Name = "text_saaja";
        this.text_saaja.Size = new System.Drawing.Size(142, 20);
        this.text_saaja.TabIndex = 1;

        this.label_tilinro.Location = new System.Drawing.Point(8, 46);
        this.label_tilinro.Name = "label_tilinro";
        this.label_tilinro.Size = new System.Drawing.Size(60, 20);
        this.label_tilinro.TabIndex = 2;

        this.combo_tilinro.Location = new System.Drawing.Point(70, 44);
        this.combo_tilinro.Name = "combo_tilinro";
        this.combo_tilinro.Size = new System.Drawing.Size(142, 21);
        this.combo_tilinro.TabIndex = 3;
        this.combo_tilinro.SelectedIndexChanged += new System.EventHandler(this.Combo_tilinroSelectedIndexChanged);

        this.label_pankin_nimi.Location = new System.Drawing.Point(8, 72);
        this.label_pankin_nimi.Name = "label_pankin_nimi";
        this.label_pankin_nimi.Size = new System.Drawing.Size(60, 20);
        this.label_pankin_nimi.TabIndex = 4;

        this.label_pankin_nimi_arvo.Location = new System.Drawing.Point(70, 72);
        this.label_pankin_nimi_arvo.Name = "label_pankin_nimi_arvo";
        this.label_pankin_nimi_arvo.Size = new System.Drawing.Size(142, 20);
        this.label_pankin_nimi_arvo.TabIndex = 5;

        this.label_bic_arvo.Location = new System.Drawing.Point(70, 98);
        this.label_bic_arvo.Name = "label_bic_arvo";
        this.label_bic_arvo.Size = new System.Drawing.Size(142, 20);
        this.label_bic_arvo.TabIndex = 6;

        // label_iso_ohje: in place of tabControl2 until a customer is chosen
        this.label_iso_ohje.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label_iso_ohje.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
        this.label_iso_ohje.Location = new System.Drawing.Point(12, 176);
        this.label_iso_ohje.Name = "label_iso_ohje";
        this.label_iso_ohje.Size = new System.Drawing.Size(896, 440);
        this.label_iso_ohje.TabIndex = 6;
        this.label_iso_ohje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.label_iso_ohje.Visible = false;

        // tabControl2: invoice | bookkeeping
        this.tabControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.tabControl2.Controls.Add(this.tabLaskutiedot);
        this.tabControl2.Controls.Add(this.tabKirjanpito);
        this.tabControl2.Location = new System.Drawing.Point(12, 176);
        this.tabControl2.Name = "tabControl2";
        this.tabControl2.SelectedIndex = 0;
        this.tabControl2.Size = new System.Drawing.Size(896, 440);
        this.tabControl2.TabIndex = 7;

        this.tabLaskutiedot.Controls.Add(this.tabControl1);
        this.tabLaskutiedot.Location = new System.Drawing.Point(4, 22);
        this.tabLaskutiedot.Name = "tabLaskutiedot";
        this.tabLaskutiedot.Size = new System.Drawing.Size(888, 414);
        this.tabLaskutiedot.TabIndex = 0;
        this.tabLaskutiedot.UseVisualStyleBackColor = true;

        // tabControl1: rows | payments | extra info | reminders
        this.tabControl1.Controls.Add(this.tabEtusivu);
        this.tabControl1.Controls.Add(this.tabSuoritukset);
        this.tabControl1.Controls.Add(this.tabLisatiedot);
        this.tabControl1.Controls.Add(this.tabHuomautukset);
        this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl1.Location = new System.Drawing.Point(0, 0);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new System.Drawing.Size(888, 414);
        this.tabControl1.TabIndex = 0;

        // tabEtusivu
        this.tabEtusivu.Controls.Add(this.label_numero);
        this.tabEtusivu.Controls.Add(this.text_numero);
        this.tabEtusivu.Controls.Add(this.label_viitenro);
        this.tabEtusivu.Controls.Add(this.text_viitenro);
        this.tabEtusivu.Controls.Add(this.label_paiva);
        this.tabEtusivu.Controls.Add(this.date_paiva);
        this.tabEtusivu.Controls.Add(this.label_erapaiva);
        this.tabEtusivu.Controls.Add(this.date_erapaiva);
        this.tabEtusivu.Controls.Add(this.check_lahetetty);
        this.tabEtusivu.Controls.Add(this.label_maksutapa);
        this.tabEtusivu.Controls.Add(this.combo_maksutapa);
        this.tabEtusivu.Controls.Add(this.label_lahetystapa);
        this.tabEtusivu.Controls.Add(this.combo_lahetystapa);
        this.tabEtusivu.Controls.Add(this.checkPerinta);
        this.tabEtusivu.Controls.Add(this.checkTulostaYhthenkilo);
        this.tabEtusivu.Controls.Add(this.checkCO);
        this.tabEtusivu.Controls.Add(this.combo_tapahtumat);
        this.tabEtusivu.Controls.Add(this.button_lisaa);
        this.tabEtusivu.Controls.Add(this.button_kaikki);
        this.tabEtusivu.Controls.Add(this.button_poista_lt);
        this.tabEtusivu.Controls.Add(this.label_tapahtumat_asti);
        this.tabEtusivu.Controls.Add(this.date_tapahtumat_asti);
        this.tabEtusivu.Controls.Add(this.dataGridView1);
        this.tabEtusivu.Controls.Add(this.label_veroton_yht);
        this.tabEtusivu.Controls.Add(this.label_verollinen_yht);
        this.tabEtusivu.Controls.Add(this.label_kelakorvaus_yht);
        this.tabEtusivu.Controls.Add(this.button_laskeKorvaukset);
        this.tabEtusivu.Location = new System.Drawing.Point(4, 22);
        this.tabEtusivu.Name = "tabEtusivu";
        this.tabEtusivu.Padding = new System.Windows.Forms.Padding(3);
        this.tabEtusivu.Size = new System.Drawing.Size(880, 388);
        this.tabEtusivu.TabIndex = 0;
        this.tabEtusivu.UseVisualStyleBackColor = true;

        this.label_numero.Location = new System.Drawing.Point(6, 10);
        this.label_numero.Name = "label_numero";
        this.label_numero.Size = new System.Drawing.Size(60, 20);
        this.label_numero.TabIndex = 0;

        this.text_numero.Location = new System.Drawing.Point(70, 8);
        this.text_numero.Name = "text_numero";
        this.text_numero.ReadOnly = true;
        this.text_numero.Size = new System.Drawing.Size(80, 20);
        this.text_numero.TabIndex = 1;

        this.label_viitenro.Location = new System.Drawing.Point(160, 10);
        this.label_viitenro.Name = "label_viitenro";
        this.label_viitenro.Size = new System.Drawing.Size(70, 20);
        this.label_viitenro.TabIndex = 2;

        this.text_viitenro.Location = new System.Drawing.Point(234, 8);
        this.text_viitenro.Name = "text_viitenro";
        this.text_viitenro.ReadOnly = true;
        this.text_viitenro.Size = new System.Drawing.Size(120, 20);
        this.text_viitenro.TabIndex = 3;

        this.label_paiva.Location = new System.Drawing.Point(364, 10);
        this.label_paiva.Name = "label_paiva";
        this.label_paiva.Size = new System.Drawing.Size(50, 20);
        this.label_paiva.TabIndex = 4;

        this.date_paiva.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.date_paiva.Location = new System.Drawing.Point(418, 8);
        this.date_paiva.Name = "date_paiva";
        this.date_paiva.Size = new System.Drawing.Size(100, 20);
        this.date_paiva.TabIndex = 5;

        this.label_erapaiva.Location = new System.Drawing.Point(528, 10);
        this.label_erapaiva.Name = "label_erapaiva";
        this.label_erapaiva.Size = new System.Drawing.Size(60, 20);
        this.label_erapaiva.TabIndex = 6;

        this.date_erapaiva.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.date_erapaiva.Location = new System.Drawing.Point(592, 8);
        this.date_erapaiva.Name = "date_erapaiva";
        this.date_erapaiva.Size = new System.Drawing.Size(100, 20);
        this.date_erapaiva.TabIndex = 7;

        this.check_lahetetty.Location = new System.Drawing.Point(704, 8);
        this.check_lahetetty.Name = "check_lahetetty";
        this.check_lahetetty.Size = new System.Drawing.Size(170, 20);
        this.check_lahetetty.TabIndex = 8;

        this.label_maksutapa.Location = new System.Drawing.Point(6, 36);
        this.label_maksutapa.Name = "label_maksutapa";
        this.label_maksutapa.Size = new System.Drawing.Size(60, 20);
        this.label_maksutapa.TabIndex = 9;

        this.combo_maksutapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_maksutapa.Location = new System.Drawing.Point(70, 34);
        this.combo_maksutapa.Name = "combo_maksutapa";
        this.combo_maksutapa.Size = new System.Drawing.Size(140, 21);
        this.combo_maksutapa.TabIndex = 10;

        this.label_lahetystapa.Location = new System.Drawing.Point(220, 36);
        this.label_lahetystapa.Name = "label_lahetystapa";
        this.label_lahetystapa.Size = new System.Drawing.Size(80, 20);
        this.label_lahetystapa.TabIndex = 11;

        this.combo_lahetystapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_lahetystapa.Location = new System.Drawing.Point(304, 34);
        this.combo_lahetystapa.Name = "combo_lahetystapa";
        this.combo_lahetystapa.Size = new System.Drawing.Size(150, 21);
        this.combo_lahetystapa.TabIndex = 12;

        this.checkPerinta.Location = new System.Drawing.Point(464, 34);
        this.checkPerinta.Name = "checkPerinta";
        this.checkPerinta.Size = new System.Drawing.Size(120, 20);
        this.checkPerinta.TabIndex = 13;

        this.checkTulostaYhthenkilo.Location = new System.Drawing.Point(590, 34);
        this.checkTulostaYhthenkilo.Name = "checkTulostaYhthenkilo";
        this.checkTulostaYhthenkilo.Size = new System.Drawing.Size(150, 20);
        this.checkTulostaYhthenkilo.TabIndex = 14;
        this.checkTulostaYhthenkilo.Visible = false;

        this.checkCO.Location = new System.Drawing.Point(746, 34);
        this.checkCO.Name = "checkCO";
        this.checkCO.Size = new System.Drawing.Size(128, 20);
        this.checkCO.TabIndex = 15;
        this.checkCO.Text = "c/o";

        this.combo_tapahtumat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_tapahtumat.Location = new System.Drawing.Point(6, 62);
        this.combo_tapahtumat.Name = "combo_tapahtumat";
        this.combo_tapahtumat.Size = new System.Drawing.Size(360, 21);
        this.combo_tapahtumat.TabIndex = 16;

        this.button_lisaa.Location = new System.Drawing.Point(372, 60);
        this.button_lisaa.Name = "button_lisaa";
        this.button_lisaa.Size = new System.Drawing.Size(80, 24);
        this.button_lisaa.TabIndex = 17;
        this.button_lisaa.UseVisualStyleBackColor = true;
        this.button_lisaa.Click += new System.EventHandler(this.Button_lisaaClick);

        this.button_kaikki.Location = new System.Drawing.Point(456, 60);
        this.button_kaikki.Name = "button_kaikki";
        this.button_kaikki.Size = new System.Drawing.Size(80, 24);
        this.button_kaikki.TabIndex = 18;
        this.button_kaikki.UseVisualStyleBackColor = true;
        this.button_kaikki.Click += new System.EventHandler(this.Button_kaikkiClick);

        this.button_poista_lt.Location = new System.Drawing.Point(540, 60);
        this.button_poista_lt.Name = "button_poista_lt";
        this.button_poista_lt.Size = new System.Drawing.Size(80, 24);
        this.button_poista_lt.TabIndex = 19;
        this.button_poista_lt.UseVisualStyleBackColor = true;
        this.button_poista_lt.Click += new System.EventHandler(this.Button_poista_ltClick);

        this.label_tapahtumat_asti.Location = new System.Drawing.Point(626, 64);
        this.label_tapahtumat_asti.Name = "label_tapahtumat_asti";
        this.label_tapahtumat_asti.Size = new System.Drawing.Size(130, 20);
        this.label_tapahtumat_asti.TabIndex = 20;

        this.date_tapahtumat_asti.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.date_tapahtumat_asti.Location = new System.Drawing.Point(760, 62);
        this.date_tapahtumat_asti.Name = "date_tapahtumat_asti";
        this.date_tapahtumat_asti.Size = new System.Drawing.Size(114, 20);
        this.date_tapahtumat_asti.TabIndex = 21;

        // dataGridView1: the invoice rows; rows are only added by the code
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_nayta_nappi,
            this.column_poista_nappi,
            this.column_tapahtuma,
            this.column_selite,
            this.column_veroton_kplhinta,
            this.column_verollinen_kplhinta,
            this.column_maara,
            this.column_alv,
            this.column_veroton_kokonaishinta,
            this.column_ale_prosentti,
            this.column_veroton_yht,
            this.column_verollinen_yht,
            this.column_korvausperuste,
            this.laskutapahtuma});
        this.dataGridView1.Location = new System.Drawing.Point(6, 90);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.Size = new System.Drawing.Size(868, 250);
        this.dataGridView1.TabIndex = 22;
        this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
        this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellValueChanged);
        this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView1EditingControlShowing);
        this.dataGridView1.SelectionChanged += new System.EventHandler(this.DataGridView1SelectionChanged);

        this.column_nayta_nappi.Name = "column_nayta_nappi";
        this.column_nayta_nappi.Width = 50;
        this.column_poista_nappi.Name = "column_poista_nappi";
        this.column_poista_nappi.Width = 50;
        this.column_tapahtuma.Name = "column_tapahtuma";
        this.column_tapahtuma.ReadOnly = true;
        this.column_tapahtuma.Width = 120;
        this.column_selite.Name = "column_selite";
        this.column_selite.Width = 180;
        summaTyyli.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.column_veroton_kplhinta.DefaultCellStyle = summaTyyli;
        this.column_veroton_kplhinta.Name = "column_veroton_kplhinta";
        this.column_veroton_kplhinta.Width = 60;
        this.column_verollinen_kplhinta.DefaultCellStyle = summaTyyli;
        this.column_verollinen_kplhinta.Name = "column_verollinen_kplhinta";
        this.column_verollinen_kplhinta.Width = 60;
        this.column_maara.DefaultCellStyle = summaTyyli;
        this.column_maara.Name = "column_maara";
        this.column_maara.Width = 45;
        this.column_alv.DefaultCellStyle = summaTyyli;
        this.column_alv.Name = "column_alv";
        this.column_alv.Width = 40;
        this.column_veroton_kokonaishinta.DefaultCellStyle = summaTyyli;
        this.column_veroton_kokonaishinta.Name = "column_veroton_kokonaishinta";
        this.column_veroton_kokonaishinta.ReadOnly = true;
        this.column_veroton_kokonaishinta.Width = 60;
        this.column_ale_prosentti.DefaultCellStyle = summaTyyli;
        this.column_ale_prosentti.Name = "column_ale_prosentti";
        this.column_ale_prosentti.Width = 40;
        this.column_veroton_yht.DefaultCellStyle = summaTyyli;
        this.column_veroton_yht.Name = "column_veroton_yht";
        this.column_veroton_yht.ReadOnly = true;
        this.column_veroton_yht.Width = 60;
        this.column_verollinen_yht.DefaultCellStyle = summaTyyli;
        this.column_verollinen_yht.Name = "column_verollinen_yht";
        this.column_verollinen_yht.ReadOnly = true;
        this.column_verollinen_yht.Width = 60;
        this.column_korvausperuste.DefaultCellStyle = summaTyyli;
        this.column_korvausperuste.HeaderText = "korvausperuste";
        this.column_korvausperuste.Name = "column_korvausperuste";
        this.column_korvausperuste.ReadOnly = true;
        this.column_korvausperuste.Width = 60;
        this.laskutapahtuma.Name = "laskutapahtuma";
        this.laskutapahtuma.Visible = false;

        this.label_veroton_yht.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label_veroton_yht.Location = new System.Drawing.Point(6, 350);
        this.label_veroton_yht.Name = "label_veroton_yht";
        this.label_veroton_yht.Size = new System.Drawing.Size(200, 20);
        this.label_veroton_yht.TabIndex = 23;

        this.label_verollinen_yht.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label_verollinen_yht.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.label_verollinen_yht.Location = new System.Drawing.Point(210, 350);
        this.label_verollinen_yht.Name = "label_verollinen_yht";
        this.label_verollinen_yht.Size = new System.Drawing.Size(200, 20);
        this.label_verollinen_yht.TabIndex = 24;

        this.label_kelakorvaus_yht.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label_kelakorvaus_yht.Location = new System.Drawing.Point(414, 350);
        this.label_kelakorvaus_yht.Name = "label_kelakorvaus_yht";
        this.label_kelakorvaus_yht.Size = new System.Drawing.Size(200, 20);
        this.label_kelakorvaus_yht.TabIndex = 25;

        this.button_laskeKorvaukset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button_laskeKorvaukset.Location = new System.Drawing.Point(734, 346);
        this.button_laskeKorvaukset.Name = "button_laskeKorvaukset";
        this.button_laskeKorvaukset.Size = new System.Drawing.Size(140, 24);
        this.button_laskeKorvaukset.TabIndex = 26;
        this.button_laskeKorvaukset.UseVisualStyleBackColor = true;
        this.button_laskeKorvaukset.Click += new System.EventHandler(this.Button_laskeKorvauksetClick);

        // tabSuoritukset
        this.tabSuoritukset.Controls.Add(this.label_maksusuoritukset);
        this.tabSuoritukset.Controls.Add(this.dataGridView2);
        this.tabSuoritukset.Controls.Add(this.dateTimePicker_maksusuoritus);
        this.tabSuoritukset.Controls.Add(this.textBox_maksusuoritus_summa);
        this.tabSuoritukset.Controls.Add(this.label_euro);
        this.tabSuoritukset.Controls.Add(this.button_lisaa_ms);
        this.tabSuoritukset.Controls.Add(this.button_poista_ms);
        this.tabSuoritukset.Controls.Add(this.button_maksettu);
        this.tabSuoritukset.Controls.Add(this.label_maksettu_yht);
        this.tabSuoritukset.Controls.Add(this.label_maksusuoritus_kp);
        this.tabSuoritukset.Controls.Add(this.elementHost2);
        this.tabSuoritukset.Location = new System.Drawing.Point(4, 22);
        this.tabSuoritukset.Name = "tabSuoritukset";
        this.tabSuoritukset.Padding = new System.Windows.Forms.Padding(3);
        this.tabSuoritukset.Size = new System.Drawing.Size(880, 388);
        this.tabSuoritukset.TabIndex = 1;
        this.tabSuoritukset.UseVisualStyleBackColor = true;

        this.label_maksusuoritukset.Location = new System.Drawing.Point(6, 8);
        this.label_maksusuoritukset.Name = "label_maksusuoritukset";
        this.label_maksusuoritukset.Size = new System.Drawing.Size(300, 20);
        this.label_maksusuoritukset.TabIndex = 0;

        // dataGridView2: the payments of the invoice
        this.dataGridView2.AllowUserToAddRows = false;
        this.dataGridView2.AllowUserToDeleteRows = false;
        this.dataGridView2.AllowUserToResizeRows = false;
        this.dataGridView2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_ms_kirjauspaiva,
            this.column_ms_maksupaiva,
            this.column_ms_maksutapa,
            this.column_ms_selite,
            this.column_ms_arkistointitunnus,
            this.column_ms_summa,
            this.column_ms_valinta,
            this.column_ms_id,
            this.column_ms_kp});
        this.dataGridView2.Location = new System.Drawing.Point(6, 30);
        this.dataGridView2.Name = "dataGridView2";
        this.dataGridView2.RowHeadersVisible = false;
        this.dataGridView2.Size = new System.Drawing.Size(868, 200);
        this.dataGridView2.TabIndex = 1;
        this.dataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2CellValueChanged);

        paivaTyyli.Format = "d";
        this.column_ms_kirjauspaiva.DefaultCellStyle = paivaTyyli;
        this.column_ms_kirjauspaiva.Name = "column_ms_kirjauspaiva";
        this.column_ms_maksupaiva.DefaultCellStyle = paivaTyyli;
        this.column_ms_maksupaiva.Name = "column_ms_maksupaiva";
        this.column_ms_maksutapa.Name = "column_ms_maksutapa";
        this.column_ms_maksutapa.Width = 120;
        this.column_ms_selite.Name = "column_ms_selite";
        this.column_ms_selite.Width = 200;
        this.column_ms_arkistointitunnus.Name = "column_ms_arkistointitunnus";
        this.column_ms_arkistointitunnus.Width = 140;
        this.column_ms_summa.DefaultCellStyle = summaTyyli;
        this.column_ms_summa.Name = "column_ms_summa";
        this.column_ms_valinta.Name = "column_ms_valinta";
        this.column_ms_valinta.Width = 50;
        this.column_ms_id.Name = "column_ms_id";
        this.column_ms_id.Visible = false;
        this.column_ms_kp.Name = "column_ms_kp";
        this.column_ms_kp.Visible = false;

        this.dateTimePicker_maksusuoritus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.dateTimePicker_maksusuoritus.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateTimePicker_maksusuoritus.Location = new System.Drawing.Point(6, 240);
        this.dateTimePicker_maksusuoritus.Name = "dateTimePicker_maksusuoritus";
        this.dateTimePicker_maksusuoritus.Size = new System.Drawing.Size(100, 20);
        this.dateTimePicker_maksusuoritus.TabIndex = 2;

        this.textBox_maksusuoritus_summa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.textBox_maksusuoritus_summa.Location = new System.Drawing.Point(112, 240);
        this.textBox_maksusuoritus_summa.Name = "textBox_maksusuoritus_summa";
        this.textBox_maksusuoritus_summa.Size = new System.Drawing.Size(80, 20);
        this.textBox_maksusuoritus_summa.TabIndex = 3;
        this.textBox_maksusuoritus_summa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.textBox_maksusuoritus_summa.TextChanged += new System.EventHandler(this.textBox_maksusuoritus_summa_TextChanged);

        this.label_euro.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label_euro.Location = new System.Drawing.Point(196, 242);
        this.label_euro.Name = "label_euro";
        this.label_euro.Size = new System.Drawing.Size(24, 20);
        this.label_euro.TabIndex = 4;

        this.button_lisaa_ms.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.button_lisaa_ms.Location = new System.Drawing.Point(222, 238);
        this.button_lisaa_ms.Name = "button_lisaa_ms";
        this.button_lisaa_ms.Size = new System.Drawing.Size(100, 24);
        this.button_lisaa_ms.TabIndex = 5;
        this.button_lisaa_ms.UseVisualStyleBackColor = true;
        this.button_lisaa_ms.Click += new System.EventHandler(this.Button_lisaa_msClick);

        this.button_poista_ms.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.button_poista_ms.Location = new System.Drawing.Point(326, 238);
        this.button_poista_ms.Name = "button_poista_ms";
        this.button_poista_ms.Size = new System.Drawing.Size(100, 24);
        this.button_poista_ms.TabIndex = 6;
        this.button_poista_ms.UseVisualStyleBackColor = true;
        this.button_poista_ms.Click += new System.EventHandler(this.Button_poista_msClick);

        this.button_maksettu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.button_maksettu.Location = new System.Drawing.Point(430, 238);
        this.button_maksettu.Name = "button_maksettu";
        this.button_maksettu.Size = new System.Drawing.Size(150, 24);
        this.button_maksettu.TabIndex = 7;
        this.button_maksettu.UseVisualStyleBackColor = true;
        this.button_maksettu.Click += new System.EventHandler(this.Button_maksettuClick);

        this.label_maksettu_yht.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.label_maksettu_yht.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
        this.label_maksettu_yht.Location = new System.Drawing.Point(6, 272);
        this.label_maksettu_yht.Name = "label_maksettu_yht";
        this.label_maksettu_yht.Size = new System.Drawing.Size(300, 20);
        this.label_maksettu_yht.TabIndex = 8;

        this.label_maksusuoritus_kp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.label_maksusuoritus_kp.Location = new System.Drawing.Point(590, 238);
        this.label_maksusuoritus_kp.Name = "label_maksusuoritus_kp";
        this.label_maksusuoritus_kp.Size = new System.Drawing.Size(284, 20);
        this.label_maksusuoritus_kp.TabIndex = 9;

        this.elementHost2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.elementHost2.Location = new System.Drawing.Point(590, 260);
        this.elementHost2.Name = "elementHost2";
        this.elementHost2.Size = new System.Drawing.Size(284, 120);
        this.elementHost2.TabIndex = 10;
        this.elementHost2.Text = "elementHost2";
        this.elementHost2.Child = this.kpGrid2;

        // tabLisatiedot
        this.tabLisatiedot.Controls.Add(this.groupBoxLisatiedot1);
        this.tabLisatiedot.Controls.Add(this.groupBoxLisatiedot2);
        this.tabLisatiedot.Location = new System.Drawing.Point(4, 22);
        this.tabLisatiedot.Name = "tabLisatiedot";
        this.tabLisatiedot.Padding = new System.Windows.Forms.Padding(3);
        this.tabLisatiedot.Size = new System.Drawing.Size(880, 388);
        this.tabLisatiedot.TabIndex = 2;
        this.tabLisatiedot.UseVisualStyleBackColor = true;

        this.groupBoxLisatiedot1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.groupBoxLisatiedot1.Controls.Add(this.checkBoxLisatiedot1);
        this.groupBoxLisatiedot1.Controls.Add(this.textBoxLisatiedot1);
        this.groupBoxLisatiedot1.Location = new System.Drawing.Point(6, 6);
        this.groupBoxLisatiedot1.Name = "groupBoxLisatiedot1";
        this.groupBoxLisatiedot1.Size = new System.Drawing.Size(430, 374);
        this.groupBoxLisatiedot1.TabIndex = 0;
        this.groupBoxLisatiedot1.TabStop = false;

        this.checkBoxLisatiedot1.Location = new System.Drawing.Point(8, 20);
        this.checkBoxLisatiedot1.Name = "checkBoxLisatiedot1";
        this.checkBoxLisatiedot1.Size = new System.Drawing.Size(414, 20);
        this.checkBoxLisatiedot1.TabIndex = 0;

        this.textBoxLisatiedot1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxLisatiedot1.Location = new System.Drawing.Point(8, 44);
        this.textBoxLisatiedot1.Multiline = true;
        this.textBoxLisatiedot1.Name = "textBoxLisatiedot1";
        this.textBoxLisatiedot1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textBoxLisatiedot1.Size = new System.Drawing.Size(414, 322);
        this.textBoxLisatiedot1.TabIndex = 1;

        this.groupBoxLisatiedot2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.groupBoxLisatiedot2.Controls.Add(this.checkBoxLisatiedot2);
        this.groupBoxLisatiedot2.Controls.Add(this.comboLahetteet);
        this.groupBoxLisatiedot2.Controls.Add(this.label_lahetteet_ohje);
        this.groupBoxLisatiedot2.Controls.Add(this.textBoxLisatiedot2);
        this.groupBoxLisatiedot2.Location = new System.Drawing.Point(444, 6);
        this.groupBoxLisatiedot2.Name = "groupBoxLisatiedot2";
        this.groupBoxLisatiedot2.Size = new System.Drawing.Size(430, 374);
        this.groupBoxLisatiedot2.TabIndex = 1;
        this.groupBoxLisatiedot2.TabStop = false;

        this.checkBoxLisatiedot2.Location = new System.Drawing.Point(8, 20);
        this.checkBoxLisatiedot2.Name = "checkBoxLisatiedot2";
        this.checkBoxLisatiedot2.Size = new System.Drawing.Size(414, 20);
        this.checkBoxLisatiedot2.TabIndex = 0;

        this.comboLahetteet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboLahetteet.Location = new System.Drawing.Point(8, 44);
        this.comboLahetteet.Name = "comboLahetteet";
        this.comboLahetteet.Size = new System.Drawing.Size(300, 21);
        this.comboLahetteet.TabIndex = 1;
        this.comboLahetteet.SelectedIndexChanged += new System.EventHandler(this.ComboLahetteetSelectedIndexChanged);

        this.label_lahetteet_ohje.Location = new System.Drawing.Point(8, 68);
        this.label_lahetteet_ohje.Name = "label_lahetteet_ohje";
        this.label_lahetteet_ohje.Size = new System.Drawing.Size(414, 32);
        this.label_lahetteet_ohje.TabIndex = 2;

        this.textBoxLisatiedot2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textBoxLisatiedot2.Location = new System.Drawing.Point(8, 104);
        this.textBoxLisatiedot2.Multiline = true;
        this.textBoxLisatiedot2.Name = "textBoxLisatiedot2";
        this.textBoxLisatiedot2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textBoxLisatiedot2.Size = new System.Drawing.Size(414, 262);
        this.textBoxLisatiedot2.TabIndex = 3;

        // tabHuomautukset: payment reminders of the invoice
        this.tabHuomautukset.Controls.Add(this.listHuomautukset);
        this.tabHuomautukset.Controls.Add(this.labelHuomautusViesti);
        this.tabHuomautukset.Controls.Add(this.textHuomautusViesti);
        this.tabHuomautukset.Controls.Add(this.buttonHuomautusUusi);
        this.tabHuomautukset.Controls.Add(this.buttonHuomautusPoista);
        this.tabHuomautukset.Controls.Add(this.buttonHuomautusTulosta);
        this.tabHuomautukset.Controls.Add(this.buttonHuomautusPdf);
        this.tabHuomautukset.Controls.Add(this.buttonHuomautusEmail);
        this.tabHuomautukset.Location = new System.Drawing.Point(4, 22);
        this.tabHuomautukset.Name = "tabHuomautukset";
        this.tabHuomautukset.Padding = new System.Windows.Forms.Padding(3);
        this.tabHuomautukset.Size = new System.Drawing.Size(880, 388);
        this.tabHuomautukset.TabIndex = 3;
        this.tabHuomautukset.UseVisualStyleBackColor = true;

        this.listHuomautukset.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.listHuomautukset.Location = new System.Drawing.Point(6, 8);
        this.listHuomautukset.Name = "listHuomautukset";
        this.listHuomautukset.Size = new System.Drawing.Size(250, 316);
        this.listHuomautukset.TabIndex = 0;
        this.listHuomautukset.SelectedIndexChanged += new System.EventHandler(this.ListHuomautuksetSelectedIndexChanged);

        this.labelHuomautusViesti.Location = new System.Drawing.Point(262, 8);
        this.labelHuomautusViesti.Name = "labelHuomautusViesti";
        this.labelHuomautusViesti.Size = new System.Drawing.Size(300, 20);
        this.labelHuomautusViesti.TabIndex = 1;

        this.textHuomautusViesti.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.textHuomautusViesti.Location = new System.Drawing.Point(262, 30);
        this.textHuomautusViesti.Multiline = true;
        this.textHuomautusViesti.Name = "textHuomautusViesti";
        this.textHuomautusViesti.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.textHuomautusViesti.Size = new System.Drawing.Size(612, 296);
        this.textHuomautusViesti.TabIndex = 2;
        this.textHuomautusViesti.TextChanged += new System.EventHandler(this.TextHuomautusViestiTextChanged);

        this.buttonHuomautusUusi.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonHuomautusUusi.Location = new System.Drawing.Point(6, 336);
        this.buttonHuomautusUusi.Name = "buttonHuomautusUusi";
        this.buttonHuomautusUusi.Size = new System.Drawing.Size(100, 24);
        this.buttonHuomautusUusi.TabIndex = 3;
        this.buttonHuomautusUusi.UseVisualStyleBackColor = true;
        this.buttonHuomautusUusi.Click += new System.EventHandler(this.ButtonHuomautusUusiClick);

        this.buttonHuomautusPoista.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonHuomautusPoista.Location = new System.Drawing.Point(112, 336);
        this.buttonHuomautusPoista.Name = "buttonHuomautusPoista";
        this.buttonHuomautusPoista.Size = new System.Drawing.Size(100, 24);
        this.buttonHuomautusPoista.TabIndex = 4;
        this.buttonHuomautusPoista.UseVisualStyleBackColor = true;
        this.buttonHuomautusPoista.Click += new System.EventHandler(this.ButtonHuomautusPoistaClick);

        this.buttonHuomautusTulosta.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonHuomautusTulosta.Location = new System.Drawing.Point(262, 336);
        this.buttonHuomautusTulosta.Name = "buttonHuomautusTulosta";
        this.buttonHuomautusTulosta.Size = new System.Drawing.Size(100, 24);
        this.buttonHuomautusTulosta.TabIndex = 5;
        this.buttonHuomautusTulosta.UseVisualStyleBackColor = true;
        this.buttonHuomautusTulosta.Click += new System.EventHandler(this.ButtonHuomautusTulostaClick);

        this.buttonHuomautusPdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonHuomautusPdf.Location = new System.Drawing.Point(368, 336);
        this.buttonHuomautusPdf.Name = "buttonHuomautusPdf";
        this.buttonHuomautusPdf.Size = new System.Drawing.Size(100, 24);
        this.buttonHuomautusPdf.TabIndex = 6;
        this.buttonHuomautusPdf.UseVisualStyleBackColor = true;
        this.buttonHuomautusPdf.Click += new System.EventHandler(this.ButtonHuomautusPdfClick);

        this.buttonHuomautusEmail.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonHuomautusEmail.Location = new System.Drawing.Point(474, 336);
        this.buttonHuomautusEmail.Name = "buttonHuomautusEmail";
        this.buttonHuomautusEmail.Size = new System.Drawing.Size(100, 24);
        this.buttonHuomautusEmail.TabIndex = 7;
        this.buttonHuomautusEmail.UseVisualStyleBackColor = true;
        this.buttonHuomautusEmail.Click += new System.EventHandler(this.ButtonHuomautusEmailClick);

        // tabKirjanpito: the bookkeeping rows of the invoice
        this.tabKirjanpito.Controls.Add(this.checkPaivitakirjanpito);
        this.tabKirjanpito.Controls.Add(this.elementHost1);
        this.tabKirjanpito.Location = new System.Drawing.Point(4, 22);
        this.tabKirjanpito.Name = "tabKirjanpito";
        this.tabKirjanpito.Padding = new System.Windows.Forms.Padding(3);
        this.tabKirjanpito.Size = new System.Drawing.Size(888, 414);
        this.tabKirjanpito.TabIndex = 1;
        this.tabKirjanpito.UseVisualStyleBackColor = true;

        this.checkPaivitakirjanpito.Location = new System.Drawing.Point(6, 8);
        this.checkPaivitakirjanpito.Name = "checkPaivitakirjanpito";
        this.checkPaivitakirjanpito.Size = new System.Drawing.Size(400, 20);
        this.checkPaivitakirjanpito.TabIndex = 0;

        this.elementHost1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.elementHost1.Location = new System.Drawing.Point(6, 32);
        this.elementHost1.Name = "elementHost1";
        this.elementHost1.Size = new System.Drawing.Size(876, 376);
        this.elementHost1.TabIndex = 1;
        this.elementHost1.Text = "elementHost1";
        this.elementHost1.Child = this.kpGrid1;

        // buttons and icons below the tabs
        this.button_tallenna.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.button_tallenna.Location = new System.Drawing.Point(12, 626);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(100, 28);
        this.button_tallenna.TabIndex = 8;
        this.button_tallenna.UseVisualStyleBackColor = true;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_tulosta.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.button_tulosta.Location = new System.Drawing.Point(118, 626);
        this.button_tulosta.Name = "button_tulosta";
        this.button_tulosta.Size = new System.Drawing.Size(100, 28);
        this.button_tulosta.TabIndex = 9;
        this.button_tulosta.UseVisualStyleBackColor = true;
        this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);

        this.button_poista.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.button_poista.Enabled = false;
        this.button_poista.Location = new System.Drawing.Point(224, 626);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(100, 28);
        this.button_poista.TabIndex = 10;
        this.button_poista.UseVisualStyleBackColor = true;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);

        this.picturePdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.picturePdf.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picturePdf.Image = ((System.Drawing.Image)(resources.GetObject("picturePdf.Image")));
        this.picturePdf.Location = new System.Drawing.Point(340, 626);
        this.picturePdf.Name = "picturePdf";
        this.picturePdf.Size = new System.Drawing.Size(28, 28);
        this.picturePdf.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picturePdf.TabStop = false;
        this.picturePdf.Click += new System.EventHandler(this.PicturePdfClick);

        this.pictureSahkoposti.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.pictureSahkoposti.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pictureSahkoposti.Image = ((System.Drawing.Image)(resources.GetObject("pictureSahkoposti.Image")));
        this.pictureSahkoposti.Location = new System.Drawing.Point(374, 626);
        this.pictureSahkoposti.Name = "pictureSahkoposti";
        this.pictureSahkoposti.Size = new System.Drawing.Size(28, 28);
        this.pictureSahkoposti.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureSahkoposti.TabStop = false;
        this.pictureSahkoposti.Click += new System.EventHandler(this.PictureSahkopostiClick);

        this.pictureLaskutuspalvelu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.pictureLaskutuspalvelu.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pictureLaskutuspalvelu.Image = ((System.Drawing.Image)(resources.GetObject("pictureLaskutuspalvelu.Image")));
        this.pictureLaskutuspalvelu.Location = new System.Drawing.Point(408, 626);
        this.pictureLaskutuspalvelu.Name = "pictureLaskutuspalvelu";
        this.pictureLaskutuspalvelu.Size = new System.Drawing.Size(28, 28);
        this.pictureLaskutuspalvelu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureLaskutuspalvelu.TabStop = false;
        this.pictureLaskutuspalvelu.Click += new System.EventHandler(this.PictureLaskutuspalveluClick);

        this.pictureMaksu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.pictureMaksu.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pictureMaksu.Image = ((System.Drawing.Image)(resources.GetObject("pictureMaksu.Image")));
        this.pictureMaksu.Location = new System.Drawing.Point(442, 626);
        this.pictureMaksu.Name = "pictureMaksu";
        this.pictureMaksu.Size = new System.Drawing.Size(28, 28);
        this.pictureMaksu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureMaksu.TabStop = false;
        this.pictureMaksu.Click += new System.EventHandler(this.PictureMaksuClick);

        this.pictureBox_kuitti.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.pictureBox_kuitti.Cursor = System.Windows.Forms.Cursors.Hand;
        this.pictureBox_kuitti.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_kuitti.Image")));
        this.pictureBox_kuitti.Location = new System.Drawing.Point(476, 626);
        this.pictureBox_kuitti.Name = "pictureBox_kuitti";
        this.pictureBox_kuitti.Size = new System.Drawing.Size(28, 28);
        this.pictureBox_kuitti.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureBox_kuitti.TabStop = false;
        this.pictureBox_kuitti.Click += new System.EventHandler(this.PictureBox_kuittiClick);

        this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Help;
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        this.pictureBox1.Location = new System.Drawing.Point(774, 626);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(28, 28);
        this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);

        this.button_sulje.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button_sulje.Location = new System.Drawing.Point(808, 626);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(100, 28);
        this.button_sulje.TabIndex = 11;
        this.button_sulje.UseVisualStyleBackColor = true;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        // the help button opens the invoice form's page of the help file
        this.helpProvider1.HelpNamespace = "Asiakashallinta.chm";
        this.helpProvider1.SetHelpKeyword(this, "Laskulomake.htm");
        this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);

        // InvoiceForm
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(920, 666);
        this.Controls.Add(this.label_otsikko);
        this.Controls.Add(this.check_salli_muutokset);
        this.Controls.Add(this.group_asiakas);
        this.Controls.Add(this.group_maksaja);
        this.Controls.Add(this.group_tyontekija);
        this.Controls.Add(this.group_saaja);
        this.Controls.Add(this.label_iso_ohje);
        this.Controls.Add(this.tabControl2);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_tulosta);
        this.Controls.Add(this.button_poista);
        this.Controls.Add(this.picturePdf);
        this.Controls.Add(this.pictureSahkoposti);
        this.Controls.Add(this.pictureLaskutuspalvelu);
        this.Controls.Add(this.pictureMaksu);
        this.Controls.Add(this.pictureBox_kuitti);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.button_sulje);
        this.MinimumSize = new System.Drawing.Size(936, 600);
        this.Name = "InvoiceForm";
        this.Text = "InvoiceForm";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LaskulomakeFormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LaskulomakeFormClosed);
        this.Shown += new System.EventHandler(this.LaskulomakeShown);
        this.group_asiakas.ResumeLayout(false);
        this.group_asiakas.PerformLayout();
        this.group_maksaja.ResumeLayout(false);
        this.group_maksaja.PerformLayout();
        this.group_tyontekija.ResumeLayout(false);
        this.group_saaja.ResumeLayout(false);
        this.group_saaja.PerformLayout();
        this.tabControl2.ResumeLayout(false);
        this.tabLaskutiedot.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tabEtusivu.ResumeLayout(false);
        this.tabEtusivu.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.tabSuoritukset.ResumeLayout(false);
        this.tabSuoritukset.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
        this.tabLisatiedot.ResumeLayout(false);
        this.groupBoxLisatiedot1.ResumeLayout(false);
        this.groupBoxLisatiedot1.PerformLayout();
        this.groupBoxLisatiedot2.ResumeLayout(false);
        this.groupBoxLisatiedot2.PerformLayout();
        this.tabHuomautukset.ResumeLayout(false);
        this.tabHuomautukset.PerformLayout();
        this.tabKirjanpito.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picturePdf)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureSahkoposti)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureLaskutuspalvelu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureMaksu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox_kuitti)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
