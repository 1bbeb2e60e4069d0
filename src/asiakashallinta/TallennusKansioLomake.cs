/*
 * Lets the user pick where the program stores its files and applies the choice. The constructor
 * translates all texts from the "TallennusKansioLomake" section and hides the install-folder
 * option unless StartupArguments allows it. Starting maps the checked radio button to a
 * Tiedostojarjestelma.Kansiot value, asks Tiedostojarjestelma to switch to it, and then copies old
 * files. Cancelling shows a notice and copies old files as well. The form closes with OK or Cancel
 * to tell the caller which button was used.
 */
using System;
using System.Windows.Forms;

namespace asiakashallinta {
    public class TallennusKansioLomake : BrivavikFormPohja {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Button buttonKaynnista;
        private RadioButton radioKansio2;
        private RadioButton radioKansio1;
        private RadioButton radioKansio0;
        private Button buttonPeruuta;

        public TallennusKansioLomake() {
            InitializeComponent();
            paivitaTekstit();

            // Piilotetaan ohjelman asennuskansio mikäli erikseen ei sallita
            if (!StartupArguments.SalliTallennusAsennuskansioon) {
                // radioKansio2 starts checked in InitializeComponent, so hiding radioKansio0 never
                // leaves an invisible option selected.
                this.radioKansio0.Visible = false;
            }
        }

        private void paivitaTekstit() {
            this.Text           = Language.Translate("TallennusKansioLomake", "form_otsikko");

            this.label1.Text    = String.Format(Language.Translate("TallennusKansioLomake", "label_ohje"), "CRM Reservations");
            this.radioKansio0.Text = Language.Translate("TallennusKansioLomake", "radio_kansio_0");
            this.radioKansio1.Text = Language.Translate("TallennusKansioLomake", "radio_kansio_1");
            this.radioKansio2.Text = Language.Translate("TallennusKansioLomake", "radio_kansio_2");
            this.buttonKaynnista.Text = Language.Translate("TallennusKansioLomake", "button_kaynnista");
            this.buttonPeruuta.Text = Language.Translate("TallennusKansioLomake", "button_peruuta");
        }

        private void ButtonKaynnistaClick(object sender, EventArgs e) {
            Tiedostojarjestelma.Kansiot kohdekansio;
            // Checked in the order 0, then 1, then else: with radioKansio1 checked the target is
            // Kayttajakohtainen, while radioKansio2, the default, falls to the else branch and
            // gives Yhteinen.
            if (radioKansio0.Checked) {
                kohdekansio = Tiedostojarjestelma.Kansiot.OhjelmanAsennuskansio;
            } else if (radioKansio1.Checked) {
                kohdekansio = Tiedostojarjestelma.Kansiot.Kayttajakohtainen;
            } else {
                kohdekansio = Tiedostojarjestelma.Kansiot.Yhteinen;
            }

            try {
                Tiedostojarjestelma.VaihdaTallennusKansio(kohdekansio);
            } catch (Exception) {
                Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
                viesti.Caption = Language.Translate("TallennusKansioLomake", "ei_annettu_admin_oikeuksia_otsikko");
                viesti.Text = Language.Translate("TallennusKansioLomake", "ei_annettu_admin_oikeuksia");
                viesti.Show();
            }
            // Runs whether or not the switch succeeded.
            Tiedostojarjestelma.KopioiVanhatTiedostot();

            // OK is set even after a failed switch, so the result only tells that this button was
            // pressed.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void buttonPeruuta_Click(object sender, EventArgs e) {
            Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
            viesti.Caption = Language.Translate("TallennusKansioLomake", "peruutettu_otsikko");
            viesti.Text = Language.Translate("TallennusKansioLomake", "peruutettu");
            viesti.Show();

            // Old files are copied on cancel too, after the notice box's Show call.
            Tiedostojarjestelma.KopioiVanhatTiedostot();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioKansio0 = new System.Windows.Forms.RadioButton();
            this.radioKansio1 = new System.Windows.Forms.RadioButton();
            this.radioKansio2 = new System.Windows.Forms.RadioButton();
            this.buttonKaynnista = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonPeruuta = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioKansio0
            // 
            this.radioKansio0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioKansio0.Location = new System.Drawing.Point(12, 115);
            this.radioKansio0.Name = "radioKansio0";
            this.radioKansio0.Size = new System.Drawing.Size(436, 18);
            this.radioKansio0.TabIndex = 0;
            this.radioKansio0.Text = "kansio 0";
            this.radioKansio0.UseVisualStyleBackColor = true;
            // 
            // radioKansio1
            // 
            this.radioKansio1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioKansio1.Location = new System.Drawing.Point(12, 142);
            this.radioKansio1.Name = "radioKansio1";
            this.radioKansio1.Size = new System.Drawing.Size(436, 18);
            this.radioKansio1.TabIndex = 1;
            this.radioKansio1.Text = "kansio 1";
            this.radioKansio1.UseVisualStyleBackColor = true;
            // 
            // radioKansio2
            // 
            this.radioKansio2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.radioKansio2.Checked = true;
            this.radioKansio2.Location = new System.Drawing.Point(12, 169);
            this.radioKansio2.Name = "radioKansio2";
            this.radioKansio2.Size = new System.Drawing.Size(436, 18);
            this.radioKansio2.TabIndex = 2;
            this.radioKansio2.TabStop = true;
            this.radioKansio2.Text = "kansio 2";
            this.radioKansio2.UseVisualStyleBackColor = true;
            // 
            // buttonKaynnista
            // 
            this.buttonKaynnista.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonKaynnista.BackColor = System.Drawing.Color.Lime;
            this.buttonKaynnista.Location = new System.Drawing.Point(12, 199);
            this.buttonKaynnista.Name = "buttonKaynnista";
            this.buttonKaynnista.Size = new System.Drawing.Size(334, 41);
            this.buttonKaynnista.TabIndex = 3;
            this.buttonKaynnista.Text = "kaynnista";
            this.buttonKaynnista.UseVisualStyleBackColor = false;
            this.buttonKaynnista.Click += new System.EventHandler(this.ButtonKaynnistaClick);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(436, 97);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            // 
            // buttonPeruuta
            // 
            this.buttonPeruuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPeruuta.Location = new System.Drawing.Point(352, 199);
            this.buttonPeruuta.Name = "buttonPeruuta";
            this.buttonPeruuta.Size = new System.Drawing.Size(96, 41);
            this.buttonPeruuta.TabIndex = 5;
            this.buttonPeruuta.Text = "peruuta";
            this.buttonPeruuta.UseVisualStyleBackColor = true;
            this.buttonPeruuta.Click += new System.EventHandler(this.buttonPeruuta_Click);
            // 
            // TallennusKansioLomake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 252);
            this.Controls.Add(this.buttonPeruuta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonKaynnista);
            this.Controls.Add(this.radioKansio2);
            this.Controls.Add(this.radioKansio1);
            this.Controls.Add(this.radioKansio0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TallennusKansioLomake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TallennusKansioLomake";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
