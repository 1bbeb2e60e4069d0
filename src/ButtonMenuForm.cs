/*
 * Shows a borderless menu form with one tab per area: invoicing, cash register, customer register,
 * inventory, statistics and extras. Each tab holds large image buttons. When shown, the form docks
 * into and fills its container. Each click handler checks a LicenseForm flag, and a few also check
 * SessionManager or AppSettings rights. It then creates a child window, sets its MdiParent to the
 * SessionRecovery form given to the constructor, and shows it. A failed license check calls
 * SessionManager.NaytaEiOikeuksiaMessageBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;
using System.ComponentModel;
using log4net;

/// <summary>
/// Näyttää painikkeet eri toimenpiteiden suorittamiseen.
/// </summary>
public class ButtonMenuForm : BaseForm {
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button buttonUusiMaksu;
	private System.Windows.Forms.Button buttonKassatapahtumat;
	private System.Windows.Forms.TabPage tab_kassa;
	private System.Windows.Forms.Button buttonUusiAsiakas;
	private System.Windows.Forms.Button buttonUusiKaynti;
	private System.Windows.Forms.Button buttonHaeAsiakas;
	private System.Windows.Forms.Button buttonHaeKaynti;
	private System.Windows.Forms.Button buttonMuistio;
	private System.Windows.Forms.TabPage tabEkstrat;
	private System.Windows.Forms.TabPage tabLaskutus;
	private System.Windows.Forms.TabPage tabVarasto;
	private System.Windows.Forms.TabPage tabTilastot;
	private System.Windows.Forms.TabPage tabAsiakasrekisteri;
	private System.Windows.Forms.Button buttonTilastot;
	private System.Windows.Forms.Button buttonVarastotapahtumat;
	private System.Windows.Forms.Button buttonVarastotilanne;
	private System.Windows.Forms.Button buttonTilioteTiedostosta;
	private System.Windows.Forms.Button buttonMyyTuotteita;
	private System.Windows.Forms.Button buttonTiliotePankista;
	private System.Windows.Forms.Button buttonUusiLasku;
	private System.Windows.Forms.Button buttonReskontra;
	private System.Windows.Forms.TabControl tabControl1;
	/// <summary>
	/// Parent for every child window opened here; the two inventory handlers call its
	/// OpenStockStatus and OpenStockSale methods instead of creating forms. It is assigned in the
	/// constructor before any button can be clicked.
	/// </summary>
	SessionRecovery mainformi;
	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Buttons sit on a grid at x 30 or 334 and y 30 or 191, since 30 + 274 + 30 = 334 and 30 + 131
	/// + 30 = 191. Each image is loaded from resources under the key "&lt;button name&gt;.Image",
	/// so renaming a button also means renaming its resource key. The invoicing tab is added first,
	/// so SelectedIndex 0 opens on it.
	/// </summary>
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonMenuForm));
		this.tabTilastot = new System.Windows.Forms.TabPage();
		this.buttonTilastot = new System.Windows.Forms.Button();
		this.tabVarasto = new System.Windows.Forms.TabPage();
		this.buttonMyyTuotteita = new System.Windows.Forms.Button();
		this.buttonVarastotapahtumat = new System.Windows.Forms.Button();
		this.buttonVarastotilanne = new System.Windows.Forms.Button();
		this.tabLaskutus = new System.Windows.Forms.TabPage();
		this.buttonTiliotePankista = new System.Windows.Forms.Button();
		this.buttonTilioteTiedostosta = new System.Windows.Forms.Button();
		this.buttonReskontra = new System.Windows.Forms.Button();
		this.buttonUusiLasku = new System.Windows.Forms.Button();
		this.tabControl1 = new System.Windows.Forms.TabControl();
		this.tab_kassa = new System.Windows.Forms.TabPage();
		this.buttonKassatapahtumat = new System.Windows.Forms.Button();
		this.buttonUusiMaksu = new System.Windows.Forms.Button();
		this.tabAsiakasrekisteri = new System.Windows.Forms.TabPage();
		this.buttonHaeKaynti = new System.Windows.Forms.Button();
		this.buttonHaeAsiakas = new System.Windows.Forms.Button();
		this.buttonUusiKaynti = new System.Windows.Forms.Button();
		this.buttonUusiAsiakas = new System.Windows.Forms.Button();
		this.tabEkstrat = new System.Windows.Forms.TabPage();
		this.buttonMuistio = new System.Windows.Forms.Button();
		this.tabTilastot.SuspendLayout();
		this.tabVarasto.SuspendLayout();
		this.tabLaskutus.SuspendLayout();
		this.tabControl1.SuspendLayout();
		this.tab_kassa.SuspendLayout();
		this.tabAsiakasrekisteri.SuspendLayout();
		this.tabEkstrat.SuspendLayout();
		this.SuspendLayout();
		// 
		// tabTilastot
		// 
		this.tabTilastot.BackColor = System.Drawing.SystemColors.Control;
		this.tabTilastot.Controls.Add(this.buttonTilastot);
		this.tabTilastot.Location = new System.Drawing.Point(4, 44);
		this.tabTilastot.Name = "tabTilastot";
		this.tabTilastot.Padding = new System.Windows.Forms.Padding(15);
		this.tabTilastot.Size = new System.Drawing.Size(694, 397);
		this.tabTilastot.TabIndex = 3;
		this.tabTilastot.Text = "Tilastot";
		// 
		// buttonTilastot
		// 
		this.buttonTilastot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonTilastot.Image = ((System.Drawing.Image)(resources.GetObject("buttonTilastot.Image")));
		this.buttonTilastot.Location = new System.Drawing.Point(30, 30);
		this.buttonTilastot.Margin = new System.Windows.Forms.Padding(15);
		this.buttonTilastot.Name = "buttonTilastot";
		this.buttonTilastot.Size = new System.Drawing.Size(274, 131);
		this.buttonTilastot.TabIndex = 2;
		this.buttonTilastot.Text = "Tarkastele myyntitilastoja";
		this.buttonTilastot.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonTilastot.UseVisualStyleBackColor = true;
		this.buttonTilastot.Click += new System.EventHandler(this.ButtonTilastotClick);
		// 
		// tabVarasto
		// 
		this.tabVarasto.BackColor = System.Drawing.SystemColors.Control;
		this.tabVarasto.Controls.Add(this.buttonMyyTuotteita);
		this.tabVarasto.Controls.Add(this.buttonVarastotapahtumat);
		this.tabVarasto.Controls.Add(this.buttonVarastotilanne);
		this.tabVarasto.Location = new System.Drawing.Point(4, 44);
		this.tabVarasto.Name = "tabVarasto";
		this.tabVarasto.Padding = new System.Windows.Forms.Padding(15);
		this.tabVarasto.Size = new System.Drawing.Size(694, 397);
		this.tabVarasto.TabIndex = 2;
		this.tabVarasto.Text = "Varastonhallinta";
		// 
		// buttonMyyTuotteita
		// 
		this.buttonMyyTuotteita.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonMyyTuotteita.Image = ((System.Drawing.Image)(resources.GetObject("buttonMyyTuotteita.Image")));
		this.buttonMyyTuotteita.Location = new System.Drawing.Point(334, 30);
		this.buttonMyyTuotteita.Margin = new System.Windows.Forms.Padding(15);
		this.buttonMyyTuotteita.Name = "buttonMyyTuotteita";
		this.buttonMyyTuotteita.Size = new System.Drawing.Size(274, 131);
		this.buttonMyyTuotteita.TabIndex = 3;
		this.buttonMyyTuotteita.Text = "Myy tuotteita varastosta";
		this.buttonMyyTuotteita.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonMyyTuotteita.UseVisualStyleBackColor = true;
		this.buttonMyyTuotteita.Click += new System.EventHandler(this.ButtonMyyTuotteitaClick);
		// 
		// buttonVarastotapahtumat
		// 
		this.buttonVarastotapahtumat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonVarastotapahtumat.Image = ((System.Drawing.Image)(resources.GetObject("buttonVarastotapahtumat.Image")));
		this.buttonVarastotapahtumat.Location = new System.Drawing.Point(30, 191);
		this.buttonVarastotapahtumat.Margin = new System.Windows.Forms.Padding(15);
		this.buttonVarastotapahtumat.Name = "buttonVarastotapahtumat";
		this.buttonVarastotapahtumat.Size = new System.Drawing.Size(274, 131);
		this.buttonVarastotapahtumat.TabIndex = 2;
		this.buttonVarastotapahtumat.Text = "Varastotapahtumat";
		this.buttonVarastotapahtumat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonVarastotapahtumat.UseVisualStyleBackColor = true;
		this.buttonVarastotapahtumat.Click += new System.EventHandler(this.ButtonVarastotapahtumatClick);
		// 
		// buttonVarastotilanne
		// 
		this.buttonVarastotilanne.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonVarastotilanne.Image = ((System.Drawing.Image)(resources.GetObject("buttonVarastotilanne.Image")));
		this.buttonVarastotilanne.Location = new System.Drawing.Point(30, 30);
		this.buttonVarastotilanne.Margin = new System.Windows.Forms.Padding(15);
		this.buttonVarastotilanne.Name = "buttonVarastotilanne";
		this.buttonVarastotilanne.Size = new System.Drawing.Size(274, 131);
		this.buttonVarastotilanne.TabIndex = 1;
		this.buttonVarastotilanne.Text = "Varastotilanteen hallinta";
		this.buttonVarastotilanne.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonVarastotilanne.UseVisualStyleBackColor = true;
		this.buttonVarastotilanne.Click += new System.EventHandler(this.ButtonVarastotilanneClick);
		// 
		// tabLaskutus
		// 
		this.tabLaskutus.BackColor = System.Drawing.SystemColors.Control;
		this.tabLaskutus.Controls.Add(this.buttonTiliotePankista);
		this.tabLaskutus.Controls.Add(this.buttonTilioteTiedostosta);
		this.tabLaskutus.Controls.Add(this.buttonReskontra);
		this.tabLaskutus.Controls.Add(this.buttonUusiLasku);
		this.tabLaskutus.Location = new System.Drawing.Point(4, 44);
		this.tabLaskutus.Name = "tabLaskutus";
		this.tabLaskutus.Padding = new System.Windows.Forms.Padding(15);
		this.tabLaskutus.Size = new System.Drawing.Size(694, 397);
		this.tabLaskutus.TabIndex = 1;
		this.tabLaskutus.Text = "Laskutus";
		// 
		// buttonTiliotePankista
		// 
		this.buttonTiliotePankista.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonTiliotePankista.Image = ((System.Drawing.Image)(resources.GetObject("buttonTiliotePankista.Image")));
		this.buttonTiliotePankista.Location = new System.Drawing.Point(334, 30);
		this.buttonTiliotePankista.Margin = new System.Windows.Forms.Padding(15);
		this.buttonTiliotePankista.Name = "buttonTiliotePankista";
		this.buttonTiliotePankista.Size = new System.Drawing.Size(274, 131);
		this.buttonTiliotePankista.TabIndex = 3;
		this.buttonTiliotePankista.Text = "Lue tiliote pankkiyhteydellä";
		this.buttonTiliotePankista.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonTiliotePankista.UseVisualStyleBackColor = true;
		this.buttonTiliotePankista.Click += new System.EventHandler(this.ButtonTiliotePankistaClick);
		// 
		// buttonTilioteTiedostosta
		// 
		this.buttonTilioteTiedostosta.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonTilioteTiedostosta.Image = ((System.Drawing.Image)(resources.GetObject("buttonTilioteTiedostosta.Image")));
		this.buttonTilioteTiedostosta.Location = new System.Drawing.Point(334, 191);
		this.buttonTilioteTiedostosta.Margin = new System.Windows.Forms.Padding(15);
		this.buttonTilioteTiedostosta.Name = "buttonTilioteTiedostosta";
		this.buttonTilioteTiedostosta.Size = new System.Drawing.Size(274, 131);
		this.buttonTilioteTiedostosta.TabIndex = 2;
		this.buttonTilioteTiedostosta.Text = "Lue tiliote tiedostosta";
		this.buttonTilioteTiedostosta.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonTilioteTiedostosta.UseVisualStyleBackColor = true;
		this.buttonTilioteTiedostosta.Click += new System.EventHandler(this.ButtonTilioteTiedostostaClick);
		// 
		// buttonReskontra
		// 
		this.buttonReskontra.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonReskontra.Image = ((System.Drawing.Image)(resources.GetObject("buttonReskontra.Image")));
		this.buttonReskontra.Location = new System.Drawing.Point(30, 191);
		this.buttonReskontra.Margin = new System.Windows.Forms.Padding(15);
		this.buttonReskontra.Name = "buttonReskontra";
		this.buttonReskontra.Size = new System.Drawing.Size(274, 131);
		this.buttonReskontra.TabIndex = 1;
		this.buttonReskontra.Text = "Reskontra";
		this.buttonReskontra.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonReskontra.UseVisualStyleBackColor = true;
		this.buttonReskontra.Click += new System.EventHandler(this.ButtonReskontraClick);
		// 
		// buttonUusiLasku
		// 
		this.buttonUusiLasku.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonUusiLasku.Image = ((System.Drawing.Image)(resources.GetObject("buttonUusiLasku.Image")));
		this.buttonUusiLasku.Location = new System.Drawing.Point(30, 30);
		this.buttonUusiLasku.Margin = new System.Windows.Forms.Padding(15);
		this.buttonUusiLasku.Name = "buttonUusiLasku";
		this.buttonUusiLasku.Size = new System.Drawing.Size(274, 131);
		this.buttonUusiLasku.TabIndex = 0;
		this.buttonUusiLasku.Text = "Luo uusi lasku";
		this.buttonUusiLasku.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonUusiLasku.UseVisualStyleBackColor = true;
		this.buttonUusiLasku.Click += new System.EventHandler(this.ButtonUusiLaskuClick);
		// 
		// tabControl1
		// 
		this.tabControl1.Controls.Add(this.tabLaskutus);
		this.tabControl1.Controls.Add(this.tab_kassa);
		this.tabControl1.Controls.Add(this.tabAsiakasrekisteri);
		this.tabControl1.Controls.Add(this.tabVarasto);
		this.tabControl1.Controls.Add(this.tabTilastot);
		this.tabControl1.Controls.Add(this.tabEkstrat);
		this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.tabControl1.ItemSize = new System.Drawing.Size(55, 40);
		this.tabControl1.Location = new System.Drawing.Point(0, 0);
		this.tabControl1.Margin = new System.Windows.Forms.Padding(6);
		this.tabControl1.Name = "tabControl1";
		this.tabControl1.Padding = new System.Drawing.Point(15, 3);
		this.tabControl1.SelectedIndex = 0;
		this.tabControl1.Size = new System.Drawing.Size(702, 445);
		this.tabControl1.TabIndex = 0;
		// 
		// tab_kassa
		// 
		this.tab_kassa.BackColor = System.Drawing.SystemColors.Control;
		this.tab_kassa.Controls.Add(this.buttonKassatapahtumat);
		this.tab_kassa.Controls.Add(this.buttonUusiMaksu);
		this.tab_kassa.Location = new System.Drawing.Point(4, 44);
		this.tab_kassa.Name = "tab_kassa";
		this.tab_kassa.Padding = new System.Windows.Forms.Padding(15);
		this.tab_kassa.Size = new System.Drawing.Size(694, 397);
		this.tab_kassa.TabIndex = 6;
		this.tab_kassa.Text = "Kassa";
		// 
		// buttonKassatapahtumat
		// 
		this.buttonKassatapahtumat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonKassatapahtumat.Image = ((System.Drawing.Image)(resources.GetObject("buttonKassatapahtumat.Image")));
		this.buttonKassatapahtumat.Location = new System.Drawing.Point(334, 30);
		this.buttonKassatapahtumat.Margin = new System.Windows.Forms.Padding(15);
		this.buttonKassatapahtumat.Name = "buttonKassatapahtumat";
		this.buttonKassatapahtumat.Size = new System.Drawing.Size(274, 131);
		this.buttonKassatapahtumat.TabIndex = 2;
		this.buttonKassatapahtumat.Text = "Kassatapahtumat";
		this.buttonKassatapahtumat.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonKassatapahtumat.UseVisualStyleBackColor = true;
		this.buttonKassatapahtumat.Click += new System.EventHandler(this.ButtonKassatapahtumatClick);
		// 
		// buttonUusiMaksu
		// 
		this.buttonUusiMaksu.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonUusiMaksu.Image = ((System.Drawing.Image)(resources.GetObject("buttonUusiMaksu.Image")));
		this.buttonUusiMaksu.Location = new System.Drawing.Point(30, 30);
		this.buttonUusiMaksu.Margin = new System.Windows.Forms.Padding(15);
		this.buttonUusiMaksu.Name = "buttonUusiMaksu";
		this.buttonUusiMaksu.Size = new System.Drawing.Size(274, 131);
		this.buttonUusiMaksu.TabIndex = 1;
		this.buttonUusiMaksu.Text = "Uusi maksu";
		this.buttonUusiMaksu.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonUusiMaksu.UseVisualStyleBackColor = true;
		this.buttonUusiMaksu.Click += new System.EventHandler(this.ButtonUusiMaksuClick);
		// 
		// tabAsiakasrekisteri
		// 
		this.tabAsiakasrekisteri.BackColor = System.Drawing.SystemColors.Control;
		this.tabAsiakasrekisteri.Controls.Add(this.buttonHaeKaynti);
		this.tabAsiakasrekisteri.Controls.Add(this.buttonHaeAsiakas);
		this.tabAsiakasrekisteri.Controls.Add(this.buttonUusiKaynti);
		this.tabAsiakasrekisteri.Controls.Add(this.buttonUusiAsiakas);
		this.tabAsiakasrekisteri.Location = new System.Drawing.Point(4, 44);
		this.tabAsiakasrekisteri.Name = "tabAsiakasrekisteri";
		this.tabAsiakasrekisteri.Padding = new System.Windows.Forms.Padding(15);
		this.tabAsiakasrekisteri.Size = new System.Drawing.Size(694, 397);
		this.tabAsiakasrekisteri.TabIndex = 4;
		this.tabAsiakasrekisteri.Text = "Asiakasrekisteri";
		// 
		// buttonHaeKaynti
		// 
		this.buttonHaeKaynti.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonHaeKaynti.Image = ((System.Drawing.Image)(resources.GetObject("buttonHaeKaynti.Image")));
		this.buttonHaeKaynti.Location = new System.Drawing.Point(334, 191);
		this.buttonHaeKaynti.Margin = new System.Windows.Forms.Padding(15);
		this.buttonHaeKaynti.Name = "buttonHaeKaynti";
		this.buttonHaeKaynti.Size = new System.Drawing.Size(274, 131);
		this.buttonHaeKaynti.TabIndex = 3;
		this.buttonHaeKaynti.Text = "Hae käyntiä";
		this.buttonHaeKaynti.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonHaeKaynti.UseVisualStyleBackColor = true;
		this.buttonHaeKaynti.Click += new System.EventHandler(this.ButtonHaeKayntiClick);
		// 
		// buttonHaeAsiakas
		// 
		this.buttonHaeAsiakas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonHaeAsiakas.Image = ((System.Drawing.Image)(resources.GetObject("buttonHaeAsiakas.Image")));
		this.buttonHaeAsiakas.Location = new System.Drawing.Point(30, 191);
		this.buttonHaeAsiakas.Margin = new System.Windows.Forms.Padding(15);
		this.buttonHaeAsiakas.Name = "buttonHaeAsiakas";
		this.buttonHaeAsiakas.Size = new System.Drawing.Size(274, 131);
		this.buttonHaeAsiakas.TabIndex = 2;
		this.buttonHaeAsiakas.Text = "Hae asiakasta";
		this.buttonHaeAsiakas.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonHaeAsiakas.UseVisualStyleBackColor = true;
		this.buttonHaeAsiakas.Click += new System.EventHandler(this.ButtonHaeAsiakasClick);
		// 
		// buttonUusiKaynti
		// 
		this.buttonUusiKaynti.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonUusiKaynti.Image = ((System.Drawing.Image)(resources.GetObject("buttonUusiKaynti.Image")));
		this.buttonUusiKaynti.Location = new System.Drawing.Point(334, 30);
		this.buttonUusiKaynti.Margin = new System.Windows.Forms.Padding(15);
		this.buttonUusiKaynti.Name = "buttonUusiKaynti";
		this.buttonUusiKaynti.Size = new System.Drawing.Size(274, 131);
		this.buttonUusiKaynti.TabIndex = 1;
		this.buttonUusiKaynti.Text = "Uusi käynti";
		this.buttonUusiKaynti.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonUusiKaynti.UseVisualStyleBackColor = true;
		this.buttonUusiKaynti.Click += new System.EventHandler(this.ButtonUusiKayntiClick);
		// 
		// buttonUusiAsiakas
		// 
		this.buttonUusiAsiakas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonUusiAsiakas.Image = ((System.Drawing.Image)(resources.GetObject("buttonUusiAsiakas.Image")));
		this.buttonUusiAsiakas.Location = new System.Drawing.Point(30, 30);
		this.buttonUusiAsiakas.Margin = new System.Windows.Forms.Padding(15);
		this.buttonUusiAsiakas.Name = "buttonUusiAsiakas";
		this.buttonUusiAsiakas.Size = new System.Drawing.Size(274, 131);
		this.buttonUusiAsiakas.TabIndex = 0;
		this.buttonUusiAsiakas.Text = "Uusi asiakas";
		this.buttonUusiAsiakas.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonUusiAsiakas.UseVisualStyleBackColor = true;
		this.buttonUusiAsiakas.Click += new System.EventHandler(this.ButtonUusiAsiakasClick);
		// 
		// tabEkstrat
		// 
		this.tabEkstrat.BackColor = System.Drawing.SystemColors.Control;
		this.tabEkstrat.Controls.Add(this.buttonMuistio);
		this.tabEkstrat.Location = new System.Drawing.Point(4, 44);
		this.tabEkstrat.Name = "tabEkstrat";
		this.tabEkstrat.Padding = new System.Windows.Forms.Padding(15);
		this.tabEkstrat.Size = new System.Drawing.Size(694, 397);
		this.tabEkstrat.TabIndex = 5;
		this.tabEkstrat.Text = "Ekstrat";
		// 
		// buttonMuistio
		// 
		this.buttonMuistio.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonMuistio.Image = ((System.Drawing.Image)(resources.GetObject("buttonMuistio.Image")));
		this.buttonMuistio.Location = new System.Drawing.Point(30, 30);
		this.buttonMuistio.Margin = new System.Windows.Forms.Padding(15);
		this.buttonMuistio.Name = "buttonMuistio";
		this.buttonMuistio.Size = new System.Drawing.Size(274, 131);
		this.buttonMuistio.TabIndex = 3;
		this.buttonMuistio.Text = "Muistio";
		this.buttonMuistio.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		this.buttonMuistio.UseVisualStyleBackColor = true;
		this.buttonMuistio.Click += new System.EventHandler(this.ButtonMuistioClick);
		// 
		// Painikelomake
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(702, 445);
		this.Controls.Add(this.tabControl1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.Name = "Painikelomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Painikelomake";
		this.Shown += new System.EventHandler(this.PainikelomakeShown);
		this.Enter += new System.EventHandler(this.PainikelomakeEnter);
		this.tabTilastot.ResumeLayout(false);
		this.tabVarasto.ResumeLayout(false);
		this.tabLaskutus.ResumeLayout(false);
		this.tabControl1.ResumeLayout(false);
		this.tab_kassa.ResumeLayout(false);
		this.tabAsiakasrekisteri.ResumeLayout(false);
		this.tabEkstrat.ResumeLayout(false);
		this.ResumeLayout(false);
	}
	
	/// <summary>
	/// Stores the parent before InitializeComponent; AfterInitialize is called last and currently
	/// does nothing.
	/// </summary>
	public ButtonMenuForm(SessionRecovery mainform) {
		mainformi = mainform;
		InitializeComponent();
		AfterInitialize();
	}
	
	public void AfterInitialize() {
	}
			
	/// <summary>
	/// Anchoring, docking with Fill and turning off the BaseForm Movable property happen only once
	/// the form is shown, so the menu then covers its whole container.
	/// </summary>
	void PainikelomakeShown(object sender, System.EventArgs e)
	{
		this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
		Movable = false;
		this.Dock = DockStyle.Fill;
	}
	
	
	/// <summary>
	/// Sending the menu to the back whenever it gets focus keeps the child windows opened from it
	/// in front.
	/// </summary>
	void PainikelomakeEnter(object sender, System.EventArgs e)
	{
		this.SendToBack();
	}
	
	/// <summary>
	/// A licensed user needs either super-user status or security level 1 with SecChangeInvoicing.
	/// If neither holds, the handler returns with no message; only a missing license shows the
	/// no-rights box.
	/// </summary>
	void ButtonUusiLaskuClick(object sender, System.EventArgs e)
	{
		if (LicenseForm.AllowInvoicing) {
			if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing)) {
				InvoiceForm ll = new InvoiceForm();
				ll.MdiParent = mainformi;
				ll.ShowCascaded();
				return;
			}
			return;
		}
		SessionManager.NaytaEiOikeuksiaMessageBox();
	}
	
	/// <summary>
	/// Uses the same user-rights rule as a new invoice, but the license flag checked is
	/// Module3Unrestricted.
	/// </summary>
	void ButtonTilioteTiedostostaClick(object sender, System.EventArgs e) {
		if (LicenseForm.Module3Unrestricted) {
			if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing)) {
				// TOIMINTO
				StatementFileForm ll = new StatementFileForm();
				ll.MdiParent = mainformi;
				ll.ShowCascaded();
				return;
			}
			return;
		}
		SessionManager.NaytaEiOikeuksiaMessageBox();
	}
	
	
	/// <summary>
	/// Needs only the invoicing license, with no user-rights check; LedgerForm is created with
	/// null.
	/// </summary>
	void ButtonReskontraClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowInvoicing) {
			// TOIMINTO
			LedgerForm ll = new LedgerForm(null);
			ll.MdiParent = mainformi;
			ll.ShowCascaded();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	void ButtonTiliotePankistaClick(object sender, System.EventArgs e) {
		if (LicenseForm.Module3Enabled) {
			if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing)) {
				// If either certificate serial is empty, the bank connection settings form opens
				// instead of the statement. Both serials must be non-empty before
				// AccountStatementForm is reached.
				if (AppSettings.BankClientCertSerial.Length == 0 || AppSettings.BankServerCertSerial.Length == 0) {
					// HETI PANKKIASETUKSET
					BankConnectionForm ll = new BankConnectionForm();
					ll.MdiParent = mainformi;
					ll.ShowCascaded();
					return;
				}
				// TAI TILIOTE
				AccountStatementForm ll2 = new AccountStatementForm();
				ll2.MdiParent = mainformi;
				ll2.ShowCascaded();
				return;
			}
			return;
		}
		SessionManager.NaytaEiOikeuksiaMessageBox();
	}
	
	/// <summary>
	/// Delegates to the parent form instead of creating a window here.
	/// </summary>
	void ButtonVarastotilanneClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowInventory) {
			mainformi.OpenStockStatus();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	void ButtonMyyTuotteitaClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowInventory) {
			// Selling needs Onko_SuperUser on top of the inventory license. Other licensed users
			// get neither the form nor a message.
			if (SessionManager.Onko_SuperUser) {
				mainformi.OpenStockSale();
			}
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	/// <summary>
	/// Needs only the inventory license; unlike selling, no super-user check is made.
	/// </summary>
	void ButtonVarastotapahtumatClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowInventory) {
			StockMovementsForm ll2 = new StockMovementsForm();
			ll2.MdiParent = mainformi;
			ll2.ShowCascaded();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	/// <summary>
	/// No license or user-rights check guards the statistics window.
	/// </summary>
	void ButtonTilastotClick(object sender, System.EventArgs e)
	{
		SalesStatisticsForm sl = new SalesStatisticsForm();
		sl.MdiParent = mainformi;
		sl.ShowCascaded();
	}
	
	/// <summary>
	/// Opened with ShowForm, not ShowCascaded, like the new visit form.
	/// </summary>
	void ButtonUusiAsiakasClick(object sender, System.EventArgs e)
	{
		if (LicenseForm.AllowCustomerRegister) {
		CustomerForm ll = new CustomerForm();
		ll.MdiParent = mainformi;
		ll.ShowForm();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	void ButtonHaeAsiakasClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowCustomerRegister) {
			// If creating a new list form throws, the instance already held in CurrentInstance is shown
			// and activated instead. Any exception takes this path.
			try {
			CustomerListForm ll = new CustomerListForm();
			ll.MdiParent = mainformi;
			ll.ShowCascaded();
			} catch (Exception) {
				CustomerListForm.CurrentInstance.ShowCascaded();
				CustomerListForm.CurrentInstance.Activate();
			}
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	void ButtonUusiKayntiClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowCustomerRegister) {
			VisitForm ll = new VisitForm();
			ll.MdiParent = mainformi;
			ll.ShowForm();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	void ButtonHaeKayntiClick(object sender, System.EventArgs e) {
		if (LicenseForm.AllowCustomerRegister) {
			// Same fallback as the customer search: on any exception the existing
			// SearchForm.Instance is brought forward.
			try {
			SearchForm ll = new SearchForm();
			ll.MdiParent = mainformi;
			ll.ShowCascaded();
			} catch (Exception) {
				SearchForm.Instance.ShowCascaded();
				SearchForm.Instance.Activate();
			}
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	/// <summary>
	/// Gated by HasSecondaryEdition rather than a module flag.
	/// </summary>
	void ButtonMuistioClick(object sender, System.EventArgs e)
	{
		if (LicenseForm.HasSecondaryEdition) {	
			NotesForm ll = new NotesForm();
			ll.MdiParent = mainformi;
			ll.ShowCascaded();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	
	/// <summary>
	/// Both cash-register buttons share the SalliKassa license flag and make no user-rights check;
	/// the payment form is built with zero arguments.
	/// </summary>
	void ButtonUusiMaksuClick(object sender, System.EventArgs e) {
		if (LicenseForm.SalliKassa) {
			asiakashallinta.Maksupaatelomake ll2 = new asiakashallinta.Maksupaatelomake(0, 0, 0.0);
			ll2.MdiParent = mainformi;
			ll2.ShowCascaded();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
	void ButtonKassatapahtumatClick(object sender, System.EventArgs e) {
		if (LicenseForm.SalliKassa) {
			asiakashallinta.Kassatapahtumatlomake ll2 = new asiakashallinta.Kassatapahtumatlomake();
			ll2.MdiParent = mainformi;
			ll2.ShowCascaded();
		} else {
			SessionManager.NaytaEiOikeuksiaMessageBox();
		}
	}
}
