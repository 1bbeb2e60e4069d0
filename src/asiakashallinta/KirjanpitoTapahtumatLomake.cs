/*
 * Shows accounting events in a grid, lets the user edit the selected event's description, date and
 * rows, soft-delete events or rows, and open the purchase invoice or sales invoice an event is
 * linked to. suoritaHaku loads the events and their rows into the left grid and the shared rivit
 * list. Each grid row carries its event object in the hidden ColumnOlio cell. Selecting a row
 * copies that event into the right-hand editors and gives kpGrid1 only that event's rows from
 * rivit. Save and delete write through the DAOs and then rerun the search, so the grid and rivit
 * are rebuilt from the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using NHibernate;

namespace asiakashallinta
{
  public class KirjanpitoTapahtumatLomake : CascadingForm
  {
    private static ILog log = LogManager.GetLogger(typeof(KirjanpitoTapahtumatLomake));

    private IContainer components;

    private SplitContainer splitContainer1;
    private DataGridView dataGridView1;
    private System.Windows.Forms.Integration.ElementHost elementHost1;
    private KPGrid kpGrid1;
    private DateTimePicker dateLoppu;
    private DateTimePicker dateAlku;
    private Button buttonHae;
    private Button buttonTallenna;
    private Button buttonSulje;
    private Button buttonPoista;
    private CheckBox checkAikavali;
    private TextBox textSelite;
    private DateTimePicker datePaiva;
    private Label labelLinkki;
    private DataGridViewTextBoxColumn ColumnPaiva;
    private DataGridViewTextBoxColumn ColumnTyyppi;
    private DataGridViewTextBoxColumn ColumnSelite;
    private DataGridViewTextBoxColumn ColumnMuutTiedot;
    private DataGridViewTextBoxColumn ColumnDebet;
    private DataGridViewTextBoxColumn ColumnKredit;
    private DataGridViewTextBoxColumn ColumnOlio;

    /// <summary>
    /// Belongs to this instance of the form. It holds the rows of the entries from the last search
    /// that found any, and is set only in that case. SelectionChanged and the debit/credit totals
    /// read from it.
    /// </summary>
    private List<KirjanpitoTapahtumaRivi> rivit;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the list grid in the split container's left pane and the editors in the right pane.
    /// The search controls sit below the split container. checkAikavali starts checked, so the
    /// first search is limited to the date range.
    /// </summary>
    private void InitializeComponent()
    {
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.ColumnPaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnTyyppi = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnSelite = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnMuutTiedot = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnDebet = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnKredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnOlio = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.labelLinkki = new System.Windows.Forms.Label();
      this.textSelite = new System.Windows.Forms.TextBox();
      this.datePaiva = new System.Windows.Forms.DateTimePicker();
      this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
      this.kpGrid1 = new asiakashallinta.KPGrid();
      this.buttonPoista = new System.Windows.Forms.Button();
      this.buttonTallenna = new System.Windows.Forms.Button();
      this.dateLoppu = new System.Windows.Forms.DateTimePicker();
      this.dateAlku = new System.Windows.Forms.DateTimePicker();
      this.buttonHae = new System.Windows.Forms.Button();
      this.buttonSulje = new System.Windows.Forms.Button();
      this.checkAikavali = new System.Windows.Forms.CheckBox();

      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.SuspendLayout();

      // splitContainer1
      this.splitContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
        | AnchorStyles.Left)
        | AnchorStyles.Right)));
      this.splitContainer1.BackColor = System.Drawing.Color.Black;
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
      this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
      this.splitContainer1.Panel1MinSize = 200;
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
      this.splitContainer1.Panel2.Controls.Add(this.labelLinkki);
      this.splitContainer1.Panel2.Controls.Add(this.textSelite);
      this.splitContainer1.Panel2.Controls.Add(this.datePaiva);
      this.splitContainer1.Panel2.Controls.Add(this.elementHost1);
      this.splitContainer1.Panel2.Controls.Add(this.buttonPoista);
      this.splitContainer1.Panel2.Controls.Add(this.buttonTallenna);
      this.splitContainer1.Panel2MinSize = 210;
      this.splitContainer1.Size = new System.Drawing.Size(866, 409);
      this.splitContainer1.SplitterDistance = 603;
      this.splitContainer1.SplitterWidth = 3;
      this.splitContainer1.TabIndex = 0;
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
        | AnchorStyles.Left)
        | AnchorStyles.Right)));
      this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPaiva,
            this.ColumnTyyppi,
            this.ColumnSelite,
            this.ColumnMuutTiedot,
            this.ColumnDebet,
            this.ColumnKredit,
            this.ColumnOlio});
      this.dataGridView1.Location = new System.Drawing.Point(3, 3);
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.Size = new System.Drawing.Size(597, 403);
      this.dataGridView1.TabIndex = 0;
      this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
      // 
      // ColumnPaiva
      // 
      DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
      cellStyle1.Format = "d";
      cellStyle1.NullValue = null;
      this.ColumnPaiva.DefaultCellStyle = cellStyle1;
      this.ColumnPaiva.HeaderText = "paiva";
      this.ColumnPaiva.Name = "ColumnPaiva";
      this.ColumnPaiva.ReadOnly = true;
      // 
      // ColumnTyyppi
      // 
      this.ColumnTyyppi.HeaderText = "tyyppi";
      this.ColumnTyyppi.Name = "ColumnTyyppi";
      this.ColumnTyyppi.ReadOnly = true;
      // 
      // ColumnSelite
      // 
      this.ColumnSelite.HeaderText = "selite";
      this.ColumnSelite.Name = "ColumnSelite";
      this.ColumnSelite.ReadOnly = true;
      // 
      // ColumnMuutTiedot
      // 
      this.ColumnMuutTiedot.HeaderText = "muut tiedot";
      this.ColumnMuutTiedot.Name = "ColumnMuutTiedot";
      this.ColumnMuutTiedot.ReadOnly = true;
      // 
      // ColumnDebet
      // 
      DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
      cellStyle2.Format = "N2";
      cellStyle2.NullValue = null;
      this.ColumnDebet.DefaultCellStyle = cellStyle2;
      this.ColumnDebet.HeaderText = "debet";
      this.ColumnDebet.Name = "ColumnDebet";
      this.ColumnDebet.ReadOnly = true;
      // 
      // ColumnKredit
      // 
      DataGridViewCellStyle cellStyle3 = new DataGridViewCellStyle();
      cellStyle3.Format = "N2";
      this.ColumnKredit.DefaultCellStyle = cellStyle3;
      this.ColumnKredit.HeaderText = "kredit";
      this.ColumnKredit.Name = "ColumnKredit";
      this.ColumnKredit.ReadOnly = true;
      // 
      // ColumnOlio
      // 
      this.ColumnOlio.HeaderText = "olio";
      this.ColumnOlio.Name = "ColumnOlio";
      this.ColumnOlio.ReadOnly = true;
      this.ColumnOlio.Visible = false;
      // 
      // labelLinkki
      // 
      this.labelLinkki.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
      this.labelLinkki.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelLinkki.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelLinkki.ForeColor = System.Drawing.Color.Blue;
      this.labelLinkki.Location = new System.Drawing.Point(3, 363);
      this.labelLinkki.Name = "labelLinkki";
      this.labelLinkki.Size = new System.Drawing.Size(250, 13);
      this.labelLinkki.TabIndex = 5;
      this.labelLinkki.Text = "linkki";
      this.labelLinkki.Visible = false;
      this.labelLinkki.Click += new System.EventHandler(this.labelLinkki_Click);
      // 
      // textSelite
      // 
      this.textSelite.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right)));
      this.textSelite.Location = new System.Drawing.Point(3, 279);
      this.textSelite.MaxLength = 1024;
      this.textSelite.Multiline = true;
      this.textSelite.Name = "textSelite";
      this.textSelite.Size = new System.Drawing.Size(250, 80);
      this.textSelite.TabIndex = 4;
      // 
      // datePaiva
      // 
      this.datePaiva.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.datePaiva.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.datePaiva.Location = new System.Drawing.Point(65, 253);
      this.datePaiva.Name = "datePaiva";
      this.datePaiva.Size = new System.Drawing.Size(188, 20);
      this.datePaiva.TabIndex = 3;
      // 
      // elementHost1
      // 
      this.elementHost1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
        | AnchorStyles.Left)
        | AnchorStyles.Right)));
      this.elementHost1.Location = new System.Drawing.Point(3, 3);
      this.elementHost1.Name = "elementHost1";
      this.elementHost1.Size = new System.Drawing.Size(259, 244);
      this.elementHost1.TabIndex = 0;
      this.elementHost1.Text = "elementHost1";
      this.elementHost1.Child = this.kpGrid1;
      // 
      // buttonPoista
      // 
      this.buttonPoista.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.buttonPoista.BackColor = System.Drawing.Color.Red;
      this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonPoista.Location = new System.Drawing.Point(162, 379);
      this.buttonPoista.Name = "buttonPoista";
      this.buttonPoista.Size = new System.Drawing.Size(91, 27);
      this.buttonPoista.TabIndex = 2;
      this.buttonPoista.Text = "poista";
      this.buttonPoista.UseVisualStyleBackColor = false;
      this.buttonPoista.Click += new System.EventHandler(this.buttonPoista_Click);
      // 
      // buttonTallenna
      // 
      this.buttonTallenna.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
      this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonTallenna.Location = new System.Drawing.Point(65, 379);
      this.buttonTallenna.Name = "buttonTallenna";
      this.buttonTallenna.Size = new System.Drawing.Size(91, 27);
      this.buttonTallenna.TabIndex = 1;
      this.buttonTallenna.Text = "tallenna";
      this.buttonTallenna.UseVisualStyleBackColor = false;
      this.buttonTallenna.Click += new System.EventHandler(this.buttonTallenna_Click);
      // 
      // dateLoppu
      // 
      this.dateLoppu.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.dateLoppu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateLoppu.Location = new System.Drawing.Point(136, 438);
      this.dateLoppu.Name = "dateLoppu";
      this.dateLoppu.Size = new System.Drawing.Size(118, 20);
      this.dateLoppu.TabIndex = 3;

      // dateAlku
      // 
      this.dateAlku.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.dateAlku.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dateAlku.Location = new System.Drawing.Point(12, 438);
      this.dateAlku.Name = "dateAlku";
      this.dateAlku.Size = new System.Drawing.Size(118, 20);
      this.dateAlku.TabIndex = 2;


      // buttonHae
      // 
      this.buttonHae.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.buttonHae.BackColor = System.Drawing.Color.DeepSkyBlue;
      this.buttonHae.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonHae.Location = new System.Drawing.Point(289, 421);
      this.buttonHae.Name = "buttonHae";
      this.buttonHae.Size = new System.Drawing.Size(109, 37);
      this.buttonHae.TabIndex = 1;
      this.buttonHae.Text = "hae";
      this.buttonHae.UseVisualStyleBackColor = false;
      this.buttonHae.Click += new System.EventHandler(this.buttonHae_Click);
      // 
      // buttonSulje
      // 
      this.buttonSulje.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
      this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonSulje.Location = new System.Drawing.Point(745, 421);
      this.buttonSulje.Name = "buttonSulje";
      this.buttonSulje.Size = new System.Drawing.Size(109, 37);
      this.buttonSulje.TabIndex = 3;
      this.buttonSulje.Text = "sulje";
      this.buttonSulje.UseVisualStyleBackColor = false;
      this.buttonSulje.Click += new System.EventHandler(this.buttonSulje_Click);
      // 
      // checkAikavali
      // 
      this.checkAikavali.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
      this.checkAikavali.AutoSize = true;
      this.checkAikavali.Checked = true;
      this.checkAikavali.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkAikavali.Location = new System.Drawing.Point(12, 415);
      this.checkAikavali.Name = "checkAikavali";
      this.checkAikavali.Size = new System.Drawing.Size(62, 17);
      this.checkAikavali.TabIndex = 6;
      this.checkAikavali.Text = "aikavali";
      this.checkAikavali.UseVisualStyleBackColor = true;
      // 
      // KirjanpitoTapahtumatLomake
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(866, 470);
      this.Controls.Add(this.checkAikavali);
      this.Controls.Add(this.dateLoppu);
      this.Controls.Add(this.buttonSulje);
      this.Controls.Add(this.dateAlku);
      this.Controls.Add(this.buttonHae);
      this.Controls.Add(this.splitContainer1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(770, 400);
      this.Name = "KirjanpitoTapahtumatLomake";
      this.Text = "KirjanpitoTapahtumatLomake";
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// InitializeComponent must run before paivitaTekstit, because the designer texts it creates
    /// are overwritten with translations. The start date is set before the first search, so the
    /// window opens showing the last 14 days up to the end picker's default value.
    /// </summary>
    public KirjanpitoTapahtumatLomake()
    {
      InitializeComponent();
      paivitaTekstit();
      dateAlku.Value = DateTime.Now.AddDays(-14);
      suoritaHaku();
    }


    private void paivitaTekstit()
    {
      this.Text = Language.Translate("KirjanpitoTapahtumatLomake", "form_otsikko");
      checkAikavali.Text = Language.Translate("KirjanpitoTapahtumatLomake", "check_aikavali");
      buttonHae.Text = Language.Translate("KirjanpitoTapahtumatLomake", "button_hae");
      buttonPoista.Text = Language.Translate("KirjanpitoTapahtumatLomake", "button_poista");
      buttonSulje.Text = Language.Translate("KirjanpitoTapahtumatLomake", "button_sulje");
      buttonTallenna.Text = Language.Translate("KirjanpitoTapahtumatLomake", "button_tallenna");
      ColumnPaiva.HeaderText = Language.Translate("KirjanpitoTapahtumatLomake", "column_paiva");
      ColumnTyyppi.HeaderText = Language.Translate("KirjanpitoTapahtumatLomake", "column_tyyppi");
      ColumnMuutTiedot.HeaderText = Language.Translate("KirjanpitoTapahtumatLomake", "column_muut_tiedot");
      ColumnSelite.HeaderText = Language.Translate("KirjanpitoTapahtumatLomake", "column_selite");
      ColumnDebet.HeaderText = Language.Translate("KirjanpitoTapahtumatLomake", "column_debet");
      ColumnKredit.HeaderText = Language.Translate("KirjanpitoTapahtumatLomake", "column_kredit");
    }


    /// <summary>
    /// Clears the grid before querying, so a failed query leaves the list empty instead of stale.
    /// </summary>
    private void suoritaHaku()
    {
      try {
        dataGridView1.Rows.Clear();

        IGeneerinenDAO<KirjanpitoTapahtuma> slDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
        IGeneerinenDAO<KirjanpitoTapahtumaRivi> kptrDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();

        IGeneerinenDAO<Ostolasku> olDAO = SessionManager.annaYleisDAO<Ostolasku>();


        // Events and rows with Poistettu set to 1 count as deleted and are excluded from every
        // search here.
        String hql = "olio.Poistettu != 1";
        Object[,] arvot = null;

        // aikavalin tarkistus päälle vai ei
        if (checkAikavali.Checked) {
          // The upper bound is exclusive and a day past the end date, so the whole end day is
          // included. For example, an end of 10 March gives loppu 11 March 00:00, and an event
          // dated 10 March 23:00 still matches.
          hql += " AND olio.Paivamaara >= :alku AND olio.Paivamaara < :loppu";

          // Name/value pairs for the query parameters; this stays null when the range is off, and
          // the query then has no parameters.
          arvot = new Object[2, 2] {
            {"alku",                                    dateAlku.Value.Date},
            {"loppu",                                   dateLoppu.Value.Date.AddDays(1)}
          };
        }

        List<KirjanpitoTapahtuma> haetut = slDAO.haeEhdoilla(hql, arvot);
        // Sorts in memory by date, ascending; List.Sort is not stable, so events with equal dates
        // can come out in any order.
        haetut.Sort(delegate(KirjanpitoTapahtuma t1, KirjanpitoTapahtuma t2) {
          return t1.Paivamaara.CompareTo(t2.Paivamaara);
        });

        // With no events found, rivit is left as it was, and the grid stays empty.
        if (haetut.Count > 0) {
          // haetaan tapahtumien rivit
          hql = "olio.Poistettu != 1 AND olio.Kp_tapahtuma_id IN ("
                + AppHelpers.numerotlistaksi(
                    AppHelpers.annaIdLista<KirjanpitoTapahtuma>(haetut), ",")
                + ")";
          // Fetches the non-deleted rows of every found event in one IN query. The per-event
          // totals and SelectionChanged pick out each event's rows from this shared list.
          rivit = kptrDAO.haeEhdoilla(hql, null);


          // haetaan ostolaskut, jotka on liitetty tiettyihin kp_tapahtumiin
          IList<Ostolasku> ostolaskut = olDAO.annaIdListalla(AppHelpers.annaOstolaskuIdLista(haetut));

          foreach (KirjanpitoTapahtuma tapahtuma in haetut) {
            DataGridViewRow row = dataGridView1.Rows[dataGridView1.Rows.Add()];

            String muuttiedot = "";

            // Only type 1 events get extra details. They come from the first purchase invoice
            // whose Id equals the event's Tapahtuma_id; with no match the cell stays empty.
            if (tapahtuma.Tapahtuma_tyyppi == 1) {
              // ostolaskun tositteella haetut tapahtumat
              foreach (Ostolasku ol in ostolaskut) {
                if (ol.Id == tapahtuma.Tapahtuma_id) {
                  muuttiedot = Language.Translate("Ostolaskulomake", "group_saaja") + ": " + ol.Saaja
                             + ", \r\n" + Language.Translate("Ostolaskulomake", "tab_lisatiedot") + ": " + ol.Lisatiedot;
                  break;
                }
              }
            }

            row.Cells["ColumnPaiva"].Value = tapahtuma.Paivamaara;
            row.Cells["ColumnTyyppi"].Value = Language.Translate("KirjanpitoTapahtumatLomake", "tyyppi", "tapahtumatyyppi="
                                          + tapahtuma.Tapahtuma_tyyppi);
            row.Cells["ColumnSelite"].Value = tapahtuma.Selite;
            row.Cells["ColumnMuutTiedot"].Value = muuttiedot;
            row.Cells["ColumnDebet"].Value = tapahtuma.debetYhteensa(rivit);
            row.Cells["ColumnKredit"].Value = tapahtuma.kreditYhteensa(rivit);
            // The other handlers cast this hidden cell back to the event, so it must hold the
            // KirjanpitoTapahtuma itself.
            row.Cells["ColumnOlio"].Value = tapahtuma;
          }
        }
      }
      catch (Exception ex) {
        // Errors are logged and shown in a dialog, not rethrown, so the form stays open.
        log.Error(ex.ToString());
        ErrorDialog il = new ErrorDialog(ex);
        il.ShowDialog();
      }
    }

    private void buttonHae_Click(object sender, EventArgs e)
    {
      suoritaHaku();
    }

    /// <summary>
    /// Writes the editor contents back to the selected event. It then inserts or updates the rows
    /// shown in kpGrid1 and soft-deletes the rows kpGrid1 reports as removed. Nothing happens
    /// without a selected row.
    /// </summary>
    private void buttonTallenna_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedRows.Count == 0) return;
      KirjanpitoTapahtuma tapahtuma = (KirjanpitoTapahtuma) dataGridView1.SelectedRows[0].Cells["ColumnOlio"].Value;
      ObservableCollection<KirjanpitoTapahtumaRivi> tapahtumaRivit = kpGrid1.AnnaRivit();

      try {
        IGeneerinenDAO<KirjanpitoTapahtuma> tDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
        IGeneerinenDAO<KirjanpitoTapahtumaRivi> trDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();


        // Surrounding whitespace is trimmed from the description, and the time part of the picked
        // date is dropped before saving.
        tapahtuma.Selite = textSelite.Text.Trim();
        tapahtuma.Paivamaara = datePaiva.Value.Date;

        tDAO.paivita(tapahtuma);

        foreach (KirjanpitoTapahtumaRivi rivi in tapahtumaRivit) {
          // A row with Kp_tapahtuma_id 0 has not been stored yet. It is linked to this event and
          // inserted. For example, a row added in kpGrid1 for event 42 gets Kp_tapahtuma_id 42 and
          // goes through tallenna, while existing rows go through paivita.
          if (rivi.Kp_tapahtuma_id == 0) {
            rivi.Kp_tapahtuma_id = tapahtuma.Id;
            trDAO.tallenna(rivi);
          }
          else {
            trDAO.paivita(rivi);
          }
        }

        // poistettavat rivit
        foreach (KirjanpitoTapahtumaRivi rivi in kpGrid1.AnnaPoistettavat()) {
          rivi.Poistettu = 1;
          trDAO.paivita(rivi);
        }

        // Rerunning the search refreshes the debit and credit totals and rivit from the stored
        // data.
        suoritaHaku();
      }
      catch (Exception ex) {
        log.Error(ex.ToString());
        ErrorDialog il = new ErrorDialog(ex);
        il.ShowDialog();
      }

    }

    /// <summary>
    /// Soft-deletes the selected event after a confirmation question. Its rows are not marked here.
    /// </summary>
    private void buttonPoista_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedRows.Count > 0) {
        KirjanpitoTapahtuma tapahtuma = (KirjanpitoTapahtuma) dataGridView1.SelectedRows[0].Cells["ColumnOlio"].Value;
        
        var mbex = SessionManager.CreateQuestionBox();
				mbex.Caption = Language.Translate("KirjanpitoTapahtumatLomake", "vahvista_poisto_otsikko");
				mbex.Text = Language.Translate("KirjanpitoTapahtumatLomake", "vahvista_poisto");
				// Only the answer "ei" cancels; any other return value goes on to delete.
				if (mbex.Show() == "ei") return;
				
        try {
          IGeneerinenDAO<KirjanpitoTapahtuma> tDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
          tapahtuma.Poistettu = 1;
          tDAO.paivita(tapahtuma);

          suoritaHaku();
        }
        catch (Exception ex) {
          log.Error(ex.ToString());
          ErrorDialog il = new ErrorDialog(ex);
          il.ShowDialog();
        }
      }
    }

    private void buttonSulje_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Runs only after a search has filled rivit. It copies the event's description and date into
    /// the editors and shows the link label for every type other than 0. kpGrid1 gets a new
    /// collection holding just the rows whose Kp_tapahtuma_id matches this event.
    /// </summary>
    private void dataGridView1_SelectionChanged(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedRows.Count > 0 && rivit != null) {
        KirjanpitoTapahtuma tapahtuma = (KirjanpitoTapahtuma) dataGridView1.SelectedRows[0].Cells["ColumnOlio"].Value;
        if (tapahtuma == null) return;
        
        textSelite.Text = tapahtuma.Selite;
        datePaiva.Value = tapahtuma.Paivamaara;

        if (tapahtuma.Tapahtuma_tyyppi == 0) {
          labelLinkki.Visible = false;
        }
        else {
          labelLinkki.Visible = true;
          labelLinkki.Text = Language.Translate("KirjanpitoTapahtumatLomake", "tyyppi", "tapahtumatyyppi="
                             + tapahtuma.Tapahtuma_tyyppi);
        }

        ObservableCollection<KirjanpitoTapahtumaRivi> tempRivit = new ObservableCollection<KirjanpitoTapahtumaRivi>();

        foreach (KirjanpitoTapahtumaRivi rivi in rivit) {
          if (rivi.Kp_tapahtuma_id == tapahtuma.Id) {
            tempRivit.Add(rivi);
          }
        }

        kpGrid1.AsetaRivit(tempRivit);

      }

    }

    /// <summary>
    /// Resolves the selected event to the document behind it and opens that document as a cascaded
    /// child of the same MDI parent. Type 1 is a purchase invoice id, and type 2 a purchase payment
    /// whose purchase invoice is opened. Type 3 is an invoice id, and type 4 a payment whose
    /// invoice is opened. Other types open nothing.
    /// </summary>
    private void labelLinkki_Click(object sender, EventArgs e)
    {
      if (dataGridView1.SelectedRows.Count > 0) {
        KirjanpitoTapahtuma tapahtuma = (KirjanpitoTapahtuma) dataGridView1.SelectedRows[0].Cells["ColumnOlio"].Value;

        try {
          IGeneerinenDAO<Ostolasku> olDAO = SessionManager.annaYleisDAO<Ostolasku>();
          IGeneerinenDAO<Ostomaksutapahtuma> omtDAO = SessionManager.annaYleisDAO<Ostomaksutapahtuma>();
          IGeneerinenDAO<Lasku> lDAO = SessionManager.annaYleisDAO<Lasku>();
          IGeneerinenDAO<Maksusuoritus> msDAO = SessionManager.annaYleisDAO<Maksusuoritus>();

          Ostolasku ol = null;
          Lasku l = null;

          if (tapahtuma.Tapahtuma_tyyppi == 1) {
            ol = olDAO.annaIdlla(tapahtuma.Tapahtuma_id);
          }
          else if (tapahtuma.Tapahtuma_tyyppi == 2) {
            Ostomaksutapahtuma omt = omtDAO.annaIdlla(tapahtuma.Tapahtuma_id);
            ol = olDAO.annaIdlla(omt.Ostolasku_id);
          }
          else if (tapahtuma.Tapahtuma_tyyppi == 3) {
            l = lDAO.annaIdlla(tapahtuma.Tapahtuma_id);
          }
          else if (tapahtuma.Tapahtuma_tyyppi == 4) {
            Maksusuoritus ms = msDAO.annaIdlla(tapahtuma.Tapahtuma_id);
            l = lDAO.annaIdlla(ms.Lasku_id);
          }

          // A purchase invoice is checked first. Only one form opens, because each type sets at
          // most one of ol and l.
          if (ol != null) {
            Ostolaskulomake olLomake = new Ostolaskulomake(ol);
            olLomake.MdiParent = this.MdiParent;
            olLomake.ShowCascaded();
          }
          else if (l != null) {
            InvoiceForm lLomake = new InvoiceForm(l);
            lLomake.MdiParent = this.MdiParent;
            lLomake.ShowCascaded();
          }
        }
        catch (Exception ex) {
          log.Error(ex.ToString());
          ErrorDialog il = new ErrorDialog(ex);
          il.ShowDialog();
        }
      }
    }

  }
}
