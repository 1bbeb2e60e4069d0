/*
 * Shows a window where the user writes one subject and one message body and sends them by e-mail
 * to every recipient in a given list, each mail with at most one attachment. The constructor
 * stores the list and the chosen action, builds the controls and then fills their texts through
 * Language.Translate, picking the title, instruction and count keys by the action. Clicking send
 * walks the list and passes each row to AppHelpers.SendMail. It counts successes, reports each
 * failure in its own message box, shows one summary if at least one mail went out, and then closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils;
using log4net;
using Utils.MessageBoxExLib;


public class EmailSendForm : CascadingForm
{
        //Apumuuttuja toiminnon välittämiseksi
        private Toiminnot toiminto;
        /// <summary>
        /// Shared by paivitaTekstit, which shows its row count, and ButtonLahetaClick, which sends
        /// one mail per row; the field holds the reference passed in.
        /// </summary>
        private string[,] lahetettavat;

        private System.ComponentModel.IContainer components;
        private Button buttonPeruuta;
        private Button buttonLaheta;
        private Label label_laskuja;
        private TextBox text_viesti;
        private Label label_viesti;
        private TextBox text_otsikko;
        private Label label_otsikko;
        private Label label_ohje;

        /// <summary>
        /// Selects the text keys in paivitaTekstit and, in ButtonLahetaClick, the attachment name
        /// and summary keys; TavallinenSahkoposti has no branch of its own and falls into the final
        /// else in each place, as would any value outside the named ones.
        /// </summary>
        public enum Toiminnot
		{
			TavallinenSahkoposti,//tavallinen mailin lähetys
			LaskujenLahetys,//laskujen lähetystä varten
            TarjoustenLahetys,//tarjousten lähetystä varten
            TilaustenLahetys,//tilausten lähetystä varten
            MaksuhuomautustenLahetys//maksuhuomautusten lähetystä varten
		};
        private static ILog log = LogManager.GetLogger(typeof(EmailSendForm));

        //"lista" sisältää parilista lähetettävät sähköposteista. Jokainen pari on
        //sisältää yhden rivin tietoa forman gridistä ja siinä on
        //pari kpl stringejä: [0] kenelle lähetetään
        //                    [1] lähetettävän tiedoston polku (voi olla myös null)
		public EmailSendForm(string [,] lista, Toiminnot tehtava)
		{
            // Both fields are set before the controls exist, and paivitaTekstit runs only after
            // InitializeComponent because it writes to the labels and buttons created there; lista
            // must not be null, since paivitaTekstit reads its length.
            toiminto = tehtava;
            lahetettavat = lista;
			InitializeComponent();
            paivitaTekstit();
		}

        /// <summary>
        /// Each action uses its own suffix on the title, instruction and count keys, and the count
        /// label gets the row count appended, so three recipients make it end in 3. The last four
        /// texts are the same for every action.
        /// </summary>
        private void paivitaTekstit()
        {
            if (toiminto == Toiminnot.LaskujenLahetys)
            {
                this.Text = Language.Translate("SahkopostiLomake", "form_otsikko_laskutus");
                label_ohje.Text = Language.Translate("SahkopostiLomake", "label_ohje_laskutus");
                label_laskuja.Text = Language.Translate("SahkopostiLomake", "label_laskuja_laskutus") + lahetettavat.GetLength(0);
            }
            else if (toiminto == Toiminnot.TarjoustenLahetys)
            {
                this.Text = Language.Translate("SahkopostiLomake", "form_otsikko_tarjous");
                label_ohje.Text = Language.Translate("SahkopostiLomake", "label_ohje_tarjous");
                label_laskuja.Text = Language.Translate("SahkopostiLomake", "label_laskuja_tarjous") + lahetettavat.GetLength(0);
            }
            else if (toiminto == Toiminnot.TilaustenLahetys)
            {
                this.Text = Language.Translate("SahkopostiLomake", "form_otsikko_tilaus");
                label_ohje.Text = Language.Translate("SahkopostiLomake", "label_ohje_tilaus");
                label_laskuja.Text = Language.Translate("SahkopostiLomake", "label_laskuja_tilaus") + lahetettavat.GetLength(0);
            }
            else if (toiminto == Toiminnot.MaksuhuomautustenLahetys)
            {
                this.Text = Language.Translate("SahkopostiLomake", "form_otsikko_maksuhuom");
                label_ohje.Text = Language.Translate("SahkopostiLomake", "label_ohje_maksuhuom");
                label_laskuja.Text = Language.Translate("SahkopostiLomake", "label_laskuja_maksuhuom") + lahetettavat.GetLength(0);
            }
            else
            {
                this.Text = Language.Translate("SahkopostiLomake", "form_otsikko");
                label_ohje.Text = Language.Translate("SahkopostiLomake", "label_ohje");
                label_laskuja.Text = Language.Translate("SahkopostiLomake", "label_laskuja") + lahetettavat.GetLength(0);
            }

            label_viesti.Text = Language.Translate("SahkopostiLomake", "label_viesti");
            label_otsikko.Text = Language.Translate("SahkopostiLomake", "label_otsikko");
            buttonLaheta.Text = Language.Translate("SahkopostiLomake", "button_laheta");
            buttonPeruuta.Text = Language.Translate("SahkopostiLomake", "button_peruuta");

        }

		private void ButtonPeruutaClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Sends one mail after another inside the click handler, and a failing recipient does not
		/// stop the loop. Example: with four rows where the second throws, the exception is logged,
		/// one error box names that address, and the summary starts with 3.
		/// </summary>
		private void ButtonLahetaClick(object sender, EventArgs e)
		{
            int onnistui = 0;
            for (int i = 0; i < lahetettavat.GetLength(0); i++)
            {
                string kenelle = lahetettavat[i, 0];
                // Stays null when the row has no path, and null is what SendMail then receives.
                string[,] liitetiedostot = null;

                //liitetiedoston käsittely
                if (lahetettavat[i, 1] != null)
                {
                    // One attachment per mail: [0,0] takes the path from the list and [0,1] a
                    // fixed .pdf name picked by the action.
                    liitetiedostot = new string[1, 2];
                    liitetiedostot[0, 0] = lahetettavat[i, 1];

                    if (toiminto == Toiminnot.LaskujenLahetys)
                    {
                        liitetiedostot[0, 1] = "Lasku.pdf";
                    }
                    else if (toiminto == Toiminnot.TarjoustenLahetys)
                    {
                        liitetiedostot[0, 1] = "Tarjous.pdf";
                    }
                    else if (toiminto == Toiminnot.TilaustenLahetys)
                    {
                        liitetiedostot[0, 1] = "Tilaus.pdf";
                    }
                    else if (toiminto == Toiminnot.MaksuhuomautustenLahetys)
                    {
                        liitetiedostot[0, 1] = "Maksuhuomautus.pdf";
                    }
                    else
                    {
                        liitetiedostot[0, 1] = "Liite.pdf";
                    }
                }
                //liitetiedoston käsittely

                //sähköpostin lähetys
                try
                {
                    // Subject and body are read from the text boxes on every pass, so all
                    // recipients get the same text; onnistui rises only when SendMail returns
                    // without throwing.
                    AppHelpers.SendMail(kenelle, text_otsikko.Text, text_viesti.Text, liitetiedostot);
                    onnistui++;
                }
                catch (Exception ex)
                {
                    log.Error(ex.ToString());

                    //jokin meni vikaan, ilmoitetaan ja jatketaan
                    //seuraavaan
                    MessageBoxEx boksi = SessionManager.CreateMessageBox();
                    boksi.Caption = Language.Translate("SahkopostiLomake", "lahetys_epaonnistui_otsikko");
                    boksi.Text = Language.Translate("SahkopostiLomake", "lahetys_epaonnistui_1") + kenelle + Language.Translate("SahkopostiLomake", "lahetys_epaonnistui_2");
                    boksi.Show();

                }
                //sähköpostin lähetys

            }//for
            // If every send failed or the list was empty, no summary appears, but the form closes
            // in either case.
            if (onnistui > 0)
            {
                if (toiminto == Toiminnot.LaskujenLahetys)
                {
                    MessageBoxEx boksi = SessionManager.CreateMessageBox();
                    boksi.Caption = Language.Translate("SahkopostiLomake", "laskua_lahetetty_otsikko_laskutus");
                    boksi.Text = onnistui + Language.Translate("SahkopostiLomake", "laskua_lahetetty_laskutus");
                    boksi.Show();
                }
                else if (toiminto == Toiminnot.TarjoustenLahetys)
                {
                    MessageBoxEx boksi = SessionManager.CreateMessageBox();
                    boksi.Caption = Language.Translate("SahkopostiLomake", "laskua_lahetetty_otsikko_tarjous");
                    boksi.Text = onnistui + Language.Translate("SahkopostiLomake", "laskua_lahetetty_tarjous");
                    boksi.Show();
                }
                else if (toiminto == Toiminnot.TilaustenLahetys)
                {
                    MessageBoxEx boksi = SessionManager.CreateMessageBox();
                    boksi.Caption = Language.Translate("SahkopostiLomake", "laskua_lahetetty_otsikko_tilaus");
                    boksi.Text = onnistui + Language.Translate("SahkopostiLomake", "laskua_lahetetty_tilaus");
                    boksi.Show();
                }
                else if (toiminto == Toiminnot.MaksuhuomautustenLahetys)
                {
                    MessageBoxEx boksi = SessionManager.CreateMessageBox();
                    boksi.Caption = Language.Translate("SahkopostiLomake", "laskua_lahetetty_otsikko_maksuhuom");
                    boksi.Text = onnistui + Language.Translate("SahkopostiLomake", "laskua_lahetetty_maksuhuom");
                    boksi.Show();
                }
                else
                {
                    MessageBoxEx boksi = SessionManager.CreateMessageBox();
                    boksi.Caption = Language.Translate("SahkopostiLomake", "laskua_lahetetty_otsikko");
                    boksi.Text = onnistui + Language.Translate("SahkopostiLomake", "laskua_lahetetty");
                    boksi.Show();
                }
            }
            Close();
		} //ButtonLahetaClick

        /// <summary>
        /// Releases the components container if one exists, then lets the base form dispose itself
        /// and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the message box is anchored on all four sides so it grows with
        /// the window, and both buttons stay at the bottom right. The placeholder texts set here
        /// are replaced by paivitaTekstit right after. Both button Click handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_ohje = new Label();
            this.label_otsikko = new Label();
            this.text_otsikko = new TextBox();
            this.label_viesti = new Label();
            this.text_viesti = new TextBox();
            this.buttonLaheta = new Button();
            this.buttonPeruuta = new Button();
            this.label_laskuja = new Label();
            this.SuspendLayout();
            // 
            // label_ohje
            // 
            this.label_ohje.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label_ohje.Location = new Point(12, 9);
            this.label_ohje.Name = "label_ohje";
            this.label_ohje.Size = new Size(458, 51);
            this.label_ohje.TabIndex = 0;
            this.label_ohje.Text = "ohje";
            // 
            // label_otsikko
            // 
            this.label_otsikko.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label_otsikko.Location = new Point(12, 60);
            this.label_otsikko.Name = "label_otsikko";
            this.label_otsikko.Size = new Size(458, 23);
            this.label_otsikko.TabIndex = 1;
            this.label_otsikko.Text = "otsikko";
            this.label_otsikko.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // text_otsikko
            // 
            this.text_otsikko.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.text_otsikko.Location = new Point(12, 86);
            this.text_otsikko.Name = "text_otsikko";
            this.text_otsikko.Size = new Size(458, 20);
            this.text_otsikko.TabIndex = 2;
            // 
            // label_viesti
            // 
            this.label_viesti.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label_viesti.Location = new Point(12, 109);
            this.label_viesti.Name = "label_viesti";
            this.label_viesti.Size = new Size(458, 23);
            this.label_viesti.TabIndex = 3;
            this.label_viesti.Text = "viesti";
            this.label_viesti.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // text_viesti
            // 
            this.text_viesti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.text_viesti.Location = new Point(12, 135);
            this.text_viesti.Multiline = true;
            this.text_viesti.Name = "text_viesti";
            this.text_viesti.ScrollBars = ScrollBars.Vertical;
            this.text_viesti.Size = new Size(458, 129);
            this.text_viesti.TabIndex = 4;
            // 
            // buttonLaheta
            // 
            this.buttonLaheta.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonLaheta.Location = new Point(266, 280);
            this.buttonLaheta.Name = "buttonLaheta";
            this.buttonLaheta.Size = new Size(99, 30);
            this.buttonLaheta.TabIndex = 5;
            this.buttonLaheta.Text = "laheta";
            this.buttonLaheta.UseVisualStyleBackColor = true;
            this.buttonLaheta.Click += new EventHandler(this.ButtonLahetaClick);
            // 
            // buttonPeruuta
            // 
            this.buttonPeruuta.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonPeruuta.Location = new Point(371, 280);
            this.buttonPeruuta.Name = "buttonPeruuta";
            this.buttonPeruuta.Size = new Size(99, 30);
            this.buttonPeruuta.TabIndex = 6;
            this.buttonPeruuta.Text = "peruuta";
            this.buttonPeruuta.UseVisualStyleBackColor = true;
            this.buttonPeruuta.Click += new EventHandler(this.ButtonPeruutaClick);
            // 
            // label_laskuja
            // 
            this.label_laskuja.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label_laskuja.Location = new Point(12, 290);
            this.label_laskuja.Name = "label_laskuja";
            this.label_laskuja.Size = new Size(248, 23);
            this.label_laskuja.TabIndex = 7;
            this.label_laskuja.Text = "laskuja kpl";
            this.label_laskuja.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // SahkopostiLomake
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(482, 322);
            this.Controls.Add(this.label_laskuja);
            this.Controls.Add(this.buttonPeruuta);
            this.Controls.Add(this.buttonLaheta);
            this.Controls.Add(this.text_viesti);
            this.Controls.Add(this.label_viesti);
            this.Controls.Add(this.text_otsikko);
            this.Controls.Add(this.label_otsikko);
            this.Controls.Add(this.label_ohje);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(498, 360);
            this.Name = "SahkopostiLomake";
            this.Text = "SahkopostiLomake";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

	}
