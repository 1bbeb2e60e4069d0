using System;
using System.Windows.Forms;

namespace asiakashallinta {
    /// <summary>
    /// Odotuslomake, joka näytetään ohjelman käynnistyessä tai toiminnon ollessa käynnissä.
    /// </summary>
    public class Odotuslomake : BrivavikFormPohja {
        private System.ComponentModel.IContainer components;
        private Label label1;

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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( ( System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 62);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tarkistetaan päivityksiä ja käynnistetään komponentteja...";
            // 
            // Odotuslomake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Odotuslomake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Käynnistetään ohjelmaa";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The parameterless form shows the in-progress texts.
        /// </summary>
        public Odotuslomake() : this(false) {
        }

        /// <summary>
        /// Odotuslomake
        /// </summary>
        /// <param name="alku">true jos ajetaan ohjelman alkuvaiheessa, false jos ajetaan jossain muualla</param>
        public Odotuslomake(bool alku) {
            InitializeComponent();
            this.Icon = Properties.Resources.crm_icon;

            /*
             * Odotus-lomake voi aueta sekä ohjelman alkuvaiheessa että suoritettaessa jotain muuta
             * toimintoa, joten tekstit valitaan tapauskohtaisesti.
             */
            if (alku) { 
                // These English texts replace the Finnish designer texts in both cases and are not
                // passed through Language.Translate.
                this.Text = "Starting program";
                this.label1.Text = "Checking for updates and starting components...";
            } else {
                this.Text = "Action in progress";
                this.label1.Text = "Performing requested action, please wait...";
            }

            // When a SessionRecovery instance exists, this window opens as its MDI child;
            // otherwise it stays top-level. Setting MdiParent requires that form to be an MDI
            // container.
            if (SessionRecovery.Instance != null) {
                this.MdiParent = SessionRecovery.Instance;
            }

        }

    }
}
