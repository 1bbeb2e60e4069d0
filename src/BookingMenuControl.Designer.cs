using System;
using System.Windows.Forms;

public partial class BookingMenuControl : UserControl
{
	/// <summary>
	/// Starts timer1 enabled, so Timer1Tick fires every 60 seconds from construction.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.Windows.Forms.DataGridViewCellStyle tekijatCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle tekijatRowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.Windows.Forms.DataGridViewCellStyle varauksetRowHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookingMenuControl));
		this.dataGridView_Tekijat = new System.Windows.Forms.DataGridView();
		this.tekijaValikko = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.merkitsePoissaolevaksiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.tulostaVarauksetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.label_asiakaspalvelija = new System.Windows.Forms.Label();
		this.dataGridView_Varaukset = new System.Windows.Forms.DataGridView();
		this.label_aika = new System.Windows.Forms.Label();
		this.nappula_paivita = new System.Windows.Forms.Button();
		this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
		this.label_paivamaara = new System.Windows.Forms.Label();
		this.Varausvalikko = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.Varausvalikko_varaa_valittuihin = new System.Windows.Forms.ToolStripMenuItem();
		this.lisatoiminnotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.varaaValitulleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.varaaValitullePikaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.valitseAsiakasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.Varausvalikko_varaa_tauko = new System.Windows.Forms.ToolStripMenuItem();
		this.varausvalikko_varaa_ruokatauko = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
		this.valikko_muokattava1 = new System.Windows.Forms.ToolStripMenuItem();
		this.valikko_muokattava2 = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.Varausvalikko_avaa = new System.Windows.Forms.ToolStripMenuItem();
		this.Varausvalikko_poista = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.Varausvalikko_leikkaa = new System.Windows.Forms.ToolStripMenuItem();
		this.Varausvalikko_liimaa = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.varausvalikko_eisaapunut = new System.Windows.Forms.ToolStripMenuItem();
		this.lisatiedotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.varausvalikko_vahvistaNettivaraus = new System.Windows.Forms.ToolStripMenuItem();
		this.vapaa1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.vapaa2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.vapaa3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
		this.toolStripTextBox_varauksen_lisatiedot = new System.Windows.Forms.ToolStripTextBox();
		this.toolStripMenuItem_tallenna_lisat = new System.Windows.Forms.ToolStripMenuItem();
		this.kommentitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.kommentitAika = new System.Windows.Forms.ToolStripMenuItem();
		this.kommentitTextAika = new System.Windows.Forms.ToolStripTextBox();
		this.kommentitTeksti = new System.Windows.Forms.ToolStripMenuItem();
		this.kommentitTekstiText = new System.Windows.Forms.ToolStripTextBox();
		this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
		this.kommentitLuo = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
		this.comboKommentit = new System.Windows.Forms.ToolStripComboBox();
		this.poistaKommenttiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
		this.luoKayntiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.laskutaVarausToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.merkitseMaksetuksiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
		this.asetaTyovuoroYksinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.tyovuorotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.asetaTyovuoroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.poistaTekijanListatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
		this.comboTyoryhmat = new System.Windows.Forms.ToolStripComboBox();
		this.asetaRyhmaVuoroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.poistaRyhmanListatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
		this.combo_vaihtoehto = new System.Windows.Forms.ToolStripComboBox();
		this.asetaVaihtoehtoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.kopioiVehtoTekijalleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.kopioiVehtoTekijalleEiNvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.asetaVehtoRyhmalleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.kopioiVehtoRyhmalleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.kopioiVehtoRyhmalleEiNvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.check_automaattivieritys = new System.Windows.Forms.CheckBox();
		this.nappula_vaihda_nykyhetkeen = new System.Windows.Forms.Button();
		this.nappula_eteen = new System.Windows.Forms.Button();
		this.nappula_taakse = new System.Windows.Forms.Button();
		this.timer1 = new System.Windows.Forms.Timer(this.components);
		this.pikaVarausValikko = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		this.pikaVaraus = new System.Windows.Forms.ToolStripTextBox();
		this.boxi_liitetaanko_korttiin = new System.Windows.Forms.ToolStripComboBox();
		this.varaaPikavarausToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.ennusteBoxi = new System.Windows.Forms.ToolStripComboBox();
		this.nappula_pikavaraus_vanha = new System.Windows.Forms.ToolStripMenuItem();
		this.pikavarausPalvelut = new System.Windows.Forms.ToolStripComboBox();
		this.label_paiva = new System.Windows.Forms.Label();
		this.label_eiauki = new System.Windows.Forms.Label();
		this.comboBox_Asiakaspalvelija = new System.Windows.Forms.ComboBox();
		this.button_tulosta = new System.Windows.Forms.Button();
		this.button_nakyma = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView_Tekijat)).BeginInit();
		this.tekijaValikko.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView_Varaukset)).BeginInit();
		this.Varausvalikko.SuspendLayout();
		this.pikaVarausValikko.SuspendLayout();
		this.SuspendLayout();
		// 
		// dataGridView_Tekijat
		// 
		this.dataGridView_Tekijat.AllowUserToAddRows = false;
		this.dataGridView_Tekijat.AllowUserToDeleteRows = false;
		this.dataGridView_Tekijat.AllowUserToResizeRows = false;
		this.dataGridView_Tekijat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.dataGridView_Tekijat.ColumnHeadersHeight = 21;
		this.dataGridView_Tekijat.ColumnHeadersVisible = false;
		this.dataGridView_Tekijat.ContextMenuStrip = this.tekijaValikko;
		tekijatCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		tekijatCellStyle.BackColor = System.Drawing.SystemColors.Window;
		tekijatCellStyle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
		tekijatCellStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
		tekijatCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
		tekijatCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		tekijatCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.dataGridView_Tekijat.DefaultCellStyle = tekijatCellStyle;
		this.dataGridView_Tekijat.Location = new System.Drawing.Point(83, 26);
		this.dataGridView_Tekijat.MultiSelect = false;
		this.dataGridView_Tekijat.Name = "dataGridView_Tekijat";
		this.dataGridView_Tekijat.ReadOnly = true;
		this.dataGridView_Tekijat.RowHeadersVisible = false;
		this.dataGridView_Tekijat.RowHeadersWidth = 80;
		tekijatRowsCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		tekijatRowsCellStyle.SelectionForeColor = System.Drawing.Color.Black;
		this.dataGridView_Tekijat.RowsDefaultCellStyle = tekijatRowsCellStyle;
		this.dataGridView_Tekijat.ScrollBars = System.Windows.Forms.ScrollBars.None;
		this.dataGridView_Tekijat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
		this.dataGridView_Tekijat.Size = new System.Drawing.Size(356, 26);
		this.dataGridView_Tekijat.TabIndex = 0;
		this.dataGridView_Tekijat.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_TekijatCellDoubleClick);
		this.dataGridView_Tekijat.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_TekijatCellMouseEnter);
		this.dataGridView_Tekijat.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGridView_TekijatColumnWidthChanged);
		this.dataGridView_Tekijat.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGridView_TekijatDataBindingComplete);
		this.dataGridView_Tekijat.MouseEnter += new System.EventHandler(this.DataGridView_TekijatMouseEnter);
		// 
		// tekijaValikko
		// 
		this.tekijaValikko.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.merkitsePoissaolevaksiToolStripMenuItem,
			this.tulostaVarauksetToolStripMenuItem});
		this.tekijaValikko.Name = "contextMenuStrip1";
		this.tekijaValikko.Size = new System.Drawing.Size(198, 48);
		this.tekijaValikko.Opening += new System.ComponentModel.CancelEventHandler(this.TekijaValikkoOpening);
		// 
		// merkitsePoissaolevaksiToolStripMenuItem
		// 
		this.merkitsePoissaolevaksiToolStripMenuItem.Name = "merkitsePoissaolevaksiToolStripMenuItem";
		this.merkitsePoissaolevaksiToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
		this.merkitsePoissaolevaksiToolStripMenuItem.Text = "Merkitse poissaolevaksi";
		this.merkitsePoissaolevaksiToolStripMenuItem.Click += new System.EventHandler(this.MerkitsePoissaolevaksiToolStripMenuItemClick);
		// 
		// tulostaVarauksetToolStripMenuItem
		// 
		this.tulostaVarauksetToolStripMenuItem.Name = "tulostaVarauksetToolStripMenuItem";
		this.tulostaVarauksetToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
		this.tulostaVarauksetToolStripMenuItem.Text = "TulostaVaraukset";
		this.tulostaVarauksetToolStripMenuItem.Click += new System.EventHandler(this.TulostaVarauksetToolStripMenuItemClick);
		// 
		// label_asiakaspalvelija
		// 
		this.label_asiakaspalvelija.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_asiakaspalvelija.Location = new System.Drawing.Point(13, 0);
		this.label_asiakaspalvelija.Name = "label_asiakaspalvelija";
		this.label_asiakaspalvelija.Size = new System.Drawing.Size(144, 23);
		this.label_asiakaspalvelija.TabIndex = 2;
		this.label_asiakaspalvelija.Text = "_Asiakaspalvelija";
		// 
		// dataGridView_Varaukset
		// 
		this.dataGridView_Varaukset.AllowUserToAddRows = false;
		this.dataGridView_Varaukset.AllowUserToDeleteRows = false;
		this.dataGridView_Varaukset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.dataGridView_Varaukset.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridView_Varaukset.ColumnHeadersVisible = false;
		this.dataGridView_Varaukset.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
		// Mono starts editing a clicked current cell even so; an edit would put text in a booking cell.
		this.dataGridView_Varaukset.ReadOnly = true;
		this.dataGridView_Varaukset.Location = new System.Drawing.Point(13, 58);
		this.dataGridView_Varaukset.Name = "dataGridView_Varaukset";
		varauksetRowHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		varauksetRowHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
		varauksetRowHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		varauksetRowHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
		varauksetRowHeadersCellStyle.NullValue = "r";
		varauksetRowHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		varauksetRowHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		varauksetRowHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
		this.dataGridView_Varaukset.RowHeadersDefaultCellStyle = varauksetRowHeadersCellStyle;
		this.dataGridView_Varaukset.RowHeadersWidth = 80;
		this.dataGridView_Varaukset.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		this.dataGridView_Varaukset.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
		this.dataGridView_Varaukset.ShowCellToolTips = false;
		this.dataGridView_Varaukset.Size = new System.Drawing.Size(426, 367);
		this.dataGridView_Varaukset.TabIndex = 3;
		this.dataGridView_Varaukset.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_VarauksetCellClick);
		this.dataGridView_Varaukset.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_VarauksetCellDoubleClick);
		this.dataGridView_Varaukset.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_VarauksetCellMouseEnter);
		this.dataGridView_Varaukset.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.DataGridView_VarauksetColumnWidthChanged);
		this.dataGridView_Varaukset.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGridView_VarauksetDataBindingComplete);
		this.dataGridView_Varaukset.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.DataGridView_VarauksetRowHeightChanged);
		this.dataGridView_Varaukset.Scroll += new System.Windows.Forms.ScrollEventHandler(this.varauksetGridScroll);
		this.dataGridView_Varaukset.SelectionChanged += new System.EventHandler(this.DataGridView_VarauksetSelectionChanged);
		this.dataGridView_Varaukset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nayta_pikavaraus_valikko);
		// 
		// label_aika
		// 
		this.label_aika.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_aika.Location = new System.Drawing.Point(163, 0);
		this.label_aika.Name = "label_aika";
		this.label_aika.Size = new System.Drawing.Size(144, 23);
		this.label_aika.TabIndex = 4;
		this.label_aika.Text = "_Aika";
		// 
		// nappula_paivita
		// 
		this.nappula_paivita.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_paivita.BackColor = System.Drawing.Color.RoyalBlue;
		this.nappula_paivita.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_paivita.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
		this.nappula_paivita.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.nappula_paivita.Location = new System.Drawing.Point(457, 394);
		this.nappula_paivita.Name = "nappula_paivita";
		this.nappula_paivita.Size = new System.Drawing.Size(134, 31);
		this.nappula_paivita.TabIndex = 52;
		this.nappula_paivita.Text = "_Päivitä";
		this.toolTip1.SetToolTip(this.nappula_paivita, "Päivitä varaukset");
		this.nappula_paivita.UseVisualStyleBackColor = false;
		this.nappula_paivita.Click += new System.EventHandler(this.Nappula_paivitaClick);
		// 
		// dateTimePicker1
		// 
		this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.dateTimePicker1.Location = new System.Drawing.Point(457, 310);
		this.dateTimePicker1.Name = "dateTimePicker1";
		this.dateTimePicker1.Size = new System.Drawing.Size(134, 20);
		this.dateTimePicker1.TabIndex = 53;
		this.toolTip1.SetToolTip(this.dateTimePicker1, "Valitse tarkasteltava päivä");
		this.dateTimePicker1.ValueChanged += new System.EventHandler(this.DateTimePicker1ValueChanged);
		// 
		// label_paivamaara
		// 
		this.label_paivamaara.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.label_paivamaara.Location = new System.Drawing.Point(457, 293);
		this.label_paivamaara.Name = "label_paivamaara";
		this.label_paivamaara.Size = new System.Drawing.Size(100, 14);
		this.label_paivamaara.TabIndex = 54;
		this.label_paivamaara.Text = "_Selattava päivä";
		// 
		// Varausvalikko
		// 
		this.Varausvalikko.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Varausvalikko_varaa_valittuihin,
			this.lisatoiminnotToolStripMenuItem,
			this.Varausvalikko_varaa_tauko,
			this.varausvalikko_varaa_ruokatauko,
			this.toolStripSeparator6,
			this.valikko_muokattava1,
			this.valikko_muokattava2,
			this.toolStripSeparator1,
			this.Varausvalikko_avaa,
			this.Varausvalikko_poista,
			this.toolStripSeparator2,
			this.Varausvalikko_leikkaa,
			this.Varausvalikko_liimaa,
			this.toolStripSeparator3,
			this.varausvalikko_eisaapunut,
			this.lisatiedotToolStripMenuItem,
			this.kommentitToolStripMenuItem,
			this.toolStripSeparator7,
			this.luoKayntiToolStripMenuItem,
			this.laskutaVarausToolStripMenuItem,
			this.merkitseMaksetuksiToolStripMenuItem,
			this.toolStripSeparator8,
			this.asetaTyovuoroYksinkToolStripMenuItem,
			this.tyovuorotToolStripMenuItem});
		this.Varausvalikko.Name = "contextMenuStrip1";
		this.Varausvalikko.Size = new System.Drawing.Size(199, 474);
		this.Varausvalikko.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.VarausvalikkoClosing);
		this.Varausvalikko.Opening += new System.ComponentModel.CancelEventHandler(this.VarausvalikkoOpening);
		// 
		// Varausvalikko_varaa_valittuihin
		// 
		this.Varausvalikko_varaa_valittuihin.Enabled = false;
		this.Varausvalikko_varaa_valittuihin.Name = "Varausvalikko_varaa_valittuihin";
		this.Varausvalikko_varaa_valittuihin.Size = new System.Drawing.Size(198, 22);
		this.Varausvalikko_varaa_valittuihin.Text = "Varaa aika";
		this.Varausvalikko_varaa_valittuihin.Click += new System.EventHandler(this.Varausvalikko_varaa_valittuihinClick);
		// 
		// lisatoiminnotToolStripMenuItem
		// 
		this.lisatoiminnotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.varaaValitulleToolStripMenuItem,
			this.varaaValitullePikaToolStripMenuItem,
			this.valitseAsiakasToolStripMenuItem});
		this.lisatoiminnotToolStripMenuItem.Name = "lisatoiminnotToolStripMenuItem";
		this.lisatoiminnotToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.lisatoiminnotToolStripMenuItem.Text = "Lisatoiminnot";
		// 
		// varaaValitulleToolStripMenuItem
		// 
		this.varaaValitulleToolStripMenuItem.Name = "varaaValitulleToolStripMenuItem";
		this.varaaValitulleToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
		this.varaaValitulleToolStripMenuItem.Text = "Varaa valitulle asiakkaalle";
		this.varaaValitulleToolStripMenuItem.Click += new System.EventHandler(this.VaraaValitulleToolStripMenuItemClick);
		// 
		// varaaValitullePikaToolStripMenuItem
		// 
		this.varaaValitullePikaToolStripMenuItem.Name = "varaaValitullePikaToolStripMenuItem";
		this.varaaValitullePikaToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
		this.varaaValitullePikaToolStripMenuItem.Text = "varaaValitullePika";
		this.varaaValitullePikaToolStripMenuItem.Click += new System.EventHandler(this.VaraaValitullePikaToolStripMenuItemClick);
		// 
		// valitseAsiakasToolStripMenuItem
		// 
		this.valitseAsiakasToolStripMenuItem.Name = "valitseAsiakasToolStripMenuItem";
		this.valitseAsiakasToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
		this.valitseAsiakasToolStripMenuItem.Text = "valitseAsiakas";
		this.valitseAsiakasToolStripMenuItem.Click += new System.EventHandler(this.ValitseAsiakasToolStripMenuItemClick);
		// 
		// Varausvalikko_varaa_tauko
		// 
		this.Varausvalikko_varaa_tauko.Enabled = false;
		this.Varausvalikko_varaa_tauko.Name = "Varausvalikko_varaa_tauko";
		this.Varausvalikko_varaa_tauko.Size = new System.Drawing.Size(198, 22);
		this.Varausvalikko_varaa_tauko.Text = "Varaa tauko";
		this.Varausvalikko_varaa_tauko.Click += new System.EventHandler(this.Varausvalikko_varaa_taukoClick);
		// 
		// varausvalikko_varaa_ruokatauko
		// 
		this.varausvalikko_varaa_ruokatauko.Enabled = false;
		this.varausvalikko_varaa_ruokatauko.Name = "varausvalikko_varaa_ruokatauko";
		this.varausvalikko_varaa_ruokatauko.Size = new System.Drawing.Size(198, 22);
		this.varausvalikko_varaa_ruokatauko.Text = "Varaa ruokatauko";
		this.varausvalikko_varaa_ruokatauko.Click += new System.EventHandler(this.Varausvalikko_varaa_ruokataukoClick);
		// 
		// toolStripSeparator6
		// 
		this.toolStripSeparator6.Name = "toolStripSeparator6";
		this.toolStripSeparator6.Size = new System.Drawing.Size(195, 6);
		// 
		// valikko_muokattava1
		// 
		this.valikko_muokattava1.BackColor = System.Drawing.SystemColors.Control;
		this.valikko_muokattava1.Enabled = false;
		this.valikko_muokattava1.Name = "valikko_muokattava1";
		this.valikko_muokattava1.Size = new System.Drawing.Size(198, 22);
		this.valikko_muokattava1.Text = "Muokattava1";
		this.valikko_muokattava1.Click += new System.EventHandler(this.Valikko_muokattava1Click);
		// 
		// valikko_muokattava2
		// 
		this.valikko_muokattava2.Enabled = false;
		this.valikko_muokattava2.Name = "valikko_muokattava2";
		this.valikko_muokattava2.Size = new System.Drawing.Size(198, 22);
		this.valikko_muokattava2.Text = "Muokattava2";
		this.valikko_muokattava2.Click += new System.EventHandler(this.Valikko_muokattava2Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.BackColor = System.Drawing.SystemColors.Desktop;
		this.toolStripSeparator1.ForeColor = System.Drawing.Color.Lime;
		this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
		// 
		// Varausvalikko_avaa
		// 
		this.Varausvalikko_avaa.Enabled = false;
		this.Varausvalikko_avaa.Name = "Varausvalikko_avaa";
		this.Varausvalikko_avaa.Size = new System.Drawing.Size(198, 22);
		this.Varausvalikko_avaa.Text = "Avaa varaus";
		this.Varausvalikko_avaa.Click += new System.EventHandler(this.Varausvalikko_avaaClick);
		// 
		// Varausvalikko_poista
		// 
		this.Varausvalikko_poista.Enabled = false;
		this.Varausvalikko_poista.Name = "Varausvalikko_poista";
		this.Varausvalikko_poista.Size = new System.Drawing.Size(198, 22);
		this.Varausvalikko_poista.Text = "Poista varaus";
		this.Varausvalikko_poista.Click += new System.EventHandler(this.Varausvalikko_poistaClick);
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.BackColor = System.Drawing.SystemColors.Desktop;
		this.toolStripSeparator2.ForeColor = System.Drawing.Color.Lime;
		this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(195, 6);
		// 
		// Varausvalikko_leikkaa
		// 
		this.Varausvalikko_leikkaa.Enabled = false;
		this.Varausvalikko_leikkaa.Name = "Varausvalikko_leikkaa";
		this.Varausvalikko_leikkaa.Size = new System.Drawing.Size(198, 22);
		this.Varausvalikko_leikkaa.Text = "Leikkaa";
		this.Varausvalikko_leikkaa.Click += new System.EventHandler(this.Varausvalikko_leikkaaClick);
		// 
		// Varausvalikko_liimaa
		// 
		this.Varausvalikko_liimaa.Enabled = false;
		this.Varausvalikko_liimaa.Name = "Varausvalikko_liimaa";
		this.Varausvalikko_liimaa.Size = new System.Drawing.Size(198, 22);
		this.Varausvalikko_liimaa.Text = "Liimaa";
		this.Varausvalikko_liimaa.Click += new System.EventHandler(this.Varausvalikko_liimaaClick);
		// 
		// toolStripSeparator3
		// 
		this.toolStripSeparator3.BackColor = System.Drawing.SystemColors.Desktop;
		this.toolStripSeparator3.ForeColor = System.Drawing.Color.Lime;
		this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(195, 6);
		// 
		// varausvalikko_eisaapunut
		// 
		this.varausvalikko_eisaapunut.Enabled = false;
		this.varausvalikko_eisaapunut.Name = "varausvalikko_eisaapunut";
		this.varausvalikko_eisaapunut.Size = new System.Drawing.Size(198, 22);
		this.varausvalikko_eisaapunut.Text = "Merkitse ei saapuneeksi";
		this.varausvalikko_eisaapunut.Click += new System.EventHandler(this.MerkitseEiSaapuneeksiToolStripMenuItemClick);
		// 
		// lisatiedotToolStripMenuItem
		// 
		this.lisatiedotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.varausvalikko_vahvistaNettivaraus,
			this.vapaa1ToolStripMenuItem,
			this.vapaa2ToolStripMenuItem,
			this.vapaa3ToolStripMenuItem,
			this.toolStripSeparator11,
			this.toolStripTextBox_varauksen_lisatiedot,
			this.toolStripMenuItem_tallenna_lisat});
		this.lisatiedotToolStripMenuItem.Name = "lisatiedotToolStripMenuItem";
		this.lisatiedotToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.lisatiedotToolStripMenuItem.Text = "lisatiedot";
		// 
		// varausvalikko_vahvistaNettivaraus
		// 
		this.varausvalikko_vahvistaNettivaraus.Enabled = false;
		this.varausvalikko_vahvistaNettivaraus.Name = "varausvalikko_vahvistaNettivaraus";
		this.varausvalikko_vahvistaNettivaraus.Size = new System.Drawing.Size(260, 22);
		this.varausvalikko_vahvistaNettivaraus.Text = "Vahvista nettivaraus";
		this.varausvalikko_vahvistaNettivaraus.Click += new System.EventHandler(this.Varausvalikko_vahvistaNettivarausClick);
		// 
		// vapaa1ToolStripMenuItem
		// 
		this.vapaa1ToolStripMenuItem.Enabled = false;
		this.vapaa1ToolStripMenuItem.Name = "vapaa1ToolStripMenuItem";
		this.vapaa1ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
		this.vapaa1ToolStripMenuItem.Click += new System.EventHandler(this.Vapaa1ToolStripMenuItemClick);
		// 
		// vapaa2ToolStripMenuItem
		// 
		this.vapaa2ToolStripMenuItem.Enabled = false;
		this.vapaa2ToolStripMenuItem.Name = "vapaa2ToolStripMenuItem";
		this.vapaa2ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
		this.vapaa2ToolStripMenuItem.Click += new System.EventHandler(this.Vapaa2ToolStripMenuItemClick);
		// 
		// vapaa3ToolStripMenuItem
		// 
		this.vapaa3ToolStripMenuItem.Enabled = false;
		this.vapaa3ToolStripMenuItem.Name = "vapaa3ToolStripMenuItem";
		this.vapaa3ToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
		this.vapaa3ToolStripMenuItem.Click += new System.EventHandler(this.Vapaa3ToolStripMenuItemClick);
		// 
		// toolStripSeparator11
		// 
		this.toolStripSeparator11.Name = "toolStripSeparator11";
		this.toolStripSeparator11.Size = new System.Drawing.Size(257, 6);
		// 
		// toolStripTextBox_varauksen_lisatiedot
		// 
		this.toolStripTextBox_varauksen_lisatiedot.BackColor = System.Drawing.Color.White;
		this.toolStripTextBox_varauksen_lisatiedot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.toolStripTextBox_varauksen_lisatiedot.Name = "toolStripTextBox_varauksen_lisatiedot";
		this.toolStripTextBox_varauksen_lisatiedot.Size = new System.Drawing.Size(200, 23);
		this.toolStripTextBox_varauksen_lisatiedot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ToolStripTextBox_varauksen_lisatiedotKeyPress);
		// 
		// toolStripMenuItem_tallenna_lisat
		// 
		this.toolStripMenuItem_tallenna_lisat.BackColor = System.Drawing.Color.Gainsboro;
		this.toolStripMenuItem_tallenna_lisat.Name = "toolStripMenuItem_tallenna_lisat";
		this.toolStripMenuItem_tallenna_lisat.Size = new System.Drawing.Size(260, 22);
		this.toolStripMenuItem_tallenna_lisat.Text = "tallenna lisatiedot";
		this.toolStripMenuItem_tallenna_lisat.Click += new System.EventHandler(this.ToolStripMenuItem_tallenna_lisatClick);
		// 
		// kommentitToolStripMenuItem
		// 
		this.kommentitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.kommentitAika,
			this.kommentitTextAika,
			this.kommentitTeksti,
			this.kommentitTekstiText,
			this.toolStripSeparator12,
			this.kommentitLuo,
			this.toolStripSeparator13,
			this.comboKommentit,
			this.poistaKommenttiToolStripMenuItem});
		this.kommentitToolStripMenuItem.Name = "kommentitToolStripMenuItem";
		this.kommentitToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.kommentitToolStripMenuItem.Text = "kommentit";
		// 
		// kommentitAika
		// 
		this.kommentitAika.Enabled = false;
		this.kommentitAika.Name = "kommentitAika";
		this.kommentitAika.Size = new System.Drawing.Size(260, 22);
		this.kommentitAika.Text = "aika";
		// 
		// kommentitTextAika
		// 
		this.kommentitTextAika.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.kommentitTextAika.Name = "kommentitTextAika";
		this.kommentitTextAika.Size = new System.Drawing.Size(200, 23);
		// 
		// kommentitTeksti
		// 
		this.kommentitTeksti.Enabled = false;
		this.kommentitTeksti.Name = "kommentitTeksti";
		this.kommentitTeksti.Size = new System.Drawing.Size(260, 22);
		this.kommentitTeksti.Text = "teksti";
		// 
		// kommentitTekstiText
		// 
		this.kommentitTekstiText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.kommentitTekstiText.Name = "kommentitTekstiText";
		this.kommentitTekstiText.Size = new System.Drawing.Size(200, 23);
		// 
		// toolStripSeparator12
		// 
		this.toolStripSeparator12.Name = "toolStripSeparator12";
		this.toolStripSeparator12.Size = new System.Drawing.Size(257, 6);
		// 
		// kommentitLuo
		// 
		this.kommentitLuo.Name = "kommentitLuo";
		this.kommentitLuo.Size = new System.Drawing.Size(260, 22);
		this.kommentitLuo.Text = "luo kommentti";
		this.kommentitLuo.Click += new System.EventHandler(this.KommentitLuoClick);
		// 
		// toolStripSeparator13
		// 
		this.toolStripSeparator13.Name = "toolStripSeparator13";
		this.toolStripSeparator13.Size = new System.Drawing.Size(257, 6);
		// 
		// comboKommentit
		// 
		this.comboKommentit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboKommentit.Name = "comboKommentit";
		this.comboKommentit.Size = new System.Drawing.Size(200, 23);
		// 
		// poistaKommenttiToolStripMenuItem
		// 
		this.poistaKommenttiToolStripMenuItem.Name = "poistaKommenttiToolStripMenuItem";
		this.poistaKommenttiToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
		this.poistaKommenttiToolStripMenuItem.Text = "poistaKommentti";
		this.poistaKommenttiToolStripMenuItem.Click += new System.EventHandler(this.PoistaKommenttiToolStripMenuItemClick);
		// 
		// toolStripSeparator7
		// 
		this.toolStripSeparator7.BackColor = System.Drawing.SystemColors.Desktop;
		this.toolStripSeparator7.ForeColor = System.Drawing.Color.Lime;
		this.toolStripSeparator7.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
		this.toolStripSeparator7.Name = "toolStripSeparator7";
		this.toolStripSeparator7.Size = new System.Drawing.Size(195, 6);
		// 
		// luoKayntiToolStripMenuItem
		// 
		this.luoKayntiToolStripMenuItem.Enabled = false;
		this.luoKayntiToolStripMenuItem.Name = "luoKayntiToolStripMenuItem";
		this.luoKayntiToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.luoKayntiToolStripMenuItem.Text = "Luo käynti";
		this.luoKayntiToolStripMenuItem.Click += new System.EventHandler(this.LuoKayntiToolStripMenuItemClick);
		// 
		// laskutaVarausToolStripMenuItem
		// 
		this.laskutaVarausToolStripMenuItem.Enabled = false;
		this.laskutaVarausToolStripMenuItem.Name = "laskutaVarausToolStripMenuItem";
		this.laskutaVarausToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.laskutaVarausToolStripMenuItem.Text = "Laskuta varaus";
		this.laskutaVarausToolStripMenuItem.Click += new System.EventHandler(this.LaskutaVarausToolStripMenuItemClick);
		// 
		// merkitseMaksetuksiToolStripMenuItem
		// 
		this.merkitseMaksetuksiToolStripMenuItem.Enabled = false;
		this.merkitseMaksetuksiToolStripMenuItem.Name = "merkitseMaksetuksiToolStripMenuItem";
		this.merkitseMaksetuksiToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.merkitseMaksetuksiToolStripMenuItem.Text = "Merkitse maksetuksi";
		this.merkitseMaksetuksiToolStripMenuItem.Click += new System.EventHandler(this.MerkitseMaksetuksiToolStripMenuItemClick);
		// 
		// toolStripSeparator8
		// 
		this.toolStripSeparator8.Name = "toolStripSeparator8";
		this.toolStripSeparator8.Size = new System.Drawing.Size(195, 6);
		// 
		// asetaTyovuoroYksinkToolStripMenuItem
		// 
		this.asetaTyovuoroYksinkToolStripMenuItem.Name = "asetaTyovuoroYksinkToolStripMenuItem";
		this.asetaTyovuoroYksinkToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.asetaTyovuoroYksinkToolStripMenuItem.Text = "Aseta Tyovuoro Yksink";
		this.asetaTyovuoroYksinkToolStripMenuItem.Click += new System.EventHandler(this.AsetaTyovuoroYksinkToolStripMenuItemClick);
		// 
		// tyovuorotToolStripMenuItem
		// 
		this.tyovuorotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.asetaTyovuoroToolStripMenuItem,
			this.poistaTekijanListatToolStripMenuItem,
			this.toolStripSeparator10,
			this.comboTyoryhmat,
			this.asetaRyhmaVuoroToolStripMenuItem,
			this.poistaRyhmanListatToolStripMenuItem,
			this.toolStripSeparator9,
			this.combo_vaihtoehto,
			this.asetaVaihtoehtoToolStripMenuItem,
			this.kopioiVehtoTekijalleToolStripMenuItem,
			this.asetaVehtoRyhmalleToolStripMenuItem,
			this.kopioiVehtoRyhmalleToolStripMenuItem});
		this.tyovuorotToolStripMenuItem.Name = "tyovuorotToolStripMenuItem";
		this.tyovuorotToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
		this.tyovuorotToolStripMenuItem.Text = "Työvuorot";
		// 
		// asetaTyovuoroToolStripMenuItem
		// 
		this.asetaTyovuoroToolStripMenuItem.Name = "asetaTyovuoroToolStripMenuItem";
		this.asetaTyovuoroToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.asetaTyovuoroToolStripMenuItem.Text = "Tekijä töissä valittuna aikana";
		this.asetaTyovuoroToolStripMenuItem.Click += new System.EventHandler(this.AsetaTyovuoroToolStripMenuItemClick);
		// 
		// poistaTekijanListatToolStripMenuItem
		// 
		this.poistaTekijanListatToolStripMenuItem.Name = "poistaTekijanListatToolStripMenuItem";
		this.poistaTekijanListatToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.poistaTekijanListatToolStripMenuItem.Text = "poistaTekijanListat";
		this.poistaTekijanListatToolStripMenuItem.Click += new System.EventHandler(this.PoistaTekijanListatToolStripMenuItemClick);
		// 
		// toolStripSeparator10
		// 
		this.toolStripSeparator10.Name = "toolStripSeparator10";
		this.toolStripSeparator10.Size = new System.Drawing.Size(277, 6);
		// 
		// comboTyoryhmat
		// 
		this.comboTyoryhmat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboTyoryhmat.Name = "comboTyoryhmat";
		this.comboTyoryhmat.Size = new System.Drawing.Size(220, 23);
		// 
		// asetaRyhmaVuoroToolStripMenuItem
		// 
		this.asetaRyhmaVuoroToolStripMenuItem.Name = "asetaRyhmaVuoroToolStripMenuItem";
		this.asetaRyhmaVuoroToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.asetaRyhmaVuoroToolStripMenuItem.Text = "Ryhmä töissä valittuna aikana";
		this.asetaRyhmaVuoroToolStripMenuItem.Click += new System.EventHandler(this.AsetaRyhmaVuoroToolStripMenuItemClick);
		// 
		// poistaRyhmanListatToolStripMenuItem
		// 
		this.poistaRyhmanListatToolStripMenuItem.Name = "poistaRyhmanListatToolStripMenuItem";
		this.poistaRyhmanListatToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.poistaRyhmanListatToolStripMenuItem.Text = "poistaRyhmanListat";
		this.poistaRyhmanListatToolStripMenuItem.Click += new System.EventHandler(this.PoistaRyhmanListatToolStripMenuItemClick);
		// 
		// toolStripSeparator9
		// 
		this.toolStripSeparator9.Name = "toolStripSeparator9";
		this.toolStripSeparator9.Size = new System.Drawing.Size(277, 6);
		// 
		// combo_vaihtoehto
		// 
		this.combo_vaihtoehto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_vaihtoehto.IntegralHeight = false;
		this.combo_vaihtoehto.MaxDropDownItems = 10;
		this.combo_vaihtoehto.Name = "combo_vaihtoehto";
		this.combo_vaihtoehto.Size = new System.Drawing.Size(220, 23);
		// 
		// asetaVaihtoehtoToolStripMenuItem
		// 
		this.asetaVaihtoehtoToolStripMenuItem.Name = "asetaVaihtoehtoToolStripMenuItem";
		this.asetaVaihtoehtoToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.asetaVaihtoehtoToolStripMenuItem.Text = "aseta vaihtoehto";
		this.asetaVaihtoehtoToolStripMenuItem.Click += new System.EventHandler(this.AsetaVaihtoehtoToolStripMenuItemClick);
		// 
		// kopioiVehtoTekijalleToolStripMenuItem
		// 
		this.kopioiVehtoTekijalleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.kopioiVehtoTekijalleEiNvToolStripMenuItem});
		this.kopioiVehtoTekijalleToolStripMenuItem.Name = "kopioiVehtoTekijalleToolStripMenuItem";
		this.kopioiVehtoTekijalleToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.kopioiVehtoTekijalleToolStripMenuItem.Text = "kopioi vehto tekijalle";
		this.kopioiVehtoTekijalleToolStripMenuItem.Click += new System.EventHandler(this.KopioiVehtoTekijalleToolStripMenuItemClick);
		// 
		// kopioiVehtoTekijalleEiNvToolStripMenuItem
		// 
		this.kopioiVehtoTekijalleEiNvToolStripMenuItem.Name = "kopioiVehtoTekijalleEiNvToolStripMenuItem";
		this.kopioiVehtoTekijalleEiNvToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
		this.kopioiVehtoTekijalleEiNvToolStripMenuItem.Text = "kopioiVehtoTekijalleEiNv";
		this.kopioiVehtoTekijalleEiNvToolStripMenuItem.Click += new System.EventHandler(this.KopioiVehtoTekijalleEiNvToolStripMenuItemClick);
		// 
		// asetaVehtoRyhmalleToolStripMenuItem
		// 
		this.asetaVehtoRyhmalleToolStripMenuItem.Name = "asetaVehtoRyhmalleToolStripMenuItem";
		this.asetaVehtoRyhmalleToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.asetaVehtoRyhmalleToolStripMenuItem.Text = "aseta vehto ryhmalle";
		this.asetaVehtoRyhmalleToolStripMenuItem.Click += new System.EventHandler(this.AsetaVehtoRyhmalleToolStripMenuItemClick);
		// 
		// kopioiVehtoRyhmalleToolStripMenuItem
		// 
		this.kopioiVehtoRyhmalleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.kopioiVehtoRyhmalleEiNvToolStripMenuItem});
		this.kopioiVehtoRyhmalleToolStripMenuItem.Name = "kopioiVehtoRyhmalleToolStripMenuItem";
		this.kopioiVehtoRyhmalleToolStripMenuItem.Size = new System.Drawing.Size(280, 22);
		this.kopioiVehtoRyhmalleToolStripMenuItem.Text = "kopioi vehto ryhmalle";
		this.kopioiVehtoRyhmalleToolStripMenuItem.Click += new System.EventHandler(this.KopioiVehtoRyhmalleToolStripMenuItemClick);
		// 
		// kopioiVehtoRyhmalleEiNvToolStripMenuItem
		// 
		this.kopioiVehtoRyhmalleEiNvToolStripMenuItem.Name = "kopioiVehtoRyhmalleEiNvToolStripMenuItem";
		this.kopioiVehtoRyhmalleEiNvToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
		this.kopioiVehtoRyhmalleEiNvToolStripMenuItem.Text = "kopioiVehtoRyhmalleEiNv";
		this.kopioiVehtoRyhmalleEiNvToolStripMenuItem.Click += new System.EventHandler(this.KopioiVehtoRyhmalleEiNvToolStripMenuItemClick);
		// 
		// toolTip1
		// 
		this.toolTip1.AutoPopDelay = 10000;
		this.toolTip1.InitialDelay = 500;
		this.toolTip1.ReshowDelay = 100;
		// 
		// check_automaattivieritys
		// 
		this.check_automaattivieritys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.check_automaattivieritys.Location = new System.Drawing.Point(457, 40);
		this.check_automaattivieritys.Name = "check_automaattivieritys";
		this.check_automaattivieritys.Size = new System.Drawing.Size(116, 43);
		this.check_automaattivieritys.TabIndex = 55;
		this.check_automaattivieritys.Text = "_Automaattinen vieritys kellonajan mukaan.";
		this.toolTip1.SetToolTip(this.check_automaattivieritys, "Pidä ruutu nykyhetken tasalla");
		this.check_automaattivieritys.UseVisualStyleBackColor = true;
		this.check_automaattivieritys.CheckedChanged += new System.EventHandler(this.Check_automaattivieritysCheckStateChanged);
		// 
		// nappula_vaihda_nykyhetkeen
		// 
		this.nappula_vaihda_nykyhetkeen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_vaihda_nykyhetkeen.BackColor = System.Drawing.Color.ForestGreen;
		this.nappula_vaihda_nykyhetkeen.FlatAppearance.BorderColor = System.Drawing.Color.Lime;
		this.nappula_vaihda_nykyhetkeen.Image = ((System.Drawing.Image)(resources.GetObject("nappula_vaihda_nykyhetkeen.Image")));
		this.nappula_vaihda_nykyhetkeen.Location = new System.Drawing.Point(517, 336);
		this.nappula_vaihda_nykyhetkeen.Name = "nappula_vaihda_nykyhetkeen";
		this.nappula_vaihda_nykyhetkeen.Size = new System.Drawing.Size(24, 21);
		this.nappula_vaihda_nykyhetkeen.TabIndex = 56;
		this.nappula_vaihda_nykyhetkeen.Text = "N";
		this.toolTip1.SetToolTip(this.nappula_vaihda_nykyhetkeen, "Vaihda kalenterin päivämäärä nykyhetkeen. ");
		this.nappula_vaihda_nykyhetkeen.UseVisualStyleBackColor = false;
		this.nappula_vaihda_nykyhetkeen.Click += new System.EventHandler(this.Nappula_vaihda_nykyhetkeenClick);
		// 
		// nappula_eteen
		// 
		this.nappula_eteen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_eteen.BackColor = System.Drawing.Color.White;
		this.nappula_eteen.FlatAppearance.BorderColor = System.Drawing.Color.Lime;
		this.nappula_eteen.Location = new System.Drawing.Point(487, 336);
		this.nappula_eteen.Name = "nappula_eteen";
		this.nappula_eteen.Size = new System.Drawing.Size(24, 21);
		this.nappula_eteen.TabIndex = 59;
		this.nappula_eteen.Text = ">";
		this.toolTip1.SetToolTip(this.nappula_eteen, "Siirry yksi päivä eteenpäin.");
		this.nappula_eteen.UseVisualStyleBackColor = false;
		this.nappula_eteen.Click += new System.EventHandler(this.Nappula_eteenClick);
		// 
		// nappula_taakse
		// 
		this.nappula_taakse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_taakse.BackColor = System.Drawing.Color.White;
		this.nappula_taakse.FlatAppearance.BorderColor = System.Drawing.Color.Lime;
		this.nappula_taakse.Location = new System.Drawing.Point(457, 336);
		this.nappula_taakse.Name = "nappula_taakse";
		this.nappula_taakse.Size = new System.Drawing.Size(24, 21);
		this.nappula_taakse.TabIndex = 60;
		this.nappula_taakse.Text = "<";
		this.toolTip1.SetToolTip(this.nappula_taakse, "Siirry yksi päivä taaksepäin.");
		this.nappula_taakse.UseVisualStyleBackColor = false;
		this.nappula_taakse.Click += new System.EventHandler(this.Nappula_taakseClick);
		// 
		// timer1
		// 
		this.timer1.Enabled = true;
		this.timer1.Interval = 60000;
		this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
		// 
		// pikaVarausValikko
		// 
		this.pikaVarausValikko.BackColor = System.Drawing.Color.Silver;
		this.pikaVarausValikko.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripSeparator5,
			this.pikaVaraus,
			this.boxi_liitetaanko_korttiin,
			this.varaaPikavarausToolStripMenuItem,
			this.toolStripSeparator4,
			this.ennusteBoxi,
			this.nappula_pikavaraus_vanha,
			this.pikavarausPalvelut});
		this.pikaVarausValikko.Name = "contextMenuStrip1";
		this.pikaVarausValikko.Size = new System.Drawing.Size(261, 213);
		this.pikaVarausValikko.Opening += new System.ComponentModel.CancelEventHandler(this.PikaVarausValikkoOpening);
		// 
		// toolStripSeparator5
		// 
		this.toolStripSeparator5.Name = "toolStripSeparator5";
		this.toolStripSeparator5.Size = new System.Drawing.Size(257, 6);
		// 
		// pikaVaraus
		// 
		this.pikaVaraus.BackColor = System.Drawing.Color.Lavender;
		this.pikaVaraus.Name = "pikaVaraus";
		this.pikaVaraus.Size = new System.Drawing.Size(200, 23);
		this.pikaVaraus.ToolTipText = "Kirjoita tähän aikaa varaavan asiakkaan nimi muodossa Etunimi Sukunimi Palvelut";
		this.pikaVaraus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.paivita_ennusteet);
		this.pikaVaraus.TextChanged += new System.EventHandler(this.pikavaraus_teksti_muuttui);
		// 
		// boxi_liitetaanko_korttiin
		// 
		this.boxi_liitetaanko_korttiin.BackColor = System.Drawing.Color.White;
		this.boxi_liitetaanko_korttiin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.boxi_liitetaanko_korttiin.Items.AddRange(new object[] {
			"Esitäytetty asiakaskortti",
			"Vakituinen asiakaskortti"});
		this.boxi_liitetaanko_korttiin.Name = "boxi_liitetaanko_korttiin";
		this.boxi_liitetaanko_korttiin.Size = new System.Drawing.Size(200, 23);
		// 
		// varaaPikavarausToolStripMenuItem
		// 
		this.varaaPikavarausToolStripMenuItem.BackColor = System.Drawing.Color.SteelBlue;
		this.varaaPikavarausToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
		this.varaaPikavarausToolStripMenuItem.Enabled = false;
		this.varaaPikavarausToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
		this.varaaPikavarausToolStripMenuItem.Margin = new System.Windows.Forms.Padding(5);
		this.varaaPikavarausToolStripMenuItem.Name = "varaaPikavarausToolStripMenuItem";
		this.varaaPikavarausToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
		this.varaaPikavarausToolStripMenuItem.Text = "Varaa pikavaraus";
		this.varaaPikavarausToolStripMenuItem.ToolTipText = "Paina varataksesi yläpuolelle kirjoitetulle asiakkaan nimelle uusi aika";
		this.varaaPikavarausToolStripMenuItem.Click += new System.EventHandler(this.VaraaPikavarausToolStripMenuItemClick);
		// 
		// toolStripSeparator4
		// 
		this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
		this.toolStripSeparator4.Name = "toolStripSeparator4";
		this.toolStripSeparator4.Size = new System.Drawing.Size(257, 6);
		// 
		// ennusteBoxi
		// 
		this.ennusteBoxi.BackColor = System.Drawing.Color.White;
		this.ennusteBoxi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ennusteBoxi.Name = "ennusteBoxi";
		this.ennusteBoxi.Size = new System.Drawing.Size(200, 23);
		this.ennusteBoxi.ToolTipText = "Ehdotettavat ennusteet asiakkaan nimeksi (käynnit, varaukset)";
		this.ennusteBoxi.TextChanged += new System.EventHandler(this.valittu_ennuste_muuttui);
		// 
		// nappula_pikavaraus_vanha
		// 
		this.nappula_pikavaraus_vanha.BackColor = System.Drawing.Color.LightSteelBlue;
		this.nappula_pikavaraus_vanha.Enabled = false;
		this.nappula_pikavaraus_vanha.Font = new System.Drawing.Font("Tahoma", 7.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
		this.nappula_pikavaraus_vanha.Margin = new System.Windows.Forms.Padding(5);
		this.nappula_pikavaraus_vanha.Name = "nappula_pikavaraus_vanha";
		this.nappula_pikavaraus_vanha.Size = new System.Drawing.Size(260, 22);
		this.nappula_pikavaraus_vanha.Text = "Varaa vanhalle asiakkaalle(yllä)";
		this.nappula_pikavaraus_vanha.Click += new System.EventHandler(this.pikavaraus_valittiin_vanha_asiakas);
		// 
		// pikavarausPalvelut
		// 
		this.pikavarausPalvelut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.pikavarausPalvelut.Name = "pikavarausPalvelut";
		this.pikavarausPalvelut.Size = new System.Drawing.Size(200, 23);
		// 
		// label_paiva
		// 
		this.label_paiva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.label_paiva.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_paiva.Location = new System.Drawing.Point(323, 0);
		this.label_paiva.Name = "label_paiva";
		this.label_paiva.Size = new System.Drawing.Size(43, 23);
		this.label_paiva.TabIndex = 57;
		this.label_paiva.Text = "Viikonpäivä";
		// 
		// label_eiauki
		// 
		this.label_eiauki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.label_eiauki.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_eiauki.ForeColor = System.Drawing.Color.Red;
		this.label_eiauki.Location = new System.Drawing.Point(568, 0);
		this.label_eiauki.Name = "label_eiauki";
		this.label_eiauki.Size = new System.Drawing.Size(43, 23);
		this.label_eiauki.TabIndex = 58;
		this.label_eiauki.Text = "_TOIMIPISTE EI OLE AUKI";
		this.label_eiauki.Visible = false;
		// 
		// comboBox_Asiakaspalvelija
		// 
		this.comboBox_Asiakaspalvelija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBox_Asiakaspalvelija.FormattingEnabled = true;
		this.comboBox_Asiakaspalvelija.Location = new System.Drawing.Point(13, 2);
		this.comboBox_Asiakaspalvelija.MaxDropDownItems = 15;
		this.comboBox_Asiakaspalvelija.Name = "comboBox_Asiakaspalvelija";
		this.comboBox_Asiakaspalvelija.Size = new System.Drawing.Size(144, 21);
		this.comboBox_Asiakaspalvelija.TabIndex = 61;
		this.comboBox_Asiakaspalvelija.Visible = false;
		this.comboBox_Asiakaspalvelija.SelectedIndexChanged += new System.EventHandler(this.ComboBox_AsiakaspalvelijaSelectedIndexChanged);
		// 
		// button_tulosta
		// 
		this.button_tulosta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.button_tulosta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.button_tulosta.Location = new System.Drawing.Point(487, 195);
		this.button_tulosta.Name = "button_tulosta";
		this.button_tulosta.Size = new System.Drawing.Size(70, 23);
		this.button_tulosta.TabIndex = 62;
		this.button_tulosta.Text = "tulosta";
		this.button_tulosta.UseVisualStyleBackColor = true;
		this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
		// 
		// button_nakyma
		// 
		this.button_nakyma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.button_nakyma.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.button_nakyma.Location = new System.Drawing.Point(466, 235);
		this.button_nakyma.Name = "button_nakyma";
		this.button_nakyma.Size = new System.Drawing.Size(116, 27);
		this.button_nakyma.TabIndex = 63;
		this.button_nakyma.Text = "viikkonakyma";
		this.button_nakyma.UseVisualStyleBackColor = true;
		this.button_nakyma.Click += new System.EventHandler(this.Button_nakymaClick);
		// 
		// BookingMenuControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.button_nakyma);
		this.Controls.Add(this.comboBox_Asiakaspalvelija);
		this.Controls.Add(this.label_eiauki);
		this.Controls.Add(this.nappula_taakse);
		this.Controls.Add(this.nappula_eteen);
		this.Controls.Add(this.nappula_vaihda_nykyhetkeen);
		this.Controls.Add(this.label_aika);
		this.Controls.Add(this.dataGridView_Varaukset);
		this.Controls.Add(this.label_asiakaspalvelija);
		this.Controls.Add(this.nappula_paivita);
		this.Controls.Add(this.dataGridView_Tekijat);
		this.Controls.Add(this.label_paivamaara);
		this.Controls.Add(this.dateTimePicker1);
		this.Controls.Add(this.button_tulosta);
		this.Controls.Add(this.check_automaattivieritys);
		this.Controls.Add(this.label_paiva);
		this.Location = new System.Drawing.Point(2, 2);
		this.Name = "Varausnakyma";
		this.Size = new System.Drawing.Size(594, 443);
		((System.ComponentModel.ISupportInitialize)(this.dataGridView_Tekijat)).EndInit();
		this.tekijaValikko.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dataGridView_Varaukset)).EndInit();
		this.Varausvalikko.ResumeLayout(false);
		this.pikaVarausValikko.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
