using System;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// About the program: its name and year version, and the licence it runs with (demo or the
/// licence code).
/// </summary>
public class Tietoja : BrivavikFormPohja
{
    private Label label_ohjelma;
    private Label label_lisenssi;
    private Button button_sulje;

    public Tietoja()
    {
        InitializeComponent();
        this.Text = Language.Translate("Tietoja", "form_otsikko");
        this.label_ohjelma.Text = AppConstants2.ohjelman_nimi + " " + LicenseForm.VuosiVersio;
        // A demo shows only the demo text. Otherwise the translated label is followed by the
        // licence code.
        if (LicenseForm.IsDemo)
            this.label_lisenssi.Text = Language.Translate("Tietoja", "demo");
        else
            this.label_lisenssi.Text = Language.Translate("Tietoja", "label_lisenssi") + " " + LicenseForm.LicenseCode;
        this.button_sulje.Text = Language.Translate("Tietoja", "button_sulje");
    }

    /// <summary>
    /// Sulje has no click handler. It closes the dialog through DialogResult OK, and as
    /// AcceptButton it also answers Enter.
    /// </summary>
    private void InitializeComponent()
    {
        this.label_ohjelma = new Label();
        this.label_lisenssi = new Label();
        this.button_sulje = new Button();
        this.SuspendLayout();
        // label_ohjelma
        this.label_ohjelma.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
        this.label_ohjelma.Location = new System.Drawing.Point(12, 12);
        this.label_ohjelma.Size = new System.Drawing.Size(360, 24);
        // label_lisenssi
        this.label_lisenssi.Location = new System.Drawing.Point(12, 48);
        this.label_lisenssi.Size = new System.Drawing.Size(360, 40);
        // button_sulje
        this.button_sulje.DialogResult = DialogResult.OK;
        this.button_sulje.Location = new System.Drawing.Point(272, 96);
        this.button_sulje.Size = new System.Drawing.Size(100, 25);
        // Tietoja
        this.AcceptButton = this.button_sulje;
        this.ClientSize = new System.Drawing.Size(384, 133);
        this.Controls.Add(this.label_ohjelma);
        this.Controls.Add(this.label_lisenssi);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.ResumeLayout(false);
    }
}
