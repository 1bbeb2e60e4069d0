using System;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

/// <summary>
/// Physiotherapy assessment of one customer, stored as a statement (Lausunto) of that customer
/// with its text as RTF, so it shows among the statements on the customer form. The customer
/// starts as the active one and can be picked on a customer form, which hands it back through
/// SetCustomer.
/// </summary>
public class PhysioAssessmentForm : CascadingForm
{
    /// <summary>
    /// Null until a customer is set; saving is refused while it is null.
    /// </summary>
    private Asiakas asiakas;

    public PhysioAssessmentForm(Asiakas asiakas)
    {
        InitializeComponent();
        paivitaTekstit();
        // Also called back from the customer form. Null shows the no-customer text instead of a
        // name.
        SetCustomer(asiakas);

        // Employees marked Poistettu 1 are left out. Nothing is preselected, so saving an
        // untouched list stores employee id 0.
        foreach (Tyontekija t in SessionManager.GetEmployees())
        {
            if (t.Poistettu != 1)
            {
                combo_tyontekija.Items.Add(t);
            }
        }
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Fysioselvityslomake", "form_otsikko");
        label_asiakas.Text = Language.Translate("Fysioselvityslomake", "label_asiakas");
        button_valitse_asiakas.Text = Language.Translate("Fysioselvityslomake", "button_valitse_asiakas");
        label_paivamaara.Text = Language.Translate("Fysioselvityslomake", "label_paivamaara");
        label_tyontekija.Text = Language.Translate("Fysioselvityslomake", "label_tyontekija");
        label_selvitys.Text = Language.Translate("Fysioselvityslomake", "label_selvitys");
        button_tallenna.Text = Language.Translate("Fysioselvityslomake", "button_tallenna");
        button_sulje.Text = Language.Translate("Fysioselvityslomake", "button_sulje");
    }

    public void SetCustomer(Asiakas asiakas)
    {
        this.asiakas = asiakas;
        if (asiakas == null)
        {
            text_asiakas.Text = Language.Translate("Fysioselvityslomake", "ei_asiakasta");
        }
        else
        {
            text_asiakas.Text = asiakas.ToString();
        }
    }

    private void Button_valitse_asiakasClick(object sender, EventArgs e)
    {
        CustomerForm asiakasvalinta = new CustomerForm();
        // Same MDI parent, so the picker opens inside the same main window.
        asiakasvalinta.MdiParent = this.MdiParent;
        // This form goes along so the picked customer can come back to it. The current customer
        // goes with it when there is one.
        if (asiakas == null)
        {
            asiakasvalinta.AvaaUusiFysioselvitys(this);
        }
        else
        {
            asiakasvalinta.AvaaUusiFysioselvitysJaAsiakas(this, asiakas);
        }
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        // Without a customer nothing is stored and the form stays open.
        if (asiakas == null)
        {
            MessageBoxEx msgbox = SessionManager.CreateMessageBox();
            msgbox.Caption = Language.Translate("Fysioselvityslomake", "ei_asiakasta_otsikko");
            msgbox.Text = Language.Translate("Fysioselvityslomake", "ei_asiakasta");
            msgbox.Show();
            return;
        }

        Lausunto selvitys = new Lausunto();
        selvitys.Asiakas_id = asiakas.Asiakas_id;
        Tyontekija tyontekija = combo_tyontekija.SelectedItem as Tyontekija;
        selvitys.Tyontekija_id = tyontekija == null ? 0 : tyontekija.Tyontekija_id;
        selvitys.Paivamaara = date_paivamaara.Value;
        // Stored as RTF rather than plain Text, so the formatting survives.
        selvitys.Isoteksti1 = rich_selvitys.Rtf;

        // On failure the form stays open so the written assessment is not lost. It closes only
        // after a successful store.
        try
        {
            SessionManager.getLausuntoDAO().tallenna(selvitys);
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
        this.label_asiakas = new System.Windows.Forms.Label();
        this.text_asiakas = new System.Windows.Forms.TextBox();
        this.button_valitse_asiakas = new System.Windows.Forms.Button();
        this.label_paivamaara = new System.Windows.Forms.Label();
        this.date_paivamaara = new System.Windows.Forms.DateTimePicker();
        this.label_tyontekija = new System.Windows.Forms.Label();
        this.combo_tyontekija = new System.Windows.Forms.ComboBox();
        this.label_selvitys = new System.Windows.Forms.Label();
        this.rich_selvitys = new System.Windows.Forms.RichTextBox();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.SuspendLayout();

        this.label_asiakas.Location = new System.Drawing.Point(12, 12);
        this.label_asiakas.Name = "label_asiakas";
        this.label_asiakas.Size = new System.Drawing.Size(250, 20);
        this.label_asiakas.Text = "asiakas";

        this.text_asiakas.Location = new System.Drawing.Point(12, 32);
        this.text_asiakas.Name = "text_asiakas";
        this.text_asiakas.ReadOnly = true;
        this.text_asiakas.Size = new System.Drawing.Size(250, 20);
        this.text_asiakas.TabStop = false;

        this.button_valitse_asiakas.Location = new System.Drawing.Point(275, 30);
        this.button_valitse_asiakas.Name = "button_valitse_asiakas";
        this.button_valitse_asiakas.Size = new System.Drawing.Size(150, 25);
        this.button_valitse_asiakas.TabIndex = 0;
        this.button_valitse_asiakas.Text = "valitse asiakas";
        this.button_valitse_asiakas.Click += new System.EventHandler(this.Button_valitse_asiakasClick);

        this.label_paivamaara.Location = new System.Drawing.Point(12, 64);
        this.label_paivamaara.Name = "label_paivamaara";
        this.label_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.label_paivamaara.Text = "paivamaara";

        this.date_paivamaara.Location = new System.Drawing.Point(12, 84);
        this.date_paivamaara.Name = "date_paivamaara";
        this.date_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.date_paivamaara.TabIndex = 1;

        this.label_tyontekija.Location = new System.Drawing.Point(175, 64);
        this.label_tyontekija.Name = "label_tyontekija";
        this.label_tyontekija.Size = new System.Drawing.Size(250, 20);
        this.label_tyontekija.Text = "tyontekija";

        this.combo_tyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_tyontekija.Location = new System.Drawing.Point(175, 84);
        this.combo_tyontekija.Name = "combo_tyontekija";
        this.combo_tyontekija.Size = new System.Drawing.Size(250, 21);
        this.combo_tyontekija.TabIndex = 2;

        this.label_selvitys.Location = new System.Drawing.Point(12, 116);
        this.label_selvitys.Name = "label_selvitys";
        this.label_selvitys.Size = new System.Drawing.Size(413, 20);
        this.label_selvitys.Text = "selvitys";

        this.rich_selvitys.Location = new System.Drawing.Point(12, 136);
        this.rich_selvitys.Name = "rich_selvitys";
        this.rich_selvitys.Size = new System.Drawing.Size(576, 300);
        this.rich_selvitys.TabIndex = 3;
        this.rich_selvitys.Text = "";

        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(12, 448);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(120, 37);
        this.button_tallenna.TabIndex = 4;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(468, 448);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(120, 37);
        this.button_sulje.TabIndex = 5;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(600, 498);
        this.Controls.Add(this.label_asiakas);
        this.Controls.Add(this.text_asiakas);
        this.Controls.Add(this.button_valitse_asiakas);
        this.Controls.Add(this.label_paivamaara);
        this.Controls.Add(this.date_paivamaara);
        this.Controls.Add(this.label_tyontekija);
        this.Controls.Add(this.combo_tyontekija);
        this.Controls.Add(this.label_selvitys);
        this.Controls.Add(this.rich_selvitys);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "Fysioselvityslomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Fysioselvityslomake";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_asiakas;
    private System.Windows.Forms.TextBox text_asiakas;
    private System.Windows.Forms.Button button_valitse_asiakas;
    private System.Windows.Forms.Label label_paivamaara;
    private System.Windows.Forms.DateTimePicker date_paivamaara;
    private System.Windows.Forms.Label label_tyontekija;
    private System.Windows.Forms.ComboBox combo_tyontekija;
    private System.Windows.Forms.Label label_selvitys;
    private System.Windows.Forms.RichTextBox rich_selvitys;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_sulje;
    private static readonly ILog log = LogManager.GetLogger(typeof(PhysioAssessmentForm));
}
