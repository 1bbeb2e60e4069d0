/*
 * Shows a fixed-size, centred dialog with an instruction label, a checkbox and buttons, all texts
 * taken from Language.Translate under the "TarkastaAdminOikeudetLomake" section. Continuing closes
 * the form with DialogResult Yes when the box is ticked and No otherwise. Closing ends the whole
 * process instead.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Tarkasta ohjelman ajo-oikeudet.
/// </summary>

public class AdminRightsForm : asiakashallinta.BrivavikFormPohja {

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button_ohje;
    private System.Windows.Forms.Button button_sulje;
    private System.Windows.Forms.Button button_jatka;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.Label label1;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        this.button_jatka = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.label1 = new System.Windows.Forms.Label();
        this.checkBox1 = new System.Windows.Forms.CheckBox();
        this.button_ohje = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // button_jatka
        // 
        this.button_jatka.BackColor = System.Drawing.Color.Red;
        this.button_jatka.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_jatka.Location = new System.Drawing.Point(12, 163);
        this.button_jatka.Name = "button_jatka";
        this.button_jatka.Size = new System.Drawing.Size(104, 33);
        this.button_jatka.TabIndex = 0;
        this.button_jatka.Text = "jatka";
        this.button_jatka.UseVisualStyleBackColor = false;
        this.button_jatka.Click += new System.EventHandler(this.Button_jatkaClick);
        // 
        // button_sulje
        // 
        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(302, 163);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(104, 33);
        this.button_sulje.TabIndex = 1;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(394, 77);
        this.label1.TabIndex = 2;
        this.label1.Text = "label1";
        // 
        // checkBox1
        // 
        this.checkBox1.Location = new System.Drawing.Point(12, 104);
        this.checkBox1.Name = "checkBox1";
        this.checkBox1.Size = new System.Drawing.Size(394, 24);
        this.checkBox1.TabIndex = 3;
        this.checkBox1.Text = "checkBox1";
        this.checkBox1.UseVisualStyleBackColor = true;
        // 
        // button_ohje
        // 
        this.button_ohje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_ohje.Location = new System.Drawing.Point(160, 163);
        this.button_ohje.Name = "button_ohje";
        this.button_ohje.Size = new System.Drawing.Size(104, 33);
        this.button_ohje.TabIndex = 4;
        this.button_ohje.Text = "ohje";
        this.button_ohje.UseVisualStyleBackColor = true;
        this.button_ohje.Click += new System.EventHandler(this.Button_ohjeClick);
        // 
        // TarkastaAdminOikeudetLomake
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(418, 208);
        this.Controls.Add(this.button_ohje);
        this.Controls.Add(this.checkBox1);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.button_sulje);
        this.Controls.Add(this.button_jatka);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TarkastaAdminOikeudetLomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "TarkastaAdminOikeudetLomake";
        this.ResumeLayout(false);

    }

    #endregion

    public AdminRightsForm() {
        InitializeComponent();
        // Must follow InitializeComponent, which creates the controls; it replaces their
        // placeholder texts with translations.
        paivitaTekstit();

        this.button_ohje.Visible = false;
    }

    private void paivitaTekstit() {
        this.Text = Language.Translate("TarkastaAdminOikeudetLomake", "form_otsikko");
        this.label1.Text = Language.Translate("TarkastaAdminOikeudetLomake", "label_ohje");
        this.checkBox1.Text = Language.Translate("TarkastaAdminOikeudetLomake", "check_ala_nayta");

        this.button_jatka.Text	= Language.Translate("TarkastaAdminOikeudetLomake", "button_jatka");
        this.button_ohje.Text		= Language.Translate("TarkastaAdminOikeudetLomake", "button_ohje");
        this.button_sulje.Text	= Language.Translate("TarkastaAdminOikeudetLomake", "button_sulje");
    }

    private void Button_jatkaClick(object sender, System.EventArgs e) {
        // Ticked gives Yes and unticked gives No, so a caller reading the result of this button
        // sees only those two values.
        this.DialogResult = this.checkBox1.Checked == false
                            ? DialogResult.No
                            : DialogResult.Yes;

        Close();
    }

    private void Button_ohjeClick(object sender, System.EventArgs e) {

    }

    private void Button_suljeClick(object sender, System.EventArgs e) {
        // Exits the process at once with code 0 instead of closing the form, so no DialogResult
        // reaches the code that opened it.
        Environment.Exit(0);
    }
}
