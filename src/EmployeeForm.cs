/*
 * A Windows Forms window for viewing, adding, editing, soft-deleting and restoring employees
 * grouped by office. When the form is first shown, it registers itself and creates an
 * EmployeeFormPresenter, and the public alusta* methods fill the office combo, the group list and
 * the employee list. Choosing an office filters the employee list, and choosing an employee copies
 * its fields into the editors and asks the presenter for its absences. The save, add and delete
 * buttons write the editor values into Tyontekija objects and pass them to the presenter, and
 * OnkoMuuttunut records that something changed so closing can refresh other views. The last office
 * combo entry is an added "other employees" item, and several handlers detect it by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using asiakashallinta;
using System.Linq;

using log4net;

public class EmployeeForm : CascadingForm {
    /// <summary>
    /// One logger shared by all instances; used only when refreshing other views on close fails.
    /// </summary>
    static ILog log = LogManager.GetLogger(typeof(EmployeeForm));
    private IContainer components;
    /// <summary>
    /// Created in lomakeNaytetty and cleared in TyontekijalomakeFormClosing, so it is null before
    /// the form is first shown and after it starts closing.
    /// </summary>
    private EmployeeFormPresenter kontrolleri;
    /// <summary>
    /// The full employee list last given to alustaTyontekijalista; office changes and the
    /// deleted-toggle rebuild the visible list from it.
    /// </summary>
    public List<Tyontekija> tekijat;
    /// <summary>
    /// The caller's group list, with a "no group" entry inserted at index 0 by alustaTyoryhmat;
    /// valittuTekijaVaihtunut rebuilds combo_ryhma from it.
    /// </summary>
    public List<Tyoryhma> ryhmat;
    public List<Toimipiste> toimipisteet;
    /// <summary>
    /// The most recent absence list from alustaPoissaOlot, passed on to AbsenceForm.
    /// </summary>
    public List<Poissaolo> poissaololista;
    /// <summary>
    /// Set by save, add and delete before the presenter call, and never reset, so closing refreshes
    /// the other views even if that call failed.
    /// </summary>
    bool OnkoMuuttunut = false;

    #region  Windows Form Designer generated code

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

        /// <summary>
        /// Controls created in InitializeComponent; their designer texts are placeholders that
        /// paivitaTekstit overwrites with translations.
        /// </summary>
        private System.Windows.Forms.CheckBox check_ei_ahssa;
        private System.Windows.Forms.TextBox text_kayttajatunnus;
        private System.Windows.Forms.TextBox text_salasana_1;
        private System.Windows.Forms.TextBox text_salasana_2;
        private System.Windows.Forms.Label label_ktunnus;
        private System.Windows.Forms.Label label_salasana_1;
        private System.Windows.Forms.Label label_salasana_2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label_poistettu;
        private System.Windows.Forms.CheckBox check_poistetut;
        private System.Windows.Forms.CheckBox check_naytetaan_netissa;
        private System.Windows.Forms.ComboBox combo_ryhma;
        private System.Windows.Forms.Label label_ryhma;
        private System.Windows.Forms.Button nappula_sulje;
        private System.Windows.Forms.ToolStripStatusLabel statusTeksti;
    private System.Windows.Forms.ToolStripProgressBar statusPalkki;
    private System.Windows.Forms.ComboBox boxi_toimipisteet;
        private System.Windows.Forms.TextBox boxi_poissaolopaivat;
        private System.Windows.Forms.Button nappula_poista;
        private System.Windows.Forms.Button nappula_poissaolot;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button nappula_lisaaUusi;
        private System.Windows.Forms.Button nappula_tallenna;
        private System.Windows.Forms.Label label_paivamaara;
        private System.Windows.Forms.ListBox lista_tyontekijat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox boxi_etunimi;
        private System.Windows.Forms.Label label_etunimi;
        private System.Windows.Forms.TextBox boxi_sukunimi;
        private System.Windows.Forms.Label label_sukunimi;
        private System.Windows.Forms.Label label_tyontekija_id;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label_otsikko;
        private System.Windows.Forms.StatusStrip statusStrip1;



    /// <summary>
    /// Builds the control tree and wires every event handler used below, so a handler renamed here
    /// must be renamed in both places. The employee ListBox is Sorted, so items are ordered by
    /// their display text rather than by insertion.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusTeksti = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusPalkki = new System.Windows.Forms.ToolStripProgressBar();
            this.boxi_toimipisteet = new System.Windows.Forms.ComboBox();
            this.label_otsikko = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.check_ei_ahssa = new System.Windows.Forms.CheckBox();
            this.boxi_etunimi = new System.Windows.Forms.TextBox();
            this.label_etunimi = new System.Windows.Forms.Label();
            this.boxi_sukunimi = new System.Windows.Forms.TextBox();
            this.check_naytetaan_netissa = new System.Windows.Forms.CheckBox();
            this.label_sukunimi = new System.Windows.Forms.Label();
            this.label_ryhma = new System.Windows.Forms.Label();
            this.combo_ryhma = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label_salasana_2 = new System.Windows.Forms.Label();
            this.label_salasana_1 = new System.Windows.Forms.Label();
            this.label_ktunnus = new System.Windows.Forms.Label();
            this.text_salasana_2 = new System.Windows.Forms.TextBox();
            this.text_salasana_1 = new System.Windows.Forms.TextBox();
            this.text_kayttajatunnus = new System.Windows.Forms.TextBox();
            this.check_poistetut = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.boxi_poissaolopaivat = new System.Windows.Forms.TextBox();
            this.nappula_poissaolot = new System.Windows.Forms.Button();
            this.label_tyontekija_id = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lista_tyontekijat = new System.Windows.Forms.ListBox();
            this.label_paivamaara = new System.Windows.Forms.Label();
            this.label_poistettu = new System.Windows.Forms.Label();
            this.nappula_tallenna = new System.Windows.Forms.Button();
            this.nappula_lisaaUusi = new System.Windows.Forms.Button();
            this.nappula_poista = new System.Windows.Forms.Button();
            this.nappula_sulje = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusTeksti,
            this.statusPalkki});
            this.statusStrip1.Location = new System.Drawing.Point(0, 440);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(492, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusTeksti
            // 
            this.statusTeksti.Name = "statusTeksti";
            this.statusTeksti.Size = new System.Drawing.Size(42, 17);
            this.statusTeksti.Text = "Valmis";
            // 
            // statusPalkki
            // 
            this.statusPalkki.Name = "statusPalkki";
            this.statusPalkki.Size = new System.Drawing.Size(100, 16);
            // 
            // boxi_toimipisteet
            // 
            this.boxi_toimipisteet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxi_toimipisteet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boxi_toimipisteet.FormattingEnabled = true;
            this.boxi_toimipisteet.Location = new System.Drawing.Point(12, 50);
            this.boxi_toimipisteet.Name = "boxi_toimipisteet";
            this.boxi_toimipisteet.Size = new System.Drawing.Size(195, 21);
            this.boxi_toimipisteet.TabIndex = 5;
            this.boxi_toimipisteet.SelectedIndexChanged += new System.EventHandler(this.toimipisteVaihdettu);
            // 
            // label_otsikko
            // 
            this.label_otsikko.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_otsikko.Location = new System.Drawing.Point(12, 9);
            this.label_otsikko.Name = "label_otsikko";
            this.label_otsikko.Size = new System.Drawing.Size(252, 23);
            this.label_otsikko.TabIndex = 6;
            this.label_otsikko.Text = "_Työntekijöiden hallinta";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Lavender;
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Controls.Add(this.check_poistetut);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.boxi_poissaolopaivat);
            this.groupBox1.Controls.Add(this.nappula_poissaolot);
            this.groupBox1.Controls.Add(this.label_tyontekija_id);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lista_tyontekijat);
            this.groupBox1.Controls.Add(this.label_paivamaara);
            this.groupBox1.Controls.Add(this.boxi_toimipisteet);
            this.groupBox1.Location = new System.Drawing.Point(12, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(468, 320);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "_Lisää/Poista työntekijöitä";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(224, 34);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(238, 156);
            this.tabControl1.TabIndex = 69;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Lavender;
            this.tabPage1.Controls.Add(this.check_ei_ahssa);
            this.tabPage1.Controls.Add(this.boxi_etunimi);
            this.tabPage1.Controls.Add(this.label_etunimi);
            this.tabPage1.Controls.Add(this.boxi_sukunimi);
            this.tabPage1.Controls.Add(this.check_naytetaan_netissa);
            this.tabPage1.Controls.Add(this.label_sukunimi);
            this.tabPage1.Controls.Add(this.label_ryhma);
            this.tabPage1.Controls.Add(this.combo_ryhma);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(230, 130);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // check_ei_ahssa
            // 
            this.check_ei_ahssa.Location = new System.Drawing.Point(6, 106);
            this.check_ei_ahssa.Name = "check_ei_ahssa";
            this.check_ei_ahssa.Size = new System.Drawing.Size(221, 20);
            this.check_ei_ahssa.TabIndex = 67;
            this.check_ei_ahssa.Text = "ei ah:ssa";
            this.check_ei_ahssa.UseVisualStyleBackColor = true;
            // 
            // boxi_etunimi
            // 
            this.boxi_etunimi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxi_etunimi.Location = new System.Drawing.Point(6, 6);
            this.boxi_etunimi.MaxLength = 45;
            this.boxi_etunimi.Name = "boxi_etunimi";
            this.boxi_etunimi.Size = new System.Drawing.Size(140, 20);
            this.boxi_etunimi.TabIndex = 56;
            this.boxi_etunimi.TextChanged += new System.EventHandler(this.kenttiaMuutettu);
            // 
            // label_etunimi
            // 
            this.label_etunimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_etunimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_etunimi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_etunimi.Location = new System.Drawing.Point(152, 7);
            this.label_etunimi.Name = "label_etunimi";
            this.label_etunimi.Size = new System.Drawing.Size(75, 20);
            this.label_etunimi.TabIndex = 57;
            this.label_etunimi.Text = "_Etunimi";
            // 
            // boxi_sukunimi
            // 
            this.boxi_sukunimi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxi_sukunimi.Location = new System.Drawing.Point(6, 29);
            this.boxi_sukunimi.MaxLength = 45;
            this.boxi_sukunimi.Name = "boxi_sukunimi";
            this.boxi_sukunimi.Size = new System.Drawing.Size(140, 20);
            this.boxi_sukunimi.TabIndex = 58;
            this.boxi_sukunimi.TextChanged += new System.EventHandler(this.kenttiaMuutettu);
            // 
            // check_naytetaan_netissa
            // 
            this.check_naytetaan_netissa.Location = new System.Drawing.Point(6, 83);
            this.check_naytetaan_netissa.Name = "check_naytetaan_netissa";
            this.check_naytetaan_netissa.Size = new System.Drawing.Size(218, 20);
            this.check_naytetaan_netissa.TabIndex = 66;
            this.check_naytetaan_netissa.Text = "naytetaan netissa";
            this.check_naytetaan_netissa.UseVisualStyleBackColor = true;
            // 
            // label_sukunimi
            // 
            this.label_sukunimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_sukunimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_sukunimi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_sukunimi.Location = new System.Drawing.Point(152, 30);
            this.label_sukunimi.Name = "label_sukunimi";
            this.label_sukunimi.Size = new System.Drawing.Size(75, 20);
            this.label_sukunimi.TabIndex = 59;
            this.label_sukunimi.Text = "_Sukunimi";
            // 
            // label_ryhma
            // 
            this.label_ryhma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_ryhma.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ryhma.Location = new System.Drawing.Point(152, 53);
            this.label_ryhma.Name = "label_ryhma";
            this.label_ryhma.Size = new System.Drawing.Size(75, 28);
            this.label_ryhma.TabIndex = 65;
            this.label_ryhma.Text = "ryhma";
            this.label_ryhma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // combo_ryhma
            // 
            this.combo_ryhma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.combo_ryhma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_ryhma.FormattingEnabled = true;
            this.combo_ryhma.Location = new System.Drawing.Point(6, 58);
            this.combo_ryhma.Name = "combo_ryhma";
            this.combo_ryhma.Size = new System.Drawing.Size(140, 21);
            this.combo_ryhma.TabIndex = 64;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Lavender;
            this.tabPage2.Controls.Add(this.label_salasana_2);
            this.tabPage2.Controls.Add(this.label_salasana_1);
            this.tabPage2.Controls.Add(this.label_ktunnus);
            this.tabPage2.Controls.Add(this.text_salasana_2);
            this.tabPage2.Controls.Add(this.text_salasana_1);
            this.tabPage2.Controls.Add(this.text_kayttajatunnus);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(230, 130);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            // 
            // label_salasana_2
            // 
            this.label_salasana_2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_salasana_2.Location = new System.Drawing.Point(126, 86);
            this.label_salasana_2.Name = "label_salasana_2";
            this.label_salasana_2.Size = new System.Drawing.Size(98, 23);
            this.label_salasana_2.TabIndex = 5;
            this.label_salasana_2.Text = "salasana";
            this.label_salasana_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_salasana_1
            // 
            this.label_salasana_1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_salasana_1.Location = new System.Drawing.Point(126, 60);
            this.label_salasana_1.Name = "label_salasana_1";
            this.label_salasana_1.Size = new System.Drawing.Size(101, 23);
            this.label_salasana_1.TabIndex = 4;
            this.label_salasana_1.Text = "salasana";
            this.label_salasana_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_ktunnus
            // 
            this.label_ktunnus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ktunnus.Location = new System.Drawing.Point(126, 5);
            this.label_ktunnus.Name = "label_ktunnus";
            this.label_ktunnus.Size = new System.Drawing.Size(101, 23);
            this.label_ktunnus.TabIndex = 3;
            this.label_ktunnus.Text = "kayttajatunnus";
            this.label_ktunnus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // text_salasana_2
            // 
            this.text_salasana_2.Location = new System.Drawing.Point(6, 88);
            this.text_salasana_2.Name = "text_salasana_2";
            this.text_salasana_2.Size = new System.Drawing.Size(114, 20);
            this.text_salasana_2.TabIndex = 2;
            this.text_salasana_2.UseSystemPasswordChar = true;
            this.text_salasana_2.Click += new System.EventHandler(this.Text_salasana_2Click);
            this.text_salasana_2.Enter += new System.EventHandler(this.Text_salasana_2Enter);
            // 
            // text_salasana_1
            // 
            this.text_salasana_1.Location = new System.Drawing.Point(6, 62);
            this.text_salasana_1.Name = "text_salasana_1";
            this.text_salasana_1.Size = new System.Drawing.Size(114, 20);
            this.text_salasana_1.TabIndex = 1;
            this.text_salasana_1.UseSystemPasswordChar = true;
            this.text_salasana_1.Click += new System.EventHandler(this.Text_salasana_1Click);
            this.text_salasana_1.Enter += new System.EventHandler(this.Text_salasana_1Enter);
            // 
            // text_kayttajatunnus
            // 
            this.text_kayttajatunnus.Location = new System.Drawing.Point(6, 7);
            this.text_kayttajatunnus.Name = "text_kayttajatunnus";
            this.text_kayttajatunnus.Size = new System.Drawing.Size(114, 20);
            this.text_kayttajatunnus.TabIndex = 0;
            // 
            // check_poistetut
            // 
            this.check_poistetut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.check_poistetut.Location = new System.Drawing.Point(11, 299);
            this.check_poistetut.Name = "check_poistetut";
            this.check_poistetut.Size = new System.Drawing.Size(294, 18);
            this.check_poistetut.TabIndex = 67;
            this.check_poistetut.Text = "poistetut";
            this.check_poistetut.UseVisualStyleBackColor = true;
            this.check_poistetut.CheckedChanged += new System.EventHandler(this.Check_poistetutCheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(224, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(187, 19);
            this.label2.TabIndex = 63;
            this.label2.Text = "_Tulevat poissaolopäivät:";
            // 
            // boxi_poissaolopaivat
            // 
            this.boxi_poissaolopaivat.AcceptsReturn = true;
            this.boxi_poissaolopaivat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxi_poissaolopaivat.BackColor = System.Drawing.Color.White;
            this.boxi_poissaolopaivat.Location = new System.Drawing.Point(224, 217);
            this.boxi_poissaolopaivat.MaxLength = 50000;
            this.boxi_poissaolopaivat.Multiline = true;
            this.boxi_poissaolopaivat.Name = "boxi_poissaolopaivat";
            this.boxi_poissaolopaivat.ReadOnly = true;
            this.boxi_poissaolopaivat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.boxi_poissaolopaivat.Size = new System.Drawing.Size(238, 70);
            this.boxi_poissaolopaivat.TabIndex = 62;
            // 
            // nappula_poissaolot
            // 
            this.nappula_poissaolot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nappula_poissaolot.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.nappula_poissaolot.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.nappula_poissaolot.Location = new System.Drawing.Point(311, 291);
            this.nappula_poissaolot.Name = "nappula_poissaolot";
            this.nappula_poissaolot.Size = new System.Drawing.Size(151, 23);
            this.nappula_poissaolot.TabIndex = 61;
            this.nappula_poissaolot.Text = "_Lisää/Muokkaa poissaoloja";
            this.nappula_poissaolot.UseVisualStyleBackColor = false;
            this.nappula_poissaolot.Click += new System.EventHandler(this.Nappula_poissaolotClick);
            // 
            // label_tyontekija_id
            // 
            this.label_tyontekija_id.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tyontekija_id.Location = new System.Drawing.Point(224, 13);
            this.label_tyontekija_id.Name = "label_tyontekija_id";
            this.label_tyontekija_id.Size = new System.Drawing.Size(124, 18);
            this.label_tyontekija_id.TabIndex = 60;
            this.label_tyontekija_id.Text = "_Tyontekijän id:";
            this.label_tyontekija_id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 14);
            this.label1.TabIndex = 55;
            this.label1.Text = "_Työntekijät toimipisteessä. ";
            // 
            // lista_tyontekijat
            // 
            this.lista_tyontekijat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista_tyontekijat.BackColor = System.Drawing.Color.White;
            this.lista_tyontekijat.ForeColor = System.Drawing.Color.Black;
            this.lista_tyontekijat.FormattingEnabled = true;
            this.lista_tyontekijat.Location = new System.Drawing.Point(11, 96);
            this.lista_tyontekijat.Name = "lista_tyontekijat";
            this.lista_tyontekijat.Size = new System.Drawing.Size(195, 199);
            this.lista_tyontekijat.Sorted = true;
            this.lista_tyontekijat.TabIndex = 54;
            this.lista_tyontekijat.SelectedIndexChanged += new System.EventHandler(this.valittuTekijaVaihtunut);
            // 
            // label_paivamaara
            // 
            this.label_paivamaara.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_paivamaara.Location = new System.Drawing.Point(12, 29);
            this.label_paivamaara.Name = "label_paivamaara";
            this.label_paivamaara.Size = new System.Drawing.Size(195, 18);
            this.label_paivamaara.TabIndex = 6;
            this.label_paivamaara.Text = "_Tarkasteltava toimipiste";
            // 
            // label_poistettu
            // 
            this.label_poistettu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_poistettu.ForeColor = System.Drawing.Color.Red;
            this.label_poistettu.Location = new System.Drawing.Point(12, 412);
            this.label_poistettu.Name = "label_poistettu";
            this.label_poistettu.Size = new System.Drawing.Size(238, 18);
            this.label_poistettu.TabIndex = 68;
            this.label_poistettu.Text = "poistettu";
            this.label_poistettu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_poistettu.Visible = false;
            // 
            // nappula_tallenna
            // 
            this.nappula_tallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nappula_tallenna.BackColor = System.Drawing.Color.Lime;
            this.nappula_tallenna.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.nappula_tallenna.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.nappula_tallenna.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nappula_tallenna.Location = new System.Drawing.Point(343, 367);
            this.nappula_tallenna.Name = "nappula_tallenna";
            this.nappula_tallenna.Size = new System.Drawing.Size(134, 31);
            this.nappula_tallenna.TabIndex = 51;
            this.nappula_tallenna.Text = "_Tallenna";
            this.nappula_tallenna.UseVisualStyleBackColor = false;
            this.nappula_tallenna.Click += new System.EventHandler(this.Nappula_tallennaClick);
            // 
            // nappula_lisaaUusi
            // 
            this.nappula_lisaaUusi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nappula_lisaaUusi.BackColor = System.Drawing.Color.Yellow;
            this.nappula_lisaaUusi.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.nappula_lisaaUusi.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.nappula_lisaaUusi.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nappula_lisaaUusi.Location = new System.Drawing.Point(174, 367);
            this.nappula_lisaaUusi.Name = "nappula_lisaaUusi";
            this.nappula_lisaaUusi.Size = new System.Drawing.Size(141, 31);
            this.nappula_lisaaUusi.TabIndex = 52;
            this.nappula_lisaaUusi.Text = "_Lisää uutena";
            this.nappula_lisaaUusi.UseVisualStyleBackColor = false;
            this.nappula_lisaaUusi.Click += new System.EventHandler(this.Nappula_lisaaUusiClick);
            // 
            // nappula_poista
            // 
            this.nappula_poista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nappula_poista.BackColor = System.Drawing.Color.Red;
            this.nappula_poista.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.nappula_poista.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.nappula_poista.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nappula_poista.Location = new System.Drawing.Point(12, 367);
            this.nappula_poista.Name = "nappula_poista";
            this.nappula_poista.Size = new System.Drawing.Size(133, 31);
            this.nappula_poista.TabIndex = 53;
            this.nappula_poista.Text = "_Poista";
            this.nappula_poista.UseVisualStyleBackColor = false;
            this.nappula_poista.Click += new System.EventHandler(this.Nappula_poistaClick);
            // 
            // nappula_sulje
            // 
            this.nappula_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nappula_sulje.BackColor = System.Drawing.Color.RoyalBlue;
            this.nappula_sulje.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.nappula_sulje.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.nappula_sulje.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nappula_sulje.Location = new System.Drawing.Point(343, 404);
            this.nappula_sulje.Name = "nappula_sulje";
            this.nappula_sulje.Size = new System.Drawing.Size(134, 31);
            this.nappula_sulje.TabIndex = 54;
            this.nappula_sulje.Text = "_Sulje";
            this.nappula_sulje.UseVisualStyleBackColor = false;
            this.nappula_sulje.Click += new System.EventHandler(this.Nappula_suljeClick);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.Location = new System.Drawing.Point(323, 9);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(157, 24);
            this.checkBox1.TabIndex = 55;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.CheckBox1CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(457, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 108;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);
            // 
            // EmployeeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 462);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label_poistettu);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.nappula_sulje);
            this.Controls.Add(this.nappula_poista);
            this.Controls.Add(this.nappula_lisaaUusi);
            this.Controls.Add(this.nappula_tallenna);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label_otsikko);
            this.Controls.Add(this.statusStrip1);
            this.MinimumSize = new System.Drawing.Size(500, 496);
            this.Name = "Tyontekijalomake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tyontekijalomake";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TyontekijalomakeFormClosing);
            this.Shown += new System.EventHandler(this.lomakeNaytetty);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }
    #endregion
    public EmployeeForm()
    {
        // InitializeComponent must run first because paivitaTekstit and the checkbox handler touch
        // its controls.
        InitializeComponent();
        paivitaTekstit();
        MaximizeBox = false;
        MinimizeBox = false;
        // Without the licensed module, deleted employees can't be listed, because the toggle that
        // reveals them is hidden.
        if (!LicenseForm.Module2Enabled) {
            check_poistetut.Visible = false;
        }
        // Applies the initial unchecked state of checkBox1: editors disabled and action buttons
        // hidden until editing is allowed. The handler ignores its arguments, so nulls are fine.
        CheckBox1CheckedChanged(null, null);
        this.Refresh();
    }
    

    /// <summary>
    /// Replaces designer texts with translations looked up by section and key; the id label key is
    /// also reused when an id is shown, with the number appended.
    /// </summary>
    private void paivitaTekstit()
    {
        this.Text = Language.Translate("Tyontekijalomake", "form_otsikko");
        statusTeksti.Text = Language.Translate("Yleiset", "status_normaalitila");
        label_otsikko.Text = Language.Translate("Tyontekijalomake", "label_otsikko");
        label_etunimi.Text = Language.Translate("Tyontekijalomake", "label_etunimi");
        label_sukunimi.Text = Language.Translate("Tyontekijalomake", "label_sukunimi");
        label_paivamaara.Text = Language.Translate("Tyontekijalomake", "label_toimipiste");
        label_tyontekija_id.Text = Language.Translate("Tyontekijalomake", "label_tyontekija_id");
        label1.Text = Language.Translate("Tyontekijalomake", "label_tyontekijat");
        label2.Text = Language.Translate("Tyontekijalomake", "label_poissaolot");
        label_poistettu.Text = Language.Translate("Tyontekijalomake", "label_poistettu");
        label_ryhma.Text = Language.Translate("Tyontekijalomake", "label_ryhma");
        check_naytetaan_netissa.Text = Language.Translate("Tyontekijalomake", "check_nayta_netissa");
        check_ei_ahssa.Text = Language.Translate("Tyontekijalomake", "check_ei_ahssa");
        check_poistetut.Text = Language.Translate("Tyontekijalomake", "check_poistetut");
        checkBox1.Text = Language.Translate("Tyontekijalomake", "check_salli_muutokset");
        label_ktunnus.Text = Language.Translate("Tyontekijalomake", "label_kayttajatunnus");
        label_salasana_1.Text = Language.Translate("Tyontekijalomake", "label_salasana");
        label_salasana_2.Text = Language.Translate("Tyontekijalomake", "label_salasana");
        tabPage1.Text = Language.Translate("Tyontekijalomake", "tab_perustiedot");
        tabPage2.Text = Language.Translate("Tyontekijalomake", "tab_tunnukset");
        nappula_lisaaUusi.Text = Language.Translate("Tyontekijalomake", "button_lisaa");
        nappula_poissaolot.Text = Language.Translate("Tyontekijalomake", "button_poissaolot");
        nappula_poista.Text = Language.Translate("Tyontekijalomake", "button_poista");
        nappula_tallenna.Text = Language.Translate("Tyontekijalomake", "button_tallenna");
        nappula_sulje.Text = Language.Translate("Tyontekijalomake", "button_sulje");
        groupBox1.Text = Language.Translate("Tyontekijalomake", "group_lisaa_poista");

    }


    /// <summary>
    /// Täyttää työntekijälistan valitun toimipisteen työntekijöillä.
    /// Viimeinen valinta näyttää työntekijät, joiden toimipiste ei ole listassa.
    /// </summary>
    /// <param name="lista">
    /// Lista kaikista työntekijöistä.
    /// </param>
    public void alustaTyontekijalista(List<Tyontekija> lista) 
    {
        // Stored even when nothing is selected, so a later office change can list employees once
        // the office combo is filled.
        tekijat = lista;
        Toimipiste v = boxi_toimipisteet.SelectedItem as Toimipiste;
        // With no office selected or no employee list yet, the visible list is left as it is, not
        // cleared.
        if (v != null && tekijat != null) {
            lista_tyontekijat.Items.Clear();
            
            // Collects the ids of every real office, that is, all combo items except the last
            // synthetic one.
            List<int> loput_toimipisteet = new List<int>();
            for (int j = 0; j < boxi_toimipisteet.Items.Count - 1; j++) {
                loput_toimipisteet.Add((boxi_toimipisteet.Items[j] as Toimipiste).Toimipiste_id);
            }
            
            foreach (Tyontekija tyontekija in tekijat) {
                // For a real office, only its employees are listed; for example, with items [A id
                // 1, B id 2, other] and A selected, employees with Toimipiste_id 1 appear.
                if ((boxi_toimipisteet.SelectedIndex < boxi_toimipisteet.Items.Count - 1 && v.Toimipiste_id == tyontekija.Toimipiste_id)) {
					
                  // Deleted employees (Poistettu not 0) are shown only while check_poistetut is
                  // ticked.
                  if( tyontekija.Poistettu == 0 || check_poistetut.Checked ) {
                         lista_tyontekijat.Items.Add(tyontekija);
                   }			
                }

                else if(boxi_toimipisteet.SelectedIndex == boxi_toimipisteet.Items.Count - 1 && !loput_toimipisteet.Contains(tyontekija.Toimipiste_id)) {
                  if( tyontekija.Poistettu == 0 || check_poistetut.Checked ) {
                         lista_tyontekijat.Items.Add(tyontekija);
                  }
                }
            }
        }
    }
    
    public void alustaTyoryhmat(List<Tyoryhma> kaikkiRyhmat) {
        // The caller's list itself is changed: the "no group" entry is inserted at its index 0.
        ryhmat = kaikkiRyhmat;
        Tyoryhma ryhma1 = new Tyoryhma();
        ryhma1.Ryhma_nimi = Language.Translate("Tyoryhmalomake", "ei_ryhmaa");
        // This combo entry is temporary; valittuTekijaVaihtunut clears combo_ryhma and refills it
        // from ryhmat on each selection.
        combo_ryhma.Items.Add(ryhma1);
        ryhmat.Insert(0, ryhma1);
    }

    /// <summary>
    /// Lisää poistamattomat toimipisteet valintalistaan ja viimeiseksi
    /// valinnan muille työntekijöille.
    /// </summary>
    /// <param name="lista">
    /// Lista toimipisteistä.
    /// </param>
    public void alustaToimipisteLista(List<Toimipiste> lista)
    {
        toimipisteet = lista;
        
        // Deleted offices are left out of the combo, so their employees fall under the final
        // "other" entry.
        foreach (Toimipiste toimipiste in toimipisteet) {
            if (toimipiste.Poistettu == 0) {
                boxi_toimipisteet.Items.Add(toimipiste);
            }
        }

        // Synthetic last entry with only a name; handlers recognise it by index (Items.Count - 1),
        // not by its fields.
        Toimipiste toimipiste2 = new Toimipiste();
        toimipiste2.Nimi = Language.Translate("Toimipistelomake", "muut_tyontekijat");
        boxi_toimipisteet.Items.Add(toimipiste2);
        // Always true after the add above; selecting index 0 raises SelectedIndexChanged, which
        // rebuilds the employee list through toimipisteVaihdettu.
        if (boxi_toimipisteet.Items.Count > 0) {
            boxi_toimipisteet.SelectedIndex = 0;
        }
    }

    public void alustaPoissaOlot(List<Poissaolo> poissaolot)
    {
        boxi_poissaolopaivat.Text = "";
        poissaololista = poissaolot;
        // Only absences starting today or later are shown; for example, on the 10th an absence
        // starting on the 9th is omitted even if it is still ongoing.
        DateTime aika = DateTime.Now;
        foreach (Poissaolo poissa in poissaolot) {
            DateTime pdatesta = poissa.Alkaa;
            if (pdatesta.Date >= aika.Date) {
                // Entries are joined with spaces, not line breaks, in the read-only multiline box.
                boxi_poissaolopaivat.Text += poissa.ToString() + " ";
            }
        }
    }
    
    /// <summary>
    /// Päivittää poissaolot, kun niitä on lisätty.
    /// </summary>
    public void lisattiinPoissaolo(List<Poissaolo> poissa)
    {
        // A null list leaves the current text unchanged.
        if (poissa != null) {
            alustaPoissaOlot(poissa);
        }
    }
    
    public void lisataanPoissaloloa() {
        // Only top-level controls are re-enabled; controls inside groupBox1 follow their parent's
        // Enabled state.
        foreach (Control comp in this.Controls) {
            comp.Enabled = true;
        }
    }
    
    /// <summary>
    /// Korvaa listassa olevan työntekijän muokatulla työntekijällä.
    /// </summary>
    /// <param name="muokattu">
    /// Muokattu työntekijä.
    /// </param>
    public void muokattiinTyontekijaa(Tyontekija muokattu)
    {
        // jos ei ole poistettu
        if (muokattu.Poistettu != 1) {
            // Selecting the matching item first lets the old object be found and removed;
            // re-adding it places the edited item at its sorted position.
            valitseTyontekija(muokattu.Tyontekija_id);
            Tyontekija vans = lista_tyontekijat.SelectedItem as Tyontekija;
            lista_tyontekijat.Items.Remove(vans);
            lista_tyontekijat.Items.Add(muokattu);
            lista_tyontekijat.SelectedItem = muokattu;
        }
    }
    

    /// <summary>
    /// Lisää uuden työntekijän listaan, valitsee sen ja näyttää sen id:n.
    /// </summary>
    /// <param name="uusi">Uusi työntekijä</param>
    public void lisattiinUusiTyontekija(Tyontekija uusi)
    {
        // Adding and selecting raises valittuTekijaVaihtunut, which fills the editors and asks the
        // presenter for the new employee's absences.
        lista_tyontekijat.Items.Add(uusi);
        lista_tyontekijat.SelectedItem = uusi;
        // Math.Abs shows a negative id without its sign, for example -7 as 7.
        label_tyontekija_id.Text = Language.Translate("Tyontekijalomake", "label_tyontekija_id") + Math.Abs(uusi.Tyontekija_id);
    }

    private void valitseToimipiste(int toimipiste_id)
    {
        // If no office matches, as for employees in the "other" view, the selection is left
        // unchanged.
        foreach (Toimipiste toimipiste in boxi_toimipisteet.Items) {
            if (toimipiste.Toimipiste_id == toimipiste_id) {
                boxi_toimipisteet.SelectedItem = toimipiste;
            }
        }
    }
    
    private void valitseTyontekija(int tyontekija_id)
    {
        // With no match the current selection stays; with duplicate ids the last match is
        // selected.
        foreach (Tyontekija tekija in lista_tyontekijat.Items) {
            if (tekija.Tyontekija_id == tyontekija_id) {
                lista_tyontekijat.SelectedItem = tekija;
            }
        }   
    }

    /// <summary>
    /// The percentage must fall within the progress bar's range (0 to 100 by default), or setting
    /// Value throws.
    /// </summary>
    public void suoritetaanToimintoa(int montaProsenttiaSuoritettu, string statusteksti)
    {
        statusTeksti.Text = statusteksti;
        statusPalkki.Value = montaProsenttiaSuoritettu;
        // Update repaints the strip at once, so the text shows while the caller keeps the UI
        // thread busy.
        statusStrip1.Update();
        // Disables the top-level controls, and with them their children, until toimintoSuoritettu
        // re-enables them.
        foreach (Control control in this.Controls) {
            control.Enabled = false;	
        }
    }

    /// <summary>
    /// Counterpart of suoritetaanToimintoa: resets the bar to 0 and re-enables the top-level
    /// controls.
    /// </summary>
    public void toimintoSuoritettu(string statusteksti)
    {
        statusTeksti.Text = statusteksti;
        statusPalkki.Value = 0;
        statusStrip1.Update();
        foreach (Control control in this.Controls) {
            control.Enabled = true;
        }
    }
    
    /// <summary>
    /// Nollaa lomakkeen tekstikentät.
    /// </summary>
    private void nollaaKentat()
    {
        boxi_etunimi.Text = "";
        boxi_sukunimi.Text = "";
        label_tyontekija_id.Text = "";
        text_kayttajatunnus.Text = "";
        text_salasana_1.Text = "";
        text_salasana_2.Text = "";
        // Resets the deleted marker and the restore caption that valittuTekijaVaihtunut may have
        // set.
        label_poistettu.Visible = false;
        nappula_tallenna.Text = Language.Translate("Tyontekijalomake", "button_tallenna");
    }

    /// <summary>
    /// Tallentaa valitun työntekijän tiedot lomakkeelta. Palauttaa samalla poistetun työntekijän.
    /// </summary>
    void Nappula_tallennaClick(object sender, EventArgs e)
    {
        // kun ollaan katsomassa tyhjää näkymää toimipisteetön:
        if (boxi_toimipisteet.SelectedIndex == boxi_toimipisteet.Items.Count - 1) {
            // The "other" view has no real office to assign, so saving is blocked there.
            return;
        }
        if (lista_tyontekijat.SelectedItem == null) {
            return;
        }
        // tarkistetaan ensin, ovatko salasanakentät samat
        if (text_salasana_1.Text.Length > 0 || text_salasana_2.Text.Length > 0) {
            // When a stored password exists, both fields hold the same star placeholder, so they
            // match and the save goes on.
            if (text_salasana_1.Text != text_salasana_2.Text) {
                MessageBoxEx viestiboksi = SessionManager.CreateMessageBox();
                viestiboksi.Caption = Language.Translate("Tyontekijalomake", "salasanat_ei_tasmaa_otsikko");
                viestiboksi.Text = Language.Translate("Tyontekijalomake", "salasanat_ei_tasmaa");
                viestiboksi.Show();
                return;
            }
        }
        OnkoMuuttunut = true;
        // The list item itself is changed in place, so the list shows the new values even before
        // the presenter call.
        Tyontekija muokattu = lista_tyontekijat.SelectedItem as Tyontekija;
        muokattu.Kayttajatunnus = text_kayttajatunnus.Text;
        muokattu.Etunimi = boxi_etunimi.Text;
        muokattu.Sukunimi = boxi_sukunimi.Text;
        // Assigns the currently viewed office; valittuTekijaVaihtunut keeps the combo on the
        // employee's own office.
        muokattu.Toimipiste_id = (boxi_toimipisteet.SelectedItem as Toimipiste).Toimipiste_id;
        muokattu.Naytetaan_netissa = check_naytetaan_netissa.Checked ? 1 : 0;
        muokattu.Ei_nayteta_asiakashallinnassa = check_ei_ahssa.Checked ? 1 : 0;
        // Saving a deleted employee restores it, which is why the button reads "restore" for such
        // entries.
        if (muokattu.Poistettu == 1) {
            muokattu.Poistettu = 0;
        }
        // No group selection stores group id 0.
        if (combo_ryhma.SelectedIndex >= 0) {
            muokattu.Tyovuororyhma_id = (combo_ryhma.SelectedItem as Tyoryhma).Ryhma_id;
            
        }
        else {
            muokattu.Tyovuororyhma_id = 0;
        }
        // The star placeholder is skipped so an unchanged field doesn't replace the stored hash
        // with a hash of the stars; other text is stored as its SHA-1 hash.
        if (text_salasana_1.Text.Length > 0 && text_salasana_1.Text != "**********") {
            muokattu.Salasana = AppHelpers.Sha1Hash(text_salasana_1.Text);
        }
        kontrolleri.UpdateEmployee(muokattu);
    }

    /// <summary>
    /// Lisää lomakkeen tiedoista uuden työntekijän valittuun toimipisteeseen.
    /// </summary>
    void Nappula_lisaaUusiClick(object sender, EventArgs e)
    {
        if (boxi_toimipisteet.SelectedIndex == boxi_toimipisteet.Items.Count - 1) {
            return;
        }

        // tarkistetaan ensin, ovatko salasanakentät samat
        if (text_salasana_1.Text.Length > 0 || text_salasana_2.Text.Length > 0) {
            if (text_salasana_1.Text != text_salasana_2.Text) {
                MessageBoxEx viestiboksi = SessionManager.CreateMessageBox();
                viestiboksi.Caption = Language.Translate("Tyontekijalomake", "salasanat_ei_tasmaa_otsikko");
                viestiboksi.Text = Language.Translate("Tyontekijalomake", "salasanat_ei_tasmaa");
                viestiboksi.Show();
                return;
            }
        }
        OnkoMuuttunut = true;
        Tyontekija uusi = new Tyontekija();
        // New employees get fixed employment bounds, from 2000-01-01 to 3000-01-01.
        uusi.Tyosuhde_alku = new DateTime(2000, 1, 1);
        uusi.Tyosuhde_loppu = new DateTime(3000, 1, 1);
        uusi.Kayttajatunnus = text_kayttajatunnus.Text.Trim();
        uusi.Etunimi = boxi_etunimi.Text.Trim();
        uusi.Sukunimi = boxi_sukunimi.Text.Trim();
        // jos kumpaakaan nimeä ei ole annettu, käytetään oletusnimiä
        if (uusi.Etunimi.Length == 0 && uusi.Sukunimi.Length == 0) {
            uusi.Etunimi = Language.Translate("Tyontekijalomake", "oletus_etunimi");
            uusi.Sukunimi = Language.Translate("Tyontekijalomake", "oletus_sukunimi");
        }
        else {
            
            // samanniminen työntekijä saa sukunimeensä juoksevan numeron
            bool ollaanESEnsimmaistaKertaa = false;
            // The name clash check covers only the currently visible list: this office, and
            // deleted employees only while they are shown.
            foreach (Tyontekija tarkasteltava in lista_tyontekijat.Items) {
                if (tarkasteltava.Etunimi == uusi.Etunimi && tarkasteltava.Sukunimi == uusi.Sukunimi) {
                    ollaanESEnsimmaistaKertaa = true;
                    break;
                }
            }
            if (ollaanESEnsimmaistaKertaa) {
                // On a clash the surname is passed through AppHelpers.kasvataNumeroa before
                // saving.
                uusi.Sukunimi = AppHelpers.kasvataNumeroa(uusi.Sukunimi);
            }
        }
        uusi.Toimipiste_id = (boxi_toimipisteet.SelectedItem as Toimipiste).Toimipiste_id;
        uusi.Naytetaan_netissa = check_naytetaan_netissa.Checked ? 1 : 0;
        uusi.Ei_nayteta_asiakashallinnassa = check_ei_ahssa.Checked ? 1 : 0;
        // Without a group selection Tyovuororyhma_id keeps whatever value a new Tyontekija starts
        // with.
        if (combo_ryhma.SelectedIndex >= 0) {
            uusi.Tyovuororyhma_id = (combo_ryhma.SelectedItem as Tyoryhma).Ryhma_id;
        }
        if (text_salasana_1.Text.Length > 0 && text_salasana_1.Text != "**********") {
            uusi.Salasana = AppHelpers.Sha1Hash(text_salasana_1.Text);
        }
        else {
            // Unlike an update, an add with empty or placeholder fields stores an empty password.
            uusi.Salasana = "";
        }
        // The id returned by the presenter is set before the item is listed, so the label and the
        // absence lookup use it.
        int pitaisi_olla_nyt_tyontekija_id = kontrolleri.SaveEmployee(uusi);
        uusi.Tyontekija_id = pitaisi_olla_nyt_tyontekija_id;
        lisattiinUusiTyontekija(uusi);
    }

    /// <summary>
    /// Poistaa valitun työntekijän vahvistuksen jälkeen.
    /// </summary>
    void Nappula_poistaClick(object sender, EventArgs e)
    {
        Tyontekija tyontekija1 = lista_tyontekijat.SelectedItem as Tyontekija;
        if (tyontekija1 == null) {
            return;
        }
        string tyontekija = tyontekija1.Etunimi + " " + tyontekija1.Sukunimi;
        MessageBoxEx viesti = SessionManager.CreateQuestionBox();
        viesti.Caption = Language.Translate("Tyontekijalomake", "poisto_otsikko");
        viesti.Text = Language.Translate("Tyontekijalomake", "poisto") + tyontekija + "?";
        // Only the answer "ei" cancels; any other result from the question box goes on with the
        // delete.
        if (viesti.Show() == "ei") {
            return;
        }
        OnkoMuuttunut = true;
        // Removing the item first clears the selection, so valittuTekijaVaihtunut resets the
        // editors.
        lista_tyontekijat.Items.Remove(tyontekija1);
        // This is a soft delete: the record is kept with Poistettu = 1 and can be listed with
        // check_poistetut and restored by saving.
        tyontekija1.Poistettu = 1;
        kontrolleri.UpdateEmployee(tyontekija1);
    }

    void Nappula_poissaolotClick(object sender, EventArgs e)
    {
        // Ei päästetä näyttämään poissaolot kun katsotaan toimipisteettömiä työntekijöitä.
        if (boxi_toimipisteet.SelectedIndex == boxi_toimipisteet.Items.Count - 1) {
            return;
        }

        Tyontekija tyontekija1 = lista_tyontekijat.SelectedItem as Tyontekija;
        if (tyontekija1 != null) {
            // The absence form gets this form and the last loaded absence list; it opens as an MDI
            // child of the main window.
            AbsenceForm frm = new AbsenceForm(tyontekija1, poissaololista, this);
            frm.MdiParent = (Form)SessionManager.GetMainForm();
            frm.ShowCascaded();
        }
    }

    void valittuTekijaVaihtunut(object sender, EventArgs e)
    {
        Tyontekija tekija = lista_tyontekijat.SelectedItem as Tyontekija;
        if (tekija != null) {
            boxi_poissaolopaivat.Text = "";
            boxi_etunimi.Text = tekija.Etunimi;
            boxi_sukunimi.Text = tekija.Sukunimi;
            text_kayttajatunnus.Text = tekija.Kayttajatunnus;
            // Keeps the office combo on the employee's office; when it is already selected the
            // index doesn't change, so the list isn't rebuilt.
            valitseToimipiste(tekija.Toimipiste_id);
            label_tyontekija_id.Text = Language.Translate("Tyontekijalomake", "label_tyontekija_id") + Math.Abs(tekija.Tyontekija_id);
            // Stored flags are integers; any nonzero value counts as checked.
            check_naytetaan_netissa.Checked = tekija.Naytetaan_netissa != 0 ? true : false;
            check_ei_ahssa.Checked = tekija.Ei_nayteta_asiakashallinnassa != 0 ? true : false;
            if (tekija.Poistettu == 0) {
                nappula_tallenna.Text = Language.Translate("Tyontekijalomake", "button_tallenna");
                label_poistettu.Visible = false;
            }
            else {
                // poistettu työntekijä voidaan palauttaa tallentamalla
                nappula_tallenna.Text = Language.Translate("Tyontekijalomake", "button_palauta");
                label_poistettu.Visible = true;
            }
            // A stored password is never shown; stars stand in for it, and the save handlers
            // recognise that exact placeholder.
            if (tekija.Salasana.Length > 0) {
                // salasanan tilalla näytetään tähtiä
                text_salasana_1.Text = "**********";
                text_salasana_2.Text = "**********";
            }
            else {
                text_salasana_1.Text = "";
                text_salasana_2.Text = "";
            }
            combo_ryhma.Items.Clear();
            foreach (Tyoryhma ryhma in ryhmat) {
                // Deleted groups are hidden except the employee's current one, so its group still
                // shows as selected.
                if (ryhma.Poistettu == 0 || ryhma.Ryhma_id == tekija.Tyovuororyhma_id) {
                    combo_ryhma.Items.Add(ryhma);
                    if (tekija.Tyovuororyhma_id == ryhma.Ryhma_id) {
                        combo_ryhma.SelectedItem = ryhma;
                    }
                }
            }
            // Asks the presenter for this employee's absences, which alustaPoissaOlot can then
            // show.
            kontrolleri.LoadAbsences(tekija);
        }
        else {
            // Reached when the selection is cleared, for example after a delete or a list rebuild.
            boxi_poissaolopaivat.Text = "";
            nollaaKentat();
        }
    }

    void kenttiaMuutettu(object sender, EventArgs e)
    {
    }
    void TyontekijalomakeFormClosing(object sender, FormClosingEventArgs e)
    {
        // Clearing the presenter first means handlers that still fire during closing must not rely
        // on it.
        kontrolleri = null;
        AppState.UnregisterForm(this);
        // Other views are refreshed only if this form saved, added or deleted something.
        if (OnkoMuuttunut) {
            // päivitetään muut näkymät, jos muutoksia tehtiin
            try {
            	// A failure here is logged and shown in an error dialog, but the form still closes
            	// and the data view reload below still runs.
            	SessionManager.RefreshReservationView(false);
            }
            catch (Exception koffee) {
            	log.Error(koffee.ToString());
            	ErrorDialog virheikkuna = new ErrorDialog(koffee);
            	virheikkuna.ShowDialog();
            }
            // The data view may not exist; offices and employees are reloaded only when it does.
            if (AppContext.DataView != null) {
                AppContext.DataView.ReloadOffices();
                AppContext.DataView.ReloadEmployees();
            }
        }
        
    }
    void lomakeNaytetty(object sender, EventArgs e)
    {
        // Registration and presenter creation happen on Shown, not in the constructor, so the
        // alusta* methods can fill controls that already exist.
        AppState.RegisterForm(this);
        kontrolleri = new EmployeeFormPresenter(this);
        kontrolleri.LoadLookupLists();
    }

    void toimipisteVaihdettu(object sender, EventArgs e)
    {
        // Rebuilds the visible employees for the newly chosen office from the stored full list.
        alustaTyontekijalista(tekijat);
    }
    
    void Nappula_suljeClick(object sender, EventArgs e)
    {
        this.Close();
    }

    void Check_poistetutCheckedChanged(object sender, EventArgs e)
    {
        // Rebuilds the list so deleted employees appear or disappear at once.
        alustaTyontekijalista(tekijat);
    }

    /// <summary>
    /// checkBox1 switches between view-only and edit mode: editors are enabled and the action
    /// buttons shown only while it is ticked. The office combo and employee list stay usable in
    /// both modes.
    /// </summary>
    void CheckBox1CheckedChanged(object sender, EventArgs e)
    {
        boxi_etunimi.Enabled = checkBox1.Checked;
        boxi_sukunimi.Enabled = checkBox1.Checked;
        combo_ryhma.Enabled = checkBox1.Checked;
        check_naytetaan_netissa.Enabled = checkBox1.Checked;
        check_ei_ahssa.Enabled = checkBox1.Checked;
        nappula_poissaolot.Visible = checkBox1.Checked;
        nappula_poista.Visible = checkBox1.Checked;
        nappula_tallenna.Visible = checkBox1.Checked;
        nappula_lisaaUusi.Visible = checkBox1.Checked;
        text_kayttajatunnus.Enabled = checkBox1.Checked;
        text_salasana_1.Enabled = checkBox1.Checked;
        text_salasana_2.Enabled = checkBox1.Checked;
    }
        void PictureBox1Click(object sender, EventArgs e)
        {
                // Opens a topic in the compiled help file by file name and anchor.
                Help.ShowHelp(this,"Asiakashallinta.chm",HelpNavigator.Topic,"aloitusopas.htm#aloitusopas_tyontekijat");

        }

        void Text_salasana_1Enter(object sender, EventArgs e)
        {

                // Selecting everything on entry lets typing replace the star placeholder instead
                // of adding to it.
                text_salasana_1.SelectAll();
        }

        void Text_salasana_2Enter(object sender, EventArgs e)
        {
                text_salasana_2.SelectAll();
        }

        void Text_salasana_1Click(object sender, EventArgs e)
        {
                // A mouse click sets the caret after Enter has run, so the text is selected again
                // here.
                text_salasana_1.SelectAll();
        }

        void Text_salasana_2Click(object sender, EventArgs e)
        {
                text_salasana_2.SelectAll();

        }
}
