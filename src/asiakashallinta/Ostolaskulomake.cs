/*
 * A Windows Forms dialog creates, edits, pays and soft-deletes an invoice record (Ostolasku) that
 * holds an amount, VAT share, account, reference number and due date. When LicenseForm.Kirjanpito
 * is on, the dialog also builds bookkeeping rows for it. The constructor loads the employee list
 * and, for an existing invoice, its stored bookkeeping rows and payments, then copies the invoice
 * into the fields; saving copies the fields back through lueTiedotKentista and the generic DAOs.
 * Payments are kept as rows of dataGridView1, and the sum of those rows drives both the
 * remaining-sum field and the overpayment checks. Editing the amount, VAT, account, reference, due
 * date or barcode fires handlers that rebuild the bookkeeping grids and keep the virtual barcode
 * and the fields in step, with two flags guarding against feedback loops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

using log4net;
using Utils.MessageBoxExLib;

namespace asiakashallinta {
	/// <summary>
	/// Holds one invoice at a time in vanhaLasku, which is null until the first save and is then
	/// reused so that later saves update the same record.
	/// </summary>
	public class Ostolaskulomake : CascadingForm {
		#region Lomakkeen komponentit

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupSaaja;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPerustiedot;
		private System.Windows.Forms.Button buttonSulje;
		private System.Windows.Forms.Button buttonTallenna;
		private System.Windows.Forms.Button buttonPoista;
		private System.Windows.Forms.Button buttonMaksetuksi;
		private System.Windows.Forms.TabPage tabMaksut;
		private System.Windows.Forms.TextBox textSaaja;
		private System.Windows.Forms.TabPage tabLisatiedot;
		private System.Windows.Forms.TextBox textAlv;
		private System.Windows.Forms.Label labelAlv;
		private System.Windows.Forms.TextBox textSumma;
		private System.Windows.Forms.Label labelSumma;
		private System.Windows.Forms.TextBox textTilinumero;
		private System.Windows.Forms.Label labelTilinumero;
		private System.Windows.Forms.Label labelLaskuNumero;
		private System.Windows.Forms.TextBox textLaskunNumero;
		private System.Windows.Forms.TextBox textViitenumero;
		private System.Windows.Forms.Label labelViitenumero;
		private System.Windows.Forms.Label labelErapaiva;
		private System.Windows.Forms.DateTimePicker dateErapaiva;
		private System.Windows.Forms.DateTimePicker datePaivamaara;
		private System.Windows.Forms.Label labelPaivamaara;
		private System.Windows.Forms.TextBox textLisatiedot;
		private System.Windows.Forms.ComboBox comboTyontekija;
		private System.Windows.Forms.GroupBox groupTyontekija;
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		/// <summary>
		/// Hosted grid showing the invoice's own bookkeeping rows; tallennaKirjanpito reads its
		/// rows back through AnnaRivit and stores those rows, not kp_rivit.
		/// </summary>
		private KPGrid kpGrid1;
		/// <summary>
		/// Read-only list of the invoice's payments. Its ColumnSumma cells must hold decimals,
		/// because maksettuYhteensa casts each one when it sums the amount already paid.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Integration.ElementHost elementHost2;
		/// <summary>
		/// Hosted grid holding the bookkeeping rows for the next payment; luoMaksuKirjanpitoRivit
		/// refills it whenever the payment amount text changes.
		/// </summary>
		private KPGrid kpGrid2;
		private System.Windows.Forms.TextBox textMaksuLisatiedot;
		private System.Windows.Forms.TextBox textMaksuSumma;
		private System.Windows.Forms.TextBox textMaksuArkistointitunnus;
		private System.Windows.Forms.ComboBox comboMaksutapa;
		private System.Windows.Forms.Label labelMaksuPaiva;
		private System.Windows.Forms.Label labelMaksutapa;
		private System.Windows.Forms.Label labelMaksuArkistointitunnus;
		private System.Windows.Forms.Label labelMaksuSumma;
		private System.Windows.Forms.Label labelMaksuLisatiedot;
		private System.Windows.Forms.DateTimePicker dateMaksuPaiva;
		private System.Windows.Forms.Button buttonMaksu;
		private System.Windows.Forms.ComboBox comboOletusMaksutapa;
		private System.Windows.Forms.Label labelOletusMaksutapa;
		/// <summary>
		/// Hidden column that keeps the Ostomaksutapahtuma object itself next to its displayed
		/// values.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOlio;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSumma;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPaiva;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnArkistointitunnus;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksutapa;
		private System.Windows.Forms.GroupBox groupViivakoodi;
		private System.Windows.Forms.TextBox textViivakoodi;
		private System.Windows.Forms.CheckBox checkPaivitakirjanpito;
		private System.Windows.Forms.Label label_maksu_kp;

		/// <summary>
		/// Builds and lays out the controls and wires the event handlers; paivitaTekstit then
		/// replaces the placeholder texts with translated ones. The TextChanged handler of
		/// textSumma and textAlv is attached after their initial "0" text is set, so building the
		/// form does not trigger it.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle paivaTyyli = new System.Windows.Forms.DataGridViewCellStyle();
			this.groupSaaja = new System.Windows.Forms.GroupBox();
			this.textSaaja = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPerustiedot = new System.Windows.Forms.TabPage();
			this.checkPaivitakirjanpito = new System.Windows.Forms.CheckBox();
			this.groupViivakoodi = new System.Windows.Forms.GroupBox();
			this.textViivakoodi = new System.Windows.Forms.TextBox();
			this.labelOletusMaksutapa = new System.Windows.Forms.Label();
			this.comboOletusMaksutapa = new System.Windows.Forms.ComboBox();
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.kpGrid1 = new KPGrid();
			this.labelErapaiva = new System.Windows.Forms.Label();
			this.dateErapaiva = new System.Windows.Forms.DateTimePicker();
			this.datePaivamaara = new System.Windows.Forms.DateTimePicker();
			this.labelPaivamaara = new System.Windows.Forms.Label();
			this.groupTyontekija = new System.Windows.Forms.GroupBox();
			this.comboTyontekija = new System.Windows.Forms.ComboBox();
			this.textViitenumero = new System.Windows.Forms.TextBox();
			this.labelViitenumero = new System.Windows.Forms.Label();
			this.textTilinumero = new System.Windows.Forms.TextBox();
			this.labelTilinumero = new System.Windows.Forms.Label();
			this.labelLaskuNumero = new System.Windows.Forms.Label();
			this.textLaskunNumero = new System.Windows.Forms.TextBox();
			this.textAlv = new System.Windows.Forms.TextBox();
			this.labelAlv = new System.Windows.Forms.Label();
			this.textSumma = new System.Windows.Forms.TextBox();
			this.labelSumma = new System.Windows.Forms.Label();
			this.tabMaksut = new System.Windows.Forms.TabPage();
			this.label_maksu_kp = new System.Windows.Forms.Label();
			this.buttonMaksu = new System.Windows.Forms.Button();
			this.labelMaksuPaiva = new System.Windows.Forms.Label();
			this.labelMaksutapa = new System.Windows.Forms.Label();
			this.labelMaksuArkistointitunnus = new System.Windows.Forms.Label();
			this.labelMaksuSumma = new System.Windows.Forms.Label();
			this.labelMaksuLisatiedot = new System.Windows.Forms.Label();
			this.dateMaksuPaiva = new System.Windows.Forms.DateTimePicker();
			this.comboMaksutapa = new System.Windows.Forms.ComboBox();
			this.textMaksuArkistointitunnus = new System.Windows.Forms.TextBox();
			this.textMaksuLisatiedot = new System.Windows.Forms.TextBox();
			this.textMaksuSumma = new System.Windows.Forms.TextBox();
			this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
			this.kpGrid2 = new KPGrid();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.ColumnOlio = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSumma = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnArkistointitunnus = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMaksutapa = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabLisatiedot = new System.Windows.Forms.TabPage();
			this.textLisatiedot = new System.Windows.Forms.TextBox();
			this.buttonSulje = new System.Windows.Forms.Button();
			this.buttonTallenna = new System.Windows.Forms.Button();
			this.buttonPoista = new System.Windows.Forms.Button();
			this.buttonMaksetuksi = new System.Windows.Forms.Button();
			this.groupSaaja.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPerustiedot.SuspendLayout();
			this.groupViivakoodi.SuspendLayout();
			this.groupTyontekija.SuspendLayout();
			this.tabMaksut.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.dataGridView1).BeginInit();
			this.tabLisatiedot.SuspendLayout();
			this.SuspendLayout();
			//
			// groupSaaja
			//
			this.groupSaaja.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupSaaja.BackColor = System.Drawing.Color.Lavender;
			this.groupSaaja.Controls.Add(this.textSaaja);
			this.groupSaaja.Location = new System.Drawing.Point(246, 239);
			this.groupSaaja.Name = "groupSaaja";
			this.groupSaaja.Size = new System.Drawing.Size(360, 47);
			this.groupSaaja.TabIndex = 0;
			this.groupSaaja.TabStop = false;
			this.groupSaaja.Text = "saaja";
			//
			// textSaaja
			//
			this.textSaaja.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textSaaja.Location = new System.Drawing.Point(6, 19);
			this.textSaaja.MaxLength = 128;
			this.textSaaja.Name = "textSaaja";
			this.textSaaja.Size = new System.Drawing.Size(348, 20);
			this.textSaaja.TabIndex = 2;
			//
			// tabControl1
			//
			this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tabControl1.Controls.Add(this.tabPerustiedot);
			this.tabControl1.Controls.Add(this.tabMaksut);
			this.tabControl1.Controls.Add(this.tabLisatiedot);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(620, 318);
			this.tabControl1.TabIndex = 1;
			//
			// tabPerustiedot
			//
			this.tabPerustiedot.BackColor = System.Drawing.SystemColors.Control;
			this.tabPerustiedot.Controls.Add(this.checkPaivitakirjanpito);
			this.tabPerustiedot.Controls.Add(this.groupViivakoodi);
			this.tabPerustiedot.Controls.Add(this.labelOletusMaksutapa);
			this.tabPerustiedot.Controls.Add(this.comboOletusMaksutapa);
			this.tabPerustiedot.Controls.Add(this.elementHost1);
			this.tabPerustiedot.Controls.Add(this.labelErapaiva);
			this.tabPerustiedot.Controls.Add(this.dateErapaiva);
			this.tabPerustiedot.Controls.Add(this.datePaivamaara);
			this.tabPerustiedot.Controls.Add(this.labelPaivamaara);
			this.tabPerustiedot.Controls.Add(this.groupTyontekija);
			this.tabPerustiedot.Controls.Add(this.textViitenumero);
			this.tabPerustiedot.Controls.Add(this.labelViitenumero);
			this.tabPerustiedot.Controls.Add(this.textTilinumero);
			this.tabPerustiedot.Controls.Add(this.labelTilinumero);
			this.tabPerustiedot.Controls.Add(this.labelLaskuNumero);
			this.tabPerustiedot.Controls.Add(this.textLaskunNumero);
			this.tabPerustiedot.Controls.Add(this.textAlv);
			this.tabPerustiedot.Controls.Add(this.labelAlv);
			this.tabPerustiedot.Controls.Add(this.textSumma);
			this.tabPerustiedot.Controls.Add(this.labelSumma);
			this.tabPerustiedot.Controls.Add(this.groupSaaja);
			this.tabPerustiedot.Location = new System.Drawing.Point(4, 22);
			this.tabPerustiedot.Name = "tabPerustiedot";
			this.tabPerustiedot.Padding = new System.Windows.Forms.Padding(3);
			this.tabPerustiedot.Size = new System.Drawing.Size(612, 292);
			this.tabPerustiedot.TabIndex = 0;
			this.tabPerustiedot.Text = "perustiedot";
			//
			// checkPaivitakirjanpito
			//
			this.checkPaivitakirjanpito.AutoSize = true;
			this.checkPaivitakirjanpito.Location = new System.Drawing.Point(246, 3);
			this.checkPaivitakirjanpito.Name = "checkPaivitakirjanpito";
			this.checkPaivitakirjanpito.Size = new System.Drawing.Size(102, 17);
			this.checkPaivitakirjanpito.TabIndex = 21;
			this.checkPaivitakirjanpito.Text = "paivita kirjanpito";
			this.checkPaivitakirjanpito.UseVisualStyleBackColor = true;
			//
			// groupViivakoodi
			//
			this.groupViivakoodi.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupViivakoodi.BackColor = System.Drawing.Color.Lavender;
			this.groupViivakoodi.Controls.Add(this.textViivakoodi);
			this.groupViivakoodi.Location = new System.Drawing.Point(246, 186);
			this.groupViivakoodi.Name = "groupViivakoodi";
			this.groupViivakoodi.Size = new System.Drawing.Size(360, 47);
			this.groupViivakoodi.TabIndex = 20;
			this.groupViivakoodi.TabStop = false;
			this.groupViivakoodi.Text = "viivakoodi";
			//
			// textViivakoodi
			//
			this.textViivakoodi.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textViivakoodi.Location = new System.Drawing.Point(6, 19);
			this.textViivakoodi.Name = "textViivakoodi";
			this.textViivakoodi.Size = new System.Drawing.Size(348, 20);
			this.textViivakoodi.TabIndex = 19;
			this.textViivakoodi.TextChanged += new System.EventHandler(this.textViivakoodi_TextChanged);
			//
			// labelOletusMaksutapa
			//
			this.labelOletusMaksutapa.AutoSize = true;
			this.labelOletusMaksutapa.Location = new System.Drawing.Point(126, 183);
			this.labelOletusMaksutapa.Name = "labelOletusMaksutapa";
			this.labelOletusMaksutapa.Size = new System.Drawing.Size(59, 13);
			this.labelOletusMaksutapa.TabIndex = 18;
			this.labelOletusMaksutapa.Text = "maksutapa";
			//
			// comboOletusMaksutapa
			//
			this.comboOletusMaksutapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboOletusMaksutapa.FormattingEnabled = true;
			this.comboOletusMaksutapa.Location = new System.Drawing.Point(6, 180);
			this.comboOletusMaksutapa.Name = "comboOletusMaksutapa";
			this.comboOletusMaksutapa.Size = new System.Drawing.Size(114, 21);
			this.comboOletusMaksutapa.TabIndex = 17;
			this.comboOletusMaksutapa.SelectedIndexChanged += new System.EventHandler(this.comboOletusMaksutapa_SelectedIndexChanged);
			//
			// elementHost1
			//
			this.elementHost1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.elementHost1.Location = new System.Drawing.Point(246, 23);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.Size = new System.Drawing.Size(360, 157);
			this.elementHost1.TabIndex = 16;
			this.elementHost1.Text = "elementHost1";
			this.elementHost1.Child = this.kpGrid1;
			//
			// labelErapaiva
			//
			this.labelErapaiva.Location = new System.Drawing.Point(126, 203);
			this.labelErapaiva.Name = "labelErapaiva";
			this.labelErapaiva.Size = new System.Drawing.Size(114, 16);
			this.labelErapaiva.TabIndex = 15;
			this.labelErapaiva.Text = "erapaiva";
			this.labelErapaiva.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// dateErapaiva
			//
			this.dateErapaiva.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateErapaiva.Location = new System.Drawing.Point(126, 220);
			this.dateErapaiva.Name = "dateErapaiva";
			this.dateErapaiva.Size = new System.Drawing.Size(114, 20);
			this.dateErapaiva.TabIndex = 14;
			this.dateErapaiva.ValueChanged += new System.EventHandler(this.dateErapaiva_ValueChanged);
			//
			// datePaivamaara
			//
			this.datePaivamaara.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePaivamaara.Location = new System.Drawing.Point(6, 221);
			this.datePaivamaara.Name = "datePaivamaara";
			this.datePaivamaara.Size = new System.Drawing.Size(114, 20);
			this.datePaivamaara.TabIndex = 13;
			//
			// labelPaivamaara
			//
			this.labelPaivamaara.Location = new System.Drawing.Point(6, 204);
			this.labelPaivamaara.Name = "labelPaivamaara";
			this.labelPaivamaara.Size = new System.Drawing.Size(114, 16);
			this.labelPaivamaara.TabIndex = 12;
			this.labelPaivamaara.Text = "paivamaara";
			this.labelPaivamaara.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// groupTyontekija
			//
			this.groupTyontekija.BackColor = System.Drawing.Color.Lavender;
			this.groupTyontekija.Controls.Add(this.comboTyontekija);
			this.groupTyontekija.Location = new System.Drawing.Point(6, 246);
			this.groupTyontekija.Name = "groupTyontekija";
			this.groupTyontekija.Size = new System.Drawing.Size(234, 40);
			this.groupTyontekija.TabIndex = 11;
			this.groupTyontekija.TabStop = false;
			this.groupTyontekija.Text = "tyontekija";
			//
			// comboTyontekija
			//
			this.comboTyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTyontekija.FormattingEnabled = true;
			this.comboTyontekija.Location = new System.Drawing.Point(6, 14);
			this.comboTyontekija.Name = "comboTyontekija";
			this.comboTyontekija.Size = new System.Drawing.Size(222, 21);
			this.comboTyontekija.TabIndex = 0;
			//
			// textViitenumero
			//
			this.textViitenumero.Location = new System.Drawing.Point(6, 153);
			this.textViitenumero.MaxLength = 32;
			this.textViitenumero.Name = "textViitenumero";
			this.textViitenumero.Size = new System.Drawing.Size(237, 20);
			this.textViitenumero.TabIndex = 10;
			this.textViitenumero.TextChanged += new System.EventHandler(this.textViitenumero_TextChanged);
			//
			// labelViitenumero
			//
			this.labelViitenumero.Location = new System.Drawing.Point(6, 134);
			this.labelViitenumero.Name = "labelViitenumero";
			this.labelViitenumero.Size = new System.Drawing.Size(114, 18);
			this.labelViitenumero.TabIndex = 9;
			this.labelViitenumero.Text = "viitenumero";
			this.labelViitenumero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// textTilinumero
			//
			this.textTilinumero.Location = new System.Drawing.Point(6, 109);
			this.textTilinumero.MaxLength = 32;
			this.textTilinumero.Name = "textTilinumero";
			this.textTilinumero.Size = new System.Drawing.Size(237, 20);
			this.textTilinumero.TabIndex = 8;
			this.textTilinumero.TextChanged += new System.EventHandler(this.textTilinumero_TextChanged);
			//
			// labelTilinumero
			//
			this.labelTilinumero.Location = new System.Drawing.Point(6, 90);
			this.labelTilinumero.Name = "labelTilinumero";
			this.labelTilinumero.Size = new System.Drawing.Size(114, 18);
			this.labelTilinumero.TabIndex = 7;
			this.labelTilinumero.Text = "tilinumero";
			this.labelTilinumero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labelLaskuNumero
			//
			this.labelLaskuNumero.Location = new System.Drawing.Point(6, 46);
			this.labelLaskuNumero.Name = "labelLaskuNumero";
			this.labelLaskuNumero.Size = new System.Drawing.Size(114, 18);
			this.labelLaskuNumero.TabIndex = 6;
			this.labelLaskuNumero.Text = "laskun numero";
			this.labelLaskuNumero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// textLaskunNumero
			//
			this.textLaskunNumero.Location = new System.Drawing.Point(6, 65);
			this.textLaskunNumero.MaxLength = 32;
			this.textLaskunNumero.Name = "textLaskunNumero";
			this.textLaskunNumero.Size = new System.Drawing.Size(237, 20);
			this.textLaskunNumero.TabIndex = 5;
			//
			// textAlv
			//
			this.textAlv.Location = new System.Drawing.Point(126, 23);
			this.textAlv.MaxLength = 8;
			this.textAlv.Name = "textAlv";
			this.textAlv.Size = new System.Drawing.Size(114, 20);
			this.textAlv.TabIndex = 4;
			this.textAlv.Text = "0";
			this.textAlv.TextChanged += new System.EventHandler(this.textAlv_TextChanged);
			//
			// labelAlv
			//
			this.labelAlv.Location = new System.Drawing.Point(126, 2);
			this.labelAlv.Name = "labelAlv";
			this.labelAlv.Size = new System.Drawing.Size(114, 18);
			this.labelAlv.TabIndex = 3;
			this.labelAlv.Text = "alv";
			this.labelAlv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// textSumma
			//
			this.textSumma.Location = new System.Drawing.Point(6, 23);
			this.textSumma.MaxLength = 8;
			this.textSumma.Name = "textSumma";
			this.textSumma.Size = new System.Drawing.Size(114, 20);
			this.textSumma.TabIndex = 2;
			this.textSumma.Text = "0";
			this.textSumma.TextChanged += new System.EventHandler(this.textSumma_TextChanged);
			//
			// labelSumma
			//
			this.labelSumma.Location = new System.Drawing.Point(6, 2);
			this.labelSumma.Name = "labelSumma";
			this.labelSumma.Size = new System.Drawing.Size(114, 18);
			this.labelSumma.TabIndex = 1;
			this.labelSumma.Text = "summa";
			this.labelSumma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// tabMaksut
			//
			this.tabMaksut.BackColor = System.Drawing.SystemColors.Control;
			this.tabMaksut.Controls.Add(this.label_maksu_kp);
			this.tabMaksut.Controls.Add(this.buttonMaksu);
			this.tabMaksut.Controls.Add(this.labelMaksuPaiva);
			this.tabMaksut.Controls.Add(this.labelMaksutapa);
			this.tabMaksut.Controls.Add(this.labelMaksuArkistointitunnus);
			this.tabMaksut.Controls.Add(this.labelMaksuSumma);
			this.tabMaksut.Controls.Add(this.labelMaksuLisatiedot);
			this.tabMaksut.Controls.Add(this.dateMaksuPaiva);
			this.tabMaksut.Controls.Add(this.comboMaksutapa);
			this.tabMaksut.Controls.Add(this.textMaksuArkistointitunnus);
			this.tabMaksut.Controls.Add(this.textMaksuLisatiedot);
			this.tabMaksut.Controls.Add(this.textMaksuSumma);
			this.tabMaksut.Controls.Add(this.elementHost2);
			this.tabMaksut.Controls.Add(this.dataGridView1);
			this.tabMaksut.Location = new System.Drawing.Point(4, 22);
			this.tabMaksut.Name = "tabMaksut";
			this.tabMaksut.Padding = new System.Windows.Forms.Padding(3);
			this.tabMaksut.Size = new System.Drawing.Size(612, 292);
			this.tabMaksut.TabIndex = 1;
			this.tabMaksut.Text = "maksusuoritukset";
			//
			// label_maksu_kp
			//
			this.label_maksu_kp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label_maksu_kp.AutoSize = true;
			this.label_maksu_kp.Location = new System.Drawing.Point(262, 137);
			this.label_maksu_kp.Name = "label_maksu_kp";
			this.label_maksu_kp.Size = new System.Drawing.Size(89, 13);
			this.label_maksu_kp.TabIndex = 13;
			this.label_maksu_kp.Text = "maksun kirjanpito";
			//
			// buttonMaksu
			//
			this.buttonMaksu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonMaksu.Enabled = false;
			this.buttonMaksu.Location = new System.Drawing.Point(177, 246);
			this.buttonMaksu.Name = "buttonMaksu";
			this.buttonMaksu.Size = new System.Drawing.Size(82, 40);
			this.buttonMaksu.TabIndex = 12;
			this.buttonMaksu.Text = "maksu";
			this.buttonMaksu.UseVisualStyleBackColor = true;
			this.buttonMaksu.Click += new System.EventHandler(this.buttonMaksu_Click);
			//
			// labelMaksuPaiva
			//
			this.labelMaksuPaiva.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labelMaksuPaiva.AutoSize = true;
			this.labelMaksuPaiva.Location = new System.Drawing.Point(177, 207);
			this.labelMaksuPaiva.Name = "labelMaksuPaiva";
			this.labelMaksuPaiva.Size = new System.Drawing.Size(33, 13);
			this.labelMaksuPaiva.TabIndex = 11;
			this.labelMaksuPaiva.Text = "paiva";
			//
			// labelMaksutapa
			//
			this.labelMaksutapa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labelMaksutapa.AutoSize = true;
			this.labelMaksutapa.Location = new System.Drawing.Point(177, 183);
			this.labelMaksutapa.Name = "labelMaksutapa";
			this.labelMaksutapa.Size = new System.Drawing.Size(59, 13);
			this.labelMaksutapa.TabIndex = 10;
			this.labelMaksutapa.Text = "maksutapa";
			//
			// labelMaksuArkistointitunnus
			//
			this.labelMaksuArkistointitunnus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labelMaksuArkistointitunnus.AutoSize = true;
			this.labelMaksuArkistointitunnus.Location = new System.Drawing.Point(177, 160);
			this.labelMaksuArkistointitunnus.Name = "labelMaksuArkistointitunnus";
			this.labelMaksuArkistointitunnus.Size = new System.Drawing.Size(83, 13);
			this.labelMaksuArkistointitunnus.TabIndex = 9;
			this.labelMaksuArkistointitunnus.Text = "arkistointitunnus";
			//
			// labelMaksuSumma
			//
			this.labelMaksuSumma.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labelMaksuSumma.AutoSize = true;
			this.labelMaksuSumma.Location = new System.Drawing.Point(177, 137);
			this.labelMaksuSumma.Name = "labelMaksuSumma";
			this.labelMaksuSumma.Size = new System.Drawing.Size(40, 13);
			this.labelMaksuSumma.TabIndex = 8;
			this.labelMaksuSumma.Text = "summa";
			//
			// labelMaksuLisatiedot
			//
			this.labelMaksuLisatiedot.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labelMaksuLisatiedot.AutoSize = true;
			this.labelMaksuLisatiedot.Location = new System.Drawing.Point(6, 230);
			this.labelMaksuLisatiedot.Name = "labelMaksuLisatiedot";
			this.labelMaksuLisatiedot.Size = new System.Drawing.Size(48, 13);
			this.labelMaksuLisatiedot.TabIndex = 7;
			this.labelMaksuLisatiedot.Text = "lisatiedot";
			//
			// dateMaksuPaiva
			//
			this.dateMaksuPaiva.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.dateMaksuPaiva.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateMaksuPaiva.Location = new System.Drawing.Point(6, 204);
			this.dateMaksuPaiva.Name = "dateMaksuPaiva";
			this.dateMaksuPaiva.Size = new System.Drawing.Size(165, 20);
			this.dateMaksuPaiva.TabIndex = 6;
			//
			// comboMaksutapa
			//
			this.comboMaksutapa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.comboMaksutapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMaksutapa.FormattingEnabled = true;
			this.comboMaksutapa.Location = new System.Drawing.Point(6, 180);
			this.comboMaksutapa.Name = "comboMaksutapa";
			this.comboMaksutapa.Size = new System.Drawing.Size(165, 21);
			this.comboMaksutapa.TabIndex = 5;
			//
			// textMaksuArkistointitunnus
			//
			this.textMaksuArkistointitunnus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.textMaksuArkistointitunnus.Location = new System.Drawing.Point(6, 157);
			this.textMaksuArkistointitunnus.MaxLength = 32;
			this.textMaksuArkistointitunnus.Name = "textMaksuArkistointitunnus";
			this.textMaksuArkistointitunnus.Size = new System.Drawing.Size(165, 20);
			this.textMaksuArkistointitunnus.TabIndex = 4;
			//
			// textMaksuLisatiedot
			//
			this.textMaksuLisatiedot.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.textMaksuLisatiedot.Location = new System.Drawing.Point(6, 246);
			this.textMaksuLisatiedot.MaxLength = 2048;
			this.textMaksuLisatiedot.Multiline = true;
			this.textMaksuLisatiedot.Name = "textMaksuLisatiedot";
			this.textMaksuLisatiedot.Size = new System.Drawing.Size(165, 40);
			this.textMaksuLisatiedot.TabIndex = 3;
			//
			// textMaksuSumma
			//
			this.textMaksuSumma.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.textMaksuSumma.Location = new System.Drawing.Point(6, 134);
			this.textMaksuSumma.MaxLength = 8;
			this.textMaksuSumma.Name = "textMaksuSumma";
			this.textMaksuSumma.Size = new System.Drawing.Size(165, 20);
			this.textMaksuSumma.TabIndex = 2;
			this.textMaksuSumma.TextChanged += new System.EventHandler(this.textMaksuSumma_TextChanged);
			//
			// elementHost2
			//
			this.elementHost2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.elementHost2.Location = new System.Drawing.Point(265, 153);
			this.elementHost2.Name = "elementHost2";
			this.elementHost2.Size = new System.Drawing.Size(341, 133);
			this.elementHost2.TabIndex = 1;
			this.elementHost2.Text = "elementHost2";
			this.elementHost2.Child = this.kpGrid2;
			//
			// dataGridView1
			//
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ColumnOlio,
				this.ColumnSumma,
				this.ColumnPaiva,
				this.ColumnArkistointitunnus,
				this.ColumnMaksutapa});
			this.dataGridView1.Location = new System.Drawing.Point(6, 6);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(600, 122);
			this.dataGridView1.TabIndex = 0;
			//
			// ColumnOlio
			//
			this.ColumnOlio.HeaderText = "olio";
			this.ColumnOlio.Name = "ColumnOlio";
			this.ColumnOlio.ReadOnly = true;
			this.ColumnOlio.Visible = false;
			//
			// ColumnSumma
			//
			this.ColumnSumma.HeaderText = "summa";
			this.ColumnSumma.Name = "ColumnSumma";
			this.ColumnSumma.ReadOnly = true;
			//
			// ColumnPaiva
			//
			paivaTyyli.Format = "d";
			paivaTyyli.NullValue = null;
			this.ColumnPaiva.DefaultCellStyle = paivaTyyli;
			this.ColumnPaiva.HeaderText = "paiva";
			this.ColumnPaiva.Name = "ColumnPaiva";
			this.ColumnPaiva.ReadOnly = true;
			//
			// ColumnArkistointitunnus
			//
			this.ColumnArkistointitunnus.HeaderText = "arkistointi";
			this.ColumnArkistointitunnus.Name = "ColumnArkistointitunnus";
			this.ColumnArkistointitunnus.ReadOnly = true;
			//
			// ColumnMaksutapa
			//
			this.ColumnMaksutapa.HeaderText = "maksutapa";
			this.ColumnMaksutapa.Name = "ColumnMaksutapa";
			this.ColumnMaksutapa.ReadOnly = true;
			//
			// tabLisatiedot
			//
			this.tabLisatiedot.BackColor = System.Drawing.SystemColors.Control;
			this.tabLisatiedot.Controls.Add(this.textLisatiedot);
			this.tabLisatiedot.Location = new System.Drawing.Point(4, 22);
			this.tabLisatiedot.Name = "tabLisatiedot";
			this.tabLisatiedot.Padding = new System.Windows.Forms.Padding(3);
			this.tabLisatiedot.Size = new System.Drawing.Size(612, 292);
			this.tabLisatiedot.TabIndex = 2;
			this.tabLisatiedot.Text = "lisatiedot";
			//
			// textLisatiedot
			//
			this.textLisatiedot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textLisatiedot.Location = new System.Drawing.Point(6, 6);
			this.textLisatiedot.MaxLength = 2048;
			this.textLisatiedot.Multiline = true;
			this.textLisatiedot.Name = "textLisatiedot";
			this.textLisatiedot.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textLisatiedot.Size = new System.Drawing.Size(600, 280);
			this.textLisatiedot.TabIndex = 0;
			//
			// buttonSulje
			//
			this.buttonSulje.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonSulje.Location = new System.Drawing.Point(519, 336);
			this.buttonSulje.Name = "buttonSulje";
			this.buttonSulje.Size = new System.Drawing.Size(113, 44);
			this.buttonSulje.TabIndex = 2;
			this.buttonSulje.Text = "sulje";
			this.buttonSulje.UseVisualStyleBackColor = false;
			this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljeClick);
			//
			// buttonTallenna
			//
			this.buttonTallenna.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
			this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonTallenna.Location = new System.Drawing.Point(400, 336);
			this.buttonTallenna.Name = "buttonTallenna";
			this.buttonTallenna.Size = new System.Drawing.Size(113, 44);
			this.buttonTallenna.TabIndex = 3;
			this.buttonTallenna.Text = "tallenna";
			this.buttonTallenna.UseVisualStyleBackColor = false;
			this.buttonTallenna.Click += new System.EventHandler(this.ButtonTallennaClick);
			//
			// buttonPoista
			//
			this.buttonPoista.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonPoista.BackColor = System.Drawing.Color.Red;
			this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonPoista.Location = new System.Drawing.Point(281, 336);
			this.buttonPoista.Name = "buttonPoista";
			this.buttonPoista.Size = new System.Drawing.Size(113, 44);
			this.buttonPoista.TabIndex = 4;
			this.buttonPoista.Text = "poista";
			this.buttonPoista.UseVisualStyleBackColor = false;
			this.buttonPoista.Visible = false;
			this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaClick);
			//
			// buttonMaksetuksi
			//
			this.buttonMaksetuksi.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonMaksetuksi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonMaksetuksi.Location = new System.Drawing.Point(162, 336);
			this.buttonMaksetuksi.Name = "buttonMaksetuksi";
			this.buttonMaksetuksi.Size = new System.Drawing.Size(113, 44);
			this.buttonMaksetuksi.TabIndex = 5;
			this.buttonMaksetuksi.Text = "merkitse maksetuksi";
			this.buttonMaksetuksi.UseVisualStyleBackColor = true;
			this.buttonMaksetuksi.Click += new System.EventHandler(this.ButtonMaksetuksiClick);
			//
			// Ostolaskulomake
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 392);
			this.Controls.Add(this.buttonMaksetuksi);
			this.Controls.Add(this.buttonPoista);
			this.Controls.Add(this.buttonTallenna);
			this.Controls.Add(this.buttonSulje);
			this.Controls.Add(this.tabControl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(660, 430);
			this.Name = "Ostolaskulomake";
			this.Text = "Ostolaskulomake";
			this.groupSaaja.ResumeLayout(false);
			this.groupSaaja.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPerustiedot.ResumeLayout(false);
			this.tabPerustiedot.PerformLayout();
			this.groupViivakoodi.ResumeLayout(false);
			this.groupViivakoodi.PerformLayout();
			this.groupTyontekija.ResumeLayout(false);
			this.tabMaksut.ResumeLayout(false);
			this.tabMaksut.PerformLayout();
			((System.ComponentModel.ISupportInitialize) this.dataGridView1).EndInit();
			this.tabLisatiedot.ResumeLayout(false);
			this.tabLisatiedot.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Alustukset

		/// <summary>
		/// Cleared while a parsed barcode is being written into the fields, so that
		/// paivitaViivakoodi does not rebuild the barcode from half-updated values.
		/// </summary>
		private bool paivitaKoodiin = true;
      /// <summary>
      /// Cleared while paivitaViivakoodi writes a generated barcode, so that
      /// textViivakoodi_TextChanged does not parse it straight back into the fields.
      /// </summary>
      private bool paivitaKoodista = true;

		/// <summary>
		/// vanha lasku
		/// </summary>
		private Ostolasku vanhaLasku;

		/// <summary>
		/// Bookkeeping event of type 1 linked to this invoice; it is loaded by
		/// haeVanhatKirjanpitorivit or created on the first save.
		/// </summary>
		private KirjanpitoTapahtuma kp_tapahtuma;

		/// <summary>
		/// Stored rows of kp_tapahtuma. luoKirjanpitoRivit reuses them, matched by their
		/// Automaattinen marker, so that edits update existing rows instead of adding new ones.
		/// </summary>
		private IList<KirjanpitoTapahtumaRivi> kp_rivit;

		/// <summary>
		/// aloita lomake
		/// </summary>
		/// <param name="vanha"></param>
		public Ostolaskulomake(Ostolasku vanha) {
			// vanhaLasku must be set before any handler runs, because the handlers test it while
			// the fields are being filled.
			vanhaLasku = vanha;
			InitializeComponent();
			// Fills each payment-method combo with the seven entries maksutapa_0 to maksutapa_6
			// and selects index 1 in both.
			paivitaTekstit();

			try {
				IGeneerinenDAO<Tyontekija> tyontekijaDAO = SessionManager.annaTyontekijaDAO();
				IList<Tyontekija> tyontekijat = tyontekijaDAO.annaKaikki();
				// Index 0 holds a plain "no employee" string; lueTiedotKenttiin and
				// lueTiedotKentista rely on this and treat only indexes from 1 up as Tyontekija
				// objects.
				comboTyontekija.Items.Add(Language.Translate("Ostolaskulomake", "ei_tyontekijaa"));
				foreach (Tyontekija t in tyontekijat) {
					// Employees marked as deleted are left out, so an invoice linked to one shows
					// the placeholder instead.
					if (t.Poistettu != 1) {
						comboTyontekija.Items.Add(t);
					}
				}
				comboTyontekija.SelectedIndex = 0;
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog varoitus = new ErrorDialog(ex);
				varoitus.Show();
			}

			// The order matters here. Payments are loaded before lueTiedotKenttiin sets textSumma,
			// so textSumma_TextChanged subtracts what has already been paid. The bookkeeping
			// checkbox stays unchecked for an existing invoice, so filling the fields does not
			// overwrite the loaded rows in kpGrid1.
			if (vanhaLasku != null) {
				if (LicenseForm.Kirjanpito) {
					haeVanhatKirjanpitorivit();
					if (kp_rivit != null) {
						kpGrid1.AsetaRivit(AppHelpers.ListaTarkkailtavaksi<KirjanpitoTapahtumaRivi>(kp_rivit));
					}
				}
				haeVanhatMaksuRivit();
				lueTiedotKenttiin();
				muutaVanhaksi();
			} else {
				// oletus uudelle
				checkPaivitakirjanpito.Checked = true;
			}
			// Without the bookkeeping module, the grids and their controls are hidden, and every
			// handler skips the bookkeeping work because it tests the same flag.
			if (!LicenseForm.Kirjanpito) {
				elementHost1.Visible = false;
				elementHost2.Visible = false;
				label_maksu_kp.Visible = false;
				checkPaivitakirjanpito.Visible = false;
			}
		}

		private void paivitaKirjanpito() {
			luoKirjanpitoRivit();
		}

		/// <summary>
		/// An invoice counts as existing once it has an id: deletion and separate payments are only
		/// offered from then on.
		/// </summary>
		private void muutaVanhaksi() {
			buttonPoista.Visible = true;
			buttonMaksu.Enabled = true;
		}

		/// <summary>
		/// Asettaa tekstit kieliversion mukaan.
		/// </summary>
		private void paivitaTekstit() {
			this.Text = Language.Translate("Ostolaskulomake", "form_otsikko");
			tabLisatiedot.Text = Language.Translate("Ostolaskulomake", "tab_lisatiedot");
			tabPerustiedot.Text = Language.Translate("Ostolaskulomake", "tab_perustiedot");
			tabMaksut.Text = Language.Translate("Ostolaskulomake", "tab_maksusuoritukset");

			groupSaaja.Text = Language.Translate("Ostolaskulomake", "group_saaja");
			groupTyontekija.Text = Language.Translate("Ostolaskulomake", "group_tyontekija");
			groupViivakoodi.Text = Language.Translate("Ostolaskulomake", "group_viivakoodi");
			checkPaivitakirjanpito.Text = Language.Translate("Ostolaskulomake", "check_paivita_kp");

			labelSumma.Text = Language.Translate("Ostolaskulomake", "label_summa");
			labelAlv.Text = Language.Translate("Ostolaskulomake", "label_alv");
			labelLaskuNumero.Text = Language.Translate("Ostolaskulomake", "label_laskun_numero");
			labelTilinumero.Text = Language.Translate("Ostolaskulomake", "label_tilinumero");
			labelViitenumero.Text = Language.Translate("Ostolaskulomake", "label_viitenumero");
			labelPaivamaara.Text = Language.Translate("Ostolaskulomake", "label_paivamaara");
			labelErapaiva.Text = Language.Translate("Ostolaskulomake", "label_erapaiva");
			labelOletusMaksutapa.Text = Language.Translate("Ostolaskulomake", "label_maksu_maksutapa");

			buttonSulje.Text = Language.Translate("Ostolaskulomake", "button_sulje");
			buttonTallenna.Text = Language.Translate("Ostolaskulomake", "button_tallenna");
			buttonPoista.Text = Language.Translate("Ostolaskulomake", "button_poista");
			buttonMaksetuksi.Text = Language.Translate("Ostolaskulomake", "button_maksetuksi");
			buttonMaksu.Text = Language.Translate("Ostolaskulomake", "button_maksa");

			labelMaksuSumma.Text = Language.Translate("Ostolaskulomake", "label_maksu_summa");
			labelMaksuArkistointitunnus.Text = Language.Translate("Ostolaskulomake", "label_maksu_arkistointitunnus");
			labelMaksutapa.Text = Language.Translate("Ostolaskulomake", "label_maksu_maksutapa");
			labelMaksuPaiva.Text = Language.Translate("Ostolaskulomake", "label_maksu_paiva");
			labelMaksuLisatiedot.Text = Language.Translate("Ostolaskulomake", "label_maksu_lisatiedot");

			label_maksu_kp.Text = Language.Translate("Ostolaskulomake", "label_maksu_kp");

			// The loop count matches the number of maksutapa_N translation keys that
			// lisaaMaksuGridiin looks up by the stored Maksutapa value.
			for (int i = 0; i < 7; i++) {
				comboMaksutapa.Items.Add(Language.Translate("Laskulomake", "maksutapa_" + i));
				comboOletusMaksutapa.Items.Add(Language.Translate("Laskulomake", "maksutapa_" + i));
			}

			this.ColumnSumma.HeaderText = Language.Translate("Ostolaskulomake", "column_summa");
			this.ColumnPaiva.HeaderText = Language.Translate("Ostolaskulomake", "column_paiva");
			this.ColumnArkistointitunnus.HeaderText = Language.Translate("Ostolaskulomake", "column_arkistointi");
			this.ColumnMaksutapa.HeaderText = Language.Translate("Ostolaskulomake", "column_maksutapa");

			// Setting comboOletusMaksutapa fires its handler, which copies the same index into
			// comboMaksutapa.
			comboMaksutapa.SelectedIndex = 1;
			comboOletusMaksutapa.SelectedIndex = 1;
		}

		#endregion

		#region Kirjanpito

		/// <summary>
		/// Luo kirjanpitorivit näkyviin gridille.
		/// </summary>
		private void luoKirjanpitoRivit() {
			// An unparsable amount or VAT is left as 0. If the amount is not above 0, the grid is
			// cleared and no rows are built.
			decimal summa = 0;
			decimal alv = 0;
			try {
				summa = Convert.ToDecimal(textSumma.Text);
				alv = Convert.ToDecimal(textAlv.Text);
			} catch (Exception) {
				// ignore
			}
			ObservableCollection<KirjanpitoTapahtumaRivi> rivit = new ObservableCollection<KirjanpitoTapahtumaRivi>();
			if (summa > 0) {
				KirjanpitoTapahtumaRivi osto_credit = null;
				KirjanpitoTapahtumaRivi osto_debet = null;
				KirjanpitoTapahtumaRivi alv_debet = null;
				// Existing rows are found by marker: 1 for the credit of the full amount, 2 for
				// the debit of the net amount and 3 for the VAT debit. A marker that is not found
				// gets a new row with the default account that annaOletusKaytolla returns for
				// codes 4, 3 and 8.
				if (vanhaLasku != null && kp_rivit != null) {
					foreach (KirjanpitoTapahtumaRivi rivi in kp_rivit) {
						if (rivi.Automaattinen == 1) {
							osto_credit = rivi;
						} else if (rivi.Automaattinen == 2) {
							osto_debet = rivi;
						} else if (rivi.Automaattinen == 3) {
							alv_debet = rivi;
						}
					}
				}
				if (osto_credit == null) {
					osto_credit = new KirjanpitoTapahtumaRivi();
					osto_credit.Automaattinen = 1;
					KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(4);
					if (tili != null) {
						osto_credit.Tili_id = tili.Id;
						osto_credit.tili = tili;
					}
				}
				if (osto_debet == null) {
					osto_debet = new KirjanpitoTapahtumaRivi();
					osto_debet.Automaattinen = 2;
					KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(3);
					if (tili != null) {
						osto_debet.Tili_id = tili.Id;
						osto_debet.tili = tili;
					}
				}
				if (alv_debet == null) {
					alv_debet = new KirjanpitoTapahtumaRivi();
					alv_debet.Automaattinen = 3;
					KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(8);
					if (tili != null) {
						alv_debet.Tili_id = tili.Id;
						alv_debet.tili = tili;
					}
				}
				// The rows balance by construction. For example, an amount of 124 with VAT 24
				// gives a credit of 124 and debits of 100 and 24.
				osto_credit.Kredit = summa;
				osto_debet.Debet = summa - alv;
				alv_debet.Debet = alv;
				rivit.Add(osto_credit);
				rivit.Add(osto_debet);
				rivit.Add(alv_debet);
			}
			kpGrid1.AsetaRivit(rivit);
		}

		/// <summary>
		/// Luo KP-rivit maksun tallennusta varten.
		/// </summary>
		private void luoMaksuKirjanpitoRivit() {
			// Builds a balanced pair for one payment: a credit on the default account for code 5
			// and a debit on the account for code 4, which is the same account the invoice's
			// marker-1 credit row defaults to. A payment of 40 gives a credit of 40 and a debit of
			// 40.
			decimal summa = 0;
			try {
				summa = Convert.ToDecimal(textMaksuSumma.Text);
			} catch (Exception) {
				// ignore
			}
			ObservableCollection<KirjanpitoTapahtumaRivi> rivit = new ObservableCollection<KirjanpitoTapahtumaRivi>();
			if (summa > 0) {
				KirjanpitoTili debet = KirjanpitoTilit.annaOletusKaytolla(4);
				KirjanpitoTili credit = KirjanpitoTilit.annaOletusKaytolla(5);
				KirjanpitoTapahtumaRivi maksu_credit = new KirjanpitoTapahtumaRivi();
				KirjanpitoTapahtumaRivi maksu_debet = new KirjanpitoTapahtumaRivi();
				if (credit != null) {
					maksu_credit.Tili_id = credit.Id;
					maksu_credit.tili = credit;
				}
				maksu_credit.Kredit = summa;
				if (debet != null) {
					maksu_debet.Tili_id = debet.Id;
					maksu_debet.tili = debet;
				}
				maksu_debet.Debet = summa;
				rivit.Add(maksu_credit);
				rivit.Add(maksu_debet);
			}
			kpGrid2.AsetaRivit(rivit);
		}

		#endregion

		#region Tietojen siirto

		/// <summary>
		/// Lukee tiedot oliosta kenttiin.
		/// </summary>
		private void lueTiedotKenttiin() {
			if (vanhaLasku == null) {
				return;
			}
			// These assignments fire the TextChanged handlers, so the remaining sum and the
			// barcode are recomputed from the loaded values.
			textSumma.Text = vanhaLasku.Summa.ToString("f2");
			textAlv.Text = vanhaLasku.Alv_osuus.ToString("f2");
			textLaskunNumero.Text = vanhaLasku.Laskun_numero;
			textTilinumero.Text = vanhaLasku.Tilinumero;
			textViitenumero.Text = vanhaLasku.Viitenumero;
			textLisatiedot.Text = vanhaLasku.Lisatiedot;
			datePaivamaara.Value = vanhaLasku.Paivamaara;
			dateErapaiva.Value = vanhaLasku.Erapaiva;
			textSaaja.Text = vanhaLasku.Saaja;
			// An id of 0 or -1 means no employee, and the combo keeps index 0; an id that is not
			// in the list also leaves index 0.
			if (vanhaLasku.Tyontekija_id != 0 && vanhaLasku.Tyontekija_id != -1) {
				for (int i = 1; i < comboTyontekija.Items.Count; i++) {
					if (((Tyontekija) comboTyontekija.Items[i]).Tyontekija_id == vanhaLasku.Tyontekija_id) {
						comboTyontekija.SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Lukee tiedot kentistä olioon.
		/// </summary>
		/// <param name="pohja">Muutettava olio</param>
		/// <returns>Onnistuiko toiminto, false jos pitää peruuttaa</returns>
		private bool lueTiedotKentista(Ostolasku pohja) {
			// Only the two decimal fields can fail. On failure the message is shown and false is
			// returned before any other property of pohja is changed.
			try {
				pohja.Summa = Convert.ToDecimal(textSumma.Text);
				pohja.Alv_osuus = Convert.ToDecimal(textAlv.Text);
			} catch (Exception) {
				MessageBoxEx varoitus = SessionManager.CreateMessageBox();
				varoitus.Caption = Language.Translate("Ostolaskulomake", "virheellinen_summa_otsikko");
				varoitus.Text = Language.Translate("Ostolaskulomake", "virheellinen_summa");
				varoitus.Show();
				return false;
			}
			pohja.Laskun_numero = textLaskunNumero.Text;
			pohja.Tilinumero = textTilinumero.Text;
			pohja.Viitenumero = textViitenumero.Text;
			pohja.Paivamaara = datePaivamaara.Value;
			pohja.Erapaiva = dateErapaiva.Value;
			pohja.Lisatiedot = textLisatiedot.Text;
			// Index 0 (the placeholder) or no selection maps to employee id 0.
			if (comboTyontekija.SelectedIndex <= 0) {
				pohja.Tyontekija_id = 0;
			} else {
				pohja.Tyontekija_id = ((Tyontekija) comboTyontekija.SelectedItem).Tyontekija_id;
			}
			pohja.Saaja = textSaaja.Text;
			return true;
		}

		/// <summary>
		/// clean up
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tallentaa kirjanpitoon
		/// </summary>
		/// <param name="ostolasku"></param>
		private void tallennaKirjanpito(Ostolasku ostolasku) {
			IGeneerinenDAO<KirjanpitoTapahtuma> kpDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
			IGeneerinenDAO<KirjanpitoTapahtumaRivi> kprDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();
			// The event is created once per form and then reused. An id of 0 or -1 marks an
			// unsaved object, which is inserted; any other id is updated. The rows follow the same
			// rule.
			if (kp_tapahtuma == null) {
				kp_tapahtuma = new KirjanpitoTapahtuma();
			}
			kp_tapahtuma.Paivamaara = datePaivamaara.Value.Date;
			// The event points at the invoice through Tapahtuma_id, with type 1;
			// haeVanhatKirjanpitorivit searches by exactly these two values.
			kp_tapahtuma.Tapahtuma_id = ostolasku.Id;
			kp_tapahtuma.Tapahtuma_tyyppi = 1;
			if (kp_tapahtuma.Id == 0 || kp_tapahtuma.Id == -1) {
				kpDAO.tallenna(kp_tapahtuma);
			} else {
				kpDAO.paivita(kp_tapahtuma);
			}
			// Rows that were removed from the grid are not deleted from storage, because only the
			// rows still in the grid are written.
			kp_rivit = kpGrid1.AnnaRivit();
			foreach (KirjanpitoTapahtumaRivi rivi in kp_rivit) {
				rivi.Kp_tapahtuma_id = kp_tapahtuma.Id;
				if (rivi.Id == 0 || rivi.Id == -1) {
					kprDAO.tallenna(rivi);
				} else {
					kprDAO.paivita(rivi);
				}
			}
		}

		/// <summary>
		/// Tallentaa maksun kirjanpitoon.
		/// </summary>
		/// <param name="maksu"></param>
		private void tallennaMaksuKirjanpito(Ostomaksutapahtuma maksu) {
			IGeneerinenDAO<KirjanpitoTapahtuma> kpDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
			IGeneerinenDAO<KirjanpitoTapahtumaRivi> kprDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();
			// Each payment always gets a new type-2 event that points at the payment's id, and all
			// its rows are inserted, never updated.
			KirjanpitoTapahtuma kp = new KirjanpitoTapahtuma();
			kp.Paivamaara = maksu.Paivamaara.Date;
			kp.Tapahtuma_id = maksu.Id;
			kp.Tapahtuma_tyyppi = 2;
			kpDAO.tallenna(kp);
			IList<KirjanpitoTapahtumaRivi> rivit = kpGrid2.AnnaRivit();
			foreach (KirjanpitoTapahtumaRivi rivi in rivit) {
				rivi.Kp_tapahtuma_id = kp.Id;
				kprDAO.tallenna(rivi);
			}
			// Fresh row objects for the next payment, so the stored ones are not reused.
			luoMaksuKirjanpitoRivit();
		}

		/// <summary>
		/// Takes the first non-deleted type-1 event for the invoice and loads its non-deleted rows.
		/// If none is found, both fields stay null, so the first save creates a new event.
		/// </summary>
		private void haeVanhatKirjanpitorivit() {
			try {
				IGeneerinenDAO<KirjanpitoTapahtuma> kpDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
				IGeneerinenDAO<KirjanpitoTapahtumaRivi> kprDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();
				string ehdot = "olio.Poistettu != 1 AND olio.Tapahtuma_tyyppi = 1 AND olio.Tapahtuma_id = :tapa";
				object[,] ehtoarvot = new object[,] {
					{ "tapa", vanhaLasku.Id }
				};
				IList<KirjanpitoTapahtuma> tapahtumat = kpDAO.haeEhdoilla(ehdot, ehtoarvot);
				if (tapahtumat.Count > 0) {
					kp_tapahtuma = tapahtumat[0];
					ehdot = "olio.Poistettu != 1 AND olio.Kp_tapahtuma_id = :tapa";
					ehtoarvot = new object[,] {
						{ "tapa", kp_tapahtuma.Id }
					};
					kp_rivit = kprDAO.haeEhdoilla(ehdot, ehtoarvot);
				}
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog varoitus = new ErrorDialog(ex);
				varoitus.ShowDialog();
			}
		}

		/// <summary>
		/// Hakee vanhat maksut näkyviin.
		/// </summary>
		private void haeVanhatMaksuRivit() {
			// Fills dataGridView1 with every non-deleted payment of the invoice; maksettuYhteensa
			// then sums these rows.
			try {
				IGeneerinenDAO<Ostomaksutapahtuma> maksuDAO = SessionManager.annaYleisDAO<Ostomaksutapahtuma>();
				string ehdot = "olio.Poistettu != 1 AND olio.Ostolasku_id = :ostolasku";
				object[,] ehtoarvot = new object[,] {
				{ "ostolasku", vanhaLasku.Id }
			};
				IList<Ostomaksutapahtuma> maksut = maksuDAO.haeEhdoilla(ehdot, ehtoarvot);
				foreach (Ostomaksutapahtuma maksu in maksut) {
					lisaaMaksuGridiin(maksu);
				}
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog varoitus = new ErrorDialog(ex);
				varoitus.ShowDialog();
			}
		}

		/// <summary>
		/// Hoitaa tallennuksen. Tallentaa olion, kirjanpidon ja
		/// hoitaa lomakkeen tilan.
		/// </summary>
		/// <returns></returns>
		private bool hoidaTallennus() {
			// A new invoice becomes vanhaLasku only after its insert succeeds, so a failed first
			// save leaves the form in "new" mode.
			Ostolasku tallennettavaLasku = vanhaLasku;
			if (tallennettavaLasku == null) {
				tallennettavaLasku = new Ostolasku();
			}
			if (!lueTiedotKentista(tallennettavaLasku)) {
				return false;
			}
			try {
				IGeneerinenDAO<Ostolasku> ostoDAO = SessionManager.annaYleisDAO<Ostolasku>();
				if (vanhaLasku == null) {
					ostoDAO.tallenna(tallennettavaLasku);
					vanhaLasku = tallennettavaLasku;
				} else {
					ostoDAO.paivita(tallennettavaLasku);
				}
				// The invoice is stored before its bookkeeping, because the event uses the invoice
				// id assigned on insert.
				if (LicenseForm.Kirjanpito) {
					tallennaKirjanpito(tallennettavaLasku);
				}
				muutaVanhaksi();
				return true;
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog varoitus = new ErrorDialog(ex);
				varoitus.ShowDialog();
			}
			return false;
		}

		/// <summary>
		/// Hoitaa maksun tallennuksen ja sen vaatimat toiminnot.
		/// Tallentaa olion, kirjanpidon ja päivittää lomakkeen.
		/// </summary>
		/// <param name="kokonaan">maksa kokonaan, true/false</param>
		private void hoidaMaksu(bool kokonaan) {
			// For example, with an invoice amount of 100 and 60 already paid, a full payment is
			// 40. A partial payment of 50 would bring the total to 110, so the user is asked about
			// an excess of 10, and the answer "ei" cancels the payment.
			Ostomaksutapahtuma maksu = new Ostomaksutapahtuma();
			decimal summa = 0;
			decimal tulevaMaksu = 0;
			try {
				summa = Convert.ToDecimal(textSumma.Text);
				// An invoice whose amount is already covered is refused at once; with amount 0 and
				// no payments, 0 >= 0 also ends up here.
				if (maksettuYhteensa() >= summa) {
					MessageBoxEx varoitus = SessionManager.CreateMessageBox();
					varoitus.Caption = Language.Translate("Ostolaskulomake", "maksettu_kokonaan_otsikko");
					varoitus.Text = Language.Translate("Ostolaskulomake", "maksettu_kokonaan");
					varoitus.Show();
					return;
				}
				if (kokonaan) {
					tulevaMaksu = summa - maksettuYhteensa();
				} else {
					tulevaMaksu = Convert.ToDecimal(textMaksuSumma.Text);
				}
				// A payment of zero or less is thrown as a FormatException so that it gets the
				// same invalid-sum message as unparsable text.
				if (tulevaMaksu <= 0) {
					throw new FormatException("Virheellinen summa.");
				}
			} catch (Exception) {
				MessageBoxEx varoitus = SessionManager.CreateMessageBox();
				varoitus.Caption = Language.Translate("Ostolaskulomake", "virheellinen_summa_otsikko");
				varoitus.Text = Language.Translate("Ostolaskulomake", "virheellinen_summa");
				varoitus.Show();
				return;
			}

			if (tulevaMaksu + maksettuYhteensa() > summa) {
				decimal ylitys = (tulevaMaksu + maksettuYhteensa() - summa);
				MessageBoxEx kyselyOK = SessionManager.CreateQuestionBox();
				kyselyOK.Caption = Language.Translate("Ostolaskulomake", "summa_ylittyy_otsikko");
				kyselyOK.Text = string.Format(Language.Translate("Ostolaskulomake", "summa_ylittyy"), ylitys);
				if (kyselyOK.Show() == "ei") {
					return;
				}
			}

			maksu.Ostolasku_id = vanhaLasku.Id;
			maksu.Summa = tulevaMaksu;
			if (kokonaan) {
				maksu.Maksutapa = 1;
				// Writing the field fires textMaksuSumma_TextChanged, which rebuilds kpGrid2 for
				// this amount before tallennaMaksuKirjanpito reads it.
				textMaksuSumma.Text = tulevaMaksu.ToString("F2");
				maksu.Arkistointitunnus = "";
				maksu.Lisatiedot = "";
				maksu.Paivamaara = DateTime.Now;
			} else {
				maksu.Maksutapa = comboMaksutapa.SelectedIndex;
				maksu.Arkistointitunnus = textMaksuArkistointitunnus.Text;
				maksu.Lisatiedot = textMaksuLisatiedot.Text;
				maksu.Paivamaara = dateMaksuPaiva.Value.Date;
			}
			try {
				IGeneerinenDAO<Ostomaksutapahtuma> maksuDAO = SessionManager.annaYleisDAO<Ostomaksutapahtuma>();
				maksuDAO.tallenna(maksu);
				if (LicenseForm.Kirjanpito) {
					tallennaMaksuKirjanpito(maksu);
				}
				// The row is added only after the save succeeds, so maksettuYhteensa counts stored
				// payments only.
				lisaaMaksuGridiin(maksu);
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog varoitus = new ErrorDialog(ex);
				varoitus.ShowDialog();
			}
		}

		/// <summary>
		/// Lisää maksun näkyviin datagridiin.
		/// </summary>
		/// <param name="maksu"></param>
		private void lisaaMaksuGridiin(Ostomaksutapahtuma maksu) {
			int index = this.dataGridView1.Rows.Add();
			DataGridViewRow rivi = this.dataGridView1.Rows[index];
			rivi.Cells["ColumnOlio"].Value = maksu;
			rivi.Cells["ColumnSumma"].Value = maksu.Summa;
			rivi.Cells["ColumnPaiva"].Value = maksu.Paivamaara;
			rivi.Cells["ColumnArkistointitunnus"].Value = maksu.Arkistointitunnus;
			rivi.Cells["ColumnMaksutapa"].Value = Language.Translate("Laskulomake", "maksutapa_" + maksu.Maksutapa);
		}

		/// <summary>
		/// Laskee maksetun summan.
		/// </summary>
		/// <returns>Maksettu summa yhteensä.</returns>
		private decimal maksettuYhteensa() {
			decimal summa = 0;
			foreach (DataGridViewRow rivi in this.dataGridView1.Rows) {
				// Each cell value is cast straight to decimal, so it must be a decimal, as
				// lisaaMaksuGridiin puts there.
				summa += (decimal) rivi.Cells["ColumnSumma"].Value;
			}
			return summa;
		}

		#endregion

		#region Nappien ja muiden kuuntelijat

		private void ButtonSuljeClick(object sender, EventArgs e) {
			this.Close();
		}

		private void ButtonTallennaClick(object sender, EventArgs e) {
			if (!hoidaTallennus()) {
				return;
			}
			// The form closes after saving when the setting asks for it; otherwise a confirmation
			// is shown and the form stays open.
			if (AppSettings.Sulje_lomakkeet_tallennettaessa) {
				this.Close();
			} else {
				MessageBoxEx ilmoitus = SessionManager.CreateMessageBox();
				ilmoitus.Caption = Language.Translate("Ostolaskulomake", "tallennus_ok_otsikko");
				ilmoitus.Text = Language.Translate("Ostolaskulomake", "tallennus_ok");
				ilmoitus.Show();
			}
		}

		private void ButtonPoistaClick(object sender, EventArgs e) {
			if (vanhaLasku == null) {
				return;
			}
			MessageBoxEx kyselyOK = SessionManager.CreateQuestionBox();
			kyselyOK.Caption = Language.Translate("Ostolaskulomake", "poisto_otsikko");
			kyselyOK.Text = Language.Translate("Ostolaskulomake", "poisto");
			// A question box answered "ei" cancels; any other answer deletes. The delete is soft:
			// Poistettu is set to 1 and the record is updated, and its payments and bookkeeping
			// rows are left as they are.
			if (kyselyOK.Show() == "ei") {
				return;
			}
			try {
				IGeneerinenDAO<Ostolasku> ostoDAO = SessionManager.annaYleisDAO<Ostolasku>();
				vanhaLasku.Poistettu = 1;
				ostoDAO.paivita(vanhaLasku);
				this.Close();
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog varoitus = new ErrorDialog(ex);
				varoitus.ShowDialog();
			}
		}

		private void ButtonMaksetuksiClick(object sender, EventArgs e) {
			// Saving first ensures that vanhaLasku exists and holds the current amount before the
			// remaining sum is paid in full.
			if (!hoidaTallennus()) {
				return;
			}
			hoidaMaksu(true);
		}

		#endregion

		/// <summary>
		/// internal log4net logger
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(typeof(Ostolaskulomake));

		private void buttonMaksu_Click(object sender, EventArgs e) {
			// Separate payments need a saved invoice, because the payment stores its id.
			if (vanhaLasku == null) {
				return;
			}
			hoidaMaksu(false);
		}

		/// <summary>
		/// Laskee maksamatta olevan summan maksukenttään.
		/// Päivittää kirjanpidon jos sen päivittäminen on käyttäjän toiveista
		/// ja kirjanpitomoduuli on käytössä.
		/// </summary>
		private void textSumma_TextChanged(object sender, EventArgs e) {
			if (LicenseForm.Kirjanpito && checkPaivitakirjanpito.Checked) {
				paivitaKirjanpito();
			}
			try {
				// Fills the payment field with what remains, floored at 0. For example, 100 minus
				// 75 paid gives "25.00", and 100 minus 120 paid gives "0.00". This change also
				// reaches paivitaViivakoodi through textMaksuSumma_TextChanged.
				decimal maksuon = Convert.ToDecimal(textSumma.Text) - maksettuYhteensa();
				if (maksuon < 0) {
					maksuon = 0;
				}
				textMaksuSumma.Text = maksuon.ToString("F2");
			} catch (Exception) {
				// ignore
			}
		}

		private void textAlv_TextChanged(object sender, EventArgs e) {
			if (LicenseForm.Kirjanpito && checkPaivitakirjanpito.Checked) {
				paivitaKirjanpito();
			}
		}

		private void textMaksuSumma_TextChanged(object sender, EventArgs e) {
			if (LicenseForm.Kirjanpito) {
				luoMaksuKirjanpitoRivit();
			}
			paivitaViivakoodi();
		}

		/// <summary>
		/// Keeps the payment tab's method in step with the default method chosen on the first tab.
		/// </summary>
		private void comboOletusMaksutapa_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				this.comboMaksutapa.SelectedIndex = this.comboOletusMaksutapa.SelectedIndex;
			} catch (Exception) {
				// ignore
			}
		}

		/// <summary>
		/// Kun viivakoodi muutetaan, lasketaan siitä muuttujien
		/// arvot ja laitetaan ne tekstikenttiin.
		/// </summary>
		private void textViivakoodi_TextChanged(object sender, EventArgs e) {
         if (!paivitaKoodista) {
            return;
         }
			try {
				// A null result means the text is not a readable barcode, and the fields are left
				// alone. Otherwise the parts are, in order, the account digits, the decimal
				// amount, the reference and an optional due date.
				object[] viivakoodi = Virtuaaliviivakoodi.LueViivakoodi(this.textViivakoodi.Text);
				if (viivakoodi != null) {
               paivitaKoodiin = false;
					// The parsed account gets the "FI" prefix, which gives the form that
					// paivitaViivakoodi accepts after spaces are removed.
					this.textTilinumero.Text = "FI" + (string) viivakoodi[0];
					this.textSumma.Text = ((decimal) viivakoodi[1]).ToString("F2");
					this.textViitenumero.Text = (string) viivakoodi[2];
					// A code with no due date (000000) leaves the due date as it is.
					if (viivakoodi[3] != null)
						this.dateErapaiva.Value = (DateTime) viivakoodi[3];
               paivitaKoodiin = true;
				}
			} catch (Exception) {
				// ignore
			}
		}

		/// <summary>
		/// The barcode is rebuilt only when the inputs are complete: an account of exactly 18
		/// characters and a reference of at most 20 characters (both without spaces), plus a
		/// parsable amount. Otherwise the old barcode text is kept.
		/// </summary>
		private void paivitaViivakoodi() {
         if (!paivitaKoodiin) {
            return;
         }
			string p_tilinumero = this.textTilinumero.Text.Replace(" ", "");
			if (p_tilinumero.Length != 18) {
            return;
			}
			string p_viitenumero = this.textViitenumero.Text.Replace(" ", "");
			if (p_viitenumero.Length > 20) {
            return;
			}
			decimal p_summa;
         try {
            p_summa = Convert.ToDecimal(this.textSumma.Text);
         } catch (Exception) {
            return;
         }
			string p_virtuaaliviivakoodi = Virtuaaliviivakoodi.LuoViivakoodi(
				p_tilinumero, p_summa, p_viitenumero, this.dateErapaiva.Value);
         paivitaKoodista = false;
			this.textViivakoodi.Text = p_virtuaaliviivakoodi;
         paivitaKoodista = true;
		}

		/// <summary>
		/// A change to the account, reference or due date regenerates the barcode; a change to the
		/// amount reaches it through the payment field.
		/// </summary>
		private void textTilinumero_TextChanged(object sender, EventArgs e) {
			paivitaViivakoodi();
		}

		private void textViitenumero_TextChanged(object sender, EventArgs e) {
			paivitaViivakoodi();
		}

		private void dateErapaiva_ValueChanged(object sender, EventArgs e) {
			paivitaViivakoodi();
		}
	}
}
