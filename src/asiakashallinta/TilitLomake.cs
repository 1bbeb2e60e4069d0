/*
 * Shows accounting accounts (KirjanpitoTili) in a hosted TilitGrid, filled by a hosted HaeTileja
 * search control. The constructor wires the search events and starts a search at once. The start
 * event shows a loading picture, and the completion event passes the results through
 * AppHelpers.ListaTarkkailtavaksi into the grid and hides the picture. Save stores the grid's
 * accounts, flags the grid's removed accounts as deleted, and then either closes or reruns the
 * search, depending on AppSettings.Sulje_lomakkeet_tallennettaessa.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;



namespace asiakashallinta
{
    public class TilitLomake : CascadingForm {
        
        private static readonly ILog log =
            LogManager.GetLogger(typeof(TilitLomake));

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonSulje;
        private System.Windows.Forms.Button buttonTallenna;
        private System.Windows.Forms.Integration.ElementHost elementHost2;
        private TilitGrid tilitGrid1;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private HaeTileja haeTileja1;
        private System.Windows.Forms.PictureBox pictureBox1;

        public TilitLomake() {
            InitializeComponent();
            paivitaTekstit();
            // Both handlers are attached before suoritaHaku so that the first search's start and
            // completion events are caught.
            haeTileja1.HakuAloitettu +=
                new EventHandler(haeTileja1_HakuAloitettu);
            haeTileja1.HakuSuoritettu +=
                new HaeTileja.HaeTilejaEventHandler(haeTileja1_HakuSuoritettu);
            haeTileja1.suoritaHaku();
        }

        void haeTileja1_HakuAloitettu(object sender, EventArgs e) {
            pictureBox1.Visible = true;
        }

        void haeTileja1_HakuSuoritettu(
            object sender, HaeTilejaEventArgs e) {
            // Results are passed through AppHelpers.ListaTarkkailtavaksi before the grid receives
            // them.
            tilitGrid1.AsetaTilit(AppHelpers.ListaTarkkailtavaksi<KirjanpitoTili>(e.Tilit));
            pictureBox1.Visible = false;
        }

        private void paivitaTekstit() {
            this.Text = Language.Translate("TilitLomake", "form_otsikko");
            buttonTallenna.Text = Language.Translate("TilitLomake", "nappi_tallenna");
            buttonSulje.Text = Language.Translate("TilitLomake", "nappi_sulje");
        }

        private void buttonSulje_Click(object sender, EventArgs e) {
            Close();
        }

        private void buttonTallenna_Click(object sender, EventArgs e) {
            try {
                IGeneerinenDAO<KirjanpitoTili> gDAO =
                    SessionManager.annaYleisDAO<KirjanpitoTili>();
                IList<KirjanpitoTili> tilit =
                    tilitGrid1.AnnaTilit();
                // All grid accounts are saved in one call before the removed ones are flagged.
                gDAO.tallenna(tilit);
                 
                IList<KirjanpitoTili> poistettavat =
                    tilitGrid1.AnnaPoistettavat();
                foreach(KirjanpitoTili tili in poistettavat) {
                    // Soft delete: the account is kept in storage with Poistettu set to 1.
                    tili.Poistettu = 1;
                    gDAO.paivita(tili);
                }
            }
            catch (Exception ex) {
                log.Error(ex.ToString());
                ErrorDialog vlomake = new ErrorDialog(ex);
                vlomake.ShowDialog();
                // On failure the form neither closes nor refreshes; calls that already succeeded
                // are not undone here.
                return;
            }
            if(AppSettings.Sulje_lomakkeet_tallennettaessa) {
                Close();
                return;
            }
            // Rerunning the search reloads the grid with the stored state after saving.
            haeTileja1.suoritaHaku();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.buttonSulje = new System.Windows.Forms.Button();
            this.buttonTallenna = new System.Windows.Forms.Button();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.tilitGrid1 = new TilitGrid();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.haeTileja1 = new HaeTileja();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSulje
            // 
            this.buttonSulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
            this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSulje.Location = new System.Drawing.Point(611, 299);
            this.buttonSulje.Name = "buttonSulje";
            this.buttonSulje.Size = new System.Drawing.Size(99, 33);
            this.buttonSulje.TabIndex = 1;
            this.buttonSulje.Text = "sulje";
            this.buttonSulje.UseVisualStyleBackColor = false;
            this.buttonSulje.Click += new System.EventHandler(this.buttonSulje_Click);
            // 
            // buttonTallenna
            // 
            this.buttonTallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
            this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTallenna.Location = new System.Drawing.Point(506, 299);
            this.buttonTallenna.Name = "buttonTallenna";
            this.buttonTallenna.Size = new System.Drawing.Size(99, 33);
            this.buttonTallenna.TabIndex = 2;
            this.buttonTallenna.Text = "tallenna";
            this.buttonTallenna.UseVisualStyleBackColor = false;
            this.buttonTallenna.Click += new System.EventHandler(this.buttonTallenna_Click);
            // 
            // elementHost2
            // 
            this.elementHost2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementHost2.Location = new System.Drawing.Point(12, 12);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(698, 262);
            this.elementHost2.TabIndex = 6;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = this.tilitGrid1;
            // 
            // elementHost1
            // 
            this.elementHost1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.elementHost1.Location = new System.Drawing.Point(12, 280);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(254, 50);
            this.elementHost1.TabIndex = 7;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.haeTileja1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = asiakashallinta.Properties.Resources.ajax_loader;
            this.pictureBox1.Location = new System.Drawing.Point(272, 303);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // TilitLomake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(722, 342);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.elementHost1);
            this.Controls.Add(this.elementHost2);
            this.Controls.Add(this.buttonTallenna);
            this.Controls.Add(this.buttonSulje);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TilitLomake";
            this.Text = "TilitLomake";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
