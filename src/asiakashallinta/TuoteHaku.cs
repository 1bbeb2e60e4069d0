using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace asiakashallinta
{
    /// <summary>
    /// Product search control used on the product, sales, offer and order forms: a search text and
    /// the list of the products it matches. The name matches anywhere in the text, the product
    /// code and the barcode from the start (as TuoteLocalDao.haeSanalla); a search text equal to a
    /// product's barcode selects that product at once (a scan).
    /// </summary>
    public class TuoteHaku : UserControl
    {
        public delegate void TuoteHakuEventHandler(object sender, TuoteHakuEventArgs e);

        public event TuoteHakuEventHandler ValittuTuoteVaihtunut;

        private Label labelHaku;
        private TextBox textHaku;
        private ComboBox comboTuotteet;

        // The products that are not deleted, read once when the control is made.
        private List<Tuote> tuotteet = new List<Tuote>();
        private bool viivakoodi;
        // Set while tyhjennaJaNayta clears the search text, so the clearing does not search.
        private bool ohitaHaku;

        public TuoteHaku()
        {
            InitializeComponent();
            labelHaku.Text = Language.Translate("TuoteHaku", "label_haku");
            try
            {
                foreach (Tuote tuote in SessionManager.annaTuoteDAO().annaKaikki())
                {
                    if (tuote.Poistettu != 1)
                    {
                        tuotteet.Add(tuote);
                    }
                }
            }
            catch (Exception e)
            {
                StockOperations.ShowError(e);
            }
            taytaLista();
        }

        private void InitializeComponent()
        {
            this.labelHaku = new System.Windows.Forms.Label();
            this.textHaku = new System.Windows.Forms.TextBox();
            this.comboTuotteet = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelHaku
            // 
            this.labelHaku.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHaku.Location = new System.Drawing.Point(0, 6);
            this.labelHaku.Name = "labelHaku";
            this.labelHaku.Size = new System.Drawing.Size(80, 20);
            this.labelHaku.Text = "haku";
            // 
            // textHaku
            // 
            this.textHaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textHaku.Location = new System.Drawing.Point(86, 3);
            this.textHaku.Name = "textHaku";
            this.textHaku.Size = new System.Drawing.Size(239, 20);
            this.textHaku.TabIndex = 0;
            this.textHaku.TextChanged += new System.EventHandler(this.TextHakuTextChanged);
            // 
            // comboTuotteet
            // 
            this.comboTuotteet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboTuotteet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTuotteet.Location = new System.Drawing.Point(86, 32);
            this.comboTuotteet.Name = "comboTuotteet";
            this.comboTuotteet.Size = new System.Drawing.Size(239, 21);
            this.comboTuotteet.TabIndex = 1;
            this.comboTuotteet.SelectionChangeCommitted += new System.EventHandler(this.ComboTuotteetSelectionChangeCommitted);
            // 
            // TuoteHaku
            // 
            this.Controls.Add(this.labelHaku);
            this.Controls.Add(this.textHaku);
            this.Controls.Add(this.comboTuotteet);
            this.Name = "TuoteHaku";
            this.Size = new System.Drawing.Size(328, 63);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Setting it lists the products again (a product deleted meanwhile drops out), selects the
        /// product at that place and tells the listeners.
        /// </summary>
        public int ValittuIndeksi
        {
            get { return comboTuotteet.SelectedIndex; }
            set
            {
                taytaLista();
                valitse(value, false);
            }
        }

        public Tuote ValittuTuote
        {
            get { return comboTuotteet.SelectedItem as Tuote; }
        }

        /// <summary>
        /// True when the selected product was found by its barcode.
        /// </summary>
        public bool TuoteViivakoodi
        {
            get { return viivakoodi; }
        }

        public void ValitseHakuteksti()
        {
            textHaku.Focus();
            textHaku.SelectAll();
        }

        public void aktivoi()
        {
            textHaku.Focus();
        }

        /// <summary>
        /// Clears the search and shows the given product (a product just added) in the list.
        /// </summary>
        public void tyhjennaJaNayta(Tuote tuote)
        {
            if (!tuotteet.Contains(tuote))
            {
                tuotteet.Add(tuote);
            }
            ohitaHaku = true;
            textHaku.Text = "";
            ohitaHaku = false;
            taytaLista();
            valitse(comboTuotteet.Items.IndexOf(tuote), false);
        }

        /// <summary>
        /// The form subscribes after the designer code has selected the first product, so it hears
        /// of that selection once it is loaded.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ilmoitaValinta();
        }

        private void taytaLista()
        {
            string haku = textHaku.Text.Trim().ToLower();
            tuotteet.Sort(delegate(Tuote t1, Tuote t2) { return t1.Nimi.CompareTo(t2.Nimi); });
            comboTuotteet.Items.Clear();
            foreach (Tuote tuote in tuotteet)
            {
                if (tuote.Poistettu != 1 && (tuote.Nimi.ToLower().Contains(haku) || tuote.Tuotekoodi.ToLower().StartsWith(haku) || tuote.Viivakoodi.ToLower().StartsWith(haku)))
                {
                    comboTuotteet.Items.Add(tuote);
                }
            }
        }

        private void valitse(int indeksi, bool viivakoodilla)
        {
            // Outside the list the first product is selected, or none when the list is empty.
            if (indeksi < 0 || indeksi >= comboTuotteet.Items.Count)
            {
                indeksi = comboTuotteet.Items.Count > 0 ? 0 : -1;
            }
            comboTuotteet.SelectedIndex = indeksi;
            viivakoodi = viivakoodilla;
            ilmoitaValinta();
        }

        private void ilmoitaValinta()
        {
            if (ValittuTuoteVaihtunut != null)
            {
                TuoteHakuEventArgs e = new TuoteHakuEventArgs();
                e.ValittuTuote = ValittuTuote;
                ValittuTuoteVaihtunut(this, e);
            }
        }

        private void TextHakuTextChanged(object sender, EventArgs e)
        {
            if (ohitaHaku)
            {
                return;
            }
            taytaLista();
            string haku = textHaku.Text.Trim();
            foreach (Tuote tuote in comboTuotteet.Items)
            {
                if (tuote.Viivakoodi.Length > 0 && tuote.Viivakoodi == haku)
                {
                    valitse(comboTuotteet.Items.IndexOf(tuote), true);
                    return;
                }
            }
            valitse(0, false);
        }

        private void ComboTuotteetSelectionChangeCommitted(object sender, EventArgs e)
        {
            viivakoodi = false;
            ilmoitaValinta();
        }
    }
}
