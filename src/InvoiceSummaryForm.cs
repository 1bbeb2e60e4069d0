using System;
using System.Collections.Generic;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Summary of the invoices chosen in LedgerForm: their number, the totals without VAT, the VAT
/// per rate, the totals with VAT, and what of it is paid and unpaid. With a date range (the range
/// of the ledger's search) the range is shown above the sums.
/// </summary>
public class InvoiceSummaryForm : CascadingForm
{
    private System.Windows.Forms.Label label_aikavali;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_selite;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_summa;
    private System.Windows.Forms.Button button_sulje;

    public InvoiceSummaryForm(List<Lasku> laskut, List<Laskutapahtuma> laskutapahtumat, List<Maksusuoritus> suoritukset)
    {
        InitializeComponent();
        this.Text = Language.Translate("Laskuyhteenveto", "form_otsikko");
        button_sulje.Text = Language.Translate("Laskuyhteenveto", "button_sulje");
        dataGridView1.Columns["Column_selite"].HeaderText = Language.Translate("Laskuyhteenveto", "sarake_selite");
        dataGridView1.Columns["Column_summa"].HeaderText = Language.Translate("Laskuyhteenveto", "sarake_summa");
        label_aikavali.Text = Language.Translate("Laskuyhteenveto", "kaikki_laskut");
        laske(laskut, laskutapahtumat, suoritukset);
    }

    public InvoiceSummaryForm(List<Lasku> laskut, List<Laskutapahtuma> laskutapahtumat, List<Maksusuoritus> suoritukset, DateTime alku, DateTime loppu)
        : this(laskut, laskutapahtumat, suoritukset)
    {
        // The chained constructor has already run the calculation and set the all-invoices text,
        // so this line only replaces the label with the search range.
        label_aikavali.Text = Language.Translate("Laskuyhteenveto", "aikavali") + " " + alku.ToShortDateString() + " - " + loppu.ToShortDateString();
    }

    /// <summary>
    /// Fills the grid. Only the undeleted rows of the listed invoices count; the VAT is worked out
    /// per rate with Lasku.laskunLoppusumma, so the sums match the printed invoices.
    /// </summary>
    private void laske(List<Lasku> laskut, List<Laskutapahtuma> laskutapahtumat, List<Maksusuoritus> suoritukset)
    {
        // Rows are keyed by VAT rate, and the sorted keys put the VAT rows in ascending rate
        // order, e.g. 10 % before 24 %.
        SortedDictionary<int, List<Laskutapahtuma>> kannat = new SortedDictionary<int, List<Laskutapahtuma>>();
        double maksettu = 0;
        foreach (Lasku lasku in laskut)
        {
            foreach (Laskutapahtuma lt in laskutapahtumat)
            {
                // Rows whose invoice is not in the list are never counted, so passing every row of
                // the ledger is fine.
                if (lt.Lasku_id == lasku.Lasku_id && lt.Poistettu != 1)
                {
                    if (!kannat.ContainsKey(lt.Alv))
                    {
                        kannat[lt.Alv] = new List<Laskutapahtuma>();
                    }
                    kannat[lt.Alv].Add(lt);
                }
            }
            // The paid amount is added for every listed invoice, even one with no undeleted rows.
            // Such an invoice also counts in the number of invoices.
            maksettu += lasku.maksettuYhteensa(laskutapahtumat, suoritukset);
        }

        double verollinen = 0;
        double veroton = 0;
        List<KeyValuePair<int, double>> alvit = new List<KeyValuePair<int, double>>();
        foreach (KeyValuePair<int, List<Laskutapahtuma>> kanta in kannat)
        {
            // The sums are taken once per rate and then added up. Index 0 goes to the total with
            // VAT, 1 to the total without, and 2 is that rate's VAT. With rows at 10 % and 24 %,
            // two calls are made and two VAT rows are shown.
            double[] summat = new Lasku().laskunLoppusumma(kanta.Value);
            verollinen += summat[0];
            veroton += summat[1];
            alvit.Add(new KeyValuePair<int, double>(kanta.Key, summat[2]));
        }

        lisaaRivi(Language.Translate("Laskuyhteenveto", "laskuja"), laskut.Count.ToString());
        lisaaRivi(Language.Translate("Laskuyhteenveto", "veroton"), veroton.ToString("f2"));
        foreach (KeyValuePair<int, double> alv in alvit)
        {
            lisaaRivi(Language.Translate("Laskuyhteenveto", "alv") + " " + alv.Key + " %", alv.Value.ToString("f2"));
        }
        lisaaRivi(Language.Translate("Laskuyhteenveto", "verollinen"), verollinen.ToString("f2"));
        lisaaRivi(Language.Translate("Laskuyhteenveto", "maksettu"), maksettu.ToString("f2"));
        // An overpayment shows as a negative sum: 124.00 with VAT and 150.00 paid gives -26.00.
        lisaaRivi(Language.Translate("Laskuyhteenveto", "maksamatta"), (verollinen - maksettu).ToString("f2"));
    }

    private void lisaaRivi(string selite, string summa)
    {
        DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
        rivi.Cells["Column_selite"].Value = selite;
        rivi.Cells["Column_summa"].Value = summa;
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle summaTyyli = new System.Windows.Forms.DataGridViewCellStyle();
        this.label_aikavali = new System.Windows.Forms.Label();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.Column_selite = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_summa = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.button_sulje = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();

        this.label_aikavali.Location = new System.Drawing.Point(12, 9);
        this.label_aikavali.Name = "label_aikavali";
        this.label_aikavali.Size = new System.Drawing.Size(360, 20);
        this.label_aikavali.TabIndex = 0;

        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column_selite, this.Column_summa });
        this.dataGridView1.Location = new System.Drawing.Point(12, 32);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.ReadOnly = true;
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.Size = new System.Drawing.Size(360, 220);
        this.dataGridView1.TabIndex = 1;

        this.Column_selite.Name = "Column_selite";
        this.Column_selite.ReadOnly = true;
        summaTyyli.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.Column_summa.DefaultCellStyle = summaTyyli;
        this.Column_summa.Name = "Column_summa";
        this.Column_summa.ReadOnly = true;

        this.button_sulje.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button_sulje.Location = new System.Drawing.Point(272, 262);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(100, 28);
        this.button_sulje.TabIndex = 2;
        this.button_sulje.UseVisualStyleBackColor = true;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(384, 300);
        this.Controls.Add(this.label_aikavali);
        this.Controls.Add(this.dataGridView1);
        this.Controls.Add(this.button_sulje);
        this.MinimumSize = new System.Drawing.Size(300, 200);
        this.Name = "InvoiceSummaryForm";
        this.Text = "InvoiceSummaryForm";
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
    }
}
