namespace asiakashallinta
{
    public partial class AsiakasEsikatselu
    {
        /// <summary> 
        /// Variable nodig voor ontwerpen. 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Gebruikte resources opruimen.
        /// </summary>
        /// <param name="disposing">True als beheerde resources moeten worden verwijderd; anders false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Onderdelen gemaakt met de Windows Formulierontwerper

        /// <summary> 
        /// De methode ondersteunen die nodig is voor Designer - maak deze methode niet met de code-editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_nimi_sis = new System.Windows.Forms.Label();
            this.label_puh_sis = new System.Windows.Forms.Label();
            this.label_osoite_sis = new System.Windows.Forms.Label();
            this.label_osoite = new System.Windows.Forms.Label();
            this.label_puh = new System.Windows.Forms.Label();
            this.label_nimi = new System.Windows.Forms.Label();
            this.label_email = new System.Windows.Forms.Label();
            this.label_email_sis = new System.Windows.Forms.Label();
            this.label_sotu_sis = new System.Windows.Forms.Label();
            this.label_sotu = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_nimi_sis
            // 
            this.label_nimi_sis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_nimi_sis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_nimi_sis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_nimi_sis.Location = new System.Drawing.Point(111, 6);
            this.label_nimi_sis.Margin = new System.Windows.Forms.Padding(5);
            this.label_nimi_sis.Name = "label_nimi_sis";
            this.label_nimi_sis.Size = new System.Drawing.Size(66, 15);
            this.label_nimi_sis.TabIndex = 0;
            this.label_nimi_sis.Text = "nimi";
            // 
            // label_puh_sis
            // 
            this.label_puh_sis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_puh_sis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_puh_sis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_puh_sis.Location = new System.Drawing.Point(111, 30);
            this.label_puh_sis.Margin = new System.Windows.Forms.Padding(5);
            this.label_puh_sis.Name = "label_puh_sis";
            this.label_puh_sis.Size = new System.Drawing.Size(66, 15);
            this.label_puh_sis.TabIndex = 1;
            this.label_puh_sis.Text = "puh";
            // 
            // label_osoite_sis
            // 
            this.label_osoite_sis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_osoite_sis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_osoite_sis.Location = new System.Drawing.Point(111, 55);
            this.label_osoite_sis.Margin = new System.Windows.Forms.Padding(5);
            this.label_osoite_sis.Name = "label_osoite_sis";
            this.label_osoite_sis.Size = new System.Drawing.Size(66, 15);
            this.label_osoite_sis.TabIndex = 6;
            this.label_osoite_sis.Text = "osoite";
            // 
            // label_osoite
            // 
            this.label_osoite.Location = new System.Drawing.Point(5, 55);
            this.label_osoite.Name = "label_osoite";
            this.label_osoite.Size = new System.Drawing.Size(98, 15);
            this.label_osoite.TabIndex = 0;
            this.label_osoite.Text = "label_osoite";
            // 
            // label_puh
            // 
            this.label_puh.Location = new System.Drawing.Point(5, 30);
            this.label_puh.Margin = new System.Windows.Forms.Padding(5);
            this.label_puh.Name = "label_puh";
            this.label_puh.Size = new System.Drawing.Size(96, 15);
            this.label_puh.TabIndex = 4;
            this.label_puh.Text = "label_puh";
            // 
            // label_nimi
            // 
            this.label_nimi.Location = new System.Drawing.Point(5, 6);
            this.label_nimi.Margin = new System.Windows.Forms.Padding(5);
            this.label_nimi.Name = "label_nimi";
            this.label_nimi.Size = new System.Drawing.Size(98, 15);
            this.label_nimi.TabIndex = 5;
            this.label_nimi.Text = "label_nimi";
            // 
            // label_email
            // 
            this.label_email.Location = new System.Drawing.Point(5, 80);
            this.label_email.Margin = new System.Windows.Forms.Padding(5);
            this.label_email.Name = "label_email";
            this.label_email.Size = new System.Drawing.Size(96, 15);
            this.label_email.TabIndex = 7;
            this.label_email.Text = "label_email";
            // 
            // label_email_sis
            // 
            this.label_email_sis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_email_sis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_email_sis.Location = new System.Drawing.Point(111, 80);
            this.label_email_sis.Margin = new System.Windows.Forms.Padding(5);
            this.label_email_sis.Name = "label_email_sis";
            this.label_email_sis.Size = new System.Drawing.Size(66, 15);
            this.label_email_sis.TabIndex = 8;
            this.label_email_sis.Text = "email";
            // 
            // label_sotu_sis
            // 
            this.label_sotu_sis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_sotu_sis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_sotu_sis.Location = new System.Drawing.Point(111, 105);
            this.label_sotu_sis.Margin = new System.Windows.Forms.Padding(5);
            this.label_sotu_sis.Name = "label_sotu_sis";
            this.label_sotu_sis.Size = new System.Drawing.Size(66, 15);
            this.label_sotu_sis.TabIndex = 10;
            this.label_sotu_sis.Text = "sotu";
            // 
            // label_sotu
            // 
            this.label_sotu.Location = new System.Drawing.Point(5, 105);
            this.label_sotu.Margin = new System.Windows.Forms.Padding(5);
            this.label_sotu.Name = "label_sotu";
            this.label_sotu.Size = new System.Drawing.Size(96, 15);
            this.label_sotu.TabIndex = 9;
            this.label_sotu.Text = "label_sotu";
            // 
            // AsiakasEsikatselu
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.label_sotu_sis);
            this.Controls.Add(this.label_sotu);
            this.Controls.Add(this.label_email_sis);
            this.Controls.Add(this.label_email);
            this.Controls.Add(this.label_nimi);
            this.Controls.Add(this.label_osoite);
            this.Controls.Add(this.label_osoite_sis);
            this.Controls.Add(this.label_puh_sis);
            this.Controls.Add(this.label_nimi_sis);
            this.Controls.Add(this.label_puh);
            this.MaximumSize = new System.Drawing.Size(1000, 300);
            this.MinimumSize = new System.Drawing.Size(184, 75);
            this.Name = "AsiakasEsikatselu";
            this.Size = new System.Drawing.Size(182, 125);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label label_sotu;
        private System.Windows.Forms.Label label_sotu_sis;
        private System.Windows.Forms.Label label_email_sis;
        private System.Windows.Forms.Label label_email;
        private System.Windows.Forms.Label label_osoite_sis;
        private System.Windows.Forms.Label label_nimi;
        private System.Windows.Forms.Label label_osoite;
        private System.Windows.Forms.Label label_puh_sis;
        private System.Windows.Forms.Label label_puh;
        private System.Windows.Forms.Label label_nimi_sis;
    }
}
