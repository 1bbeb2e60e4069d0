using System;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

/// <summary>
/// Medical statement (lausunto) of a customer. The text is kept as RTF in Isoteksti1, which the
/// customer form shows as such. Diagnoses from the ICD-10 list are written into the text.
/// </summary>
public class StatementForm : CascadingForm
{
    private CustomerForm asiakaslomake;
    private Asiakas asiakas;

    /// <summary>
    /// Null until a new statement is saved.
    /// </summary>
    private Lausunto lausunto;

    /// <summary>
    /// Shared setup for both constructors. InitializeComponent runs first because the lines after
    /// it fill controls that it creates.
    /// </summary>
    private void yhteisetAlustukset(CustomerForm asiakaslomake, Asiakas asiakas)
    {
        InitializeComponent();
        paivitaTekstit();
        this.asiakaslomake = asiakaslomake;
        this.asiakas = asiakas;
        text_asiakas.Text = asiakas.ToString();

        foreach (Tyontekija t in SessionManager.GetEmployees())
        {
            // Employees with Poistettu set to 1 are not offered, so they cannot be picked for a
            // new or edited statement.
            if (t.Poistettu != 1)
            {
                combo_tyontekija.Items.Add(t);
            }
        }

        // The list is read from its file once, on first use.
        if (Diagnoosi.Diagnoosit.Count == 0)
        {
            Diagnoosi.lueDiagnoosit();
        }
        foreach (Diagnoosi d in Diagnoosi.Diagnoosit)
        {
            combo_diagnoosi.Items.Add(d);
        }

        // At the start, the label describes the box's default font. Later it follows the
        // selection.
        label_fontti.Text = AppHelpers.FontDescription(rich_teksti.Font);
    }

    public StatementForm(CustomerForm asiakaslomake, Asiakas asiakas)
    {
        yhteisetAlustukset(asiakaslomake, asiakas);
        // A statement not yet saved has nothing to delete. Delete stays off because its handler
        // works on lausunto, which is still null here.
        button_poista.Enabled = false;
    }

    public StatementForm(CustomerForm asiakaslomake, Asiakas asiakas, Lausunto lausunto)
    {
        yhteisetAlustukset(asiakaslomake, asiakas);
        this.lausunto = lausunto;
        // Matching runs over the listed employees only. If the statement's employee is not listed,
        // no item is selected.
        foreach (Tyontekija t in combo_tyontekija.Items)
        {
            if (t.Tyontekija_id == lausunto.Tyontekija_id)
            {
                combo_tyontekija.SelectedItem = t;
            }
        }
        date_paivamaara.Value = lausunto.Paivamaara;
        rich_teksti.Rtf = lausunto.Isoteksti1;
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Lausuntolomake", "form_otsikko");
        label_asiakas.Text = Language.Translate("Lausuntolomake", "label_asiakas");
        label_paivamaara.Text = Language.Translate("Lausuntolomake", "label_paivamaara");
        label_tyontekija.Text = Language.Translate("Lausuntolomake", "label_tyontekija");
        label_diagnoosi.Text = Language.Translate("Lausuntolomake", "label_diagnoosi");
        button_lisaa_diagnoosi.Text = Language.Translate("Lausuntolomake", "button_lisaa_diagnoosi");
        button_fontti.Text = Language.Translate("Lausuntolomake", "button_fontti");
        button_tallenna.Text = Language.Translate("Lausuntolomake", "button_tallenna");
        button_poista.Text = Language.Translate("Lausuntolomake", "button_poista");
        button_sulje.Text = Language.Translate("Lausuntolomake", "button_sulje");
    }

    private void Button_lisaa_diagnoosiClick(object sender, EventArgs e)
    {
        if (combo_diagnoosi.SelectedItem == null)
        {
            return;
        }
        // SelectedText replaces the current selection, or inserts at the caret if nothing is
        // selected. Each diagnosis ends with a line break, so repeated adds land on separate
        // lines.
        rich_teksti.SelectedText = combo_diagnoosi.SelectedItem.ToString() + "\n";
    }

    private void Button_fonttiClick(object sender, EventArgs e)
    {
        FontDialog fonttivalinta = new FontDialog();
        // SelectionFont is null when the selection mixes fonts. The dialog then starts from the
        // box's own font.
        fonttivalinta.Font = rich_teksti.SelectionFont ?? rich_teksti.Font;
        if (fonttivalinta.ShowDialog() == DialogResult.OK)
        {
            // Only the selected text, or text typed at the caret, gets the new font. The rest of
            // the text keeps its own fonts.
            rich_teksti.SelectionFont = fonttivalinta.Font;
            label_fontti.Text = AppHelpers.FontDescription(fonttivalinta.Font);
        }
    }

    private void Rich_tekstiSelectionChanged(object sender, EventArgs e)
    {
        // A selection of mixed fonts has no single font to describe.
        if (rich_teksti.SelectionFont != null)
        {
            label_fontti.Text = AppHelpers.FontDescription(rich_teksti.SelectionFont);
        }
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        // Whether the statement is new is decided before lausunto is created, so this click
        // chooses between insert and update correctly.
        bool uusi = lausunto == null;
        if (uusi)
        {
            lausunto = new Lausunto();
            lausunto.Asiakas_id = asiakas.Asiakas_id;
        }
        Tyontekija tyontekija = combo_tyontekija.SelectedItem as Tyontekija;
        // With no employee selected, the statement is stored with employee id 0.
        lausunto.Tyontekija_id = tyontekija == null ? 0 : tyontekija.Tyontekija_id;
        lausunto.Paivamaara = date_paivamaara.Value;
        lausunto.Isoteksti1 = rich_teksti.Rtf;

        try
        {
            ILausuntoDAO dao = SessionManager.getLausuntoDAO();
            if (uusi)
            {
                dao.tallenna(lausunto);
            }
            else
            {
                dao.paivita(lausunto);
            }
            // The customer form is told only after the store call returned without an exception.
            asiakaslomake.lausuntoTallennettu(lausunto);
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
            // If storing fails, the form stays open with everything the user entered.
            return;
        }
        Close();
    }

    private void Button_poistaClick(object sender, EventArgs e)
    {
        MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
        kysymys.Caption = Language.Translate("Lausuntolomake", "poisto_otsikko");
        kysymys.Text = Language.Translate("Lausuntolomake", "haluatko_poistaa");
        // Any answer other than "kylla" cancels the deletion.
        if (kysymys.Show() != "kylla")
        {
            return;
        }

        try
        {
            // Deletion only sets Poistettu to 1 and updates the row. The statement stays in
            // storage.
            lausunto.Poistettu = 1;
            SessionManager.getLausuntoDAO().paivita(lausunto);
            asiakaslomake.lausuntoPoistettu(lausunto);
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
        this.label_paivamaara = new System.Windows.Forms.Label();
        this.date_paivamaara = new System.Windows.Forms.DateTimePicker();
        this.label_tyontekija = new System.Windows.Forms.Label();
        this.combo_tyontekija = new System.Windows.Forms.ComboBox();
        this.label_diagnoosi = new System.Windows.Forms.Label();
        this.combo_diagnoosi = new System.Windows.Forms.ComboBox();
        this.button_lisaa_diagnoosi = new System.Windows.Forms.Button();
        this.button_fontti = new System.Windows.Forms.Button();
        this.label_fontti = new System.Windows.Forms.Label();
        this.rich_teksti = new System.Windows.Forms.RichTextBox();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.SuspendLayout();

        this.label_asiakas.Location = new System.Drawing.Point(12, 12);
        this.label_asiakas.Name = "label_asiakas";
        this.label_asiakas.Size = new System.Drawing.Size(200, 20);
        this.label_asiakas.Text = "asiakas";

        this.text_asiakas.Location = new System.Drawing.Point(12, 32);
        this.text_asiakas.Name = "text_asiakas";
        this.text_asiakas.ReadOnly = true;
        this.text_asiakas.Size = new System.Drawing.Size(200, 20);
        this.text_asiakas.TabStop = false;

        this.label_paivamaara.Location = new System.Drawing.Point(225, 12);
        this.label_paivamaara.Name = "label_paivamaara";
        this.label_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.label_paivamaara.Text = "paivamaara";

        this.date_paivamaara.Location = new System.Drawing.Point(225, 32);
        this.date_paivamaara.Name = "date_paivamaara";
        this.date_paivamaara.Size = new System.Drawing.Size(150, 20);
        this.date_paivamaara.TabIndex = 0;

        this.label_tyontekija.Location = new System.Drawing.Point(388, 12);
        this.label_tyontekija.Name = "label_tyontekija";
        this.label_tyontekija.Size = new System.Drawing.Size(200, 20);
        this.label_tyontekija.Text = "tyontekija";

        this.combo_tyontekija.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_tyontekija.Location = new System.Drawing.Point(388, 32);
        this.combo_tyontekija.Name = "combo_tyontekija";
        this.combo_tyontekija.Size = new System.Drawing.Size(200, 21);
        this.combo_tyontekija.TabIndex = 1;

        this.label_diagnoosi.Location = new System.Drawing.Point(12, 64);
        this.label_diagnoosi.Name = "label_diagnoosi";
        this.label_diagnoosi.Size = new System.Drawing.Size(200, 20);
        this.label_diagnoosi.Text = "diagnoosi";

        this.combo_diagnoosi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.combo_diagnoosi.Location = new System.Drawing.Point(12, 84);
        this.combo_diagnoosi.Name = "combo_diagnoosi";
        this.combo_diagnoosi.Size = new System.Drawing.Size(363, 21);
        this.combo_diagnoosi.TabIndex = 2;

        this.button_lisaa_diagnoosi.Location = new System.Drawing.Point(388, 82);
        this.button_lisaa_diagnoosi.Name = "button_lisaa_diagnoosi";
        this.button_lisaa_diagnoosi.Size = new System.Drawing.Size(200, 25);
        this.button_lisaa_diagnoosi.TabIndex = 3;
        this.button_lisaa_diagnoosi.Text = "lisaa diagnoosi";
        this.button_lisaa_diagnoosi.Click += new System.EventHandler(this.Button_lisaa_diagnoosiClick);

        this.button_fontti.Location = new System.Drawing.Point(12, 116);
        this.button_fontti.Name = "button_fontti";
        this.button_fontti.Size = new System.Drawing.Size(120, 25);
        this.button_fontti.TabIndex = 4;
        this.button_fontti.Text = "fontti";
        this.button_fontti.Click += new System.EventHandler(this.Button_fonttiClick);

        this.label_fontti.Location = new System.Drawing.Point(145, 116);
        this.label_fontti.Name = "label_fontti";
        this.label_fontti.Size = new System.Drawing.Size(443, 25);
        this.label_fontti.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.rich_teksti.Location = new System.Drawing.Point(12, 148);
        this.rich_teksti.Name = "rich_teksti";
        this.rich_teksti.Size = new System.Drawing.Size(576, 300);
        this.rich_teksti.TabIndex = 5;
        this.rich_teksti.Text = "";
        this.rich_teksti.SelectionChanged += new System.EventHandler(this.Rich_tekstiSelectionChanged);

        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(12, 460);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(120, 37);
        this.button_tallenna.TabIndex = 6;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_poista.BackColor = System.Drawing.Color.Red;
        this.button_poista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_poista.Location = new System.Drawing.Point(145, 460);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(120, 37);
        this.button_poista.TabIndex = 7;
        this.button_poista.Text = "poista";
        this.button_poista.UseVisualStyleBackColor = false;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);

        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(468, 460);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(120, 37);
        this.button_sulje.TabIndex = 8;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(600, 510);
        this.Controls.Add(this.label_asiakas);
        this.Controls.Add(this.text_asiakas);
        this.Controls.Add(this.label_paivamaara);
        this.Controls.Add(this.date_paivamaara);
        this.Controls.Add(this.label_tyontekija);
        this.Controls.Add(this.combo_tyontekija);
        this.Controls.Add(this.label_diagnoosi);
        this.Controls.Add(this.combo_diagnoosi);
        this.Controls.Add(this.button_lisaa_diagnoosi);
        this.Controls.Add(this.button_fontti);
        this.Controls.Add(this.label_fontti);
        this.Controls.Add(this.rich_teksti);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_poista);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "Lausuntolomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Lausuntolomake";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_asiakas;
    private System.Windows.Forms.TextBox text_asiakas;
    private System.Windows.Forms.Label label_paivamaara;
    private System.Windows.Forms.DateTimePicker date_paivamaara;
    private System.Windows.Forms.Label label_tyontekija;
    private System.Windows.Forms.ComboBox combo_tyontekija;
    private System.Windows.Forms.Label label_diagnoosi;
    private System.Windows.Forms.ComboBox combo_diagnoosi;
    private System.Windows.Forms.Button button_lisaa_diagnoosi;
    private System.Windows.Forms.Button button_fontti;
    private System.Windows.Forms.Label label_fontti;
    private System.Windows.Forms.RichTextBox rich_teksti;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_poista;
    private System.Windows.Forms.Button button_sulje;
    private static readonly ILog log = LogManager.GetLogger(typeof(StatementForm));
}
