/*
 * Edits one doctor's name, phone and sv number in a small dialog, either creating a new record or
 * changing one handed in by the calling DeliveryForm. On save the values go through the doctor DAO
 * and then back to that DeliveryForm so its own list shows the change, and the form closes.
 */
using System;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

public class DoctorForm : CascadingForm
{
    private DeliveryForm lahetel;
    /// <summary>
    /// Null until an existing doctor is passed in or a save creates one; whether it is null decides
    /// between insert and update.
    /// </summary>
    private Laakari laakari;

    /// <summary>
    /// Both constructors run this first, so the controls exist before paivitaTekstit and the
    /// prefilling write to them.
    /// </summary>
    private void yhteisetAlustukset()
    {
        InitializeComponent();
        paivitaTekstit();
    }

    public DoctorForm(DeliveryForm lahetelom)
    {
        yhteisetAlustukset();
        lahetel = lahetelom;
    }

    public DoctorForm(DeliveryForm lahetelom, Laakari vanha)
    {
        yhteisetAlustukset();
        lahetel = lahetelom;
        laakari = vanha;
        text_nimi.Text = laakari.Nimi;
        text_puhelin.Text = laakari.Puhelin;
        text_sv_numero.Text = laakari.Sv_numero;
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Laakarilomake", "form_otsikko");
        label_nimi.Text = Language.Translate("Laakarilomake", "label_nimi");
        label_puhelin.Text = Language.Translate("Laakarilomake", "label_puhelin");
        label_sv_numero.Text = Language.Translate("Laakarilomake", "label_sv_numero");
        button_sulje.Text = Language.Translate("Laakarilomake", "button_sulje");
        button_tallenna.Text = Language.Translate("Laakarilomake", "button_tallenna");
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        try
        {
            // Records whether the doctor was created here, because laakari is no longer null after
            // the next lines and can no longer tell an insert from an update.
            bool luotiin = false;
            if (laakari == null)
            {
                laakari = new Laakari();
                luotiin = true;
            }

            laakari.Nimi = text_nimi.Text;
            laakari.Puhelin = text_puhelin.Text;
            laakari.Sv_numero = text_sv_numero.Text;
            
            IDoctorDao laakari_la = SessionManager.GetDoctorDao();

            if (luotiin)
            {
                // The store is written before the DeliveryForm is told, so if the DAO call throws,
                // AddDoctor or UpdateDoctor is skipped.
                laakari_la.tallenna(laakari);
                lahetel.AddDoctor(laakari);
            }
            else
            {
                laakari_la.paivita(laakari);
                lahetel.UpdateDoctor(laakari);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }

        // Runs after success and after the error dialog alike, so a failed save also closes the
        // form.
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
        this.text_nimi = new System.Windows.Forms.TextBox();
        this.text_puhelin = new System.Windows.Forms.TextBox();
        this.text_sv_numero = new System.Windows.Forms.TextBox();
        this.label_nimi = new System.Windows.Forms.Label();
        this.label_puhelin = new System.Windows.Forms.Label();
        this.label_sv_numero = new System.Windows.Forms.Label();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_sulje = new System.Windows.Forms.Button();
        this.SuspendLayout();

        this.text_nimi.Location = new System.Drawing.Point(26, 45);
        this.text_nimi.Name = "text_nimi";
        this.text_nimi.Size = new System.Drawing.Size(222, 20);
        this.text_nimi.TabIndex = 0;

        this.text_puhelin.Location = new System.Drawing.Point(26, 105);
        this.text_puhelin.Name = "text_puhelin";
        this.text_puhelin.Size = new System.Drawing.Size(222, 20);
        this.text_puhelin.TabIndex = 1;

        this.text_sv_numero.Location = new System.Drawing.Point(26, 168);
        this.text_sv_numero.Name = "text_sv_numero";
        this.text_sv_numero.Size = new System.Drawing.Size(222, 20);
        this.text_sv_numero.TabIndex = 2;

        this.label_nimi.Location = new System.Drawing.Point(26, 19);
        this.label_nimi.Name = "label_nimi";
        this.label_nimi.Size = new System.Drawing.Size(100, 23);
        this.label_nimi.TabIndex = 3;
        this.label_nimi.Text = "nimi";
        this.label_nimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.label_puhelin.Location = new System.Drawing.Point(26, 79);
        this.label_puhelin.Name = "label_puhelin";
        this.label_puhelin.Size = new System.Drawing.Size(100, 23);
        this.label_puhelin.TabIndex = 4;
        this.label_puhelin.Text = "puhelin";
        this.label_puhelin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.label_sv_numero.Location = new System.Drawing.Point(26, 142);
        this.label_sv_numero.Name = "label_sv_numero";
        this.label_sv_numero.Size = new System.Drawing.Size(100, 23);
        this.label_sv_numero.TabIndex = 5;
        this.label_sv_numero.Text = "sv_numero";
        this.label_sv_numero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(26, 213);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(100, 37);
        this.button_tallenna.TabIndex = 6;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);

        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(149, 213);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(99, 37);
        this.button_sulje.TabIndex = 7;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(275, 276);
        this.Controls.Add(this.button_sulje);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.label_sv_numero);
        this.Controls.Add(this.label_puhelin);
        this.Controls.Add(this.label_nimi);
        this.Controls.Add(this.text_sv_numero);
        this.Controls.Add(this.text_puhelin);
        this.Controls.Add(this.text_nimi);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Laakarilomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Laakarilomake";
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button_sulje;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Label label_sv_numero;
    private System.Windows.Forms.Label label_puhelin;
    private System.Windows.Forms.Label label_nimi;
    private System.Windows.Forms.TextBox text_sv_numero;
    private System.Windows.Forms.TextBox text_puhelin;
    private System.Windows.Forms.TextBox text_nimi;
    private static readonly ILog log = LogManager.GetLogger(typeof(DoctorForm));
}
