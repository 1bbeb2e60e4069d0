/*
 * Runs a Windows Forms editor for a single offer and its priced rows: it creates, shows, edits,
 * soft-deletes, prints, exports to PDF, emails and turns the offer into an order. Both
 * constructors build the controls and localized texts. The Shown handler then loads employees and,
 * for an existing offer, its customer, payer and rows. Each grid row keeps its YleisTarjousRivi in
 * a hidden column, and cell edits recompute the row's prices behind the huomioi_muokkaukset guard.
 * tallennaTarjous copies the grid back into tarjousrivit and writes the header and rows through
 * the DAOs. Printing, PDF, email and order creation all save first and stop if the save fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace asiakashallinta
{
	public class Tarjouslomake : CascadingForm
	{
		private IContainer components;
		private System.Windows.Forms.Button buttonLuoTilaus;
		private System.Windows.Forms.CheckBox check_tilattu;
		private TuoteHaku tuoteHaku1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label_lahetystapa;
		private System.Windows.Forms.ComboBox combo_lahetystapa;
		private System.Windows.Forms.CheckBox checkCO;
		private System.Windows.Forms.TabPage tabEtusivu;
		private System.Windows.Forms.TabPage tabLisatiedot;
		private System.Windows.Forms.CheckBox checkTulostaYhthenkilo;
		private System.Windows.Forms.PictureBox picturePdf;
		private System.Windows.Forms.PictureBox pictureSahkoposti;
		private System.Windows.Forms.DataGridViewTextBoxColumn tarjousrivi;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_yht;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_verollinen_yht;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_ale_prosentti;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_kokonaishinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_alv;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_maara;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_verollinen_kplhinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_kplhinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_selite;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_tuote;
		private System.Windows.Forms.DataGridViewButtonColumn column_poista_nappi;
		private System.Windows.Forms.TextBox textBoxLisatiedot2;
		private System.Windows.Forms.CheckBox checkBoxLisatiedot1;
		private System.Windows.Forms.TextBox textBoxLisatiedot1;
		private System.Windows.Forms.GroupBox groupBoxLisatiedot2;
		private System.Windows.Forms.CheckBox checkBoxLisatiedot2;
		private System.Windows.Forms.GroupBox groupBoxLisatiedot1;
		private System.Windows.Forms.Label label_iso_ohje;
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
		private System.Windows.Forms.Label label_verollinen_yht;
		private System.Windows.Forms.Label label_veroton_yht;
		private System.Windows.Forms.Button button_lisaa;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.ComboBox combo_tyontekijat;
		private System.Windows.Forms.GroupBox group_tyontekija;
		private System.Windows.Forms.Label label_otsikko;
		private System.Windows.Forms.CheckBox check_salli_muutokset;
		private System.Windows.Forms.Button button_poista;
		private System.Windows.Forms.Button button_tulosta;
		private System.Windows.Forms.CheckBox check_lahetetty;
		private System.Windows.Forms.DateTimePicker date_paiva;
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
		
		/// <summary>
		/// The offer being edited. It stays null for a new offer until tallennaTarjous first
		/// creates it. Saving, printing, deleting and the button states all test it.
		/// </summary>
		private YleisTarjous tarjous;
		/// <summary>
		/// Optional payer. When null, the save stores Maksaja_id 0, and the email check falls back
		/// to the selected customer's address.
		/// </summary>
		private Asiakas maksaja;
		
		#region Windows Form Designer generated code
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Designerin luomaa koodia
		
		/// <summary>
		/// The grid column order set here is load-bearing. Index 0 is the delete button, 3 and 4
		/// are the net and gross unit price, 5 is quantity, 6 is VAT and 11 is the hidden row
		/// object. DataGridView1CellValueChanged and DataGridView1CellContentClick test these
		/// numeric indexes, so reordering columns changes which value is recalculated or which
		/// click deletes a row.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tarjouslomake));
			this.label_numero = new System.Windows.Forms.Label();
			this.text_numero = new System.Windows.Forms.TextBox();
			this.text_asiakas_haku = new System.Windows.Forms.TextBox();
			this.group_asiakas = new System.Windows.Forms.GroupBox();
			this.label_haku_ohje = new System.Windows.Forms.Label();
			this.label_asiakas_haku = new System.Windows.Forms.Label();
			this.combo_asiakas = new System.Windows.Forms.ComboBox();
			this.label_asiakas_puhelin = new System.Windows.Forms.Label();
			this.label_asiakas_osoite = new System.Windows.Forms.Label();
			this.text_asiakas_puhelin = new System.Windows.Forms.TextBox();
			this.text_asiakas_osoite = new System.Windows.Forms.TextBox();
			this.label_asiakas_nimi = new System.Windows.Forms.Label();
			this.button_asiakas_valitse = new System.Windows.Forms.Button();
			this.button_sulje = new System.Windows.Forms.Button();
			this.button_tallenna = new System.Windows.Forms.Button();
			this.date_paiva = new System.Windows.Forms.DateTimePicker();
			this.label_paiva = new System.Windows.Forms.Label();
			this.check_lahetetty = new System.Windows.Forms.CheckBox();
			this.button_tulosta = new System.Windows.Forms.Button();
			this.button_poista = new System.Windows.Forms.Button();
			this.check_salli_muutokset = new System.Windows.Forms.CheckBox();
			this.label_otsikko = new System.Windows.Forms.Label();
			this.group_tyontekija = new System.Windows.Forms.GroupBox();
			this.combo_tyontekijat = new System.Windows.Forms.ComboBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.column_poista_nappi = new System.Windows.Forms.DataGridViewButtonColumn();
			this.column_tuote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_selite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_veroton_kplhinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_verollinen_kplhinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_maara = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_alv = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_veroton_kokonaishinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_ale_prosentti = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_veroton_yht = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_verollinen_yht = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tarjousrivi = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.button_lisaa = new System.Windows.Forms.Button();
			this.label_veroton_yht = new System.Windows.Forms.Label();
			this.label_verollinen_yht = new System.Windows.Forms.Label();
			this.combo_maksutapa = new System.Windows.Forms.ComboBox();
			this.label_maksutapa = new System.Windows.Forms.Label();
			this.group_maksaja = new System.Windows.Forms.GroupBox();
			this.checkCO = new System.Windows.Forms.CheckBox();
			this.label_maksaja = new System.Windows.Forms.Label();
			this.button_valitse_maksaja = new System.Windows.Forms.Button();
			this.button_poista_maksaja = new System.Windows.Forms.Button();
			this.text_maksaja = new System.Windows.Forms.TextBox();
			this.label_iso_ohje = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabEtusivu = new System.Windows.Forms.TabPage();
			this.check_tilattu = new System.Windows.Forms.CheckBox();
			this.tuoteHaku1 = new asiakashallinta.TuoteHaku();
			this.label_lahetystapa = new System.Windows.Forms.Label();
			this.combo_lahetystapa = new System.Windows.Forms.ComboBox();
			this.pictureSahkoposti = new System.Windows.Forms.PictureBox();
			this.picturePdf = new System.Windows.Forms.PictureBox();
			this.checkTulostaYhthenkilo = new System.Windows.Forms.CheckBox();
			this.tabLisatiedot = new System.Windows.Forms.TabPage();
			this.groupBoxLisatiedot2 = new System.Windows.Forms.GroupBox();
			this.textBoxLisatiedot2 = new System.Windows.Forms.TextBox();
			this.checkBoxLisatiedot2 = new System.Windows.Forms.CheckBox();
			this.groupBoxLisatiedot1 = new System.Windows.Forms.GroupBox();
			this.checkBoxLisatiedot1 = new System.Windows.Forms.CheckBox();
			this.textBoxLisatiedot1 = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonLuoTilaus = new System.Windows.Forms.Button();
			this.group_asiakas.SuspendLayout();
			this.group_tyontekija.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.group_maksaja.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabEtusivu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureSahkoposti)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picturePdf)).BeginInit();
			this.tabLisatiedot.SuspendLayout();
			this.groupBoxLisatiedot2.SuspendLayout();
			this.groupBoxLisatiedot1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_numero
			// 
			this.label_numero.Location = new System.Drawing.Point(782, 27);
			this.label_numero.Name = "label_numero";
			this.label_numero.Size = new System.Drawing.Size(101, 23);
			this.label_numero.TabIndex = 0;
			this.label_numero.Text = "numero";
			this.label_numero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// text_numero
			// 
			this.text_numero.Location = new System.Drawing.Point(590, 29);
			this.text_numero.Name = "text_numero";
			this.text_numero.ReadOnly = true;
			this.text_numero.Size = new System.Drawing.Size(186, 20);
			this.text_numero.TabIndex = 1;
			// 
			// text_asiakas_haku
			// 
			this.text_asiakas_haku.Location = new System.Drawing.Point(6, 19);
			this.text_asiakas_haku.Name = "text_asiakas_haku";
			this.text_asiakas_haku.Size = new System.Drawing.Size(211, 20);
			this.text_asiakas_haku.TabIndex = 1;
			this.text_asiakas_haku.TextChanged += new System.EventHandler(this.Text_asiakas_hakuTextChanged);
			// 
			// group_asiakas
			// 
			this.group_asiakas.BackColor = System.Drawing.Color.Lavender;
			this.group_asiakas.Controls.Add(this.label_haku_ohje);
			this.group_asiakas.Controls.Add(this.label_asiakas_haku);
			this.group_asiakas.Controls.Add(this.combo_asiakas);
			this.group_asiakas.Controls.Add(this.label_asiakas_puhelin);
			this.group_asiakas.Controls.Add(this.label_asiakas_osoite);
			this.group_asiakas.Controls.Add(this.text_asiakas_puhelin);
			this.group_asiakas.Controls.Add(this.text_asiakas_osoite);
			this.group_asiakas.Controls.Add(this.label_asiakas_nimi);
			this.group_asiakas.Controls.Add(this.button_asiakas_valitse);
			this.group_asiakas.Controls.Add(this.text_asiakas_haku);
			this.group_asiakas.Location = new System.Drawing.Point(6, 29);
			this.group_asiakas.Name = "group_asiakas";
			this.group_asiakas.Size = new System.Drawing.Size(281, 174);
			this.group_asiakas.TabIndex = 3;
			this.group_asiakas.TabStop = false;
			this.group_asiakas.Text = "asiakas";
			// 
			// label_haku_ohje
			// 
			this.label_haku_ohje.Location = new System.Drawing.Point(6, 42);
			this.label_haku_ohje.Name = "label_haku_ohje";
			this.label_haku_ohje.Size = new System.Drawing.Size(211, 23);
			this.label_haku_ohje.TabIndex = 35;
			this.label_haku_ohje.Text = "haku_ohje";
			this.label_haku_ohje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_asiakas_haku
			// 
			this.label_asiakas_haku.Location = new System.Drawing.Point(223, 17);
			this.label_asiakas_haku.Name = "label_asiakas_haku";
			this.label_asiakas_haku.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_haku.TabIndex = 34;
			this.label_asiakas_haku.Text = "haku";
			this.label_asiakas_haku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// combo_asiakas
			// 
			this.combo_asiakas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_asiakas.FormattingEnabled = true;
			this.combo_asiakas.Location = new System.Drawing.Point(6, 68);
			this.combo_asiakas.Name = "combo_asiakas";
			this.combo_asiakas.Size = new System.Drawing.Size(211, 21);
			this.combo_asiakas.TabIndex = 11;
			this.combo_asiakas.SelectedIndexChanged += new System.EventHandler(this.Combo_asiakasSelectedIndexChanged);
			// 
			// label_asiakas_puhelin
			// 
			this.label_asiakas_puhelin.Location = new System.Drawing.Point(223, 119);
			this.label_asiakas_puhelin.Name = "label_asiakas_puhelin";
			this.label_asiakas_puhelin.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_puhelin.TabIndex = 10;
			this.label_asiakas_puhelin.Text = "puhelin";
			this.label_asiakas_puhelin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_asiakas_osoite
			// 
			this.label_asiakas_osoite.Location = new System.Drawing.Point(223, 93);
			this.label_asiakas_osoite.Name = "label_asiakas_osoite";
			this.label_asiakas_osoite.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_osoite.TabIndex = 9;
			this.label_asiakas_osoite.Text = "osoite";
			this.label_asiakas_osoite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// text_asiakas_puhelin
			// 
			this.text_asiakas_puhelin.Location = new System.Drawing.Point(6, 121);
			this.text_asiakas_puhelin.Name = "text_asiakas_puhelin";
			this.text_asiakas_puhelin.ReadOnly = true;
			this.text_asiakas_puhelin.Size = new System.Drawing.Size(211, 20);
			this.text_asiakas_puhelin.TabIndex = 8;
			// 
			// text_asiakas_osoite
			// 
			this.text_asiakas_osoite.Location = new System.Drawing.Point(6, 95);
			this.text_asiakas_osoite.Name = "text_asiakas_osoite";
			this.text_asiakas_osoite.ReadOnly = true;
			this.text_asiakas_osoite.Size = new System.Drawing.Size(211, 20);
			this.text_asiakas_osoite.TabIndex = 7;
			// 
			// label_asiakas_nimi
			// 
			this.label_asiakas_nimi.Location = new System.Drawing.Point(223, 66);
			this.label_asiakas_nimi.Name = "label_asiakas_nimi";
			this.label_asiakas_nimi.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_nimi.TabIndex = 6;
			this.label_asiakas_nimi.Text = "nimi";
			this.label_asiakas_nimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_asiakas_valitse
			// 
			this.button_asiakas_valitse.Location = new System.Drawing.Point(6, 145);
			this.button_asiakas_valitse.Name = "button_asiakas_valitse";
			this.button_asiakas_valitse.Size = new System.Drawing.Size(211, 23);
			this.button_asiakas_valitse.TabIndex = 4;
			this.button_asiakas_valitse.Text = "valitse";
			this.button_asiakas_valitse.UseVisualStyleBackColor = true;
			this.button_asiakas_valitse.Click += new System.EventHandler(this.Button_asiakas_valitseClick);
			// 
			// button_sulje
			// 
			this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.button_sulje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_sulje.Location = new System.Drawing.Point(864, 495);
			this.button_sulje.Name = "button_sulje";
			this.button_sulje.Size = new System.Drawing.Size(65, 38);
			this.button_sulje.TabIndex = 9;
			this.button_sulje.Text = "sulje";
			this.button_sulje.UseVisualStyleBackColor = false;
			this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
			// 
			// button_tallenna
			// 
			this.button_tallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_tallenna.BackColor = System.Drawing.Color.Lime;
			this.button_tallenna.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_tallenna.Location = new System.Drawing.Point(793, 495);
			this.button_tallenna.Name = "button_tallenna";
			this.button_tallenna.Size = new System.Drawing.Size(65, 38);
			this.button_tallenna.TabIndex = 10;
			this.button_tallenna.Text = "tallenna";
			this.button_tallenna.UseVisualStyleBackColor = false;
			this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);
			// 
			// date_paiva
			// 
			this.date_paiva.Location = new System.Drawing.Point(590, 55);
			this.date_paiva.Name = "date_paiva";
			this.date_paiva.Size = new System.Drawing.Size(187, 20);
			this.date_paiva.TabIndex = 11;
			// 
			// label_paiva
			// 
			this.label_paiva.Location = new System.Drawing.Point(783, 55);
			this.label_paiva.Name = "label_paiva";
			this.label_paiva.Size = new System.Drawing.Size(100, 20);
			this.label_paiva.TabIndex = 12;
			this.label_paiva.Text = "päivämäärä";
			this.label_paiva.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// check_lahetetty
			// 
			this.check_lahetetty.Location = new System.Drawing.Point(590, 135);
			this.check_lahetetty.Name = "check_lahetetty";
			this.check_lahetetty.Size = new System.Drawing.Size(187, 20);
			this.check_lahetetty.TabIndex = 18;
			this.check_lahetetty.Text = "lahetetty";
			this.check_lahetetty.UseVisualStyleBackColor = true;
			// 
			// button_tulosta
			// 
			this.button_tulosta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.button_tulosta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_tulosta.Location = new System.Drawing.Point(651, 495);
			this.button_tulosta.Name = "button_tulosta";
			this.button_tulosta.Size = new System.Drawing.Size(65, 38);
			this.button_tulosta.TabIndex = 20;
			this.button_tulosta.Text = "tulosta";
			this.button_tulosta.UseVisualStyleBackColor = false;
			this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
			// 
			// button_poista
			// 
			this.button_poista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_poista.BackColor = System.Drawing.Color.Red;
			this.button_poista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_poista.Location = new System.Drawing.Point(722, 495);
			this.button_poista.Name = "button_poista";
			this.button_poista.Size = new System.Drawing.Size(65, 38);
			this.button_poista.TabIndex = 23;
			this.button_poista.Text = "poista";
			this.button_poista.UseVisualStyleBackColor = false;
			this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
			// 
			// check_salli_muutokset
			// 
			this.check_salli_muutokset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.check_salli_muutokset.Location = new System.Drawing.Point(802, 2);
			this.check_salli_muutokset.Name = "check_salli_muutokset";
			this.check_salli_muutokset.Size = new System.Drawing.Size(102, 24);
			this.check_salli_muutokset.TabIndex = 24;
			this.check_salli_muutokset.Text = "salli muutokset";
			this.check_salli_muutokset.UseVisualStyleBackColor = true;
			this.check_salli_muutokset.CheckedChanged += new System.EventHandler(this.Check_salli_muutoksetCheckedChanged);
			// 
			// label_otsikko
			// 
			this.label_otsikko.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_otsikko.Location = new System.Drawing.Point(6, 5);
			this.label_otsikko.Name = "label_otsikko";
			this.label_otsikko.Size = new System.Drawing.Size(243, 23);
			this.label_otsikko.TabIndex = 25;
			this.label_otsikko.Text = "Uusi tarjous";
			this.label_otsikko.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// group_tyontekija
			// 
			this.group_tyontekija.BackColor = System.Drawing.Color.Lavender;
			this.group_tyontekija.Controls.Add(this.combo_tyontekijat);
			this.group_tyontekija.Location = new System.Drawing.Point(298, 163);
			this.group_tyontekija.Name = "group_tyontekija";
			this.group_tyontekija.Size = new System.Drawing.Size(281, 40);
			this.group_tyontekija.TabIndex = 26;
			this.group_tyontekija.TabStop = false;
			this.group_tyontekija.Text = "tyontekija";
			// 
			// combo_tyontekijat
			// 
			this.combo_tyontekijat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_tyontekijat.FormattingEnabled = true;
			this.combo_tyontekijat.Location = new System.Drawing.Point(10, 14);
			this.combo_tyontekijat.Name = "combo_tyontekijat";
			this.combo_tyontekijat.Size = new System.Drawing.Size(265, 21);
			this.combo_tyontekijat.TabIndex = 0;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_poista_nappi,
            this.column_tuote,
            this.column_selite,
            this.column_veroton_kplhinta,
            this.column_verollinen_kplhinta,
            this.column_maara,
            this.column_alv,
            this.column_veroton_kokonaishinta,
            this.column_ale_prosentti,
            this.column_veroton_yht,
            this.column_verollinen_yht,
            this.tarjousrivi});
			this.dataGridView1.Location = new System.Drawing.Point(6, 209);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.Size = new System.Drawing.Size(897, 174);
			this.dataGridView1.TabIndex = 27;
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellValueChanged);
			this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView1EditingControlShowing);
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.DataGridView1SelectionChanged);
			// 
			// column_poista_nappi
			// 
			this.column_poista_nappi.FillWeight = 75F;
			this.column_poista_nappi.HeaderText = "";
			this.column_poista_nappi.Name = "column_poista_nappi";
			// 
			// column_tuote
			// 
			this.column_tuote.FillWeight = 150F;
			this.column_tuote.HeaderText = "Tapahtuma";
			this.column_tuote.Name = "column_tuote";
			this.column_tuote.ReadOnly = true;
			// 
			// column_selite
			// 
			this.column_selite.FillWeight = 150F;
			this.column_selite.HeaderText = "Selite";
			this.column_selite.Name = "column_selite";
			this.column_selite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// column_veroton_kplhinta
			// 
			this.column_veroton_kplhinta.HeaderText = "Veroton kappalehinta";
			this.column_veroton_kplhinta.Name = "column_veroton_kplhinta";
			// 
			// column_verollinen_kplhinta
			// 
			this.column_verollinen_kplhinta.HeaderText = "Verollinen kappalehinta";
			this.column_verollinen_kplhinta.Name = "column_verollinen_kplhinta";
			// 
			// column_maara
			// 
			this.column_maara.FillWeight = 75F;
			this.column_maara.HeaderText = "Määrä";
			this.column_maara.Name = "column_maara";
			// 
			// column_alv
			// 
			this.column_alv.FillWeight = 50F;
			this.column_alv.HeaderText = "ALV %";
			this.column_alv.Name = "column_alv";
			this.column_alv.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// column_veroton_kokonaishinta
			// 
			this.column_veroton_kokonaishinta.HeaderText = "Veroton kokonaishinta";
			this.column_veroton_kokonaishinta.Name = "column_veroton_kokonaishinta";
			this.column_veroton_kokonaishinta.ReadOnly = true;
			// 
			// column_ale_prosentti
			// 
			this.column_ale_prosentti.FillWeight = 75F;
			this.column_ale_prosentti.HeaderText = "Ale %";
			this.column_ale_prosentti.Name = "column_ale_prosentti";
			// 
			// column_veroton_yht
			// 
			this.column_veroton_yht.HeaderText = "Veroton yhteensä";
			this.column_veroton_yht.Name = "column_veroton_yht";
			this.column_veroton_yht.ReadOnly = true;
			// 
			// column_verollinen_yht
			// 
			this.column_verollinen_yht.HeaderText = "Verollinen yhteensä";
			this.column_verollinen_yht.Name = "column_verollinen_yht";
			this.column_verollinen_yht.ReadOnly = true;
			// 
			// tarjousrivi
			// 
			this.tarjousrivi.HeaderText = "tarjousrivi";
			this.tarjousrivi.Name = "tarjousrivi";
			this.tarjousrivi.Visible = false;
			// 
			// button_lisaa
			// 
			this.button_lisaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_lisaa.BackColor = System.Drawing.Color.Yellow;
			this.button_lisaa.Location = new System.Drawing.Point(340, 429);
			this.button_lisaa.Name = "button_lisaa";
			this.button_lisaa.Size = new System.Drawing.Size(75, 23);
			this.button_lisaa.TabIndex = 28;
			this.button_lisaa.Text = "lisää rivi";
			this.button_lisaa.UseVisualStyleBackColor = false;
			this.button_lisaa.Click += new System.EventHandler(this.Button_lisaaClick);
			// 
			// label_veroton_yht
			// 
			this.label_veroton_yht.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_veroton_yht.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_veroton_yht.Location = new System.Drawing.Point(12, 494);
			this.label_veroton_yht.Name = "label_veroton_yht";
			this.label_veroton_yht.Size = new System.Drawing.Size(227, 20);
			this.label_veroton_yht.TabIndex = 32;
			this.label_veroton_yht.Text = "veroton";
			this.label_veroton_yht.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_verollinen_yht
			// 
			this.label_verollinen_yht.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_verollinen_yht.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_verollinen_yht.Location = new System.Drawing.Point(12, 517);
			this.label_verollinen_yht.Name = "label_verollinen_yht";
			this.label_verollinen_yht.Size = new System.Drawing.Size(227, 20);
			this.label_verollinen_yht.TabIndex = 33;
			this.label_verollinen_yht.Text = "verollinen";
			this.label_verollinen_yht.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// combo_maksutapa
			// 
			this.combo_maksutapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_maksutapa.FormattingEnabled = true;
			this.combo_maksutapa.Location = new System.Drawing.Point(590, 81);
			this.combo_maksutapa.Name = "combo_maksutapa";
			this.combo_maksutapa.Size = new System.Drawing.Size(187, 21);
			this.combo_maksutapa.TabIndex = 34;
			// 
			// label_maksutapa
			// 
			this.label_maksutapa.Location = new System.Drawing.Point(783, 79);
			this.label_maksutapa.Name = "label_maksutapa";
			this.label_maksutapa.Size = new System.Drawing.Size(120, 23);
			this.label_maksutapa.TabIndex = 35;
			this.label_maksutapa.Text = "maksutapa";
			this.label_maksutapa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// group_maksaja
			// 
			this.group_maksaja.BackColor = System.Drawing.Color.Lavender;
			this.group_maksaja.Controls.Add(this.checkCO);
			this.group_maksaja.Controls.Add(this.label_maksaja);
			this.group_maksaja.Controls.Add(this.button_valitse_maksaja);
			this.group_maksaja.Controls.Add(this.button_poista_maksaja);
			this.group_maksaja.Controls.Add(this.text_maksaja);
			this.group_maksaja.Location = new System.Drawing.Point(298, 29);
			this.group_maksaja.Name = "group_maksaja";
			this.group_maksaja.Size = new System.Drawing.Size(281, 70);
			this.group_maksaja.TabIndex = 38;
			this.group_maksaja.TabStop = false;
			this.group_maksaja.Text = "maksaja";
			// 
			// checkCO
			// 
			this.checkCO.Location = new System.Drawing.Point(216, 44);
			this.checkCO.Name = "checkCO";
			this.checkCO.Size = new System.Drawing.Size(55, 20);
			this.checkCO.TabIndex = 4;
			this.checkCO.Text = "c/o";
			this.checkCO.UseVisualStyleBackColor = true;
			// 
			// label_maksaja
			// 
			this.label_maksaja.Location = new System.Drawing.Point(216, 19);
			this.label_maksaja.Name = "label_maksaja";
			this.label_maksaja.Size = new System.Drawing.Size(58, 23);
			this.label_maksaja.TabIndex = 3;
			this.label_maksaja.Text = "maksaja";
			// 
			// button_valitse_maksaja
			// 
			this.button_valitse_maksaja.Location = new System.Drawing.Point(135, 42);
			this.button_valitse_maksaja.Name = "button_valitse_maksaja";
			this.button_valitse_maksaja.Size = new System.Drawing.Size(75, 23);
			this.button_valitse_maksaja.TabIndex = 2;
			this.button_valitse_maksaja.Text = "valitse";
			this.button_valitse_maksaja.UseVisualStyleBackColor = true;
			this.button_valitse_maksaja.Click += new System.EventHandler(this.Button_valitse_maksajaClick);
			// 
			// button_poista_maksaja
			// 
			this.button_poista_maksaja.BackColor = System.Drawing.SystemColors.Control;
			this.button_poista_maksaja.Location = new System.Drawing.Point(6, 42);
			this.button_poista_maksaja.Name = "button_poista_maksaja";
			this.button_poista_maksaja.Size = new System.Drawing.Size(75, 23);
			this.button_poista_maksaja.TabIndex = 1;
			this.button_poista_maksaja.Text = "poista";
			this.button_poista_maksaja.UseVisualStyleBackColor = true;
			this.button_poista_maksaja.Click += new System.EventHandler(this.Button_poista_maksajaClick);
			// 
			// text_maksaja
			// 
			this.text_maksaja.Location = new System.Drawing.Point(6, 16);
			this.text_maksaja.Name = "text_maksaja";
			this.text_maksaja.ReadOnly = true;
			this.text_maksaja.Size = new System.Drawing.Size(204, 20);
			this.text_maksaja.TabIndex = 0;
			// 
			// label_iso_ohje
			// 
			this.label_iso_ohje.Location = new System.Drawing.Point(298, 28);
			this.label_iso_ohje.Name = "label_iso_ohje";
			this.label_iso_ohje.Size = new System.Drawing.Size(605, 175);
			this.label_iso_ohje.TabIndex = 39;
			this.label_iso_ohje.Text = "ohje";
			this.label_iso_ohje.Visible = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabEtusivu);
			this.tabControl1.Controls.Add(this.tabLisatiedot);
			this.tabControl1.Location = new System.Drawing.Point(12, 7);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(917, 486);
			this.tabControl1.TabIndex = 39;
			// 
			// tabEtusivu
			// 
			this.tabEtusivu.BackColor = System.Drawing.SystemColors.Control;
			this.tabEtusivu.Controls.Add(this.check_tilattu);
			this.tabEtusivu.Controls.Add(this.tuoteHaku1);
			this.tabEtusivu.Controls.Add(this.label_lahetystapa);
			this.tabEtusivu.Controls.Add(this.combo_lahetystapa);
			this.tabEtusivu.Controls.Add(this.pictureSahkoposti);
			this.tabEtusivu.Controls.Add(this.picturePdf);
			this.tabEtusivu.Controls.Add(this.checkTulostaYhthenkilo);
			this.tabEtusivu.Controls.Add(this.label_otsikko);
			this.tabEtusivu.Controls.Add(this.group_maksaja);
			this.tabEtusivu.Controls.Add(this.label_numero);
			this.tabEtusivu.Controls.Add(this.text_numero);
			this.tabEtusivu.Controls.Add(this.button_lisaa);
			this.tabEtusivu.Controls.Add(this.dataGridView1);
			this.tabEtusivu.Controls.Add(this.group_asiakas);
			this.tabEtusivu.Controls.Add(this.label_maksutapa);
			this.tabEtusivu.Controls.Add(this.date_paiva);
			this.tabEtusivu.Controls.Add(this.combo_maksutapa);
			this.tabEtusivu.Controls.Add(this.label_paiva);
			this.tabEtusivu.Controls.Add(this.check_lahetetty);
			this.tabEtusivu.Controls.Add(this.group_tyontekija);
			this.tabEtusivu.Controls.Add(this.label_iso_ohje);
			this.tabEtusivu.Location = new System.Drawing.Point(4, 22);
			this.tabEtusivu.Name = "tabEtusivu";
			this.tabEtusivu.Padding = new System.Windows.Forms.Padding(3);
			this.tabEtusivu.Size = new System.Drawing.Size(909, 460);
			this.tabEtusivu.TabIndex = 0;
			this.tabEtusivu.Text = "etusivu";
			// 
			// check_tilattu
			// 
			this.check_tilattu.Location = new System.Drawing.Point(590, 155);
			this.check_tilattu.Name = "check_tilattu";
			this.check_tilattu.Size = new System.Drawing.Size(188, 20);
			this.check_tilattu.TabIndex = 47;
			this.check_tilattu.Text = "tilattu";
			this.check_tilattu.UseVisualStyleBackColor = true;
			// 
			// tuoteHaku1
			// 
			this.tuoteHaku1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tuoteHaku1.Location = new System.Drawing.Point(6, 389);
			this.tuoteHaku1.Name = "tuoteHaku1";
			this.tuoteHaku1.Size = new System.Drawing.Size(328, 63);
			this.tuoteHaku1.TabIndex = 46;
			this.tuoteHaku1.ValittuIndeksi = 0;
			// 
			// label_lahetystapa
			// 
			this.label_lahetystapa.Location = new System.Drawing.Point(783, 106);
			this.label_lahetystapa.Name = "label_lahetystapa";
			this.label_lahetystapa.Size = new System.Drawing.Size(120, 23);
			this.label_lahetystapa.TabIndex = 45;
			this.label_lahetystapa.Text = "lahetystapa";
			this.label_lahetystapa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// combo_lahetystapa
			// 
			this.combo_lahetystapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_lahetystapa.FormattingEnabled = true;
			this.combo_lahetystapa.Location = new System.Drawing.Point(590, 108);
			this.combo_lahetystapa.Name = "combo_lahetystapa";
			this.combo_lahetystapa.Size = new System.Drawing.Size(187, 21);
			this.combo_lahetystapa.TabIndex = 44;
			// 
			// pictureSahkoposti
			// 
			this.pictureSahkoposti.Image = ((System.Drawing.Image)(resources.GetObject("pictureSahkoposti.Image")));
			this.pictureSahkoposti.Location = new System.Drawing.Point(618, 178);
			this.pictureSahkoposti.Name = "pictureSahkoposti";
			this.pictureSahkoposti.Size = new System.Drawing.Size(20, 20);
			this.pictureSahkoposti.TabIndex = 42;
			this.pictureSahkoposti.TabStop = false;
			this.pictureSahkoposti.Click += new System.EventHandler(this.PictureSahkopostiClick);
			// 
			// picturePdf
			// 
			this.picturePdf.Image = ((System.Drawing.Image)(resources.GetObject("picturePdf.Image")));
			this.picturePdf.Location = new System.Drawing.Point(590, 178);
			this.picturePdf.Name = "picturePdf";
			this.picturePdf.Size = new System.Drawing.Size(20, 20);
			this.picturePdf.TabIndex = 41;
			this.picturePdf.TabStop = false;
			this.picturePdf.Click += new System.EventHandler(this.PicturePdfClick);
			// 
			// checkTulostaYhthenkilo
			// 
			this.checkTulostaYhthenkilo.Location = new System.Drawing.Point(648, 182);
			this.checkTulostaYhthenkilo.Name = "checkTulostaYhthenkilo";
			this.checkTulostaYhthenkilo.Size = new System.Drawing.Size(185, 20);
			this.checkTulostaYhthenkilo.TabIndex = 40;
			this.checkTulostaYhthenkilo.Text = "tulosta yhthenkilon nimi";
			this.checkTulostaYhthenkilo.UseVisualStyleBackColor = true;
			this.checkTulostaYhthenkilo.Visible = false;
			// 
			// tabLisatiedot
			// 
			this.tabLisatiedot.BackColor = System.Drawing.SystemColors.Control;
			this.tabLisatiedot.Controls.Add(this.groupBoxLisatiedot2);
			this.tabLisatiedot.Controls.Add(this.groupBoxLisatiedot1);
			this.tabLisatiedot.Location = new System.Drawing.Point(4, 22);
			this.tabLisatiedot.Name = "tabLisatiedot";
			this.tabLisatiedot.Padding = new System.Windows.Forms.Padding(3);
			this.tabLisatiedot.Size = new System.Drawing.Size(909, 460);
			this.tabLisatiedot.TabIndex = 2;
			this.tabLisatiedot.Text = "lisatiedot";
			// 
			// groupBoxLisatiedot2
			// 
			this.groupBoxLisatiedot2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxLisatiedot2.Controls.Add(this.textBoxLisatiedot2);
			this.groupBoxLisatiedot2.Controls.Add(this.checkBoxLisatiedot2);
			this.groupBoxLisatiedot2.Location = new System.Drawing.Point(6, 242);
			this.groupBoxLisatiedot2.Name = "groupBoxLisatiedot2";
			this.groupBoxLisatiedot2.Size = new System.Drawing.Size(514, 212);
			this.groupBoxLisatiedot2.TabIndex = 3;
			this.groupBoxLisatiedot2.TabStop = false;
			this.groupBoxLisatiedot2.Text = "lisatiedot2";
			// 
			// textBoxLisatiedot2
			// 
			this.textBoxLisatiedot2.Location = new System.Drawing.Point(6, 49);
			this.textBoxLisatiedot2.Multiline = true;
			this.textBoxLisatiedot2.Name = "textBoxLisatiedot2";
			this.textBoxLisatiedot2.Size = new System.Drawing.Size(502, 157);
			this.textBoxLisatiedot2.TabIndex = 2;
			// 
			// checkBoxLisatiedot2
			// 
			this.checkBoxLisatiedot2.Location = new System.Drawing.Point(6, 19);
			this.checkBoxLisatiedot2.Name = "checkBoxLisatiedot2";
			this.checkBoxLisatiedot2.Size = new System.Drawing.Size(502, 24);
			this.checkBoxLisatiedot2.TabIndex = 0;
			this.checkBoxLisatiedot2.Text = "nayta lisatiedot2";
			this.checkBoxLisatiedot2.UseVisualStyleBackColor = true;
			// 
			// groupBoxLisatiedot1
			// 
			this.groupBoxLisatiedot1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxLisatiedot1.Controls.Add(this.checkBoxLisatiedot1);
			this.groupBoxLisatiedot1.Controls.Add(this.textBoxLisatiedot1);
			this.groupBoxLisatiedot1.Location = new System.Drawing.Point(6, 6);
			this.groupBoxLisatiedot1.Name = "groupBoxLisatiedot1";
			this.groupBoxLisatiedot1.Size = new System.Drawing.Size(514, 230);
			this.groupBoxLisatiedot1.TabIndex = 2;
			this.groupBoxLisatiedot1.TabStop = false;
			this.groupBoxLisatiedot1.Text = "lisatiedot1";
			// 
			// checkBoxLisatiedot1
			// 
			this.checkBoxLisatiedot1.Location = new System.Drawing.Point(6, 19);
			this.checkBoxLisatiedot1.Name = "checkBoxLisatiedot1";
			this.checkBoxLisatiedot1.Size = new System.Drawing.Size(502, 24);
			this.checkBoxLisatiedot1.TabIndex = 1;
			this.checkBoxLisatiedot1.Text = "nayta lisatiedot1";
			this.checkBoxLisatiedot1.UseVisualStyleBackColor = true;
			// 
			// textBoxLisatiedot1
			// 
			this.textBoxLisatiedot1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLisatiedot1.Location = new System.Drawing.Point(6, 49);
			this.textBoxLisatiedot1.Multiline = true;
			this.textBoxLisatiedot1.Name = "textBoxLisatiedot1";
			this.textBoxLisatiedot1.Size = new System.Drawing.Size(502, 175);
			this.textBoxLisatiedot1.TabIndex = 0;
			// 
			// buttonLuoTilaus
			// 
			this.buttonLuoTilaus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLuoTilaus.Location = new System.Drawing.Point(580, 495);
			this.buttonLuoTilaus.Name = "buttonLuoTilaus";
			this.buttonLuoTilaus.Size = new System.Drawing.Size(65, 38);
			this.buttonLuoTilaus.TabIndex = 40;
			this.buttonLuoTilaus.Text = "tilaus";
			this.buttonLuoTilaus.UseVisualStyleBackColor = true;
			this.buttonLuoTilaus.Click += new System.EventHandler(this.ButtonLuoTilausClick);
			// 
			// Tarjouslomake
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(942, 542);
			this.Controls.Add(this.buttonLuoTilaus);
			this.Controls.Add(this.check_salli_muutokset);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.label_verollinen_yht);
			this.Controls.Add(this.label_veroton_yht);
			this.Controls.Add(this.button_poista);
			this.Controls.Add(this.button_tulosta);
			this.Controls.Add(this.button_tallenna);
			this.Controls.Add(this.button_sulje);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(958, 580);
			this.Name = "Tarjouslomake";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Tarjouslomake";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TarjouslomakeFormClosed);
			this.Shown += new System.EventHandler(this.TarjouslomakeShown);
			this.group_asiakas.ResumeLayout(false);
			this.group_asiakas.PerformLayout();
			this.group_tyontekija.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.group_maksaja.ResumeLayout(false);
			this.group_maksaja.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabEtusivu.ResumeLayout(false);
			this.tabEtusivu.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureSahkoposti)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picturePdf)).EndInit();
			this.tabLisatiedot.ResumeLayout(false);
			this.groupBoxLisatiedot2.ResumeLayout(false);
			this.groupBoxLisatiedot2.PerformLayout();
			this.groupBoxLisatiedot1.ResumeLayout(false);
			this.groupBoxLisatiedot1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion
		#endregion
		
		#region Yhteiset alustukset (Designer)
		
		/// <summary>
		/// Yhteiset alustukset (Designerin luoma koodi ja lokalisaatio)
		/// </summary>
		private void yhteisetAlustukset()
		{
			// Must run before paivitaTekstit, which writes into the controls created here.
			InitializeComponent();
			
			// paivitaTekstit also appends the sending-method and payment-method combo items, so
			// calling it a second time would duplicate them.
			paivitaTekstit();
			
		}
		#endregion

        
        
        /// <summary>
        /// Esiintyvien rivien lista
        /// </summary>
        private List<YleisTarjousRivi> tarjousrivit = new List<YleisTarjousRivi>();
        
        /// <summary>
        /// Poistettavien rivien lista
        /// </summary>
        private List<YleisTarjousRivi> poistettavat_rivit = new List<YleisTarjousRivi>();
        
		/// <summary>
		/// Lomakkeen konstruktori kun uusi tarjous lisätään
		/// </summary>
		public Tarjouslomake()
		{
			// Constructor for a brand-new offer. tarjous stays null, so the Shown handler skips
			// loading and may preselect the session's active customer.
			yhteisetAlustukset();
			
			label_otsikko.Text = Language.Translate("Tarjouslomake", "label_otsikko_uusi");
			date_paiva.Value = DateTime.Now;
			
			// Until a customer is chosen, most fields are hidden behind the large instruction
			// label. paivitaAsiakas removes it on the first selection.
			naytaOhje();
			
			text_asiakas_haku.Focus();
			
		}
	
		/// <summary>
		/// Lomakkeen konstruktori kun vanha tarjous katsellaan
		/// </summary>
		public Tarjouslomake(YleisTarjous vanha)
		{
			// Constructor for an existing offer. It only stores the object; the customer, payer,
			// employee and rows are loaded later in TarjouslomakeShown.
			yhteisetAlustukset();
			
			tarjous = vanha;
			
		}
	
		
		
		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Tarjouslomake));
		
		
		
		/// <summary>
		/// The instruction label covers the payer group and the right-hand field column. Every
		/// control listed here must also be listed in piilotaOhje, or it stays hidden or visible by
		/// mistake.
		/// </summary>
		private void naytaOhje()
		{
			group_maksaja.Visible = false;
			group_tyontekija.Visible = false;
			text_numero.Visible = false;
			date_paiva.Visible = false;
			combo_maksutapa.Visible = false;
			check_lahetetty.Visible = false;
			check_tilattu.Visible = false;
			label_numero.Visible = false;
			label_paiva.Visible = false;
			label_maksutapa.Visible = false;
			picturePdf.Visible = false;
			pictureSahkoposti.Visible = false;
			combo_lahetystapa.Visible = false;
			label_lahetystapa.Visible = false;
			button_lisaa.Visible = false;
			tuoteHaku1.Visible = false;
			
			label_iso_ohje.Visible = true;
		}
		
		/// <summary>
		/// Exact reverse of naytaOhje. It is called once, when paivitaAsiakas first finds the
		/// instruction label visible.
		/// </summary>
		private void piilotaOhje()
		{
			group_maksaja.Visible = true;
			group_tyontekija.Visible = true;
			text_numero.Visible = true;
			date_paiva.Visible = true;
			combo_maksutapa.Visible = true;
			check_lahetetty.Visible = true;
			check_tilattu.Visible = true;
			label_numero.Visible = true;
			label_paiva.Visible = true;
			label_maksutapa.Visible = true;
			picturePdf.Visible = true;
			pictureSahkoposti.Visible = true;
			combo_lahetystapa.Visible = true;
			label_lahetystapa.Visible = true;
			button_lisaa.Visible = true;
			tuoteHaku1.Visible = true;
			
			label_iso_ohje.Visible = false;
		}
		
		
		/// <summary>
		/// The checkbox is hidden first and shown again only when Teksti6 is non-empty. A set payer
		/// takes precedence: once a payer exists, the customer's Teksti6 is not looked at even if
		/// the payer's is empty.
		/// </summary>
		private void tarkastaNaytetaankoYhtHenkiloCheckbox()
		{
			checkTulostaYhthenkilo.Visible = false;
			
			if (maksaja != null)
			{
				// Maksajalla on yhthenkilo, naytetaan checkbox
				if (maksaja.Teksti6 != null && maksaja.Teksti6.Length > 0 )
				{
					checkTulostaYhthenkilo.Visible = true;
				}
			}
			else if (combo_asiakas.SelectedIndex >= 0)
			{
				// Combo items are Asiakas objects, both from the search and from liitaAsiakas and
				// the Shown handler.
				Asiakas asiakas = combo_asiakas.SelectedItem as Asiakas;
				if(asiakas.Teksti6 != null && asiakas.Teksti6.Length > 0 )
				{
					checkTulostaYhthenkilo.Visible = true;
				}
			}
		}
		
		#region Asiakas
		
		
		/// <summary>
		/// Asettaa valitun asiakkaan
		/// </summary>
		public void liitaAsiakas(Asiakas asiak)
		{
			// The search text is cleared first because its TextChanged handler clears and refills
			// combo_asiakas. Doing it after adding the customer would wipe the chosen customer
			// again.
			text_asiakas_haku.Text = "";
			combo_asiakas.Items.Clear();
			combo_asiakas.Items.Add(asiak);
			// Selecting index 0 also raises SelectedIndexChanged, which calls paivitaAsiakas. The
			// explicit call below repeats that update.
			combo_asiakas.SelectedIndex = 0;
						
			paivitaAsiakas();
		}

		/// <summary>
		/// Asettaa valitun maksajan
		/// </summary>
		public void liitaMaksaja(Asiakas maks)
		{
			// maks must be non-null, since ToString is called on it. Use
			// Button_poista_maksajaClick to clear the payer.
			maksaja = maks;
			text_maksaja.Text = maks.ToString();
			
			tarkastaNaytetaankoYhtHenkiloCheckbox();
		}
		#endregion

		
		#region Lokalisaatiot
		
		/// <summary>
		/// Korvaa lomakkeen tekstit lokalisoiduilla
		/// </summary>
		private void paivitaTekstit()
		{
			this.Text = Language.Translate("Tarjouslomake", "form_otsikko");
			tabEtusivu.Text = Language.Translate("Tarjouslomake", "tab_perus");
			group_asiakas.Text = Language.Translate("Tarjouslomake", "group_asiakas");
			group_tyontekija.Text =  Language.Translate("Tarjouslomake", "group_tyontekija");
			group_maksaja.Text = Language.Translate("Tarjouslomake", "group_maksaja");
			
			label_asiakas_haku.Text = Language.Translate("Tarjouslomake", "label_asiakas_haku");
			label_asiakas_nimi.Text = Language.Translate("Tarjouslomake", "label_asiakas_nimi");
			label_asiakas_osoite.Text = Language.Translate("Tarjouslomake", "label_asiakas_osoite");
			label_asiakas_puhelin.Text = Language.Translate("Tarjouslomake", "label_asiakas_puhelin");
			label_numero.Text = Language.Translate("Tarjouslomake", "label_numero");
			label_paiva.Text = Language.Translate("Tarjouslomake", "label_paiva");
			// The help-text key ends with the current name search mode, so each mode needs its own
			// translation entry.
			label_haku_ohje.Text = Language.Translate("Tarjouslomake", "label_haku_ohje_" + AppSettings.NameSearchMode);
			label_maksutapa.Text = Language.Translate("Tarjouslomake", "label_maksutapa");
			label_maksaja.Text = Language.Translate("Tarjouslomake", "label_maksaja");
			label_iso_ohje.Text = Language.Translate("Tarjouslomake", "label_iso_ohje");
			check_salli_muutokset.Text = Language.Translate("Tarjouslomake", "check_salli_muutokset");
			check_lahetetty.Text = Language.Translate("Tarjouslomake", "check_lahetetty");
			check_tilattu.Text = Language.Translate("Tarjouslomake", "check_tilattu");
			button_asiakas_valitse.Text = Language.Translate("Tarjouslomake", "button_asiakas_valitse_uusi");
			button_tulosta.Text = Language.Translate("Tarjouslomake", "button_tulosta");
			button_poista.Text = Language.Translate("Tarjouslomake", "button_poista");
			button_tallenna.Text = Language.Translate("Tarjouslomake", "button_tallenna");
			button_sulje.Text = Language.Translate("Tarjouslomake", "button_sulje");
			button_lisaa.Text = Language.Translate("Tarjouslomake", "button_lisaa");
			buttonLuoTilaus.Text = Language.Translate("Tarjouslomake", "button_luo_tilaus");
			button_valitse_maksaja.Text = Language.Translate("Tarjouslomake", "button_valitse_maksaja");
			button_poista_maksaja.Text = Language.Translate("Tarjouslomake", "button_poista_maksaja");
			
			groupBoxLisatiedot1.Text = Language.Translate("Tarjouslomake", "group_lisatiedot1");
			groupBoxLisatiedot2.Text = Language.Translate("Tarjouslomake", "group_lisatiedot2");
			checkBoxLisatiedot1.Text = Language.Translate("Tarjouslomake", "check_lisatiedot1");
			checkBoxLisatiedot2.Text = Language.Translate("Tarjouslomake", "check_lisatiedot2");
			tabLisatiedot.Text = Language.Translate("Tarjouslomake", "tab_lisatiedot");
			checkTulostaYhthenkilo.Text =  Language.Translate("Tarjouslomake", "check_tulosta_yht_henkilon_nimi");
			label_lahetystapa.Text = Language.Translate("Tarjouslomake", "label_lahetystapa");
			
			
			// Columns are looked up by their designer Name, so the headers stay correct if column
			// indexes change. The event handlers that use indexes would not.
			dataGridView1.Columns["column_tuote"].HeaderText = Language.Translate("Tarjouslomake", "sarake_3");
			dataGridView1.Columns["column_selite"].HeaderText = Language.Translate("Tarjouslomake", "sarake_4");
			dataGridView1.Columns["column_veroton_kplhinta"].HeaderText = Language.Translate("Tarjouslomake", "sarake_5");
			dataGridView1.Columns["column_verollinen_kplhinta"].HeaderText = Language.Translate("Tarjouslomake", "sarake_6");
			dataGridView1.Columns["column_maara"].HeaderText = Language.Translate("Tarjouslomake", "sarake_7");
			dataGridView1.Columns["column_alv"].HeaderText = Language.Translate("Tarjouslomake", "sarake_8");
			dataGridView1.Columns["column_veroton_kokonaishinta"].HeaderText = Language.Translate("Tarjouslomake", "sarake_9");
			dataGridView1.Columns["column_ale_prosentti"].HeaderText = Language.Translate("Tarjouslomake", "sarake_10");
			dataGridView1.Columns["column_veroton_yht"].HeaderText = Language.Translate("Tarjouslomake", "sarake_11");
			dataGridView1.Columns["column_verollinen_yht"].HeaderText = Language.Translate("Tarjouslomake", "sarake_12");
			
			
			// The position in this list is what gets stored as Lahetystapa and restored with
			// SelectedIndex, so the order of these entries must not change.
			combo_lahetystapa.Items.Add(Language.Translate("Tarjouslomake", "lahetystapa_0"));
			combo_lahetystapa.Items.Add(Language.Translate("Tarjouslomake", "lahetystapa_1"));
			combo_lahetystapa.SelectedIndex = 0;
			
			// Saved as Maksutapa by index (0 to 6) and restored the same way. Inserting or
			// reordering entries would change the meaning of stored offers.
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_0"));
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_1"));
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_2"));
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_3"));
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_4"));
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_5"));
			combo_maksutapa.Items.Add(Language.Translate("Tarjouslomake", "maksutapa_6"));
			combo_maksutapa.SelectedIndex = 0;
			
			
			toolTip1.SetToolTip(combo_asiakas, Language.Translate("Tarjouslomake", "tooltip_kaynnit_varaukset"));
			toolTip1.SetToolTip(picturePdf, Language.Translate( "Tarjouslomake", "tooltip_pdf_ikoni"));
			toolTip1.SetToolTip(pictureSahkoposti, Language.Translate( "Tarjouslomake", "tooltip_email_ikoni"));
			toolTip1.SetToolTip(checkCO, Language.Translate( "Tarjouslomake", "tooltip_check_co"));
		}
		#endregion

		/// <summary>
		/// valittuna olevan asiakkaan tekstien päivitys
		/// </summary>
		private void paivitaAsiakas()
		{
			// With no customer there is nothing to save against, so save, print and order are
			// disabled.
			if (combo_asiakas.SelectedIndex < 0) {
				button_tallenna.Enabled = false;
				button_tulosta.Enabled = false;
				buttonLuoTilaus.Enabled = false;
			} else {
				Asiakas asiakas = combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas;
				// Save follows the allow-changes checkbox, but print and order stay available for
				// a read-only offer.
				button_tallenna.Enabled = check_salli_muutokset.Checked;
				button_tulosta.Enabled = true;
				buttonLuoTilaus.Enabled = true;
				
				text_asiakas_osoite.Text = asiakas.KokoOsoite;
				text_asiakas_puhelin.Text = asiakas.Puhelinnumero;
				
				if (label_iso_ohje.Visible) {
					piilotaOhje();
				}
				// After the first customer is picked, the button caption switches from the
				// new-offer text to the change-customer text.
				button_asiakas_valitse.Text = Language.Translate("Tarjouslomake","button_asiakas_valitse");
				
			}
			
			// Runs in both branches, so clearing the selection also hides the contact-name
			// checkbox unless a payer justifies it.
			tarkastaNaytetaankoYhtHenkiloCheckbox();
			
			
						
		}

		/// <summary>
		/// Enables or locks every editable control together. Print and order follow only the
		/// customer selection, not arvo, and delete additionally requires an already saved offer.
		/// </summary>
		private void salliMuutokset(bool arvo)
		{
			button_asiakas_valitse.Enabled = arvo;
			combo_asiakas.Enabled = arvo;
			combo_tyontekijat.Enabled = arvo;
			date_paiva.Enabled = arvo;
			check_lahetetty.Enabled = arvo;
			check_tilattu.Enabled = arvo;
			combo_maksutapa.Enabled = arvo;
			button_lisaa.Enabled = arvo;
			button_valitse_maksaja.Enabled = arvo;
			button_poista_maksaja.Enabled = arvo;
			checkTulostaYhthenkilo.Enabled = arvo;
			checkCO.Enabled = arvo;
			combo_lahetystapa.Enabled = arvo;
			
			checkBoxLisatiedot1.Enabled = arvo;
			checkBoxLisatiedot2.Enabled = arvo;
			textBoxLisatiedot1.Enabled = arvo;
			textBoxLisatiedot2.Enabled = arvo;
			dataGridView1.ReadOnly = !arvo;
			
			if (combo_asiakas.SelectedIndex < 0) {
				button_tallenna.Enabled = false;
				button_tulosta.Enabled = false;
				buttonLuoTilaus.Enabled = false;
			} else {
				button_tallenna.Enabled = arvo;
				button_tulosta.Enabled = true;
				buttonLuoTilaus.Enabled = true;
			}
			
			if (tarjous == null) {
				button_poista.Enabled = false;
			} else {
				button_poista.Enabled = arvo;
			}
			
		}

		
		/// <summary>
		/// Päivittää muokkauksen estojen "salli muutokset" nappulan tilan
		/// </summary>
		private void tarkistaMuutokset()
		{
			// && binds tighter than ||, so editing is allowed for a superuser, or for security
			// level 1 with SecChangeInvoicing. Setting Checked true raises CheckedChanged, which
			// calls salliMuutokset(true).
			if (SessionManager.Onko_SuperUser || AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing) {
				check_salli_muutokset.Checked = true;
			} else {
				// Otherwise the form is locked and the checkbox disabled, so the user cannot
				// unlock it.
				salliMuutokset(false);
				check_salli_muutokset.Enabled = false;
			}
			
		}

		void Check_salli_muutoksetCheckedChanged(object sender, EventArgs e)
		{
			salliMuutokset(check_salli_muutokset.Checked);
		}

		/// <summary>
		/// Guard for DataGridView1CellValueChanged. It is false while lisaaRivi or the handler
		/// itself writes cells, so those writes do not trigger recalculation or recursion. It
		/// starts false, so no edit is handled before the first row has been added.
		/// </summary>
		private bool huomioi_muokkaukset = false;
		
		void Button_asiakas_valitseClick(object sender, EventArgs e)
		{
			// Both customer and payer selection are blocked while this flag is true. It is public
			// and set after a CustomerForm is opened here.
			if (asiakaslomake_avattu) {
				return;
			}
			
			CustomerForm asl = new CustomerForm();
			asl.MdiParent = SessionManager.GetMainForm();
			// The final false marks this as customer selection; the payer handler passes true.
			// With a current customer, the form opens on that customer.
			if (combo_asiakas.SelectedIndex < 0) {
				asl.alustaTarjous(this, false);
			} else {
				asl.alustaVanhaTarjous(this, combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas, false);
			}
			
			asiakaslomake_avattu = true; // estaa monen asiakaslomakkeen avaamisen
		}
		
		public bool asiakaslomake_avattu = false; // estaa monen asiakaslomakkeen avaamisen
		
		
		/// <summary>
		/// Luo painokelpoisen dokumentin
		/// </summary>
		private void tulosta()
		{
			// Saves silently first, so printing uses the stored state and tarjous and tarjousrivit
			// are filled. A failed save aborts the print.
			if (!tallennaTarjous(false)) return;
			
			if (tarjous == null) {
				return;
			}
			// Both counters on the offer are reset before every print job, because the same object
			// serves each PrintPage call and later reprints.
			tarjous.TulostusSivu = 0;
			tarjous.TapahtumiaTulostettu = 0;
			
			PrintDocument pd = new PrintDocument();
			pd.PrintPage +=	new PrintPageEventHandler(tulostaTarjous);
			
			PrintDialog pdialog = new PrintDialog();
			pdialog.Document = pd;
			
			// Failures from the dialog or the printer are logged and reported, not rethrown.
			try {
				if (pdialog.ShowDialog() == DialogResult.OK) {
					pd.Print();
				}
				
			} catch(Exception ex) {
				log.Error("Tarjouksen tulostus: " + ex.ToString());
				SessionManager.NaytaTulostusVirhe(ex.Message);
			}			
		}
		
		
		void Button_tulostaClick(object sender, EventArgs e)
		{
			tulosta();
		}
		
		/// <summary>
		/// PrintPage handler, called once per page. It relies on the save in tulosta having ensured
		/// a selected customer and a rebuilt tarjousrivit list.
		/// </summary>
		private void tulostaTarjous(object sender, PrintPageEventArgs e)
		{
			tarjous.tulostaTarjous(e, combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas, maksaja, tarjousrivit);
		}
		
		void Button_poistaClick(object sender, EventArgs e)
		{
			// Only a saved offer can be deleted. A new one has nothing stored.
			if (tarjous == null) return;
			
			Utils.MessageBoxExLib.MessageBoxEx myMB = SessionManager.CreateQuestionBox();
			myMB.Caption =  Language.Translate("Tarjouslomake", "vahvista_poisto_otsikko");
			myMB.Text =  Language.Translate("Tarjouslomake", "vahvista_poisto");
			string result = myMB.Show();
			
			// The question box returns a string, and only the "ei" answer cancels.
			if (result == "ei") return;
			
			
			try {
				IYleisTarjousDAO dao = SessionManager.annaYleisTarjousDAO();
				// Deletion is a soft delete: the offer is updated with Poistettu = 1, not removed.
				// The form closes afterwards even if the update failed and an error was shown.
				tarjous.Poistettu = 1;
				dao.paivita(tarjous);
			} catch(Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog eform = new ErrorDialog(ex);
				eform.ShowDialog();
			}
			Close();
			
		}
		
	
		
		/// <summary>
		/// Metodi lomakkeen tietojen tallentamiseen ja päivittämiseen
		/// palauttaa true jos tallennus onnistui, false jos virhe
		/// </summary>
		private bool tallennaTarjous(bool naytaMessageBox)
		{
			// Without a customer the save returns false silently, so callers such as print and PDF
			// stop without a message.
			if (combo_asiakas.SelectedIndex<0) {
				return false;
			}
			
			// The wait form is shown only for more than 30 rows. Every later exit path hides it
			// again.
			if (dataGridView1.Rows.Count > 30) {
				SessionManager.NaytaOdotuslomake();
			}
			// Tallennustiedot
			tarjousrivit.Clear();
			
			try {

				// tarjousrivit is rebuilt from the grid on each save, so the grid is the source of
				// truth. Each row's existing YleisTarjousRivi object is updated in place.
				for(int i=0; i < dataGridView1.Rows.Count ; i++) {
					DataGridViewRow dr = (dataGridView1.Rows[i] as DataGridViewRow);
					YleisTarjousRivi r = dr.Cells["tarjousrivi"].Value as YleisTarjousRivi;
					r.Maara = AppHelpers.ConvertToDouble(dr.Cells["column_maara"].Value);
					// Hinta holds the gross line total before discount: unit gross times quantity.
					// For example, 12.40 × 3 gives 37.2. lisaaRivi divides by Maara to recover the
					// unit price. The discount is kept separately in Ale_prosentti.
					r.Hinta = AppHelpers.ConvertToDouble(dr.Cells["column_verollinen_kplhinta"].Value) * r.Maara;
					r.Alv = AppHelpers.ConvertToInt(dr.Cells["column_alv"].Value);
					r.Selite = Convert.ToString(dr.Cells["column_selite"].Value);
					r.Ale_prosentti = AppHelpers.ConvertToInt(dr.Cells["column_ale_prosentti"].Value);
					tarjousrivit.Add(r);
				}
			} catch (Exception) {
				SessionManager.PiilotaOdotuslomake();
				Utils.MessageBoxExLib.MessageBoxEx myMB = SessionManager.CreateMessageBox();
				myMB.Caption = Language.Translate("Tarjouslomake", "virhe_otsikko");
				myMB.Text = Language.Translate("Tarjouslomake", "virhe");
				myMB.Show();
				return false;
			}
			
			if (tarjous == null) {
				tarjous = new YleisTarjous();
			}
			
			
			
			tarjous.Asiakas_id = (combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas).Asiakas_id;
			// Index 0 is the "no employee" placeholder string, so only higher indexes are
			// Tyontekija objects. Anything else stores 0.
			if (combo_tyontekijat.SelectedIndex > 0) {
				tarjous.Tyontekija_id = (combo_tyontekijat.Items[combo_tyontekijat.SelectedIndex] as Tyontekija).Tyontekija_id;
			} else {
				tarjous.Tyontekija_id = 0;
			}
			
			if (maksaja == null) {
				tarjous.Maksaja_id = 0;
			} else {
				tarjous.Maksaja_id = maksaja.Asiakas_id;
			}
			
			tarjous.Lahetystapa = combo_lahetystapa.SelectedIndex;
			tarjous.Paivamaara = date_paiva.Value;
			tarjous.Lahetetty = check_lahetetty.Checked?1:0;
			tarjous.Tilattu = check_tilattu.Checked ? 1 : 0;
			
			tarjous.Lisatiedot1 = textBoxLisatiedot1.Text;
			tarjous.Lisatiedot2 = textBoxLisatiedot2.Text;
			tarjous.Tulosta_lisatiedot = 0;
			
			// Bit flags: 1 prints the first additional text and 2 the second. Both checked gives
			// 3. TarjouslomakeShown decodes them with & 1 and & 2.
			if (checkBoxLisatiedot1.Checked) {
				tarjous.Tulosta_lisatiedot |= 1;
			}
			if (checkBoxLisatiedot2.Checked) {
				tarjous.Tulosta_lisatiedot |= 2;
			}
			
			// Same packing: 1 prints the contact person's name, 2 the c/o option. For example,
			// only c/o checked stores 2.
			tarjous.Tulosta_yht_henkilon_nimi = 0;
			if (checkTulostaYhthenkilo.Checked) {
				tarjous.Tulosta_yht_henkilon_nimi |= 1;
			}
			if (checkCO.Checked) {
				tarjous.Tulosta_yht_henkilon_nimi |= 2;
			}
			
			if (combo_maksutapa.SelectedIndex>=0) {
				tarjous.Maksutapa = combo_maksutapa.SelectedIndex;
			} else {
				tarjous.Maksutapa = 0;
			}

			try {
				IYleisTarjousDAO dao = SessionManager.annaYleisTarjousDAO();
				IYleisTarjousRiviDAO riviDAO = SessionManager.annaYleisTarjousRiviDAO();
				
				// An Id of 0 or -1 marks an unsaved offer, so it is inserted; otherwise it is
				// updated. The header is written first because each row then takes tarjous.Id.
				if (tarjous.Id == 0 || tarjous.Id == -1) {
					dao.tallenna(tarjous);
				} else {
					dao.paivita(tarjous);
				}
				
				foreach(YleisTarjousRivi tr in tarjousrivit) {
					tr.Yleis_tarjous_id = tarjous.Id;
					// Rows use the same 0 or -1 convention to choose insert or update.
					if (tr.Id == 0 || tr.Id == -1) {
						riviDAO.tallenna(tr);
					} else {
						riviDAO.paivita(tr);
					}
				}
				
				// Rows removed in the grid are soft-deleted here. The list is cleared only after
				// all writes succeed, so after a failure they are written again on the next save.
				foreach(YleisTarjousRivi tr in poistettavat_rivit) {
					tr.Poistettu = 1;
					riviDAO.paivita(tr);
				}
				poistettavat_rivit.Clear();
				
			} catch(Exception ex) {
				SessionManager.PiilotaOdotuslomake();
				log.Error(ex.ToString());
				ErrorDialog eform = new ErrorDialog(ex);
				eform.ShowDialog();
				return false;
			}
			
			int naytettavaId = tarjous.annaNaytettavaId();
			text_numero.Text = naytettavaId.ToString();
			
			// The offer now exists, so the title switches to the existing-offer text and deletion
			// becomes possible.
			label_otsikko.Text = Language.Translate("Tarjouslomake", "label_otsikko_vanha");
			button_poista.Enabled = true;
			
			SessionManager.PiilotaOdotuslomake();
			// Only the save button passes true. Print, PDF, email and order pass false, so the
			// form never closes under them.
			if (naytaMessageBox) {
				Utils.MessageBoxExLib.MessageBoxEx myMB = SessionManager.CreateMessageBox();
				myMB.Caption = Language.Translate("Tarjouslomake", "tallennus_otsikko");
				myMB.Text = Language.Translate("Tarjouslomake", "tallennus");
				myMB.Show();
				
				if (AppSettings.Sulje_lomakkeet_tallennettaessa) {
					Close();
				}
			}
			return true;
		}
		
		void Button_tallennaClick(object sender, EventArgs e)
		{
			tallennaTarjous(true);
		}
		
		void Button_suljeClick(object sender, EventArgs e)
		{
			Close();
		}

		void Button_lisaaClick(object sender, EventArgs e)
		{
			// Rows can be added only after a customer is chosen. The product from the search
			// control may be null, leaving a row without a product.
			if (combo_asiakas.SelectedIndex < 0) return;
			YleisTarjousRivi tr = new YleisTarjousRivi();
			tr.tempTuote = tuoteHaku1.ValittuTuote;

			// true makes the row take its unit price and VAT from the chosen product, not from the
			// empty row object.
			lisaaRivi(tr, true);
			laskeYhteensa();
		}
		
		private void lisaaRivi(YleisTarjousRivi tr, bool hintaTuotteesta)
		{
			// Cell writes below would otherwise each raise CellValueChanged on a partly filled
			// row.
			huomioi_muokkaukset = false;
			
			tr.Tuote_id = tr.tempTuote != null ? tr.tempTuote.Tuote_id : 0;
			
			int rowIndex = dataGridView1.Rows.Add();
			DataGridViewRow row = dataGridView1.Rows[rowIndex];

			double maara = tr.Maara;
			// Reverses the save: stored Hinta is the gross line total, so dividing by Maara gives
			// the gross unit price. For example, 37.2 / 3 = 12.40.
			double verollinen_kplhinta = tr.Hinta / maara;
			int alv = tr.Alv;
			
			// New rows take the product's current price and VAT. Loaded rows keep the stored
			// values, which is why the Shown handler passes false.
			if (hintaTuotteesta && tr.tempTuote != null) {
				verollinen_kplhinta = tr.tempTuote.A_hinta;
				alv = tr.tempTuote.Alv;
			}
			// Taustatieto
			row.Cells["tarjousrivi"].Value = tr;

			// Poistonappi
			row.Cells["column_poista_nappi"].Value = Language.Translate("Tarjouslomake", "sarake_2");
			
			// Tuote
			row.Cells["column_tuote"].Value = tr.tempTuote;
			// The row object goes into the hidden column first. The save and the edit handler read
			// it from there to know which record the row belongs to.
			row.Cells["column_selite"].Value = tr.Selite;
						
			// Veroton kappalehinta
			double veroton_kplhinta = verollinen_kplhinta / (1 + alv/100.0);
			// Net unit price = gross / (1 + VAT/100). For example, 12.40 / 1.24 = 10.00. The 100.0
			// literal forces floating division; alv/100 in integers would give 0 for 24.
			row.Cells["column_veroton_kplhinta"].Value = veroton_kplhinta.ToString("f2");
			
			// Verollinen kappalehinta
			row.Cells["column_verollinen_kplhinta"].Value = verollinen_kplhinta.ToString("f2");

			// Määrä
			row.Cells["column_maara"].Value = maara;
			// ALV
			row.Cells["column_alv"].Value = alv;
			
			// Veroton kokonaishinta
			double veroton_kokonaishinta = veroton_kplhinta * maara;
			// For example, 10.00 × 3 = 30.00. Prices are written as "f2" strings in the current
			// culture, which is why the edit handler accepts both comma and point.
			row.Cells["column_veroton_kokonaishinta"].Value = veroton_kokonaishinta.ToString("f2");
			
			// Ale %
			row.Cells["column_ale_prosentti"].Value = tr.Ale_prosentti;

			// Veroton yhteensä
			double veroton_yht = (1.0 - tr.Ale_prosentti / 100.0) * veroton_kokonaishinta;
			// The discount applies to the net total: a 10% discount gives 0.9 × 30.00 = 27.00.
			row.Cells["column_veroton_yht"].Value = veroton_yht.ToString("f2");
			
			// Verollinen yhteensä
			double verollinen_yht = veroton_yht * (1 + alv/100.0);
			// VAT is added back on the discounted total: 27.00 × 1.24 = 33.48.
			row.Cells["column_verollinen_yht"].Value = verollinen_yht.ToString("f2");
			
			huomioi_muokkaukset = true;
		}

		void DataGridView1CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Skips writes made by lisaaRivi and by this handler itself. Without the guard, each
			// rewrite below would re-enter the handler.
			if (!huomioi_muokkaukset) return;
			
			int row_id = e.RowIndex;
			DataGridViewRow row = dataGridView1.Rows[row_id];
			
			YleisTarjousRivi r = (row.Cells["tarjousrivi"].Value as YleisTarjousRivi);
			// Rows without a row object are not recalculated.
			if (r == null) return;
			
			huomioi_muokkaukset = false;
			
			try {
				// A typed comma is turned into a point before parsing with the invariant culture, so
				// both separators are accepted whatever the current culture.
				double veroton_kplhinta = Convert.ToDouble(Convert.ToString(row.Cells["column_veroton_kplhinta"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
				double verollinen_kplhinta = Convert.ToDouble(Convert.ToString(row.Cells["column_verollinen_kplhinta"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
				double maara = Convert.ToDouble(Convert.ToString(row.Cells["column_maara"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
				// VAT and discount are parsed as whole numbers. A decimal entry there throws and
				// ends up in the catch below.
				int alv = Convert.ToInt32(row.Cells["column_alv"].Value);
				int ale = Convert.ToInt32(row.Cells["column_ale_prosentti"].Value);
				
				// The edited column decides which price is the source. Index 3 (net) recomputes
				// gross: 10.00 at 24% gives 12.40. Index 4 (gross) recomputes net: 12.40 gives
				// 10.00. Index 6 (VAT) keeps net and recomputes gross: 10.00 at 10% gives 11.00.
				// Quantity, description and discount leave both unit prices as they are and only
				// refresh the totals.
				switch(e.ColumnIndex) {
						case 3: // Veroton kappalehinta
							verollinen_kplhinta = veroton_kplhinta * (1 + alv/100.0);
						break;
						case 4: // Verollinen kappalehinta
							veroton_kplhinta = verollinen_kplhinta / (1 + alv/100.0);
						break;
						case 5: // Määrä
							
						break;
						case 6: // ALV
							verollinen_kplhinta = veroton_kplhinta * (1 + alv/100.0);
						break;
				}
				
				row.Cells["column_veroton_kplhinta"].Value = veroton_kplhinta.ToString("f2");
				row.Cells["column_verollinen_kplhinta"].Value = verollinen_kplhinta.ToString("f2");
				row.Cells["column_maara"].Value = maara;
				row.Cells["column_alv"].Value = alv;
				
				row.Cells["column_veroton_kokonaishinta"].Value = (veroton_kplhinta * maara).ToString("f2");
				row.Cells["column_ale_prosentti"].Value = ale;
				// Both totals apply the discount to unit price times quantity. For example, 10% on
				// 10.00 × 3 gives 27.00 net, and 12.40 × 3 × 0.9 gives 33.48 gross.
				row.Cells["column_veroton_yht"].Value = ((1.0 - ale/100.0) * veroton_kplhinta * maara).ToString("f2");
				row.Cells["column_verollinen_yht"].Value = ((1.0 - ale/100.0) * verollinen_kplhinta * maara).ToString("f2");
			} catch (Exception) {
				// Virheellisiä syötteitä ei käsitellä erikseen
			}
			// Reached after the catch as well, so an unparsable entry leaves the cells as typed
			// but still re-enables handling and refreshes the totals.
			huomioi_muokkaukset = true;
			laskeYhteensa();
		}

		
		void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// Column 0 is the delete button. Deletion works only while changes are allowed.
			if (e.ColumnIndex == 0 && check_salli_muutokset.Checked) {
				if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;
				
				YleisTarjousRivi r = dataGridView1.Rows[e.RowIndex].Cells["tarjousrivi"].Value as YleisTarjousRivi;
				if (r != null) {
					// Rows already stored are queued for soft deletion on the next save; unsaved
					// rows simply disappear. Nothing is written to the database here.
					if (r.Id != 0 && r.Id != -1) {
						poistettavat_rivit.Add(r);
					}
				}
				
				dataGridView1.Rows.RemoveAt(e.RowIndex);
				
				
				
				laskeYhteensa();
			}
		}
		
		private void laskeYhteensa()
		{
			double veroton_yht=0;
			double verollinen_yht=0;
			foreach (DataGridViewRow row in dataGridView1.Rows) {
				try {
					veroton_yht += Convert.ToDouble(row.Cells["column_veroton_yht"].Value);
					verollinen_yht += Convert.ToDouble(row.Cells["column_verollinen_yht"].Value);
				} catch (Exception) {}
			}
			label_veroton_yht.Text = Language.Translate("Tarjouslomake", "label_veroton_yht") + ": " + veroton_yht.ToString("f2");
			label_verollinen_yht.Text = Language.Translate("Tarjouslomake", "label_verollinen_yht") + ": " + verollinen_yht.ToString("f2");
		}
		
		/// <summary>
		/// Runs a customer search on every change of the search text and rebuilds the combo list
		/// from the results.
		/// </summary>
		void Text_asiakas_hakuTextChanged(object sender, EventArgs e)
		{
			// Asiakas listaa päivitetään
			combo_asiakas.Items.Clear();
			
			// Poistetaan hakutekstistä ylimääräiset pilkut
			string kentta_2 = text_asiakas_haku.Text.Replace(",", "");
			
			{
				CustomerDao2 lokaali = new CustomerDao2();
				
				// Commas are removed and the remaining text is split on spaces into separate
				// search words.
				List<Asiakas> vastaukset = lokaali.haeSanalla(kentta_2.Split(' '), null, 50, null, false, HaeAsiakasTyypit.Kaikki);
				
				AppHelpers.SortCustomers(vastaukset);
				
				// Haetaan kaynti ja varaus munchkinit jos vastauksia alle 30
				if (vastaukset.Count > 0 && vastaukset.Count < 30) {
					try {
						BookingMenuControl.SharedVisitReservations = lokaali.haeKayntienMaara(AppHelpers.annaIdLista(vastaukset));
						BookingMenuControl.SharedBilledReservations = lokaali.haeVaraustenMaara(AppHelpers.annaIdLista(vastaukset));
					}
					catch (Exception ex) 
					{
						log.Error(ex.ToString());
					}
				}
				
				// naytaKaynnit is true only while each item is added (and only for fewer than 30
				// results), then reset to false.
				foreach(Asiakas a in vastaukset) {
					if (vastaukset.Count < 30)
					{
						a.naytaKaynnit = true;
					} else
					{
						a.naytaKaynnit = false;
					}
					// First pass: customers with Poistettu 0, plus the offer's own customer even
					// if it is marked otherwise.
					if (a.Poistettu == 0 || (tarjous != null && tarjous.Asiakas_id == a.Asiakas_id)) {
						combo_asiakas.Items.Add(a);
					}
					a.naytaKaynnit = false;
				}
				
				// Jos poistamattomia ei löytynyt, niin laitetaan poistetut sitten listalle
				if (combo_asiakas.Items.Count == 0) {
					foreach(Asiakas a in vastaukset) {
						if (vastaukset.Count < 30)
						{
							a.naytaKaynnit = true;
						} else
						{
							a.naytaKaynnit = false;
						}
						if (a.Poistettu == 2 || (tarjous != null && tarjous.Asiakas_id == a.Asiakas_id)) {
							combo_asiakas.Items.Add(a);
						}
						a.naytaKaynnit = false;
					}
				}
				
				// Selecting the first hit raises SelectedIndexChanged and so paivitaAsiakas. With
				// no hits, the address and phone fields are emptied.
				if (combo_asiakas.Items.Count > 0) {
					combo_asiakas.SelectedIndex = 0;
				} else {
					text_asiakas_osoite.Text = "";
					text_asiakas_puhelin.Text = "";
				}
			}

		}

		
		void Combo_asiakasSelectedIndexChanged(object sender, EventArgs e)
		{
			paivitaAsiakas();
		}
		
		
		/// <summary>
		/// Comparison for List.Sort, ordering employees by surname.
		/// </summary>
		private static int vertaaSukunimia(Tyontekija t1, Tyontekija t2)
		{
			return t1.Sukunimi.CompareTo(t2.Sukunimi);
		}
		
		/// <summary>
		/// Loading happens here, not in the constructor, so both constructors share one path once
		/// the form is visible. If the employee query fails, the rest is skipped, including
		/// tarkistaMuutokset and the totals.
		/// </summary>
		void TarjouslomakeShown(object sender, EventArgs e)
		{
			List<Tyontekija> tyolistaus;
			
			try {
				ITyontekijaDAO tyo = SessionManager.annaTyontekijaDAO();
				tyolistaus = tyo.annaKaikki();
				
			} catch(Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog eform = new ErrorDialog(ex);
				eform.ShowDialog();
				return;
			}
			
			tyolistaus.Sort(vertaaSukunimia);
			
			// The placeholder string takes index 0. That is why the save and order code test
			// SelectedIndex > 0 and the search loop below starts at 1.
			combo_tyontekijat.Items.Add(Language.Translate("Tarjouslomake","ei_tyontekijaa"));
			
			foreach (Tyontekija tyont in tyolistaus)
			{
				// Only employees not deleted and with a Toimipiste_id other than 0 or -1 are
				// offered.
				if (tyont.Poistettu == 0 && tyont.Toimipiste_id != 0 && tyont.Toimipiste_id != -1) {
					combo_tyontekijat.Items.Add(tyont);
				}
			}
			
			combo_tyontekijat.SelectedIndex = 0;

			
			// Jos aukaistaan vanha, niin yritetään valita
			// tarjouksen tyontekija; jos sitä ei ole comboissa,
			// se lisätään sinne pakotettuna
			
			if (tarjous != null) {
				
				List<YleisTarjousRivi> rivit;
				try {
					IYleisTarjousRiviDAO riviDAO = SessionManager.annaYleisTarjousRiviDAO();
					ITuoteDao tdao = SessionManager.annaTuoteDAO();
					
					rivit = riviDAO.annaTarjouksella(tarjous.Id);
					
					IAsiakasDAO asiakasdao = SessionManager.GetCustomerDao();
					
					if (tarjous.Asiakas_id != 0 && tarjous.Asiakas_id != -1) {
						Asiakas asiak = asiakasdao.annaIdlla(tarjous.Asiakas_id);
						if (asiak != null) {
							// The stored customer goes straight into the combo without touching
							// the search box. Selecting it runs paivitaAsiakas.
							combo_asiakas.Items.Add(asiak);
							combo_asiakas.SelectedIndex = 0;
						}
					}
					
					if (tarjous.Maksaja_id != 0 && tarjous.Maksaja_id != -1) {
						Asiakas maks = asiakasdao.annaIdlla(tarjous.Maksaja_id);
						if (maks != null) {
							// The payer is set directly, not through liitaMaksaja. The
							// contact-name checkbox is updated later, by paivitaAsiakas near the
							// end of this method.
							maksaja = maks;
							
							
							text_maksaja.Text = maks.ToString();
						}
					}

					foreach (YleisTarjousRivi r in rivit) {
						// Products are loaded only for rows not soft-deleted that have a product
						// id, so lisaaRivi can show them.
						if (r.Poistettu != 1 && r.Tuote_id != 0 && r.Tuote_id != -1) {
							r.tempTuote = tdao.annaIdlla(r.Tuote_id);
						}
					}
					
				} catch (Exception ex) {
					log.Error(ex.ToString());
					ErrorDialog eform = new ErrorDialog(ex);
					eform.ShowDialog();
					return;
				}

				label_otsikko.Text = Language.Translate("Tarjouslomake","label_otsikko_vanha");
				
				if (tarjous.Tyontekija_id != 0 && tarjous.Tyontekija_id != -1) {
					for (int i=1; i<combo_tyontekijat.Items.Count; i++) {
						Tyontekija ttt = combo_tyontekijat.Items[i] as Tyontekija;
						if (ttt.Tyontekija_id == tarjous.Tyontekija_id) {
							combo_tyontekijat.SelectedIndex = i;
							break;
						}
					}
					
					// If the stored employee was filtered out of the list above, it is appended
					// from the full list and selected, so saving again keeps it rather than
					// storing 0.
					if (combo_tyontekijat.SelectedIndex == 0) {
						foreach(Tyontekija tyont in tyolistaus) {
							if (tyont.Tyontekija_id == tarjous.Tyontekija_id) {
								combo_tyontekijat.Items.Add(tyont);
								combo_tyontekijat.SelectedIndex = combo_tyontekijat.Items.Count-1;
								break;
							}
						}
					}
				}
				
				int naytettavaId = tarjous.annaNaytettavaId();
				text_numero.Text = naytettavaId.ToString();
				date_paiva.Value = tarjous.Paivamaara;
				
				textBoxLisatiedot1.Text = tarjous.Lisatiedot1;
				textBoxLisatiedot2.Text = tarjous.Lisatiedot2;
				checkBoxLisatiedot1.Checked = ((tarjous.Tulosta_lisatiedot & 1) != 0);
				checkBoxLisatiedot2.Checked = ((tarjous.Tulosta_lisatiedot & 2) != 0);
				
				// The combo indexes are restored directly from the stored values, so they depend
				// on the item order set in paivitaTekstit.
				combo_lahetystapa.SelectedIndex = tarjous.Lahetystapa;
				
				checkTulostaYhthenkilo.Checked = ((tarjous.Tulosta_yht_henkilon_nimi & 1) != 0);
				checkCO.Checked = ((tarjous.Tulosta_yht_henkilon_nimi & 2) != 0);
				// The checkboxes start unchecked, so they only need setting when the stored value
				// is non-zero.
				if (tarjous.Lahetetty != 0) {
					check_lahetetty.Checked = true;
				}
				if (tarjous.Tilattu != 0) {
					check_tilattu.Checked = true;
				}
				combo_maksutapa.SelectedIndex = tarjous.Maksutapa;
				foreach (YleisTarjousRivi r in rivit) {
					if (r.Poistettu != 1) {
						// false keeps the stored prices and VAT rather than the products' current
						// ones.
						lisaaRivi(r, false);
					}
				}
			
				
			} // tarjous != null
			
			// paivitaAsiakas runs before tarkistaMuutokset because salliMuutokset reads the
			// customer selection when it enables save, print and order.
			paivitaAsiakas();
			tarkistaMuutokset();
			laskeYhteensa();
			
			// Tyhjä tarjouslomake
			if (tarjous == null) {
				// A new offer starts with the session's active customer, if one exists.
				if (SessionManager.GetActiveCustomer() != null) {
					liitaAsiakas(SessionManager.GetActiveCustomer());
				}
			}
			
		}

		void Button_poista_maksajaClick(object sender, EventArgs e)
		{
			maksaja = null;
			text_maksaja.Text = "";
			
			// Without a payer, the checkbox falls back to the selected customer's Teksti6.
			tarkastaNaytetaankoYhtHenkiloCheckbox();
		}
		
		void Button_valitse_maksajaClick(object sender, EventArgs e)
		{
			if (asiakaslomake_avattu) {
				return;
			}
			
			CustomerForm asl = new CustomerForm();
			asl.MdiParent = SessionManager.GetMainForm();
			if (maksaja == null) {
				// true marks payer selection, in the same way the customer button passes false.
				asl.alustaTarjous(this, true);
			} else {
				asl.alustaVanhaTarjous(this, maksaja, true);
			}
			
			asiakaslomake_avattu = true; // estaa monen asiakaslomakkeen avaamisen
		}

		/// <summary>
		/// The suggestion popup is a separate form and is not closed with this one, so it is hidden
		/// and disposed here.
		/// </summary>
		void TarjouslomakeFormClosed(object sender, FormClosedEventArgs e)
		{
			// Suljetaan seliteehdotin
			if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
		}
		
		/// <summary>
		/// Suggestion popup for the description column. It is null while none is shown, and every
		/// closing path hides it, disposes it and sets it back to null.
		/// </summary>
		private SuggestionForm ehdottaja = null;
		/// <summary>
		/// Set in PreviewKeyDown and read in KeyUp, so Enter, Up and Down used on the popup do not
		/// start a new lookup.
		/// </summary>
		private bool nappainKasitelty = false;
		
		/// <summary>
		/// While the popup is open, Enter copies the chosen suggestion into the cell editor and
		/// closes the popup; Up and Down move the selection in the popup.
		/// </summary>
		void DataGridView1EditingControlPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			
			nappainKasitelty = false;
			
			if (ehdottaja == null) {
				return;
			}
			
			if (e.KeyData == Keys.Return) {
				DataGridViewTextBoxEditingControl dte = (DataGridViewTextBoxEditingControl)(sender);
				dte.Text = ehdottaja.annaValittu();
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja=null;
				nappainKasitelty = true;
				return;
			}
			
			if (e.KeyData == Keys.Up) {
				ehdottaja.SelectPrevious();
				nappainKasitelty = true;
				return;
			}
			
			if (e.KeyData == Keys.Down) {
				ehdottaja.SelectNext();
				nappainKasitelty = true;
				return;
			}
			
			
			
		}
		
		void DataGridView1EditingControlKeyUp(object sender, KeyEventArgs e)
		{
			if (nappainKasitelty) {
				return;
			}

			DataGridViewTextBoxEditingControl dte = (DataGridViewTextBoxEditingControl)(sender);
			// Suggestions are looked up only for 1 to 10 typed characters. Empty or longer text
			// closes the popup.
			if (dte.Text.Length == 0 || dte.Text.Length > 10) {
				if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
					
				}
				return;
			}
			
			// Jotta edes suostuisi ehdottamaan
			if (dataGridView1.SelectedCells.Count != 1) {
				if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
					
				}
				return;
			}
			
			DataGridViewCell dc = dataGridView1.SelectedCells[0];
			
			if (dc.ColumnIndex != dataGridView1.Columns["column_selite"].Index) {
				if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
					
				}
				return;
			}

			
			try {
				if (ehdottaja == null) {
					ehdottaja = new SuggestionForm();
					if (WindowState == FormWindowState.Normal) {
						ehdottaja.MdiParent = MdiParent;
					}
					ehdottaja.EhdottajaEvent += new SuggestionForm.SuggestionSelectedHandler(EhdotusValittu);
				}
				YleisTarjousRiviLokaaliDAO lokaali = new YleisTarjousRiviLokaaliDAO();
				
				// The typed text is the lookup key. An empty result closes the popup instead of
				// showing an empty list.
				List<string> eowl = lokaali.haeSeliteEhdotukset(dte.Text);
				if (eowl.Count > 0) {
					ehdottaja.SetSuggestions(eowl);

					Rectangle rect = dataGridView1.GetCellDisplayRectangle(dc.ColumnIndex, dc.RowIndex, false);
					
					int osoite_x;
					int osoite_y;
					
					// The popup is placed from the form's location, the grid's location and the
					// cell rectangle. The fixed offsets differ between the maximized and normal
					// window states.
					if (WindowState == FormWindowState.Maximized) {
						osoite_x = this.Location.X + dataGridView1.Location.X + rect.X+ 25;
						osoite_y = this.Location.Y + dataGridView1.Location.Y + rect.Y + 165;
					} else {
						osoite_x = this.Location.X + dataGridView1.Location.X + rect.X+ 23;
						osoite_y = this.Location.Y + dataGridView1.Location.Y + rect.Y + 80;
					}
					
					
					ehdottaja.Location = new Point(osoite_x, osoite_y);
					// Showing the popup can take focus from the grid, so the current cell, edit
					// mode and editor focus are restored right after the first Show.
					if (!ehdottaja.Visible) {
						ehdottaja.Show();
						dataGridView1.CurrentCell = dc;
						dataGridView1.BeginEdit(false);
						dte.Focus();
					}
				} else {
					if (ehdottaja != null) {
						ehdottaja.Hide();
						ehdottaja.Dispose();
						ehdottaja = null;
					}
				}
			} catch(Exception ex) {
				log.Error(ex.ToString());
				
			}
		}
		
		/// <summary>
		/// The grid reuses its editing TextBox across cells. A fixed marker string in
		/// AccessibleName ensures the key handlers are attached only once; otherwise each edit
		/// would add another subscription and each key would be handled several times.
		/// </summary>
		void DataGridView1EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			DataGridViewTextBoxEditingControl dte = (DataGridViewTextBoxEditingControl)(e.Control);
			if (dte.AccessibleName == "Brivavik") return;
			dte.AccessibleName = "Brivavik";
			
			dte.KeyUp += new System.Windows.Forms.KeyEventHandler(DataGridView1EditingControlKeyUp);
			dte.PreviewKeyDown += new PreviewKeyDownEventHandler(DataGridView1EditingControlPreviewKeyDown);
		}
		
		/// <summary>
		/// Moving to another cell closes any open popup, so it never stays with a cell it no longer
		/// belongs to.
		/// </summary>
		void DataGridView1SelectionChanged(object sender, EventArgs e)
		{
			if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
		}
		
		void EhdotusValittu(object sender, TextEventArgs e)
		{
			if (dataGridView1.SelectedCells.Count == 1) {
				// The chosen suggestion is written into the selected cell, which raises
				// CellValueChanged and the row recalculation.
				dataGridView1.SelectedCells[0].Value = e.Text;
			}
			
			if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
			
			dataGridView1.Focus();
		}
		
		/// <summary>
		/// Luo .xps tulostettavan kuvan kuvainmuodossa
		/// </summary>
		private void luoPdf()
		{
		
			// PDF creation requires the licence check to pass, then saves silently and stops if
			// the save fails.
			if (!LicenseForm.AllowsLegacyPayment) {
				SessionManager.NaytaEiOikeuksiaMessageBox();
				return;
			}
			if (!tallennaTarjous(false)) return;

			if (tarjous != null) {
				List<YleisTarjous> lista = new List<YleisTarjous>();
				lista.Add(tarjous);
				// Passes false as the last argument and ignores the result; the email path passes
				// true and uses the returned array.
				YleisTarjous.luoXpsPdf(lista, tarjousrivit, false);
			}
		}
		
		/// <summary>
		/// Luo .xps tulostettavan kuvan kuvainmuodossa, ja lähettää email:illä asiakkaalle
		/// </summary>
		private void lahetaSahkopostiin()
		{
			if (!LicenseForm.AllowsLegacyPayment) {
				SessionManager.NaytaEiOikeuksiaMessageBox();
				return;
			}
			if (combo_asiakas.SelectedIndex < 0) {
				return;
			}
			// The address checked is the payer's when one is set, otherwise the selected
			// customer's. An address without '@' stops the send with a message.
			if ((maksaja != null && maksaja.Sahkoposti.IndexOf('@') < 0)
			    || (maksaja == null && ((Asiakas)combo_asiakas.SelectedItem).Sahkoposti.IndexOf('@') < 0)) {
				Utils.MessageBoxExLib.MessageBoxEx myMB = SessionManager.CreateMessageBox();
				myMB.Caption = Language.Translate("Tarjouslomake","mail_ei_mailia_otsikko");
				myMB.Text = Language.Translate("Tarjouslomake","mail_ei_mailia");
				myMB.Show();
				return;
			}
			
			// The sent flag is checked before the save, so it is stored even though the email form
			// is only opened afterwards.
			check_lahetetty.Checked = true;
			if (!tallennaTarjous(false)) return;
			
			if (tarjous != null) {
				List<YleisTarjous> lista = new List<YleisTarjous>();
				lista.Add(tarjous);
				string[,] pdfVastaus = YleisTarjous.luoXpsPdf(lista,tarjousrivit, true);
				// A null result opens no email form.
				if (pdfVastaus != null) {
					
					EmailSendForm cdKomponentti = new EmailSendForm(pdfVastaus , EmailSendForm.Toiminnot.TarjoustenLahetys);
					cdKomponentti.MdiParent = MdiParent;
					cdKomponentti.ShowCascaded();
				}
			}
		}
		
		
		void PicturePdfClick(object sender, EventArgs e)
		{
			luoPdf();
		}
		
		void PictureSahkopostiClick(object sender, EventArgs e)
		{
			lahetaSahkopostiin();
		}
		
		void ButtonLuoTilausClick(object sender, EventArgs e)
		{
			// The offer is saved first so the order is built from stored data. The order form is
			// shown before the offer, customer, payer, employee and rows are passed to it. The
			// employee is null when the placeholder is selected.
			if (!tallennaTarjous(false)) return;
			Tilauslomake tilauslomake =  new Tilauslomake();
			tilauslomake.MdiParent = MdiParent;
			tilauslomake.ShowCascaded();
			Asiakas asiakas =combo_asiakas.SelectedItem as Asiakas;
			Tyontekija tyontekija = null;
			if (combo_tyontekijat.SelectedIndex > 0) {
				tyontekija = combo_tyontekijat.SelectedItem as Tyontekija;				
			}

			tilauslomake.tuoTiedotTarjouksesta(tarjous, asiakas, maksaja, tyontekija, tarjousrivit);
			
		}
		
	}
}
