using System;
using System.Collections.Generic;
using System.Windows.Forms;
using asiakashallinta;
using log4net;

/// <summary>
/// Sales statistics over a date range: one row per invoice date with the number of invoices, the
/// sales without and with VAT from their rows and what of it is paid, then the totals. Deleted
/// invoices do not count; the sums are Lasku's own, so they match the invoices and the ledger.
/// </summary>
public class SalesStatisticsForm : CascadingForm
{
    private static readonly ILog log = LogManager.GetLogger(typeof(SalesStatisticsForm));
    private System.Windows.Forms.Label label_aikavali;
    private System.Windows.Forms.DateTimePicker date_alku;
    private System.Windows.Forms.DateTimePicker date_loppu;
    private System.Windows.Forms.Button button_hae;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_paiva;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_laskuja;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_veroton;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_verollinen;
    private System.Windows.Forms.DataGridViewTextBoxColumn Column_maksettu;
    private System.Windows.Forms.Button button_sulje;

    /// <summary>
    /// Opens on the current month up to today, already counted.
    /// </summary>
    public SalesStatisticsForm()
    {
        InitializeComponent();
        this.Text = Language.Translate("Myyntitilastot", "form_otsikko");
        label_aikavali.Text = Language.Translate("Myyntitilastot", "aikavali");
        button_hae.Text = Language.Translate("Myyntitilastot", "button_hae");
        button_sulje.Text = Language.Translate("Myyntitilastot", "button_sulje");
        Column_paiva.HeaderText = Language.Translate("Myyntitilastot", "sarake_paiva");
        Column_laskuja.HeaderText = Language.Translate("Myyntitilastot", "sarake_laskuja");
        Column_veroton.HeaderText = Language.Translate("Myyntitilastot", "sarake_veroton");
        Column_verollinen.HeaderText = Language.Translate("Myyntitilastot", "sarake_verollinen");
        Column_maksettu.HeaderText = Language.Translate("Myyntitilastot", "sarake_maksettu");
        date_alku.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        date_loppu.Value = DateTime.Today;
        hae();
    }

    /// <summary>
    /// Fetches the invoices of the range (the end day included, as in LedgerForm) with their rows
    /// and payments, and fills the grid.
    /// </summary>
    private void hae()
    {
        List<Lasku> laskut;
        List<Laskutapahtuma> rivit = new List<Laskutapahtuma>();
        List<Maksusuoritus> suoritukset = new List<Maksusuoritus>();
        try
        {
            // The end day counts whole: its midnight plus 1439 minutes is 23:59 of that day, e.g.
            // an end date of 31.3. gives 31.3. 23:59.
            laskut = SessionManager.annaLaskuDAO().annaValilta("", date_alku.Value.Date, date_loppu.Value.Date.AddMinutes(1439));
            // Deleted invoices are dropped before the rows and payments are fetched, so they add
            // neither to the count nor to any sum.
            laskut.RemoveAll(l => l.Poistettu != 0);
            // With no invoices the DAOs are not called and the rows and payments stay empty lists.
            if (laskut.Count > 0)
            {
                rivit = SessionManager.annaLaskutapahtumaDAO().haeLaskuilla(laskut);
                suoritukset = SessionManager.annaMaksusuoritusDAO().haeLaskuilla(laskut);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog ti = new ErrorDialog(ex);
            ti.ShowDialog();
            // On failure the grid keeps the previous result, because it is cleared only after a
            // successful fetch.
            return;
        }

        // [0] invoices, [1] without VAT, [2] with VAT, [3] paid, per invoice date.
        SortedDictionary<DateTime, double[]> paivat = new SortedDictionary<DateTime, double[]>();
        double[] yhteensa = new double[4];
        foreach (Lasku lasku in laskut)
        {
            if (!paivat.ContainsKey(lasku.Paivamaara.Date))
            {
                paivat[lasku.Paivamaara.Date] = new double[4];
            }
            // The first value is 1 so that slot counts invoices, e.g. three invoices on one day
            // give 3.
            double[] luvut = new double[] { 1, lasku.kokonaisSummaVeroton(rivit), lasku.kokonaisSumma(rivit), lasku.maksettuYhteensa(rivit, suoritukset) };
            for (int i = 0; i < 4; i++)
            {
                paivat[lasku.Paivamaara.Date][i] += luvut[i];
                yhteensa[i] += luvut[i];
            }
        }

        dataGridView1.Rows.Clear();
        foreach (KeyValuePair<DateTime, double[]> paiva in paivat)
        {
            lisaaRivi(paiva.Key.ToShortDateString(), paiva.Value);
        }
        // The totals row is always added, all zeros when the range has no invoices.
        lisaaRivi(Language.Translate("Myyntitilastot", "yhteensa"), yhteensa);
    }

    private void lisaaRivi(string paiva, double[] luvut)
    {
        DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
        rivi.Cells["Column_paiva"].Value = paiva;
        // The count is whole and shown without decimals; the sums have two, in the current
        // culture.
        rivi.Cells["Column_laskuja"].Value = luvut[0].ToString();
        rivi.Cells["Column_veroton"].Value = luvut[1].ToString("f2");
        rivi.Cells["Column_verollinen"].Value = luvut[2].ToString("f2");
        rivi.Cells["Column_maksettu"].Value = luvut[3].ToString("f2");
    }

    private void Button_haeClick(object sender, EventArgs e)
    {
        hae();
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle summaTyyli = new System.Windows.Forms.DataGridViewCellStyle();
        this.label_aikavali = new System.Windows.Forms.Label();
        this.date_alku = new System.Windows.Forms.DateTimePicker();
        this.date_loppu = new System.Windows.Forms.DateTimePicker();
        this.button_hae = new System.Windows.Forms.Button();
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.Column_paiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_laskuja = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_veroton = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_verollinen = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.Column_maksettu = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.button_sulje = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();

        this.label_aikavali.Location = new System.Drawing.Point(12, 15);
        this.label_aikavali.Name = "label_aikavali";
        this.label_aikavali.Size = new System.Drawing.Size(80, 20);
        this.label_aikavali.TabIndex = 0;

        this.date_alku.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.date_alku.Location = new System.Drawing.Point(95, 12);
        this.date_alku.Name = "date_alku";
        this.date_alku.Size = new System.Drawing.Size(100, 20);
        this.date_alku.TabIndex = 1;

        this.date_loppu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.date_loppu.Location = new System.Drawing.Point(205, 12);
        this.date_loppu.Name = "date_loppu";
        this.date_loppu.Size = new System.Drawing.Size(100, 20);
        this.date_loppu.TabIndex = 2;

        this.button_hae.Location = new System.Drawing.Point(315, 10);
        this.button_hae.Name = "button_hae";
        this.button_hae.Size = new System.Drawing.Size(100, 24);
        this.button_hae.TabIndex = 3;
        this.button_hae.UseVisualStyleBackColor = true;
        this.button_hae.Click += new System.EventHandler(this.Button_haeClick);

        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column_paiva, this.Column_laskuja, this.Column_veroton, this.Column_verollinen, this.Column_maksettu });
        this.dataGridView1.Location = new System.Drawing.Point(12, 44);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.ReadOnly = true;
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.Size = new System.Drawing.Size(500, 270);
        this.dataGridView1.TabIndex = 4;

        summaTyyli.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.Column_paiva.Name = "Column_paiva";
        this.Column_paiva.ReadOnly = true;
        this.Column_laskuja.DefaultCellStyle = summaTyyli;
        this.Column_laskuja.Name = "Column_laskuja";
        this.Column_laskuja.ReadOnly = true;
        this.Column_veroton.DefaultCellStyle = summaTyyli;
        this.Column_veroton.Name = "Column_veroton";
        this.Column_veroton.ReadOnly = true;
        this.Column_verollinen.DefaultCellStyle = summaTyyli;
        this.Column_verollinen.Name = "Column_verollinen";
        this.Column_verollinen.ReadOnly = true;
        this.Column_maksettu.DefaultCellStyle = summaTyyli;
        this.Column_maksettu.Name = "Column_maksettu";
        this.Column_maksettu.ReadOnly = true;

        this.button_sulje.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.button_sulje.Location = new System.Drawing.Point(412, 324);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(100, 28);
        this.button_sulje.TabIndex = 5;
        this.button_sulje.UseVisualStyleBackColor = true;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(524, 362);
        this.Controls.Add(this.label_aikavali);
        this.Controls.Add(this.date_alku);
        this.Controls.Add(this.date_loppu);
        this.Controls.Add(this.button_hae);
        this.Controls.Add(this.dataGridView1);
        this.Controls.Add(this.button_sulje);
        this.MinimumSize = new System.Drawing.Size(440, 250);
        this.Name = "SalesStatisticsForm";
        this.Text = "SalesStatisticsForm";
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
    }
}
