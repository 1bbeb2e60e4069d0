/*
 * Lists cash transactions for a chosen date range in a read-only grid, shows the current cash
 * total and can export the grid to a CSV file. On construction it translates the texts, sets the
 * range to the last seven days, reads the total once and runs the first search. The search button
 * reruns the same search with the picked dates. Each search clears the grid, asks the payment DAO
 * for transactions in the range, sorts them and adds one row per item, greying deleted ones.
 */
namespace asiakashallinta
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Utils;
    using Utils.MessageBoxExLib;

    public class Kassatapahtumatlomake : CascadingForm
    {
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip1;
        private PictureBox pictureCsv;
        private DataGridViewTextBoxColumn Column_paiva;
        private DataGridViewTextBoxColumn Column_summa;
        private DataGridViewTextBoxColumn Column_selite;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column_poistettu;
        private DataGridViewTextBoxColumn Column_id;
        private DateTimePicker dateTimePicker_loppu;
        private DateTimePicker dateTimePicker_alku;
        private Label label_rahaa;
        private Label label_kassassa;
        private Button button_hae;
        private Button button_sulje;
        private Label label_viiva;
        private Label label_aikavali;
        private static ILog log = LogManager.GetLogger(typeof(Kassatapahtumatlomake));

        public Kassatapahtumatlomake()
        {
            this.InitializeComponent();
            this.paivitaTekstit();
            // The start is midnight seven days before today and the end is today's date, so the
            // first search covers eight calendar days counting today.
            this.dateTimePicker_alku.Value = DateTime.Now.Date.AddDays(-7.0);
            this.dateTimePicker_loppu.Value = DateTime.Now.Date;
            try
            {
                // A failure here is logged and shown, but the form still opens and the search
                // still runs, so the label keeps its empty text. "f2" gives two decimals, so
                // 1234.5 shows as 1234.50 with the current culture's separator.
                double num = SessionManager.annaMaksusuoritusDAO().rahaaKassassa();
                this.label_rahaa.Text = num.ToString("f2");
            }
            catch (Exception exception)
            {
                log.Error(exception.ToString());
                new ErrorDialog(exception).ShowDialog();
            }
            this.suoritaHaku();
        }

        private void Button_haeClick(object sender, EventArgs e)
        {
            this.suoritaHaku();
        }

        private void Button_suljeClick(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and controls. The date column uses the short date format "d", and the
        /// sum column uses "N2" with right alignment, so dates and numbers placed in those cells
        /// are formatted by the grid. The tooltip is created on the components container, which
        /// Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Kassatapahtumatlomake));
            this.dataGridView1 = new DataGridView();
            this.Column_paiva = new DataGridViewTextBoxColumn();
            this.Column_summa = new DataGridViewTextBoxColumn();
            this.Column_selite = new DataGridViewTextBoxColumn();
            this.Column_poistettu = new DataGridViewTextBoxColumn();
            this.Column_id = new DataGridViewTextBoxColumn();
            this.label_aikavali = new Label();
            this.dateTimePicker_alku = new DateTimePicker();
            this.dateTimePicker_loppu = new DateTimePicker();
            this.label_viiva = new Label();
            this.button_hae = new Button();
            this.button_sulje = new Button();
            this.label_kassassa = new Label();
            this.label_rahaa = new Label();
            this.pictureCsv = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            ((ISupportInitialize)this.pictureCsv).BeginInit();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column_paiva, this.Column_summa, this.Column_selite, this.Column_poistettu, this.Column_id });
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(580, 0xe5);
            this.dataGridView1.TabIndex = 0;
            style.Format = "d";
            style.NullValue = null;
            this.Column_paiva.DefaultCellStyle = style;
            this.Column_paiva.HeaderText = "paiva";
            this.Column_paiva.Name = "Column_paiva";
            this.Column_paiva.ReadOnly = true;
            style2.Alignment = DataGridViewContentAlignment.MiddleRight;
            style2.Format = "N2";
            this.Column_summa.DefaultCellStyle = style2;
            this.Column_summa.HeaderText = "summa";
            this.Column_summa.Name = "Column_summa";
            this.Column_summa.ReadOnly = true;
            this.Column_selite.HeaderText = "selite";
            this.Column_selite.Name = "Column_selite";
            this.Column_selite.ReadOnly = true;
            this.Column_poistettu.HeaderText = "poistettu";
            this.Column_poistettu.Name = "Column_poistettu";
            this.Column_poistettu.ReadOnly = true;
            this.Column_id.HeaderText = "tunniste";
            this.Column_id.Name = "Column_id";
            this.Column_id.ReadOnly = true;
            this.label_aikavali.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label_aikavali.Location = new Point(12, 0x113);
            this.label_aikavali.Name = "label_aikavali";
            this.label_aikavali.Size = new Size(100, 0x17);
            this.label_aikavali.TabIndex = 1;
            this.label_aikavali.Text = "hae aikavalilta";
            this.label_aikavali.TextAlign = ContentAlignment.MiddleLeft;
            this.dateTimePicker_alku.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.dateTimePicker_alku.Format = DateTimePickerFormat.Short;
            this.dateTimePicker_alku.Location = new Point(0x76, 0x116);
            this.dateTimePicker_alku.Name = "dateTimePicker_alku";
            this.dateTimePicker_alku.Size = new Size(100, 20);
            this.dateTimePicker_alku.TabIndex = 2;
            this.dateTimePicker_loppu.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.dateTimePicker_loppu.Format = DateTimePickerFormat.Short;
            this.dateTimePicker_loppu.Location = new Point(0xf2, 0x116);
            this.dateTimePicker_loppu.Name = "dateTimePicker_loppu";
            this.dateTimePicker_loppu.Size = new Size(100, 20);
            this.dateTimePicker_loppu.TabIndex = 3;
            this.label_viiva.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label_viiva.Location = new Point(0xe0, 0x113);
            this.label_viiva.Name = "label_viiva";
            this.label_viiva.Size = new Size(12, 0x17);
            this.label_viiva.TabIndex = 4;
            this.label_viiva.Text = "-";
            this.label_viiva.TextAlign = ContentAlignment.MiddleCenter;
            this.button_hae.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button_hae.Location = new Point(0x15c, 0x110);
            this.button_hae.Name = "button_hae";
            this.button_hae.Size = new Size(0x55, 0x1d);
            this.button_hae.TabIndex = 5;
            this.button_hae.Text = "hae";
            this.button_hae.UseVisualStyleBackColor = true;
            this.button_hae.Click += new EventHandler(this.Button_haeClick);
            this.button_sulje.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_sulje.Location = new Point(0x1fb, 0x110);
            this.button_sulje.Name = "button_sulje";
            this.button_sulje.Size = new Size(0x55, 0x1d);
            this.button_sulje.TabIndex = 6;
            this.button_sulje.Text = "sulje";
            this.button_sulje.UseVisualStyleBackColor = true;
            this.button_sulje.Click += new EventHandler(this.Button_suljeClick);
            this.label_kassassa.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label_kassassa.Location = new Point(12, 0xfc);
            this.label_kassassa.Name = "label_kassassa";
            this.label_kassassa.Size = new Size(100, 0x17);
            this.label_kassassa.TabIndex = 7;
            this.label_kassassa.Text = "kassassa";
            this.label_kassassa.TextAlign = ContentAlignment.MiddleLeft;
            this.label_rahaa.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label_rahaa.Location = new Point(0x76, 0xfc);
            this.label_rahaa.Name = "label_rahaa";
            this.label_rahaa.Size = new Size(100, 0x17);
            this.label_rahaa.TabIndex = 8;
            this.label_rahaa.TextAlign = ContentAlignment.MiddleRight;
            this.pictureCsv.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureCsv.Image = (Image)manager.GetObject("pictureCsv.Image");
            this.pictureCsv.Location = new Point(0x234, 0xf5);
            this.pictureCsv.Name = "pictureCsv";
            this.pictureCsv.Size = new Size(0x18, 0x18);
            this.pictureCsv.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureCsv.TabIndex = 9;
            this.pictureCsv.TabStop = false;
            this.pictureCsv.Click += new EventHandler(this.PictureCsvClick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x25c, 0x136);
            base.Controls.Add(this.pictureCsv);
            base.Controls.Add(this.label_rahaa);
            base.Controls.Add(this.label_kassassa);
            base.Controls.Add(this.button_sulje);
            base.Controls.Add(this.button_hae);
            base.Controls.Add(this.label_viiva);
            base.Controls.Add(this.dateTimePicker_loppu);
            base.Controls.Add(this.dateTimePicker_alku);
            base.Controls.Add(this.label_aikavali);
            base.Controls.Add(this.dataGridView1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(554, 220);
            this.Name = "Kassatapahtumatlomake";
            this.Text = "Kassatapahtumatlomake";
            ((ISupportInitialize)this.dataGridView1).EndInit();
            ((ISupportInitialize)this.pictureCsv).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Only an OK result writes a file, and cancelling does nothing. Any exception from the
        /// dialog or the export is logged and reported in a general box that does not contain the
        /// file name.
        /// </summary>
        private void PictureCsvClick(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog{
                    RestoreDirectory = true,
                    Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*"
                };
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    AppHelpers.DataGridViewCSVTiedostiin(this.dataGridView1, dialog.FileName, null);
                    MessageBoxEx sanoma = SessionManager.CreateMessageBox();
                    sanoma.Text = string.Format(Language.Translate("Kassatapahtumatlomake", "csv_onnistui"), dialog.FileName);
                    sanoma.Caption = Language.Translate("Kassatapahtumatlomake", "csv_otsikko");
                    sanoma.Show();
                }
            }
            catch (Exception exception)
            {
                log.Error(exception.ToString());
                MessageBoxEx boksi = SessionManager.CreateMessageBox();
                boksi.Text = Language.Translate("Kassatapahtumatlomake", "csv_virhe");
                boksi.Caption = Language.Translate("Kassatapahtumatlomake", "csv_otsikko");
                boksi.Show();
            }
        }

        /// <summary>
        /// Headers are looked up by column Name, so these strings must stay equal to the names set
        /// in InitializeComponent.
        /// </summary>
        private void paivitaTekstit()
        {
            this.Text = Language.Translate("Kassatapahtumatlomake", "form_otsikko");
            this.label_kassassa.Text = Language.Translate("Kassatapahtumatlomake", "label_kassassa");
            this.label_aikavali.Text = Language.Translate("Kassatapahtumatlomake", "label_aikavali");
            this.button_hae.Text = Language.Translate("Kassatapahtumatlomake", "button_hae");
            this.button_sulje.Text = Language.Translate("Kassatapahtumatlomake", "button_sulje");
            this.dataGridView1.Columns["Column_paiva"].HeaderText = Language.Translate("Kassatapahtumatlomake", "sarake_paiva");
            this.dataGridView1.Columns["Column_summa"].HeaderText = Language.Translate("Kassatapahtumatlomake", "sarake_summa");
            this.dataGridView1.Columns["Column_selite"].HeaderText = Language.Translate("Kassatapahtumatlomake", "sarake_selite");
            this.dataGridView1.Columns["Column_poistettu"].HeaderText = Language.Translate("Kassatapahtumatlomake", "sarake_poistettu");
            this.dataGridView1.Columns["Column_id"].HeaderText = Language.Translate("Kassatapahtumatlomake", "sarake_id");
            this.toolTip1.SetToolTip(this.pictureCsv, Language.Translate("Kassatapahtumatlomake", "tooltip_csv"));
        }

        private void suoritaHaku()
        {
            // Cleared before the query, so after a failed query the grid is empty rather than
            // showing the previous range.
            this.dataGridView1.Rows.Clear();
            try
            {
                IMaksusuoritusDAO raportti = SessionManager.annaMaksusuoritusDAO();
                DateTime alku = this.dateTimePicker_alku.Value.Date;
                // Adding a day and taking off one second makes the upper bound the last second of
                // the end day, 23:59:59, so times after midnight on that day fall inside the
                // range; the start stays at midnight.
                DateTime loppu = this.dateTimePicker_loppu.Value.Date.AddDays(1.0).AddSeconds(-1.0);
                List<Maksusuoritus> list = raportti.haeKassatapahtumat(alku, loppu);
                AppHelpers.JarjestaMaksusuoritukset(list);
                foreach (Maksusuoritus maksusuoritus in list)
                {
                    // Rows.Add() returns the index of the new empty row, which is used to fetch
                    // that row and fill its cells by column name.
                    DataGridViewRow row = this.dataGridView1.Rows[this.dataGridView1.Rows.Add()];
                    row.Cells["Column_paiva"].Value = maksusuoritus.Maksu_paiva;
                    row.Cells["Column_summa"].Value = maksusuoritus.Summa;
                    row.Cells["Column_selite"].Value = maksusuoritus.Selite;
                    DataGridViewCell cell = row.Cells["Column_poistettu"];
                    string str;
                    // Only the value 1 counts as deleted, and any other value shows as no; the
                    // same test greys the row below.
                    if (maksusuoritus.Poistettu == 1)
                    {
                        str = Language.Translate("Yleiset", "kylla");
                    }
                    else
                    {
                        str = Language.Translate("Yleiset", "ei");
                    }
                    cell.Value = str;
                    row.Cells["Column_id"].Value = maksusuoritus.Id;
                    if (maksusuoritus.Poistettu == 1)
                    {
                        row.DefaultCellStyle.ForeColor = Color.Gray;
                    }
                }
            }
            catch (Exception exception)
            {
                log.Error(exception.ToString());
                new ErrorDialog(exception).ShowDialog();
            }
        }
    }
}
