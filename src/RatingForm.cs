using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

/// <summary>
/// One rating (arvio) of a customer. An assessment with Tila 2 is new: saving stores it and adds
/// it to the customer form's list. Any other is updated in place.
/// </summary>
public class RatingForm : CascadingForm
{
    /// <summary>
    /// Customer form whose Ratings list and view follow every save and delete.
    /// </summary>
    private CustomerForm asiakaslomake;
    /// <summary>
    /// Edited in place. Tila 2 marks a rating not stored yet.
    /// </summary>
    private Arvio arvio;

    public RatingForm(CustomerForm asiakaslomake, Arvio arvio, List<Tyontekija> tyontekijat, List<Asiakasryhma> asiakasryhmat)
    {
        InitializeComponent();
        paivitaTekstit();
        this.asiakaslomake = asiakaslomake;
        this.arvio = arvio;

        // No Poistettu filter here: the caller's list is shown as given. The entry with the
        // matching id is preselected. With no match nothing is selected, and saving writes 0.
        foreach (Tyontekija t in tyontekijat)
        {
            combo_tyontekija.Items.Add(t);
            if (t.Tyontekija_id == arvio.Tyontekija_id)
            {
                combo_tyontekija.SelectedItem = t;
            }
        }
        foreach (Asiakasryhma ryhma in asiakasryhmat)
        {
            combo_asiakasryhma.Items.Add(ryhma);
            if (ryhma.Asiakasryhma_id == arvio.Asiakasryhma_id)
            {
                combo_asiakasryhma.SelectedItem = ryhma;
            }
        }

        // DateTimePicker throws if the date lies outside its MinDate to MaxDate range.
        date_paivamaara.Value = arvio.Paivamaara;
        text_teksti1.Text = arvio.Teksti1;
        text_teksti2.Text = arvio.Teksti2;
        text_teksti3.Text = arvio.Teksti3;
        text_teksti4.Text = arvio.Teksti4;

        // A new assessment has nothing to delete yet.
        button_poista.Enabled = arvio.Tila != 2;
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Arviolomake", "form_otsikko");
        label_paivamaara.Text = Language.Translate("Arviolomake", "label_paivamaara");
        label_tyontekija.Text = Language.Translate("Arviolomake", "label_tyontekija");
        label_asiakasryhma.Text = Language.Translate("Arviolomake", "label_asiakasryhma");
        label_teksti1.Text = Language.Translate("Arviolomake", "label_teksti1");
        label_teksti2.Text = Language.Translate("Arviolomake", "label_teksti2");
        label_teksti3.Text = Language.Translate("Arviolomake", "label_teksti3");
        label_teksti4.Text = Language.Translate("Arviolomake", "label_teksti4");
        button_tallenna.Text = Language.Translate("Arviolomake", "button_tallenna");
        button_poista.Text = Language.Translate("Arviolomake", "button_poista");
        button_sulje.Text = Language.Translate("Arviolomake", "button_sulje");
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        Tyontekija tyontekija = combo_tyontekija.SelectedItem as Tyontekija;
        Asiakasryhma ryhma = combo_asiakasryhma.SelectedItem as Asiakasryhma;

        arvio.Paivamaara = date_paivamaara.Value;
        arvio.Tyontekija_id = tyontekija == null ? 0 : tyontekija.Tyontekija_id;
        arvio.Asiakasryhma_id = ryhma == null ? 0 : ryhma.Asiakasryhma_id;
        arvio.Teksti1 = text_teksti1.Text;
        arvio.Teksti2 = text_teksti2.Text;
        arvio.Teksti3 = text_teksti3.Text;
        arvio.Teksti4 = text_teksti4.Text;

        try
        {
            IArvioDAO dao = SessionManager.getArvioDAO();
            // A new rating takes its customer from the customer form's current one. Tila turns 0
            // right after the store, so any later save updates the same record instead of storing
            // it again.
            if (arvio.Tila == 2)
            {
                arvio.Asiakas_id = asiakaslomake.CurrentCustomer.Asiakas_id;
                dao.tallenna(arvio);
                arvio.Tila = 0;
                // Added to the list only once the store has succeeded.
                asiakaslomake.Ratings.Add(arvio);
            }
            else
            {
                dao.paivita(arvio);
            }
            // Refreshes the customer form for both new and updated ratings.
            asiakaslomake.ShowAppraisals();
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
            return;
        }
        // Reached only on success. On error the form stays open with the edits.
        Close();
    }

    private void Button_poistaClick(object sender, EventArgs e)
    {
        MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
        kysymys.Caption = Language.Translate("Arviolomake", "poisto_otsikko");
        kysymys.Text = Language.Translate("Arviolomake", "haluatko_poistaa");
        // Any answer but "kylla" leaves the rating untouched.
        if (kysymys.Show() != "kylla")
        {
            return;
        }

        try
        {
            // Deletion only marks Poistettu 1 and updates, so the record stays. The rating leaves
            // the customer form's list only after that update succeeds.
            arvio.Poistettu = 1;
            SessionManager.getArvioDAO().paivita(arvio);
            asiakaslomake.Ratings.Remove(arvio);
            asiakaslomake.ShowAppraisals();
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
            return;
        }
        Close();
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.label_paivamaara = new System.Windows.Forms.Label();
        this.date_paivamaara = new System.Windows.Forms.DateTimePicker();
        this.label_tyontekija = new System.Windows.Forms.Label();
        this.combo_tyontekija = new System.Windows.Forms.ComboBox();
        this.label_asiakasryhma = new System.Windows.Forms.Label();
        this.combo_asiakasryhma = new System.Windows.Forms.ComboBox();
        this.label_teksti1 = new System.Windows.Forms.Label();
        this.text_teksti1 = new System.Windows.Forms.TextBox();
        this.label_teksti2 = new System.Windows.Forms.Label();
        this.text_teksti2 = new System.Windows.Forms.TextBox();
        this.label_teksti3 = new System.Windows.Forms.Label();
        this.text_teksti3 = new System.Windows.Forms.TextBox();
        this.label_teksti4 = new System.Windows.Forms.Label();
        this.text_teksti4 = new System.Windows.Forms.TextBox();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.SuspendLayout();

        this.label_paivamaara.Location = new System.Drawing.Point(12, 12);
        this.label_paivamaara.Name = "label_paivamaara";
        this.label_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.label_paivamaara.Text = "paivamaara";

        this.date_paivamaara.Location = new System.Drawing.Point(12, 32);
        this.date_paivamaara.Name = "date_paivamaara";
        this.date_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.date_paivamaara.TabIndex = 0;

        this.label_tyontekija.Location = new System.Drawing.Point(175, 12);
        this.label_tyontekija.Name = "label_tyontekija";
        this.label_tyontekija.Size = new System.Drawing.Size(180, 20);
        this.label_tyontekija.Text = "tyontekija";

        this.combo_tyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_tyontekija.Location = new System.Drawing.Point(175, 32);
        this.combo_tyontekija.Name = "combo_tyontekija";
        this.combo_tyontekija.Size = new System.Drawing.Size(180, 21);
        this.combo_tyontekija.TabIndex = 1;

        this.label_asiakasryhma.Location = new System.Drawing.Point(368, 12);
        this.label_asiakasryhma.Name = "label_asiakasryhma";
        this.label_asiakasryhma.Size = new System.Drawing.Size(180, 20);
        this.label_asiakasryhma.Text = "asiakasryhma";

        this.combo_asiakasryhma.DisplayMember = "Nimi";
        this.combo_asiakasryhma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_asiakasryhma.Location = new System.Drawing.Point(368, 32);
        this.combo_asiakasryhma.Name = "combo_asiakasryhma";
        this.combo_asiakasryhma.Size = new System.Drawing.Size(180, 21);
        this.combo_asiakasryhma.TabIndex = 2;

        this.label_teksti1.Location = new System.Drawing.Point(12, 64);
        this.label_teksti1.Name = "label_teksti1";
        this.label_teksti1.Size = new System.Drawing.Size(536, 20);
        this.label_teksti1.Text = "teksti1";

        this.text_teksti1.Location = new System.Drawing.Point(12, 84);
        this.text_teksti1.Multiline = true;
        this.text_teksti1.Name = "text_teksti1";
        this.text_teksti1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_teksti1.Size = new System.Drawing.Size(536, 60);
        this.text_teksti1.TabIndex = 3;

        this.label_teksti2.Location = new System.Drawing.Point(12, 150);
        this.label_teksti2.Name = "label_teksti2";
        this.label_teksti2.Size = new System.Drawing.Size(536, 20);
        this.label_teksti2.Text = "teksti2";

        this.text_teksti2.Location = new System.Drawing.Point(12, 170);
        this.text_teksti2.Multiline = true;
        this.text_teksti2.Name = "text_teksti2";
        this.text_teksti2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_teksti2.Size = new System.Drawing.Size(536, 60);
        this.text_teksti2.TabIndex = 4;

        this.label_teksti3.Location = new System.Drawing.Point(12, 236);
        this.label_teksti3.Name = "label_teksti3";
        this.label_teksti3.Size = new System.Drawing.Size(536, 20);
        this.label_teksti3.Text = "teksti3";

        this.text_teksti3.Location = new System.Drawing.Point(12, 256);
        this.text_teksti3.Multiline = true;
        this.text_teksti3.Name = "text_teksti3";
        this.text_teksti3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_teksti3.Size = new System.Drawing.Size(536, 60);
        this.text_teksti3.TabIndex = 5;

        this.label_teksti4.Location = new System.Drawing.Point(12, 322);
        this.label_teksti4.Name = "label_teksti4";
        this.label_teksti4.Size = new System.Drawing.Size(536, 20);
        this.label_teksti4.Text = "teksti4";

        this.text_teksti4.Location = new System.Drawing.Point(12, 342);
        this.text_teksti4.Multiline = true;
        this.text_teksti4.Name = "text_teksti4";
        this.text_teksti4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.text_teksti4.Size = new System.Drawing.Size(536, 60);
        this.text_teksti4.TabIndex = 6;

        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(12, 416);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(120, 37);
        this.button_tallenna.TabIndex = 7;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_poista.BackColor = System.Drawing.Color.Red;
        this.button_poista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_poista.Location = new System.Drawing.Point(145, 416);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(120, 37);
        this.button_poista.TabIndex = 8;
        this.button_poista.Text = "poista";
        this.button_poista.UseVisualStyleBackColor = false;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);

        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(428, 416);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(120, 37);
        this.button_sulje.TabIndex = 9;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(562, 466);
        this.Controls.Add(this.label_paivamaara);
        this.Controls.Add(this.date_paivamaara);
        this.Controls.Add(this.label_tyontekija);
        this.Controls.Add(this.combo_tyontekija);
        this.Controls.Add(this.label_asiakasryhma);
        this.Controls.Add(this.combo_asiakasryhma);
        this.Controls.Add(this.label_teksti1);
        this.Controls.Add(this.text_teksti1);
        this.Controls.Add(this.label_teksti2);
        this.Controls.Add(this.text_teksti2);
        this.Controls.Add(this.label_teksti3);
        this.Controls.Add(this.text_teksti3);
        this.Controls.Add(this.label_teksti4);
        this.Controls.Add(this.text_teksti4);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_poista);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "Arviolomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Arviolomake";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_paivamaara;
    private System.Windows.Forms.DateTimePicker date_paivamaara;
    private System.Windows.Forms.Label label_tyontekija;
    private System.Windows.Forms.ComboBox combo_tyontekija;
    private System.Windows.Forms.Label label_asiakasryhma;
    private System.Windows.Forms.ComboBox combo_asiakasryhma;
    private System.Windows.Forms.Label label_teksti1;
    private System.Windows.Forms.TextBox text_teksti1;
    private System.Windows.Forms.Label label_teksti2;
    private System.Windows.Forms.TextBox text_teksti2;
    private System.Windows.Forms.Label label_teksti3;
    private System.Windows.Forms.TextBox text_teksti3;
    private System.Windows.Forms.Label label_teksti4;
    private System.Windows.Forms.TextBox text_teksti4;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_poista;
    private System.Windows.Forms.Button button_sulje;
    private static readonly ILog log = LogManager.GetLogger(typeof(RatingForm));
}
