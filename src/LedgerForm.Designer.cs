using System;
using System.Collections.Generic;
using System.Windows.Forms;
using asiakashallinta;
using Utils.MessageBoxExLib;
using System.Drawing;

partial class LedgerForm
{
    /// <summary>
    /// Designer variable used to keep track of non-visual components.
    /// </summary>
    private System.ComponentModel.IContainer components;
    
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
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedgerForm));
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.Column_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_paiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_erapaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_lasku_nro = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_viite = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_tilinro = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_veroton = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_summa = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_maksettu = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_saaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_asiakas = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_maksaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_lahetystapa = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_lahetetty = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_huomautuksia = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_perinnassa = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_valinta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.group_haku = new System.Windows.Forms.GroupBox();
        this.comboPerinnassa = new System.Windows.Forms.ComboBox();
        this.comboMaksetut = new System.Windows.Forms.ComboBox();
        this.comboLahetetyt = new System.Windows.Forms.ComboBox();
        this.checkPerinnassa = new System.Windows.Forms.CheckBox();
        this.label_haku_ohje = new System.Windows.Forms.Label();
        this.contextHakuAsetukset = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.checkAikavali = new System.Windows.Forms.CheckBox();
        this.button_hae = new System.Windows.Forms.Button();
        this.check_maksetut = new System.Windows.Forms.CheckBox();
        this.check_lahetetyt = new System.Windows.Forms.CheckBox();
        this.label_vali = new System.Windows.Forms.Label();
        this.date_loppu = new System.Windows.Forms.DateTimePicker();
        this.date_alku = new System.Windows.Forms.DateTimePicker();
        this.text_haku = new System.Windows.Forms.TextBox();
        this.group_muokkaa = new System.Windows.Forms.GroupBox();
        this.pictureMailHuomautukset = new System.Windows.Forms.PictureBox();
        this.pictureCsv = new System.Windows.Forms.PictureBox();
        this.buttonKorot = new System.Windows.Forms.Button();
        this.buttonMail = new System.Windows.Forms.Button();
        this.buttonPdf = new System.Windows.Forms.Button();
        this.button_maksetuiksi = new System.Windows.Forms.Button();
        this.button_lahetetyiksi = new System.Windows.Forms.Button();
        this.button_tulosta = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_nayta = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.button_yhteenveto = new System.Windows.Forms.Button();
        this.button_valitse_kaikki = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        this.buttonPoistaValinnat = new System.Windows.Forms.Button();
        this.check_edistynyt = new System.Windows.Forms.CheckBox();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.group_haku.SuspendLayout();
        this.contextHakuAsetukset.SuspendLayout();
        this.group_muokkaa.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureMailHuomautukset)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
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
        this.Column_id,
        this.Column_paiva,
        this.Column_erapaiva,
        this.Column_lasku_nro,
        this.Column_viite,
        this.Column_tilinro,
        this.Column_veroton,
        this.Column_summa,
        this.Column_maksettu,
        this.Column_saaja,
        this.Column_asiakas,
        this.Column_maksaja,
        this.Column_lahetystapa,
        this.Column_lahetetty,
        this.Column_huomautuksia,
        this.Column_perinnassa,
        this.Column_valinta});
        this.helpProvider1.SetHelpKeyword(this.dataGridView1, "Reskontra.htm#Laskut");
        this.helpProvider1.SetHelpNavigator(this.dataGridView1, System.Windows.Forms.HelpNavigator.Topic);
        this.dataGridView1.Location = new System.Drawing.Point(12, 24);
        this.dataGridView1.MultiSelect = false;
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.helpProvider1.SetShowHelp(this.dataGridView1, true);
        this.dataGridView1.Size = new System.Drawing.Size(840, 310);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellDoubleClick);
        this.dataGridView1.CurrentCellDirtyStateChanged += new EventHandler(DataGridView1CurrentCellDirtyStateChanged);
        // 
        // Column_id
        // 
        this.Column_id.HeaderText = "Column1";
        this.Column_id.Name = "Column_id";
        this.Column_id.ReadOnly = true;
        this.Column_id.Visible = false;
        // 
        // Column_paiva
        // 
        dataGridViewCellStyle1.Format = "d";
        dataGridViewCellStyle1.NullValue = null;
        this.Column_paiva.DefaultCellStyle = dataGridViewCellStyle1;
        this.Column_paiva.FillWeight = 75F;
        this.Column_paiva.HeaderText = "paivamaara";
        this.Column_paiva.Name = "Column_paiva";
        this.Column_paiva.ReadOnly = true;
        // 
        // Column_erapaiva
        // 
        dataGridViewCellStyle2.Format = "d";
        dataGridViewCellStyle2.NullValue = null;
        this.Column_erapaiva.DefaultCellStyle = dataGridViewCellStyle2;
        this.Column_erapaiva.FillWeight = 75F;
        this.Column_erapaiva.HeaderText = "erapaiva";
        this.Column_erapaiva.Name = "Column_erapaiva";
        this.Column_erapaiva.ReadOnly = true;
        // 
        // Column_lasku_nro
        // 
        this.Column_lasku_nro.HeaderText = "lasku nro";
        this.Column_lasku_nro.Name = "Column_lasku_nro";
        this.Column_lasku_nro.ReadOnly = true;
        // 
        // Column_viite
        // 
        this.Column_viite.HeaderText = "viitenro";
        this.Column_viite.Name = "Column_viite";
        this.Column_viite.ReadOnly = true;
        // 
        // Column_tilinro
        // 
        this.Column_tilinro.HeaderText = "tilinro";
        this.Column_tilinro.Name = "Column_tilinro";
        this.Column_tilinro.ReadOnly = true;
        // 
        // Column_veroton
        // 
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle3.Format = "N2";
        dataGridViewCellStyle3.NullValue = null;
        this.Column_veroton.DefaultCellStyle = dataGridViewCellStyle3;
        this.Column_veroton.FillWeight = 75F;
        this.Column_veroton.HeaderText = "veroton";
        this.Column_veroton.Name = "Column_veroton";
        this.Column_veroton.ReadOnly = true;
        // 
        // Column_summa
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle4.Format = "N2";
        dataGridViewCellStyle4.NullValue = null;
        this.Column_summa.DefaultCellStyle = dataGridViewCellStyle4;
        this.Column_summa.FillWeight = 75F;
        this.Column_summa.HeaderText = "summa";
        this.Column_summa.Name = "Column_summa";
        this.Column_summa.ReadOnly = true;
        // 
        // Column_maksettu
        // 
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle5.Format = "N2";
        dataGridViewCellStyle5.NullValue = null;
        this.Column_maksettu.DefaultCellStyle = dataGridViewCellStyle5;
        this.Column_maksettu.FillWeight = 75F;
        this.Column_maksettu.HeaderText = "maksettu";
        this.Column_maksettu.Name = "Column_maksettu";
        this.Column_maksettu.ReadOnly = true;
        // 
        // Column_saaja
        // 
        this.Column_saaja.HeaderText = "saaja";
        this.Column_saaja.Name = "Column_saaja";
        this.Column_saaja.ReadOnly = true;
        // 
        // Column_asiakas
        // 
        this.Column_asiakas.HeaderText = "asiakas";
        this.Column_asiakas.Name = "Column_asiakas";
        this.Column_asiakas.ReadOnly = true;
        // 
        // Column_maksaja
        // 
        this.Column_maksaja.HeaderText = "maksaja";
        this.Column_maksaja.Name = "Column_maksaja";
        this.Column_maksaja.ReadOnly = true;
        // 
        // Column_lahetystapa
        // 
        this.Column_lahetystapa.HeaderText = "lahetystapa";
        this.Column_lahetystapa.Name = "Column_lahetystapa";
        this.Column_lahetystapa.ReadOnly = true;
        // 
        // Column_lahetetty
        // 
        this.Column_lahetetty.FillWeight = 75F;
        this.Column_lahetetty.HeaderText = "lahetetty";
        this.Column_lahetetty.Name = "Column_lahetetty";
        this.Column_lahetetty.ReadOnly = true;
        // 
        // Column_huomautuksia
        // 
        this.Column_huomautuksia.HeaderText = "huomautuksia";
        this.Column_huomautuksia.Name = "Column_huomautuksia";
        this.Column_huomautuksia.ReadOnly = true;
        // 
        // Column_perinnassa
        // 
        this.Column_perinnassa.FillWeight = 80F;
        this.Column_perinnassa.HeaderText = "perinnassa";
        this.Column_perinnassa.Name = "Column_perinnassa";
        this.Column_perinnassa.ReadOnly = true;
        // 
        // Column_valinta
        // 
        this.Column_valinta.FillWeight = 75F;
        this.Column_valinta.HeaderText = "valinta";
        this.Column_valinta.Name = "Column_valinta";
        // 
        // group_haku
        // 
        this.group_haku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.group_haku.BackColor = System.Drawing.Color.Lavender;
        this.group_haku.Controls.Add(this.comboPerinnassa);
        this.group_haku.Controls.Add(this.comboMaksetut);
        this.group_haku.Controls.Add(this.comboLahetetyt);
        this.group_haku.Controls.Add(this.checkPerinnassa);
        this.group_haku.Controls.Add(this.label_haku_ohje);
        this.group_haku.Controls.Add(this.checkAikavali);
        this.group_haku.Controls.Add(this.button_hae);
        this.group_haku.Controls.Add(this.check_maksetut);
        this.group_haku.Controls.Add(this.check_lahetetyt);
        this.group_haku.Controls.Add(this.label_vali);
        this.group_haku.Controls.Add(this.date_loppu);
        this.group_haku.Controls.Add(this.date_alku);
        this.group_haku.Controls.Add(this.text_haku);
        this.helpProvider1.SetHelpKeyword(this.group_haku, "Reskontra.htm#Haku");
        this.helpProvider1.SetHelpNavigator(this.group_haku, System.Windows.Forms.HelpNavigator.Topic);
        this.group_haku.Location = new System.Drawing.Point(12, 340);
        this.group_haku.Name = "group_haku";
        this.helpProvider1.SetShowHelp(this.group_haku, true);
        this.group_haku.Size = new System.Drawing.Size(479, 151);
        this.group_haku.TabIndex = 1;
        this.group_haku.TabStop = false;
        this.group_haku.Text = "haku";
        // 
        // comboPerinnassa
        // 
        this.comboPerinnassa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboPerinnassa.FormattingEnabled = true;
        this.comboPerinnassa.Location = new System.Drawing.Point(314, 81);
        this.comboPerinnassa.Name = "comboPerinnassa";
        this.comboPerinnassa.Size = new System.Drawing.Size(53, 21);
        this.comboPerinnassa.TabIndex = 13;
        // 
        // comboMaksetut
        // 
        this.comboMaksetut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboMaksetut.FormattingEnabled = true;
        this.comboMaksetut.Location = new System.Drawing.Point(314, 60);
        this.comboMaksetut.Name = "comboMaksetut";
        this.comboMaksetut.Size = new System.Drawing.Size(53, 21);
        this.comboMaksetut.TabIndex = 12;
        // 
        // comboLahetetyt
        // 
        this.comboLahetetyt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboLahetetyt.Enabled = false;
        this.comboLahetetyt.FormattingEnabled = true;
        this.comboLahetetyt.Location = new System.Drawing.Point(314, 39);
        this.comboLahetetyt.Name = "comboLahetetyt";
        this.comboLahetetyt.Size = new System.Drawing.Size(53, 21);
        this.comboLahetetyt.TabIndex = 11;
        // 
        // checkPerinnassa
        // 
        this.checkPerinnassa.Checked = true;
        this.checkPerinnassa.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkPerinnassa.Location = new System.Drawing.Point(138, 82);
        this.checkPerinnassa.Name = "checkPerinnassa";
        this.checkPerinnassa.Size = new System.Drawing.Size(152, 20);
        this.checkPerinnassa.TabIndex = 10;
        this.checkPerinnassa.Text = "nayta perinnassa olevat";
        this.checkPerinnassa.UseVisualStyleBackColor = true;
        this.checkPerinnassa.CheckedChanged += new System.EventHandler(this.CheckPerinnassaCheckedChanged);
        // 
        // label_haku_ohje
        // 
        this.label_haku_ohje.ContextMenuStrip = this.contextHakuAsetukset;
        this.label_haku_ohje.Location = new System.Drawing.Point(6, 57);
        this.label_haku_ohje.Name = "label_haku_ohje";
        this.label_haku_ohje.Size = new System.Drawing.Size(126, 79);
        this.label_haku_ohje.TabIndex = 9;
        this.label_haku_ohje.Text = "hakuohje";
        this.label_haku_ohje.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // contextHakuAsetukset
        // 
        this.contextHakuAsetukset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem1});
        this.contextHakuAsetukset.Name = "contextMenuStrip1";
        this.contextHakuAsetukset.Size = new System.Drawing.Size(156, 48);
        // 
        // toolStripMenuItem1
        // 
        this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
        this.toolStripMenuItem1.Text = "hae_osoitteesta";
        this.toolStripMenuItem1.Click += new System.EventHandler(this.ToolStripMenuItem1Click);
        // 
        // checkAikavali
        // 
        this.checkAikavali.Checked = true;
        this.checkAikavali.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkAikavali.Location = new System.Drawing.Point(6, 13);
        this.checkAikavali.Name = "checkAikavali";
        this.checkAikavali.Size = new System.Drawing.Size(126, 24);
        this.checkAikavali.TabIndex = 8;
        this.checkAikavali.Text = "hae aikavalilta";
        this.checkAikavali.UseVisualStyleBackColor = true;
        // 
        // button_hae
        // 
        this.button_hae.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.button_hae.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_hae.Location = new System.Drawing.Point(374, 110);
        this.button_hae.Name = "button_hae";
        this.button_hae.Size = new System.Drawing.Size(93, 31);
        this.button_hae.TabIndex = 6;
        this.button_hae.Text = "hae";
        this.button_hae.UseVisualStyleBackColor = false;
        this.button_hae.Click += new System.EventHandler(this.Button_haeClick);
        // 
        // check_maksetut
        // 
        this.check_maksetut.Checked = true;
        this.check_maksetut.CheckState = System.Windows.Forms.CheckState.Checked;
        this.check_maksetut.Location = new System.Drawing.Point(138, 61);
        this.check_maksetut.Name = "check_maksetut";
        this.check_maksetut.Size = new System.Drawing.Size(152, 20);
        this.check_maksetut.TabIndex = 7;
        this.check_maksetut.Text = "nayta maksetut";
        this.check_maksetut.UseVisualStyleBackColor = true;
        this.check_maksetut.CheckedChanged += new System.EventHandler(this.Check_maksetutCheckedChanged);
        // 
        // check_lahetetyt
        // 
        this.check_lahetetyt.Location = new System.Drawing.Point(138, 40);
        this.check_lahetetyt.Name = "check_lahetetyt";
        this.check_lahetetyt.Size = new System.Drawing.Size(152, 20);
        this.check_lahetetyt.TabIndex = 6;
        this.check_lahetetyt.Text = "nayta lahetetyt";
        this.check_lahetetyt.UseVisualStyleBackColor = true;
        this.check_lahetetyt.CheckedChanged += new System.EventHandler(this.Check_lahetetytCheckedChanged);
        // 
        // label_vali
        // 
        this.label_vali.Location = new System.Drawing.Point(296, 14);
        this.label_vali.Name = "label_vali";
        this.label_vali.Size = new System.Drawing.Size(12, 23);
        this.label_vali.TabIndex = 5;
        this.label_vali.Text = "-";
        this.label_vali.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // date_loppu
        // 
        this.date_loppu.Location = new System.Drawing.Point(314, 15);
        this.date_loppu.Name = "date_loppu";
        this.date_loppu.Size = new System.Drawing.Size(152, 20);
        this.date_loppu.TabIndex = 4;
        // 
        // date_alku
        // 
        this.date_alku.Location = new System.Drawing.Point(138, 15);
        this.date_alku.Name = "date_alku";
        this.date_alku.Size = new System.Drawing.Size(152, 20);
        this.date_alku.TabIndex = 3;
        // 
        // text_haku
        // 
        this.text_haku.ContextMenuStrip = this.contextHakuAsetukset;
        this.text_haku.Location = new System.Drawing.Point(139, 117);
        this.text_haku.Name = "text_haku";
        this.text_haku.Size = new System.Drawing.Size(229, 20);
        this.text_haku.TabIndex = 2;
        // 
        // group_muokkaa
        // 
        this.group_muokkaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.group_muokkaa.BackColor = System.Drawing.Color.Lavender;
        this.group_muokkaa.Controls.Add(this.pictureMailHuomautukset);
        this.group_muokkaa.Controls.Add(this.pictureCsv);
        this.group_muokkaa.Controls.Add(this.buttonKorot);
        this.group_muokkaa.Controls.Add(this.buttonMail);
        this.group_muokkaa.Controls.Add(this.buttonPdf);
        this.group_muokkaa.Controls.Add(this.button_maksetuiksi);
        this.group_muokkaa.Controls.Add(this.button_lahetetyiksi);
        this.group_muokkaa.Controls.Add(this.button_tulosta);
        this.group_muokkaa.Controls.Add(this.button_poista);
        this.group_muokkaa.Location = new System.Drawing.Point(501, 340);
        this.group_muokkaa.Name = "group_muokkaa";
        this.group_muokkaa.Size = new System.Drawing.Size(186, 151);
        this.group_muokkaa.TabIndex = 2;
        this.group_muokkaa.TabStop = false;
        this.group_muokkaa.Text = "muokkaa valittuja";
        // 
        // pictureMailHuomautukset
        // 
        this.pictureMailHuomautukset.Image = ((System.Drawing.Image)(resources.GetObject("pictureMailHuomautukset.Image")));
        this.pictureMailHuomautukset.Location = new System.Drawing.Point(74, 124);
        this.pictureMailHuomautukset.Name = "pictureMailHuomautukset";
        this.pictureMailHuomautukset.Size = new System.Drawing.Size(24, 24);
        this.pictureMailHuomautukset.TabIndex = 10;
        this.pictureMailHuomautukset.TabStop = false;
        this.pictureMailHuomautukset.Click += new EventHandler(PictureMailHuomautuksetClick);
        // 
        // pictureCsv
        // 
        this.pictureCsv.Image = ((System.Drawing.Image)(resources.GetObject("pictureCsv.Image")));
        this.pictureCsv.Location = new System.Drawing.Point(44, 124);
        this.pictureCsv.Name = "pictureCsv";
        this.pictureCsv.Size = new System.Drawing.Size(24, 24);
        this.pictureCsv.SizeMode = PictureBoxSizeMode.Zoom;
        this.pictureCsv.TabIndex = 9;
        this.pictureCsv.TabStop = false;
        this.pictureCsv.Click += new EventHandler(ButtonCsvClick);
        // 
        // buttonKorot
        // 
        this.buttonKorot.Image = ((System.Drawing.Image)(resources.GetObject("buttonKorot.Image")));
        this.buttonKorot.Location = new System.Drawing.Point(14, 124);
        this.buttonKorot.Name = "buttonKorot";
        this.buttonKorot.Size = new System.Drawing.Size(24, 24);
        this.buttonKorot.TabIndex = 7;
        this.buttonKorot.UseVisualStyleBackColor = true;
        this.buttonKorot.Click += new System.EventHandler(this.ButtonKorotClick);
        // 
        // buttonMail
        // 
        this.buttonMail.Location = new System.Drawing.Point(92, 72);
        this.buttonMail.Name = "buttonMail";
        this.buttonMail.Size = new System.Drawing.Size(78, 23);
        this.buttonMail.TabIndex = 5;
        this.buttonMail.Text = "mail";
        this.buttonMail.UseVisualStyleBackColor = true;
        this.buttonMail.Click += new System.EventHandler(this.ButtonMailClick);
        // 
        // buttonPdf
        // 
        this.buttonPdf.Location = new System.Drawing.Point(14, 71);
        this.buttonPdf.Name = "buttonPdf";
        this.buttonPdf.Size = new System.Drawing.Size(75, 23);
        this.buttonPdf.TabIndex = 4;
        this.buttonPdf.Text = "pdf";
        this.buttonPdf.UseVisualStyleBackColor = true;
        this.buttonPdf.Click += new System.EventHandler(this.ButtonPdfClick);
        // 
        // button_maksetuiksi
        // 
        this.button_maksetuiksi.Location = new System.Drawing.Point(14, 43);
        this.button_maksetuiksi.Name = "button_maksetuiksi";
        this.button_maksetuiksi.Size = new System.Drawing.Size(156, 23);
        this.button_maksetuiksi.TabIndex = 3;
        this.button_maksetuiksi.Text = "merkitse maksetuiksi";
        this.button_maksetuiksi.UseVisualStyleBackColor = true;
        this.button_maksetuiksi.Click += new System.EventHandler(this.Button_maksetuiksiClick);
        // 
        // button_lahetetyiksi
        // 
        this.button_lahetetyiksi.Location = new System.Drawing.Point(14, 15);
        this.button_lahetetyiksi.Name = "button_lahetetyiksi";
        this.button_lahetetyiksi.Size = new System.Drawing.Size(156, 23);
        this.button_lahetetyiksi.TabIndex = 2;
        this.button_lahetetyiksi.Text = "merkitse lahetetyiksi";
        this.button_lahetetyiksi.UseVisualStyleBackColor = true;
        this.button_lahetetyiksi.Click += new System.EventHandler(this.Button_lahetetyiksiClick);
        // 
        // button_tulosta
        // 
        this.button_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.button_tulosta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tulosta.Location = new System.Drawing.Point(14, 99);
        this.button_tulosta.Name = "button_tulosta";
        this.button_tulosta.Size = new System.Drawing.Size(75, 23);
        this.button_tulosta.TabIndex = 1;
        this.button_tulosta.Text = "tulosta";
        this.button_tulosta.UseVisualStyleBackColor = false;
        this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
        // 
        // button_poista
        // 
        this.button_poista.BackColor = System.Drawing.Color.Red;
        this.button_poista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_poista.Location = new System.Drawing.Point(92, 99);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(78, 23);
        this.button_poista.TabIndex = 0;
        this.button_poista.Text = "poista";
        this.button_poista.UseVisualStyleBackColor = false;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
        // 
        // button_nayta
        // 
        this.button_nayta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_nayta.BackColor = System.Drawing.Color.Lime;
        this.button_nayta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_nayta.Location = new System.Drawing.Point(693, 420);
        this.button_nayta.Name = "button_nayta";
        this.button_nayta.Size = new System.Drawing.Size(159, 34);
        this.button_nayta.TabIndex = 3;
        this.button_nayta.Text = "nayta";
        this.button_nayta.UseVisualStyleBackColor = false;
        this.button_nayta.Click += new System.EventHandler(this.Button_naytaClick);
        // 
        // button_sulje
        // 
        this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(693, 457);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(159, 34);
        this.button_sulje.TabIndex = 4;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
        // 
        // button_yhteenveto
        // 
        this.button_yhteenveto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_yhteenveto.Location = new System.Drawing.Point(693, 340);
        this.button_yhteenveto.Name = "button_yhteenveto";
        this.button_yhteenveto.Size = new System.Drawing.Size(88, 34);
        this.button_yhteenveto.TabIndex = 5;
        this.button_yhteenveto.Text = "yhteenveto";
        this.button_yhteenveto.UseVisualStyleBackColor = true;
        this.button_yhteenveto.Click += new System.EventHandler(this.Button_yhteenvetoClick);
        // 
        // button_valitse_kaikki
        // 
        this.button_valitse_kaikki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_valitse_kaikki.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_valitse_kaikki.Location = new System.Drawing.Point(787, 340);
        this.button_valitse_kaikki.Name = "button_valitse_kaikki";
        this.button_valitse_kaikki.Size = new System.Drawing.Size(65, 34);
        this.button_valitse_kaikki.TabIndex = 6;
        this.button_valitse_kaikki.Text = "valitse kaikki";
        this.button_valitse_kaikki.UseVisualStyleBackColor = true;
        this.button_valitse_kaikki.Click += new System.EventHandler(this.Button_valitse_kaikkiClick);
        // 
        // pictureBox1
        // 
        this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        this.pictureBox1.Location = new System.Drawing.Point(840, 2);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(20, 20);
        this.pictureBox1.TabIndex = 7;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);
        // 
        // helpProvider1
        // 
        this.helpProvider1.HelpNamespace = "Asiakashallinta.chm";
        // 
        // buttonPoistaValinnat
        // 
        this.buttonPoistaValinnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonPoistaValinnat.Location = new System.Drawing.Point(693, 380);
        this.buttonPoistaValinnat.Name = "buttonPoistaValinnat";
        this.buttonPoistaValinnat.Size = new System.Drawing.Size(159, 23);
        this.buttonPoistaValinnat.TabIndex = 8;
        this.buttonPoistaValinnat.Text = "poista valinnat";
        this.buttonPoistaValinnat.UseVisualStyleBackColor = true;
        this.buttonPoistaValinnat.Click += new System.EventHandler(this.ButtonPoistaValinnatClick);
        // 
        // check_edistynyt
        // 
        this.check_edistynyt.Location = new System.Drawing.Point(12, 3);
        this.check_edistynyt.Name = "check_edistynyt";
        this.check_edistynyt.Size = new System.Drawing.Size(330, 18);
        this.check_edistynyt.TabIndex = 9;
        this.check_edistynyt.Text = "edistynyt käyttö";
        this.check_edistynyt.UseVisualStyleBackColor = true;
        this.check_edistynyt.CheckedChanged += new System.EventHandler(this.Check_edistynytCheckedChanged);
        // 
        // Laskuhakulomake
        // 
        this.AcceptButton = this.button_hae;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(864, 505);
        this.Controls.Add(this.check_edistynyt);
        this.Controls.Add(this.buttonPoistaValinnat);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.button_valitse_kaikki);
        this.Controls.Add(this.button_yhteenveto);
        this.Controls.Add(this.button_sulje);
        this.Controls.Add(this.button_nayta);
        this.Controls.Add(this.group_muokkaa);
        this.Controls.Add(this.group_haku);
        this.Controls.Add(this.dataGridView1);
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(880, 300);
        this.Name = "Laskuhakulomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Laskuhakulomake";
        this.Shown += new System.EventHandler(this.LaskuhakulomakeShown);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.group_haku.ResumeLayout(false);
        this.group_haku.PerformLayout();
        this.contextHakuAsetukset.ResumeLayout(false);
        this.group_muokkaa.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureMailHuomautukset)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
    }
    private DataGridView dataGridView1;
    private DataGridViewTextBoxColumn Column_id;
    private DataGridViewTextBoxColumn Column_paiva;
    private DataGridViewTextBoxColumn Column_erapaiva;
    private DataGridViewTextBoxColumn Column_lasku_nro;
    private DataGridViewTextBoxColumn Column_viite;
    private GroupBox group_haku;
    private Button button_hae;
    private CheckBox check_maksetut;
    private CheckBox check_lahetetyt;
    private Label label_vali;
    private DateTimePicker date_loppu;
    private DateTimePicker date_alku;
    private TextBox text_haku;
    private int tulostettava;
    private GroupBox group_muokkaa;
    private Button button_poista;
    private Button button_tulosta;
    private Button button_lahetetyiksi;
    private Button button_maksetuiksi;
    private Button button_nayta;
    private Button button_sulje;
    private List<Lasku> laskut = new List<Lasku>();
    private List<Lasku> tulostettavat = new List<Lasku>();
    private List<Laskutapahtuma> laskutapahtumat = new List<Laskutapahtuma>();
    private List<Maksusuoritus> suoritukset = new List<Maksusuoritus>();
    private DataGridViewTextBoxColumn Column_tilinro;
    private List<asiakashallinta.Lasku> liitettavat;
    private Button button_valitse_kaikki;
    private Button button_yhteenveto;
    private Button buttonPdf;
    private bool yhtveto_huomioi;
    private DateTime yhtveto_alku;
    private DateTime yhtveto_loppu;
    private Button buttonMail;
    private ContextMenuStrip contextHakuAsetukset;
    private ToolStripMenuItem toolStripMenuItem1;
    private PictureBox pictureCsv;
    private HelpProvider helpProvider1;
    private Button buttonKorot;
    private PictureBox pictureBox1;
    private CheckBox checkAikavali;
    private DataGridViewTextBoxColumn Column_veroton;
    private DataGridViewTextBoxColumn Column_summa;
    private DataGridViewTextBoxColumn Column_maksettu;
    private DataGridViewTextBoxColumn Column_saaja;
    private DataGridViewTextBoxColumn Column_asiakas;
    private DataGridViewTextBoxColumn Column_maksaja;
    private DataGridViewTextBoxColumn Column_lahetystapa;
    private DataGridViewTextBoxColumn Column_lahetetty;
    private DataGridViewTextBoxColumn Column_huomautuksia;
    private Button buttonPoistaValinnat;
    private DataGridViewTextBoxColumn Column_perinnassa;
    private CheckBox checkPerinnassa;
    private Label label_haku_ohje;
    private DataGridViewCheckBoxColumn Column_valinta;
    private ComboBox comboLahetetyt;
    private ComboBox comboMaksetut;
    private ComboBox comboPerinnassa;
    private CheckBox check_edistynyt;
    private ToolTip toolTip1;
    private PictureBox pictureMailHuomautukset;

}
