/*
 * Reports an exception to the user: OnUnhandledException casts the event's ExceptionObject to
 * Exception and shows an ExceptionDialog modally. The dialog's constructor logs the full exception
 * text through log4net, copies it into a read-only text box, and fills labels from the
 * "Virhelomake" translation section. When that text mentions OnStartPrint, the detail controls are
 * hidden and a print-specific heading replaces the generic one. From the dialog the user can
 * continue, which only closes it, or close, which ends the process.
 */
using System;
using System.Windows.Forms;
using log4net;

/// <summary>
/// Virhelomake, joka näytetään käsittelemättömän virheen yhteydessä.
/// </summary>
public class ExceptionDialog : asiakashallinta.BrivavikFormPohja {
    /// <summary>
    /// Static logger tied to this type; "new" hides an inherited member of the same name, so code
    /// here logs under ExceptionDialog.
    /// </summary>
    private static new ILog log = LogManager.GetLogger(typeof(ExceptionDialog));
    /// <summary>
    /// Keeps the original exception so the send handler can pass it to SendErrorReport.
    /// </summary>
    private Exception virhe;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TextBox text_pitka;
	private System.Windows.Forms.Label label_ohje;
	private System.Windows.Forms.Label label_pitka;
	private System.Windows.Forms.Label label_otsikko;
	private System.Windows.Forms.RadioButton radio_anonyymi;
	private System.Windows.Forms.RadioButton radio_laaja;
	private System.Windows.Forms.Button button_laheta;
	private System.Windows.Forms.Button button_sulje;
	private System.Windows.Forms.Button button_jatka;
	private System.Windows.Forms.Label label_lisatiedot;
	private System.Windows.Forms.TextBox textLisatiedot;
	public ExceptionDialog(Exception ex)
	{
		virhe = ex;
		this.InitializeComponent();
        log.Error(ex.ToString());
        text_pitka.Text = ex.ToString();

        paivitaTekstit();

        // Matches anywhere in ToString, which includes the stack trace, so an exception raised
        // below a method named OnStartPrint takes this branch even when its message does not
        // mention it.
        if (ex.ToString().Contains("OnStartPrint")) {
            // Virhe tulostuksen yhteydessä, piilotetaan turhat ja näytetään yksinkertaiset ohjeet
            this.button_laheta.Visible = false;
            this.radio_anonyymi.Visible = false;
            this.radio_laaja.Visible = false;
            this.label_ohje.Visible = false;
            this.label_pitka.Visible = false;
            this.text_pitka.Visible = false;

            // Works only because paivitaTekstit ran first; set any earlier, this heading would be
            // overwritten by the generic one.
            this.label_otsikko.Text = Language.Translate("Virhelomake", "label_otsikko_tulostus");
        }

        this.button_laheta.Visible = false; // Lähetystoiminto ei ole käytössä
	}

    private void paivitaTekstit() {
        this.Text                   = Language.Translate("Virhelomake", "form_otsikko");

        // Format puts the product name into the translation's {0} placeholder; a translation
        // referring to {1} or higher would make Format throw FormatException.
        this.label_otsikko.Text     = String.Format(Language.Translate("Virhelomake", "label_otsikko"), "CRM Reservations");
        this.label_pitka.Text		= Language.Translate("Virhelomake", "label_pitka");
        this.label_ohje.Text		= Language.Translate("Virhelomake", "label_ohje");
        this.label_lisatiedot.Text  = Language.Translate("Virhelomake", "label_lisatiedot");
        this.radio_laaja.Text       = Language.Translate("Virhelomake", "radio_laaja");
        this.radio_anonyymi.Text    = Language.Translate("Virhelomake", "radio_anonyymi");
        this.button_laheta.Text		= Language.Translate("Virhelomake", "button_laheta");
        this.button_jatka.Text		= Language.Translate("Virhelomake", "button_jatka");
        this.button_sulje.Text		= Language.Translate("Virhelomake", "button_sulje");
    }

	private void Button_jatkaClick(object sender, System.EventArgs e)
	{
        this.Close();
	}
	private void Button_suljeClick(object sender, System.EventArgs e)
	{
        Environment.Exit(0);
	}
	private void Button_lahetaClick(object sender, System.EventArgs e)
	{
        // Passes the anonymity choice from radio_anonyymi, a fixed false for huomio, and the
        // user's extra text, which the text box limits to 1024 characters; the result only picks
        // which translated message box is shown.
        if (SendErrorReport(virhe, radio_anonyymi.Checked, false, textLisatiedot.Text)) {
           
            Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
            viesti.Caption = Language.Translate("Virhelomake", "lahetetty_otsikko");
            viesti.Text = String.Format(Language.Translate("Virhelomake", "lahetetty"), "CRM Reservations");
            viesti.Show();            
            
        } else {
            Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
            viesti.Caption = Language.Translate("Virhelomake", "virhe_otsikko");
            viesti.Text = String.Format(Language.Translate("Virhelomake", "virhe"), "CRM Reservations");
            viesti.Show();
        }
	}

    /// <summary>
    /// Virheraportin lähetys ei ole käytössä, palauttaa aina true.
    /// </summary>
    /// <param name="ex">Virheen tiedot</param>
    /// <param name="anonyymi">Anonyymi?</param>
    /// <param name="huomio">Tarvitaanko yhteydenottoa?</param>
    /// <param name="kuvaus">Virheilmoituksen kuvaus</param>
    public static Boolean SendErrorReport(Exception ex, Boolean anonyymi, Boolean huomio, String kuvaus) {
        return true;
	}
	private void Virhelomake_Shown(object sender, System.EventArgs e)
	{
        // Runs on the Shown event, so the caret is in the extra-info box as soon as the dialog
        // appears.
        this.textLisatiedot.Focus();
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
            this.label_otsikko = new System.Windows.Forms.Label();
            this.label_pitka = new System.Windows.Forms.Label();
            this.text_pitka = new System.Windows.Forms.TextBox();
            this.button_jatka = new System.Windows.Forms.Button();
            this.button_sulje = new System.Windows.Forms.Button();
            this.button_laheta = new System.Windows.Forms.Button();
            this.label_ohje = new System.Windows.Forms.Label();
            this.radio_laaja = new System.Windows.Forms.RadioButton();
            this.radio_anonyymi = new System.Windows.Forms.RadioButton();
            this.label_lisatiedot = new System.Windows.Forms.Label();
            this.textLisatiedot = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_otsikko
            // 
            this.label_otsikko.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_otsikko.Location = new System.Drawing.Point(12, 9);
            this.label_otsikko.Name = "label_otsikko";
            this.label_otsikko.Size = new System.Drawing.Size(424, 78);
            this.label_otsikko.TabIndex = 0;
            this.label_otsikko.Text = "otsikko";
            // 
            // label_pitka
            // 
            this.label_pitka.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_pitka.Location = new System.Drawing.Point(12, 87);
            this.label_pitka.Name = "label_pitka";
            this.label_pitka.Size = new System.Drawing.Size(424, 18);
            this.label_pitka.TabIndex = 3;
            this.label_pitka.Text = "pitka virhe";
            this.label_pitka.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // text_pitka
            // 
            this.text_pitka.Location = new System.Drawing.Point(12, 108);
            this.text_pitka.Multiline = true;
            this.text_pitka.Name = "text_pitka";
            this.text_pitka.ReadOnly = true;
            this.text_pitka.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.text_pitka.Size = new System.Drawing.Size(424, 35);
            this.text_pitka.TabIndex = 4;
            // 
            // button_jatka
            // 
            this.button_jatka.BackColor = System.Drawing.Color.Red;
            this.button_jatka.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_jatka.Location = new System.Drawing.Point(185, 398);
            this.button_jatka.Name = "button_jatka";
            this.button_jatka.Size = new System.Drawing.Size(100, 32);
            this.button_jatka.TabIndex = 5;
            this.button_jatka.Text = "jatka";
            this.button_jatka.UseVisualStyleBackColor = false;
            this.button_jatka.Click += new System.EventHandler(this.Button_jatkaClick);
            // 
            // button_sulje
            // 
            this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
            this.button_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_sulje.Location = new System.Drawing.Point(291, 398);
            this.button_sulje.Name = "button_sulje";
            this.button_sulje.Size = new System.Drawing.Size(145, 32);
            this.button_sulje.TabIndex = 6;
            this.button_sulje.Text = "sulje";
            this.button_sulje.UseVisualStyleBackColor = false;
            this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
            // 
            // button_laheta
            // 
            this.button_laheta.BackColor = System.Drawing.Color.Lime;
            this.button_laheta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_laheta.Location = new System.Drawing.Point(12, 398);
            this.button_laheta.Name = "button_laheta";
            this.button_laheta.Size = new System.Drawing.Size(167, 32);
            this.button_laheta.TabIndex = 7;
            this.button_laheta.Text = "laheta";
            this.button_laheta.UseVisualStyleBackColor = false;
            this.button_laheta.Click += new System.EventHandler(this.Button_lahetaClick);
            // 
            // label_ohje
            // 
            this.label_ohje.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_ohje.Location = new System.Drawing.Point(9, 310);
            this.label_ohje.Name = "label_ohje";
            this.label_ohje.Size = new System.Drawing.Size(424, 58);
            this.label_ohje.TabIndex = 8;
            this.label_ohje.Text = "ohje";
            // 
            // radio_laaja
            // 
            this.radio_laaja.Checked = true;
            this.radio_laaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radio_laaja.Location = new System.Drawing.Point(12, 371);
            this.radio_laaja.Name = "radio_laaja";
            this.radio_laaja.Size = new System.Drawing.Size(220, 18);
            this.radio_laaja.TabIndex = 9;
            this.radio_laaja.TabStop = true;
            this.radio_laaja.Text = "laaja vikailmoitus";
            this.radio_laaja.UseVisualStyleBackColor = true;
            // 
            // radio_anonyymi
            // 
            this.radio_anonyymi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radio_anonyymi.Location = new System.Drawing.Point(238, 371);
            this.radio_anonyymi.Name = "radio_anonyymi";
            this.radio_anonyymi.Size = new System.Drawing.Size(198, 18);
            this.radio_anonyymi.TabIndex = 10;
            this.radio_anonyymi.Text = "anonyymi vikailmoitus";
            this.radio_anonyymi.UseVisualStyleBackColor = true;
            // 
            // label_lisatiedot
            // 
            this.label_lisatiedot.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_lisatiedot.Location = new System.Drawing.Point(9, 149);
            this.label_lisatiedot.Name = "label_lisatiedot";
            this.label_lisatiedot.Size = new System.Drawing.Size(424, 55);
            this.label_lisatiedot.TabIndex = 11;
            this.label_lisatiedot.Text = "anna lisatietoja";
            this.label_lisatiedot.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textLisatiedot
            // 
            this.textLisatiedot.Location = new System.Drawing.Point(12, 207);
            this.textLisatiedot.MaxLength = 1024;
            this.textLisatiedot.Multiline = true;
            this.textLisatiedot.Name = "textLisatiedot";
            this.textLisatiedot.Size = new System.Drawing.Size(424, 87);
            this.textLisatiedot.TabIndex = 12;
            // 
            // Virhelomake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 442);
            this.Controls.Add(this.textLisatiedot);
            this.Controls.Add(this.label_lisatiedot);
            this.Controls.Add(this.radio_anonyymi);
            this.Controls.Add(this.radio_laaja);
            this.Controls.Add(this.label_ohje);
            this.Controls.Add(this.button_laheta);
            this.Controls.Add(this.button_sulje);
            this.Controls.Add(this.button_jatka);
            this.Controls.Add(this.text_pitka);
            this.Controls.Add(this.label_pitka);
            this.Controls.Add(this.label_otsikko);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Virhelomake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Virhelomake";
            this.Shown += new System.EventHandler(this.Virhelomake_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

	}
	#endregion
}

public class UnhandledExceptionHandler {
    private static ILog log = LogManager.GetLogger(typeof(UnhandledExceptionHandler));

    public void OnUnhandledException(object sender, UnhandledExceptionEventArgs e) {
        Exception ex = (Exception)e.ExceptionObject;
        ExceptionDialog virhelomake = new ExceptionDialog(ex);
        // ShowDialog blocks this handler until the dialog closes; choosing close there ends the
        // process, so control may never come back.
        virhelomake.ShowDialog();
    }
}
