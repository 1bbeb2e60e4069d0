using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    /// <summary>
    /// Card payment through the payment terminal (Maksupaate), or a cash payment into the cash
    /// register (Kassa = 1, listed by Kassatapahtumatlomake). The payment is stored as a
    /// Maksusuoritus, and MaksuOnnistui tells the opener about it.
    /// </summary>
    public class Maksupaatelomake : CascadingForm
    {
        public delegate void MaksuEventHandler(object sender, MaksuEventArgs e);

        public event MaksuEventHandler MaksuOnnistui;

        private static ILog log = LogManager.GetLogger(typeof(Maksupaatelomake));

        private int lasku_id;
        private int asiakas_id;
        // Sale rows from the product sale that are not stored yet: once paid they are stored on a
        // new invoice, which the payment then belongs to.
        private List<Laskutapahtuma> laskutapahtumat;

        private System.Windows.Forms.Label label_summa;
        private System.Windows.Forms.TextBox text_summa;
        private System.Windows.Forms.Label label_maksutapa;
        private System.Windows.Forms.ComboBox combo_maksutapa;
        private System.Windows.Forms.Label label_selite;
        private System.Windows.Forms.TextBox text_selite;
        private System.Windows.Forms.Button button_kortti;
        private System.Windows.Forms.Button button_kateinen;
        private System.Windows.Forms.Button button_sulje;

        public Maksupaatelomake(List<Laskutapahtuma> laskutapahtumat, Asiakas asiakas)
        {
            InitializeComponent();
            paivitaTekstit();
            // paivitaTekstit has already filled the payment method list. Each constructor calls it
            // once, so the items are not doubled.
            this.laskutapahtumat = laskutapahtumat;
            if (asiakas != null)
            {
                asiakas_id = asiakas.Asiakas_id;
            }
            // Element 0 of laskunLoppusumma's result fills the sum field. The "f2" format uses the
            // current culture, as Double.TryParse does when the sum is read back.
            text_summa.Text = new Lasku().laskunLoppusumma(laskutapahtumat)[0].ToString("f2");
        }

        /// <summary>
        /// A payment on an invoice (lasku_id) of a customer; with (0, 0, 0.0) a free payment whose
        /// sum the user types.
        /// </summary>
        public Maksupaatelomake(int lasku_id, int asiakas_id, double summa)
        {
            InitializeComponent();
            paivitaTekstit();
            this.lasku_id = lasku_id;
            this.asiakas_id = asiakas_id;
            text_summa.Text = summa.ToString("f2");
        }

        private void paivitaTekstit()
        {
            this.Text = Language.Translate("Maksupaatelomake", "form_otsikko");
            label_summa.Text = Language.Translate("Maksupaatelomake", "label_summa");
            label_maksutapa.Text = Language.Translate("Maksupaatelomake", "label_maksutapa");
            label_selite.Text = Language.Translate("Maksupaatelomake", "label_selite");
            button_kortti.Text = Language.Translate("Maksupaatelomake", "button_kortti");
            button_kateinen.Text = Language.Translate("Maksupaatelomake", "button_kateinen");
            button_sulje.Text = Language.Translate("Maksupaatelomake", "button_sulje");

            // The same payment methods, in the same order, as the invoice form's list, so
            // Maksutapa_id means the same in both.
            for (int i = 0; i <= 6; i++)
            {
                combo_maksutapa.Items.Add(Language.Translate("Laskulomake", "maksutapa_" + i));
            }
            combo_maksutapa.SelectedIndex = 0;
        }

        private bool lueSumma(out double summa)
        {
            // Parsed with the current culture. Zero and negative sums are accepted.
            if (Double.TryParse(text_summa.Text.Trim(), out summa))
            {
                return true;
            }
            MessageBoxEx mb = SessionManager.CreateMessageBox();
            mb.Caption = Language.Translate("Maksupaatelomake", "virheellinen_summa_otsikko");
            mb.Text = Language.Translate("Maksupaatelomake", "virheellinen_summa");
            mb.Show();
            return false;
        }

        private void Button_korttiClick(object sender, EventArgs e)
        {
            double summa;
            if (!lueSumma(out summa))
            {
                return;
            }
            // The terminal is charged first. When it reports failure nothing is stored and the
            // form stays open.
            if (!Maksupaate.suoritaMaksu(summa))
            {
                MessageBoxEx mb = SessionManager.CreateMessageBox();
                mb.Caption = Language.Translate("Maksupaatelomake", "maksu_epaonnistui_otsikko");
                mb.Text = Language.Translate("Maksupaatelomake", "maksu_epaonnistui");
                mb.Show();
                return;
            }
            // Kassa 0 marks a card payment, which is not a cash register entry.
            kirjaaMaksu(summa, 0);
        }

        private void Button_kateinenClick(object sender, EventArgs e)
        {
            double summa;
            if (!lueSumma(out summa))
            {
                return;
            }
            // Kassa 1 puts the payment into the cash register, without going through the terminal.
            kirjaaMaksu(summa, 1);
        }

        private void Button_suljeClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stores the payment (and first the sale rows on their invoice), raises MaksuOnnistui and
        /// closes the form.
        /// </summary>
        private void kirjaaMaksu(double summa, int kassa)
        {
            // Created outside try so the event below can pass the stored payment.
            Maksusuoritus suoritus = new Maksusuoritus();
            try
            {
                // Only the product-sale constructor sets the rows. The invoice constructor pays
                // its given invoice instead.
                if (laskutapahtumat != null)
                {
                    // The invoice gets its id on the first save and its reference number from the
                    // id, as the invoice form does it.
                    ILaskuDAO ldao = SessionManager.annaLaskuDAO();
                    ILaskutapahtumaDAO ltdao = SessionManager.annaLaskutapahtumaDAO();
                    Lasku lasku = new Lasku();
                    lasku.Asiakas_id = asiakas_id;
                    lasku.Saaja = AppSettings.CompanyName;
                    lasku.Tilinumero = AppSettings.Account1Number;
                    lasku.Paivamaara = DateTime.Now;
                    lasku.Erapaiva = DateTime.Now;
                    lasku.Maksutapa_id = combo_maksutapa.SelectedIndex;
                    // A placeholder until lisaaViitenumero can build the number from the id given
                    // by the first save.
                    lasku.Viitenumero = "0";
                    ldao.tallenna(lasku);
                    lasku.lisaaViitenumero();
                    // The second save stores the reference number made from the new id.
                    ldao.paivita(lasku);
                    foreach (Laskutapahtuma lt in laskutapahtumat)
                    {
                        // Each sale row points to the new invoice before it is stored.
                        lt.Lasku_id = lasku.Lasku_id;
                        ltdao.tallenna(lt);
                    }
                    lasku_id = lasku.Lasku_id;
                    // Clearing the rows makes sure a repeated call will not create another
                    // invoice.
                    laskutapahtumat = null;
                }

                // With the invoice constructor given 0, the payment has no invoice.
                suoritus.Lasku_id = lasku_id;
                suoritus.Maksaja_id = asiakas_id;
                suoritus.Kirjaus_paiva = DateTime.Now;
                suoritus.Maksu_paiva = DateTime.Now;
                suoritus.Summa = summa;
                suoritus.Selite = text_selite.Text.Trim();
                suoritus.Maksutapa_id = combo_maksutapa.SelectedIndex;
                suoritus.Kassa = kassa;
                SessionManager.annaMaksusuoritusDAO().tallenna(suoritus);
            }
            catch (Exception ex)
            {
                // On failure the event is not raised and the form stays open. Anything saved
                // before the error stays saved.
                log.Error(ex.ToString());
                ErrorDialog virhe = new ErrorDialog(ex);
                virhe.ShowDialog();
                return;
            }

            // Raised only when the opener subscribed. The payment is stored either way.
            if (MaksuOnnistui != null)
            {
                MaksuEventArgs args = new MaksuEventArgs();
                args.Suoritus = suoritus;
                MaksuOnnistui(this, args);
            }

            MessageBoxEx valmis = SessionManager.CreateMessageBox();
            valmis.Caption = Language.Translate("Maksupaatelomake", "maksu_onnistui_otsikko");
            valmis.Text = Language.Translate("Maksupaatelomake", "maksu_onnistui");
            valmis.Show();
            // The form closes only after a stored payment. A failed terminal charge or a bad sum
            // leaves it open.
            Close();
        }

        private void InitializeComponent()
        {
            this.label_summa = new System.Windows.Forms.Label();
            this.text_summa = new System.Windows.Forms.TextBox();
            this.label_maksutapa = new System.Windows.Forms.Label();
            this.combo_maksutapa = new System.Windows.Forms.ComboBox();
            this.label_selite = new System.Windows.Forms.Label();
            this.text_selite = new System.Windows.Forms.TextBox();
            this.button_kortti = new System.Windows.Forms.Button();
            this.button_kateinen = new System.Windows.Forms.Button();
            this.button_sulje = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.label_summa.Location = new System.Drawing.Point(12, 15);
            this.label_summa.Name = "label_summa";
            this.label_summa.Size = new System.Drawing.Size(100, 20);
            this.label_summa.TabIndex = 0;

            this.text_summa.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.text_summa.Location = new System.Drawing.Point(118, 12);
            this.text_summa.Name = "text_summa";
            this.text_summa.Size = new System.Drawing.Size(130, 26);
            this.text_summa.TabIndex = 1;
            this.text_summa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.label_maksutapa.Location = new System.Drawing.Point(12, 49);
            this.label_maksutapa.Name = "label_maksutapa";
            this.label_maksutapa.Size = new System.Drawing.Size(100, 20);
            this.label_maksutapa.TabIndex = 2;

            this.combo_maksutapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo_maksutapa.Location = new System.Drawing.Point(118, 46);
            this.combo_maksutapa.Name = "combo_maksutapa";
            this.combo_maksutapa.Size = new System.Drawing.Size(210, 21);
            this.combo_maksutapa.TabIndex = 3;

            this.label_selite.Location = new System.Drawing.Point(12, 78);
            this.label_selite.Name = "label_selite";
            this.label_selite.Size = new System.Drawing.Size(100, 20);
            this.label_selite.TabIndex = 4;

            this.text_selite.Location = new System.Drawing.Point(118, 75);
            this.text_selite.MaxLength = 128;
            this.text_selite.Name = "text_selite";
            this.text_selite.Size = new System.Drawing.Size(210, 20);
            this.text_selite.TabIndex = 5;

            this.button_kortti.Location = new System.Drawing.Point(12, 110);
            this.button_kortti.Name = "button_kortti";
            this.button_kortti.Size = new System.Drawing.Size(100, 30);
            this.button_kortti.TabIndex = 6;
            this.button_kortti.UseVisualStyleBackColor = true;
            this.button_kortti.Click += new System.EventHandler(this.Button_korttiClick);

            this.button_kateinen.Location = new System.Drawing.Point(118, 110);
            this.button_kateinen.Name = "button_kateinen";
            this.button_kateinen.Size = new System.Drawing.Size(100, 30);
            this.button_kateinen.TabIndex = 7;
            this.button_kateinen.UseVisualStyleBackColor = true;
            this.button_kateinen.Click += new System.EventHandler(this.Button_kateinenClick);

            this.button_sulje.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_sulje.Location = new System.Drawing.Point(228, 110);
            this.button_sulje.Name = "button_sulje";
            this.button_sulje.Size = new System.Drawing.Size(100, 30);
            this.button_sulje.TabIndex = 8;
            this.button_sulje.UseVisualStyleBackColor = true;
            this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_sulje;
            this.ClientSize = new System.Drawing.Size(340, 152);
            this.Controls.Add(this.label_summa);
            this.Controls.Add(this.text_summa);
            this.Controls.Add(this.label_maksutapa);
            this.Controls.Add(this.combo_maksutapa);
            this.Controls.Add(this.label_selite);
            this.Controls.Add(this.text_selite);
            this.Controls.Add(this.button_kortti);
            this.Controls.Add(this.button_kateinen);
            this.Controls.Add(this.button_sulje);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Maksupaatelomake";
            this.Text = "Maksupaatelomake";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
