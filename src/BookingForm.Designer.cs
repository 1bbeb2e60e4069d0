using System;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

public partial class BookingForm : CascadingForm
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
		this.group_asiakas = new System.Windows.Forms.GroupBox();
		this.label_etunimi = new System.Windows.Forms.Label();
		this.text_etunimi = new System.Windows.Forms.TextBox();
		this.label_sukunimi = new System.Windows.Forms.Label();
		this.text_sukunimi = new System.Windows.Forms.TextBox();
		this.label_puhelin = new System.Windows.Forms.Label();
		this.text_puhelin = new System.Windows.Forms.TextBox();
		this.label_sahkoposti = new System.Windows.Forms.Label();
		this.text_sahkoposti = new System.Windows.Forms.TextBox();
		this.nappula_hae_asiakas = new System.Windows.Forms.Button();
		this.nappula_uusi_asiakas = new System.Windows.Forms.Button();
		this.list_asiakkaat = new System.Windows.Forms.ListBox();
		this.label_maksaja_otsikko = new System.Windows.Forms.Label();
		this.label_maksaja = new System.Windows.Forms.Label();
		this.nappula_maksaja = new System.Windows.Forms.Button();
		this.nappula_poista_maksaja = new System.Windows.Forms.Button();
		this.group_varaus = new System.Windows.Forms.GroupBox();
		this.label_toimipiste = new System.Windows.Forms.Label();
		this.combo_toimipiste = new System.Windows.Forms.ComboBox();
		this.label_tyontekija = new System.Windows.Forms.Label();
		this.combo_tyontekija = new System.Windows.Forms.ComboBox();
		this.label_paiva = new System.Windows.Forms.Label();
		this.date_paiva = new System.Windows.Forms.DateTimePicker();
		this.label_aika = new System.Windows.Forms.Label();
		this.time_alkaa = new System.Windows.Forms.DateTimePicker();
		this.label_viiva = new System.Windows.Forms.Label();
		this.time_paattyy = new System.Windows.Forms.DateTimePicker();
		this.label_palvelu = new System.Windows.Forms.Label();
		this.combo_palvelu = new System.Windows.Forms.ComboBox();
		this.label_palvelun_lisatiedot = new System.Windows.Forms.Label();
		this.text_palvelun_lisatiedot = new System.Windows.Forms.TextBox();
		this.label_lisatiedot = new System.Windows.Forms.Label();
		this.text_lisatiedot = new System.Windows.Forms.TextBox();
		this.label_lisapalvelut = new System.Windows.Forms.Label();
		this.list_lisapalvelut = new System.Windows.Forms.CheckedListBox();
		this.check_laskutapahtuma = new System.Windows.Forms.CheckBox();
		this.group_toistuva = new System.Windows.Forms.GroupBox();
		this.check_toistuva = new System.Windows.Forms.CheckBox();
		this.numeric_vali = new System.Windows.Forms.NumericUpDown();
		this.combo_jakso = new System.Windows.Forms.ComboBox();
		this.label_kerrat = new System.Windows.Forms.Label();
		this.numeric_kerrat = new System.Windows.Forms.NumericUpDown();
		this.nappula_tallenna = new System.Windows.Forms.Button();
		this.nappula_poista = new System.Windows.Forms.Button();
		this.nappula_peruuta = new System.Windows.Forms.Button();
		this.statusStrip1 = new System.Windows.Forms.StatusStrip();
		this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
		this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
		this.group_asiakas.SuspendLayout();
		this.group_varaus.SuspendLayout();
		this.group_toistuva.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numeric_vali)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numeric_kerrat)).BeginInit();
		this.statusStrip1.SuspendLayout();
		this.SuspendLayout();
		// 
		// group_asiakas
		// 
		this.group_asiakas.Controls.Add(this.label_etunimi);
		this.group_asiakas.Controls.Add(this.text_etunimi);
		this.group_asiakas.Controls.Add(this.label_sukunimi);
		this.group_asiakas.Controls.Add(this.text_sukunimi);
		this.group_asiakas.Controls.Add(this.label_puhelin);
		this.group_asiakas.Controls.Add(this.text_puhelin);
		this.group_asiakas.Controls.Add(this.label_sahkoposti);
		this.group_asiakas.Controls.Add(this.text_sahkoposti);
		this.group_asiakas.Controls.Add(this.nappula_hae_asiakas);
		this.group_asiakas.Controls.Add(this.nappula_uusi_asiakas);
		this.group_asiakas.Controls.Add(this.list_asiakkaat);
		this.group_asiakas.Controls.Add(this.label_maksaja_otsikko);
		this.group_asiakas.Controls.Add(this.label_maksaja);
		this.group_asiakas.Controls.Add(this.nappula_maksaja);
		this.group_asiakas.Controls.Add(this.nappula_poista_maksaja);
		this.group_asiakas.Location = new System.Drawing.Point(12, 12);
		this.group_asiakas.Name = "group_asiakas";
		this.group_asiakas.Size = new System.Drawing.Size(536, 190);
		this.group_asiakas.TabIndex = 0;
		this.group_asiakas.TabStop = false;
		this.group_asiakas.Text = "_Asiakas";
		// 
		// label_etunimi
		// 
		this.label_etunimi.Location = new System.Drawing.Point(10, 24);
		this.label_etunimi.Name = "label_etunimi";
		this.label_etunimi.Size = new System.Drawing.Size(88, 20);
		this.label_etunimi.Text = "_Etunimi";
		// 
		// text_etunimi
		// 
		this.text_etunimi.Location = new System.Drawing.Point(100, 21);
		this.text_etunimi.Name = "text_etunimi";
		this.text_etunimi.Size = new System.Drawing.Size(150, 20);
		this.text_etunimi.TabIndex = 1;
		this.text_etunimi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Text_nimiKeyDown);
		// 
		// label_sukunimi
		// 
		this.label_sukunimi.Location = new System.Drawing.Point(10, 50);
		this.label_sukunimi.Name = "label_sukunimi";
		this.label_sukunimi.Size = new System.Drawing.Size(88, 20);
		this.label_sukunimi.Text = "_Sukunimi";
		// 
		// text_sukunimi
		// 
		this.text_sukunimi.Location = new System.Drawing.Point(100, 47);
		this.text_sukunimi.Name = "text_sukunimi";
		this.text_sukunimi.Size = new System.Drawing.Size(150, 20);
		this.text_sukunimi.TabIndex = 2;
		this.text_sukunimi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Text_nimiKeyDown);
		// 
		// label_puhelin
		// 
		this.label_puhelin.Location = new System.Drawing.Point(10, 76);
		this.label_puhelin.Name = "label_puhelin";
		this.label_puhelin.Size = new System.Drawing.Size(88, 20);
		this.label_puhelin.Text = "_Puhelin";
		// 
		// text_puhelin
		// 
		this.text_puhelin.Location = new System.Drawing.Point(100, 73);
		this.text_puhelin.Name = "text_puhelin";
		this.text_puhelin.Size = new System.Drawing.Size(150, 20);
		this.text_puhelin.TabIndex = 3;
		// 
		// label_sahkoposti
		// 
		this.label_sahkoposti.Location = new System.Drawing.Point(10, 102);
		this.label_sahkoposti.Name = "label_sahkoposti";
		this.label_sahkoposti.Size = new System.Drawing.Size(88, 20);
		this.label_sahkoposti.Text = "_Sahkoposti";
		// 
		// text_sahkoposti
		// 
		this.text_sahkoposti.Location = new System.Drawing.Point(100, 99);
		this.text_sahkoposti.Name = "text_sahkoposti";
		this.text_sahkoposti.Size = new System.Drawing.Size(150, 20);
		this.text_sahkoposti.TabIndex = 4;
		// 
		// nappula_hae_asiakas
		// 
		this.nappula_hae_asiakas.Location = new System.Drawing.Point(100, 125);
		this.nappula_hae_asiakas.Name = "nappula_hae_asiakas";
		this.nappula_hae_asiakas.Size = new System.Drawing.Size(72, 23);
		this.nappula_hae_asiakas.TabIndex = 5;
		this.nappula_hae_asiakas.Text = "_Hae";
		this.nappula_hae_asiakas.Click += new System.EventHandler(this.Nappula_hae_asiakasClick);
		// 
		// nappula_uusi_asiakas
		// 
		this.nappula_uusi_asiakas.Location = new System.Drawing.Point(178, 125);
		this.nappula_uusi_asiakas.Name = "nappula_uusi_asiakas";
		this.nappula_uusi_asiakas.Size = new System.Drawing.Size(72, 23);
		this.nappula_uusi_asiakas.TabIndex = 6;
		this.nappula_uusi_asiakas.Text = "_Uusi";
		this.nappula_uusi_asiakas.Click += new System.EventHandler(this.Nappula_uusi_asiakasClick);
		// 
		// list_asiakkaat
		// 
		this.list_asiakkaat.Location = new System.Drawing.Point(265, 21);
		this.list_asiakkaat.Name = "list_asiakkaat";
		this.list_asiakkaat.Size = new System.Drawing.Size(260, 121);
		this.list_asiakkaat.TabIndex = 7;
		this.list_asiakkaat.SelectedIndexChanged += new System.EventHandler(this.List_asiakkaatSelectedIndexChanged);
		// 
		// label_maksaja_otsikko
		// 
		this.label_maksaja_otsikko.Location = new System.Drawing.Point(10, 160);
		this.label_maksaja_otsikko.Name = "label_maksaja_otsikko";
		this.label_maksaja_otsikko.Size = new System.Drawing.Size(88, 20);
		this.label_maksaja_otsikko.Text = "_Maksaja";
		// 
		// label_maksaja
		// 
		this.label_maksaja.Location = new System.Drawing.Point(100, 160);
		this.label_maksaja.Name = "label_maksaja";
		this.label_maksaja.Size = new System.Drawing.Size(250, 20);
		// 
		// nappula_maksaja
		// 
		this.nappula_maksaja.Location = new System.Drawing.Point(360, 155);
		this.nappula_maksaja.Name = "nappula_maksaja";
		this.nappula_maksaja.Size = new System.Drawing.Size(80, 23);
		this.nappula_maksaja.TabIndex = 8;
		this.nappula_maksaja.Text = "_Valitse";
		this.nappula_maksaja.Click += new System.EventHandler(this.Nappula_maksajaClick);
		// 
		// nappula_poista_maksaja
		// 
		this.nappula_poista_maksaja.Location = new System.Drawing.Point(445, 155);
		this.nappula_poista_maksaja.Name = "nappula_poista_maksaja";
		this.nappula_poista_maksaja.Size = new System.Drawing.Size(80, 23);
		this.nappula_poista_maksaja.TabIndex = 9;
		this.nappula_poista_maksaja.Text = "_Poista";
		this.nappula_poista_maksaja.Click += new System.EventHandler(this.Nappula_poista_maksajaClick);
		// 
		// group_varaus
		// 
		this.group_varaus.Controls.Add(this.label_toimipiste);
		this.group_varaus.Controls.Add(this.combo_toimipiste);
		this.group_varaus.Controls.Add(this.label_tyontekija);
		this.group_varaus.Controls.Add(this.combo_tyontekija);
		this.group_varaus.Controls.Add(this.label_paiva);
		this.group_varaus.Controls.Add(this.date_paiva);
		this.group_varaus.Controls.Add(this.label_aika);
		this.group_varaus.Controls.Add(this.time_alkaa);
		this.group_varaus.Controls.Add(this.label_viiva);
		this.group_varaus.Controls.Add(this.time_paattyy);
		this.group_varaus.Controls.Add(this.label_palvelu);
		this.group_varaus.Controls.Add(this.combo_palvelu);
		this.group_varaus.Controls.Add(this.label_palvelun_lisatiedot);
		this.group_varaus.Controls.Add(this.text_palvelun_lisatiedot);
		this.group_varaus.Controls.Add(this.label_lisatiedot);
		this.group_varaus.Controls.Add(this.text_lisatiedot);
		this.group_varaus.Controls.Add(this.label_lisapalvelut);
		this.group_varaus.Controls.Add(this.list_lisapalvelut);
		this.group_varaus.Controls.Add(this.check_laskutapahtuma);
		this.group_varaus.Location = new System.Drawing.Point(12, 208);
		this.group_varaus.Name = "group_varaus";
		this.group_varaus.Size = new System.Drawing.Size(536, 214);
		this.group_varaus.TabIndex = 10;
		this.group_varaus.TabStop = false;
		this.group_varaus.Text = "_Varaus";
		// 
		// label_toimipiste
		// 
		this.label_toimipiste.Location = new System.Drawing.Point(10, 24);
		this.label_toimipiste.Name = "label_toimipiste";
		this.label_toimipiste.Size = new System.Drawing.Size(88, 20);
		this.label_toimipiste.Text = "_Toimipiste";
		// 
		// combo_toimipiste
		// 
		this.combo_toimipiste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_toimipiste.Location = new System.Drawing.Point(100, 21);
		this.combo_toimipiste.Name = "combo_toimipiste";
		this.combo_toimipiste.Size = new System.Drawing.Size(170, 21);
		this.combo_toimipiste.TabIndex = 11;
		// 
		// label_tyontekija
		// 
		this.label_tyontekija.Location = new System.Drawing.Point(10, 51);
		this.label_tyontekija.Name = "label_tyontekija";
		this.label_tyontekija.Size = new System.Drawing.Size(88, 20);
		this.label_tyontekija.Text = "_Tyontekija";
		// 
		// combo_tyontekija
		// 
		this.combo_tyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_tyontekija.Location = new System.Drawing.Point(100, 48);
		this.combo_tyontekija.Name = "combo_tyontekija";
		this.combo_tyontekija.Size = new System.Drawing.Size(170, 21);
		this.combo_tyontekija.TabIndex = 12;
		// 
		// label_paiva
		// 
		this.label_paiva.Location = new System.Drawing.Point(10, 78);
		this.label_paiva.Name = "label_paiva";
		this.label_paiva.Size = new System.Drawing.Size(88, 20);
		this.label_paiva.Text = "_Paiva";
		// 
		// date_paiva
		// 
		this.date_paiva.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		this.date_paiva.Location = new System.Drawing.Point(100, 75);
		this.date_paiva.Name = "date_paiva";
		this.date_paiva.Size = new System.Drawing.Size(170, 20);
		this.date_paiva.TabIndex = 13;
		// 
		// label_aika
		// 
		this.label_aika.Location = new System.Drawing.Point(10, 105);
		this.label_aika.Name = "label_aika";
		this.label_aika.Size = new System.Drawing.Size(88, 20);
		this.label_aika.Text = "_Aika";
		// 
		// time_alkaa
		// 
		this.time_alkaa.CustomFormat = "HH:mm";
		this.time_alkaa.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		this.time_alkaa.Location = new System.Drawing.Point(100, 102);
		this.time_alkaa.Name = "time_alkaa";
		this.time_alkaa.ShowUpDown = true;
		this.time_alkaa.Size = new System.Drawing.Size(75, 20);
		this.time_alkaa.TabIndex = 14;
		// 
		// label_viiva
		// 
		this.label_viiva.Location = new System.Drawing.Point(180, 105);
		this.label_viiva.Name = "label_viiva";
		this.label_viiva.Size = new System.Drawing.Size(12, 20);
		this.label_viiva.Text = "-";
		// 
		// time_paattyy
		// 
		this.time_paattyy.CustomFormat = "HH:mm";
		this.time_paattyy.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		this.time_paattyy.Location = new System.Drawing.Point(195, 102);
		this.time_paattyy.Name = "time_paattyy";
		this.time_paattyy.ShowUpDown = true;
		this.time_paattyy.Size = new System.Drawing.Size(75, 20);
		this.time_paattyy.TabIndex = 15;
		// 
		// label_palvelu
		// 
		this.label_palvelu.Location = new System.Drawing.Point(10, 132);
		this.label_palvelu.Name = "label_palvelu";
		this.label_palvelu.Size = new System.Drawing.Size(88, 20);
		this.label_palvelu.Text = "_Palvelu";
		// 
		// combo_palvelu
		// 
		this.combo_palvelu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_palvelu.Location = new System.Drawing.Point(100, 129);
		this.combo_palvelu.Name = "combo_palvelu";
		this.combo_palvelu.Size = new System.Drawing.Size(170, 21);
		this.combo_palvelu.TabIndex = 16;
		// 
		// label_palvelun_lisatiedot
		// 
		this.label_palvelun_lisatiedot.Location = new System.Drawing.Point(10, 159);
		this.label_palvelun_lisatiedot.Name = "label_palvelun_lisatiedot";
		this.label_palvelun_lisatiedot.Size = new System.Drawing.Size(88, 20);
		this.label_palvelun_lisatiedot.Text = "_Palvelun lisatiedot";
		// 
		// text_palvelun_lisatiedot
		// 
		this.text_palvelun_lisatiedot.Location = new System.Drawing.Point(100, 156);
		this.text_palvelun_lisatiedot.Name = "text_palvelun_lisatiedot";
		this.text_palvelun_lisatiedot.Size = new System.Drawing.Size(170, 20);
		this.text_palvelun_lisatiedot.TabIndex = 17;
		// 
		// label_lisatiedot
		// 
		this.label_lisatiedot.Location = new System.Drawing.Point(10, 186);
		this.label_lisatiedot.Name = "label_lisatiedot";
		this.label_lisatiedot.Size = new System.Drawing.Size(88, 20);
		this.label_lisatiedot.Text = "_Lisatiedot";
		// 
		// text_lisatiedot
		// 
		this.text_lisatiedot.Location = new System.Drawing.Point(100, 183);
		this.text_lisatiedot.Name = "text_lisatiedot";
		this.text_lisatiedot.Size = new System.Drawing.Size(170, 20);
		this.text_lisatiedot.TabIndex = 18;
		// 
		// label_lisapalvelut
		// 
		this.label_lisapalvelut.Location = new System.Drawing.Point(285, 21);
		this.label_lisapalvelut.Name = "label_lisapalvelut";
		this.label_lisapalvelut.Size = new System.Drawing.Size(240, 18);
		this.label_lisapalvelut.Text = "_Lisapalvelut";
		// 
		// list_lisapalvelut
		// 
		this.list_lisapalvelut.CheckOnClick = true;
		this.list_lisapalvelut.Location = new System.Drawing.Point(285, 40);
		this.list_lisapalvelut.Name = "list_lisapalvelut";
		this.list_lisapalvelut.Size = new System.Drawing.Size(240, 139);
		this.list_lisapalvelut.TabIndex = 19;
		// 
		// check_laskutapahtuma
		// 
		this.check_laskutapahtuma.Location = new System.Drawing.Point(285, 183);
		this.check_laskutapahtuma.Name = "check_laskutapahtuma";
		this.check_laskutapahtuma.Size = new System.Drawing.Size(240, 20);
		this.check_laskutapahtuma.TabIndex = 20;
		this.check_laskutapahtuma.Text = "_Luo laskutapahtumat";
		// 
		// group_toistuva
		// 
		this.group_toistuva.Controls.Add(this.check_toistuva);
		this.group_toistuva.Controls.Add(this.numeric_vali);
		this.group_toistuva.Controls.Add(this.combo_jakso);
		this.group_toistuva.Controls.Add(this.label_kerrat);
		this.group_toistuva.Controls.Add(this.numeric_kerrat);
		this.group_toistuva.Location = new System.Drawing.Point(12, 428);
		this.group_toistuva.Name = "group_toistuva";
		this.group_toistuva.Size = new System.Drawing.Size(536, 54);
		this.group_toistuva.TabIndex = 21;
		this.group_toistuva.TabStop = false;
		this.group_toistuva.Text = "_Toistuva varaus";
		// 
		// check_toistuva
		// 
		this.check_toistuva.Location = new System.Drawing.Point(10, 21);
		this.check_toistuva.Name = "check_toistuva";
		this.check_toistuva.Size = new System.Drawing.Size(135, 20);
		this.check_toistuva.TabIndex = 22;
		this.check_toistuva.Text = "_Toista joka";
		// 
		// numeric_vali
		// 
		this.numeric_vali.Location = new System.Drawing.Point(150, 21);
		this.numeric_vali.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
		this.numeric_vali.Maximum = new decimal(new int[] { 52, 0, 0, 0 });
		this.numeric_vali.Name = "numeric_vali";
		this.numeric_vali.Size = new System.Drawing.Size(45, 20);
		this.numeric_vali.TabIndex = 23;
		this.numeric_vali.Value = new decimal(new int[] { 1, 0, 0, 0 });
		// 
		// combo_jakso
		// 
		this.combo_jakso.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_jakso.Location = new System.Drawing.Point(200, 20);
		this.combo_jakso.Name = "combo_jakso";
		this.combo_jakso.Size = new System.Drawing.Size(100, 21);
		this.combo_jakso.TabIndex = 24;
		// 
		// label_kerrat
		// 
		this.label_kerrat.Location = new System.Drawing.Point(315, 23);
		this.label_kerrat.Name = "label_kerrat";
		this.label_kerrat.Size = new System.Drawing.Size(100, 20);
		this.label_kerrat.Text = "_Kertoja";
		// 
		// numeric_kerrat
		// 
		this.numeric_kerrat.Location = new System.Drawing.Point(420, 21);
		this.numeric_kerrat.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
		this.numeric_kerrat.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
		this.numeric_kerrat.Name = "numeric_kerrat";
		this.numeric_kerrat.Size = new System.Drawing.Size(45, 20);
		this.numeric_kerrat.TabIndex = 25;
		this.numeric_kerrat.Value = new decimal(new int[] { 2, 0, 0, 0 });
		// 
		// nappula_tallenna
		// 
		this.nappula_tallenna.Location = new System.Drawing.Point(12, 490);
		this.nappula_tallenna.Name = "nappula_tallenna";
		this.nappula_tallenna.Size = new System.Drawing.Size(100, 25);
		this.nappula_tallenna.TabIndex = 26;
		this.nappula_tallenna.Text = "_Tallenna";
		this.nappula_tallenna.Click += new System.EventHandler(this.Nappula_tallennaClick);
		// 
		// nappula_poista
		// 
		this.nappula_poista.Location = new System.Drawing.Point(118, 490);
		this.nappula_poista.Name = "nappula_poista";
		this.nappula_poista.Size = new System.Drawing.Size(100, 25);
		this.nappula_poista.TabIndex = 27;
		this.nappula_poista.Text = "_Poista";
		this.nappula_poista.Visible = false;
		this.nappula_poista.Click += new System.EventHandler(this.Nappula_poistaClick);
		// 
		// nappula_peruuta
		// 
		this.nappula_peruuta.Location = new System.Drawing.Point(448, 490);
		this.nappula_peruuta.Name = "nappula_peruuta";
		this.nappula_peruuta.Size = new System.Drawing.Size(100, 25);
		this.nappula_peruuta.TabIndex = 28;
		this.nappula_peruuta.Text = "_Peruuta";
		this.nappula_peruuta.Click += new System.EventHandler(this.Nappula_peruutaClick);
		// 
		// statusStrip1
		// 
		this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.toolStripProgressBar1});
		this.statusStrip1.Location = new System.Drawing.Point(0, 523);
		this.statusStrip1.Name = "statusStrip1";
		this.statusStrip1.Size = new System.Drawing.Size(560, 22);
		// 
		// toolStripStatusLabel1
		// 
		this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
		this.toolStripStatusLabel1.Size = new System.Drawing.Size(300, 17);
		// 
		// toolStripProgressBar1
		// 
		this.toolStripProgressBar1.Name = "toolStripProgressBar1";
		this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
		this.toolStripProgressBar1.Visible = false;
		// 
		// BookingForm
		// 
		this.ClientSize = new System.Drawing.Size(560, 545);
		this.Controls.Add(this.group_asiakas);
		this.Controls.Add(this.group_varaus);
		this.Controls.Add(this.group_toistuva);
		this.Controls.Add(this.nappula_tallenna);
		this.Controls.Add(this.nappula_poista);
		this.Controls.Add(this.nappula_peruuta);
		this.Controls.Add(this.statusStrip1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.Name = "BookingForm";
		this.Text = "Varaus";
		this.group_asiakas.ResumeLayout(false);
		this.group_asiakas.PerformLayout();
		this.group_varaus.ResumeLayout(false);
		this.group_varaus.PerformLayout();
		this.group_toistuva.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.numeric_vali)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numeric_kerrat)).EndInit();
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private System.Windows.Forms.GroupBox group_asiakas;
	private System.Windows.Forms.Label label_etunimi;
	private System.Windows.Forms.TextBox text_etunimi;
	private System.Windows.Forms.Label label_sukunimi;
	private System.Windows.Forms.TextBox text_sukunimi;
	private System.Windows.Forms.Label label_puhelin;
	private System.Windows.Forms.TextBox text_puhelin;
	private System.Windows.Forms.Label label_sahkoposti;
	private System.Windows.Forms.TextBox text_sahkoposti;
	private System.Windows.Forms.Button nappula_hae_asiakas;
	private System.Windows.Forms.Button nappula_uusi_asiakas;
	private System.Windows.Forms.ListBox list_asiakkaat;
	private System.Windows.Forms.Label label_maksaja_otsikko;
	private System.Windows.Forms.Label label_maksaja;
	private System.Windows.Forms.Button nappula_maksaja;
	private System.Windows.Forms.Button nappula_poista_maksaja;
	private System.Windows.Forms.GroupBox group_varaus;
	private System.Windows.Forms.Label label_toimipiste;
	private System.Windows.Forms.ComboBox combo_toimipiste;
	private System.Windows.Forms.Label label_tyontekija;
	private System.Windows.Forms.ComboBox combo_tyontekija;
	private System.Windows.Forms.Label label_paiva;
	private System.Windows.Forms.DateTimePicker date_paiva;
	private System.Windows.Forms.Label label_aika;
	private System.Windows.Forms.DateTimePicker time_alkaa;
	private System.Windows.Forms.Label label_viiva;
	private System.Windows.Forms.DateTimePicker time_paattyy;
	private System.Windows.Forms.Label label_palvelu;
	private System.Windows.Forms.ComboBox combo_palvelu;
	private System.Windows.Forms.Label label_palvelun_lisatiedot;
	private System.Windows.Forms.TextBox text_palvelun_lisatiedot;
	private System.Windows.Forms.Label label_lisatiedot;
	private System.Windows.Forms.TextBox text_lisatiedot;
	private System.Windows.Forms.Label label_lisapalvelut;
	private System.Windows.Forms.CheckedListBox list_lisapalvelut;
	private System.Windows.Forms.CheckBox check_laskutapahtuma;
	private System.Windows.Forms.GroupBox group_toistuva;
	private System.Windows.Forms.CheckBox check_toistuva;
	private System.Windows.Forms.NumericUpDown numeric_vali;
	private System.Windows.Forms.ComboBox combo_jakso;
	private System.Windows.Forms.Label label_kerrat;
	private System.Windows.Forms.NumericUpDown numeric_kerrat;
	private System.Windows.Forms.Button nappula_tallenna;
	private System.Windows.Forms.Button nappula_poista;
	private System.Windows.Forms.Button nappula_peruuta;
	private System.Windows.Forms.StatusStrip statusStrip1;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
	private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
}
