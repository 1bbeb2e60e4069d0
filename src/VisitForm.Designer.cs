public partial class VisitForm : CascadingForm {
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Label label_asiakas;
	private System.Windows.Forms.TextBox text_asiakas;
	private System.Windows.Forms.Button nappula_asiakas;
	private System.Windows.Forms.Button nappula_asiakas_poista;
	private System.Windows.Forms.Label label_maksaja;
	private System.Windows.Forms.TextBox text_maksaja;
	private System.Windows.Forms.Button nappula_maksaja;
	private System.Windows.Forms.Button nappula_maksaja_poista;
	private System.Windows.Forms.Label label_paivamaara;
	private System.Windows.Forms.DateTimePicker dateTimePicker_paivamaara;
	private System.Windows.Forms.Label label_tyontekija;
	private System.Windows.Forms.ComboBox combo_tyontekija;
	private System.Windows.Forms.Label label_toimipiste;
	private System.Windows.Forms.ComboBox combo_toimipiste;
	private System.Windows.Forms.Label label_palvelu;
	private System.Windows.Forms.ComboBox combo_palvelu;
	private System.Windows.Forms.Label label_hinta;
	private System.Windows.Forms.TextBox text_hinta;
	private System.Windows.Forms.Label label_teksti1;
	private System.Windows.Forms.TextBox text_teksti1;
	private System.Windows.Forms.Label label_teksti2;
	private System.Windows.Forms.TextBox text_teksti2;
	private System.Windows.Forms.Label label_tuotteet;
	private System.Windows.Forms.ListBox list_tuotteet;
	private System.Windows.Forms.Button nappula_tuotteet;
	private System.Windows.Forms.Button nappula_tallenna;
	private System.Windows.Forms.Button nappula_uusi;
	private System.Windows.Forms.Button nappula_poista;
	private System.Windows.Forms.Button nappula_sulje;
	private System.Windows.Forms.StatusStrip statusStrip1;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
	private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.label_asiakas = new System.Windows.Forms.Label();
        this.text_asiakas = new System.Windows.Forms.TextBox();
        this.nappula_asiakas = new System.Windows.Forms.Button();
        this.nappula_asiakas_poista = new System.Windows.Forms.Button();
        this.label_maksaja = new System.Windows.Forms.Label();
        this.text_maksaja = new System.Windows.Forms.TextBox();
        this.nappula_maksaja = new System.Windows.Forms.Button();
        this.nappula_maksaja_poista = new System.Windows.Forms.Button();
        this.label_paivamaara = new System.Windows.Forms.Label();
        this.dateTimePicker_paivamaara = new System.Windows.Forms.DateTimePicker();
        this.label_tyontekija = new System.Windows.Forms.Label();
        this.combo_tyontekija = new System.Windows.Forms.ComboBox();
        this.label_toimipiste = new System.Windows.Forms.Label();
        this.combo_toimipiste = new System.Windows.Forms.ComboBox();
        this.label_palvelu = new System.Windows.Forms.Label();
        this.combo_palvelu = new System.Windows.Forms.ComboBox();
        this.label_hinta = new System.Windows.Forms.Label();
        this.text_hinta = new System.Windows.Forms.TextBox();
        this.label_teksti1 = new System.Windows.Forms.Label();
        this.text_teksti1 = new System.Windows.Forms.TextBox();
        this.label_teksti2 = new System.Windows.Forms.Label();
        this.text_teksti2 = new System.Windows.Forms.TextBox();
        this.label_tuotteet = new System.Windows.Forms.Label();
        this.list_tuotteet = new System.Windows.Forms.ListBox();
        this.nappula_tuotteet = new System.Windows.Forms.Button();
        this.nappula_tallenna = new System.Windows.Forms.Button();
        this.nappula_uusi = new System.Windows.Forms.Button();
        this.nappula_poista = new System.Windows.Forms.Button();
        this.nappula_sulje = new System.Windows.Forms.Button();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
        this.statusStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // label_asiakas
        // 
        this.label_asiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label_asiakas.Location = new System.Drawing.Point(12, 15);
        this.label_asiakas.Name = "label_asiakas";
        this.label_asiakas.Size = new System.Drawing.Size(100, 16);
        this.label_asiakas.TabIndex = 0;
        this.label_asiakas.Text = "_Asiakas";
        // 
        // text_asiakas
        // 
        this.text_asiakas.Location = new System.Drawing.Point(118, 12);
        this.text_asiakas.Name = "text_asiakas";
        this.text_asiakas.ReadOnly = true;
        this.text_asiakas.Size = new System.Drawing.Size(250, 20);
        this.text_asiakas.TabIndex = 1;
        // 
        // nappula_asiakas
        // 
        this.nappula_asiakas.Location = new System.Drawing.Point(374, 10);
        this.nappula_asiakas.Name = "nappula_asiakas";
        this.nappula_asiakas.Size = new System.Drawing.Size(75, 23);
        this.nappula_asiakas.TabIndex = 2;
        this.nappula_asiakas.Text = "_Valitse";
        this.nappula_asiakas.UseVisualStyleBackColor = true;
        this.nappula_asiakas.Click += new System.EventHandler(this.Nappula_asiakasClick);
        // 
        // nappula_asiakas_poista
        // 
        this.nappula_asiakas_poista.Location = new System.Drawing.Point(455, 10);
        this.nappula_asiakas_poista.Name = "nappula_asiakas_poista";
        this.nappula_asiakas_poista.Size = new System.Drawing.Size(75, 23);
        this.nappula_asiakas_poista.TabIndex = 3;
        this.nappula_asiakas_poista.Text = "_Poista";
        this.nappula_asiakas_poista.UseVisualStyleBackColor = true;
        this.nappula_asiakas_poista.Click += new System.EventHandler(this.Nappula_asiakas_poistaClick);
        // 
        // label_maksaja
        // 
        this.label_maksaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label_maksaja.Location = new System.Drawing.Point(12, 44);
        this.label_maksaja.Name = "label_maksaja";
        this.label_maksaja.Size = new System.Drawing.Size(100, 16);
        this.label_maksaja.TabIndex = 4;
        this.label_maksaja.Text = "_Maksaja";
        // 
        // text_maksaja
        // 
        this.text_maksaja.Location = new System.Drawing.Point(118, 41);
        this.text_maksaja.Name = "text_maksaja";
        this.text_maksaja.ReadOnly = true;
        this.text_maksaja.Size = new System.Drawing.Size(250, 20);
        this.text_maksaja.TabIndex = 5;
        // 
        // nappula_maksaja
        // 
        this.nappula_maksaja.Location = new System.Drawing.Point(374, 39);
        this.nappula_maksaja.Name = "nappula_maksaja";
        this.nappula_maksaja.Size = new System.Drawing.Size(75, 23);
        this.nappula_maksaja.TabIndex = 6;
        this.nappula_maksaja.Text = "_Valitse";
        this.nappula_maksaja.UseVisualStyleBackColor = true;
        this.nappula_maksaja.Click += new System.EventHandler(this.Nappula_maksajaClick);
        // 
        // nappula_maksaja_poista
        // 
        this.nappula_maksaja_poista.Location = new System.Drawing.Point(455, 39);
        this.nappula_maksaja_poista.Name = "nappula_maksaja_poista";
        this.nappula_maksaja_poista.Size = new System.Drawing.Size(75, 23);
        this.nappula_maksaja_poista.TabIndex = 7;
        this.nappula_maksaja_poista.Text = "_Poista";
        this.nappula_maksaja_poista.UseVisualStyleBackColor = true;
        this.nappula_maksaja_poista.Click += new System.EventHandler(this.Nappula_maksaja_poistaClick);
        // 
        // label_paivamaara
        // 
        this.label_paivamaara.Location = new System.Drawing.Point(12, 73);
        this.label_paivamaara.Name = "label_paivamaara";
        this.label_paivamaara.Size = new System.Drawing.Size(100, 16);
        this.label_paivamaara.TabIndex = 8;
        this.label_paivamaara.Text = "_Päivämäärä";
        // 
        // dateTimePicker_paivamaara
        // 
        this.dateTimePicker_paivamaara.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateTimePicker_paivamaara.Location = new System.Drawing.Point(118, 70);
        this.dateTimePicker_paivamaara.Name = "dateTimePicker_paivamaara";
        this.dateTimePicker_paivamaara.Size = new System.Drawing.Size(120, 20);
        this.dateTimePicker_paivamaara.TabIndex = 9;
        // 
        // label_tyontekija
        // 
        this.label_tyontekija.Location = new System.Drawing.Point(12, 101);
        this.label_tyontekija.Name = "label_tyontekija";
        this.label_tyontekija.Size = new System.Drawing.Size(100, 16);
        this.label_tyontekija.TabIndex = 10;
        this.label_tyontekija.Text = "_Työntekijä";
        // 
        // combo_tyontekija
        // 
        this.combo_tyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_tyontekija.Location = new System.Drawing.Point(118, 98);
        this.combo_tyontekija.Name = "combo_tyontekija";
        this.combo_tyontekija.Size = new System.Drawing.Size(250, 21);
        this.combo_tyontekija.TabIndex = 11;
        // 
        // label_toimipiste
        // 
        this.label_toimipiste.Location = new System.Drawing.Point(12, 129);
        this.label_toimipiste.Name = "label_toimipiste";
        this.label_toimipiste.Size = new System.Drawing.Size(100, 16);
        this.label_toimipiste.TabIndex = 12;
        this.label_toimipiste.Text = "_Toimipiste";
        // 
        // combo_toimipiste
        // 
        this.combo_toimipiste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_toimipiste.Location = new System.Drawing.Point(118, 126);
        this.combo_toimipiste.Name = "combo_toimipiste";
        this.combo_toimipiste.Size = new System.Drawing.Size(250, 21);
        this.combo_toimipiste.TabIndex = 13;
        // 
        // label_palvelu
        // 
        this.label_palvelu.Location = new System.Drawing.Point(12, 157);
        this.label_palvelu.Name = "label_palvelu";
        this.label_palvelu.Size = new System.Drawing.Size(100, 16);
        this.label_palvelu.TabIndex = 14;
        this.label_palvelu.Text = "_Palvelu";
        // 
        // combo_palvelu
        // 
        this.combo_palvelu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_palvelu.Location = new System.Drawing.Point(118, 154);
        this.combo_palvelu.Name = "combo_palvelu";
        this.combo_palvelu.Size = new System.Drawing.Size(250, 21);
        this.combo_palvelu.TabIndex = 15;
        this.combo_palvelu.SelectedIndexChanged += new System.EventHandler(this.Combo_palveluSelectedIndexChanged);
        // 
        // label_hinta
        // 
        this.label_hinta.Location = new System.Drawing.Point(12, 185);
        this.label_hinta.Name = "label_hinta";
        this.label_hinta.Size = new System.Drawing.Size(100, 16);
        this.label_hinta.TabIndex = 16;
        this.label_hinta.Text = "_Hinta";
        // 
        // text_hinta
        // 
        this.text_hinta.Location = new System.Drawing.Point(118, 182);
        this.text_hinta.Name = "text_hinta";
        this.text_hinta.Size = new System.Drawing.Size(120, 20);
        this.text_hinta.TabIndex = 17;
        this.text_hinta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // label_teksti1
        // 
        this.label_teksti1.Location = new System.Drawing.Point(12, 213);
        this.label_teksti1.Name = "label_teksti1";
        this.label_teksti1.Size = new System.Drawing.Size(100, 16);
        this.label_teksti1.TabIndex = 18;
        this.label_teksti1.Text = "_Lisätiedot 1";
        // 
        // text_teksti1
        // 
        this.text_teksti1.Location = new System.Drawing.Point(118, 210);
        this.text_teksti1.Multiline = true;
        this.text_teksti1.Name = "text_teksti1";
        this.text_teksti1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_teksti1.Size = new System.Drawing.Size(412, 50);
        this.text_teksti1.TabIndex = 19;
        // 
        // label_teksti2
        // 
        this.label_teksti2.Location = new System.Drawing.Point(12, 269);
        this.label_teksti2.Name = "label_teksti2";
        this.label_teksti2.Size = new System.Drawing.Size(100, 16);
        this.label_teksti2.TabIndex = 20;
        this.label_teksti2.Text = "_Lisätiedot 2";
        // 
        // text_teksti2
        // 
        this.text_teksti2.Location = new System.Drawing.Point(118, 266);
        this.text_teksti2.Multiline = true;
        this.text_teksti2.Name = "text_teksti2";
        this.text_teksti2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_teksti2.Size = new System.Drawing.Size(412, 50);
        this.text_teksti2.TabIndex = 21;
        // 
        // label_tuotteet
        // 
        this.label_tuotteet.Location = new System.Drawing.Point(12, 325);
        this.label_tuotteet.Name = "label_tuotteet";
        this.label_tuotteet.Size = new System.Drawing.Size(100, 16);
        this.label_tuotteet.TabIndex = 22;
        this.label_tuotteet.Text = "_Tuotteet";
        // 
        // list_tuotteet
        // 
        this.list_tuotteet.Location = new System.Drawing.Point(118, 322);
        this.list_tuotteet.Name = "list_tuotteet";
        this.list_tuotteet.Size = new System.Drawing.Size(331, 56);
        this.list_tuotteet.TabIndex = 23;
        // 
        // nappula_tuotteet
        // 
        this.nappula_tuotteet.Location = new System.Drawing.Point(455, 322);
        this.nappula_tuotteet.Name = "nappula_tuotteet";
        this.nappula_tuotteet.Size = new System.Drawing.Size(75, 23);
        this.nappula_tuotteet.TabIndex = 24;
        this.nappula_tuotteet.Text = "_Myy";
        this.nappula_tuotteet.UseVisualStyleBackColor = true;
        this.nappula_tuotteet.Click += new System.EventHandler(this.Nappula_tuotteetClick);
        // 
        // nappula_tallenna
        // 
        this.nappula_tallenna.BackColor = System.Drawing.Color.Lime;
        this.nappula_tallenna.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_tallenna.Location = new System.Drawing.Point(12, 392);
        this.nappula_tallenna.Name = "nappula_tallenna";
        this.nappula_tallenna.Size = new System.Drawing.Size(120, 31);
        this.nappula_tallenna.TabIndex = 25;
        this.nappula_tallenna.Text = "_Tallenna";
        this.nappula_tallenna.UseVisualStyleBackColor = false;
        this.nappula_tallenna.Click += new System.EventHandler(this.Nappula_tallennaClick);
        // 
        // nappula_uusi
        // 
        this.nappula_uusi.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.nappula_uusi.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_uusi.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_uusi.Location = new System.Drawing.Point(138, 392);
        this.nappula_uusi.Name = "nappula_uusi";
        this.nappula_uusi.Size = new System.Drawing.Size(120, 31);
        this.nappula_uusi.TabIndex = 26;
        this.nappula_uusi.Text = "_Uusi";
        this.nappula_uusi.UseVisualStyleBackColor = false;
        this.nappula_uusi.Click += new System.EventHandler(this.Nappula_uusiClick);
        // 
        // nappula_poista
        // 
        this.nappula_poista.BackColor = System.Drawing.Color.Red;
        this.nappula_poista.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_poista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_poista.Location = new System.Drawing.Point(264, 392);
        this.nappula_poista.Name = "nappula_poista";
        this.nappula_poista.Size = new System.Drawing.Size(120, 31);
        this.nappula_poista.TabIndex = 27;
        this.nappula_poista.Text = "_Poista";
        this.nappula_poista.UseVisualStyleBackColor = false;
        this.nappula_poista.Click += new System.EventHandler(this.Nappula_poistaClick);
        // 
        // nappula_sulje
        // 
        this.nappula_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.nappula_sulje.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_sulje.Location = new System.Drawing.Point(410, 392);
        this.nappula_sulje.Name = "nappula_sulje";
        this.nappula_sulje.Size = new System.Drawing.Size(120, 31);
        this.nappula_sulje.TabIndex = 28;
        this.nappula_sulje.Text = "_Sulje";
        this.nappula_sulje.UseVisualStyleBackColor = false;
        this.nappula_sulje.Click += new System.EventHandler(this.Nappula_suljeClick);
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripStatusLabel1,
        this.toolStripProgressBar1});
        this.statusStrip1.Location = new System.Drawing.Point(0, 434);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(544, 22);
        this.statusStrip1.TabIndex = 29;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // toolStripStatusLabel1
        // 
        this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
        // 
        // toolStripProgressBar1
        // 
        this.toolStripProgressBar1.Name = "toolStripProgressBar1";
        this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
        this.toolStripProgressBar1.Visible = false;
        // 
        // VisitForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(544, 456);
        this.Controls.Add(this.label_asiakas);
        this.Controls.Add(this.text_asiakas);
        this.Controls.Add(this.nappula_asiakas);
        this.Controls.Add(this.nappula_asiakas_poista);
        this.Controls.Add(this.label_maksaja);
        this.Controls.Add(this.text_maksaja);
        this.Controls.Add(this.nappula_maksaja);
        this.Controls.Add(this.nappula_maksaja_poista);
        this.Controls.Add(this.label_paivamaara);
        this.Controls.Add(this.dateTimePicker_paivamaara);
        this.Controls.Add(this.label_tyontekija);
        this.Controls.Add(this.combo_tyontekija);
        this.Controls.Add(this.label_toimipiste);
        this.Controls.Add(this.combo_toimipiste);
        this.Controls.Add(this.label_palvelu);
        this.Controls.Add(this.combo_palvelu);
        this.Controls.Add(this.label_hinta);
        this.Controls.Add(this.text_hinta);
        this.Controls.Add(this.label_teksti1);
        this.Controls.Add(this.text_teksti1);
        this.Controls.Add(this.label_teksti2);
        this.Controls.Add(this.text_teksti2);
        this.Controls.Add(this.label_tuotteet);
        this.Controls.Add(this.list_tuotteet);
        this.Controls.Add(this.nappula_tuotteet);
        this.Controls.Add(this.nappula_tallenna);
        this.Controls.Add(this.nappula_uusi);
        this.Controls.Add(this.nappula_poista);
        this.Controls.Add(this.nappula_sulje);
        this.Controls.Add(this.statusStrip1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "VisitForm";
        this.Text = "_Käynti";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.suljettu);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
