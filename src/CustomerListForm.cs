/*
 * Shows a customer search window with a results grid and actions on the rows the user has ticked.
 * A search reads the filter controls on the UI thread, packs them into an object array and runs
 * SearchService on a BackgroundWorker. The completion handler passes the result to
 * BindCustomerTable, which adds display columns and chooses which grid columns to show. Most
 * actions follow the same pattern: collect the asiakas_id of each ticked row, find the matching
 * DataRow in the bound table, build Asiakas objects from it, and write changes back through the
 * DAOs. Only one instance can exist at a time, tracked by a static field that the constructor
 * checks and FormClosing clears. Typing in the search box fills a suggestion popup, with key
 * handling shared between PreviewKeyDown and KeyUp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using asiakashallinta;
using Utils.MessageBoxExLib;

/// <summary>
/// The constructor throws if another instance is still registered in CurrentInstance, so callers
/// must check CurrentInstance and reuse the open form instead of creating a second one.
/// </summary>
public class CustomerListForm:CascadingForm {
	/// <summary>
	/// Holds the open instance; the constructor sets it and the FormClosing handler clears it.
	/// </summary>
	private static CustomerListForm avattu;
	static public CustomerListForm CurrentInstance { get { return avattu; } set { avattu = value; } } 
	
	
	/// <summary>
	/// The suggestion popup under the search box. It is null while no suggestions are shown, and
	/// every path that hides it also disposes it and sets it back to null.
	/// </summary>
	private SuggestionForm ehdottaja;
	/// <summary>
	/// Setting this starts a normal search at once, or queues it if a search is still running.
	/// </summary>
	public string Hakusana {
		// Returns the raw text of the search box, without trimming.
		get {
			return boxi_hakuteksti.Text;
		}
		set {
			boxi_hakuteksti.Text = value;
			// Goes through the Hakua button handler, so a search started here is queued the same
			// way when the worker is busy; the sender and event arguments are unused there, so
			// nulls are accepted.
			Nappula_haeClick(null, null);
		}
	}
	
	/// <summary>
	/// The DataTable currently bound to the grid. Row lookups by asiakas_id use this table, not the
	/// grid rows, and it is null when a search returned no table.
	/// </summary>
	private DataTable dataGridiin;
	
	/// <summary>
	/// Runs the actual search on the worker thread; it is set to null when the form closes.
	/// </summary>
	private SearchService kontrolleri;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.PictureBox pictureCsv;
	private System.Windows.Forms.ToolStripMenuItem haeOsoitteestaToolStripMenuItem;
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
	private System.Windows.Forms.CheckBox checkBox_laskuttamattomat_aikavali;
	private System.Windows.Forms.SaveFileDialog saveFileDialog1;
	private System.Windows.Forms.DateTimePicker dateTimePicker_laskutapahtuma_alku;
	private System.Windows.Forms.DateTimePicker dateTimePicker_laskutapahtuma_loppu;
	private System.Windows.Forms.Label label_aikavali;
	private System.Windows.Forms.Button button_aryhma_pois;
	private System.Windows.Forms.Button buttonAsiakasryhma;
	private System.Windows.Forms.ToolTip toolTip1;
	private System.Windows.Forms.Button buttonYhdista;
	private System.Windows.Forms.Button buttonValitseTaustalle;
	private System.Windows.Forms.Button buttonEmail;
	private System.Windows.Forms.HelpProvider helpProvider1;
	private System.Windows.Forms.Button button_laskuta;
	private System.Windows.Forms.Button buttonPalauta;
	
    /// <summary>
    /// Set by PreviewKeyDown when a key was used to move through or choose a suggestion, so the
    /// KeyUp that follows does not run a new suggestion query and overwrite the popup.
    /// </summary>
    bool nappainKasitelty = false;
	
	/// <summary>
	/// Frees the designer components container, which owns the context menu and tool tip, before
	/// the base form disposes its controls.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Designer layout of the controls. The Hae button is the AcceptButton, so Enter runs a search
	/// unless the suggestion handlers consume it; the form is TopMost, uses a manual start
	/// position, and the date pickers and range check box start hidden.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerListForm));
		this.nappula_valitse = new System.Windows.Forms.Button();
		this.nappula_peruuta = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.nappula_hae = new System.Windows.Forms.Button();
		this.boxi_hakuteksti = new System.Windows.Forms.TextBox();
		this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.haeOsoitteestaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.statusStrip1 = new System.Windows.Forms.StatusStrip();
		this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
		this.dataGrid_asiakas = new System.Windows.Forms.DataGridView();
		this.button_osoitetarrat = new System.Windows.Forms.Button();
		this.group_osoitetarrat = new System.Windows.Forms.GroupBox();
		this.pictureCsv = new System.Windows.Forms.PictureBox();
		this.button_aryhma_pois = new System.Windows.Forms.Button();
		this.buttonAsiakasryhma = new System.Windows.Forms.Button();
		this.buttonYhdista = new System.Windows.Forms.Button();
		this.buttonEmail = new System.Windows.Forms.Button();
		this.button_laskuta = new System.Windows.Forms.Button();
		this.buttonPalauta = new System.Windows.Forms.Button();
		this.button_poista_asiakkaat = new System.Windows.Forms.Button();
		this.check_tulosta_reunat = new System.Windows.Forms.CheckBox();
		this.button_poista_valinnat = new System.Windows.Forms.Button();
		this.button_valitse_kaikki = new System.Windows.Forms.Button();
		this.check_normaalit = new System.Windows.Forms.CheckBox();
		this.check_vahvistamaton = new System.Windows.Forms.CheckBox();
		this.combo_asiakasryhma = new System.Windows.Forms.ComboBox();
		this.check_edistynyt = new System.Windows.Forms.CheckBox();
		this.check_poistetut = new System.Windows.Forms.CheckBox();
		this.check_laskuttamattomat = new System.Windows.Forms.CheckBox();
		this.helpProvider1 = new System.Windows.Forms.HelpProvider();
		this.buttonValitseTaustalle = new System.Windows.Forms.Button();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.label_aikavali = new System.Windows.Forms.Label();
		this.dateTimePicker_laskutapahtuma_loppu = new System.Windows.Forms.DateTimePicker();
		this.dateTimePicker_laskutapahtuma_alku = new System.Windows.Forms.DateTimePicker();
		this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		this.checkBox_laskuttamattomat_aikavali = new System.Windows.Forms.CheckBox();
		this.comboLisatietokentat = new System.Windows.Forms.ComboBox();
		this.groupLisatietokentat = new System.Windows.Forms.GroupBox();
		this.buttonLisatietoHaku = new System.Windows.Forms.Button();
		this.groupAsiakasryhmat = new System.Windows.Forms.GroupBox();
		this.pictureHaku = new System.Windows.Forms.PictureBox();
		this.comboBoxTyyppi = new System.Windows.Forms.ComboBox();
		this.groupBoxTyyppi = new System.Windows.Forms.GroupBox();
		this.contextMenuStrip1.SuspendLayout();
		this.statusStrip1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dataGrid_asiakas)).BeginInit();
		this.group_osoitetarrat.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).BeginInit();
		this.groupLisatietokentat.SuspendLayout();
		this.groupAsiakasryhmat.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureHaku)).BeginInit();
		this.groupBoxTyyppi.SuspendLayout();
		this.SuspendLayout();
		// 
		// nappula_valitse
		// 
		this.nappula_valitse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_valitse.BackColor = System.Drawing.Color.Lime;
		this.nappula_valitse.Enabled = false;
		this.nappula_valitse.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_valitse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpProvider1.SetHelpKeyword(this.nappula_valitse, "asiakashaku.htm#asiakasHaku_naytaAsiakas");
		this.helpProvider1.SetHelpNavigator(this.nappula_valitse, System.Windows.Forms.HelpNavigator.Topic);
		this.nappula_valitse.Location = new System.Drawing.Point(645, 450);
		this.nappula_valitse.Name = "nappula_valitse";
		this.helpProvider1.SetShowHelp(this.nappula_valitse, true);
		this.nappula_valitse.Size = new System.Drawing.Size(167, 31);
		this.nappula_valitse.TabIndex = 9;
		this.nappula_valitse.Text = "Valitse";
		this.nappula_valitse.UseVisualStyleBackColor = false;
		this.nappula_valitse.Click += new System.EventHandler(this.Nappula_valitseClick);
		// 
		// nappula_peruuta
		// 
		this.nappula_peruuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_peruuta.BackColor = System.Drawing.Color.RoyalBlue;
		this.nappula_peruuta.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_peruuta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.nappula_peruuta.Location = new System.Drawing.Point(645, 487);
		this.nappula_peruuta.Name = "nappula_peruuta";
		this.nappula_peruuta.Size = new System.Drawing.Size(167, 31);
		this.nappula_peruuta.TabIndex = 11;
		this.nappula_peruuta.Text = "Peruuta";
		this.nappula_peruuta.UseVisualStyleBackColor = false;
		this.nappula_peruuta.Click += new System.EventHandler(this.Nappula_peruutaClick);
		// 
		// label1
		// 
		this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label1.Location = new System.Drawing.Point(12, 3);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(258, 23);
		this.label1.TabIndex = 12;
		this.label1.Text = "Hae asiakasta";
		// 
		// nappula_hae
		// 
		this.nappula_hae.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.nappula_hae.BackColor = System.Drawing.Color.DeepSkyBlue;
		this.nappula_hae.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_hae.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.nappula_hae.Location = new System.Drawing.Point(559, 492);
		this.nappula_hae.Name = "nappula_hae";
		this.nappula_hae.Size = new System.Drawing.Size(78, 26);
		this.nappula_hae.TabIndex = 13;
		this.nappula_hae.Text = "Hae";
		this.nappula_hae.UseVisualStyleBackColor = false;
		this.nappula_hae.Click += new System.EventHandler(this.Nappula_haeClick);
		// 
		// boxi_hakuteksti
		// 
		this.boxi_hakuteksti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.boxi_hakuteksti.ContextMenuStrip = this.contextMenuStrip1;
		this.boxi_hakuteksti.Location = new System.Drawing.Point(287, 493);
		this.boxi_hakuteksti.MaxLength = 50;
		this.boxi_hakuteksti.Multiline = true;
		this.boxi_hakuteksti.Name = "boxi_hakuteksti";
		this.boxi_hakuteksti.Size = new System.Drawing.Size(266, 26);
		this.boxi_hakuteksti.TabIndex = 14;
		this.boxi_hakuteksti.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Boxi_hakutekstiKeyUp);
		this.boxi_hakuteksti.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Boxi_hakutekstiPreviewKeyDown);
		// 
		// contextMenuStrip1
		// 
		this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
								this.haeOsoitteestaToolStripMenuItem});
		this.contextMenuStrip1.Name = "contextMenuStrip1";
		this.contextMenuStrip1.Size = new System.Drawing.Size(153, 26);
		// 
		// haeOsoitteestaToolStripMenuItem
		// 
		this.haeOsoitteestaToolStripMenuItem.Name = "haeOsoitteestaToolStripMenuItem";
		this.haeOsoitteestaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
		this.haeOsoitteestaToolStripMenuItem.Text = "haeOsoitteesta";
		this.haeOsoitteestaToolStripMenuItem.Click += new System.EventHandler(this.HaeOsoitteestaToolStripMenuItemClick);
		// 
		// statusStrip1
		// 
		this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
								this.toolStripStatusLabel1,
								this.toolStripProgressBar1});
		this.statusStrip1.Location = new System.Drawing.Point(0, 526);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(824, 22);
		this.statusStrip1.TabIndex = 16;
		this.statusStrip1.Text = "statusStrip1";
		// 
		// toolStripStatusLabel1
		// 
		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
		this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
		this.toolStripStatusLabel1.Text = "Valmis";
		// 
		// toolStripProgressBar1
		// 
		this.toolStripProgressBar1.Name = "toolStripProgressBar1";
		this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
		this.toolStripProgressBar1.Visible = false;
		// 
		// dataGrid_asiakas
		// 
		this.dataGrid_asiakas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
								| System.Windows.Forms.AnchorStyles.Left) 
								| System.Windows.Forms.AnchorStyles.Right)));
		this.dataGrid_asiakas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGrid_asiakas.Location = new System.Drawing.Point(12, 27);
		this.dataGrid_asiakas.MultiSelect = false;
		this.dataGrid_asiakas.Name = "dataGrid_asiakas";
		this.dataGrid_asiakas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataGrid_asiakas.Size = new System.Drawing.Size(800, 314);
		this.dataGrid_asiakas.TabIndex = 17;
		this.dataGrid_asiakas.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGrid_asiakasCellMouseDoubleClick);
		this.dataGrid_asiakas.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGrid_asiakasCurrentCellDirtyStateChanged);
		this.dataGrid_asiakas.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGrid_asiakasDataBindingComplete);
		this.dataGrid_asiakas.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_RowEnter);
		this.dataGrid_asiakas.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_PiilotaValitse);
		this.dataGrid_asiakas.Sorted += new System.EventHandler(this.DataGrid_Sorted);
		// 
		// button_osoitetarrat
		// 
		this.button_osoitetarrat.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpProvider1.SetHelpKeyword(this.button_osoitetarrat, "asiakashaku.htm#asiakasHaku_tulostaTarrat");
		this.helpProvider1.SetHelpNavigator(this.button_osoitetarrat, System.Windows.Forms.HelpNavigator.Topic);
		this.button_osoitetarrat.Location = new System.Drawing.Point(6, 49);
		this.button_osoitetarrat.Name = "button_osoitetarrat";
		this.helpProvider1.SetShowHelp(this.button_osoitetarrat, true);
		this.button_osoitetarrat.Size = new System.Drawing.Size(158, 23);
		this.button_osoitetarrat.TabIndex = 18;
		this.button_osoitetarrat.Text = "tulosta osoitetarroja";
		this.button_osoitetarrat.UseVisualStyleBackColor = true;
		this.button_osoitetarrat.Click += new System.EventHandler(this.Button_osoitetarratClick);
		// 
		// group_osoitetarrat
		// 
		this.group_osoitetarrat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.group_osoitetarrat.BackColor = System.Drawing.Color.Lavender;
		this.group_osoitetarrat.Controls.Add(this.pictureCsv);
		this.group_osoitetarrat.Controls.Add(this.button_aryhma_pois);
		this.group_osoitetarrat.Controls.Add(this.buttonAsiakasryhma);
		this.group_osoitetarrat.Controls.Add(this.buttonYhdista);
		this.group_osoitetarrat.Controls.Add(this.buttonEmail);
		this.group_osoitetarrat.Controls.Add(this.button_laskuta);
		this.group_osoitetarrat.Controls.Add(this.buttonPalauta);
		this.group_osoitetarrat.Controls.Add(this.button_poista_asiakkaat);
		this.group_osoitetarrat.Controls.Add(this.check_tulosta_reunat);
		this.group_osoitetarrat.Controls.Add(this.button_osoitetarrat);
		this.helpProvider1.SetHelpNavigator(this.group_osoitetarrat, System.Windows.Forms.HelpNavigator.Topic);
		this.group_osoitetarrat.Location = new System.Drawing.Point(12, 376);
		this.group_osoitetarrat.Name = "group_osoitetarrat";
		this.helpProvider1.SetShowHelp(this.group_osoitetarrat, true);
		this.group_osoitetarrat.Size = new System.Drawing.Size(258, 140);
		this.group_osoitetarrat.TabIndex = 19;
		this.group_osoitetarrat.TabStop = false;
		this.group_osoitetarrat.Text = "valinnat";
		// 
		// pictureCsv
		// 
		this.pictureCsv.Image = ((System.Drawing.Image)(resources.GetObject("pictureCsv.Image")));
		this.pictureCsv.Location = new System.Drawing.Point(171, 17);
		this.pictureCsv.Name = "pictureCsv";
		this.pictureCsv.Size = new System.Drawing.Size(28, 28);
		this.pictureCsv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.pictureCsv.TabIndex = 30;
		this.pictureCsv.TabStop = false;
		this.pictureCsv.Click += new System.EventHandler(this.PictureCsvClick);
		// 
		// button_aryhma_pois
		// 
		this.button_aryhma_pois.Image = ((System.Drawing.Image)(resources.GetObject("button_aryhma_pois.Image")));
		this.button_aryhma_pois.Location = new System.Drawing.Point(228, 19);
		this.button_aryhma_pois.Name = "button_aryhma_pois";
		this.button_aryhma_pois.Size = new System.Drawing.Size(24, 24);
		this.button_aryhma_pois.TabIndex = 27;
		this.button_aryhma_pois.UseVisualStyleBackColor = true;
		this.button_aryhma_pois.Click += new System.EventHandler(this.Button_aryhma_poisClick);
		// 
		// buttonAsiakasryhma
		// 
		this.buttonAsiakasryhma.Image = ((System.Drawing.Image)(resources.GetObject("buttonAsiakasryhma.Image")));
		this.buttonAsiakasryhma.Location = new System.Drawing.Point(202, 19);
		this.buttonAsiakasryhma.Name = "buttonAsiakasryhma";
		this.buttonAsiakasryhma.Size = new System.Drawing.Size(24, 24);
		this.buttonAsiakasryhma.TabIndex = 26;
		this.buttonAsiakasryhma.UseVisualStyleBackColor = true;
		this.buttonAsiakasryhma.Click += new System.EventHandler(this.ButtonAsiakasryhmaClick);
		// 
		// buttonYhdista
		// 
		this.buttonYhdista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonYhdista.Location = new System.Drawing.Point(170, 106);
		this.buttonYhdista.Name = "buttonYhdista";
		this.buttonYhdista.Size = new System.Drawing.Size(82, 23);
		this.buttonYhdista.TabIndex = 25;
		this.buttonYhdista.Text = "yhdista";
		this.buttonYhdista.UseVisualStyleBackColor = true;
		this.buttonYhdista.Click += new System.EventHandler(this.ButtonYhdistaClick);
		// 
		// buttonEmail
		// 
		this.buttonEmail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonEmail.Location = new System.Drawing.Point(170, 78);
		this.buttonEmail.Name = "buttonEmail";
		this.buttonEmail.Size = new System.Drawing.Size(82, 23);
		this.buttonEmail.TabIndex = 24;
		this.buttonEmail.Text = "email";
		this.buttonEmail.UseVisualStyleBackColor = true;
		this.buttonEmail.Click += new System.EventHandler(this.ButtonEmailClick);
		// 
		// button_laskuta
		// 
		this.button_laskuta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpProvider1.SetHelpKeyword(this.button_laskuta, "asiakashaku.htm#asiakasHaku_laskuta");
		this.helpProvider1.SetHelpNavigator(this.button_laskuta, System.Windows.Forms.HelpNavigator.Topic);
		this.button_laskuta.Location = new System.Drawing.Point(170, 49);
		this.button_laskuta.Name = "button_laskuta";
		this.helpProvider1.SetShowHelp(this.button_laskuta, true);
		this.button_laskuta.Size = new System.Drawing.Size(82, 23);
		this.button_laskuta.TabIndex = 23;
		this.button_laskuta.Text = "laskuta";
		this.button_laskuta.UseVisualStyleBackColor = true;
		this.button_laskuta.Click += new System.EventHandler(this.Button_laskutaClick);
		// 
		// buttonPalauta
		// 
		this.buttonPalauta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpProvider1.SetHelpKeyword(this.buttonPalauta, "asiakashaku.htm#asiakasHaku_palautaPoistetut");
		this.helpProvider1.SetHelpNavigator(this.buttonPalauta, System.Windows.Forms.HelpNavigator.Topic);
		this.buttonPalauta.Location = new System.Drawing.Point(6, 106);
		this.buttonPalauta.Name = "buttonPalauta";
		this.helpProvider1.SetShowHelp(this.buttonPalauta, true);
		this.buttonPalauta.Size = new System.Drawing.Size(158, 23);
		this.buttonPalauta.TabIndex = 22;
		this.buttonPalauta.Text = "palauta";
		this.buttonPalauta.UseVisualStyleBackColor = true;
		this.buttonPalauta.Click += new System.EventHandler(this.ButtonPalautaClick);
		// 
		// button_poista_asiakkaat
		// 
		this.button_poista_asiakkaat.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpProvider1.SetHelpKeyword(this.button_poista_asiakkaat, "asiakashaku.htm#asiakasHaku_poistaAsiakas");
		this.helpProvider1.SetHelpNavigator(this.button_poista_asiakkaat, System.Windows.Forms.HelpNavigator.Topic);
		this.button_poista_asiakkaat.Location = new System.Drawing.Point(6, 78);
		this.button_poista_asiakkaat.Name = "button_poista_asiakkaat";
		this.helpProvider1.SetShowHelp(this.button_poista_asiakkaat, true);
		this.button_poista_asiakkaat.Size = new System.Drawing.Size(158, 23);
		this.button_poista_asiakkaat.TabIndex = 21;
		this.button_poista_asiakkaat.Text = "poista asiakkaat";
		this.button_poista_asiakkaat.UseVisualStyleBackColor = true;
		this.button_poista_asiakkaat.Click += new System.EventHandler(this.Button_poista_asiakkaatClick);
		// 
		// check_tulosta_reunat
		// 
		this.check_tulosta_reunat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpProvider1.SetHelpKeyword(this.check_tulosta_reunat, "asiakashaku.htm#asiakasHaku_tulostaKehykset");
		this.helpProvider1.SetHelpNavigator(this.check_tulosta_reunat, System.Windows.Forms.HelpNavigator.Topic);
		this.check_tulosta_reunat.Location = new System.Drawing.Point(6, 19);
		this.check_tulosta_reunat.Name = "check_tulosta_reunat";
		this.helpProvider1.SetShowHelp(this.check_tulosta_reunat, true);
		this.check_tulosta_reunat.Size = new System.Drawing.Size(158, 24);
		this.check_tulosta_reunat.TabIndex = 19;
		this.check_tulosta_reunat.Text = "tulosta reunat";
		this.check_tulosta_reunat.UseVisualStyleBackColor = true;
		// 
		// button_poista_valinnat
		// 
		this.button_poista_valinnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.button_poista_valinnat.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.button_poista_valinnat.Location = new System.Drawing.Point(150, 347);
		this.button_poista_valinnat.Name = "button_poista_valinnat";
		this.button_poista_valinnat.Size = new System.Drawing.Size(120, 23);
		this.button_poista_valinnat.TabIndex = 20;
		this.button_poista_valinnat.Text = "poista valinnat";
		this.button_poista_valinnat.UseVisualStyleBackColor = true;
		this.button_poista_valinnat.Click += new System.EventHandler(this.Button_poista_valinnatClick);
		// 
		// button_valitse_kaikki
		// 
		this.button_valitse_kaikki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.button_valitse_kaikki.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.button_valitse_kaikki.Location = new System.Drawing.Point(12, 347);
		this.button_valitse_kaikki.Name = "button_valitse_kaikki";
		this.button_valitse_kaikki.Size = new System.Drawing.Size(120, 23);
		this.button_valitse_kaikki.TabIndex = 19;
		this.button_valitse_kaikki.Text = "valitse kaikki";
		this.button_valitse_kaikki.UseVisualStyleBackColor = true;
		this.button_valitse_kaikki.Click += new System.EventHandler(this.Button_valitse_kaikkiClick);
		// 
		// check_normaalit
		// 
		this.check_normaalit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.check_normaalit.Checked = true;
		this.check_normaalit.CheckState = System.Windows.Forms.CheckState.Checked;
		this.helpProvider1.SetHelpKeyword(this.check_normaalit, "asiakashaku.htm#asiakasHaku_naytaNormaalit");
		this.helpProvider1.SetHelpNavigator(this.check_normaalit, System.Windows.Forms.HelpNavigator.Topic);
		this.check_normaalit.Location = new System.Drawing.Point(287, 358);
		this.check_normaalit.Name = "check_normaalit";
		this.helpProvider1.SetShowHelp(this.check_normaalit, true);
		this.check_normaalit.Size = new System.Drawing.Size(162, 18);
		this.check_normaalit.TabIndex = 20;
		this.check_normaalit.Text = "normaali asiakas";
		this.check_normaalit.UseVisualStyleBackColor = true;
		// 
		// check_vahvistamaton
		// 
		this.check_vahvistamaton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.check_vahvistamaton.Checked = true;
		this.check_vahvistamaton.CheckState = System.Windows.Forms.CheckState.Checked;
		this.helpProvider1.SetHelpKeyword(this.check_vahvistamaton, "asiakashaku.htm#asiakasHaku_naytaEsitaytetyt");
		this.helpProvider1.SetHelpNavigator(this.check_vahvistamaton, System.Windows.Forms.HelpNavigator.Topic);
		this.check_vahvistamaton.Location = new System.Drawing.Point(287, 379);
		this.check_vahvistamaton.Name = "check_vahvistamaton";
		this.helpProvider1.SetShowHelp(this.check_vahvistamaton, true);
		this.check_vahvistamaton.Size = new System.Drawing.Size(162, 18);
		this.check_vahvistamaton.TabIndex = 21;
		this.check_vahvistamaton.Text = "vahvistamaton asiakas";
		this.check_vahvistamaton.UseVisualStyleBackColor = true;
		// 
		// combo_asiakasryhma
		// 
		this.combo_asiakasryhma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.combo_asiakasryhma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_asiakasryhma.FormattingEnabled = true;
		this.helpProvider1.SetHelpKeyword(this.combo_asiakasryhma, "asiakashaku.htm#asiakasHaku_asiakasryhma");
		this.helpProvider1.SetHelpNavigator(this.combo_asiakasryhma, System.Windows.Forms.HelpNavigator.Topic);
		this.combo_asiakasryhma.Location = new System.Drawing.Point(6, 17);
		this.combo_asiakasryhma.Name = "combo_asiakasryhma";
		this.helpProvider1.SetShowHelp(this.combo_asiakasryhma, true);
		this.combo_asiakasryhma.Size = new System.Drawing.Size(149, 21);
		this.combo_asiakasryhma.TabIndex = 22;
		// 
		// check_edistynyt
		// 
		this.check_edistynyt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.helpProvider1.SetHelpKeyword(this.check_edistynyt, "asiakashaku.htm#asiakasHaku_edistynytKaytto");
		this.helpProvider1.SetHelpNavigator(this.check_edistynyt, System.Windows.Forms.HelpNavigator.Topic);
		this.check_edistynyt.Location = new System.Drawing.Point(645, 346);
		this.check_edistynyt.Name = "check_edistynyt";
		this.helpProvider1.SetShowHelp(this.check_edistynyt, true);
		this.check_edistynyt.Size = new System.Drawing.Size(137, 24);
		this.check_edistynyt.TabIndex = 24;
		this.check_edistynyt.Text = "edistynyt";
		this.check_edistynyt.UseVisualStyleBackColor = true;
		this.check_edistynyt.CheckedChanged += new System.EventHandler(this.Check_edistynytCheckedChanged);
		// 
		// check_poistetut
		// 
		this.check_poistetut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.helpProvider1.SetHelpKeyword(this.check_poistetut, "asiakashaku.htm#asiakasHaku_naytaPoistetut");
		this.helpProvider1.SetHelpNavigator(this.check_poistetut, System.Windows.Forms.HelpNavigator.Topic);
		this.check_poistetut.Location = new System.Drawing.Point(287, 400);
		this.check_poistetut.Name = "check_poistetut";
		this.helpProvider1.SetShowHelp(this.check_poistetut, true);
		this.check_poistetut.Size = new System.Drawing.Size(162, 18);
		this.check_poistetut.TabIndex = 25;
		this.check_poistetut.Text = "poistetut";
		this.check_poistetut.UseVisualStyleBackColor = true;
		// 
		// check_laskuttamattomat
		// 
		this.check_laskuttamattomat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.helpProvider1.SetHelpKeyword(this.check_laskuttamattomat, "asiakashaku.htm#asiakasHaku_laskuttamattomat");
		this.helpProvider1.SetHelpNavigator(this.check_laskuttamattomat, System.Windows.Forms.HelpNavigator.Topic);
		this.check_laskuttamattomat.Location = new System.Drawing.Point(287, 422);
		this.check_laskuttamattomat.Name = "check_laskuttamattomat";
		this.helpProvider1.SetShowHelp(this.check_laskuttamattomat, true);
		this.check_laskuttamattomat.Size = new System.Drawing.Size(350, 18);
		this.check_laskuttamattomat.TabIndex = 26;
		this.check_laskuttamattomat.Text = "laskuttamattomat";
		this.check_laskuttamattomat.UseVisualStyleBackColor = true;
		this.check_laskuttamattomat.CheckedChanged += new System.EventHandler(this.Check_laskuttamattomatCheckedChanged);
		// 
		// helpProvider1
		// 
		this.helpProvider1.HelpNamespace = "Asiakashallinta.chm";
		// 
		// buttonValitseTaustalle
		// 
		this.buttonValitseTaustalle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonValitseTaustalle.Location = new System.Drawing.Point(645, 413);
		this.buttonValitseTaustalle.Name = "buttonValitseTaustalle";
		this.buttonValitseTaustalle.Size = new System.Drawing.Size(167, 31);
		this.buttonValitseTaustalle.TabIndex = 27;
		this.buttonValitseTaustalle.Text = "valitse taustalle";
		this.buttonValitseTaustalle.UseVisualStyleBackColor = true;
		this.buttonValitseTaustalle.Click += new System.EventHandler(this.ButtonValitseTaustalleClick);
		// 
		// label_aikavali
		// 
		this.label_aikavali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label_aikavali.BackColor = System.Drawing.Color.LightYellow;
		this.label_aikavali.Location = new System.Drawing.Point(539, 387);
		this.label_aikavali.Name = "label_aikavali";
		this.label_aikavali.Size = new System.Drawing.Size(20, 18);
		this.label_aikavali.TabIndex = 2;
		this.label_aikavali.Text = "-";
		this.label_aikavali.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.label_aikavali.Visible = false;
		// 
		// dateTimePicker_laskutapahtuma_loppu
		// 
		this.dateTimePicker_laskutapahtuma_loppu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.dateTimePicker_laskutapahtuma_loppu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.dateTimePicker_laskutapahtuma_loppu.Location = new System.Drawing.Point(560, 386);
		this.dateTimePicker_laskutapahtuma_loppu.Name = "dateTimePicker_laskutapahtuma_loppu";
		this.dateTimePicker_laskutapahtuma_loppu.Size = new System.Drawing.Size(80, 20);
		this.dateTimePicker_laskutapahtuma_loppu.TabIndex = 1;
		this.dateTimePicker_laskutapahtuma_loppu.Visible = false;
		// 
		// dateTimePicker_laskutapahtuma_alku
		// 
		this.dateTimePicker_laskutapahtuma_alku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.dateTimePicker_laskutapahtuma_alku.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.dateTimePicker_laskutapahtuma_alku.Location = new System.Drawing.Point(458, 387);
		this.dateTimePicker_laskutapahtuma_alku.Name = "dateTimePicker_laskutapahtuma_alku";
		this.dateTimePicker_laskutapahtuma_alku.Size = new System.Drawing.Size(80, 20);
		this.dateTimePicker_laskutapahtuma_alku.TabIndex = 0;
		this.dateTimePicker_laskutapahtuma_alku.Visible = false;
		// 
		// checkBox_laskuttamattomat_aikavali
		// 
		this.checkBox_laskuttamattomat_aikavali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBox_laskuttamattomat_aikavali.BackColor = System.Drawing.Color.LightYellow;
		this.checkBox_laskuttamattomat_aikavali.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.checkBox_laskuttamattomat_aikavali.Location = new System.Drawing.Point(458, 407);
		this.checkBox_laskuttamattomat_aikavali.Name = "checkBox_laskuttamattomat_aikavali";
		this.checkBox_laskuttamattomat_aikavali.Size = new System.Drawing.Size(182, 16);
		this.checkBox_laskuttamattomat_aikavali.TabIndex = 29;
		this.checkBox_laskuttamattomat_aikavali.Text = "aikavalilla";
		this.checkBox_laskuttamattomat_aikavali.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.checkBox_laskuttamattomat_aikavali.UseVisualStyleBackColor = false;
		this.checkBox_laskuttamattomat_aikavali.Visible = false;
		this.checkBox_laskuttamattomat_aikavali.CheckedChanged += new System.EventHandler(this.CheckBox_laskuttamattomat_aikavaliCheckedChanged);
		// 
		// comboLisatietokentat
		// 
		this.comboLisatietokentat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboLisatietokentat.FormattingEnabled = true;
		this.comboLisatietokentat.Location = new System.Drawing.Point(6, 18);
		this.comboLisatietokentat.Name = "comboLisatietokentat";
		this.comboLisatietokentat.Size = new System.Drawing.Size(125, 21);
		this.comboLisatietokentat.TabIndex = 30;
		// 
		// groupLisatietokentat
		// 
		this.groupLisatietokentat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.groupLisatietokentat.BackColor = System.Drawing.Color.Lavender;
		this.groupLisatietokentat.Controls.Add(this.buttonLisatietoHaku);
		this.groupLisatietokentat.Controls.Add(this.comboLisatietokentat);
		this.groupLisatietokentat.Location = new System.Drawing.Point(453, 442);
		this.groupLisatietokentat.Name = "groupLisatietokentat";
		this.groupLisatietokentat.Size = new System.Drawing.Size(186, 46);
		this.groupLisatietokentat.TabIndex = 31;
		this.groupLisatietokentat.TabStop = false;
		this.groupLisatietokentat.Text = "lisatietokentat";
		this.groupLisatietokentat.Visible = false;
		// 
		// buttonLisatietoHaku
		// 
		this.buttonLisatietoHaku.Location = new System.Drawing.Point(137, 17);
		this.buttonLisatietoHaku.Name = "buttonLisatietoHaku";
		this.buttonLisatietoHaku.Size = new System.Drawing.Size(42, 23);
		this.buttonLisatietoHaku.TabIndex = 31;
		this.buttonLisatietoHaku.Text = "hae";
		this.buttonLisatietoHaku.UseVisualStyleBackColor = true;
		this.buttonLisatietoHaku.Click += new System.EventHandler(this.buttonLisatietoHaku_Click);
		// 
		// groupAsiakasryhmat
		// 
		this.groupAsiakasryhmat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.groupAsiakasryhmat.BackColor = System.Drawing.Color.Lavender;
		this.groupAsiakasryhmat.Controls.Add(this.combo_asiakasryhma);
		this.groupAsiakasryhmat.Location = new System.Drawing.Point(286, 443);
		this.groupAsiakasryhmat.Name = "groupAsiakasryhmat";
		this.groupAsiakasryhmat.Size = new System.Drawing.Size(161, 46);
		this.groupAsiakasryhmat.TabIndex = 32;
		this.groupAsiakasryhmat.TabStop = false;
		this.groupAsiakasryhmat.Text = "aryhmat";
		// 
		// pictureHaku
		// 
		this.pictureHaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.pictureHaku.Image = global::asiakashallinta.Properties.Resources.ajax_loader;
		this.pictureHaku.Location = new System.Drawing.Point(788, 346);
		this.pictureHaku.Name = "pictureHaku";
		this.pictureHaku.Size = new System.Drawing.Size(24, 24);
		this.pictureHaku.TabIndex = 33;
		this.pictureHaku.TabStop = false;
		this.pictureHaku.Visible = false;
		// 
		// comboBoxTyyppi
		// 
		this.comboBoxTyyppi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxTyyppi.FormattingEnabled = true;
		this.comboBoxTyyppi.Location = new System.Drawing.Point(8, 14);
		this.comboBoxTyyppi.Name = "comboBoxTyyppi";
		this.comboBoxTyyppi.Size = new System.Drawing.Size(171, 21);
		this.comboBoxTyyppi.TabIndex = 34;
		// 
		// groupBoxTyyppi
		// 
		this.groupBoxTyyppi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.groupBoxTyyppi.BackColor = System.Drawing.Color.Lavender;
		this.groupBoxTyyppi.Controls.Add(this.comboBoxTyyppi);
		this.groupBoxTyyppi.Location = new System.Drawing.Point(453, 343);
		this.groupBoxTyyppi.Name = "groupBoxTyyppi";
		this.groupBoxTyyppi.Size = new System.Drawing.Size(186, 40);
		this.groupBoxTyyppi.TabIndex = 35;
		this.groupBoxTyyppi.TabStop = false;
		this.groupBoxTyyppi.Text = "tyyppi";
		// 
		// CustomerListForm
		// 
		this.AcceptButton = this.nappula_hae;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(824, 548);
		this.Controls.Add(this.groupBoxTyyppi);
		this.Controls.Add(this.dateTimePicker_laskutapahtuma_loppu);
		this.Controls.Add(this.label_aikavali);
		this.Controls.Add(this.dateTimePicker_laskutapahtuma_alku);
		this.Controls.Add(this.pictureHaku);
		this.Controls.Add(this.groupAsiakasryhmat);
		this.Controls.Add(this.groupLisatietokentat);
		this.Controls.Add(this.buttonValitseTaustalle);
		this.Controls.Add(this.checkBox_laskuttamattomat_aikavali);
		this.Controls.Add(this.check_laskuttamattomat);
		this.Controls.Add(this.check_poistetut);
		this.Controls.Add(this.button_poista_valinnat);
		this.Controls.Add(this.check_edistynyt);
		this.Controls.Add(this.button_valitse_kaikki);
		this.Controls.Add(this.check_vahvistamaton);
		this.Controls.Add(this.check_normaalit);
		this.Controls.Add(this.group_osoitetarrat);
		this.Controls.Add(this.dataGrid_asiakas);
		this.Controls.Add(this.statusStrip1);
		this.Controls.Add(this.boxi_hakuteksti);
		this.Controls.Add(this.nappula_hae);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.nappula_peruuta);
		this.Controls.Add(this.nappula_valitse);
		this.HelpButton = true;
		this.Location = new System.Drawing.Point(10, 10);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(840, 400);
		this.Name = "Asiakashakulomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Asiakashakulomake";
		this.TopMost = true;
		this.Activated += new System.EventHandler(this.AsiakashakulomakeActivated);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AsiakashakulomakeFormClosing);
		this.Shown += new System.EventHandler(this.AsiakashakulomakeShown);
		this.LocationChanged += new System.EventHandler(this.AsiakashakulomakeLocationChanged);
		this.SizeChanged += new System.EventHandler(this.AsiakashakulomakeSizeChanged);
		this.contextMenuStrip1.ResumeLayout(false);
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.dataGrid_asiakas)).EndInit();
		this.group_osoitetarrat.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).EndInit();
		this.groupLisatietokentat.ResumeLayout(false);
		this.groupAsiakasryhmat.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pictureHaku)).EndInit();
		this.groupBoxTyyppi.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	private System.Windows.Forms.CheckBox check_edistynyt;
	private System.Windows.Forms.CheckBox check_poistetut;
	private System.Windows.Forms.CheckBox check_laskuttamattomat;
	private System.Windows.Forms.Button button_poista_asiakkaat;
	private System.Windows.Forms.CheckBox check_tulosta_reunat;
	private System.Windows.Forms.GroupBox group_osoitetarrat;
	private System.Windows.Forms.Button button_poista_valinnat;
	private System.Windows.Forms.Button button_valitse_kaikki;
	private System.Windows.Forms.Button button_osoitetarrat;
	private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
	/// <summary>
	/// Grid for the search results. Full-row selection with MultiSelect off means SelectedRows
	/// holds at most one row, which is the row the open and merge actions use.
	/// </summary>
	private System.Windows.Forms.DataGridView dataGrid_asiakas;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
	private System.Windows.Forms.StatusStrip statusStrip1;
	private System.Windows.Forms.Button nappula_valitse;
	private System.Windows.Forms.Button nappula_peruuta;
	private System.Windows.Forms.Button nappula_hae;
	/// <summary>
	/// Search box limited to 50 characters. The suggestion popup only queries for 1 to 20
	/// characters.
	/// </summary>
	private System.Windows.Forms.TextBox boxi_hakuteksti;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ComboBox comboLisatietokentat;
	private System.Windows.Forms.GroupBox groupLisatietokentat;
	private System.Windows.Forms.Button buttonLisatietoHaku;
	private System.Windows.Forms.GroupBox groupAsiakasryhmat;
	private System.Windows.Forms.PictureBox pictureHaku;
	private System.Windows.Forms.CheckBox check_normaalit;
	private System.Windows.Forms.CheckBox check_vahvistamaton;
	private System.Windows.Forms.ComboBox combo_asiakasryhma;
	private System.Windows.Forms.ComboBox comboBoxTyyppi;
	private System.Windows.Forms.GroupBox groupBoxTyyppi;
	
	/// <summary>
	/// Osoitetarrojen tulostamiseen liittyvää logiikkaa
	/// </summary>
	List<Asiakas> tulostettavat = new List<Asiakas>();
	/// <summary>
	/// Running count of labels printed so far in the current print job. PrintLabelPage uses it as
	/// the start index of each page, and Button_osoitetarratClick resets it before printing.
	/// </summary>
	int tulostettuYhteensa;

    public CustomerListForm() {
    	// Single-instance rule: a second construction fails before any control is created.
    	if (CustomerListForm.CurrentInstance != null) {
    		throw new Exception();
    	}
    	this.InitializeComponent();
    	// Sets the translated texts and fills the type combo. This must happen before any search,
    	// because BindCustomerTable and suoritaHaku cast comboBoxTyyppi.SelectedItem and need it
    	// to be set.
    	paivitaTekstit();
		DataGridViewExtensions.SetDoubleBuffered(dataGrid_asiakas, true);
		// Registered before the remaining setup, so a failure further down still leaves this
		// instance in CurrentInstance.
		CustomerListForm.CurrentInstance = this;
		// The range start defaults to one month back; the end picker keeps its own default of the
		// current date.
		dateTimePicker_laskutapahtuma_alku.Value = DateTime.Now.AddMonths(-1);
		
    	// Setting Checked raises CheckedChanged when the stored value differs from the designer
    	// default, which shows the extra-field group and saves the settings again.
    	check_edistynyt.Checked = AppSettings.AdvancedCustomerSearchForm;
    	
		// Change level 0 disables delete and restore. Levels 1 and 2 keep them, and
		// Button_poista_asiakkaatClick narrows level 1 further to the user's own customers.
		if (AccessControl2.GetCustomerChangeLevel(0) == 0) {
			button_poista_asiakkaat.Enabled = false;
			buttonPalauta.Enabled = false;
		}

		// Merging needs the highest change level, 2, and the merge setting turned on.
		if (AccessControl2.GetCustomerChangeLevel(0) < 2 || !AppSettings.Asiakaskorttien_yhdistaminen) {
			buttonYhdista.Enabled = false;
		}

		// The search service receives this form.
		this.kontrolleri = new SearchService(this);
		this.dataGrid_asiakas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.dataGrid_asiakas.AllowUserToAddRows = false;
		this.MinimizeBox = false;
		this.MaximizeBox = false;
		
		// Without the second module, deleted customers can be neither listed nor restored.
		if (!LicenseForm.Module2Enabled) {
			check_poistetut.Visible = false;
			buttonPalauta.Visible = false;
		}
		
		// lisätään vetolaatikkoon kaikki asiakasryhmät
		Asiakasryhma kaikki = new Asiakasryhma();
		// Group id 0 with the "all customers" name sits at index 0. suoritaHaku and
		// ButtonAsiakasryhmaClick treat index 0 as "no group", so it must stay the first item.
		kaikki.Asiakasryhma_id = 0;
    	kaikki.Nimi = Language.Translate("Asiakashakulomake", "kaikki_asiakkaat");
    	this.combo_asiakasryhma.Items.Add(kaikki);
    	this.combo_asiakasryhma.SelectedIndex = 0;
    	
    	// A failure while loading groups or extra-field keys is logged and shown. Construction
    	// then continues with whatever items were added before the failure.
    	try {
        	CustomerGroupDao dao = SessionManager.GetCustomerGroupDao();
        	List<Asiakasryhma> ryhmat = ((IGeneerinenDAO<Asiakasryhma>)dao).annaKaikki();
        	for (int i = 0; i < ryhmat.Count; ++i) {
        		// Groups with Poistettu equal to 1 are left out of the list.
        		if (ryhmat[i].Poistettu != 1) {
        			this.combo_asiakasryhma.Items.Add(ryhmat[i]);
        		}
        	}
        	
        	// Lisätietokentät
    		IAsiakkaanLisatiedotAvainDAO avainDAO = SessionManager.annaAsiakkaanLisatiedotAvainDAO();
        	List<AsiakkaanLisatiedotAvain> avaimet = avainDAO.annaKaikki();
			// A plain string is placed at index 0 as the "no extra field" entry. Only items after
			// it are AsiakkaanLisatiedotAvain, which is why suoritaHaku only casts when
			// SelectedIndex is above 0.
			this.comboLisatietokentat.Items.Add(Language.Translate("Asiakashakulomake", "ei_lisatietokenttaa"));
			foreach (AsiakkaanLisatiedotAvain avain in avaimet) {
				if (avain.Poistettu != 1) {
					this.comboLisatietokentat.Items.Add(avain);
				}
			}
		    // Only reached when the load succeeded; otherwise the combo keeps no selection.
		    this.comboLisatietokentat.SelectedIndex = 0;
		} catch (Exception exc) {
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
		}		
		// The worker is created in its field initializer, which runs before this constructor body,
		// so the handlers can be attached here.
		this.bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
		this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
    }

	/// <summary>
	/// Fills every visible text from the translation tables, and also rebuilds the type combo
	/// because its item texts are translated too.
	/// </summary>
	void paivitaTekstit() {
		this.Text = Language.Translate("Asiakashakulomake", "form_otsikko");
    	toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
    	group_osoitetarrat.Text = Language.Translate("Asiakashakulomake", "group_osoitetarrat");
    	label1.Text = Language.Translate("Asiakashakulomake", "label_otsikko");
    	groupAsiakasryhmat.Text = Language.Translate("Asiakashakulomake", "group_asiakasryhma");
    	groupLisatietokentat.Text = Language.Translate("Asiakashakulomake", "group_lisatietokentat");
    	groupBoxTyyppi.Text = Language.Translate("Asiakashakulomake", "group_tyyppi");
    	
    	checkBox_laskuttamattomat_aikavali.Text = Language.Translate("Asiakashakulomake", "check_laskuttamattomat_aikavali");
    	
		nappula_hae.Text = Language.Translate("Asiakashakulomake", "button_hae");
    	buttonLisatietoHaku.Text = Language.Translate("Asiakashakulomake", "button_hae");
    	nappula_peruuta.Text = Language.Translate("Asiakashakulomake", "button_sulje");
    	nappula_valitse.Text = Language.Translate("Asiakashakulomake", "button_valitse");
    	
    	button_osoitetarrat.Text = Language.Translate("Asiakashakulomake", "button_osoitetarrat");
    	button_valitse_kaikki.Text = Language.Translate("Asiakashakulomake", "button_valitse_kaikki");
    	button_poista_valinnat.Text = Language.Translate("Asiakashakulomake", "button_poista_valinnat");
    	button_poista_asiakkaat.Text = Language.Translate("Asiakashakulomake", "button_poista_asiakkaat");
    	buttonYhdista.Text = Language.Translate("Asiakashakulomake", "button_yhdista");
    	
		check_tulosta_reunat.Text = Language.Translate("Asiakashakulomake", "check_tulosta_reunat");
		check_normaalit.Text = Language.Translate("Asiakashakulomake", "check_normaalit");
    	check_vahvistamaton.Text = Language.Translate("Asiakashakulomake", "check_vahvistamattomat");
    	check_edistynyt.Text = Language.Translate("Asiakashakulomake", "check_edistynyt");
    	check_poistetut.Text = Language.Translate("Asiakashakulomake", "check_poistetut");
    	
    	buttonPalauta.Text = Language.Translate("Asiakashakulomake", "button_palauta");
    	check_laskuttamattomat.Text = Language.Translate("Asiakashakulomake", "check_laskuttamattomat");
    	button_laskuta.Text = Language.Translate("Asiakashakulomake", "button_laskuta");
    	buttonEmail.Text = Language.Translate("Asiakashakulomake", "button_email");
    	buttonValitseTaustalle.Text = Language.Translate("Asiakashakulomake", "button_avaa_taustalle");
    	
    	// The available customer types depend on the industry. Industry 7 gets types 1, 2 and 3;
    	// every other industry gets 0, 1 and 2. Selecting index 0 therefore makes type 1 the
    	// default for industry 7 and type 0 for the others.
    	this.comboBoxTyyppi.Items.Clear();
    	if (LicenseForm.Industry != 7) {
    		this.comboBoxTyyppi.Items.Add(new ApuLuokka(0, Language.Translate("Asiakashakulomake", "tyyppi_0")));
    	}
    	this.comboBoxTyyppi.Items.Add(new ApuLuokka(1, Language.Translate("Asiakashakulomake", "tyyppi_1")));
    	this.comboBoxTyyppi.Items.Add(new ApuLuokka(2, Language.Translate("Asiakashakulomake", "tyyppi_2")));
    	if (LicenseForm.Industry == 7) {
    		this.comboBoxTyyppi.Items.Add(new ApuLuokka(3, Language.Translate("Asiakashakulomake", "tyyppi_3")));
    	}
    	this.comboBoxTyyppi.SelectedIndex = 0;
    	
    	toolTip1.SetToolTip(this.buttonYhdista, Language.Translate("Asiakashakulomake", "tooltip_button_yhdista"));
    	toolTip1.SetToolTip(this.buttonAsiakasryhma, Language.Translate("Asiakashakulomake", "tooltip_asiakkaat_ryhmaan"));
    	toolTip1.SetToolTip(this.button_aryhma_pois, Language.Translate("Asiakashakulomake", "tooltip_asiakkaat_pois_ryhmasta"));
    	toolTip1.SetToolTip(this.pictureCsv, Language.Translate("Asiakashakulomake", "tooltip_vie_csv"));
    	toolTip1.SetToolTip(this.boxi_hakuteksti, Language.Translate("Asiakashakulomake", "tooltip_haku_lisavalinnat"));
    	
		// The context menu item names the action it will perform, so its text is the opposite of
		// the current setting.
		if (AppSettings.Lomake_hae_myos_osoitteesta) {
			this.haeOsoitteestaToolStripMenuItem.Text = Language.Translate("Asiakashakulomake", "ala_hae_osoitteesta");
		} else {
			this.haeOsoitteestaToolStripMenuItem.Text = Language.Translate("Asiakashakulomake", "hae_osoitteesta");
		}
	}
	
	/// <summary>
	/// The progress bar is fixed at 50 and only signals that work is running. Update forces the
	/// status strip to repaint at once, which matters when the caller, such as valitse, keeps the
	/// UI thread busy afterwards.
	/// </summary>
	public void ShowSearchProgress() {
		this.pictureHaku.Visible = true;
		this.toolStripProgressBar1.Visible = true;
		this.toolStripProgressBar1.Value = 50;
		this.toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
		this.statusStrip1.Update();			
	}
	/// <summary>
	/// Restores the normal status text and, when there are rows, appends ". " and the row count.
	/// For example, 12 rows append ". 12" followed by the translated "customers listed" text.
	/// </summary>
	public void HideSearchProgress() {
		this.pictureHaku.Visible = false;
		this.toolStripProgressBar1.Visible = false;
		this.toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
		if (dataGrid_asiakas.Rows.Count > 0) {
			this.toolStripStatusLabel1.Text += ". " + dataGrid_asiakas.Rows.Count + Language.Translate("Asiakashakulomake", "label_asiakasta_listattu");
		}
	}
	
	/// <summary>
	/// Binds a ready list of customers without running a search. The empty count lists make the
	/// reservation and visit columns show 0 instead of "?", and with no extra-field key the
	/// extra-field column is not added.
	/// </summary>
	public void ShowCustomers(List<Asiakas> asiakkaat) {
		BindCustomerTable(AppHelpers.ToDataTable(asiakkaat), new List<LaskutettuVaraus>(), new List<LaskutettuVaraus>(), new List<LaskutettuVaraus>(), null, null, null);
	}

	/// <summary>
	/// Adds the display columns to the table, fills them row by row, binds the table and then
	/// decides which columns are visible. The table must contain the columns asiakas_id,
	/// tyontekija_id, omistaja_id, tyyppi, luku5, luku1, teksti5, aikatunniste and the others named
	/// below, or the indexers throw. A null table clears the grid and skips the rest.
	/// </summary>
	public void BindCustomerTable(DataTable taulukko, List<LaskutettuVaraus> varaustenmaara, List<LaskutettuVaraus> kayntienmaara, List<LaskutettuVaraus> tapahtumat, AsiakkaanLisatiedotAvain lisatieto, List<AsiakkaanLisatiedotArvo> lisatietoArvot, List<Asiakas> relaatiot) {
		if (taulukko == null) {
			this.dataGridiin = taulukko;
			this.dataGrid_asiakas.DataSource = this.dataGridiin;
			this.dataGrid_asiakas.Refresh();
			return;
		}
		
		// Uses the type chosen in the combo, not each row's own type, to pick headers and relation
		// behaviour.
		int tyyppi = ((ApuLuokka)this.comboBoxTyyppi.SelectedItem).Luku;
		
		// Unbinding and clearing the columns also removes the previous tick column, so every new
		// result starts with no rows ticked.
		this.dataGrid_asiakas.DataSource = null;
		this.dataGrid_asiakas.Columns.Clear();
		
		// These columns exist only for display and are filled in the loop below. They are added to
		// the table itself, so the same table must not be passed here twice, because adding a
		// column name that already exists throws.
		DataColumn kentta = new DataColumn("naytettava_sukupuoli");
		taulukko.Columns.Add(kentta);
		
		kentta = new DataColumn("relaatio");
		taulukko.Columns.Add(kentta);
		
		kentta = new DataColumn("asiakas_id_naytettava");
		taulukko.Columns.Add(kentta);
		
		kentta = new DataColumn("varaukset");
		taulukko.Columns.Add(kentta);
		
		kentta = new DataColumn("kaynnit");
		taulukko.Columns.Add(kentta);
		
		kentta = new DataColumn("huomioitavaa");
		taulukko.Columns.Add(kentta);
		
		kentta = new DataColumn("tyontekija");
		taulukko.Columns.Add(kentta);
		
		if (lisatieto != null) {
			kentta = new DataColumn("lisatieto");
			taulukko.Columns.Add(kentta);
		}
		
		// With the new customer view, teksti5 is moved to the third position; aikatunniste is
		// moved after all the columns added above.
		if (AppSettings.UseNewCustomerView) {
			taulukko.Columns["teksti5"].SetOrdinal(2);
		}
		taulukko.Columns["aikatunniste"].SetOrdinal(taulukko.Columns.Count - 1);
		
		// The ids are converted through strings, so a DBNull in any of these columns makes
		// Convert.ToInt32 throw.
		foreach (DataRow rivi in taulukko.Rows) {
			int asiakas_id = Convert.ToInt32(rivi["asiakas_id"].ToString());
			int tyontekija_id = Convert.ToInt32(rivi["tyontekija_id"].ToString());
			int relaatio_id = Convert.ToInt32(rivi["omistaja_id"].ToString());
			
			int asiakastyyppi = Convert.ToInt32(rivi["tyyppi"].ToString());
			int sukupuoli = Convert.ToInt32(rivi["luku5"].ToString());
			int taydellinenSukupuoli = Convert.ToInt32(rivi["luku1"].ToString());
			// Type 3 customers use their own gender texts: luku1 equal to 0 gives the key
			// "sukupuoli_<luku5>_tyyppi_3", any other value gives "luku1_sukupuoli_<luku5>". For
			// example, type 3 with luku1 = 0 and luku5 = 2 looks up "sukupuoli_2_tyyppi_3". Other
			// types use "sukupuoli_<luku5>".
			if (asiakastyyppi == 3) {
				if (taydellinenSukupuoli == 0) {
					rivi["naytettava_sukupuoli"] = Language.Translate("Asiakas", "sukupuoli_" + sukupuoli + "_tyyppi_3");
				} else {
					rivi["naytettava_sukupuoli"] = Language.Translate("Asiakas", "luku1_sukupuoli_" + sukupuoli);
				}
			} else {
				rivi["naytettava_sukupuoli"] = Language.Translate("Asiakas", "sukupuoli_" + sukupuoli);
			}
			
			// Negative ids are shown without the sign: -15 shows as 15.
			rivi["asiakas_id_naytettava"] = Math.Abs(asiakas_id);
			// "?" stays in place when the count lists are null, which tells an unknown count apart
			// from a real 0.
			rivi["varaukset"] = "?";
			rivi["kaynnit"] = "?";
			// The first value whose Asiakas_id matches is used. A customer without a value leaves
			// the cell empty.
			if (lisatietoArvot != null) {
				foreach (AsiakkaanLisatiedotArvo arvo in lisatietoArvot) {
					if (arvo.Asiakas_id == asiakas_id) {
						rivi["lisatieto"] = arvo.Arvo;
						break;
					}
				}
			}
			// In these lists Varaus_id carries the customer id and Toimipiste_id carries the
			// count; a customer missing from a list gets 0.
			if (varaustenmaara != null && kayntienmaara != null) {
				rivi["varaukset"] = 0;
				rivi["kaynnit"] = 0;
				foreach (LaskutettuVaraus jo in varaustenmaara) {
					if (jo.Varaus_id == asiakas_id) {
						rivi["varaukset"] = jo.Toimipiste_id;
						break;
					}
				}
				foreach (LaskutettuVaraus yo in kayntienmaara) {
					if (yo.Varaus_id == asiakas_id) {
						rivi["kaynnit"] = yo.Toimipiste_id;
						break;
					}
				}
			}
			// Only in advanced mode. A customer with a positive count in tapahtumat is marked as
			// having uninvoiced events. tapahtumat must not be null here, and ShowCustomers passes
			// an empty list for that reason.
			if (check_edistynyt.Checked) {
				foreach (LaskutettuVaraus hj in tapahtumat) {
					if (hj.Varaus_id == asiakas_id) {
						if (hj.Toimipiste_id > 0) {
							rivi["huomioitavaa"] = Language.Translate("Asiakashakulomake", "laskuttamattomia_tapahtumia");
						} else {
							rivi["huomioitavaa"] = "";
						}
						break;
					}
				}
				// Ids 0 and -1 mean no employee, so the cell stays empty.
				if (tyontekija_id != 0 && tyontekija_id != -1) {
					rivi["tyontekija"] = SessionManager.annaNimi(tyontekija_id);
				}
			}
			// Relation handling only applies to industry 7 and types other than 2. Type 1 counts
			// the related customers whose Omistaja_id points to this customer and who are not
			// deleted: three with owner 42, one of them deleted, gives 2. Any other type shows the
			// customer named by this row's omistaja_id.
			if (LicenseForm.Industry == 7 && tyyppi != 2 && relaatiot != null) {
				if (tyyppi == 1) {
					int maara = 0;
					foreach (Asiakas a in relaatiot) {
						if (a.Omistaja_id == asiakas_id && a.Poistettu != 1) {
							++maara;
						}
					}
					rivi["relaatio"] = maara;
				} else {
					foreach (Asiakas a in relaatiot) {
						if (a.Asiakas_id == relaatio_id) {
							rivi["relaatio"] = a.ToString();
							break;
						}
					}
				}
			}
		}
		// Binding creates one grid column per table column, including the display columns added
		// above.
		this.dataGridiin = taulukko;
		this.dataGrid_asiakas.DataSource = this.dataGridiin;
		
		// Every bound column starts hidden and read-only, and only the columns named below are
		// made visible again. A newly added table column therefore stays hidden until it is added
		// here.
		foreach (DataGridViewColumn sarake in this.dataGrid_asiakas.Columns) {
			sarake.Visible = false;
			sarake.ReadOnly = true;
		}
		
		this.dataGrid_asiakas.Columns["etunimi"].Visible = true;
		this.dataGrid_asiakas.Columns["sukunimi"].Visible = true;
		this.dataGrid_asiakas.Columns["puhelinnumero"].Visible = true;
		this.dataGrid_asiakas.Columns["teksti5"].Visible = true;
		this.dataGrid_asiakas.Columns["teksti5"].Width = 90;
		// Type 3 uses its own headers and also shows postal town, street address, gender and
		// relation. Email and teksti1 appear only in advanced mode.
		if (tyyppi == 3) {
			this.dataGrid_asiakas.Columns["etunimi"].HeaderText = Language.Translate("Asiakashakulomake", "column_etunimi_tyyppi_3");
			this.dataGrid_asiakas.Columns["sukunimi"].HeaderText = Language.Translate("Asiakashakulomake", "column_sukunimi_tyyppi_3");
			this.dataGrid_asiakas.Columns["puhelinnumero"].HeaderText = Language.Translate("Asiakashakulomake", "column_puhelin_tyyppi_3");
			this.dataGrid_asiakas.Columns["teksti5"].HeaderText = Language.Translate("Asiakashakulomake", "column_syntymavuosi_tyyppi_3");
			this.dataGrid_asiakas.Columns["postipaikka"].Visible = true;
			this.dataGrid_asiakas.Columns["postipaikka"].HeaderText = Language.Translate("Asiakashakulomake", "column_postipaikka_tyyppi_3");
			this.dataGrid_asiakas.Columns["lahiosoite"].Visible = true;
			this.dataGrid_asiakas.Columns["lahiosoite"].HeaderText = Language.Translate("Asiakashakulomake", "column_lahiosoite_tyyppi_3");
			this.dataGrid_asiakas.Columns["naytettava_sukupuoli"].Visible = true;
			this.dataGrid_asiakas.Columns["naytettava_sukupuoli"].HeaderText = Language.Translate("Asiakashakulomake", "column_sukupuoli");
			this.dataGrid_asiakas.Columns["relaatio"].Visible = true;
			this.dataGrid_asiakas.Columns["relaatio"].HeaderText = Language.Translate("Asiakashakulomake", "column_relaatio", "asiakastyyppi=3");
			if (check_edistynyt.Checked) {
				this.dataGrid_asiakas.Columns["sahkoposti"].Visible = true;
				this.dataGrid_asiakas.Columns["sahkoposti"].HeaderText = Language.Translate("Asiakashakulomake", "column_sahkoposti_tyyppi_3");
				this.dataGrid_asiakas.Columns["teksti1"].Visible = true;
				this.dataGrid_asiakas.Columns["teksti1"].HeaderText = Language.Translate("Asiakashakulomake", "column_teksti1_tyyppi_3");
			}
		} else {
			this.dataGrid_asiakas.Columns["etunimi"].HeaderText = Language.Translate("Asiakashakulomake", "column_etunimi");
			this.dataGrid_asiakas.Columns["sukunimi"].HeaderText = Language.Translate("Asiakashakulomake", "column_sukunimi");
			this.dataGrid_asiakas.Columns["puhelinnumero"].HeaderText = Language.Translate("Asiakashakulomake", "column_puhelin");
			this.dataGrid_asiakas.Columns["teksti5"].HeaderText = Language.Translate("Asiakashakulomake", "column_syntymavuosi");
			this.dataGrid_asiakas.Columns["sahkoposti"].Visible = true;
			this.dataGrid_asiakas.Columns["sahkoposti"].HeaderText = Language.Translate("Asiakashakulomake", "column_sahkoposti");
			this.dataGrid_asiakas.Columns["osoite"].Visible = true;
			this.dataGrid_asiakas.Columns["osoite"].HeaderText = Language.Translate("Asiakashakulomake", "column_osoite");
			if (LicenseForm.Industry == 7 && tyyppi == 1) {
				this.dataGrid_asiakas.Columns["relaatio"].Visible = true;
				this.dataGrid_asiakas.Columns["relaatio"].HeaderText = Language.Translate("Asiakashakulomake", "column_relaatio", "asiakastyyppi=1");
			}
			if (check_edistynyt.Checked) {
				// For industry 7, the company and business-id columns are shown only for type 2.
				if (LicenseForm.Industry != 7 || tyyppi == 2) {
					this.dataGrid_asiakas.Columns["teksti6"].Visible = true;
					this.dataGrid_asiakas.Columns["teksti6"].HeaderText = Language.Translate("Asiakashakulomake", "column_yritys");
					this.dataGrid_asiakas.Columns["teksti7"].Visible = true;
					this.dataGrid_asiakas.Columns["teksti7"].HeaderText = Language.Translate("Asiakashakulomake", "column_ytunnus");
					this.dataGrid_asiakas.Columns["teksti7"].Width = 60;
				}
			}
		}
		this.dataGrid_asiakas.Columns["varaukset"].Visible = true;
		this.dataGrid_asiakas.Columns["varaukset"].HeaderText = Language.Translate("Asiakashakulomake", "column_varaukset");
		this.dataGrid_asiakas.Columns["varaukset"].Width = 60;
		this.dataGrid_asiakas.Columns["kaynnit"].Visible = true;
		this.dataGrid_asiakas.Columns["kaynnit"].HeaderText = Language.Translate("Asiakashakulomake", "column_kaynnit");
		this.dataGrid_asiakas.Columns["kaynnit"].Width = 60;
		if (check_edistynyt.Checked) {
			this.dataGrid_asiakas.Columns["asiakas_id_naytettava"].Visible = true;
			this.dataGrid_asiakas.Columns["asiakas_id_naytettava"].HeaderText = Language.Translate("Asiakashakulomake", "column_id");
			this.dataGrid_asiakas.Columns["asiakas_id_naytettava"].Width = 45;
			if (LicenseForm.AllowOnline) {
				this.dataGrid_asiakas.Columns["aikatunniste"].Visible = true;
				this.dataGrid_asiakas.Columns["aikatunniste"].HeaderText = Language.Translate("Asiakashakulomake", "column_aikatunniste");
				this.dataGrid_asiakas.Columns["aikatunniste"].Width = 90;
			}
			this.dataGrid_asiakas.Columns["huomioitavaa"].Visible = true;
			this.dataGrid_asiakas.Columns["huomioitavaa"].HeaderText = Language.Translate("Asiakashakulomake", "column_huomioitavaa");
			this.dataGrid_asiakas.Columns["huomioitavaa"].Width = 90;
			this.dataGrid_asiakas.Columns["tyontekija"].Visible = true;
			this.dataGrid_asiakas.Columns["tyontekija"].HeaderText = Language.Translate("Asiakashakulomake", "column_tyontekija");
			this.dataGrid_asiakas.Columns["tyontekija"].Width = 90;
		}
		if (lisatieto != null) {
			this.dataGrid_asiakas.Columns["lisatieto"].Visible = true;
			this.dataGrid_asiakas.Columns["lisatieto"].HeaderText = lisatieto.Nimi;
		}

		// The tick column is not bound and is inserted after binding, so it lives only in the grid
		// cells and not in dataGridiin. Every bulk action reads rivi.Cells["valinta"]. It stays
		// editable because the read-only loop above ran before it was added.
		DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
		check.HeaderText = Language.Translate("Asiakashakulomake", "column_valinta");
		check.Name = "valinta";
		check.Width = 45;
		
		this.dataGrid_asiakas.Columns.Insert(0, check);
		
		// Highlighting is applied only when deleted customers are included in the search.
		if (check_poistetut.Checked) {
			AppHelpers.HighlightSpecialRows(dataGrid_asiakas);
		}
		
		this.dataGrid_asiakas.Refresh();
	}

	/// <summary>
	/// Rows.Find needs a primary key on the bound table.
	/// </summary>
	public void RemoveCustomer(Asiakas poistettu) {
		// The list may be empty or show other customers than the one deleted on a card.
		DataRow nape = dataGridiin != null ? dataGridiin.Rows.Find(poistettu.Asiakas_id) : null;
		// Nothing to do when the deleted customer is not in the current list.
		if (nape == null) return;
		dataGridiin.Rows.Remove(nape);
		// The selected row may have been the removed one, so opening is disabled until a row is
		// entered again.
		this.nappula_valitse.Enabled = false;
	}

	/// <summary>
	/// Closes any open suggestion popup, then reads every filter from the controls on the UI thread
	/// and hands them to the worker as one array. The order of the twelve items must match the
	/// casts in bgWorker_DoWork. Index 0 of either combo means "no filter": group id 0 and a null
	/// extra-field key.
	/// </summary>
	private void suoritaHaku(bool haeLisatiedosta) {
		if (ehdottaja != null) {
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
		}
			
		int asiakasryhma = 0;
		if (combo_asiakasryhma.SelectedIndex > 0) {
			asiakasryhma = (combo_asiakasryhma.SelectedItem as Asiakasryhma).Asiakasryhma_id;
		}
		AsiakkaanLisatiedotAvain avain = null;
		if (comboLisatietokentat.SelectedIndex > 0) {
			avain = comboLisatietokentat.SelectedItem as AsiakkaanLisatiedotAvain;
		}

		object[] parametrit = new object[] { 
			this.boxi_hakuteksti.Text.Trim(), 
			this.check_normaalit.Checked, 
			this.check_vahvistamaton.Checked, 
			this.check_poistetut.Checked, 
			this.check_laskuttamattomat.Checked, 
			asiakasryhma, 
			this.checkBox_laskuttamattomat_aikavali.Checked, 
			this.dateTimePicker_laskutapahtuma_alku.Value, 
			this.dateTimePicker_laskutapahtuma_loppu.Value, 
			avain, 
			haeLisatiedosta, 
			((ApuLuokka)this.comboBoxTyyppi.SelectedItem).Luku 
		};
		
		ShowSearchProgress();
		// The caller must make sure the worker is idle first, because RunWorkerAsync throws while
		// it is busy.
		bgWorker.RunWorkerAsync(parametrit);
	}
	
	/// <summary>
	/// A click during a running search only records that a normal search should follow; several
	/// clicks still lead to a single follow-up search.
	/// </summary>
	void Nappula_haeClick(object sender, EventArgs e) {
		if (bgWorker.IsBusy) {
			// Jos edellinen haku on vielä kesken, niin suoritetaan seuraava haku edellisen päätyttyä.
			suoritaSeuraavaHaku = 1;
			return;
		}
		suoritaHaku(false);
	}
	
	/// <summary>
	/// Opens the selected row's customer in a new card inside the main window. The card is
	/// activated unless it is opened in the background. The whole table is scanned and the last row
	/// with the same asiakas_id wins. The (int) casts require asiakas_id to hold boxed int values.
	/// </summary>
	void valitse(bool avaaTaustalle) {
		ShowSearchProgress();
		int valittu = 0;
		if (this.dataGrid_asiakas.SelectedRows.Count == 1) {
			valittu = (int)dataGrid_asiakas.SelectedRows[0].Cells["asiakas_id"].Value;
			DataRow nape = null;
			foreach (DataRow rivi in this.dataGridiin.Rows) {
				if (valittu == (int)rivi["asiakas_id"]) {
					nape = rivi;
				}
			}
			if (nape != null) {	
				Asiakas a = new Asiakas(nape);
		    	CustomerForm lomake = new CustomerForm();
				lomake.MdiParent = (Form)SessionManager.GetMainForm();
				lomake.naytaLomake(a, !avaaTaustalle);
			}
		}
		// Progress is hidden and the search form may close even when no row was selected.
		HideSearchProgress();
		if (AppSettings.CloseSearchFormOnCustomer) {
			Close();
		}
	}

	void Nappula_valitseClick(object sender, EventArgs e) {
		valitse(false);
	}
	
	void Nappula_peruutaClick(object sender, EventArgs e) {
		this.Close();
	}

	/// <summary>
	/// Clears the single-instance slot so a new form can be created, and disposes the suggestion
	/// popup, which would otherwise outlive this form.
	/// </summary>
	void AsiakashakulomakeFormClosing(object sender, FormClosingEventArgs e) {
		this.kontrolleri = null;
		CustomerListForm.CurrentInstance = null;
		
		if (ehdottaja != null) {
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
		}
	}
	
	/// <summary>
	/// Runs on RowLeave; the button is disabled only when no row remains selected.
	/// </summary>
	void DataGrid_PiilotaValitse(object sender, DataGridViewCellEventArgs e) {
		if (this.dataGrid_asiakas.SelectedRows.Count == 0) {
			this.nappula_valitse.Enabled = false;
		}
	}

	void DataGrid_RowEnter(object sender, DataGridViewCellEventArgs e) {
		this.nappula_valitse.Enabled = true;
	}
	
	/// <summary>
	/// Each rebind recreates the grid columns, so the deleted flag column is hidden again after
	/// every binding.
	/// </summary>
	void DataGrid_asiakasDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
		this.dataGrid_asiakas.Columns["poistettu"].Visible = false;
	}
	
	/// <summary>
	/// Sorting reorders the rows, so the highlighting is applied again after each sort.
	/// </summary>
	void DataGrid_Sorted(object sender, System.EventArgs e) {
		AppHelpers.HighlightSpecialRows(dataGrid_asiakas);
	}

	/// <summary>
	/// Collects the ticked customers into tulostettavat and prints them as labels. Rows whose cells
	/// cannot be converted are skipped silently. Nothing happens when no row is ticked.
	/// </summary>
	void Button_osoitetarratClick(object sender, System.EventArgs e) {
		List<int> valitut = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					valitut.Add(asiakas_id);
				}
			} catch (Exception) { }
		}

		if (valitut.Count == 0) {
			return;
		}

		tulostettavat.Clear();
		// Customers are added in the order of the ticked ids, which follows the grid's current row
		// order, so the labels print in the order shown.
		foreach (int asiakas_id in valitut) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					tulostettavat.Add(a);
					break;
				}
			}
		}

		PrintDocument pd = new PrintDocument();
	    pd.PrintPage += new PrintPageEventHandler(PrintLabelPage);
	    PrintDialog printerDialog = new PrintDialog();
	    printerDialog.Document = pd;
	        
        if (printerDialog.ShowDialog() == DialogResult.OK) {
        	// The page handler continues from this counter on each page, so it must be zero before
        	// printing starts.
        	tulostettuYhteensa = 0;
        	pd.Print();
        }
	}

	/// <summary>
	/// Tulostaa osoitetarroja
	/// </summary>
	public void PrintLabelPage(object sender, PrintPageEventArgs e) {
		// Each page holds 3 columns by 8 rows, so 24 labels. Here "rivi" counts the column within
		// a row and "sivu" counts the label row on the page.
		int SARAKKEITA = 3;
		int RIVEJA = 8;
		int SIVUMAARA = SARAKKEITA * RIVEJA;
		
		// Kirjoitattujen rivien määrä
		int kirjoitetut = 0;
		
		// Each page starts from the overall count. With 30 customers, the first page prints items
		// 0 to 23 and asks for another page; the second page starts at 24, prints 6 and stops.
		int tulostettuSivulle = tulostettuYhteensa;
		int sivu = 0;
		int rivi = 0;
		
		int leveys = e.PageBounds.Width;
		int korkeus = e.PageBounds.Height;
		// Page bounds are in hundredths of an inch. For an 827 by 1169 page: side margin (int)12.4
		// = 12, top margin 23, label width (827 - 24) / 3 = 267, label height (1169 - 46) / 8 =
		// 140.
		int vasen_reuna = (int)((float)leveys * 0.015f);
		int yla_reuna = (int)((float)korkeus * 0.02f);
		int x_marginaali = 5;

		int leveys_tarralle = (leveys - vasen_reuna * 2) / SARAKKEITA;
		int korkeus_tarralle = (korkeus - yla_reuna * 2) / RIVEJA;
		
		Font fontti = new Font("Arial", 14);
		Pen kehys = new Pen(System.Drawing.Color.Black, 1f);

		while (tulostettuSivulle < tulostettavat.Count && kirjoitetut < SIVUMAARA) {
			Asiakas asiakas = tulostettavat[tulostettuSivulle];
			
			// The cell position comes from the column and row index: with the sizes above, column
			// 1 in row 2 starts at left 12 + 267 = 279 and top 23 + 280 = 303.
			int left = vasen_reuna + rivi * leveys_tarralle;
			int top = yla_reuna + sivu * korkeus_tarralle;
			int right = left + leveys_tarralle - 1;
			int bottom = top + korkeus_tarralle - 1;
			// Draws a rounded frame inset by 5 units. The straight edges stop 10 units short of
			// each corner, where a quarter arc of a 20-unit circle closes the gap.
			if (check_tulosta_reunat.Checked) {
				// tulostetaan kulmat kehykseen
				e.Graphics.DrawLine(kehys, left + x_marginaali + 10, top + x_marginaali, right - x_marginaali - 10, top + x_marginaali); // yläreuna
				e.Graphics.DrawLine(kehys, left + x_marginaali + 10, bottom - x_marginaali, right - x_marginaali - 10, bottom - x_marginaali); // alareuna
				e.Graphics.DrawLine(kehys, left + x_marginaali, top + x_marginaali + 10, left + x_marginaali, bottom - x_marginaali - 10); // vasen reuna
				e.Graphics.DrawLine(kehys, right - x_marginaali, top + x_marginaali + 10, right - x_marginaali, bottom - x_marginaali - 10); // oikea reuna
				e.Graphics.DrawArc(kehys, left + x_marginaali, top + x_marginaali, 20, 20, 180, 90); // vasen yläkulma
				e.Graphics.DrawArc(kehys, right - x_marginaali - 20, top + x_marginaali, 20, 20, 270, 90); // oikea yläkulma
				e.Graphics.DrawArc(kehys, right - x_marginaali - 20, bottom - x_marginaali - 20, 20, 20, 0, 90); // oikea alakulma
				e.Graphics.DrawArc(kehys, left + x_marginaali, bottom - x_marginaali - 20, 20, 20, 90, 90); // vasen alakulma
			}

			// Four lines at 20-unit steps: name, company (teksti6), street address, then postal
			// code and town.
			int y = top + 20;
			int x = left + 20;
			
			e.Graphics.DrawString(asiakas.Etunimi + " " + asiakas.Sukunimi, fontti, Brushes.Black, x, y);
			y += 20;
			e.Graphics.DrawString(asiakas.Teksti6, fontti, Brushes.Black, x, y);
			y += 20;
			e.Graphics.DrawString(asiakas.Lahiosoite, fontti, Brushes.Black, x, y);
			y += 20;
			e.Graphics.DrawString(asiakas.Postinumero + ", " + asiakas.Postipaikka, fontti, Brushes.Black, x, y);
			y += 20;
			
			// After the third column the next label moves to the start of the next row.
			if (rivi == SARAKKEITA - 1) {
				rivi = 0;
				sivu += 1;
			} else {
				rivi += 1;
			}
			++tulostettuSivulle;
			++tulostettuYhteensa;
			++kirjoitetut;
		}
		// More pages are requested only while customers remain, and the print system then calls
		// this handler again.
		if (tulostettuSivulle < tulostettavat.Count) {
			e.HasMorePages = true;
		} else {
			e.HasMorePages = false;
		}
	}

	/// <summary>
	/// Opens the selected customer as an active card. Unlike valitse, this shows no progress and
	/// only closes the search form when a row was found.
	/// </summary>
	void DataGrid_asiakasCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
		int valittu = 0;
		if (this.dataGrid_asiakas.SelectedRows.Count == 1) {
			valittu = (int)dataGrid_asiakas.SelectedRows[0].Cells["asiakas_id"].Value;
			DataRow nape = null;
			foreach (DataRow rivi in this.dataGridiin.Rows) {
				if (valittu == (int)rivi["asiakas_id"]) {
					nape = rivi;
				}
			}
			if (nape != null) {	
				Asiakas a = new Asiakas(nape);
		    	CustomerForm lomake = new CustomerForm();
				lomake.MdiParent = (Form)SessionManager.GetMainForm();
				lomake.naytaLomake(a, true);
				if (AppSettings.CloseSearchFormOnCustomer) {
					Close();
				}
			}
		}
	}
	
	/// <summary>
	/// Ticks every row. The checkbox cells exist only while a result is bound.
	/// </summary>
	void Button_valitse_kaikkiClick(object sender, System.EventArgs e) {
		foreach (DataGridViewRow rivi in this.dataGrid_asiakas.Rows) {
			rivi.Cells["valinta"].Value = true;
		}
	}
	
	void Button_poista_valinnatClick(object sender, EventArgs e) {
		foreach (DataGridViewRow rivi in this.dataGrid_asiakas.Rows) {
			rivi.Cells["valinta"].Value = false;
		}
	}
	
	/// <summary>
	/// Soft-deletes the ticked customers after asking for confirmation. With change level 2 any
	/// customer qualifies; with level 1 only customers whose Tyontekija_id equals the logged-in
	/// employee's. Customers that fail the check are left out without notice.
	/// </summary>
	void Button_poista_asiakkaatClick(object sender, System.EventArgs e) {
		List<Asiakas> poistettavat = new List<Asiakas>();
		List<int> valitut = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					valitut.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		
		if (valitut.Count == 0) {
			return;
		}
		
		foreach (int asiakas_id in valitut) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					// The level is read again for each row, so a changed permission takes effect
					// at once.
					if (AccessControl2.GetCustomerChangeLevel(0) == 2
					    ||
					    (AccessControl2.GetCustomerChangeLevel(0) == 1 && SessionManager.LoggedInEmployee != null && SessionManager.LoggedInEmployee.Tyontekija_id == a.Tyontekija_id)
					   ) {
						poistettavat.Add(a);
						break;
					}
				}
			}
		}
		
		if (poistettavat.Count == 0) {
			return;
		}
		
		MessageBoxEx lomake = SessionManager.CreateQuestionBox();
    	lomake.Caption = Language.Translate("Asiakashakulomake", "poisto_otsikko");
    	lomake.Text = Language.Translate("Asiakashakulomake", "poisto_1") + poistettavat.Count + Language.Translate("Asiakashakulomake", "poisto_2");
    	// The question box returns the text "ei" for No; any other answer goes on with the delete.
    	if (lomake.Show() == "ei") {
    		// ei poisteta
    		return;
    	}
		// Poistetaan tietokannasta
		try {
			IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
			foreach (Asiakas a in poistettavat) {
				// Deleting only sets the flag to 1 and saves the customer, which lets
				// ButtonPalautaClick undo it.
				a.Poistettu = 1;
				asiakasDAO.paivita(a);
			}
		} catch (Exception exc) {
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
		}			
		
		// Haetaan näkymä uusiksi
		this.Nappula_haeClick(null, null);
	}
	
	/// <summary>
	/// Shows the extra-field search only in advanced mode and stores the choice immediately. The
	/// grid columns change only at the next bind.
	/// </summary>
	void Check_edistynytCheckedChanged(object sender, EventArgs e) {
		this.groupLisatietokentat.Visible = check_edistynyt.Checked;
		AppSettings.AdvancedCustomerSearchForm = check_edistynyt.Checked;
		AppSettings.SaveSettings();
	}
	
	/// <summary>
	/// Restores ticked rows whose poistettu cell is 1 by setting the flag back to 0. Ticked rows
	/// that are not deleted are ignored.
	/// </summary>
	void ButtonPalautaClick(object sender, System.EventArgs e) {
		List<Asiakas> palautettavat = new List<Asiakas>();
		List<int> valitut = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value) && Convert.ToInt32(rivi.Cells["poistettu"].Value) == 1) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					valitut.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		if (valitut.Count == 0) {
			return;
		}
		
		foreach (int asiakas_id in valitut) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					palautettavat.Add(a);
					break;
				}
			}
		}
		
		if (palautettavat.Count == 0) {
			return;
		}
		
		MessageBoxEx lomake = SessionManager.CreateQuestionBox();
    	lomake.Caption = Language.Translate("Asiakashakulomake", "vahv_palautus_otsikko");
    	lomake.Text = Language.Translate("Asiakashakulomake", "vahv_palautus_1") + palautettavat.Count + Language.Translate("Asiakashakulomake", "vahv_palautus_2");
    	if (lomake.Show() == "ei") {
    		// ei palauteta
    		return;
    	}
		// Palautetaan poistetut
		try {
			IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
			foreach (Asiakas a in palautettavat) {
				a.Poistettu = 0;
				asiakasDAO.paivita(a);
			}
		} catch (Exception exc) {
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
		}			
		
		// Haetaan näkymä uusiksi
		this.Nappula_haeClick(null, null);
	}

	/// <summary>
	/// Puts the cursor in the search box when the form first appears.
	/// </summary>
	void AsiakashakulomakeShown(object sender, EventArgs e) {
		this.boxi_hakuteksti.Focus();
	}
	
	/// <summary>
	/// Creates one invoice for each ticked customer who has invoiceable events and links those
	/// events to it. It then offers to open the new invoices in the ledger form.
	/// </summary>
	void Button_laskutaClick(object sender, EventArgs e) {
		// Luodaan kokoelma jo laskutettavista laskuista.
		List<Lasku> laskut = new List<Lasku>();
		// valittujen asiakkaiden id:t
		List<int> asiakkaat = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					asiakkaat.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		
		if (asiakkaat.Count == 0) {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu");
        	varoitus.Show();
			return;
		}
		
		try {
    		ILaskuDAO laskuDAO = SessionManager.annaLaskuDAO();
			ILaskutapahtumaDAO laskutapahtumaDAO = SessionManager.annaLaskutapahtumaDAO();
			
			List<Laskutapahtuma> tapahtumat = new List<Laskutapahtuma>();
			// Each customer's events are fetched again from the DAO; the list variable is reused
			// across customers.
			foreach (int asiakas in asiakkaat) {
				// Haetaan kaikki tapahtumat ja käyntikerrat, jotka veloitetaan kyseiseltä asiakkaalta
				tapahtumat.Clear();
				tapahtumat = laskutapahtumaDAO.haeAsiakkaalla(asiakas, true, true);
		        // Jos ollaan laskuttamassa vain aikavälillä olevia, niin filtteröidään tapahtumat
		        if (check_laskuttamattomat.Checked && checkBox_laskuttamattomat_aikavali.Checked) {
		        	DateTime aikaAlku = dateTimePicker_laskutapahtuma_alku.Value.Date;
					DateTime aikaLoppu = dateTimePicker_laskutapahtuma_loppu.Value;
					aikaLoppu = new DateTime(aikaLoppu.Year, aikaLoppu.Month, aikaLoppu.Day, 23, 59, 59);
					
					// The index advances only when an event is kept. After RemoveAt, the next
					// event has moved into the same index.
					for (int i = 0; i < tapahtumat.Count; /* ei lisätä i aina ylärajaan */) {
						if (tapahtumat[i].Paivamaara >= aikaAlku && tapahtumat[i].Paivamaara <= aikaLoppu) {
							++i;
							continue;
						} else {
							tapahtumat.RemoveAt(i);
						}
					}
		        }

	        	// Jos asiakkaalla on laskutettavia tapahtumia, niin luodaan lasku
        		if (tapahtumat.Count > 0) {
					Lasku lasku = new Lasku();
	        		lasku.Asiakas_id = asiakas;
	        		lasku.Paivamaara = DateTime.Now.Date;
					lasku.Erapaiva = DateTime.Now.AddDays(AppSettings.InvoicePaymentDays).Date;
	        		
	        		// Määritellään laskun lähetystapa.
	        		// Sähköposti menee päälle aina jos jossain asiakkaalla toimii
	        		foreach (Laskutapahtuma tapahtuma in tapahtumat) {
	        			// The send method with the highest value among the events wins; the code's
	        			// own comment ties the higher value to email.
	        			if (tapahtuma.Laskun_lahetys_tapa > lasku.Laskun_lahetys_tapa) {
	        				lasku.Laskun_lahetys_tapa = tapahtuma.Laskun_lahetys_tapa;
	        			}
	        		}
	        		
	        		// Lisätään lasku tietokantaan, jotta saadaan lasku_id
					laskuDAO.tallenna(lasku);

					// Lisätään viitenumero
					lasku.lisaaViitenumero();
					// The invoice is saved first to get its id, and the reference number is added
					// and saved afterwards.
					laskuDAO.paivita(lasku);
					
					// Käydään myös lisäämässä lasku kerrallaan laskutettavien laskujen kokoelmaan
					laskut.Add(lasku);

					// Lisätään jokaiseen tapahtumaan nyt saatu lasku_id
					foreach (Laskutapahtuma tapahtuma in tapahtumat) {
						// Each event is linked to the invoice and saved one by one.
						tapahtuma.Lasku_id = lasku.Lasku_id;
						laskutapahtumaDAO.paivita(tapahtuma);
					}
				}
        	}
		} catch (Exception exc) {
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
			// An error stops the loop. Invoices created before it stay saved but are not offered
			// for opening.
			return;
		}
		
    	if (laskut.Count > 0) {
    		MessageBoxEx lomake = SessionManager.CreateQuestionBox();
        	lomake.Caption = Language.Translate("Asiakashakulomake", "laskuja_luotu_otsikko");
        	lomake.Text = Language.Translate("Asiakashakulomake", "laskuja_luotu_1") + laskut.Count + Language.Translate("Asiakashakulomake", "laskuja_luotu_2");
        	if (lomake.Show() == "ei") {
        		// ei avata lomaketta
        		return;
        	}
        	
			LedgerForm laskuNakyma = new LedgerForm(laskut);
			laskuNakyma.MdiParent = (Form)SessionManager.GetMainForm();
			laskuNakyma.ShowCascaded();
    	} else {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_laskuja_luotu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_laskuja_luotu");
        	varoitus.Show();
    	}
	}
	/// <summary>
	/// Opens the email form addressed to the ticked customers. Customers whose email has no '@' are
	/// listed and the user confirms before continuing; with no address left, nothing opens.
	/// </summary>
	void ButtonEmailClick(object sender, EventArgs e) {
		if (!LicenseForm.AllowsLegacyInvoice) {
			SessionManager.NaytaEiOikeuksiaMessageBox();
			return;
		}
		List<Asiakas> valitut = new List<Asiakas>();
		// Valittujen sähköpostiosoitteet
		List<Asiakas> osoitteet = new List<Asiakas>();
		List<int> asiakkaat = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					asiakkaat.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		
		if (asiakkaat.Count == 0) {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu");
        	varoitus.Show();
			return;
		}
		
		foreach (int asiakas_id in asiakkaat) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					valitut.Add(a);
					break;
				}
			}
		}
		
		if (valitut.Count == 0) {
			return;
		}
		
		foreach (Asiakas a in valitut) {
			if (a.Sahkoposti.IndexOf('@') >= 0) {
				osoitteet.Add(a);
			}
		}
		
		if (osoitteet.Count != valitut.Count) {
			// Listataan ilmoitukseen ne valitut, joille sähköpostia ei löytynyt.
			string ilmoitus = "\r\n\r\n";
			foreach (Asiakas a in valitut) {
				// IndexOf finds the same Asiakas objects that were added to osoitteet, so the
				// customers without an address are listed exactly.
				if (osoitteet.IndexOf(a) < 0) {
					ilmoitus += a.ToString() + "\r\n";
				}
			}
			
			MessageBoxEx lomake = SessionManager.CreateQuestionBox();
        	lomake.Caption = Language.Translate("SahkopostiLomake", "asiakkaita_joilla_ei_sahkoposteja_otsikko");
        	lomake.Text = Language.Translate("SahkopostiLomake", "asiakkaita_joilla_ei_sahkoposteja") + ilmoitus;
        	if (lomake.Show() == "ei") {
        		// ei avata lomaketta
        		return;
        	}
		}

		if (osoitteet.Count == 0) {
			return;
		}
		
		// One row per recipient: column 0 holds the address and column 1 is left null.
		string[,] data = new string[osoitteet.Count, 2];
		for (int i = 0; i < osoitteet.Count; ++i) {
			data[i, 0] = osoitteet[i].Sahkoposti;
			data[i, 1] = null;
		}
		
		EmailSendForm lomakelisa = new EmailSendForm(data, EmailSendForm.Toiminnot.TavallinenSahkoposti);
		lomakelisa.MdiParent = this.MdiParent;
		lomakelisa.ShowCascaded();
	}
	
	void ButtonValitseTaustalleClick(object sender, EventArgs e) {
		valitse(true);
	}
	
	/// <summary>
	/// Copies the chosen suggestion into the search box, puts the cursor at the end, closes the
	/// popup and refocuses the box. It does not start a search.
	/// </summary>
	void EhdotusValittu(object sender, TextEventArgs e) {
		this.boxi_hakuteksti.Text = e.Text;
		this.boxi_hakuteksti.SelectionStart = this.boxi_hakuteksti.Text.Length;
		
		if (ehdottaja != null) {
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
		}
		this.boxi_hakuteksti.Focus();
	}
	
	/// <summary>
	/// The flag is reset on every key, so only keys handled here make KeyUp skip the suggestion
	/// query. Without a popup, keys pass through unchanged.
	/// </summary>
	void Boxi_hakutekstiPreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
		nappainKasitelty = false;
		if (ehdottaja == null) {
			return;
		}
		if (e.KeyData == Keys.Enter) {
			// Enter chooses a suggestion only after the user has moved through the list with the
			// arrows; before that, Enter is left to its normal handling.
			if (!ehdottaja.HuomioiEnter) {
				return;
			}
			ehdottaja.valitse();
			nappainKasitelty = true;
			return;
		}

		if (e.KeyData == Keys.Up) {
			ehdottaja.SelectPrevious();
			nappainKasitelty = true;
			ehdottaja.HuomioiEnter = true;
			return;
		}
		
		if (e.KeyData == Keys.Down) {
			ehdottaja.SelectNext();
			nappainKasitelty = true;
			ehdottaja.HuomioiEnter = true;
			return;
		}
	}
	/// <summary>
	/// Builds the text of one suggestion. For each search word it takes the first remaining
	/// non-empty field (first name, last name, teksti5, teksti6, teksti7) containing the word,
	/// lowercased, and removes that field so it is used only once. Words "mat" and "vir" against
	/// "Matti", "Virtanen", "1980" give "matti virtanen".
	/// </summary>
	string ehdotusTeksti(string[] hakusanat, Asiakas aa) {
		string ret = "";
		
		for (int i = 0; i < hakusanat.Length; ++i) {
			// The caller's array is trimmed and lowercased in place. Repeating this for the same
			// array on later calls changes nothing. An empty word from a double space matches the
			// first remaining field, because every string contains the empty string.
			hakusanat[i] = hakusanat[i].Trim().ToLower();
		}
		
		List<string> kentat = new List<string>();
		if (aa.Etunimi.Trim().Length > 0) {
			kentat.Add(aa.Etunimi.Trim().ToLower());
		}
		if (aa.Sukunimi.Trim().Length > 0) {
			kentat.Add(aa.Sukunimi.Trim().ToLower());
		}
		if (aa.Teksti5.Trim().Length > 0) {
			kentat.Add(aa.Teksti5.Trim().ToLower());
		}
		if (aa.Teksti6.Trim().Length > 0) {
			kentat.Add(aa.Teksti6.Trim().ToLower());
		}
		if (aa.Teksti7.Trim().Length > 0) {
			kentat.Add(aa.Teksti7.Trim().ToLower());
		}

		foreach (string hakusana in hakusanat) {
			for (int j = 0; j < kentat.Count; ++j) {
				if (kentat[j].Contains(hakusana)) {
					if (ret.Length > 0) {
						ret += " ";
					}
					ret += kentat[j];
					kentat.RemoveAt(j);
					break;
				}
			}
		}
		return ret;
	}
	/// <summary>
	/// Refreshes the suggestion popup after each key that PreviewKeyDown did not handle. Text that
	/// is empty or longer than 20 characters closes the popup.
	/// </summary>
	void Boxi_hakutekstiKeyUp(object sender, KeyEventArgs e) {
		if (nappainKasitelty) {
			return;
		}
		
		string ehd = boxi_hakuteksti.Text;
		
		if (ehd.Length == 0 || ehd.Length > 20) {
	    	if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
				boxi_hakuteksti.Focus();
			}
	    	return;
	    }
	
	    try {
			if (ehdottaja == null) {
				ehdottaja = new SuggestionForm();
				// The popup becomes an MDI child only while this form is in the normal window
				// state.
				if (WindowState == FormWindowState.Normal) {
					ehdottaja.MdiParent = this.MdiParent;					    	
			    }
				ehdottaja.EhdottajaEvent += new SuggestionForm.SuggestionSelectedHandler(EhdotusValittu);
			}
	    	        
	    	CustomerDao2 ap = new CustomerDao2();
	    	string[] hakusanat = ehd.Split(' ');
	    	List<Asiakas> ehdotukset = ap.haeSanalla(hakusanat, ehd, 10, null, true, HaeAsiakasTyypit.Kaikki);
	    	
	    	List<string> tiedot = new List<string>();
	    	foreach (Asiakas aa in ehdotukset) {
	    		// Poistettu selects which status check box applies: 0 needs "normal", 2 needs
	    		// "unconfirmed", 1 needs "deleted". Identical suggestion texts from different
	    		// customers are shown once, in sorted order.
	    		if ((check_normaalit.Checked && aa.Poistettu == 0) || (check_vahvistamaton.Checked && aa.Poistettu == 2) || (check_poistetut.Checked && aa.Poistettu == 1)) {
		    		string tt = ehdotusTeksti(hakusanat, aa);
		    				    		
		    		if (!tiedot.Contains(tt)) {
						tiedot.Add(tt);
		    		}
	    		}
	    	}
	    	if (tiedot.Count > 0) {
	    		tiedot.Sort();
	    		
	    		ehdottaja.SetSuggestions(tiedot);
		    	// Places the popup 8 units right of and 50 units below the search box position
		    	// added to the form position, and gives it the box's width.
		    	ehdottaja.Location = new System.Drawing.Point(this.Location.X + boxi_hakuteksti.Location.X + 8, this.Location.Y + boxi_hakuteksti.Location.Y + 50);
		    	ehdottaja.Size = new System.Drawing.Size(boxi_hakuteksti.Size.Width, ehdottaja.Height);
		    
				if (!ehdottaja.Visible) {
			    	ehdottaja.Show();
			    	boxi_hakuteksti.Focus();
				}
		    } else {
		    	// No matches closes the popup instead of showing an empty list.
		    	if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
					boxi_hakuteksti.Focus();
				}
		    }
		} catch (Exception ee) {
			// Suggestion errors are only logged, so typing is never interrupted by a dialog.
			log.Error(ee.ToString());
		}
	}
	
	/// <summary>
	/// Moves the popup along with the form. Focusing the popup and then the box keeps the popup in
	/// view while typing continues in the box.
	/// </summary>
	void AsiakashakulomakeLocationChanged(object sender, EventArgs e) {
		if (ehdottaja != null) {
			ehdottaja.Location = new System.Drawing.Point(this.Location.X + boxi_hakuteksti.Location.X + 8, this.Location.Y + boxi_hakuteksti.Location.Y + 50);
			ehdottaja.Focus();
			boxi_hakuteksti.Focus();
		}
	}
	void AsiakashakulomakeSizeChanged(object sender, EventArgs e) {
		if (ehdottaja != null) {
			ehdottaja.Location = new System.Drawing.Point(this.Location.X + boxi_hakuteksti.Location.X + 8, this.Location.Y + boxi_hakuteksti.Location.Y + 50);
			ehdottaja.Focus();
			boxi_hakuteksti.Focus();
		}
	}
	void AsiakashakulomakeActivated(object sender, EventArgs e) {
		if (ehdottaja != null) {
			ehdottaja.Focus();
			boxi_hakuteksti.Focus();
		}
	}
	
	/// <summary>
	/// Merges the ticked customers into the one selected row. Every record that depends on a source
	/// customer is moved to the target, and the sources are then soft-deleted. The target is taken
	/// out of the source list if it was ticked too.
	/// </summary>
	void ButtonYhdistaClick(object sender, EventArgs e) {
		List<int> valitut = new List<int>();
		List<Asiakas> yhdistettavat = new List<Asiakas>();
		Asiakas kohde = null;
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					valitut.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		foreach (int asiakas_id in valitut) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					yhdistettavat.Add(a);
					break;
				}
			}
		}
		
		// Valittuna oleva rivi on asiakas, johon muut yhdistetään
		if (dataGrid_asiakas.SelectedRows.Count == 1) {
			int kohde_id = Convert.ToInt32(dataGrid_asiakas.SelectedRows[0].Cells["asiakas_id"].Value);
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == kohde_id) {
					kohde = new Asiakas(rivi);
					break;
				}
			}
		}
		if (kohde != null) {
			foreach (Asiakas a in yhdistettavat) {
				if (a.Asiakas_id == kohde.Asiakas_id) {
					yhdistettavat.Remove(a);
					break;
				}
			}
		}
		
		// Needs a selected target and at least one other ticked customer; otherwise a warning is
		// shown.
		if (yhdistettavat.Count == 0 || kohde == null) {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu");
        	varoitus.Show();
			return;
		}
		
		string lista = "\r\n\r\n";
		for (int i = 0; i < yhdistettavat.Count; ++i) {
			lista += yhdistettavat[i].ToString();
			if (i < yhdistettavat.Count - 1) {
				lista += ",";
			}
			lista += "\r\n";
		}
		lista += "\r\n";
		string kohdeTeksti = kohde.ToString();
		
		MessageBoxEx lomake = SessionManager.CreateQuestionBox();
    	lomake.Caption = Language.Translate("Asiakashakulomake", "yhdista_asiakkaat_otsikko");
    	// The translated text gets the list of sources as {0} and the target as {1}.
    	lomake.Text = string.Format(Language.Translate("Asiakashakulomake", "yhdista_asiakkaat"), lista, kohdeTeksti);
    	if (lomake.Show() == "ei") {
    		return;
    	}
		
		try {
			int paivitettyja = 0;
			// Prepares the sync type list before going through the types that depend on Asiakas.
			SyncManager.alustaLista();
			// Siirretään asiakkaista riippuvat tiedot yhdistettävältä asiakkaalta kohdeasiakkaalle
			foreach (ISynchronizable tietotyyppi in SyncManager.SyncTypes) {
				if (tietotyyppi.annaTamaRiippuu().Contains(typeof(Asiakas))) {
					foreach (Asiakas a in yhdistettavat) {
						List<Tietotyyppi> riippuvat = tietotyyppi.annaRiippuvuudella(typeof(Asiakas), a.Asiakas_id);
						foreach (Tietotyyppi tieto in riippuvat) {
							// Each dependent object is repointed from the source id to the target
							// id and saved through its own type; the count is shown to the user
							// afterwards.
							tieto.paivitaRiippuvuus(typeof(Asiakas), a.Asiakas_id, kohde.Asiakas_id);
							tietotyyppi.paivitaOlio(tieto);
							++paivitettyja;
						}
					}
				}
			}
			
			IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
			foreach (Asiakas a in yhdistettavat) {
				// Sources are deleted only after their dependent records have moved. An error part
				// way through stops here, with the records moved so far left in place.
				a.Poistettu = 1;
				asiakasDAO.paivita(a);
			}
			
			MessageBoxEx ilmoitus = SessionManager.CreateMessageBox();
			ilmoitus.Caption = Language.Translate("Asiakashakulomake", "yhdista_asiakkaat_onnistui_otsikko");
        	ilmoitus.Text = string.Format(Language.Translate("Asiakashakulomake", "yhdista_asiakkaat_onnistui"), yhdistettavat.Count, paivitettyja, kohdeTeksti);
        	ilmoitus.Show();
		} catch (Exception exc) {
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
		}
	}

	/// <summary>
	/// Puts the ticked customers into the group chosen in the group combo by writing its id into
	/// Luku2. Index 0, "all customers", is rejected as no group.
	/// </summary>
	void ButtonAsiakasryhmaClick(object sender, EventArgs e) {
		List<int> valitut = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					valitut.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		List<Asiakas> asiakkaat = new List<Asiakas>();
		foreach (int asiakas_id in valitut) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					asiakkaat.Add(a);
					break;
				}
			}
		}
		
		if (asiakkaat.Count == 0) {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu");
        	varoitus.Show();
			return;
		}
		if (this.combo_asiakasryhma.SelectedIndex <= 0) {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_ryhmaa_valittu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_ryhmaa_valittu");
        	varoitus.Show();
			return;
		}
		try {
			SessionManager.NaytaOdotuslomake();
			
			Asiakasryhma aryhma = this.combo_asiakasryhma.SelectedItem as Asiakasryhma;
			
			IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
			foreach (Asiakas a in asiakkaat) {
				a.Luku2 = aryhma.Asiakasryhma_id;
				asiakasDAO.paivita(a);
			}
			
			// The wait form is hidden on both the success and the error path.
			SessionManager.PiilotaOdotuslomake();
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "asiakkaat_ryhmaan_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "asiakkaat_ryhmaan");
        	varoitus.Show();
		} catch (Exception exc) {
			SessionManager.PiilotaOdotuslomake();
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
		}
	}
	
	/// <summary>
	/// Removes the ticked customers from their group by setting Luku2 to 0. Customers already at 0
	/// are not saved again.
	/// </summary>
	void Button_aryhma_poisClick(object sender, EventArgs e) {
		List<int> valitut = new List<int>();
		foreach (DataGridViewRow rivi in dataGrid_asiakas.Rows) {
			try {
				if (Convert.ToBoolean(rivi.Cells["valinta"].Value)) {
					int asiakas_id = Convert.ToInt32(rivi.Cells["asiakas_id"].Value);
					valitut.Add(asiakas_id);
				}
			} catch (Exception) { }
		}
		List<Asiakas> asiakkaat = new List<Asiakas>();
		foreach (int asiakas_id in valitut) {
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (Convert.ToInt32(rivi["asiakas_id"]) == asiakas_id) {
					Asiakas a = new Asiakas(rivi);
					asiakkaat.Add(a);
					break;
				}
			}
		}
		
		if (asiakkaat.Count == 0) {
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "ei_asiakkaita_valittu");
        	varoitus.Show();
			return;
		}
		
		try {
			SessionManager.NaytaOdotuslomake();
			
			IAsiakasDAO asiakasDAO = SessionManager.GetCustomerDao();
			foreach (Asiakas a in asiakkaat) {
				if (a.Luku2 != 0) {
					a.Luku2 = 0;
					asiakasDAO.paivita(a);
				}
			}
			
			SessionManager.PiilotaOdotuslomake();
			MessageBoxEx varoitus = SessionManager.CreateMessageBox();
			varoitus.Caption = Language.Translate("Asiakashakulomake", "asiakkaat_pois_ryhmasta_otsikko");
        	varoitus.Text = Language.Translate("Asiakashakulomake", "asiakkaat_pois_ryhmasta");
        	varoitus.Show();
		} catch (Exception exc) {
			SessionManager.PiilotaOdotuslomake();
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
    		virhe.ShowDialog();
		}
	}
	
	
	/// <summary>
	/// Turning off the uninvoiced filter also clears its range option, whose own handler then hides
	/// the date pickers, so a hidden range can never filter a search.
	/// </summary>
	void Check_laskuttamattomatCheckedChanged(object sender, EventArgs e) {
		checkBox_laskuttamattomat_aikavali.Visible = check_laskuttamattomat.Checked;
		if (!check_laskuttamattomat.Checked) {
			checkBox_laskuttamattomat_aikavali.Checked = false;
		}
	}
	void CheckBox_laskuttamattomat_aikavaliCheckedChanged(object sender, EventArgs e) {
		label_aikavali.Visible = checkBox_laskuttamattomat_aikavali.Checked;
		dateTimePicker_laskutapahtuma_alku.Visible = checkBox_laskuttamattomat_aikavali.Checked;
		dateTimePicker_laskutapahtuma_loppu.Visible = checkBox_laskuttamattomat_aikavali.Checked;
	}
	
	/// <summary>
	/// Toggles whether searches also cover the address, saves the setting and swaps the menu text
	/// to the opposite action.
	/// </summary>
	void HaeOsoitteestaToolStripMenuItemClick(object sender, EventArgs e) {
		AppSettings.Lomake_hae_myos_osoitteesta = !AppSettings.Lomake_hae_myos_osoitteesta;
		AppSettings.SaveSettings();
		if (AppSettings.Lomake_hae_myos_osoitteesta) {
			haeOsoitteestaToolStripMenuItem.Text = Language.Translate("Asiakashakulomake", "ala_hae_osoitteesta");
		} else {
			haeOsoitteestaToolStripMenuItem.Text = Language.Translate("Asiakashakulomake", "hae_osoitteesta");
		}
	}
	
	/// <summary>
	/// Exports the grid to a CSV file. The list passed on holds grid row indices of ticked rows,
	/// not customer ids. Demo licences are refused.
	/// </summary>
	void PictureCsvClick(object sender, EventArgs e) {
		if (LicenseForm.IsDemo) {
			SessionManager.NaytaEiOikeuksiaMessageBox();
			return;
		}
		try {
			List<int> valitut = new List<int>();
			for (int i = 0; i < dataGrid_asiakas.Rows.Count; ++i) {
				try {
					if (Convert.ToBoolean(dataGrid_asiakas.Rows[i].Cells["valinta"].Value)) {
						valitut.Add(i);
					}
				} catch (Exception) { }
			}
			
			System.Windows.Forms.SaveFileDialog saveFileCsv = new System.Windows.Forms.SaveFileDialog();
			saveFileCsv.RestoreDirectory = true;
			saveFileCsv.Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
			if (saveFileCsv.ShowDialog() == DialogResult.OK) {
				AppHelpers.DataGridViewCSVTiedostiin(dataGrid_asiakas, saveFileCsv.FileName, valitut);
				MessageBoxEx virhe = SessionManager.CreateMessageBox();
				virhe.Text = string.Format(Language.Translate("Asiakashakulomake", "csv_onnistui"), saveFileCsv.FileName);
				virhe.Caption = Language.Translate("Asiakashakulomake", "csv_otsikko");
				virhe.Show();
			}
		} catch (Exception exc) {
			log.Error(exc.ToString());
			MessageBoxEx virhe = SessionManager.CreateMessageBox();
			virhe.Text = Language.Translate("Asiakashakulomake", "csv_virhe");
			virhe.Caption = Language.Translate("Asiakashakulomake", "csv_otsikko");
			virhe.Show();
		}
	}
	
	/// <summary>
	/// A checkbox cell change stays uncommitted until the cell loses focus; committing at once
	/// makes Cells["valinta"].Value reflect a tick immediately, which the bulk actions read.
	/// </summary>
	void DataGrid_asiakasCurrentCellDirtyStateChanged(object sender, System.EventArgs e) {
		if (dataGrid_asiakas.CurrentCell != null && dataGrid_asiakas.CurrentCell.GetType() == typeof(DataGridViewCheckBoxCell)) {
			dataGrid_asiakas.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}
	}
	
	/// <summary>
	/// Same queueing as the normal search, but code 2 makes the follow-up an extra-field search.
	/// </summary>
	void buttonLisatietoHaku_Click(object sender, EventArgs e) {
		if (bgWorker.IsBusy) {
			// Jos edellinen haku on vielä kesken, niin suoritetaan seuraava haku edellisen päätyttyä.
			suoritaSeuraavaHaku = 2;
			return;
		}
		suoritaHaku(true);
	}
	private BackgroundWorker bgWorker = new BackgroundWorker();
	/// <summary>
	/// 0 means nothing queued, 1 a normal search and 2 an extra-field search; only the last request
	/// made while busy is kept.
	/// </summary>
	private int suoritaSeuraavaHaku = 0;
	/// <summary>
	/// Runs on the UI thread. The worker counts as idle by the time this handler runs, so a queued
	/// search can start here, and the progress stays visible until that search finishes too.
	/// </summary>
	void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
		if (e.Result.GetType() == typeof(Hakuluokka)) {
			Hakuluokka h = (Hakuluokka)e.Result;
			object[] olio = (object[])h.Olio;
			// The result's Olio must be an object array in exactly this order, matching the
			// parameters of BindCustomerTable.
			this.BindCustomerTable((DataTable)olio[0], (List<LaskutettuVaraus>)olio[1], (List<LaskutettuVaraus>)olio[2], (List<LaskutettuVaraus>)olio[3], (AsiakkaanLisatiedotAvain)olio[4], (List<AsiakkaanLisatiedotArvo>)olio[5], (List<Asiakas>)olio[6]);
			if (suoritaSeuraavaHaku == 1) {
				suoritaHaku(false);
			} else if (suoritaSeuraavaHaku == 2) {
				suoritaHaku(true);
			} else {
				this.HideSearchProgress();
			}
		} else {
			// An Exception in Result comes from the try block in bgWorker_DoWork. After a failure,
			// a queued search is dropped because the flag is reset below.
			Exception exc = (Exception)e.Result;
			log.Error(exc.ToString());
			ErrorDialog virhe = new ErrorDialog(exc);
			virhe.ShowDialog();
			this.HideSearchProgress();
		}
		suoritaSeuraavaHaku = 0;
	}
	
	/// <summary>
	/// Runs on the worker thread. It uses only the array built in suoritaHaku and no controls, and
	/// the casts by index must match that array's order. Exceptions are returned as the result
	/// instead of being thrown, so the completion handler can tell the cases apart by type.
	/// </summary>
	void bgWorker_DoWork(object sender, DoWorkEventArgs e) {
		object[] parametrit = (object[])e.Argument;
		
		try {
			Hakuluokka hakuluokka = this.kontrolleri.Search((string)parametrit[0], (bool)parametrit[1], (bool)parametrit[2], (bool)parametrit[3], (bool)parametrit[4],  
	        	(Int32)parametrit[5], (bool)parametrit[6], (DateTime)parametrit[7], (DateTime)parametrit[8], (AsiakkaanLisatiedotAvain)parametrit[9], (bool)parametrit[10], (int)parametrit[11]);
	        e.Result = hakuluokka;
		} catch (Exception ex) {
			e.Result = ex;
		}
	}
	
	/// <summary>
	/// One shared logger for all instances, used by the error paths above.
	/// </summary>
	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(CustomerListForm));
}
