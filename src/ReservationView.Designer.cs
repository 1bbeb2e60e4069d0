using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using asiakashallinta;
using Utils;

public partial class ReservationView : CascadingForm
{
	private System.ComponentModel.IContainer components = null;
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReservationView));
		this.label_otsikko = new System.Windows.Forms.Label();
		this.dataGrid_varaus = new System.Windows.Forms.DataGridView();
		this.statusStrip1 = new System.Windows.Forms.StatusStrip();
		this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
		this.nappula_avaa = new System.Windows.Forms.Button();
		this.nappula_peruuta = new System.Windows.Forms.Button();
		this.nappula_hae = new System.Windows.Forms.Button();
		this.boxi_hakuteksti = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.nappula_mene_kohtaan = new System.Windows.Forms.Button();
		this.checkBox_menneet = new System.Windows.Forms.CheckBox();
		this.button_tulosta = new System.Windows.Forms.Button();
		this.radio_asiakas = new System.Windows.Forms.RadioButton();
		this.radio_tyontekija = new System.Windows.Forms.RadioButton();
		this.label_harmaat = new System.Windows.Forms.Label();
		this.check_edistynyt = new System.Windows.Forms.CheckBox();
		this.check_poistetut = new System.Windows.Forms.CheckBox();
		this.check_aikavali = new System.Windows.Forms.CheckBox();
		this.date_alku = new System.Windows.Forms.DateTimePicker();
		this.date_loppu = new System.Windows.Forms.DateTimePicker();
		this.label1 = new System.Windows.Forms.Label();
		this.combo_paallek = new System.Windows.Forms.ComboBox();
		this.group_paallekkaiset = new System.Windows.Forms.GroupBox();
		this.button_paallek = new System.Windows.Forms.Button();
		this.radio_valittu_asiakas = new System.Windows.Forms.RadioButton();
		this.pictureCsv = new System.Windows.Forms.PictureBox();
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.pictureHaku = new System.Windows.Forms.PictureBox();
		((System.ComponentModel.ISupportInitialize)(this.dataGrid_varaus)).BeginInit();
		this.statusStrip1.SuspendLayout();
		this.group_paallekkaiset.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureHaku)).BeginInit();
		this.SuspendLayout();
		// 
		// label_otsikko
		// 
		this.label_otsikko.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_otsikko.Location = new System.Drawing.Point(12, 9);
		this.label_otsikko.Name = "label_otsikko";
		this.label_otsikko.Size = new System.Drawing.Size(100, 23);
		this.label_otsikko.TabIndex = 13;
		this.label_otsikko.Text = "_Hae varausta";
		// 
		// dataGrid_varaus
		// 
		this.dataGrid_varaus.AllowUserToAddRows = false;
		this.dataGrid_varaus.AllowUserToDeleteRows = false;
		this.dataGrid_varaus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        	| System.Windows.Forms.AnchorStyles.Left) 
        	| System.Windows.Forms.AnchorStyles.Right)));
		this.dataGrid_varaus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGrid_varaus.Location = new System.Drawing.Point(12, 27);
		this.dataGrid_varaus.MultiSelect = false;
		this.dataGrid_varaus.Name = "dataGrid_varaus";
		this.dataGrid_varaus.ReadOnly = true;
		this.dataGrid_varaus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataGrid_varaus.Size = new System.Drawing.Size(862, 230);
		this.dataGrid_varaus.TabIndex = 18;
		this.dataGrid_varaus.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGrid_varaus_CellMouseDoubleClick);
		this.dataGrid_varaus.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGrid_varausDataBindingComplete);
		this.dataGrid_varaus.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_varausRowEnter);
		this.dataGrid_varaus.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_varausRowLeave);
		this.dataGrid_varaus.Sorted += new System.EventHandler(this.dataGrid_varausSorted);
		// 
		// statusStrip1
		// 
		this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.toolStripProgressBar1});
		this.statusStrip1.Location = new System.Drawing.Point(0, 397);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(886, 22);
		this.statusStrip1.TabIndex = 19;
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
		// nappula_avaa
		// 
		this.nappula_avaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_avaa.BackColor = System.Drawing.Color.Lime;
		this.nappula_avaa.Enabled = false;
		this.nappula_avaa.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_avaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.nappula_avaa.Location = new System.Drawing.Point(741, 318);
		this.nappula_avaa.Name = "nappula_avaa";
		this.nappula_avaa.Size = new System.Drawing.Size(133, 31);
		this.nappula_avaa.TabIndex = 20;
		this.nappula_avaa.Text = "_Avaa varaus";
		this.nappula_avaa.UseVisualStyleBackColor = false;
		this.nappula_avaa.Click += new System.EventHandler(this.Nappula_avaaClick);
		// 
		// nappula_peruuta
		// 
		this.nappula_peruuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_peruuta.BackColor = System.Drawing.Color.RoyalBlue;
		this.nappula_peruuta.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_peruuta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.nappula_peruuta.Location = new System.Drawing.Point(595, 355);
		this.nappula_peruuta.Name = "nappula_peruuta";
		this.nappula_peruuta.Size = new System.Drawing.Size(140, 33);
		this.nappula_peruuta.TabIndex = 21;
		this.nappula_peruuta.Text = "_Sulje";
		this.nappula_peruuta.UseVisualStyleBackColor = false;
		this.nappula_peruuta.Click += new System.EventHandler(this.Nappula_peruutaClick);
		// 
		// nappula_hae
		// 
		this.nappula_hae.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.nappula_hae.BackColor = System.Drawing.Color.DeepSkyBlue;
		this.nappula_hae.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_hae.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.nappula_hae.Location = new System.Drawing.Point(280, 350);
		this.nappula_hae.Name = "nappula_hae";
		this.nappula_hae.Size = new System.Drawing.Size(78, 31);
		this.nappula_hae.TabIndex = 22;
		this.nappula_hae.Text = "_Hae";
		this.nappula_hae.UseVisualStyleBackColor = false;
		this.nappula_hae.Click += new System.EventHandler(this.Nappula_haeClick);
		// 
		// boxi_hakuteksti
		// 
		this.boxi_hakuteksti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.boxi_hakuteksti.Location = new System.Drawing.Point(12, 356);
		this.boxi_hakuteksti.MaxLength = 50;
		this.boxi_hakuteksti.Name = "boxi_hakuteksti";
		this.boxi_hakuteksti.Size = new System.Drawing.Size(262, 20);
		this.boxi_hakuteksti.TabIndex = 23;
		// 
		// label2
		// 
		this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label2.Location = new System.Drawing.Point(12, 379);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(262, 18);
		this.label2.TabIndex = 26;
		this.label2.Text = "_Jätä tyhjäksi saadaksesi kaikki tulokset";
		// 
		// nappula_mene_kohtaan
		// 
		this.nappula_mene_kohtaan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.nappula_mene_kohtaan.BackColor = System.Drawing.Color.Yellow;
		this.nappula_mene_kohtaan.Enabled = false;
		this.nappula_mene_kohtaan.FlatAppearance.BorderColor = System.Drawing.Color.White;
		this.nappula_mene_kohtaan.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.nappula_mene_kohtaan.Location = new System.Drawing.Point(741, 355);
		this.nappula_mene_kohtaan.Name = "nappula_mene_kohtaan";
		this.nappula_mene_kohtaan.Size = new System.Drawing.Size(133, 33);
		this.nappula_mene_kohtaan.TabIndex = 27;
		this.nappula_mene_kohtaan.Text = "_Mene kohtaan";
		this.nappula_mene_kohtaan.UseVisualStyleBackColor = false;
		this.nappula_mene_kohtaan.Click += new System.EventHandler(this.Nappula_mene_kohtaanClick);
		// 
		// checkBox_menneet
		// 
		this.checkBox_menneet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.checkBox_menneet.Location = new System.Drawing.Point(432, 263);
		this.checkBox_menneet.Name = "checkBox_menneet";
		this.checkBox_menneet.Size = new System.Drawing.Size(136, 31);
		this.checkBox_menneet.TabIndex = 29;
		this.checkBox_menneet.Text = "_Hae myös nykyhetkeä vanhemmat varaukset";
		this.checkBox_menneet.UseVisualStyleBackColor = true;
		// 
		// button_tulosta
		// 
		this.button_tulosta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.button_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
		this.button_tulosta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.button_tulosta.Location = new System.Drawing.Point(595, 318);
		this.button_tulosta.Name = "button_tulosta";
		this.button_tulosta.Size = new System.Drawing.Size(140, 31);
		this.button_tulosta.TabIndex = 30;
		this.button_tulosta.Text = "button_tulosta";
		this.button_tulosta.UseVisualStyleBackColor = false;
		this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
		// 
		// radio_asiakas
		// 
		this.radio_asiakas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.radio_asiakas.Checked = true;
		this.radio_asiakas.Location = new System.Drawing.Point(12, 291);
		this.radio_asiakas.Name = "radio_asiakas";
		this.radio_asiakas.Size = new System.Drawing.Size(145, 18);
		this.radio_asiakas.TabIndex = 31;
		this.radio_asiakas.TabStop = true;
		this.radio_asiakas.Text = "asiakas";
		this.radio_asiakas.UseVisualStyleBackColor = true;
		// 
		// radio_tyontekija
		// 
		this.radio_tyontekija.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.radio_tyontekija.Location = new System.Drawing.Point(12, 313);
		this.radio_tyontekija.Name = "radio_tyontekija";
		this.radio_tyontekija.Size = new System.Drawing.Size(145, 18);
		this.radio_tyontekija.TabIndex = 32;
		this.radio_tyontekija.Text = "tyontekija";
		this.radio_tyontekija.UseVisualStyleBackColor = true;
		// 
		// label_harmaat
		// 
		this.label_harmaat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.label_harmaat.Location = new System.Drawing.Point(573, 263);
		this.label_harmaat.Name = "label_harmaat";
		this.label_harmaat.Size = new System.Drawing.Size(271, 21);
		this.label_harmaat.TabIndex = 33;
		this.label_harmaat.Text = "harmaat";
		// 
		// check_edistynyt
		// 
		this.check_edistynyt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.check_edistynyt.Location = new System.Drawing.Point(741, 295);
		this.check_edistynyt.Name = "check_edistynyt";
		this.check_edistynyt.Size = new System.Drawing.Size(103, 17);
		this.check_edistynyt.TabIndex = 34;
		this.check_edistynyt.Text = "advanced";
		this.check_edistynyt.UseVisualStyleBackColor = true;
		this.check_edistynyt.CheckedChanged += new System.EventHandler(this.Check_edistynytCheckedChanged);
		// 
		// check_poistetut
		// 
		this.check_poistetut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.check_poistetut.Location = new System.Drawing.Point(163, 292);
		this.check_poistetut.Name = "check_poistetut";
		this.check_poistetut.Size = new System.Drawing.Size(195, 18);
		this.check_poistetut.TabIndex = 35;
		this.check_poistetut.Text = "check_poistetut";
		this.check_poistetut.UseVisualStyleBackColor = true;
		// 
		// check_aikavali
		// 
		this.check_aikavali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.check_aikavali.Location = new System.Drawing.Point(12, 265);
		this.check_aikavali.Name = "check_aikavali";
		this.check_aikavali.Size = new System.Drawing.Size(100, 24);
		this.check_aikavali.TabIndex = 36;
		this.check_aikavali.Text = "check_aikavali";
		this.check_aikavali.UseVisualStyleBackColor = true;
		this.check_aikavali.CheckedChanged += new System.EventHandler(this.check_aikavali_CheckedChanged);
		// 
		// date_alku
		// 
		this.date_alku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.date_alku.Location = new System.Drawing.Point(115, 267);
		this.date_alku.Name = "date_alku";
		this.date_alku.Size = new System.Drawing.Size(145, 20);
		this.date_alku.TabIndex = 37;
		this.date_alku.ValueChanged += new System.EventHandler(this.date_alku_ValueChanged);
		// 
		// date_loppu
		// 
		this.date_loppu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.date_loppu.Location = new System.Drawing.Point(279, 267);
		this.date_loppu.Name = "date_loppu";
		this.date_loppu.Size = new System.Drawing.Size(144, 20);
		this.date_loppu.TabIndex = 38;
		// 
		// label1
		// 
		this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label1.Location = new System.Drawing.Point(264, 266);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(11, 23);
		this.label1.TabIndex = 39;
		this.label1.Text = "-";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// combo_paallek
		// 
		this.combo_paallek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.combo_paallek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_paallek.FormattingEnabled = true;
		this.combo_paallek.Location = new System.Drawing.Point(6, 21);
		this.combo_paallek.Name = "combo_paallek";
		this.combo_paallek.Size = new System.Drawing.Size(213, 21);
		this.combo_paallek.TabIndex = 40;
		// 
		// group_paallekkaiset
		// 
		this.group_paallekkaiset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.group_paallekkaiset.Controls.Add(this.button_paallek);
		this.group_paallekkaiset.Controls.Add(this.combo_paallek);
		this.group_paallekkaiset.Location = new System.Drawing.Point(364, 303);
		this.group_paallekkaiset.Name = "group_paallekkaiset";
		this.group_paallekkaiset.Size = new System.Drawing.Size(225, 85);
		this.group_paallekkaiset.TabIndex = 41;
		this.group_paallekkaiset.TabStop = false;
		this.group_paallekkaiset.Text = "paallekkaiset";
		// 
		// button_paallek
		// 
		this.button_paallek.Location = new System.Drawing.Point(6, 48);
		this.button_paallek.Name = "button_paallek";
		this.button_paallek.Size = new System.Drawing.Size(213, 31);
		this.button_paallek.TabIndex = 41;
		this.button_paallek.Text = "paallekkaiset";
		this.button_paallek.UseVisualStyleBackColor = true;
		this.button_paallek.Click += new System.EventHandler(this.Button_paallekClick);
		// 
		// radio_valittu_asiakas
		// 
		this.radio_valittu_asiakas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.radio_valittu_asiakas.Location = new System.Drawing.Point(12, 335);
		this.radio_valittu_asiakas.Name = "radio_valittu_asiakas";
		this.radio_valittu_asiakas.Size = new System.Drawing.Size(262, 18);
		this.radio_valittu_asiakas.TabIndex = 42;
		this.radio_valittu_asiakas.TabStop = true;
		this.radio_valittu_asiakas.Text = "valittu asiakas";
		this.radio_valittu_asiakas.UseVisualStyleBackColor = true;
		// 
		// pictureCsv
		// 
		this.pictureCsv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.pictureCsv.Image = ((System.Drawing.Image)(resources.GetObject("pictureCsv.Image")));
		this.pictureCsv.Location = new System.Drawing.Point(850, 288);
		this.pictureCsv.Name = "pictureCsv";
		this.pictureCsv.Size = new System.Drawing.Size(24, 24);
		this.pictureCsv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		this.pictureCsv.TabIndex = 43;
		this.pictureCsv.TabStop = false;
		this.pictureCsv.Click += new System.EventHandler(this.PictureCsvClick);
		// 
		// pictureHaku
		// 
		this.pictureHaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.pictureHaku.Image = global::asiakashallinta.Properties.Resources.ajax_loader;
		this.pictureHaku.Location = new System.Drawing.Point(850, 260);
		this.pictureHaku.Name = "pictureHaku";
		this.pictureHaku.Size = new System.Drawing.Size(24, 24);
		this.pictureHaku.TabIndex = 44;
		this.pictureHaku.TabStop = false;
		this.pictureHaku.Visible = false;
		// 
		// Hakulomake
		// 
		this.AcceptButton = this.nappula_hae;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Control;
		this.ClientSize = new System.Drawing.Size(886, 419);
		this.Controls.Add(this.pictureHaku);
		this.Controls.Add(this.pictureCsv);
		this.Controls.Add(this.radio_valittu_asiakas);
		this.Controls.Add(this.group_paallekkaiset);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.date_loppu);
		this.Controls.Add(this.date_alku);
		this.Controls.Add(this.check_aikavali);
		this.Controls.Add(this.check_poistetut);
		this.Controls.Add(this.check_edistynyt);
		this.Controls.Add(this.label_harmaat);
		this.Controls.Add(this.radio_tyontekija);
		this.Controls.Add(this.radio_asiakas);
		this.Controls.Add(this.button_tulosta);
		this.Controls.Add(this.checkBox_menneet);
		this.Controls.Add(this.nappula_mene_kohtaan);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.boxi_hakuteksti);
		this.Controls.Add(this.nappula_hae);
		this.Controls.Add(this.nappula_peruuta);
		this.Controls.Add(this.nappula_avaa);
		this.Controls.Add(this.statusStrip1);
		this.Controls.Add(this.dataGrid_varaus);
		this.Controls.Add(this.label_otsikko);
		this.Location = new System.Drawing.Point(10, 10);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(902, 350);
		this.Name = "Hakulomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Varaushakulomake";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HakulomakeFormClosing);
		this.Shown += new System.EventHandler(this.HakulomakeShown);
		((System.ComponentModel.ISupportInitialize)(this.dataGrid_varaus)).EndInit();
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		this.group_paallekkaiset.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureHaku)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	private static ReservationView avattu = null;
	private ReservationSearcher kontrolleri;
	private DataTable dataGridiin;
	private int tulostettujaYhteensa = 0;
	private int tulostettujaSivulle = 0;
	private int sivujaYhteensa = 0;
	private int nykyinenSivu = 0;
	private int varauksiaPerSivu = 0;
	private System.ComponentModel.BackgroundWorker bgWorker;
	private int suoritaSeuraavaHaku = 0;
	
	private System.Windows.Forms.Label label_otsikko;
	private System.Windows.Forms.DataGridView dataGrid_varaus;
	private System.Windows.Forms.StatusStrip statusStrip1;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
	private System.Windows.Forms.Button nappula_avaa;
	private System.Windows.Forms.Button nappula_peruuta;
	private System.Windows.Forms.Button nappula_hae;
	private System.Windows.Forms.TextBox boxi_hakuteksti;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Button nappula_mene_kohtaan;
	private System.Windows.Forms.CheckBox checkBox_menneet;
	private System.Windows.Forms.Button button_tulosta;
	private System.Windows.Forms.RadioButton radio_asiakas;
	private System.Windows.Forms.RadioButton radio_tyontekija;
	private System.Windows.Forms.Label label_harmaat;
	private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
	private System.Windows.Forms.CheckBox check_edistynyt;
	private System.Windows.Forms.CheckBox check_poistetut;
	private System.Windows.Forms.CheckBox check_aikavali;
	private System.Windows.Forms.DateTimePicker date_alku;
	private System.Windows.Forms.DateTimePicker date_loppu;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ComboBox combo_paallek;
	private System.Windows.Forms.GroupBox group_paallekkaiset;
	private System.Windows.Forms.Button button_paallek;
	private System.Windows.Forms.RadioButton radio_valittu_asiakas;
	private System.Windows.Forms.PictureBox pictureCsv;
	private System.Windows.Forms.ToolTip toolTip1;
	private System.Windows.Forms.PictureBox pictureHaku;
}
