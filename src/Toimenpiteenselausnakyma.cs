using System;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

/// <summary>
/// Procedure (toimenpide) browser: the procedures a referral can name, with their code, name and
/// compensation. Deleting only sets Poistettu to 1, so referrals made earlier keep their copies.
/// </summary>
public class Toimenpiteenselausnakyma : CascadingForm
{
    /// <summary>
    /// If loading fails, the error is shown and the form still opens, with an empty list.
    /// </summary>
    public Toimenpiteenselausnakyma()
    {
        InitializeComponent();
        paivitaTekstit();

        try
        {
            foreach (Toimenpide t in SessionManager.annaToimenpideDAO().annaKaikki())
            {
                if (t.Poistettu != 1)
                {
                    listBox1.Items.Add(t);
                }
            }
            // Selecting the first item fires SelectedIndexChanged, which fills the fields. An
            // empty list leaves them blank.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Toimenpiteenselausnakyma", "form_otsikko");
        label_lista.Text = Language.Translate("Toimenpiteenselausnakyma", "label_lista");
        label_koodi.Text = Language.Translate("Toimenpiteenselausnakyma", "label_koodi");
        label_nimi.Text = Language.Translate("Toimenpiteenselausnakyma", "label_nimi");
        label_korvaus.Text = Language.Translate("Toimenpiteenselausnakyma", "label_korvaus");
        button_uusi.Text = Language.Translate("Toimenpiteenselausnakyma", "button_uusi");
        button_tallenna.Text = Language.Translate("Toimenpiteenselausnakyma", "button_tallenna");
        button_poista.Text = Language.Translate("Toimenpiteenselausnakyma", "button_poista");
        button_sulje.Text = Language.Translate("Toimenpiteenselausnakyma", "button_sulje");
    }

    private void ListBox1SelectedIndexChanged(object sender, EventArgs e)
    {
        Toimenpide t = listBox1.SelectedItem as Toimenpide;
        // With no selection, the fields keep whatever they showed before.
        if (t == null)
        {
            return;
        }
        text_koodi.Text = t.Koodi;
        text_nimi.Text = t.Nimi;
        text_korvaus.Text = t.Korvaus.ToString();
    }

    private void Button_uusiClick(object sender, EventArgs e)
    {
        Toimenpide t = new Toimenpide();
        // Only the name gets a placeholder. The code and compensation keep their defaults until
        // edited and saved.
        t.Nimi = Language.Translate("Toimenpiteenselausnakyma", "uusi_toimenpide");

        try
        {
            // The new procedure is listed only once it has been stored.
            SessionManager.annaToimenpideDAO().tallenna(t);
            listBox1.Items.Add(t);
            // Selecting the new item copies its values into the fields.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        Toimenpide t = listBox1.SelectedItem as Toimenpide;
        if (t == null)
        {
            return;
        }
        // The compensation is parsed before any field is assigned, so a bad number leaves the
        // procedure untouched.
        double korvaus = 0.0;
        try
        {
            // Input that is empty or not a number throws FormatException, which shows the message
            // box instead of saving.
            korvaus = Convert.ToDouble(text_korvaus.Text);
        }
        catch (FormatException)
        {
            MessageBoxEx mbox = SessionManager.CreateMessageBox();
            mbox.Caption = Language.Translate("Toimenpiteenselausnakyma", "virhe_korvaus_otsikko");
            mbox.Text = Language.Translate("Toimenpiteenselausnakyma", "virhe_korvaus");
            mbox.Show();
            return;
        }

        t.Koodi = text_koodi.Text;
        t.Nimi = text_nimi.Text;
        t.Korvaus = korvaus;

        try
        {
            SessionManager.annaToimenpideDAO().paivita(t);
            // Setting the item again redraws its text.
            listBox1.Items[listBox1.SelectedIndex] = t;
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    private void Button_poistaClick(object sender, EventArgs e)
    {
        Toimenpide t = listBox1.SelectedItem as Toimenpide;
        if (t == null)
        {
            return;
        }
        MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
        kysymys.Caption = Language.Translate("Toimenpiteenselausnakyma", "poisto_otsikko");
        kysymys.Text = Language.Translate("Toimenpiteenselausnakyma", "haluatko_poistaa");
        if (kysymys.Show() != "kylla")
        {
            return;
        }

        try
        {
            // The procedure is only marked as deleted and updated, so earlier referrals keep their
            // copies.
            t.Poistettu = 1;
            SessionManager.annaToimenpideDAO().paivita(t);
            listBox1.Items.Remove(t);
            // Selection moves to the last item. For example, removing one of 3 items leaves 2 and
            // selects index 1. When the list becomes empty, -1 clears the selection and the fields
            // keep the removed procedure's values.
            listBox1.SelectedIndex = listBox1.Items.Count - 1;
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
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
        this.label_lista = new System.Windows.Forms.Label();
        this.listBox1 = new System.Windows.Forms.ListBox();
        this.label_koodi = new System.Windows.Forms.Label();
        this.text_koodi = new System.Windows.Forms.TextBox();
        this.label_nimi = new System.Windows.Forms.Label();
        this.text_nimi = new System.Windows.Forms.TextBox();
        this.label_korvaus = new System.Windows.Forms.Label();
        this.text_korvaus = new System.Windows.Forms.TextBox();
        this.button_uusi = new System.Windows.Forms.Button();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.SuspendLayout();

        this.label_lista.Location = new System.Drawing.Point(12, 12);
        this.label_lista.Name = "label_lista";
        this.label_lista.Size = new System.Drawing.Size(300, 20);
        this.label_lista.Text = "toimenpiteet";

        this.listBox1.Location = new System.Drawing.Point(12, 32);
        this.listBox1.Name = "listBox1";
        this.listBox1.Size = new System.Drawing.Size(300, 290);
        this.listBox1.TabIndex = 0;
        this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1SelectedIndexChanged);

        this.label_koodi.Location = new System.Drawing.Point(325, 12);
        this.label_koodi.Name = "label_koodi";
        this.label_koodi.Size = new System.Drawing.Size(220, 20);
        this.label_koodi.Text = "koodi";

        this.text_koodi.Location = new System.Drawing.Point(325, 32);
        this.text_koodi.Name = "text_koodi";
        this.text_koodi.Size = new System.Drawing.Size(220, 20);
        this.text_koodi.TabIndex = 1;

        this.label_nimi.Location = new System.Drawing.Point(325, 62);
        this.label_nimi.Name = "label_nimi";
        this.label_nimi.Size = new System.Drawing.Size(220, 20);
        this.label_nimi.Text = "nimi";

        this.text_nimi.Location = new System.Drawing.Point(325, 82);
        this.text_nimi.Name = "text_nimi";
        this.text_nimi.Size = new System.Drawing.Size(220, 20);
        this.text_nimi.TabIndex = 2;

        this.label_korvaus.Location = new System.Drawing.Point(325, 112);
        this.label_korvaus.Name = "label_korvaus";
        this.label_korvaus.Size = new System.Drawing.Size(220, 20);
        this.label_korvaus.Text = "korvaus";

        this.text_korvaus.Location = new System.Drawing.Point(325, 132);
        this.text_korvaus.Name = "text_korvaus";
        this.text_korvaus.Size = new System.Drawing.Size(220, 20);
        this.text_korvaus.TabIndex = 3;

        this.button_uusi.BackColor = System.Drawing.Color.Lime;
        this.button_uusi.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_uusi.Location = new System.Drawing.Point(325, 170);
        this.button_uusi.Name = "button_uusi";
        this.button_uusi.Size = new System.Drawing.Size(105, 37);
        this.button_uusi.TabIndex = 4;
        this.button_uusi.Text = "uusi";
        this.button_uusi.UseVisualStyleBackColor = false;
        this.button_uusi.Click += new System.EventHandler(this.Button_uusiClick);

        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(440, 170);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(105, 37);
        this.button_tallenna.TabIndex = 5;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_poista.BackColor = System.Drawing.Color.Red;
        this.button_poista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_poista.Location = new System.Drawing.Point(325, 215);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(105, 37);
        this.button_poista.TabIndex = 6;
        this.button_poista.Text = "poista";
        this.button_poista.UseVisualStyleBackColor = false;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);

        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(440, 285);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(105, 37);
        this.button_sulje.TabIndex = 7;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(558, 336);
        this.Controls.Add(this.label_lista);
        this.Controls.Add(this.listBox1);
        this.Controls.Add(this.label_koodi);
        this.Controls.Add(this.text_koodi);
        this.Controls.Add(this.label_nimi);
        this.Controls.Add(this.text_nimi);
        this.Controls.Add(this.label_korvaus);
        this.Controls.Add(this.text_korvaus);
        this.Controls.Add(this.button_uusi);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_poista);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.Name = "Toimenpiteenselausnakyma";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Toimenpiteenselausnakyma";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_lista;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Label label_koodi;
    private System.Windows.Forms.TextBox text_koodi;
    private System.Windows.Forms.Label label_nimi;
    private System.Windows.Forms.TextBox text_nimi;
    private System.Windows.Forms.Label label_korvaus;
    private System.Windows.Forms.TextBox text_korvaus;
    private System.Windows.Forms.Button button_uusi;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_poista;
    private System.Windows.Forms.Button button_sulje;
    private static readonly ILog log = LogManager.GetLogger(typeof(Toimenpiteenselausnakyma));
}
