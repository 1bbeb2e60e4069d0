/*
 * Lets a user build a list of pending product sales and then record them, either standalone or on
 * behalf of a VisitForm passed to the constructor. Choosing a product in the TuoteHaku control
 * rebuilds the stock combo from the branch and stock lists loaded once by haeTietokannasta, so
 * those lists must be loaded before paivitaVarastot runs. lisaaMyynteihin turns price, quantity
 * and note into a Sale in listMyytavat and lowers the in-memory stock count, and
 * ButtonPoistaPainettu raises it again. suoritaMyynnit either hands the list back to the visit
 * form or saves each sale through StockOperations.RecordStockChange. It also builds Laskutapahtuma
 * rows for the till form or the invoice form. The chosen customer and payer are fields shared by
 * every step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using asiakashallinta;
using log4net;

	/// <summary>
	/// Cascading child window for product sales; the designer part and the sales logic share this
	/// one class.
	/// </summary>
	public class ProductSalesForm : CascadingForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductSalesForm));
			this.comboVarasto = new System.Windows.Forms.ComboBox();
			this.labelVarastossa = new System.Windows.Forms.Label();
			this.comboTyontekija = new System.Windows.Forms.ComboBox();
			this.labelHinta = new System.Windows.Forms.Label();
			this.textHinta = new System.Windows.Forms.TextBox();
			this.labelMaara = new System.Windows.Forms.Label();
			this.numericMaara = new System.Windows.Forms.NumericUpDown();
			this.buttonLisaa = new System.Windows.Forms.Button();
			this.listMyytavat = new System.Windows.Forms.ListBox();
			this.labelSelite = new System.Windows.Forms.Label();
			this.textYhteensa = new System.Windows.Forms.TextBox();
			this.buttonPoista = new System.Windows.Forms.Button();
			this.buttonMyy = new System.Windows.Forms.Button();
			this.buttonSulje = new System.Windows.Forms.Button();
			this.labelYhteensa = new System.Windows.Forms.Label();
			this.textSelite = new System.Windows.Forms.TextBox();
			this.groupAsiakas = new System.Windows.Forms.GroupBox();
			this.buttonPoistaAsiakas = new System.Windows.Forms.Button();
			this.buttonHaeAsiakas = new System.Windows.Forms.Button();
			this.textAsiakas = new System.Windows.Forms.TextBox();
			this.labelAsiakas = new System.Windows.Forms.Label();
			this.groupLisaa = new System.Windows.Forms.GroupBox();
			this.tuoteHaku1 = new asiakashallinta.TuoteHaku();
			this.groupMyytavat = new System.Windows.Forms.GroupBox();
			this.groupTyontekija = new System.Windows.Forms.GroupBox();
			this.labelTyontekija = new System.Windows.Forms.Label();
			this.check_lasku_heti = new System.Windows.Forms.CheckBox();
			this.check_lasku = new System.Windows.Forms.CheckBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupMaksaja = new System.Windows.Forms.GroupBox();
			this.picturePoistaMaksaja = new System.Windows.Forms.PictureBox();
			this.pictureValitseMaksaja = new System.Windows.Forms.PictureBox();
			this.textMaksaja = new System.Windows.Forms.TextBox();
			this.labelOhje = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pictureKassalle = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.numericMaara)).BeginInit();
			this.groupAsiakas.SuspendLayout();
			this.groupLisaa.SuspendLayout();
			this.groupMyytavat.SuspendLayout();
			this.groupTyontekija.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupMaksaja.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picturePoistaMaksaja)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureValitseMaksaja)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureKassalle)).BeginInit();
			this.SuspendLayout();
			// 
			// comboVarasto
			// 
			this.comboVarasto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVarasto.FormattingEnabled = true;
			this.comboVarasto.Location = new System.Drawing.Point(6, 82);
			this.comboVarasto.Name = "comboVarasto";
			this.comboVarasto.Size = new System.Drawing.Size(190, 21);
			this.comboVarasto.TabIndex = 4;
			this.comboVarasto.SelectedIndexChanged += new System.EventHandler(this.ComboToimipisteIndeksiVaihdettu);
			// 
			// labelVarastossa
			// 
			this.labelVarastossa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelVarastossa.Location = new System.Drawing.Point(202, 85);
			this.labelVarastossa.Name = "labelVarastossa";
			this.labelVarastossa.Size = new System.Drawing.Size(72, 23);
			this.labelVarastossa.TabIndex = 1;
			this.labelVarastossa.Text = "0 kpl";
			// 
			// comboTyontekija
			// 
			this.comboTyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTyontekija.FormattingEnabled = true;
			this.comboTyontekija.Location = new System.Drawing.Point(120, 13);
			this.comboTyontekija.Name = "comboTyontekija";
			this.comboTyontekija.Size = new System.Drawing.Size(154, 21);
			this.comboTyontekija.TabIndex = 1;
			// 
			// labelHinta
			// 
			this.labelHinta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHinta.Location = new System.Drawing.Point(6, 111);
			this.labelHinta.Name = "labelHinta";
			this.labelHinta.Size = new System.Drawing.Size(108, 23);
			this.labelHinta.TabIndex = 6;
			this.labelHinta.Text = "hinta";
			// 
			// textHinta
			// 
			this.textHinta.Location = new System.Drawing.Point(120, 108);
			this.textHinta.Name = "textHinta";
			this.textHinta.Size = new System.Drawing.Size(154, 20);
			this.textHinta.TabIndex = 6;
			// 
			// labelMaara
			// 
			this.labelMaara.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMaara.Location = new System.Drawing.Point(6, 136);
			this.labelMaara.Name = "labelMaara";
			this.labelMaara.Size = new System.Drawing.Size(108, 23);
			this.labelMaara.TabIndex = 8;
			this.labelMaara.Text = "maara";
			// 
			// numericMaara
			// 
			this.numericMaara.Location = new System.Drawing.Point(120, 134);
			this.numericMaara.Maximum = new decimal(new int[] {
									1000,
									0,
									0,
									0});
			this.numericMaara.Minimum = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.numericMaara.Name = "numericMaara";
			this.numericMaara.Size = new System.Drawing.Size(154, 20);
			this.numericMaara.TabIndex = 7;
			this.numericMaara.Value = new decimal(new int[] {
									1,
									0,
									0,
									0});
			// 
			// buttonLisaa
			// 
			this.buttonLisaa.BackColor = System.Drawing.Color.Yellow;
			this.buttonLisaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonLisaa.Location = new System.Drawing.Point(174, 215);
			this.buttonLisaa.Name = "buttonLisaa";
			this.buttonLisaa.Size = new System.Drawing.Size(100, 30);
			this.buttonLisaa.TabIndex = 9;
			this.buttonLisaa.Text = "lisaa";
			this.buttonLisaa.UseVisualStyleBackColor = false;
			this.buttonLisaa.Click += new System.EventHandler(this.ButtonLisaaPainettu);
			// 
			// listMyytavat
			// 
			this.listMyytavat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listMyytavat.FormattingEnabled = true;
			this.listMyytavat.Location = new System.Drawing.Point(11, 19);
			this.listMyytavat.Name = "listMyytavat";
			this.listMyytavat.Size = new System.Drawing.Size(237, 160);
			this.listMyytavat.TabIndex = 10;
			// 
			// labelSelite
			// 
			this.labelSelite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSelite.Location = new System.Drawing.Point(6, 163);
			this.labelSelite.Name = "labelSelite";
			this.labelSelite.Size = new System.Drawing.Size(108, 23);
			this.labelSelite.TabIndex = 12;
			this.labelSelite.Text = "selite";
			// 
			// textYhteensa
			// 
			this.textYhteensa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textYhteensa.Location = new System.Drawing.Point(93, 223);
			this.textYhteensa.Name = "textYhteensa";
			this.textYhteensa.ReadOnly = true;
			this.textYhteensa.Size = new System.Drawing.Size(155, 20);
			this.textYhteensa.TabIndex = 500;
			this.textYhteensa.TabStop = false;
			this.textYhteensa.Text = "0";
			this.textYhteensa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// buttonPoista
			// 
			this.buttonPoista.BackColor = System.Drawing.Color.Red;
			this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPoista.Location = new System.Drawing.Point(148, 187);
			this.buttonPoista.Name = "buttonPoista";
			this.buttonPoista.Size = new System.Drawing.Size(100, 30);
			this.buttonPoista.TabIndex = 11;
			this.buttonPoista.Text = "poista";
			this.buttonPoista.UseVisualStyleBackColor = false;
			this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaPainettu);
			// 
			// buttonMyy
			// 
			this.buttonMyy.BackColor = System.Drawing.Color.Lime;
			this.buttonMyy.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonMyy.Location = new System.Drawing.Point(314, 391);
			this.buttonMyy.Name = "buttonMyy";
			this.buttonMyy.Size = new System.Drawing.Size(130, 30);
			this.buttonMyy.TabIndex = 12;
			this.buttonMyy.Text = "myy";
			this.buttonMyy.UseVisualStyleBackColor = false;
			this.buttonMyy.Click += new System.EventHandler(this.ButtonMyyPainettu);
			// 
			// buttonSulje
			// 
			this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSulje.Location = new System.Drawing.Point(450, 391);
			this.buttonSulje.Name = "buttonSulje";
			this.buttonSulje.Size = new System.Drawing.Size(100, 30);
			this.buttonSulje.TabIndex = 13;
			this.buttonSulje.Text = "sulje";
			this.buttonSulje.UseVisualStyleBackColor = false;
			this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljePainettu);
			// 
			// labelYhteensa
			// 
			this.labelYhteensa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelYhteensa.Location = new System.Drawing.Point(11, 226);
			this.labelYhteensa.Name = "labelYhteensa";
			this.labelYhteensa.Size = new System.Drawing.Size(81, 23);
			this.labelYhteensa.TabIndex = 17;
			this.labelYhteensa.Text = "yhteensa";
			// 
			// textSelite
			// 
			this.textSelite.Location = new System.Drawing.Point(120, 160);
			this.textSelite.Multiline = true;
			this.textSelite.Name = "textSelite";
			this.textSelite.Size = new System.Drawing.Size(154, 50);
			this.textSelite.TabIndex = 8;
			// 
			// groupAsiakas
			// 
			this.groupAsiakas.BackColor = System.Drawing.Color.Lavender;
			this.groupAsiakas.Controls.Add(this.buttonPoistaAsiakas);
			this.groupAsiakas.Controls.Add(this.buttonHaeAsiakas);
			this.groupAsiakas.Controls.Add(this.textAsiakas);
			this.groupAsiakas.Controls.Add(this.labelAsiakas);
			this.groupAsiakas.Location = new System.Drawing.Point(12, 94);
			this.groupAsiakas.Name = "groupAsiakas";
			this.groupAsiakas.Size = new System.Drawing.Size(280, 70);
			this.groupAsiakas.TabIndex = 2;
			this.groupAsiakas.TabStop = false;
			this.groupAsiakas.Text = "asiakas";
			// 
			// buttonPoistaAsiakas
			// 
			this.buttonPoistaAsiakas.BackColor = System.Drawing.Color.Red;
			this.buttonPoistaAsiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPoistaAsiakas.Location = new System.Drawing.Point(200, 42);
			this.buttonPoistaAsiakas.Name = "buttonPoistaAsiakas";
			this.buttonPoistaAsiakas.Size = new System.Drawing.Size(74, 23);
			this.buttonPoistaAsiakas.TabIndex = 3;
			this.buttonPoistaAsiakas.Text = "poista";
			this.buttonPoistaAsiakas.UseVisualStyleBackColor = false;
			this.buttonPoistaAsiakas.Click += new System.EventHandler(this.ButtonPoistaAsiakasClick);
			// 
			// buttonHaeAsiakas
			// 
			this.buttonHaeAsiakas.BackColor = System.Drawing.Color.Lime;
			this.buttonHaeAsiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonHaeAsiakas.Location = new System.Drawing.Point(120, 42);
			this.buttonHaeAsiakas.Name = "buttonHaeAsiakas";
			this.buttonHaeAsiakas.Size = new System.Drawing.Size(74, 23);
			this.buttonHaeAsiakas.TabIndex = 2;
			this.buttonHaeAsiakas.Text = "hae";
			this.buttonHaeAsiakas.UseVisualStyleBackColor = false;
			this.buttonHaeAsiakas.Click += new System.EventHandler(this.ButtonHaeAsiakasClick);
			// 
			// textAsiakas
			// 
			this.textAsiakas.Location = new System.Drawing.Point(120, 16);
			this.textAsiakas.Name = "textAsiakas";
			this.textAsiakas.ReadOnly = true;
			this.textAsiakas.Size = new System.Drawing.Size(154, 20);
			this.textAsiakas.TabIndex = 500;
			this.textAsiakas.TabStop = false;
			// 
			// labelAsiakas
			// 
			this.labelAsiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAsiakas.Location = new System.Drawing.Point(6, 19);
			this.labelAsiakas.Name = "labelAsiakas";
			this.labelAsiakas.Size = new System.Drawing.Size(108, 23);
			this.labelAsiakas.TabIndex = 4;
			this.labelAsiakas.Text = "asiakas";
			// 
			// groupLisaa
			// 
			this.groupLisaa.BackColor = System.Drawing.Color.Lavender;
			this.groupLisaa.Controls.Add(this.tuoteHaku1);
			this.groupLisaa.Controls.Add(this.comboVarasto);
			this.groupLisaa.Controls.Add(this.textSelite);
			this.groupLisaa.Controls.Add(this.textHinta);
			this.groupLisaa.Controls.Add(this.labelVarastossa);
			this.groupLisaa.Controls.Add(this.labelHinta);
			this.groupLisaa.Controls.Add(this.labelSelite);
			this.groupLisaa.Controls.Add(this.buttonLisaa);
			this.groupLisaa.Controls.Add(this.numericMaara);
			this.groupLisaa.Controls.Add(this.labelMaara);
			this.groupLisaa.Location = new System.Drawing.Point(10, 170);
			this.groupLisaa.Name = "groupLisaa";
			this.groupLisaa.Size = new System.Drawing.Size(280, 251);
			this.groupLisaa.TabIndex = 4;
			this.groupLisaa.TabStop = false;
			this.groupLisaa.Text = "lisaa";
			// 
			// tuoteHaku1
			// 
			this.tuoteHaku1.Location = new System.Drawing.Point(6, 14);
			this.tuoteHaku1.Name = "tuoteHaku1";
			this.tuoteHaku1.Size = new System.Drawing.Size(268, 63);
			this.tuoteHaku1.TabIndex = 13;
			this.tuoteHaku1.ValittuIndeksi = 0;
			this.tuoteHaku1.ValittuTuoteVaihtunut += new asiakashallinta.TuoteHaku.TuoteHakuEventHandler(this.TuoteHaku1ValittuTuoteVaihtunut);
			// 
			// groupMyytavat
			// 
			this.groupMyytavat.BackColor = System.Drawing.Color.Lavender;
			this.groupMyytavat.Controls.Add(this.listMyytavat);
			this.groupMyytavat.Controls.Add(this.buttonPoista);
			this.groupMyytavat.Controls.Add(this.textYhteensa);
			this.groupMyytavat.Controls.Add(this.labelYhteensa);
			this.groupMyytavat.Location = new System.Drawing.Point(296, 48);
			this.groupMyytavat.Name = "groupMyytavat";
			this.groupMyytavat.Size = new System.Drawing.Size(254, 257);
			this.groupMyytavat.TabIndex = 10;
			this.groupMyytavat.TabStop = false;
			this.groupMyytavat.Text = "myytavat";
			// 
			// groupTyontekija
			// 
			this.groupTyontekija.BackColor = System.Drawing.Color.Lavender;
			this.groupTyontekija.Controls.Add(this.labelTyontekija);
			this.groupTyontekija.Controls.Add(this.comboTyontekija);
			this.groupTyontekija.Location = new System.Drawing.Point(10, 48);
			this.groupTyontekija.Name = "groupTyontekija";
			this.groupTyontekija.Size = new System.Drawing.Size(280, 40);
			this.groupTyontekija.TabIndex = 1;
			this.groupTyontekija.TabStop = false;
			this.groupTyontekija.Text = "tyontekija";
			// 
			// labelTyontekija
			// 
			this.labelTyontekija.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTyontekija.Location = new System.Drawing.Point(6, 16);
			this.labelTyontekija.Name = "labelTyontekija";
			this.labelTyontekija.Size = new System.Drawing.Size(100, 23);
			this.labelTyontekija.TabIndex = 0;
			this.labelTyontekija.Text = "tyontekija";
			// 
			// check_lasku_heti
			// 
			this.check_lasku_heti.Enabled = false;
			this.check_lasku_heti.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.check_lasku_heti.Location = new System.Drawing.Point(444, 361);
			this.check_lasku_heti.Name = "check_lasku_heti";
			this.check_lasku_heti.Size = new System.Drawing.Size(106, 24);
			this.check_lasku_heti.TabIndex = 14;
			this.check_lasku_heti.Text = "laskuta heti";
			this.check_lasku_heti.UseVisualStyleBackColor = true;
			// 
			// check_lasku
			// 
			this.check_lasku.Enabled = false;
			this.check_lasku.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.check_lasku.Location = new System.Drawing.Point(338, 358);
			this.check_lasku.Name = "check_lasku";
			this.check_lasku.Size = new System.Drawing.Size(100, 31);
			this.check_lasku.TabIndex = 15;
			this.check_lasku.Text = "maksetaan laskulla";
			this.check_lasku.UseVisualStyleBackColor = true;
			this.check_lasku.CheckedChanged += new System.EventHandler(this.Check_laskuCheckedChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
			this.pictureBox1.Location = new System.Drawing.Point(530, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(20, 20);
			this.pictureBox1.TabIndex = 105;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);
			// 
			// groupMaksaja
			// 
			this.groupMaksaja.BackColor = System.Drawing.Color.Lavender;
			this.groupMaksaja.Controls.Add(this.picturePoistaMaksaja);
			this.groupMaksaja.Controls.Add(this.pictureValitseMaksaja);
			this.groupMaksaja.Controls.Add(this.textMaksaja);
			this.groupMaksaja.Location = new System.Drawing.Point(296, 311);
			this.groupMaksaja.Name = "groupMaksaja";
			this.groupMaksaja.Size = new System.Drawing.Size(254, 44);
			this.groupMaksaja.TabIndex = 106;
			this.groupMaksaja.TabStop = false;
			this.groupMaksaja.Text = "maksaja";
			// 
			// picturePoistaMaksaja
			// 
			this.picturePoistaMaksaja.Image = ((System.Drawing.Image)(resources.GetObject("picturePoistaMaksaja.Image")));
			this.picturePoistaMaksaja.Location = new System.Drawing.Point(230, 18);
			this.picturePoistaMaksaja.Name = "picturePoistaMaksaja";
			this.picturePoistaMaksaja.Size = new System.Drawing.Size(18, 18);
			this.picturePoistaMaksaja.TabIndex = 2;
			this.picturePoistaMaksaja.TabStop = false;
			this.picturePoistaMaksaja.Click += new System.EventHandler(this.PicturePoistaMaksajaClick);
			// 
			// pictureValitseMaksaja
			// 
			this.pictureValitseMaksaja.Image = ((System.Drawing.Image)(resources.GetObject("pictureValitseMaksaja.Image")));
			this.pictureValitseMaksaja.Location = new System.Drawing.Point(206, 18);
			this.pictureValitseMaksaja.Name = "pictureValitseMaksaja";
			this.pictureValitseMaksaja.Size = new System.Drawing.Size(18, 18);
			this.pictureValitseMaksaja.TabIndex = 1;
			this.pictureValitseMaksaja.TabStop = false;
			this.pictureValitseMaksaja.Click += new System.EventHandler(this.PictureValitseMaksajaClick);
			// 
			// textMaksaja
			// 
			this.textMaksaja.BackColor = System.Drawing.SystemColors.ControlDark;
			this.textMaksaja.Location = new System.Drawing.Point(6, 18);
			this.textMaksaja.Name = "textMaksaja";
			this.textMaksaja.ReadOnly = true;
			this.textMaksaja.Size = new System.Drawing.Size(194, 20);
			this.textMaksaja.TabIndex = 0;
			// 
			// labelOhje
			// 
			this.labelOhje.Location = new System.Drawing.Point(10, 9);
			this.labelOhje.Name = "labelOhje";
			this.labelOhje.Size = new System.Drawing.Size(514, 30);
			this.labelOhje.TabIndex = 107;
			this.labelOhje.Text = "ohje";
			// 
			// pictureKassalle
			// 
			this.pictureKassalle.Image = ((System.Drawing.Image)(resources.GetObject("pictureKassalle.Image")));
			this.pictureKassalle.Location = new System.Drawing.Point(296, 357);
			this.pictureKassalle.Name = "pictureKassalle";
			this.pictureKassalle.Size = new System.Drawing.Size(32, 32);
			this.pictureKassalle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureKassalle.TabIndex = 108;
			this.pictureKassalle.TabStop = false;
			this.pictureKassalle.Click += new System.EventHandler(this.PictureKassalleClick);
			// 
			// ProductSalesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(562, 433);
			this.Controls.Add(this.pictureKassalle);
			this.Controls.Add(this.labelOhje);
			this.Controls.Add(this.groupMaksaja);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.check_lasku);
			this.Controls.Add(this.check_lasku_heti);
			this.Controls.Add(this.groupTyontekija);
			this.Controls.Add(this.groupMyytavat);
			this.Controls.Add(this.groupLisaa);
			this.Controls.Add(this.groupAsiakas);
			this.Controls.Add(this.buttonSulje);
			this.Controls.Add(this.buttonMyy);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Tuotteidenmyyntilomake";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Tuotteidenmyyntilomake";
			this.Shown += new System.EventHandler(this.TuotteidenmyyntilomakeShown);
			((System.ComponentModel.ISupportInitialize)(this.numericMaara)).EndInit();
			this.groupAsiakas.ResumeLayout(false);
			this.groupAsiakas.PerformLayout();
			this.groupLisaa.ResumeLayout(false);
			this.groupLisaa.PerformLayout();
			this.groupMyytavat.ResumeLayout(false);
			this.groupMyytavat.PerformLayout();
			this.groupTyontekija.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupMaksaja.ResumeLayout(false);
			this.groupMaksaja.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picturePoistaMaksaja)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureValitseMaksaja)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureKassalle)).EndInit();
			this.ResumeLayout(false);
		}

	    private PictureBox pictureKassalle;
	    private TuoteHaku tuoteHaku1;
	    private ToolTip toolTip1;
	    private Label labelOhje;
	    private PictureBox pictureValitseMaksaja;
	    private PictureBox picturePoistaMaksaja;
	    private GroupBox groupMaksaja;
	    private TextBox textMaksaja;
	    private PictureBox pictureBox1;
	    private CheckBox check_lasku_heti;
	    private CheckBox check_lasku;
	    private TextBox textAsiakas;
	    private Label labelTyontekija;
	    private GroupBox groupTyontekija;
	    private Button buttonHaeAsiakas;
	    private Button buttonPoistaAsiakas;
	    private Label labelAsiakas;
	    private ComboBox comboTyontekija;
	    private ComboBox comboVarasto;
	    private TextBox textHinta;
	    private NumericUpDown numericMaara;
	    private ListBox listMyytavat;
	    private TextBox textYhteensa;
	    private Label labelYhteensa;
	    private TextBox textSelite;
	    private Label labelMaara;
	    private Label labelSelite;
	    private Label labelVarastossa;
	    private Label labelHinta;
	    private GroupBox groupAsiakas;
	    private GroupBox groupLisaa;
	    private GroupBox groupMyytavat;
	    private Button buttonLisaa;
	    private Button buttonPoista;
	    private Button buttonMyy;
	    private Button buttonSulje;
	    /// <summary>
	    /// Branches loaded once, with deleted ones dropped and the rest sorted by name;
	    /// paivitaVarastot walks this list for every product change.
	    /// </summary>
	    private List<Toimipiste> toimipisteet;
	    /// <summary>
	    /// All stock rows loaded once; their Varastossa values are edited in memory while sales are
	    /// pending, so the shown count already excludes items in the list.
	    /// </summary>
	    private List<Varasto> varastot;
	    /// <summary>
	    /// Customer copied into each new Sale; null while no customer is chosen.
	    /// </summary>
	    private Asiakas valittu_asiakas;
	    /// <summary>
	    /// Payer passed to every recorded stock change and invoice row; null means no payer.
	    /// </summary>
	    private Asiakas maksaja;

	    private static readonly ILog log =
	        LogManager.GetLogger(typeof (ProductSalesForm));

	    /// <summary>
	    /// Non-null puts the form in visit mode: the employee, customer and till controls are
	    /// hidden, and selling returns the list to this form instead of saving.
	    /// </summary>
	    private VisitForm kayntilomake;

	    public ProductSalesForm(VisitForm kayntil)
		{
			kayntilomake=kayntil;
			InitializeComponent();
			paivitaTekstit();
			if(kayntilomake!=null)
			{
				this.groupTyontekija.Visible=false;
				this.groupAsiakas.Visible=false;
				this.pictureKassalle.Visible=false;
			}
			
			// Invoicing checkboxes are hidden without the license; the designer also starts them
			// disabled until a customer is set.
			if(!LicenseForm.AllowInvoicing)
			{
				check_lasku.Visible=false;
				check_lasku_heti.Visible=false;
			}
			
			// Data must be loaded before paivitaVarastot, which reads toimipisteet and varastot.
			haeTietokannasta();
			asetaMaksaja(null);
			paivitaVarastot();
			paivitaYhteensa();

			// The session's active customer is preselected only in standalone mode.
			if (kayntilomake == null && SessionManager.GetActiveCustomer()!=null) {
				asetaAsiakas(SessionManager.GetActiveCustomer());
			}
		}
	    
	    private void paivitaTekstit()
		{
			this.Text=Language.Translate("Tuotteidenmyyntilomake","form_otsikko");
			
			this.labelOhje.Text=Language.Translate("Tuotteidenmyyntilomake","label_ohje");
			this.labelHinta.Text=Language.Translate("Tuotteidenmyyntilomake","label_hinta");
			this.labelMaara.Text=Language.Translate("Tuotteidenmyyntilomake","label_maara");
			this.labelSelite.Text=Language.Translate("Tuotteidenmyyntilomake","label_selite");
			this.labelYhteensa.Text=Language.Translate("Tuotteidenmyyntilomake","label_yhteensa");
			this.labelAsiakas.Text=Language.Translate("Tuotteidenmyyntilomake","label_asiakas");
			this.labelTyontekija.Text=Language.Translate("Tuotteidenmyyntilomake","label_tyontekija");

			this.buttonLisaa.Text=Language.Translate("Tuotteidenmyyntilomake","button_lisaa");
			this.buttonPoista.Text=Language.Translate("Tuotteidenmyyntilomake","button_poista");
			this.buttonMyy.Text=Language.Translate("Tuotteidenmyyntilomake","button_myy");
			this.buttonSulje.Text=Language.Translate("Tuotteidenmyyntilomake","button_sulje");
			this.buttonHaeAsiakas.Text=Language.Translate("Tuotteidenmyyntilomake","button_hae_asiakas");
			this.buttonPoistaAsiakas.Text=Language.Translate("Tuotteidenmyyntilomake","button_poista_asiakas");

			this.groupTyontekija.Text=Language.Translate("Tuotteidenmyyntilomake","group_tyontekija");
			this.groupAsiakas.Text=Language.Translate("Tuotteidenmyyntilomake","group_asiakas");
			this.groupLisaa.Text=Language.Translate("Tuotteidenmyyntilomake","group_lisaa");
			this.groupMyytavat.Text=Language.Translate("Tuotteidenmyyntilomake","group_myytavat");
			this.groupMaksaja.Text=Language.Translate("Tuotteidenmyyntilomake","group_maksaja");

			this.textAsiakas.Text=Language.Translate("Tuotteidenmyyntilomake","ei_asiakasta");

			this.check_lasku.Text=Language.Translate("Tuotteidenmyyntilomake","check_lasku");
			this.check_lasku_heti.Text=Language.Translate("Tuotteidenmyyntilomake","check_lasku_heti");
			
			this.toolTip1.SetToolTip(this.pictureValitseMaksaja,Language.Translate("Tuotteidenmyyntilomake","tooltip_valitse_maksaja"));
			this.toolTip1.SetToolTip(this.picturePoistaMaksaja,Language.Translate("Tuotteidenmyyntilomake","tooltip_poista_maksaja"));
			this.toolTip1.SetToolTip(this.pictureKassalle,Language.Translate("Tuotteidenmyyntilomake","tooltip_kassalle"));

		}
		
		/// <summary>
		/// Loads employees, stock rows and branches; on any failure it shows the error and returns
		/// before the employee combo is filled.
		/// </summary>
		private void haeTietokannasta()
		{
			List<Tyontekija> tyontekijat;
			try
			{
				//haetaan ensin tyontekijat tietokannasta
				ITyontekijaDAO tyontekija_dao=SessionManager.annaTyontekijaDAO();
				StockDao varasto_dao=SessionManager.annaVarastoDAO();
				BranchDao2 tpiste_dao=SessionManager.GetBranchDao();
				tyontekijat=((IGeneerinenDAO<Tyontekija>)tyontekija_dao).annaKaikki();
				varastot=((IGeneerinenDAO<Varasto>)varasto_dao).annaKaikki();
				toimipisteet=((IGeneerinenDAO<Toimipiste>)tpiste_dao).annaKaikki();
			}
			catch(Exception exc)
			{
				StockOperations.ShowError(exc);
				return;
			}
			
			//poistetaan pois poistetut
			for(int i=0;i<tyontekijat.Count;)
			{
				if(tyontekijat[i].Poistettu==1)
				{
					tyontekijat.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
			
			//poistetaan pois poistetut
			for(int i=0;i<toimipisteet.Count;)
			{
				if(toimipisteet[i].Poistettu==1)
				{
					toimipisteet.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}

			// Employees are ordered by surname, branches by name, using string CompareTo.
			tyontekijat.Sort(delegate(Tyontekija t1,Tyontekija t2) {return t1.Sukunimi.CompareTo(t2.Sukunimi);});
			toimipisteet.Sort(delegate(Toimipiste t1,Toimipiste t2) {return t1.Nimi.CompareTo(t2.Nimi);});
			
			// Index 0 is a translated placeholder, which is why lisaaMyynteihin takes an employee
			// only when SelectedIndex is above 0.
			this.comboTyontekija.Items.Add(Language.Translate("Tuotteidenmyyntilomake","ei_tyontekijaa"));
			foreach(Tyontekija t in tyontekijat)
			{
				this.comboTyontekija.Items.Add(t);
			}
			
			this.comboTyontekija.SelectedIndex=0;
		}
		
		/// <summary>
		/// Stores the customer, enables pay-by-invoice and replaces the current payer with the
		/// customer's default payer from the DAO.
		/// </summary>
		public void asetaAsiakas(Asiakas asiakas)
		{
			this.valittu_asiakas=asiakas;
			this.textAsiakas.Text=asiakas.ToString();
			this.check_lasku.Enabled=true;

			if(asiakas!=null)
			{
				try
				{
					IAsiakasDAO asdao=SessionManager.GetCustomerDao();
					//asetetaan oletusmaksaja
					Asiakas maksaja=asdao.annaAsiakkaanMaksaja(asiakas);
					asetaMaksaja(maksaja);
				}
				catch(Exception exc)
				{
					log.Error(exc.ToString());
					ErrorDialog df=new ErrorDialog(exc);
					df.ShowDialog();
				}
			}
		}
		
		/// <summary>
		/// Sale.Hinta already holds unit price times quantity, so the total is a plain sum: sales
		/// of 25.00 and 3.00 give "28.00 €".
		/// </summary>
		private void paivitaYhteensa()
		{
			Double yht=0;
			foreach(Sale m in this.listMyytavat.Items)
			{
				yht=yht+m.Hinta;
			}
			this.textYhteensa.Text=yht.ToString("f2")+" €";
		}
		
		//paivitetaan valitun varaston tilanne labeliin
		private void paivitaVarastotilanne()
		{
		    Tuote tuote = tuoteHaku1.ValittuTuote;

		    // Intangible products (Aineellinen 0) show a translated label instead of a count.
		    if (tuote != null && tuote.Aineellinen == 0)
		    {
                labelVarastossa.Text = Language.Translate("Tuotteidenmyyntilomake", "aineeton_tuote");
                return;
		    }

		    // With no stock row selected the label shows 0.
		    int maara = 0;
			if(comboVarasto.SelectedIndex>=0)
			{
				maara=((Varasto)this.comboVarasto.SelectedItem).Varastossa;
			}
			
			labelVarastossa.Text=(String)(maara+" "+Language.Translate("Yleiset","kpl"));
		}
		
		/// <summary>
		/// Public so a customer picker can set the payer; null clears it and shows the no-payer
		/// text.
		/// </summary>
		public void asetaMaksaja(Asiakas mm)
		{
			maksaja=mm;
			if(mm==null)
			{
				textMaksaja.Text=Language.Translate("Tuotteidenmyyntilomake","ei_maksajaa");
			}
			else
			{
				textMaksaja.Text=mm.ToString();
			}
		}
	    
	    /// <summary>
	    /// For a tangible product (Aineellinen 1) only branches with a matching row holding more
	    /// than 0 appear; otherwise every matching row appears, plus an empty Varasto for each
	    /// branch without one. Example: an intangible product and 3 branches, one of which has a
	    /// row, gives 3 entries.
	    /// </summary>
	    private void paivitaVarastot()
		{
			this.comboVarasto.Items.Clear();
			Tuote tuote=tuoteHaku1.ValittuTuote;
			if(tuote!=null)
			{
				//kaydaan toimipisteet lapi ja katsotaan loytyyko valitusta tuotteesta
				//varastotietoa (tuoteid ja toimipisteid)
				//jos ei ja tuote on aineeton, lisataan joka toimipistetta kohden 
				//tyhja varastotapahtuma, jotta myynti tapahtuu myos toimipisteisiin, 
				//joiden varastosaldo on 0
				foreach(Toimipiste tm in toimipisteet)
				{
					bool loytyi=false;
					foreach(Varasto v in this.varastot)
					{
						//jos loytyy varaston selvitetaan vastaako toimipisteid tm.Toimipiste_id
						//ja tuoteid tuote.Tuote_id
						if(tm.Toimipiste_id==v.Toimipiste_id && tuote.Tuote_id==v.Tuote_id)
						{
							loytyi=true;
							//lisataan comboboksiin vain jos tuote on aineeton tai etta varastot on isompi kuin 0							
							if(tuote.Aineellinen!=1 || v.Varastossa>0)
							{
								// The branch is attached so suoritaMyynnit can pass it to
								// RecordStockChange.
								v.tpiste=tm;
								this.comboVarasto.Items.Add(v);
							}
						}
					}
					//jos ei loytynyt lisataan tyhja varastotapahtuma
					if(loytyi==false && tuote.Aineellinen!=1)
					{
						Varasto tyhja=new Varasto();
						tyhja.tpiste=tm;
						tyhja.Toimipiste_id=tm.Toimipiste_id;
						this.comboVarasto.Items.Add(tyhja);
					}
				}
				// The first entry is selected; with no entries SelectedIndex stays -1 and
				// lisaaMyynteihin adds nothing.
				if(this.comboVarasto.Items.Count>0)
				{
					this.comboVarasto.SelectedIndex=0;
				}
			}
			// The label is refreshed even when no product is chosen.
			paivitaVarastotilanne();
		}
		
		
		//lisataan listaan
		private void lisaaMyynteihin()
		{
			// Nothing is added without both a stock row and a product.
			if(comboVarasto.SelectedIndex<0 || tuoteHaku1.ValittuTuote==null)
			{
				return;
			}
			
			double hinta;
			try 
			{
				hinta=Convert.ToDouble(textHinta.Text.Trim());
			}
			catch(Exception)
			{
				MessageBoxEx virhe=SessionManager.CreateMessageBox();
				virhe.Caption=Language.Translate("Tuotteidenmyyntilomake","virheellinen_hinta_otsikko");
				virhe.Text=Language.Translate("Tuotteidenmyyntilomake","virheellinen_hinta");
				virhe.Show();
				return;
			}

			
			
			Varasto valittu_varasto=(Varasto)comboVarasto.SelectedItem;
			Tuote m_tuote=tuoteHaku1.ValittuTuote;
			// No visit is attached here; visit mode passes the list back instead.
			Kaynti m_kaynti=null;
			Tyontekija m_tyontekija=null;
			if(comboTyontekija.SelectedIndex>0)
			{
				m_tyontekija=(Tyontekija)comboTyontekija.SelectedItem;
			}
			// The designer limits the quantity to 1–1000.
			int maara = (int)numericMaara.Value;
			// Price 4.50 with quantity 3 stores 13.50 as the sale's Hinta.
			double yhteensa_hinta=hinta*maara;
			string selite = textSelite.Text.Trim();
			
			// Only tangible products are checked, against the count already lowered by pending
			// rows: with 5 in stock and 3 already listed, adding 3 more fails because 3 > 2.
			if(m_tuote.Aineellinen==1 && maara>valittu_varasto.Varastossa)
			{
				MessageBoxEx mb=SessionManager.CreateMessageBox();
				mb.Caption=Language.Translate("Tuotteidenmyyntilomake","ei_tarpeeksi_varastossa_otsikko");
				mb.Text=Language.Translate("Tuotteidenmyyntilomake","ei_tarpeeksi_varastossa");
				mb.Show();
				return;
			}
			
			Sale uusi=new Sale(m_tuote,m_kaynti,valittu_asiakas,m_tyontekija,valittu_varasto,yhteensa_hinta,maara,selite);
			listMyytavat.Items.Add(uusi);
			// Only the in-memory count changes; the same Varasto object stays in the Sale so
			// removal can restore it, and the database is written in suoritaMyynnit.
			valittu_varasto.Varastossa=valittu_varasto.Varastossa-maara;
			
			paivitaYhteensa();
			paivitaVarastotilanne();
		}
		
		
		/// <summary>
		/// kassalle true sends the created rows to the till form without saving them; false saves
		/// invoice rows when pay-by-invoice applies.
		/// </summary>
		private void suoritaMyynnit(bool kassalle)
		{
			//jos listBox ei ole tyhja mennaan myyntia suorittamaan
			if(listMyytavat.Items.Count==0)
			{
				return;
			}
			
			// The list items are copied before processing.
			List<Sale> myynnit=new List<Sale>();
			foreach(Sale m in listMyytavat.Items)
			{
				myynnit.Add(m);
			}
			
			// In visit mode nothing is saved here; VisitForm.luoLaskutapahtumat receives the sales
			// and this form closes.
			if(kayntilomake!=null)
			{
				kayntilomake.luoLaskutapahtumat(myynnit);
				this.Close();
				return;
			}
			
			bool virhe=false;//jos tuli virhe
			//lista laskutapahtumista, joita voidaan kayttaa kassalla
			List<Laskutapahtuma> laskutapahtumat=new List<Laskutapahtuma>();
			// These end up as the last non-null customer and employee among the sales, used for
			// the invoice form.
			Asiakas asiakas=null;
			Tyontekija tyontekija=null;
			
			ILaskutapahtumaDAO ldao=SessionManager.annaLaskutapahtumaDAO();
			foreach(Sale m in myynnit)
			{
				Asiakas m_asiakas=m.M_asiakas;
				Kaynti m_kaynti=m.M_kaynti;
				Tyontekija m_tyontekija=m.M_tyontekija;
				Tuote m_tuote=m.M_tuote;
				double hinta=m.Hinta;
				string selite=m.Selite;
				
				if(m_asiakas!=null)
				{
					asiakas=m_asiakas;
				}
				if(m_tyontekija!=null)
				{
					tyontekija=m_tyontekija;
				}
				
				//pitaa antaa negatiivinen luku
				int maara=-m.Maara;
				int onnistui;
				try//kokeillaan lisata varasto				
				{
					// A nonzero result counts as failure; the loop still goes on with the
					// remaining sales.
					onnistui = StockOperations.RecordStockChange(m_tuote, m.M_varasto.tpiste, m_asiakas, maksaja, m_kaynti, m_tyontekija, maara, selite, hinta, 0);
					if(onnistui != 0)
					{
                        MessageBoxEx mb = SessionManager.CreateMessageBox();
                        mb.Caption = Language.Translate("Varastonhallinta", "varasto_virhe_otsikko");
                        mb.Text = Language.Translate("Varastonhallinta", "varasto_virhe");
                        mb.Show();
						virhe=true;
					}
					else if(kassalle || (LicenseForm.AllowInvoicing && check_lasku.Checked && m_asiakas!=null))
					{
						//lisataan laskutapahtuma jos maksetaan laskulla tai ollaan kassalla
						Laskutapahtuma l=new Laskutapahtuma();
						// LastSavedId is read right after the RecordStockChange call for this same
						// sale, so the two calls must stay together.
						l.Tapahtuma_id=StockOperations.LastSavedId;
						l.Tyyppi=2;
						if(m_asiakas!=null)
						{
							l.Asiakas_id=m_asiakas.Asiakas_id;
						}
						l.MaaraYht=Math.Abs(maara);
						l.Hinta=hinta;
						if(m_tuote!=null)
						{
							l.Alv=m_tuote.Alv;
						}
						// Maksaja_id 0 stands for no payer.
						if(maksaja==null)
						{
							l.Maksaja_id=0;
						}
						else
						{
							l.Maksaja_id=maksaja.Asiakas_id;
							// The customer's name is added to the row note only when a separate
							// payer is set and the industry setting is not 7.
							if (m_asiakas != null && LicenseForm.Industry != 7)
							{
								l.Selite = Language.Translate("Yleiset", "asiakas", "asiakastyyppi=" + m_asiakas.Tyyppi) + ": " + m_asiakas.ToString();
							}
						}

						//laskutapahtuman lisays
						if (!kassalle) {
							((IGeneerinenDAO<Laskutapahtuma>)ldao).tallenna(l);
						}
						// In till mode the row is kept only in memory for the till form.
						laskutapahtumat.Add(l);
					}
				}
				catch(Exception exc)
				{
					StockOperations.ShowError(exc);
					virhe=true;
				}
			}
			// The success message is shown only outside till mode and only if every sale went
			// through.
			if(kassalle==false && virhe==false)
			{
				MessageBoxEx mb=SessionManager.CreateMessageBox();
				mb.Caption=Language.Translate("Tuotteidenmyyntilomake","tuotteet_myyty_otsikko");
				mb.Text=Language.Translate("Tuotteidenmyyntilomake","tuotteet_myyty");
				mb.Show();
			}
			// The form closes before any follow-up form is opened, even after errors.
			this.Close();
			
			//jos ollaan kirjaamassa kassalle luodaan maksupaatelomake
			if(kassalle==true)
			{
				Maksupaatelomake mpl=new Maksupaatelomake(laskutapahtumat,valittu_asiakas);
				mpl.MdiParent=(Form)SessionManager.GetMainForm();
				mpl.ShowCascaded();
			}
			//muuten katsotaan ollaanko kirjoittamassa laskuttamalla
			else if(LicenseForm.AllowInvoicing && this.check_lasku_heti.Checked && laskutapahtumat.Count>0)
			{
				InvoiceForm ll=new InvoiceForm();
				ll.MdiParent=(Form)SessionManager.GetMainForm();
				// The invoice goes to the payer when one is set, otherwise to the last customer
				// found among the sales.
				if(maksaja==null)
				{
					ll.Customer=asiakas;
				}
				else
				{
					ll.Customer=maksaja;
				}
				ll.TransactionList=laskutapahtumat;
				ll.Worker=tyontekija;
				ll.ShowCascaded();
			}
		}
		
		///// TAPAHTUMATAPPELUETON /////
		
		void TuoteHaku1ValittuTuoteVaihtunut(object sender, TuoteHakuEventArgs e)
		{
		    // The stock combo is rebuilt first so that the barcode auto-add below uses the new
		    // product's stock.
		    paivitaVarastot();

		    Tuote tuote = tuoteHaku1.ValittuTuote;

		    if (tuote == null)
		    {
		        textHinta.Text = "";
		        return;
		    }

		    textHinta.Text = tuote.A_hinta.ToString("f2");

		    // After a barcode match the search text is selected for the next scan and the sale is
		    // added at once, using the default price and the current quantity.
		    if (tuoteHaku1.TuoteViivakoodi)
		    {
		        tuoteHaku1.ValitseHakuteksti();
		        lisaaMyynteihin();
		    }
		}

	    void ButtonLisaaPainettu(object sender, EventArgs e)
		{
		    lisaaMyynteihin();
		}
		
		/// <summary>
		/// Reverses lisaaMyynteihin: the quantity goes back to the same Varasto object and the
		/// total and label are refreshed.
		/// </summary>
		void ButtonPoistaPainettu(object sender, EventArgs e)
		{
			if(this.listMyytavat.SelectedIndex<0)
			{
				return;			
			}
			
			Sale m=(Sale)this.listMyytavat.SelectedItem;
			Varasto v=m.M_varasto;
			v.Varastossa=v.Varastossa+m.Maara;
			this.listMyytavat.Items.Remove(m);
			paivitaYhteensa();
			paivitaVarastotilanne();
		}
		
		void ButtonMyyPainettu(object sender, EventArgs e)
		{
			suoritaMyynnit(false);
		}
		
		void ButtonSuljePainettu(object sender, EventArgs e)
		{
			this.Close();
		}
		
		void ComboToimipisteIndeksiVaihdettu(object sender, EventArgs e)
		{
			paivitaVarastotilanne();
		}
		/// <summary>
		/// Opens the customer picker to the right of this form, prefilled when a customer exists;
		/// the payer picker below makes the same calls with true.
		/// </summary>
		void ButtonHaeAsiakasClick(object sender, EventArgs e)
		{
			CustomerForm ah=new CustomerForm();
			ah.MdiParent=(Form)SessionManager.GetMainForm();
			ah.Location=new Point(this.Location.X+this.Size.Width,this.Location.Y);
			if(this.valittu_asiakas==null)
			{
				ah.setLomake(this,false);
			}
			else
			{
				ah.asetaTiedotValmiiksi(this,valittu_asiakas,false);
			}
		}
		/// <summary>
		/// Clearing the customer also unchecks and disables both invoicing boxes; the payer is left
		/// unchanged.
		/// </summary>
		void ButtonPoistaAsiakasClick(object sender, EventArgs e)
		{
			this.valittu_asiakas=null;
			this.textAsiakas.Text=Language.Translate("Tuotteidenmyyntilomake","ei_asiakasta");
			this.check_lasku_heti.Checked=false;
			this.check_lasku.Checked=false;
			this.check_lasku.Enabled=false;
		}
		/// <summary>
		/// Immediate invoicing can be ticked only while pay-by-invoice is ticked.
		/// </summary>
		void Check_laskuCheckedChanged(object sender, EventArgs e)
		{
			this.check_lasku_heti.Enabled=this.check_lasku.Checked;
		}
		
		void PictureBox1Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this,"Asiakashallinta.chm",HelpNavigator.Topic,"tuoteLomake.htm");	
		}
		
		void PicturePoistaMaksajaClick(object sender, EventArgs e)
		{
			asetaMaksaja(null);
		}
		
		void PictureValitseMaksajaClick(object sender, EventArgs e)
		{
			CustomerForm ah=new CustomerForm();
			ah.MdiParent=this.MdiParent;
			if(maksaja==null)
			{
				ah.setLomake(this,true);
			}
			else
			{
				ah.asetaTiedotValmiiksi(this,maksaja,true);
			}
		}
		 /// <summary>
		 /// Gives the product search control its activation once the form is shown.
		 /// </summary>
		 void TuotteidenmyyntilomakeShown(object sender, EventArgs e)
		{
            tuoteHaku1.aktivoi();
		}
		
		/// <summary>
		/// Till mode; this picture is hidden in visit mode.
		/// </summary>
		void PictureKassalleClick(object sender, EventArgs e)
		{
			suoritaMyynnit(true);
		}
	}
