#pragma warning disable 1591

partial class CustomerForm
{
	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerForm));
		this.statusStrip1 = new System.Windows.Forms.StatusStrip();
		this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
		this.toolStripStatusLabelMuokattu = new System.Windows.Forms.ToolStripStatusLabel();
		this.label_otsikko = new System.Windows.Forms.Label();
		this.checkBox1 = new System.Windows.Forms.CheckBox();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.asiakastiedot = new System.Windows.Forms.TabPage();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.labelSukupuoli = new System.Windows.Forms.Label();
		this.radioSukupuoli_2 = new System.Windows.Forms.RadioButton();
		this.radioSukupuoli_0 = new System.Windows.Forms.RadioButton();
		this.radioSukupuoli_1 = new System.Windows.Forms.RadioButton();
		this.check_esitaytetty = new System.Windows.Forms.CheckBox();
		this.label_pnumero = new System.Windows.Forms.Label();
		this.label_postipaikka = new System.Windows.Forms.Label();
		this.text_ppaikka = new System.Windows.Forms.TextBox();
		this.text_pnumero = new System.Windows.Forms.TextBox();
		this.label_aryhma = new System.Windows.Forms.Label();
		this.combo_asiakasryhma = new System.Windows.Forms.ComboBox();
		this.label_ynimi = new System.Windows.Forms.Label();
		this.label_ytunnus = new System.Windows.Forms.Label();
		this.text_ynimi = new System.Windows.Forms.TextBox();
		this.text_ytunnus = new System.Windows.Forms.TextBox();
		this.label_sahkoposti = new System.Windows.Forms.Label();
		this.boxi_sahkoposti = new System.Windows.Forms.TextBox();
		this.label12 = new System.Windows.Forms.Label();
		this.boxi_id = new System.Windows.Forms.TextBox();
		this.label_asiakaslista = new System.Windows.Forms.Label();
		this.label_sukunimi = new System.Windows.Forms.Label();
		this.boxi_sukunimi = new System.Windows.Forms.TextBox();
		this.boxi_asiakaslista = new System.Windows.Forms.ListBox();
		this.checkBox_luku1 = new System.Windows.Forms.CheckBox();
		this.label_teksti4 = new System.Windows.Forms.Label();
		this.boxi_teksti4 = new System.Windows.Forms.TextBox();
		this.label_teksti3 = new System.Windows.Forms.Label();
		this.boxi_teksti3 = new System.Windows.Forms.TextBox();
		this.label_teksti2 = new System.Windows.Forms.Label();
		this.boxi_teksti2 = new System.Windows.Forms.TextBox();
		this.label_teksti1 = new System.Windows.Forms.Label();
		this.boxi_teksti1 = new System.Windows.Forms.TextBox();
		this.label_syntymavuosi = new System.Windows.Forms.Label();
		this.boxi_syntymavuosi = new System.Windows.Forms.TextBox();
		this.label_puhelinnumero = new System.Windows.Forms.Label();
		this.boxi_puhelinnumero = new System.Windows.Forms.TextBox();
		this.label_osoite = new System.Windows.Forms.Label();
		this.boxi_osoite = new System.Windows.Forms.TextBox();
		this.label_etunimi = new System.Windows.Forms.Label();
		this.boxi_etunimi = new System.Windows.Forms.TextBox();
		this.tabRelaatiot = new System.Windows.Forms.TabPage();
		this.buttonNaytaOmistaja = new System.Windows.Forms.Button();
		this.pictureNollaaOmistaja = new System.Windows.Forms.PictureBox();
		this.textValittuOmistaja = new System.Windows.Forms.TextBox();
		this.label_relaatiot_valittu_o = new System.Windows.Forms.Label();
		this.buttonUusiElain = new System.Windows.Forms.Button();
		this.label_relaatiot_ohje = new System.Windows.Forms.Label();
		this.label_relaatiot_otsikko = new System.Windows.Forms.Label();
		this.label_relaatiot_grid = new System.Windows.Forms.Label();
		this.dataGridViewRelaatiot = new System.Windows.Forms.DataGridView();
		this.ColumnOlio = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.ColumnEtunimi = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.ColumnSukunimi = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.ColumnAvaa = new System.Windows.Forms.DataGridViewButtonColumn();
		this.ColumnPoista = new System.Windows.Forms.DataGridViewButtonColumn();
		this.pikaAsiakasHaku1 = new QuickCustomerSearch();
		this.tabPage3 = new System.Windows.Forms.TabPage();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.label_kaynti_teksti2 = new System.Windows.Forms.Label();
		this.label_kaynti_teksti1 = new System.Windows.Forms.Label();
		this.label_kaynti_palvelu = new System.Windows.Forms.Label();
		this.label_kaynti_tyontekija = new System.Windows.Forms.Label();
		this.text_kaynti_teksti2 = new System.Windows.Forms.TextBox();
		this.text_kaynti_teksti1 = new System.Windows.Forms.TextBox();
		this.text_kaynti_palvelu = new System.Windows.Forms.TextBox();
		this.text_kaynti_tyontekija = new System.Windows.Forms.TextBox();
		this.label_kaynti_tiedot = new System.Windows.Forms.Label();
		this.button_avaa_kaynti = new System.Windows.Forms.Button();
		this.boxi_kaynnit = new System.Windows.Forms.ListBox();
		this.nappula_kaynnin_lisays = new System.Windows.Forms.Button();
		this.hierojatiedot = new System.Windows.Forms.TabPage();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.label_viimeinen_arvio = new System.Windows.Forms.Label();
		this.button_lisaa_arvio = new System.Windows.Forms.Button();
		this.button_nayta_arvio = new System.Windows.Forms.Button();
		this.list_arviot = new System.Windows.Forms.ListBox();
		this.label_asiakasryhma = new System.Windows.Forms.Label();
		this.boxi_asiakasryhma = new System.Windows.Forms.TextBox();
		this.boxi_tyontekija = new System.Windows.Forms.TextBox();
		this.label_tyontekija = new System.Windows.Forms.Label();
		this.label_arvioteksti4 = new System.Windows.Forms.Label();
		this.label_arvioteksti3 = new System.Windows.Forms.Label();
		this.boxi_arvioteksti4 = new System.Windows.Forms.TextBox();
		this.boxi_arvioteksti3 = new System.Windows.Forms.TextBox();
		this.label_arvioteksti2 = new System.Windows.Forms.Label();
		this.boxi_arvioteksti2 = new System.Windows.Forms.TextBox();
		this.label_arvioteksti1 = new System.Windows.Forms.Label();
		this.boxi_arvioteksti1 = new System.Windows.Forms.TextBox();
		this.tab_lausunnot = new System.Windows.Forms.TabPage();
		this.group_lausunnot = new System.Windows.Forms.GroupBox();
		this.label_lausunto_valittu = new System.Windows.Forms.Label();
		this.label_lausunto_tyontekija = new System.Windows.Forms.Label();
		this.text_lausunto_tyontekija = new System.Windows.Forms.TextBox();
		this.label_lausonto = new System.Windows.Forms.Label();
		this.richTextBox1 = new System.Windows.Forms.RichTextBox();
		this.button_lausunto_uusi = new System.Windows.Forms.Button();
		this.button_lausunto_avaa = new System.Windows.Forms.Button();
		this.list_lausunnot = new System.Windows.Forms.ListBox();
		this.tab_lahetteet = new System.Windows.Forms.TabPage();
		this.group_lahetteet = new System.Windows.Forms.GroupBox();
		this.label_toimenpiteet = new System.Windows.Forms.Label();
		this.list_toimenpiteet = new System.Windows.Forms.ListBox();
		this.list_diagnoosit = new System.Windows.Forms.ListBox();
		this.label_diagnoosit = new System.Windows.Forms.Label();
		this.label_laakari = new System.Windows.Forms.Label();
		this.text_laakari = new System.Windows.Forms.TextBox();
		this.label_lahete_valittu = new System.Windows.Forms.Label();
		this.button_uusi_lahete = new System.Windows.Forms.Button();
		this.button_nayta_lahete = new System.Windows.Forms.Button();
		this.list_lahetteet = new System.Windows.Forms.ListBox();
		this.tabLisatiedot = new System.Windows.Forms.TabPage();
		this.labelBeta = new System.Windows.Forms.Label();
		this.buttonLisatietoAlas = new System.Windows.Forms.Button();
		this.buttonLisatietoYlos = new System.Windows.Forms.Button();
		this.buttonPoistaKentta = new System.Windows.Forms.Button();
		this.buttonLisaaKentta = new System.Windows.Forms.Button();
		this.comboVakioKentat = new System.Windows.Forms.ComboBox();
		this.textOmaKentta = new System.Windows.Forms.TextBox();
		this.radioOma = new System.Windows.Forms.RadioButton();
		this.radioVakio = new System.Windows.Forms.RadioButton();
		this.dataGridViewLisatiedot = new System.Windows.Forms.DataGridView();
		this.tab_tulostus = new System.Windows.Forms.TabPage();
		this.group_tulostus = new System.Windows.Forms.GroupBox();
		this.picture_tulosta_peruslomake = new System.Windows.Forms.PictureBox();
		this.button_tulosta_varaukset = new System.Windows.Forms.Button();
		this.label_viiva = new System.Windows.Forms.Label();
		this.date_tulostus_loppu = new System.Windows.Forms.DateTimePicker();
		this.date_tulostus_alku = new System.Windows.Forms.DateTimePicker();
		this.check_aikavali = new System.Windows.Forms.CheckBox();
		this.check_tulosta_palvelu = new System.Windows.Forms.CheckBox();
		this.check_kaynti_lisatiedot2 = new System.Windows.Forms.CheckBox();
		this.button_xlsm = new System.Windows.Forms.Button();
		this.check_kaynti_lisatiedot1 = new System.Windows.Forms.CheckBox();
		this.label_lausunto_tulostus = new System.Windows.Forms.Label();
		this.label_huomautus = new System.Windows.Forms.Label();
		this.check_tulosta_kaynnit = new System.Windows.Forms.CheckBox();
		this.list_arviot2 = new System.Windows.Forms.ListBox();
		this.check_tulosta_arvio = new System.Windows.Forms.CheckBox();
		this.check_tulosta_lisatiedot = new System.Windows.Forms.CheckBox();
		this.nappula_tulosta = new System.Windows.Forms.Button();
		this.radio_tyyppi_3 = new System.Windows.Forms.RadioButton();
		this.radio_tyyppi_2 = new System.Windows.Forms.RadioButton();
		this.radio_tyyppi_1 = new System.Windows.Forms.RadioButton();
		this.nappula_tallenna = new System.Windows.Forms.Button();
		this.nappula_peruuta = new System.Windows.Forms.Button();
		this.nappula_poista = new System.Windows.Forms.Button();
		this.printDialog1 = new System.Windows.Forms.PrintDialog();
		this.label_maksamattomia = new System.Windows.Forms.Label();
		this.label_poistettu = new System.Windows.Forms.Label();
		this.helpProvider1 = new System.Windows.Forms.HelpProvider();
		this.picturePiilota = new System.Windows.Forms.PictureBox();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
		this.statusStrip1.SuspendLayout();
		this.tabControl1.SuspendLayout();
		this.asiakastiedot.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.tabRelaatiot.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureNollaaOmistaja)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewRelaatiot)).BeginInit();
		this.tabPage3.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.hierojatiedot.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.tab_lausunnot.SuspendLayout();
		this.group_lausunnot.SuspendLayout();
		this.tab_lahetteet.SuspendLayout();
		this.group_lahetteet.SuspendLayout();
		this.tabLisatiedot.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewLisatiedot)).BeginInit();
		this.tab_tulostus.SuspendLayout();
		this.group_tulostus.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picture_tulosta_peruslomake)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.picturePiilota)).BeginInit();
		this.SuspendLayout();
		// 
		// statusStrip1
		// 
		this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
								this.toolStripStatusLabel1,
								this.toolStripProgressBar1,
								this.toolStripStatusLabelMuokattu});
		this.statusStrip1.Location = new System.Drawing.Point(0, 492);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(587, 22);
		this.statusStrip1.TabIndex = 0;
		this.statusStrip1.Text = "statusStrip1";
		// 
		// toolStripStatusLabel1
		// 
		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
		this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
		this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
		// 
		// toolStripProgressBar1
		// 
		this.toolStripProgressBar1.Name = "toolStripProgressBar1";
		this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
		this.toolStripProgressBar1.Visible = false;
		// 
		// toolStripStatusLabelMuokattu
		// 
		this.toolStripStatusLabelMuokattu.Name = "toolStripStatusLabelMuokattu";
		this.toolStripStatusLabelMuokattu.Size = new System.Drawing.Size(454, 17);
		this.toolStripStatusLabelMuokattu.Spring = true;
		this.toolStripStatusLabelMuokattu.Text = "muokattu";
		this.toolStripStatusLabelMuokattu.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.toolStripStatusLabelMuokattu.Visible = false;
		// 
		// label_otsikko
		// 
		this.label_otsikko.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
		this.label_otsikko.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_otsikko.Location = new System.Drawing.Point(12, 2);
		this.label_otsikko.Name = "label_otsikko";
		this.label_otsikko.Size = new System.Drawing.Size(387, 18);
		this.label_otsikko.TabIndex = 4;
		this.label_otsikko.Text = "_Uusi asiakas";
		this.label_otsikko.LocationChanged += new System.EventHandler(this.AsiakaslomakeLocationChanged);
		// 
		// checkBox1
		// 
		this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.checkBox1.Checked = true;
		this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
		this.checkBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.checkBox1.Location = new System.Drawing.Point(405, 9);
		this.checkBox1.Name = "checkBox1";
		this.checkBox1.Size = new System.Drawing.Size(138, 30);
		this.checkBox1.TabIndex = 500;
		this.checkBox1.Text = "_salli tietojen muokkaus";
		this.checkBox1.UseVisualStyleBackColor = true;
		this.checkBox1.CheckedChanged += new System.EventHandler(this.salliMuokkausMuuttui);
		// 
		// tabControl1
		// 
		this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.tabControl1.Controls.Add(this.asiakastiedot);
		this.tabControl1.Controls.Add(this.tabRelaatiot);
		this.tabControl1.Controls.Add(this.tabPage3);
		this.tabControl1.Controls.Add(this.hierojatiedot);
		this.tabControl1.Controls.Add(this.tab_lausunnot);
		this.tabControl1.Controls.Add(this.tab_lahetteet);
		this.tabControl1.Controls.Add(this.tabLisatiedot);
		this.tabControl1.Controls.Add(this.tab_tulostus);
		this.tabControl1.Location = new System.Drawing.Point(12, 40);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(563, 411);
		this.tabControl1.TabIndex = 6;
		this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1SelectedIndexChanged);
		// 
		// asiakastiedot
		// 
		this.asiakastiedot.Controls.Add(this.groupBox1);
		this.asiakastiedot.Location = new System.Drawing.Point(4, 22);
		this.asiakastiedot.Name = "asiakastiedot";
		this.asiakastiedot.Padding = new System.Windows.Forms.Padding(3);
		this.asiakastiedot.Size = new System.Drawing.Size(555, 385);
		this.asiakastiedot.TabIndex = 0;
		this.asiakastiedot.Text = "_Asiakkaan tiedot";
		this.asiakastiedot.UseVisualStyleBackColor = true;
		// 
		// groupBox1
		// 
		this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.groupBox1.BackColor = System.Drawing.Color.Lavender;
		this.groupBox1.Controls.Add(this.labelSukupuoli);
		this.groupBox1.Controls.Add(this.radioSukupuoli_2);
		this.groupBox1.Controls.Add(this.radioSukupuoli_0);
		this.groupBox1.Controls.Add(this.radioSukupuoli_1);
		this.groupBox1.Controls.Add(this.check_esitaytetty);
		this.groupBox1.Controls.Add(this.label_pnumero);
		this.groupBox1.Controls.Add(this.label_postipaikka);
		this.groupBox1.Controls.Add(this.text_ppaikka);
		this.groupBox1.Controls.Add(this.text_pnumero);
		this.groupBox1.Controls.Add(this.label_aryhma);
		this.groupBox1.Controls.Add(this.combo_asiakasryhma);
		this.groupBox1.Controls.Add(this.label_ynimi);
		this.groupBox1.Controls.Add(this.label_ytunnus);
		this.groupBox1.Controls.Add(this.text_ynimi);
		this.groupBox1.Controls.Add(this.text_ytunnus);
		this.groupBox1.Controls.Add(this.label_sahkoposti);
		this.groupBox1.Controls.Add(this.boxi_sahkoposti);
		this.groupBox1.Controls.Add(this.label12);
		this.groupBox1.Controls.Add(this.boxi_id);
		this.groupBox1.Controls.Add(this.label_asiakaslista);
		this.groupBox1.Controls.Add(this.label_sukunimi);
		this.groupBox1.Controls.Add(this.boxi_sukunimi);
		this.groupBox1.Controls.Add(this.boxi_asiakaslista);
		this.groupBox1.Controls.Add(this.checkBox_luku1);
		this.groupBox1.Controls.Add(this.label_teksti4);
		this.groupBox1.Controls.Add(this.boxi_teksti4);
		this.groupBox1.Controls.Add(this.label_teksti3);
		this.groupBox1.Controls.Add(this.boxi_teksti3);
		this.groupBox1.Controls.Add(this.label_teksti2);
		this.groupBox1.Controls.Add(this.boxi_teksti2);
		this.groupBox1.Controls.Add(this.label_teksti1);
		this.groupBox1.Controls.Add(this.boxi_teksti1);
		this.groupBox1.Controls.Add(this.label_syntymavuosi);
		this.groupBox1.Controls.Add(this.boxi_syntymavuosi);
		this.groupBox1.Controls.Add(this.label_puhelinnumero);
		this.groupBox1.Controls.Add(this.boxi_puhelinnumero);
		this.groupBox1.Controls.Add(this.label_osoite);
		this.groupBox1.Controls.Add(this.boxi_osoite);
		this.groupBox1.Controls.Add(this.label_etunimi);
		this.groupBox1.Controls.Add(this.boxi_etunimi);
		this.groupBox1.Location = new System.Drawing.Point(0, 0);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(552, 385);
		this.groupBox1.TabIndex = 8;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "_Asiakkaan tiedot";
		// 
		// labelSukupuoli
		// 
		this.labelSukupuoli.AutoSize = true;
		this.labelSukupuoli.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelSukupuoli.Location = new System.Drawing.Point(364, 349);
		this.labelSukupuoli.Name = "labelSukupuoli";
		this.labelSukupuoli.Size = new System.Drawing.Size(61, 13);
		this.labelSukupuoli.TabIndex = 516;
		this.labelSukupuoli.Text = "sukupuoli";
		// 
		// radioSukupuoli_2
		// 
		this.radioSukupuoli_2.AutoSize = true;
		this.radioSukupuoli_2.Location = new System.Drawing.Point(489, 363);
		this.radioSukupuoli_2.Name = "radioSukupuoli_2";
		this.radioSukupuoli_2.Size = new System.Drawing.Size(57, 17);
		this.radioSukupuoli_2.TabIndex = 515;
		this.radioSukupuoli_2.Text = "nainen";
		this.radioSukupuoli_2.UseVisualStyleBackColor = true;
		// 
		// radioSukupuoli_0
		// 
		this.radioSukupuoli_0.AutoSize = true;
		this.radioSukupuoli_0.Checked = true;
		this.radioSukupuoli_0.Location = new System.Drawing.Point(366, 363);
		this.radioSukupuoli_0.Name = "radioSukupuoli_0";
		this.radioSukupuoli_0.Size = new System.Drawing.Size(64, 17);
		this.radioSukupuoli_0.TabIndex = 514;
		this.radioSukupuoli_0.TabStop = true;
		this.radioSukupuoli_0.Text = "ei valittu";
		this.radioSukupuoli_0.UseVisualStyleBackColor = true;
		// 
		// radioSukupuoli_1
		// 
		this.radioSukupuoli_1.AutoSize = true;
		this.radioSukupuoli_1.Location = new System.Drawing.Point(437, 363);
		this.radioSukupuoli_1.Name = "radioSukupuoli_1";
		this.radioSukupuoli_1.Size = new System.Drawing.Size(46, 17);
		this.radioSukupuoli_1.TabIndex = 513;
		this.radioSukupuoli_1.Text = "mies";
		this.radioSukupuoli_1.UseVisualStyleBackColor = true;
		// 
		// check_esitaytetty
		// 
		this.check_esitaytetty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.check_esitaytetty.Location = new System.Drawing.Point(367, 165);
		this.check_esitaytetty.Name = "check_esitaytetty";
		this.check_esitaytetty.Size = new System.Drawing.Size(179, 16);
		this.check_esitaytetty.TabIndex = 512;
		this.check_esitaytetty.Text = "esitaytetty";
		this.check_esitaytetty.UseVisualStyleBackColor = true;
		// 
		// label_pnumero
		// 
		this.label_pnumero.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_pnumero.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_pnumero.Location = new System.Drawing.Point(68, 138);
		this.label_pnumero.Name = "label_pnumero";
		this.label_pnumero.Size = new System.Drawing.Size(47, 20);
		this.label_pnumero.TabIndex = 511;
		this.label_pnumero.Text = "pnro";
		this.label_pnumero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		// 
		// label_postipaikka
		// 
		this.label_postipaikka.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_postipaikka.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_postipaikka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_postipaikka.Location = new System.Drawing.Point(240, 138);
		this.label_postipaikka.Name = "label_postipaikka";
		this.label_postipaikka.Size = new System.Drawing.Size(117, 20);
		this.label_postipaikka.TabIndex = 504;
		this.label_postipaikka.Text = "ppaikka";
		this.label_postipaikka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// text_ppaikka
		// 
		this.text_ppaikka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_ppaikka.Location = new System.Drawing.Point(121, 138);
		this.text_ppaikka.MaxLength = 50;
		this.text_ppaikka.Name = "text_ppaikka";
		this.text_ppaikka.Size = new System.Drawing.Size(113, 20);
		this.text_ppaikka.TabIndex = 6;
		// 
		// text_pnumero
		// 
		this.text_pnumero.Location = new System.Drawing.Point(6, 138);
		this.text_pnumero.MaxLength = 20;
		this.text_pnumero.Name = "text_pnumero";
		this.text_pnumero.Size = new System.Drawing.Size(61, 20);
		this.text_pnumero.TabIndex = 5;
		// 
		// label_aryhma
		// 
		this.label_aryhma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_aryhma.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_aryhma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_aryhma.Location = new System.Drawing.Point(367, 203);
		this.label_aryhma.Name = "label_aryhma";
		this.label_aryhma.Size = new System.Drawing.Size(179, 18);
		this.label_aryhma.TabIndex = 508;
		this.label_aryhma.Text = "asiakasryhma";
		this.label_aryhma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// combo_asiakasryhma
		// 
		this.combo_asiakasryhma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.combo_asiakasryhma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_asiakasryhma.FormattingEnabled = true;
		this.helpProvider1.SetHelpKeyword(this.combo_asiakasryhma, "asiakaslomake.htm#asiakasLomake_asiakasRyhma");
		this.helpProvider1.SetHelpNavigator(this.combo_asiakasryhma, System.Windows.Forms.HelpNavigator.Topic);
		this.combo_asiakasryhma.Location = new System.Drawing.Point(367, 221);
		this.combo_asiakasryhma.Name = "combo_asiakasryhma";
		this.helpProvider1.SetShowHelp(this.combo_asiakasryhma, true);
		this.combo_asiakasryhma.Size = new System.Drawing.Size(179, 21);
		this.combo_asiakasryhma.TabIndex = 13;
		// 
		// label_ynimi
		// 
		this.label_ynimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_ynimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_ynimi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_ynimi.Location = new System.Drawing.Point(367, 244);
		this.label_ynimi.Name = "label_ynimi";
		this.label_ynimi.Size = new System.Drawing.Size(179, 16);
		this.label_ynimi.TabIndex = 506;
		this.label_ynimi.Text = "ynimi";
		this.label_ynimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.label_ynimi.Visible = false;
		// 
		// label_ytunnus

		this.label_ytunnus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_ytunnus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_ytunnus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_ytunnus.Location = new System.Drawing.Point(367, 283);
		this.label_ytunnus.Name = "label_ytunnus";
		this.label_ytunnus.Size = new System.Drawing.Size(179, 16);
		this.label_ytunnus.TabIndex = 505;
		this.label_ytunnus.Text = "ytunnus";
		this.label_ytunnus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.label_ytunnus.Visible = false;
		// 
		// text_ynimi
		// 
		this.text_ynimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.text_ynimi.Location = new System.Drawing.Point(367, 262);
		this.text_ynimi.MaxLength = 100;
		this.text_ynimi.Name = "text_ynimi";
		this.text_ynimi.Size = new System.Drawing.Size(179, 20);
		this.text_ynimi.TabIndex = 16;
		this.text_ynimi.Visible = false;
		this.text_ynimi.TextChanged += new System.EventHandler(this.ennusteenHaku);
		// 
		// text_ytunnus
		// 
		this.text_ytunnus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.text_ytunnus.Location = new System.Drawing.Point(367, 301);
		this.text_ytunnus.MaxLength = 100;
		this.text_ytunnus.Name = "text_ytunnus";
		this.text_ytunnus.Size = new System.Drawing.Size(179, 20);
		this.text_ytunnus.TabIndex = 17;
		this.text_ytunnus.Visible = false;
		this.text_ytunnus.TextChanged += new System.EventHandler(this.ennusteenHaku);
		// 
		// label_sahkoposti
		// 
		this.label_sahkoposti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_sahkoposti.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_sahkoposti.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_sahkoposti.Location = new System.Drawing.Point(240, 91);
		this.label_sahkoposti.Name = "label_sahkoposti";
		this.label_sahkoposti.Size = new System.Drawing.Size(117, 20);
		this.label_sahkoposti.TabIndex = 500;
		this.label_sahkoposti.Text = "_Sähköposti";
		this.label_sahkoposti.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_sahkoposti
		// 
		this.boxi_sahkoposti.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_sahkoposti, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_sahkoposti, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_sahkoposti.Location = new System.Drawing.Point(6, 91);
		this.boxi_sahkoposti.MaxLength = 70;
		this.boxi_sahkoposti.Name = "boxi_sahkoposti";
		this.helpProvider1.SetShowHelp(this.boxi_sahkoposti, true);
		this.boxi_sahkoposti.Size = new System.Drawing.Size(228, 20);
		this.boxi_sahkoposti.TabIndex = 3;
		// 
		// label12
		// 
		this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label12.Location = new System.Drawing.Point(367, 183);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(108, 18);
		this.label12.TabIndex = 500;
		this.label12.Text = "_ID";
		this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_id
		// 
		this.boxi_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_id.BackColor = System.Drawing.SystemColors.ControlDark;
		this.helpProvider1.SetHelpKeyword(this.boxi_id, "asiakaslomake.htm#asiakasLomake_id");
		this.helpProvider1.SetHelpNavigator(this.boxi_id, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_id.Location = new System.Drawing.Point(481, 183);
		this.boxi_id.Name = "boxi_id";
		this.boxi_id.ReadOnly = true;
		this.helpProvider1.SetShowHelp(this.boxi_id, true);
		this.boxi_id.Size = new System.Drawing.Size(65, 20);
		this.boxi_id.TabIndex = 500;
		this.boxi_id.TabStop = false;
		// 
		// label_asiakaslista
		// 
		this.label_asiakaslista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_asiakaslista.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_asiakaslista.Location = new System.Drawing.Point(394, 11);
		this.label_asiakaslista.Name = "label_asiakaslista";
		this.label_asiakaslista.Size = new System.Drawing.Size(152, 40);
		this.label_asiakaslista.TabIndex = 500;
		this.label_asiakaslista.Text = "_Jos kyseessä, on vanha asiakas valitse hänet listalta.";
		// 
		// label_sukunimi
		// 
		this.label_sukunimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_sukunimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_sukunimi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_sukunimi.Location = new System.Drawing.Point(240, 43);
		this.label_sukunimi.Name = "label_sukunimi";
		this.label_sukunimi.Size = new System.Drawing.Size(117, 20);
		this.label_sukunimi.TabIndex = 500;
		this.label_sukunimi.Text = "_Sukunimi";
		this.label_sukunimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_sukunimi
		// 
		this.boxi_sukunimi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_sukunimi, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_sukunimi, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_sukunimi.Location = new System.Drawing.Point(6, 43);
		this.boxi_sukunimi.MaxLength = 45;
		this.boxi_sukunimi.Name = "boxi_sukunimi";
		this.helpProvider1.SetShowHelp(this.boxi_sukunimi, true);
		this.boxi_sukunimi.Size = new System.Drawing.Size(228, 20);
		this.boxi_sukunimi.TabIndex = 1;
		this.boxi_sukunimi.TextChanged += new System.EventHandler(this.ennusteenHaku);
		// 
		// boxi_asiakaslista
		// 
		this.boxi_asiakaslista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_asiakaslista.FormattingEnabled = true;
		this.boxi_asiakaslista.Location = new System.Drawing.Point(367, 54);
		this.boxi_asiakaslista.Name = "boxi_asiakaslista";
		this.boxi_asiakaslista.ScrollAlwaysVisible = true;
		this.boxi_asiakaslista.Size = new System.Drawing.Size(181, 108);
		this.boxi_asiakaslista.TabIndex = 12;
		this.boxi_asiakaslista.TabStop = false;
		this.boxi_asiakaslista.DoubleClick += new System.EventHandler(this.asiakasListaTuplaClick);
		// 
		// checkBox_luku1
		// 
		this.checkBox_luku1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.checkBox_luku1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.helpProvider1.SetHelpKeyword(this.checkBox_luku1, "asiakaslomake.htm#asiakasLomake_laakariLahete");
		this.helpProvider1.SetHelpNavigator(this.checkBox_luku1, System.Windows.Forms.HelpNavigator.Topic);
		this.checkBox_luku1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.checkBox_luku1.Location = new System.Drawing.Point(367, 327);
		this.checkBox_luku1.Name = "checkBox_luku1";
		this.helpProvider1.SetShowHelp(this.checkBox_luku1, true);
		this.checkBox_luku1.Size = new System.Drawing.Size(179, 17);
		this.checkBox_luku1.TabIndex = 18;
		this.checkBox_luku1.Text = "Luku1";
		this.checkBox_luku1.UseVisualStyleBackColor = true;
		// 
		// label_teksti4
		// 
		this.label_teksti4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_teksti4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_teksti4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_teksti4.Location = new System.Drawing.Point(240, 326);
		this.label_teksti4.Name = "label_teksti4";
		this.label_teksti4.Size = new System.Drawing.Size(121, 54);
		this.label_teksti4.TabIndex = 500;
		this.label_teksti4.Text = "Teksti4";
		// 
		// boxi_teksti4
		// 
		this.boxi_teksti4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_teksti4, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_teksti4, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_teksti4.Location = new System.Drawing.Point(6, 326);
		this.boxi_teksti4.MaxLength = 4096;
		this.boxi_teksti4.Multiline = true;
		this.boxi_teksti4.Name = "boxi_teksti4";
		this.boxi_teksti4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.helpProvider1.SetShowHelp(this.boxi_teksti4, true);
		this.boxi_teksti4.Size = new System.Drawing.Size(228, 54);
		this.boxi_teksti4.TabIndex = 11;
		// 
		// label_teksti3
		// 
		this.label_teksti3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_teksti3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_teksti3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_teksti3.Location = new System.Drawing.Point(240, 267);
		this.label_teksti3.Name = "label_teksti3";
		this.label_teksti3.Size = new System.Drawing.Size(121, 54);
		this.label_teksti3.TabIndex = 500;
		this.label_teksti3.Text = "Teksti3";
		// 
		// boxi_teksti3
		// 
		this.boxi_teksti3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_teksti3, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_teksti3, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_teksti3.Location = new System.Drawing.Point(6, 267);
		this.boxi_teksti3.MaxLength = 4096;
		this.boxi_teksti3.Multiline = true;
		this.boxi_teksti3.Name = "boxi_teksti3";
		this.boxi_teksti3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.helpProvider1.SetShowHelp(this.boxi_teksti3, true);
		this.boxi_teksti3.Size = new System.Drawing.Size(228, 54);
		this.boxi_teksti3.TabIndex = 10;
		// 
		// label_teksti2
		// 
		this.label_teksti2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_teksti2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_teksti2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_teksti2.Location = new System.Drawing.Point(239, 209);
		this.label_teksti2.Name = "label_teksti2";
		this.label_teksti2.Size = new System.Drawing.Size(122, 54);
		this.label_teksti2.TabIndex = 15;
		this.label_teksti2.Text = "Teksti2";
		// 
		// boxi_teksti2
		// 
		this.boxi_teksti2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_teksti2, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_teksti2, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_teksti2.Location = new System.Drawing.Point(6, 209);
		this.boxi_teksti2.MaxLength = 4096;
		this.boxi_teksti2.Multiline = true;
		this.boxi_teksti2.Name = "boxi_teksti2";
		this.boxi_teksti2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.helpProvider1.SetShowHelp(this.boxi_teksti2, true);
		this.boxi_teksti2.Size = new System.Drawing.Size(228, 54);
		this.boxi_teksti2.TabIndex = 9;
		// 
		// label_teksti1
		// 
		this.label_teksti1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_teksti1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_teksti1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_teksti1.Location = new System.Drawing.Point(239, 185);
		this.label_teksti1.Name = "label_teksti1";
		this.label_teksti1.Size = new System.Drawing.Size(122, 20);
		this.label_teksti1.TabIndex = 500;
		this.label_teksti1.Text = "Teksti1";
		this.label_teksti1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_teksti1
		// 
		this.boxi_teksti1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_teksti1, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_teksti1, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_teksti1.Location = new System.Drawing.Point(6, 185);
		this.boxi_teksti1.MaxLength = 4096;
		this.boxi_teksti1.Name = "boxi_teksti1";
		this.helpProvider1.SetShowHelp(this.boxi_teksti1, true);
		this.boxi_teksti1.Size = new System.Drawing.Size(228, 20);
		this.boxi_teksti1.TabIndex = 8;
		// 
		// label_syntymavuosi
		// 
		this.label_syntymavuosi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_syntymavuosi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_syntymavuosi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_syntymavuosi.Location = new System.Drawing.Point(239, 161);
		this.label_syntymavuosi.Name = "label_syntymavuosi";
		this.label_syntymavuosi.Size = new System.Drawing.Size(118, 20);
		this.label_syntymavuosi.TabIndex = 500;
		this.label_syntymavuosi.Text = "_Syntymävuosi";
		this.label_syntymavuosi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_syntymavuosi
		// 
		this.boxi_syntymavuosi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_syntymavuosi, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_syntymavuosi, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_syntymavuosi.Location = new System.Drawing.Point(6, 161);
		this.boxi_syntymavuosi.MaxLength = 50;
		this.boxi_syntymavuosi.Name = "boxi_syntymavuosi";
		this.helpProvider1.SetShowHelp(this.boxi_syntymavuosi, true);
		this.boxi_syntymavuosi.Size = new System.Drawing.Size(228, 20);
		this.boxi_syntymavuosi.TabIndex = 7;
		this.boxi_syntymavuosi.TextChanged += new System.EventHandler(this.ennusteenHaku);
		// 
		// label_puhelinnumero
		// 
		this.label_puhelinnumero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_puhelinnumero.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_puhelinnumero.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_puhelinnumero.Location = new System.Drawing.Point(239, 67);
		this.label_puhelinnumero.Name = "label_puhelinnumero";
		this.label_puhelinnumero.Size = new System.Drawing.Size(118, 20);
		this.label_puhelinnumero.TabIndex = 500;
		this.label_puhelinnumero.Text = "_Puhelinnumero";
		this.label_puhelinnumero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_puhelinnumero
		// 
		this.boxi_puhelinnumero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_puhelinnumero, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_puhelinnumero, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_puhelinnumero.Location = new System.Drawing.Point(6, 67);
		this.boxi_puhelinnumero.MaxLength = 45;
		this.boxi_puhelinnumero.Name = "boxi_puhelinnumero";
		this.helpProvider1.SetShowHelp(this.boxi_puhelinnumero, true);
		this.boxi_puhelinnumero.Size = new System.Drawing.Size(227, 20);
		this.boxi_puhelinnumero.TabIndex = 2;
		this.boxi_puhelinnumero.TextChanged += new System.EventHandler(this.ennusteenHaku);
		// 
		// label_osoite
		// 
		this.label_osoite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_osoite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_osoite.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_osoite.Location = new System.Drawing.Point(240, 115);
		this.label_osoite.Name = "label_osoite";
		this.label_osoite.Size = new System.Drawing.Size(117, 20);
		this.label_osoite.TabIndex = 500;
		this.label_osoite.Text = "_Osoite";
		this.label_osoite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_osoite
		// 
		this.boxi_osoite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_osoite, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_osoite, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_osoite.Location = new System.Drawing.Point(6, 115);
		this.boxi_osoite.MaxLength = 100;
		this.boxi_osoite.Name = "boxi_osoite";
		this.helpProvider1.SetShowHelp(this.boxi_osoite, true);
		this.boxi_osoite.Size = new System.Drawing.Size(228, 20);
		this.boxi_osoite.TabIndex = 4;
		// 
		// label_etunimi
		// 
		this.label_etunimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_etunimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_etunimi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_etunimi.Location = new System.Drawing.Point(240, 19);
		this.label_etunimi.Name = "label_etunimi";
		this.label_etunimi.Size = new System.Drawing.Size(117, 20);
		this.label_etunimi.TabIndex = 500;
		this.label_etunimi.Text = "_Etunimi";
		this.label_etunimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_etunimi
		// 
		this.boxi_etunimi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.boxi_etunimi, "asiakaslomake.htm#asiakasLomake_tiedot");
		this.helpProvider1.SetHelpNavigator(this.boxi_etunimi, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_etunimi.Location = new System.Drawing.Point(6, 19);
		this.boxi_etunimi.MaxLength = 45;
		this.boxi_etunimi.Name = "boxi_etunimi";
		this.helpProvider1.SetShowHelp(this.boxi_etunimi, true);
		this.boxi_etunimi.Size = new System.Drawing.Size(228, 20);
		this.boxi_etunimi.TabIndex = 0;
		this.boxi_etunimi.TextChanged += new System.EventHandler(this.ennusteenHaku);
		// 
		// tabRelaatiot
		// 
		this.tabRelaatiot.BackColor = System.Drawing.Color.Lavender;
		this.tabRelaatiot.Controls.Add(this.buttonNaytaOmistaja);
		this.tabRelaatiot.Controls.Add(this.pictureNollaaOmistaja);
		this.tabRelaatiot.Controls.Add(this.textValittuOmistaja);
		this.tabRelaatiot.Controls.Add(this.label_relaatiot_valittu_o);
		this.tabRelaatiot.Controls.Add(this.buttonUusiElain);
		this.tabRelaatiot.Controls.Add(this.label_relaatiot_ohje);
		this.tabRelaatiot.Controls.Add(this.label_relaatiot_otsikko);
		this.tabRelaatiot.Controls.Add(this.label_relaatiot_grid);
		this.tabRelaatiot.Controls.Add(this.dataGridViewRelaatiot);
		this.tabRelaatiot.Controls.Add(this.pikaAsiakasHaku1);
		this.tabRelaatiot.Location = new System.Drawing.Point(4, 22);
		this.tabRelaatiot.Name = "tabRelaatiot";
		this.tabRelaatiot.Padding = new System.Windows.Forms.Padding(3);
		this.tabRelaatiot.Size = new System.Drawing.Size(555, 385);
		this.tabRelaatiot.TabIndex = 7;
		this.tabRelaatiot.Text = "relaatiot";
		// 
		// buttonNaytaOmistaja
		// 
		this.buttonNaytaOmistaja.Location = new System.Drawing.Point(372, 197);
		this.buttonNaytaOmistaja.Name = "buttonNaytaOmistaja";
		this.buttonNaytaOmistaja.Size = new System.Drawing.Size(177, 23);
		this.buttonNaytaOmistaja.TabIndex = 9;
		this.buttonNaytaOmistaja.Text = "nayta";
		this.buttonNaytaOmistaja.UseVisualStyleBackColor = true;
		this.buttonNaytaOmistaja.Visible = false;
		this.buttonNaytaOmistaja.Click += new System.EventHandler(this.buttonNaytaOmistaja_Click);
		// 
		// pictureNollaaOmistaja
		// 
		this.pictureNollaaOmistaja.Image = ((System.Drawing.Image)(resources.GetObject("pictureNollaaOmistaja.Image")));
		this.pictureNollaaOmistaja.Location = new System.Drawing.Point(531, 175);
		this.pictureNollaaOmistaja.Name = "pictureNollaaOmistaja";
		this.pictureNollaaOmistaja.Size = new System.Drawing.Size(18, 18);
		this.pictureNollaaOmistaja.TabIndex = 8;
		this.pictureNollaaOmistaja.TabStop = false;
		this.pictureNollaaOmistaja.Visible = false;
		this.pictureNollaaOmistaja.Click += new System.EventHandler(this.pictureNollaaOmistaja_Click);
		// 
		// textValittuOmistaja
		// 
		this.textValittuOmistaja.Location = new System.Drawing.Point(372, 175);
		this.textValittuOmistaja.Name = "textValittuOmistaja";
		this.textValittuOmistaja.ReadOnly = true;
		this.textValittuOmistaja.Size = new System.Drawing.Size(155, 20);
		this.textValittuOmistaja.TabIndex = 7;
		this.textValittuOmistaja.Visible = false;
		// 
		// label_relaatiot_valittu_o
		// 
		this.label_relaatiot_valittu_o.AutoSize = true;
		this.label_relaatiot_valittu_o.Location = new System.Drawing.Point(372, 157);
		this.label_relaatiot_valittu_o.Name = "label_relaatiot_valittu_o";
		this.label_relaatiot_valittu_o.Size = new System.Drawing.Size(76, 13);
		this.label_relaatiot_valittu_o.TabIndex = 6;
		this.label_relaatiot_valittu_o.Text = "valittu omistaja";
		this.label_relaatiot_valittu_o.Visible = false;
		// 
		// buttonUusiElain
		// 
		this.buttonUusiElain.BackColor = System.Drawing.Color.RoyalBlue;
		this.buttonUusiElain.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonUusiElain.Location = new System.Drawing.Point(372, 122);
		this.buttonUusiElain.Name = "buttonUusiElain";
		this.buttonUusiElain.Size = new System.Drawing.Size(177, 31);
		this.buttonUusiElain.TabIndex = 5;
		this.buttonUusiElain.Text = "lisaa elain";
		this.buttonUusiElain.UseVisualStyleBackColor = false;
		this.buttonUusiElain.Click += new System.EventHandler(this.buttonUusiElain_Click);
		// 
		// label_relaatiot_ohje
		// 
		this.label_relaatiot_ohje.Location = new System.Drawing.Point(369, 20);
		this.label_relaatiot_ohje.Name = "label_relaatiot_ohje";
		this.label_relaatiot_ohje.Size = new System.Drawing.Size(180, 99);
		this.label_relaatiot_ohje.TabIndex = 4;
		this.label_relaatiot_ohje.Text = "ohje";
		// 
		// label_relaatiot_otsikko
		// 
		this.label_relaatiot_otsikko.AutoSize = true;
		this.label_relaatiot_otsikko.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_relaatiot_otsikko.Location = new System.Drawing.Point(5, 6);
		this.label_relaatiot_otsikko.Name = "label_relaatiot_otsikko";
		this.label_relaatiot_otsikko.Size = new System.Drawing.Size(59, 18);
		this.label_relaatiot_otsikko.TabIndex = 3;
		this.label_relaatiot_otsikko.Text = "relaatiot";
		// 
		// label_relaatiot_grid
		// 
		this.label_relaatiot_grid.AutoSize = true;
		this.label_relaatiot_grid.Location = new System.Drawing.Point(8, 205);
		this.label_relaatiot_grid.Name = "label_relaatiot_grid";
		this.label_relaatiot_grid.Size = new System.Drawing.Size(112, 13);
		this.label_relaatiot_grid.TabIndex = 2;
		this.label_relaatiot_grid.Text = "datagridviewin otsikko";
		// 
		// dataGridViewRelaatiot
		// 
		this.dataGridViewRelaatiot.AllowUserToAddRows = false;
		this.dataGridViewRelaatiot.AllowUserToDeleteRows = false;
		this.dataGridViewRelaatiot.AllowUserToResizeRows = false;
		this.dataGridViewRelaatiot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.dataGridViewRelaatiot.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
		this.dataGridViewRelaatiot.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridViewRelaatiot.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
								this.ColumnOlio,
								this.ColumnEtunimi,
								this.ColumnSukunimi,
								this.ColumnAvaa,
								this.ColumnPoista});
		this.dataGridViewRelaatiot.Location = new System.Drawing.Point(6, 225);
		this.dataGridViewRelaatiot.Name = "dataGridViewRelaatiot";
		this.dataGridViewRelaatiot.ReadOnly = true;
		this.dataGridViewRelaatiot.RowHeadersVisible = false;
		this.dataGridViewRelaatiot.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataGridViewRelaatiot.Size = new System.Drawing.Size(543, 154);
		this.dataGridViewRelaatiot.TabIndex = 1;
		this.dataGridViewRelaatiot.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewRelaatiot_CellContentClick);
		// 
		// ColumnOlio
		// 
		this.ColumnOlio.HeaderText = "olio";
		this.ColumnOlio.Name = "ColumnOlio";
		this.ColumnOlio.ReadOnly = true;
		this.ColumnOlio.Visible = false;
		// 
		// ColumnEtunimi
		// 
		this.ColumnEtunimi.HeaderText = "etunimi";
		this.ColumnEtunimi.Name = "ColumnEtunimi";
		this.ColumnEtunimi.ReadOnly = true;
		// 
		// ColumnSukunimi
		// 
		this.ColumnSukunimi.HeaderText = "sukunimi";
		this.ColumnSukunimi.Name = "ColumnSukunimi";
		this.ColumnSukunimi.ReadOnly = true;
		// 
		// ColumnAvaa
		// 
		this.ColumnAvaa.FillWeight = 30F;
		this.ColumnAvaa.HeaderText = "avaa";
		this.ColumnAvaa.Name = "ColumnAvaa";
		this.ColumnAvaa.ReadOnly = true;
		// 
		// ColumnPoista
		// 
		this.ColumnPoista.FillWeight = 30F;
		this.ColumnPoista.HeaderText = "poista";
		this.ColumnPoista.Name = "ColumnPoista";
		this.ColumnPoista.ReadOnly = true;
		// 
		// pikaAsiakasHaku1
		// 
		this.pikaAsiakasHaku1.AutoSize = true;
		this.pikaAsiakasHaku1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.pikaAsiakasHaku1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pikaAsiakasHaku1.HakuLomakeNappi = false;
		this.pikaAsiakasHaku1.Hakupaneeli = false;
		this.pikaAsiakasHaku1.Location = new System.Drawing.Point(6, 29);
		this.pikaAsiakasHaku1.LuontiNappi = false;
		this.pikaAsiakasHaku1.Margin = new System.Windows.Forms.Padding(0);
		this.pikaAsiakasHaku1.MinimumSize = new System.Drawing.Size(360, 162);
		this.pikaAsiakasHaku1.Name = "pikaAsiakasHaku1";
		this.pikaAsiakasHaku1.Padding = new System.Windows.Forms.Padding(5);
		this.pikaAsiakasHaku1.Piilotusruksi = false;
		this.pikaAsiakasHaku1.Size = new System.Drawing.Size(360, 162);
		this.pikaAsiakasHaku1.TabIndex = 0;
		this.pikaAsiakasHaku1.Taustaasiakas = null;
		this.pikaAsiakasHaku1.Valintanappi = false;
		this.pikaAsiakasHaku1.SelectedCustomer = null;
		this.pikaAsiakasHaku1.Vapautusnappi = false;
		this.pikaAsiakasHaku1.AsiakasValittu += new QuickCustomerSearch.AktiivinenAsiakasEventHandler(this.pikaAsiakasHaku1_AsiakasValittu);
		// 
		// tabPage3
		// 
		this.tabPage3.Controls.Add(this.groupBox3);
		this.tabPage3.Location = new System.Drawing.Point(4, 22);
		this.tabPage3.Name = "tabPage3";
		this.tabPage3.Size = new System.Drawing.Size(555, 385);
		this.tabPage3.TabIndex = 2;
		this.tabPage3.Text = "_Seuranta ja muutokset";
		this.tabPage3.UseVisualStyleBackColor = true;
		// 
		// groupBox3
		// 
		this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.groupBox3.BackColor = System.Drawing.Color.Lavender;
		this.groupBox3.Controls.Add(this.label_kaynti_teksti2);
		this.groupBox3.Controls.Add(this.label_kaynti_teksti1);
		this.groupBox3.Controls.Add(this.label_kaynti_palvelu);
		this.groupBox3.Controls.Add(this.label_kaynti_tyontekija);
		this.groupBox3.Controls.Add(this.text_kaynti_teksti2);
		this.groupBox3.Controls.Add(this.text_kaynti_teksti1);
		this.groupBox3.Controls.Add(this.text_kaynti_palvelu);
		this.groupBox3.Controls.Add(this.text_kaynti_tyontekija);
		this.groupBox3.Controls.Add(this.label_kaynti_tiedot);
		this.groupBox3.Controls.Add(this.button_avaa_kaynti);
		this.groupBox3.Controls.Add(this.boxi_kaynnit);
		this.groupBox3.Controls.Add(this.nappula_kaynnin_lisays);
		this.groupBox3.Location = new System.Drawing.Point(0, 0);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(552, 382);
		this.groupBox3.TabIndex = 0;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "_Asiakkaan seuranta";
		// 
		// label_kaynti_teksti2
		// 
		this.label_kaynti_teksti2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_kaynti_teksti2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_kaynti_teksti2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_kaynti_teksti2.Location = new System.Drawing.Point(420, 285);
		this.label_kaynti_teksti2.Name = "label_kaynti_teksti2";
		this.label_kaynti_teksti2.Size = new System.Drawing.Size(126, 92);
		this.label_kaynti_teksti2.TabIndex = 44;
		this.label_kaynti_teksti2.Text = "kaynnin teksti2";
		// 
		// label_kaynti_teksti1
		// 
		this.label_kaynti_teksti1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_kaynti_teksti1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_kaynti_teksti1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_kaynti_teksti1.Location = new System.Drawing.Point(419, 188);
		this.label_kaynti_teksti1.Name = "label_kaynti_teksti1";
		this.label_kaynti_teksti1.Size = new System.Drawing.Size(126, 92);
		this.label_kaynti_teksti1.TabIndex = 43;
		this.label_kaynti_teksti1.Text = "kaynnin teksti1";
		// 
		// label_kaynti_palvelu
		// 
		this.label_kaynti_palvelu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_kaynti_palvelu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_kaynti_palvelu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_kaynti_palvelu.Location = new System.Drawing.Point(375, 163);
		this.label_kaynti_palvelu.Name = "label_kaynti_palvelu";
		this.label_kaynti_palvelu.Size = new System.Drawing.Size(170, 16);
		this.label_kaynti_palvelu.TabIndex = 42;
		this.label_kaynti_palvelu.Text = "palv";
		this.label_kaynti_palvelu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label_kaynti_tyontekija
		// 
		this.label_kaynti_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_kaynti_tyontekija.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_kaynti_tyontekija.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_kaynti_tyontekija.Location = new System.Drawing.Point(375, 137);
		this.label_kaynti_tyontekija.Name = "label_kaynti_tyontekija";
		this.label_kaynti_tyontekija.Size = new System.Drawing.Size(170, 16);
		this.label_kaynti_tyontekija.TabIndex = 41;
		this.label_kaynti_tyontekija.Text = "tyontek";
		this.label_kaynti_tyontekija.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// text_kaynti_teksti2
		// 
		this.text_kaynti_teksti2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_kaynti_teksti2.Location = new System.Drawing.Point(6, 285);
		this.text_kaynti_teksti2.Multiline = true;
		this.text_kaynti_teksti2.Name = "text_kaynti_teksti2";
		this.text_kaynti_teksti2.ReadOnly = true;
		this.text_kaynti_teksti2.Size = new System.Drawing.Size(410, 92);
		this.text_kaynti_teksti2.TabIndex = 40;
		// 
		// text_kaynti_teksti1
		// 
		this.text_kaynti_teksti1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_kaynti_teksti1.Location = new System.Drawing.Point(6, 188);
		this.text_kaynti_teksti1.Multiline = true;
		this.text_kaynti_teksti1.Name = "text_kaynti_teksti1";
		this.text_kaynti_teksti1.ReadOnly = true;
		this.text_kaynti_teksti1.Size = new System.Drawing.Size(410, 92);
		this.text_kaynti_teksti1.TabIndex = 39;
		// 
		// text_kaynti_palvelu
		// 
		this.text_kaynti_palvelu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_kaynti_palvelu.Location = new System.Drawing.Point(6, 162);
		this.text_kaynti_palvelu.Name = "text_kaynti_palvelu";
		this.text_kaynti_palvelu.ReadOnly = true;
		this.text_kaynti_palvelu.Size = new System.Drawing.Size(363, 20);
		this.text_kaynti_palvelu.TabIndex = 38;
		// 
		// text_kaynti_tyontekija
		// 
		this.text_kaynti_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_kaynti_tyontekija.Location = new System.Drawing.Point(6, 136);
		this.text_kaynti_tyontekija.Name = "text_kaynti_tyontekija";
		this.text_kaynti_tyontekija.ReadOnly = true;
		this.text_kaynti_tyontekija.Size = new System.Drawing.Size(363, 20);
		this.text_kaynti_tyontekija.TabIndex = 37;
		// 
		// label_kaynti_tiedot
		// 
		this.label_kaynti_tiedot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.label_kaynti_tiedot.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_kaynti_tiedot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_kaynti_tiedot.Location = new System.Drawing.Point(6, 117);
		this.label_kaynti_tiedot.Name = "label_kaynti_tiedot";
		this.label_kaynti_tiedot.Size = new System.Drawing.Size(363, 16);
		this.label_kaynti_tiedot.TabIndex = 36;
		this.label_kaynti_tiedot.Text = "tiedot";
		this.label_kaynti_tiedot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// button_avaa_kaynti
		// 
		this.button_avaa_kaynti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_avaa_kaynti.BackColor = System.Drawing.Color.RoyalBlue;
		this.button_avaa_kaynti.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.button_avaa_kaynti.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_avaa_kaynti.Location = new System.Drawing.Point(375, 19);
		this.button_avaa_kaynti.Name = "button_avaa_kaynti";
		this.button_avaa_kaynti.Size = new System.Drawing.Size(170, 30);
		this.button_avaa_kaynti.TabIndex = 35;
		this.button_avaa_kaynti.Text = "avaa kaynti";
		this.button_avaa_kaynti.UseVisualStyleBackColor = false;
		this.button_avaa_kaynti.Click += new System.EventHandler(this.Button_avaa_kayntiClick);
		// 
		// boxi_kaynnit
		// 
		this.boxi_kaynnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_kaynnit.FormattingEnabled = true;
		this.helpProvider1.SetHelpKeyword(this.boxi_kaynnit, "asiakaslomake.htm#asiakasLomake_seurantaLista");
		this.helpProvider1.SetHelpNavigator(this.boxi_kaynnit, System.Windows.Forms.HelpNavigator.Topic);
		this.boxi_kaynnit.Location = new System.Drawing.Point(6, 19);
		this.boxi_kaynnit.Name = "boxi_kaynnit";
		this.helpProvider1.SetShowHelp(this.boxi_kaynnit, true);
		this.boxi_kaynnit.Size = new System.Drawing.Size(363, 95);
		this.boxi_kaynnit.TabIndex = 34;
		this.boxi_kaynnit.SelectedIndexChanged += new System.EventHandler(this.Boxi_kaynnitSelectedIndexChanged);
		// 
		// nappula_kaynnin_lisays
		// 
		this.nappula_kaynnin_lisays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_kaynnin_lisays.BackColor = System.Drawing.Color.Lime;
		this.nappula_kaynnin_lisays.Enabled = false;
		this.nappula_kaynnin_lisays.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.helpProvider1.SetHelpKeyword(this.nappula_kaynnin_lisays, "asiakaslomake.htm#asiakasLomake_lisaaKaynti");
		this.helpProvider1.SetHelpNavigator(this.nappula_kaynnin_lisays, System.Windows.Forms.HelpNavigator.Topic);
		this.nappula_kaynnin_lisays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.nappula_kaynnin_lisays.Location = new System.Drawing.Point(375, 55);
		this.nappula_kaynnin_lisays.Name = "nappula_kaynnin_lisays";
		this.helpProvider1.SetShowHelp(this.nappula_kaynnin_lisays, true);
		this.nappula_kaynnin_lisays.Size = new System.Drawing.Size(170, 30);
		this.nappula_kaynnin_lisays.TabIndex = 18;
		this.nappula_kaynnin_lisays.Text = "Lisää asiakkaalle käynti";
		this.nappula_kaynnin_lisays.UseVisualStyleBackColor = false;
		this.nappula_kaynnin_lisays.Click += new System.EventHandler(this.Nappula_kaynnin_lisaysClick);
		// 
		// hierojatiedot
		// 
		this.hierojatiedot.Controls.Add(this.groupBox2);
		this.hierojatiedot.Location = new System.Drawing.Point(4, 22);
		this.hierojatiedot.Name = "hierojatiedot";
		this.hierojatiedot.Padding = new System.Windows.Forms.Padding(3);
		this.hierojatiedot.Size = new System.Drawing.Size(555, 385);
		this.hierojatiedot.TabIndex = 1;
		this.hierojatiedot.Text = "_Hoitajan arvio";
		this.hierojatiedot.UseVisualStyleBackColor = true;
		// 
		// groupBox2
		// 
		this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.groupBox2.BackColor = System.Drawing.Color.Lavender;
		this.groupBox2.Controls.Add(this.label_viimeinen_arvio);
		this.groupBox2.Controls.Add(this.button_lisaa_arvio);
		this.groupBox2.Controls.Add(this.button_nayta_arvio);
		this.groupBox2.Controls.Add(this.list_arviot);
		this.groupBox2.Controls.Add(this.label_asiakasryhma);
		this.groupBox2.Controls.Add(this.boxi_asiakasryhma);
		this.groupBox2.Controls.Add(this.boxi_tyontekija);
		this.groupBox2.Controls.Add(this.label_tyontekija);
		this.groupBox2.Controls.Add(this.label_arvioteksti4);
		this.groupBox2.Controls.Add(this.label_arvioteksti3);
		this.groupBox2.Controls.Add(this.boxi_arvioteksti4);
		this.groupBox2.Controls.Add(this.boxi_arvioteksti3);
		this.groupBox2.Controls.Add(this.label_arvioteksti2);
		this.groupBox2.Controls.Add(this.boxi_arvioteksti2);
		this.groupBox2.Controls.Add(this.label_arvioteksti1);
		this.groupBox2.Controls.Add(this.boxi_arvioteksti1);
		this.groupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
		this.groupBox2.Location = new System.Drawing.Point(0, 0);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(552, 385);
		this.groupBox2.TabIndex = 21;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "_Hoitajan arvio";
		// 
		// label_viimeinen_arvio
		// 
		this.label_viimeinen_arvio.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_viimeinen_arvio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_viimeinen_arvio.Location = new System.Drawing.Point(6, 118);
		this.label_viimeinen_arvio.Name = "label_viimeinen_arvio";
		this.label_viimeinen_arvio.Size = new System.Drawing.Size(255, 16);
		this.label_viimeinen_arvio.TabIndex = 36;
		this.label_viimeinen_arvio.Text = "_viimeinen arvio";
		this.label_viimeinen_arvio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// button_lisaa_arvio
		// 
		this.button_lisaa_arvio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_lisaa_arvio.BackColor = System.Drawing.Color.Lime;
		this.button_lisaa_arvio.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.helpProvider1.SetHelpKeyword(this.button_lisaa_arvio, "asiakaslomake.htm#asiakasLomake_lisaaArvio");
		this.helpProvider1.SetHelpNavigator(this.button_lisaa_arvio, System.Windows.Forms.HelpNavigator.Topic);
		this.button_lisaa_arvio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_lisaa_arvio.Location = new System.Drawing.Point(330, 56);
		this.button_lisaa_arvio.Name = "button_lisaa_arvio";
		this.helpProvider1.SetShowHelp(this.button_lisaa_arvio, true);
		this.button_lisaa_arvio.Size = new System.Drawing.Size(170, 30);
		this.button_lisaa_arvio.TabIndex = 15;
		this.button_lisaa_arvio.Text = "_Lisää uusi arvio";
		this.button_lisaa_arvio.UseVisualStyleBackColor = false;
		this.button_lisaa_arvio.Click += new System.EventHandler(this.Button_lisaa_arvioClick);
		// 
		// button_nayta_arvio
		// 
		this.button_nayta_arvio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_nayta_arvio.BackColor = System.Drawing.Color.RoyalBlue;
		this.button_nayta_arvio.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.button_nayta_arvio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_nayta_arvio.Location = new System.Drawing.Point(330, 20);
		this.button_nayta_arvio.Name = "button_nayta_arvio";
		this.button_nayta_arvio.Size = new System.Drawing.Size(170, 30);
		this.button_nayta_arvio.TabIndex = 14;
		this.button_nayta_arvio.Text = "_Näytä arvio";
		this.button_nayta_arvio.UseVisualStyleBackColor = false;
		this.button_nayta_arvio.Click += new System.EventHandler(this.Button_nayta_arvioClick);
		// 
		// list_arviot
		// 
		this.list_arviot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.list_arviot.FormattingEnabled = true;
		this.helpProvider1.SetHelpKeyword(this.list_arviot, "asiakaslomake.htm#asiakasLomake_arviolista");
		this.helpProvider1.SetHelpNavigator(this.list_arviot, System.Windows.Forms.HelpNavigator.Topic);
		this.list_arviot.Location = new System.Drawing.Point(6, 20);
		this.list_arviot.Name = "list_arviot";
		this.helpProvider1.SetShowHelp(this.list_arviot, true);
		this.list_arviot.Size = new System.Drawing.Size(273, 95);
		this.list_arviot.TabIndex = 33;
		this.list_arviot.TabStop = false;
		this.list_arviot.SelectedIndexChanged += new System.EventHandler(this.List_arviotSelectedIndexChanged);
		// 
		// label_asiakasryhma
		// 
		this.label_asiakasryhma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_asiakasryhma.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_asiakasryhma.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_asiakasryhma.Location = new System.Drawing.Point(419, 138);
		this.label_asiakasryhma.Name = "label_asiakasryhma";
		this.label_asiakasryhma.Size = new System.Drawing.Size(127, 16);
		this.label_asiakasryhma.TabIndex = 32;
		this.label_asiakasryhma.Text = "_Asiakasryhmä";
		this.label_asiakasryhma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// boxi_asiakasryhma
		// 
		this.boxi_asiakasryhma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_asiakasryhma.Location = new System.Drawing.Point(276, 137);
		this.boxi_asiakasryhma.Name = "boxi_asiakasryhma";
		this.boxi_asiakasryhma.ReadOnly = true;
		this.boxi_asiakasryhma.Size = new System.Drawing.Size(137, 21);
		this.boxi_asiakasryhma.TabIndex = 500;
		this.boxi_asiakasryhma.TabStop = false;
		// 
		// boxi_tyontekija
		// 
		this.boxi_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_tyontekija.Location = new System.Drawing.Point(6, 137);
		this.boxi_tyontekija.Name = "boxi_tyontekija";
		this.boxi_tyontekija.ReadOnly = true;
		this.boxi_tyontekija.Size = new System.Drawing.Size(172, 21);
		this.boxi_tyontekija.TabIndex = 500;
		this.boxi_tyontekija.TabStop = false;
		// 
		// label_tyontekija
		// 
		this.label_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_tyontekija.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_tyontekija.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_tyontekija.Location = new System.Drawing.Point(184, 138);
		this.label_tyontekija.Name = "label_tyontekija";
		this.label_tyontekija.Size = new System.Drawing.Size(86, 16);
		this.label_tyontekija.TabIndex = 29;
		this.label_tyontekija.Text = "_Työntekijä";
		this.label_tyontekija.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label_arvioteksti4
		// 
		this.label_arvioteksti4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_arvioteksti4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_arvioteksti4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_arvioteksti4.Location = new System.Drawing.Point(419, 331);
		this.label_arvioteksti4.Name = "label_arvioteksti4";
		this.label_arvioteksti4.Size = new System.Drawing.Size(133, 49);
		this.label_arvioteksti4.TabIndex = 28;
		this.label_arvioteksti4.Text = "ArvioTeksti4";
		// 
		// label_arvioteksti3
		// 
		this.label_arvioteksti3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_arvioteksti3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_arvioteksti3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_arvioteksti3.Location = new System.Drawing.Point(419, 276);
		this.label_arvioteksti3.Name = "label_arvioteksti3";
		this.label_arvioteksti3.Size = new System.Drawing.Size(130, 49);
		this.label_arvioteksti3.TabIndex = 27;
		this.label_arvioteksti3.Text = "ArvioTeksti3";
		// 
		// boxi_arvioteksti4
		// 
		this.boxi_arvioteksti4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_arvioteksti4.Location = new System.Drawing.Point(6, 328);
		this.boxi_arvioteksti4.Multiline = true;
		this.boxi_arvioteksti4.Name = "boxi_arvioteksti4";
		this.boxi_arvioteksti4.ReadOnly = true;
		this.boxi_arvioteksti4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.boxi_arvioteksti4.Size = new System.Drawing.Size(407, 49);
		this.boxi_arvioteksti4.TabIndex = 500;
		this.boxi_arvioteksti4.TabStop = false;
		// 
		// boxi_arvioteksti3
		// 
		this.boxi_arvioteksti3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_arvioteksti3.Location = new System.Drawing.Point(6, 273);
		this.boxi_arvioteksti3.Multiline = true;
		this.boxi_arvioteksti3.Name = "boxi_arvioteksti3";
		this.boxi_arvioteksti3.ReadOnly = true;
		this.boxi_arvioteksti3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.boxi_arvioteksti3.Size = new System.Drawing.Size(407, 49);
		this.boxi_arvioteksti3.TabIndex = 500;
		this.boxi_arvioteksti3.TabStop = false;
		// 
		// label_arvioteksti2
		// 
		this.label_arvioteksti2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_arvioteksti2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_arvioteksti2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_arvioteksti2.Location = new System.Drawing.Point(419, 222);
		this.label_arvioteksti2.Name = "label_arvioteksti2";
		this.label_arvioteksti2.Size = new System.Drawing.Size(133, 46);
		this.label_arvioteksti2.TabIndex = 24;
		this.label_arvioteksti2.Text = "ArvioTeksti2";
		// 
		// boxi_arvioteksti2
		// 
		this.boxi_arvioteksti2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_arvioteksti2.Location = new System.Drawing.Point(6, 219);
		this.boxi_arvioteksti2.Multiline = true;
		this.boxi_arvioteksti2.Name = "boxi_arvioteksti2";
		this.boxi_arvioteksti2.ReadOnly = true;
		this.boxi_arvioteksti2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.boxi_arvioteksti2.Size = new System.Drawing.Size(407, 49);
		this.boxi_arvioteksti2.TabIndex = 500;
		this.boxi_arvioteksti2.TabStop = false;
		// 
		// label_arvioteksti1
		// 
		this.label_arvioteksti1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_arvioteksti1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_arvioteksti1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_arvioteksti1.Location = new System.Drawing.Point(419, 167);
		this.label_arvioteksti1.Name = "label_arvioteksti1";
		this.label_arvioteksti1.Size = new System.Drawing.Size(130, 46);
		this.label_arvioteksti1.TabIndex = 22;
		this.label_arvioteksti1.Text = "ArvioTeksti1";
		// 
		// boxi_arvioteksti1
		// 
		this.boxi_arvioteksti1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.boxi_arvioteksti1.Location = new System.Drawing.Point(6, 164);
		this.boxi_arvioteksti1.Multiline = true;
		this.boxi_arvioteksti1.Name = "boxi_arvioteksti1";
		this.boxi_arvioteksti1.ReadOnly = true;
		this.boxi_arvioteksti1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.boxi_arvioteksti1.Size = new System.Drawing.Size(407, 49);
		this.boxi_arvioteksti1.TabIndex = 500;
		this.boxi_arvioteksti1.TabStop = false;
		// 
		// tab_lausunnot
		// 
		this.tab_lausunnot.Controls.Add(this.group_lausunnot);
		this.tab_lausunnot.Location = new System.Drawing.Point(4, 22);
		this.tab_lausunnot.Name = "tab_lausunnot";
		this.tab_lausunnot.Padding = new System.Windows.Forms.Padding(3);
		this.tab_lausunnot.Size = new System.Drawing.Size(555, 385);
		this.tab_lausunnot.TabIndex = 3;
		this.tab_lausunnot.Text = "lausunnot";
		this.tab_lausunnot.UseVisualStyleBackColor = true;
		// 
		// group_lausunnot
		// 
		this.group_lausunnot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.group_lausunnot.BackColor = System.Drawing.Color.Lavender;
		this.group_lausunnot.Controls.Add(this.label_lausunto_valittu);
		this.group_lausunnot.Controls.Add(this.label_lausunto_tyontekija);
		this.group_lausunnot.Controls.Add(this.text_lausunto_tyontekija);
		this.group_lausunnot.Controls.Add(this.label_lausonto);
		this.group_lausunnot.Controls.Add(this.richTextBox1);
		this.group_lausunnot.Controls.Add(this.button_lausunto_uusi);
		this.group_lausunnot.Controls.Add(this.button_lausunto_avaa);
		this.group_lausunnot.Controls.Add(this.list_lausunnot);
		this.group_lausunnot.Location = new System.Drawing.Point(0, 0);
		this.group_lausunnot.Name = "group_lausunnot";
		this.group_lausunnot.Size = new System.Drawing.Size(552, 382);
		this.group_lausunnot.TabIndex = 0;
		this.group_lausunnot.TabStop = false;
		this.group_lausunnot.Text = "lausunnot";
		// 
		// label_lausunto_valittu
		// 
		this.label_lausunto_valittu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_lausunto_valittu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_lausunto_valittu.Location = new System.Drawing.Point(6, 117);
		this.label_lausunto_valittu.Name = "label_lausunto_valittu";
		this.label_lausunto_valittu.Size = new System.Drawing.Size(255, 23);
		this.label_lausunto_valittu.TabIndex = 7;
		this.label_lausunto_valittu.Text = "valitun tiedot";
		this.label_lausunto_valittu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label_lausunto_tyontekija
		// 
		this.label_lausunto_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_lausunto_tyontekija.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_lausunto_tyontekija.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_lausunto_tyontekija.Location = new System.Drawing.Point(285, 141);
		this.label_lausunto_tyontekija.Name = "label_lausunto_tyontekija";
		this.label_lausunto_tyontekija.Size = new System.Drawing.Size(261, 23);
		this.label_lausunto_tyontekija.TabIndex = 6;
		this.label_lausunto_tyontekija.Text = "tyontekija";
		this.label_lausunto_tyontekija.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// text_lausunto_tyontekija
		// 
		this.text_lausunto_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_lausunto_tyontekija.Location = new System.Drawing.Point(6, 143);
		this.text_lausunto_tyontekija.Name = "text_lausunto_tyontekija";
		this.text_lausunto_tyontekija.ReadOnly = true;
		this.text_lausunto_tyontekija.Size = new System.Drawing.Size(273, 20);
		this.text_lausunto_tyontekija.TabIndex = 5;
		// 
		// label_lausonto
		// 
		this.label_lausonto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_lausonto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_lausonto.Location = new System.Drawing.Point(6, 166);
		this.label_lausonto.Name = "label_lausonto";
		this.label_lausonto.Size = new System.Drawing.Size(255, 23);
		this.label_lausonto.TabIndex = 4;
		this.label_lausonto.Text = "lausunto";
		this.label_lausonto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// richTextBox1
		// 
		this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.richTextBox1.Location = new System.Drawing.Point(6, 192);
		this.richTextBox1.Name = "richTextBox1";
		this.richTextBox1.ReadOnly = true;
		this.richTextBox1.Size = new System.Drawing.Size(540, 184);
		this.richTextBox1.TabIndex = 3;
		this.richTextBox1.Text = "";
		// 
		// button_lausunto_uusi
		// 
		this.button_lausunto_uusi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_lausunto_uusi.BackColor = System.Drawing.Color.Lime;
		this.button_lausunto_uusi.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.helpProvider1.SetHelpKeyword(this.button_lausunto_uusi, "asiakaslomake.htm#asiakasLomake_uusiLausunto");
		this.helpProvider1.SetHelpNavigator(this.button_lausunto_uusi, System.Windows.Forms.HelpNavigator.Topic);
		this.button_lausunto_uusi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_lausunto_uusi.Location = new System.Drawing.Point(330, 56);
		this.button_lausunto_uusi.Name = "button_lausunto_uusi";
		this.helpProvider1.SetShowHelp(this.button_lausunto_uusi, true);
		this.button_lausunto_uusi.Size = new System.Drawing.Size(170, 30);
		this.button_lausunto_uusi.TabIndex = 2;
		this.button_lausunto_uusi.Text = "uusi lausunto";
		this.button_lausunto_uusi.UseVisualStyleBackColor = false;
		this.button_lausunto_uusi.Click += new System.EventHandler(this.Button_lausunto_uusiClick);
		// 
		// button_lausunto_avaa
		// 
		this.button_lausunto_avaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_lausunto_avaa.BackColor = System.Drawing.Color.RoyalBlue;
		this.button_lausunto_avaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.button_lausunto_avaa.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_lausunto_avaa.Location = new System.Drawing.Point(330, 20);
		this.button_lausunto_avaa.Name = "button_lausunto_avaa";
		this.button_lausunto_avaa.Size = new System.Drawing.Size(170, 30);
		this.button_lausunto_avaa.TabIndex = 1;
		this.button_lausunto_avaa.Text = "nayta lausunto";
		this.button_lausunto_avaa.UseVisualStyleBackColor = false;
		this.button_lausunto_avaa.Click += new System.EventHandler(this.Button_lausunto_avaaClick);
		// 
		// list_lausunnot
		// 
		this.list_lausunnot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.list_lausunnot.FormattingEnabled = true;
		this.helpProvider1.SetHelpKeyword(this.list_lausunnot, "asiakaslomake.htm#asiakasLomake_lausuntoLista");
		this.helpProvider1.SetHelpNavigator(this.list_lausunnot, System.Windows.Forms.HelpNavigator.Topic);
		this.list_lausunnot.Location = new System.Drawing.Point(6, 19);
		this.list_lausunnot.Name = "list_lausunnot";
		this.helpProvider1.SetShowHelp(this.list_lausunnot, true);
		this.list_lausunnot.Size = new System.Drawing.Size(273, 95);
		this.list_lausunnot.TabIndex = 0;
		this.list_lausunnot.SelectedIndexChanged += new System.EventHandler(this.List_lausunnotSelectedIndexChanged);
		// 
		// tab_lahetteet
		// 
		this.tab_lahetteet.Controls.Add(this.group_lahetteet);
		this.tab_lahetteet.Location = new System.Drawing.Point(4, 22);
		this.tab_lahetteet.Name = "tab_lahetteet";
		this.tab_lahetteet.Padding = new System.Windows.Forms.Padding(3);
		this.tab_lahetteet.Size = new System.Drawing.Size(555, 385);
		this.tab_lahetteet.TabIndex = 5;
		this.tab_lahetteet.Text = "lahetteet";
		this.tab_lahetteet.UseVisualStyleBackColor = true;
		// 
		// group_lahetteet
		// 
		this.group_lahetteet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.group_lahetteet.BackColor = System.Drawing.Color.Lavender;
		this.group_lahetteet.Controls.Add(this.label_toimenpiteet);
		this.group_lahetteet.Controls.Add(this.list_toimenpiteet);
		this.group_lahetteet.Controls.Add(this.list_diagnoosit);
		this.group_lahetteet.Controls.Add(this.label_diagnoosit);
		this.group_lahetteet.Controls.Add(this.label_laakari);
		this.group_lahetteet.Controls.Add(this.text_laakari);
		this.group_lahetteet.Controls.Add(this.label_lahete_valittu);
		this.group_lahetteet.Controls.Add(this.button_uusi_lahete);
		this.group_lahetteet.Controls.Add(this.button_nayta_lahete);
		this.group_lahetteet.Controls.Add(this.list_lahetteet);
		this.group_lahetteet.Location = new System.Drawing.Point(0, 0);
		this.group_lahetteet.Name = "group_lahetteet";
		this.group_lahetteet.Size = new System.Drawing.Size(552, 385);
		this.group_lahetteet.TabIndex = 0;
		this.group_lahetteet.TabStop = false;
		this.group_lahetteet.Text = "lahetteet";
		// 
		// label_toimenpiteet
		// 
		this.label_toimenpiteet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.label_toimenpiteet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_toimenpiteet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_toimenpiteet.Location = new System.Drawing.Point(6, 282);
		this.label_toimenpiteet.Name = "label_toimenpiteet";
		this.label_toimenpiteet.Size = new System.Drawing.Size(273, 23);
		this.label_toimenpiteet.TabIndex = 9;
		this.label_toimenpiteet.Text = "toimenpiteet";
		this.label_toimenpiteet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// list_toimenpiteet
		// 
		this.list_toimenpiteet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.list_toimenpiteet.FormattingEnabled = true;
		this.list_toimenpiteet.Location = new System.Drawing.Point(6, 308);
		this.list_toimenpiteet.Name = "list_toimenpiteet";
		this.list_toimenpiteet.Size = new System.Drawing.Size(540, 69);
		this.list_toimenpiteet.TabIndex = 8;
		// 
		// list_diagnoosit
		// 
		this.list_diagnoosit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.list_diagnoosit.FormattingEnabled = true;
		this.list_diagnoosit.Location = new System.Drawing.Point(6, 192);
		this.list_diagnoosit.Name = "list_diagnoosit";
		this.list_diagnoosit.Size = new System.Drawing.Size(540, 82);
		this.list_diagnoosit.TabIndex = 7;
		// 
		// label_diagnoosit
		// 
		this.label_diagnoosit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.label_diagnoosit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_diagnoosit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_diagnoosit.Location = new System.Drawing.Point(6, 166);
		this.label_diagnoosit.Name = "label_diagnoosit";
		this.label_diagnoosit.Size = new System.Drawing.Size(273, 23);
		this.label_diagnoosit.TabIndex = 6;
		this.label_diagnoosit.Text = "diagnoosit";
		this.label_diagnoosit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label_laakari
		// 
		this.label_laakari.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_laakari.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_laakari.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_laakari.Location = new System.Drawing.Point(285, 141);
		this.label_laakari.Name = "label_laakari";
		this.label_laakari.Size = new System.Drawing.Size(215, 23);
		this.label_laakari.TabIndex = 5;
		this.label_laakari.Text = "laakari";
		this.label_laakari.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// text_laakari
		// 
		this.text_laakari.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.text_laakari.Location = new System.Drawing.Point(6, 143);
		this.text_laakari.Name = "text_laakari";
		this.text_laakari.ReadOnly = true;
		this.text_laakari.Size = new System.Drawing.Size(273, 20);
		this.text_laakari.TabIndex = 4;
		// 
		// label_lahete_valittu
		// 
		this.label_lahete_valittu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.label_lahete_valittu.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.label_lahete_valittu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_lahete_valittu.Location = new System.Drawing.Point(6, 117);
		this.label_lahete_valittu.Name = "label_lahete_valittu";
		this.label_lahete_valittu.Size = new System.Drawing.Size(273, 23);
		this.label_lahete_valittu.TabIndex = 3;
		this.label_lahete_valittu.Text = "valitun tiedot";
		this.label_lahete_valittu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// button_uusi_lahete
		// 
		this.button_uusi_lahete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_uusi_lahete.BackColor = System.Drawing.Color.Lime;
		this.button_uusi_lahete.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.button_uusi_lahete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_uusi_lahete.Location = new System.Drawing.Point(330, 56);
		this.button_uusi_lahete.Name = "button_uusi_lahete";
		this.button_uusi_lahete.Size = new System.Drawing.Size(170, 30);
		this.button_uusi_lahete.TabIndex = 2;
		this.button_uusi_lahete.Text = "uusi lahete";
		this.button_uusi_lahete.UseVisualStyleBackColor = false;
		this.button_uusi_lahete.Click += new System.EventHandler(this.Button_uusi_laheteClick);
		// 
		// button_nayta_lahete
		// 
		this.button_nayta_lahete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.button_nayta_lahete.BackColor = System.Drawing.Color.RoyalBlue;
		this.button_nayta_lahete.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
		this.button_nayta_lahete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_nayta_lahete.Location = new System.Drawing.Point(330, 20);
		this.button_nayta_lahete.Name = "button_nayta_lahete";
		this.button_nayta_lahete.Size = new System.Drawing.Size(170, 30);
		this.button_nayta_lahete.TabIndex = 1;
		this.button_nayta_lahete.Text = "nayta lahete";
		this.button_nayta_lahete.UseVisualStyleBackColor = false;
		this.button_nayta_lahete.Click += new System.EventHandler(this.Button_nayta_laheteClick);
		// 
		// list_lahetteet
		// 
		this.list_lahetteet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.list_lahetteet.FormattingEnabled = true;
		this.list_lahetteet.Location = new System.Drawing.Point(6, 19);
		this.list_lahetteet.Name = "list_lahetteet";
		this.list_lahetteet.Size = new System.Drawing.Size(273, 95);
		this.list_lahetteet.TabIndex = 0;
		this.list_lahetteet.SelectedIndexChanged += new System.EventHandler(this.List_lahetteetSelectedIndexChanged);
		// 
		// tabLisatiedot
		// 
		this.tabLisatiedot.BackColor = System.Drawing.Color.Lavender;
		this.tabLisatiedot.Controls.Add(this.labelBeta);
		this.tabLisatiedot.Controls.Add(this.buttonLisatietoAlas);
		this.tabLisatiedot.Controls.Add(this.buttonLisatietoYlos);
		this.tabLisatiedot.Controls.Add(this.buttonPoistaKentta);
		this.tabLisatiedot.Controls.Add(this.buttonLisaaKentta);
		this.tabLisatiedot.Controls.Add(this.comboVakioKentat);
		this.tabLisatiedot.Controls.Add(this.textOmaKentta);
		this.tabLisatiedot.Controls.Add(this.radioOma);
		this.tabLisatiedot.Controls.Add(this.radioVakio);
		this.tabLisatiedot.Controls.Add(this.dataGridViewLisatiedot);
		this.tabLisatiedot.Location = new System.Drawing.Point(4, 22);
		this.tabLisatiedot.Name = "tabLisatiedot";
		this.tabLisatiedot.Padding = new System.Windows.Forms.Padding(3);
		this.tabLisatiedot.Size = new System.Drawing.Size(555, 385);
		this.tabLisatiedot.TabIndex = 6;
		this.tabLisatiedot.Text = "lisatiedot";
		// 
		// labelBeta
		// 
		this.labelBeta.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelBeta.Location = new System.Drawing.Point(6, 3);
		this.labelBeta.Name = "labelBeta";
		this.labelBeta.Size = new System.Drawing.Size(543, 23);
		this.labelBeta.TabIndex = 9;
		this.labelBeta.Text = "Beta";
		this.labelBeta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// buttonLisatietoAlas
		// 
		this.buttonLisatietoAlas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonLisatietoAlas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonLisatietoAlas.Location = new System.Drawing.Point(524, 356);
		this.buttonLisatietoAlas.Name = "buttonLisatietoAlas";
		this.buttonLisatietoAlas.Size = new System.Drawing.Size(25, 25);
		this.buttonLisatietoAlas.TabIndex = 8;
		this.buttonLisatietoAlas.Text = "↓";
		this.buttonLisatietoAlas.UseVisualStyleBackColor = true;
		this.buttonLisatietoAlas.Click += new System.EventHandler(this.ButtonLisatietoAlasClick);
		// 
		// buttonLisatietoYlos
		// 
		this.buttonLisatietoYlos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonLisatietoYlos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonLisatietoYlos.Location = new System.Drawing.Point(524, 332);
		this.buttonLisatietoYlos.Name = "buttonLisatietoYlos";
		this.buttonLisatietoYlos.Size = new System.Drawing.Size(25, 25);
		this.buttonLisatietoYlos.TabIndex = 7;
		this.buttonLisatietoYlos.Text = "↑";
		this.buttonLisatietoYlos.UseVisualStyleBackColor = true;
		this.buttonLisatietoYlos.Click += new System.EventHandler(this.ButtonLisatietoYlosClick);
		// 
		// buttonPoistaKentta
		// 
		this.buttonPoistaKentta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonPoistaKentta.Location = new System.Drawing.Point(426, 334);
		this.buttonPoistaKentta.Name = "buttonPoistaKentta";
		this.buttonPoistaKentta.Size = new System.Drawing.Size(92, 45);
		this.buttonPoistaKentta.TabIndex = 6;
		this.buttonPoistaKentta.Text = "poista";
		this.buttonPoistaKentta.UseVisualStyleBackColor = true;
		this.buttonPoistaKentta.Click += new System.EventHandler(this.ButtonPoistaKenttaClick);
		// 
		// buttonLisaaKentta
		// 
		this.buttonLisaaKentta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonLisaaKentta.Location = new System.Drawing.Point(287, 333);
		this.buttonLisaaKentta.Name = "buttonLisaaKentta";
		this.buttonLisaaKentta.Size = new System.Drawing.Size(133, 46);
		this.buttonLisaaKentta.TabIndex = 5;
		this.buttonLisaaKentta.Text = "lisaa";
		this.buttonLisaaKentta.UseVisualStyleBackColor = true;
		this.buttonLisaaKentta.Click += new System.EventHandler(this.ButtonLisaaKenttaClick);
		// 
		// comboVakioKentat
		// 
		this.comboVakioKentat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.comboVakioKentat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboVakioKentat.FormattingEnabled = true;
		this.comboVakioKentat.Location = new System.Drawing.Point(116, 334);
		this.comboVakioKentat.Name = "comboVakioKentat";
		this.comboVakioKentat.Size = new System.Drawing.Size(165, 21);
		this.comboVakioKentat.Sorted = true;
		this.comboVakioKentat.TabIndex = 4;
		// 
		// textOmaKentta
		// 
		this.textOmaKentta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.textOmaKentta.Location = new System.Drawing.Point(116, 360);
		this.textOmaKentta.Name = "textOmaKentta";
		this.textOmaKentta.Size = new System.Drawing.Size(165, 20);
		this.textOmaKentta.TabIndex = 3;
		// 
		// radioOma
		// 
		this.radioOma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.radioOma.Location = new System.Drawing.Point(6, 359);
		this.radioOma.Name = "radioOma";
		this.radioOma.Size = new System.Drawing.Size(104, 20);
		this.radioOma.TabIndex = 2;
		this.radioOma.Text = "oma";
		this.radioOma.UseVisualStyleBackColor = true;
		// 
		// radioVakio
		// 
		this.radioVakio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.radioVakio.Checked = true;
		this.radioVakio.Location = new System.Drawing.Point(6, 333);
		this.radioVakio.Name = "radioVakio";
		this.radioVakio.Size = new System.Drawing.Size(104, 20);
		this.radioVakio.TabIndex = 1;
		this.radioVakio.TabStop = true;
		this.radioVakio.Text = "vakio";
		this.radioVakio.UseVisualStyleBackColor = true;
		// 
		// dataGridViewLisatiedot
		// 
		this.dataGridViewLisatiedot.AllowUserToAddRows = false;
		this.dataGridViewLisatiedot.AllowUserToDeleteRows = false;
		this.dataGridViewLisatiedot.AllowUserToResizeRows = false;
		this.dataGridViewLisatiedot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.dataGridViewLisatiedot.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
		this.dataGridViewLisatiedot.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridViewLisatiedot.Location = new System.Drawing.Point(6, 29);
		this.dataGridViewLisatiedot.MultiSelect = false;
		this.dataGridViewLisatiedot.Name = "dataGridViewLisatiedot";
		this.dataGridViewLisatiedot.RowHeadersVisible = false;
		this.dataGridViewLisatiedot.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.dataGridViewLisatiedot.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
		this.dataGridViewLisatiedot.Size = new System.Drawing.Size(543, 298);
		this.dataGridViewLisatiedot.TabIndex = 0;
		this.dataGridViewLisatiedot.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewLisatiedotCellBeginEdit);
		// 
		// tab_tulostus
		// 
		this.tab_tulostus.Controls.Add(this.group_tulostus);
		this.tab_tulostus.Location = new System.Drawing.Point(4, 22);
		this.tab_tulostus.Name = "tab_tulostus";
		this.tab_tulostus.Padding = new System.Windows.Forms.Padding(3);
		this.tab_tulostus.Size = new System.Drawing.Size(555, 385);
		this.tab_tulostus.TabIndex = 4;
		this.tab_tulostus.Text = "tulostus";
		this.tab_tulostus.UseVisualStyleBackColor = true;
		// 
		// group_tulostus
		// 
		this.group_tulostus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.group_tulostus.BackColor = System.Drawing.Color.Lavender;
		this.group_tulostus.Controls.Add(this.picture_tulosta_peruslomake);
		this.group_tulostus.Controls.Add(this.button_tulosta_varaukset);
		this.group_tulostus.Controls.Add(this.label_viiva);
		this.group_tulostus.Controls.Add(this.date_tulostus_loppu);
		this.group_tulostus.Controls.Add(this.date_tulostus_alku);
		this.group_tulostus.Controls.Add(this.check_aikavali);
		this.group_tulostus.Controls.Add(this.check_tulosta_palvelu);
		this.group_tulostus.Controls.Add(this.check_kaynti_lisatiedot2);
		this.group_tulostus.Controls.Add(this.button_xlsm);
		this.group_tulostus.Controls.Add(this.check_kaynti_lisatiedot1);
		this.group_tulostus.Controls.Add(this.label_lausunto_tulostus);
		this.group_tulostus.Controls.Add(this.label_huomautus);
		this.group_tulostus.Controls.Add(this.check_tulosta_kaynnit);
		this.group_tulostus.Controls.Add(this.list_arviot2);
		this.group_tulostus.Controls.Add(this.check_tulosta_arvio);
		this.group_tulostus.Controls.Add(this.check_tulosta_lisatiedot);
		this.group_tulostus.Controls.Add(this.nappula_tulosta);
		this.group_tulostus.Location = new System.Drawing.Point(0, 0);
		this.group_tulostus.Name = "group_tulostus";
		this.group_tulostus.Size = new System.Drawing.Size(552, 382);
		this.group_tulostus.TabIndex = 0;
		this.group_tulostus.TabStop = false;
		this.group_tulostus.Text = "tulostus";
		// 
		// picture_tulosta_peruslomake
		// 
		this.picture_tulosta_peruslomake.Image = ((System.Drawing.Image)(resources.GetObject("picture_tulosta_peruslomake.Image")));
		this.picture_tulosta_peruslomake.Location = new System.Drawing.Point(473, 342);
		this.picture_tulosta_peruslomake.Name = "picture_tulosta_peruslomake";
		this.picture_tulosta_peruslomake.Size = new System.Drawing.Size(20, 20);
		this.picture_tulosta_peruslomake.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.picture_tulosta_peruslomake.TabIndex = 29;
		this.picture_tulosta_peruslomake.TabStop = false;
		this.picture_tulosta_peruslomake.Click += new System.EventHandler(this.Picture_tulosta_peruslomakeClick);
		// 
		// button_tulosta_varaukset
		// 
		this.button_tulosta_varaukset.BackColor = System.Drawing.Color.DeepSkyBlue;
		this.button_tulosta_varaukset.Location = new System.Drawing.Point(136, 341);
		this.button_tulosta_varaukset.Name = "button_tulosta_varaukset";
		this.button_tulosta_varaukset.Size = new System.Drawing.Size(211, 23);
		this.button_tulosta_varaukset.TabIndex = 28;
		this.button_tulosta_varaukset.Text = "tulosta varaukset";
		this.button_tulosta_varaukset.UseVisualStyleBackColor = false;
		this.button_tulosta_varaukset.Click += new System.EventHandler(this.Button_tulosta_varauksetClick);
		// 
		// label_viiva
		// 
		this.label_viiva.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_viiva.Location = new System.Drawing.Point(351, 72);
		this.label_viiva.Name = "label_viiva";
		this.label_viiva.Size = new System.Drawing.Size(16, 23);
		this.label_viiva.TabIndex = 27;
		this.label_viiva.Text = "-";
		this.label_viiva.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// date_tulostus_loppu
		// 
		this.date_tulostus_loppu.Location = new System.Drawing.Point(373, 73);
		this.date_tulostus_loppu.Name = "date_tulostus_loppu";
		this.date_tulostus_loppu.Size = new System.Drawing.Size(155, 20);
		this.date_tulostus_loppu.TabIndex = 26;
		// 
		// date_tulostus_alku
		// 
		this.date_tulostus_alku.Location = new System.Drawing.Point(190, 73);
		this.date_tulostus_alku.Name = "date_tulostus_alku";
		this.date_tulostus_alku.Size = new System.Drawing.Size(155, 20);
		this.date_tulostus_alku.TabIndex = 25;
		// 
		// check_aikavali
		// 
		this.check_aikavali.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_aikavali.Location = new System.Drawing.Point(40, 76);
		this.check_aikavali.Name = "check_aikavali";
		this.check_aikavali.Size = new System.Drawing.Size(144, 16);
		this.check_aikavali.TabIndex = 24;
		this.check_aikavali.Text = "aikavali";
		this.check_aikavali.UseVisualStyleBackColor = true;
		// 
		// check_tulosta_palvelu
		// 
		this.check_tulosta_palvelu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_tulosta_palvelu.Location = new System.Drawing.Point(40, 98);
		this.check_tulosta_palvelu.Name = "check_tulosta_palvelu";
		this.check_tulosta_palvelu.Size = new System.Drawing.Size(488, 16);
		this.check_tulosta_palvelu.TabIndex = 23;
		this.check_tulosta_palvelu.Text = "tulosta palvelut";
		this.check_tulosta_palvelu.UseVisualStyleBackColor = true;
		// 
		// check_kaynti_lisatiedot2
		// 
		this.check_kaynti_lisatiedot2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_kaynti_lisatiedot2.Location = new System.Drawing.Point(40, 142);
		this.check_kaynti_lisatiedot2.Name = "check_kaynti_lisatiedot2";
		this.check_kaynti_lisatiedot2.Size = new System.Drawing.Size(488, 16);
		this.check_kaynti_lisatiedot2.TabIndex = 22;
		this.check_kaynti_lisatiedot2.Text = "tulosta käynnin lisätiedot 2";
		this.check_kaynti_lisatiedot2.UseVisualStyleBackColor = true;
		// 
		// button_xlsm
		// 
		this.button_xlsm.BackColor = System.Drawing.Color.DeepSkyBlue;
		this.button_xlsm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.button_xlsm.Location = new System.Drawing.Point(353, 341);
		this.button_xlsm.Name = "button_xlsm";
		this.button_xlsm.Size = new System.Drawing.Size(114, 23);
		this.button_xlsm.TabIndex = 13;
		this.button_xlsm.Text = "Tallenna xlsm";
		this.button_xlsm.UseVisualStyleBackColor = false;
		this.button_xlsm.Visible = false;
		this.button_xlsm.Click += new System.EventHandler(this.Button_xlsmClick);
		// 
		// check_kaynti_lisatiedot1
		// 
		this.check_kaynti_lisatiedot1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_kaynti_lisatiedot1.Location = new System.Drawing.Point(40, 120);
		this.check_kaynti_lisatiedot1.Name = "check_kaynti_lisatiedot1";
		this.check_kaynti_lisatiedot1.Size = new System.Drawing.Size(488, 16);
		this.check_kaynti_lisatiedot1.TabIndex = 21;
		this.check_kaynti_lisatiedot1.Text = "tulosta käynnin lisätiedot 1";
		this.check_kaynti_lisatiedot1.UseVisualStyleBackColor = true;
		// 
		// label_lausunto_tulostus
		// 
		this.label_lausunto_tulostus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_lausunto_tulostus.Location = new System.Drawing.Point(16, 306);
		this.label_lausunto_tulostus.Name = "label_lausunto_tulostus";
		this.label_lausunto_tulostus.Size = new System.Drawing.Size(263, 32);
		this.label_lausunto_tulostus.TabIndex = 20;
		this.label_lausunto_tulostus.Text = "lausuntojen tulostus";
		// 
		// label_huomautus
		// 
		this.label_huomautus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_huomautus.Location = new System.Drawing.Point(16, 274);
		this.label_huomautus.Name = "label_huomautus";
		this.label_huomautus.Size = new System.Drawing.Size(263, 32);
		this.label_huomautus.TabIndex = 19;
		this.label_huomautus.Text = "jos arvio valittu, tulosta pelkät arvioon liittyvät käynnit";
		// 
		// check_tulosta_kaynnit
		// 
		this.check_tulosta_kaynnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_tulosta_kaynnit.Location = new System.Drawing.Point(16, 49);
		this.check_tulosta_kaynnit.Name = "check_tulosta_kaynnit";
		this.check_tulosta_kaynnit.Size = new System.Drawing.Size(263, 24);
		this.check_tulosta_kaynnit.TabIndex = 18;
		this.check_tulosta_kaynnit.Text = "tulosta kaynnit";
		this.check_tulosta_kaynnit.UseVisualStyleBackColor = true;
		// 
		// list_arviot2
		// 
		this.list_arviot2.FormattingEnabled = true;
		this.list_arviot2.Location = new System.Drawing.Point(16, 202);
		this.list_arviot2.Name = "list_arviot2";
		this.list_arviot2.Size = new System.Drawing.Size(263, 69);
		this.list_arviot2.TabIndex = 17;
		// 
		// check_tulosta_arvio
		// 
		this.check_tulosta_arvio.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_tulosta_arvio.Location = new System.Drawing.Point(16, 172);
		this.check_tulosta_arvio.Name = "check_tulosta_arvio";
		this.check_tulosta_arvio.Size = new System.Drawing.Size(263, 24);
		this.check_tulosta_arvio.TabIndex = 16;
		this.check_tulosta_arvio.Text = "tulosta arvio";
		this.check_tulosta_arvio.UseVisualStyleBackColor = true;
		// 
		// check_tulosta_lisatiedot
		// 
		this.check_tulosta_lisatiedot.Checked = true;
		this.check_tulosta_lisatiedot.CheckState = System.Windows.Forms.CheckState.Checked;
		this.check_tulosta_lisatiedot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.check_tulosta_lisatiedot.Location = new System.Drawing.Point(16, 19);
		this.check_tulosta_lisatiedot.Name = "check_tulosta_lisatiedot";
		this.check_tulosta_lisatiedot.Size = new System.Drawing.Size(263, 24);
		this.check_tulosta_lisatiedot.TabIndex = 15;
		this.check_tulosta_lisatiedot.Text = "tulosta lisatiedot";
		this.check_tulosta_lisatiedot.UseVisualStyleBackColor = true;
		// 
		// nappula_tulosta
		// 
		this.nappula_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
		this.nappula_tulosta.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.nappula_tulosta.Location = new System.Drawing.Point(16, 341);
		this.nappula_tulosta.Name = "nappula_tulosta";
		this.nappula_tulosta.Size = new System.Drawing.Size(114, 23);
		this.nappula_tulosta.TabIndex = 12;
		this.nappula_tulosta.Text = "Tulosta asiakaskortti";
		this.nappula_tulosta.UseVisualStyleBackColor = false;
		this.nappula_tulosta.Click += new System.EventHandler(this.nappula_tulosta_click);
		// 
		// radio_tyyppi_3
		// 
		this.radio_tyyppi_3.AutoSize = true;
		this.radio_tyyppi_3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.radio_tyyppi_3.Location = new System.Drawing.Point(198, 22);
		this.radio_tyyppi_3.Name = "radio_tyyppi_3";
		this.radio_tyyppi_3.Size = new System.Drawing.Size(52, 17);
		this.radio_tyyppi_3.TabIndex = 513;
		this.radio_tyyppi_3.TabStop = true;
		this.radio_tyyppi_3.Text = "eläin";
		this.radio_tyyppi_3.UseVisualStyleBackColor = true;
		this.radio_tyyppi_3.CheckedChanged += new System.EventHandler(this.Radio_TyyppiCheckedChanged);
		// 
		// radio_tyyppi_2
		// 
		this.radio_tyyppi_2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.helpProvider1.SetHelpKeyword(this.radio_tyyppi_2, "asiakaslomake.htm#asiakasLomake_henkTaiYritys");
		this.helpProvider1.SetHelpNavigator(this.radio_tyyppi_2, System.Windows.Forms.HelpNavigator.Topic);
		this.radio_tyyppi_2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.radio_tyyppi_2.Location = new System.Drawing.Point(110, 21);
		this.radio_tyyppi_2.Name = "radio_tyyppi_2";
		this.helpProvider1.SetShowHelp(this.radio_tyyppi_2, true);
		this.radio_tyyppi_2.Size = new System.Drawing.Size(81, 18);
		this.radio_tyyppi_2.TabIndex = 15;
		this.radio_tyyppi_2.Text = "yritys";
		this.radio_tyyppi_2.UseVisualStyleBackColor = true;
		this.radio_tyyppi_2.CheckedChanged += new System.EventHandler(this.Radio_TyyppiCheckedChanged);
		// 
		// radio_tyyppi_1
		// 
		this.radio_tyyppi_1.Checked = true;
		this.radio_tyyppi_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
		this.helpProvider1.SetHelpKeyword(this.radio_tyyppi_1, "asiakaslomake.htm#asiakasLomake_henkTaiYritys");
		this.helpProvider1.SetHelpNavigator(this.radio_tyyppi_1, System.Windows.Forms.HelpNavigator.Topic);
		this.radio_tyyppi_1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.radio_tyyppi_1.Location = new System.Drawing.Point(12, 21);
		this.radio_tyyppi_1.Name = "radio_tyyppi_1";
		this.helpProvider1.SetShowHelp(this.radio_tyyppi_1, true);
		this.radio_tyyppi_1.Size = new System.Drawing.Size(92, 18);
		this.radio_tyyppi_1.TabIndex = 14;
		this.radio_tyyppi_1.TabStop = true;
		this.radio_tyyppi_1.Text = "yksityis";
		this.radio_tyyppi_1.UseVisualStyleBackColor = true;
		this.radio_tyyppi_1.CheckedChanged += new System.EventHandler(this.Radio_TyyppiCheckedChanged);
		// 
		// nappula_tallenna
		// 
		this.nappula_tallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_tallenna.BackColor = System.Drawing.Color.Lime;
		this.nappula_tallenna.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_tallenna.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
		this.nappula_tallenna.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.nappula_tallenna.Location = new System.Drawing.Point(442, 455);
		this.nappula_tallenna.Name = "nappula_tallenna";
		this.nappula_tallenna.Size = new System.Drawing.Size(133, 31);
		this.nappula_tallenna.TabIndex = 21;
		this.nappula_tallenna.Text = "Tallenna";
		this.nappula_tallenna.UseVisualStyleBackColor = false;
		this.nappula_tallenna.Click += new System.EventHandler(this.Nappula_talletaClick);
		// 
		// nappula_peruuta
		// 
		this.nappula_peruuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_peruuta.BackColor = System.Drawing.Color.RoyalBlue;
		this.nappula_peruuta.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_peruuta.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
		this.nappula_peruuta.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.nappula_peruuta.Location = new System.Drawing.Point(303, 455);
		this.nappula_peruuta.Name = "nappula_peruuta";
		this.nappula_peruuta.Size = new System.Drawing.Size(133, 31);
		this.nappula_peruuta.TabIndex = 20;
		this.nappula_peruuta.Text = "Peruuta";
		this.nappula_peruuta.UseVisualStyleBackColor = false;
		this.nappula_peruuta.Click += new System.EventHandler(this.Nappula_peruutaClick);
		// 
		// nappula_poista
		// 
		this.nappula_poista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_poista.BackColor = System.Drawing.Color.Red;
		this.nappula_poista.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_poista.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
		this.nappula_poista.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.nappula_poista.Location = new System.Drawing.Point(164, 455);
		this.nappula_poista.Name = "nappula_poista";
		this.nappula_poista.Size = new System.Drawing.Size(133, 31);
		this.nappula_poista.TabIndex = 19;
		this.nappula_poista.Text = "Poista";
		this.nappula_poista.UseVisualStyleBackColor = false;
		this.nappula_poista.Click += new System.EventHandler(this.Nappula_poistaClick);
		// 
		// printDialog1
		// 
		this.printDialog1.AllowPrintToFile = false;
		this.printDialog1.UseEXDialog = true;
		// 
		// label_maksamattomia
		// 
		this.label_maksamattomia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.label_maksamattomia.Cursor = System.Windows.Forms.Cursors.Hand;
		this.label_maksamattomia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_maksamattomia.ForeColor = System.Drawing.Color.Red;
		this.label_maksamattomia.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.label_maksamattomia.Location = new System.Drawing.Point(12, 457);
		this.label_maksamattomia.Name = "label_maksamattomia";
		this.label_maksamattomia.Size = new System.Drawing.Size(146, 32);
		this.label_maksamattomia.TabIndex = 501;
		this.label_maksamattomia.Text = "__Asiakkaalla on maksamattomia laskuja.";
		this.label_maksamattomia.Visible = false;
		this.label_maksamattomia.Click += new System.EventHandler(this.Label_maksamattomiaClick);
		// 
		// label_poistettu
		// 
		this.label_poistettu.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_poistettu.Location = new System.Drawing.Point(279, 24);
		this.label_poistettu.Name = "label_poistettu";
		this.label_poistettu.Size = new System.Drawing.Size(120, 16);
		this.label_poistettu.TabIndex = 502;
		this.label_poistettu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// helpProvider1
		// 
		this.helpProvider1.HelpNamespace = "Asiakashallinta.chm";
		// 
		// picturePiilota
		// 
		this.picturePiilota.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.picturePiilota.Image = ((System.Drawing.Image)(resources.GetObject("picturePiilota.Image")));
		this.picturePiilota.Location = new System.Drawing.Point(559, 6);
		this.picturePiilota.Name = "picturePiilota";
		this.picturePiilota.Size = new System.Drawing.Size(16, 16);
		this.picturePiilota.TabIndex = 503;
		this.picturePiilota.TabStop = false;
		this.picturePiilota.Click += new System.EventHandler(this.PicturePiilotaClick);
		// 
		// backgroundWorker1
		// 
		this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1DoWork);
		this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1RunWorkerCompleted);
		// 
		// CustomerForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(587, 514);
		this.Controls.Add(this.radio_tyyppi_3);
		this.Controls.Add(this.picturePiilota);
		this.Controls.Add(this.label_poistettu);
		this.Controls.Add(this.label_maksamattomia);
		this.Controls.Add(this.nappula_poista);
		this.Controls.Add(this.nappula_peruuta);
		this.Controls.Add(this.nappula_tallenna);
		this.Controls.Add(this.tabControl1);
		this.Controls.Add(this.checkBox1);
		this.Controls.Add(this.label_otsikko);
		this.Controls.Add(this.statusStrip1);
		this.Controls.Add(this.radio_tyyppi_1);
		this.Controls.Add(this.radio_tyyppi_2);
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(603, 552);
		this.Name = "Asiakaslomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Asiakaslomake";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.suljettaEssa);
		this.Shown += new System.EventHandler(this.AsiakaslomakeShown);
		this.LocationChanged += new System.EventHandler(this.AsiakaslomakeLocationChanged);
		this.SizeChanged += new System.EventHandler(this.AsiakaslomakeSizeChanged);
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		this.tabControl1.ResumeLayout(false);
		this.asiakastiedot.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.tabRelaatiot.ResumeLayout(false);
		this.tabRelaatiot.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureNollaaOmistaja)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewRelaatiot)).EndInit();
		this.tabPage3.ResumeLayout(false);
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		this.hierojatiedot.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.tab_lausunnot.ResumeLayout(false);
		this.group_lausunnot.ResumeLayout(false);
		this.group_lausunnot.PerformLayout();
		this.tab_lahetteet.ResumeLayout(false);
		this.group_lahetteet.ResumeLayout(false);
		this.group_lahetteet.PerformLayout();
		this.tabLisatiedot.ResumeLayout(false);
		this.tabLisatiedot.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewLisatiedot)).EndInit();
		this.tab_tulostus.ResumeLayout(false);
		this.group_tulostus.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.picture_tulosta_peruslomake)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.picturePiilota)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}

#pragma warning restore 1591
