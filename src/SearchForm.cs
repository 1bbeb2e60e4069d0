/*
 * Lets the user search visits by free text and a date range, lists the hits in a read-only grid
 * and opens the chosen visit in a VisitForm. A search click packs the field values and hands them
 * to a BackgroundWorker, which calls VisitSearchService.Search off the UI thread. The completion
 * handler binds the returned DataTable through BindVisitTable and refreshes the status strip.
 * Clicks made while a search runs set a flag, so one more search follows a successful one. Only
 * one instance may exist at a time: the constructor throws while Instance is set, and closing the
 * form clears it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using asiakashallinta;
using System.ComponentModel;
using log4net;

public partial class SearchForm : CascadingForm {

    private static ILog log = LogManager.GetLogger(typeof(SearchForm));

    public SearchForm() {
        bgWorker = new BackgroundWorker();

        //Yksilointi
        if (Instance != null) {
            // A second form cannot be built while one is open; Instance is only cleared by the
            // FormClosing handler.
            throw new Exception();
        }

        InitializeComponent();
        paivitaTekstit();

        DataGridViewExtensions.SetDoubleBuffered(dataGrid_kaynti, true);

        // CheckedChanged is already wired by InitializeComponent, so if this changes the box the
        // handler writes the same value back and saves the settings.
        check_kehittynyt.Checked = AppSettings.AdvancedVisitSearchForm;

        // Set only after the controls exist, so a failing InitializeComponent leaves Instance
        // empty.
        Instance = this;

        kontrolleri = new VisitSearchService(this);

        DateTime min = new DateTime(2050, 1, 1);
        DateTime max = new DateTime(1990, 1, 1); ;
        // The picker accepts dates from 1990-01-01 to 2050-01-01 and starts the search range ten
        // days before today.
        this.dateTimePicker1.MinDate = max;
        this.dateTimePicker1.MaxDate = min;
        this.dateTimePicker1.Value = DateTime.Now.AddDays(-10);

        dataGrid_kaynti.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

        dataGrid_kaynti.AllowUserToAddRows = false;

        this.MinimizeBox = false;
        this.MaximizeBox = false;

        // Completion runs back on the UI thread, which is why bgWorker_RunWorkerCompleted may
        // touch the grid directly.
        bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
        bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

    }

    private void paivitaTekstit() {
        this.Text = Language.Translate("Kayntihakulomake", "form_otsikko");
        toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
        label1.Text = Language.Translate("Kayntihakulomake", "label_otsikko");
        label2.Text = Language.Translate("Kayntihakulomake", "label_jata_tyhjaksi");
        check_kehittynyt.Text = Language.Translate("Kayntihakulomake", "check_kehittynyt");
        label_aikavali.Text = Language.Translate("Kayntihakulomake", "label_aikavali");
        nappula_haku.Text = Language.Translate("Kayntihakulomake", "button_hae");
        nappula_peruuta.Text = Language.Translate("Kayntihakulomake", "button_sulje");
        nappula_valitse.Text = Language.Translate("Kayntihakulomake", "button_valitse");
    }

    /// <summary>
    /// Called on the UI thread, sometimes just before synchronous work (naytaValittu), so Update
    /// forces the strip to repaint at once instead of waiting for the message loop. The bar value
    /// is a fixed 20, not real progress.
    /// </summary>
    public void ShowSearchProgress() {
        pictureHaku.Visible = true;

        this.toolStripProgressBar1.Visible = true;
        this.toolStripProgressBar1.Value = 20;
        this.toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
        this.statusStrip1.Update();
    }


    /// <summary>
    /// Example: with 12 rows the status becomes the translated normal text, ". ", then "12"
    /// directly followed by the translated suffix, with no space added between them.
    /// </summary>
    public void UpdateStatusWithCount() {
        pictureHaku.Visible = false;

        this.toolStripProgressBar1.Visible = false;
        this.toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");

        if (dataGrid_kaynti.Rows.Count > 0) {
            this.toolStripStatusLabel1.Text = this.toolStripStatusLabel1.Text + ". " + dataGrid_kaynti.Rows.Count + Language.Translate("Kayntihakulomake", "label_kayntia_listattu"); ;
        }
        this.statusStrip1.Update();

    }

    public void RemoveVisitRow(Kaynti poistettu) {
        // Rows.Find needs a primary key on the bound table that matches kaynti_id. A visit deleted
        // elsewhere (e.g. from the customer card) may not be in the list.
        DataRow poistettava = dataGridiin == null ? null : dataGridiin.Rows.Find(poistettu.Kaynti_id) ;
        // Removing the row from the bound table makes the grid drop it without a rebind.
        if (poistettava != null) dataGridiin.Rows.Remove(poistettava);
    }

    public static SearchForm Instance {
        get {
            return avattu;
        }
        set {
            avattu = value;
        }
    }

    /// <summary>
    /// Repeated clicks during one running search collapse into a single follow-up search, which
    /// reads the fields only when it starts.
    /// </summary>
    void Nappula_haeClick(object sender, EventArgs e) {

        if (bgWorker.IsBusy) {
            suoritaSeuraavaHaku = true;
            return;
        }

        suoritaHaku();
    }

    #region DataGridTyö
    /// <summary>
    /// A null table just clears the grid. Any other table gets new columns added, so it must be a
    /// fresh table each time: adding an existing column name throws.
    /// </summary>
    public void BindVisitTable(DataTable taulukko) {
        if (taulukko == null) {
            dataGridiin = taulukko;
            dataGrid_kaynti.DataSource = dataGridiin;
            dataGrid_kaynti.Refresh();
            return;
        }

        int palvelu_id = -1;
        Palvelu palvelu = null;
        DataColumn c = new DataColumn("palvelu");
        taulukko.Columns.Add(c);

        // AppSettings is read here at bind time, so toggling the checkbox during a search changes
        // how that search's result is shown.
        if (AppSettings.AdvancedVisitSearchForm) {
            c = new DataColumn("laskutus");
            taulukko.Columns.Add(c);
        }

        foreach (DataRow row in taulukko.Rows) {

            // A row whose palvelu_id does not parse keeps empty palvelu and laskutus cells; one
            // whose kaynti_id does not parse keeps only an empty laskutus.
            try {
                palvelu_id = Convert.ToInt32(row["palvelu_id"].ToString());
            } catch (Exception) {
                continue;
            }

            palvelu = SessionManager.annaPalvelu(palvelu_id);
            row["palvelu"] = palvelu.ToString();

            int kaynti_id; 
            try {
                kaynti_id= Convert.ToInt32(row["kaynti_id"].ToString());
            } catch (Exception) {
                continue;
            }

            // Runs one transaction query per row. The first transaction not marked deleted decides
            // the cell: Lasku_id 0 means awaiting billing, anything else billed; with no such
            // transaction the cell stays empty.
            if (AppSettings.AdvancedVisitSearchForm) {
                TransactionDao laskutus = new TransactionDao();
                List<Laskutapahtuma> tapahtumat = laskutus.haeKaynnilla(kaynti_id);
                foreach (Laskutapahtuma tapahtuma in tapahtumat) {
                    if (tapahtuma.Poistettu != 1) {
                        if (tapahtuma.Lasku_id == 0) {
                            row["laskutus"] = Language.Translate("Kayntihakulomake", "odottaa_laskutusta");
                            break;
                        } else {
                            row["laskutus"] = Language.Translate("Kayntihakulomake", "laskutettu");
                            break;
                        }
                    }
                }
            }
        }

        dataGridiin = taulukko;
        dataGrid_kaynti.DataSource = dataGridiin;

        // Everything is hidden first, then only the listed columns are shown; each of these names
        // must exist in the search result, since a missing one gives no column to set.
        foreach (DataGridViewColumn sarake in dataGrid_kaynti.Columns) {
			sarake.Visible = false;
		}
		
        dataGrid_kaynti.Columns["hierojan_nimi"].Visible = true;
        dataGrid_kaynti.Columns["hierojan_nimi"].HeaderText = Language.Translate("Kayntihakulomake", "column_tyontekija");
        
        dataGrid_kaynti.Columns["asiakkaan_nimi"].Visible = true;
        dataGrid_kaynti.Columns["asiakkaan_nimi"].HeaderText = Language.Translate("Kayntihakulomake", "column_asiakas");
        
        dataGrid_kaynti.Columns["paivamaara"].Visible = true;
        dataGrid_kaynti.Columns["paivamaara"].HeaderText = Language.Translate("Kayntihakulomake", "column_paivamaara");
        
        dataGrid_kaynti.Columns["palvelu"].Visible = true;
        dataGrid_kaynti.Columns["palvelu"].HeaderText = Language.Translate("Kayntihakulomake", "column_palvelu");

         
        dataGrid_kaynti.Columns["kokonaishinta"].Visible = true;
        dataGrid_kaynti.Columns["kokonaishinta"].HeaderText = Language.Translate("Kayntihakulomake", "column_hinta");

        
        if (AppSettings.AdvancedVisitSearchForm) {

            dataGrid_kaynti.Columns["laskutus"].Visible = true;
            dataGrid_kaynti.Columns["laskutus"].HeaderText = Language.Translate("Kayntihakulomake", "column_laskutus");
        }



        dataGrid_kaynti.Columns["kokonaishinta"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        // Shows prices with two decimals, e.g. 45 becomes 45.00 with the current culture's
        // separator.
        dataGrid_kaynti.Columns["kokonaishinta"].DefaultCellStyle.Format = "F2";

        // Also run again after every sort in DataGrid_Sort.
        AppHelpers.HighlightSpecialRows(dataGrid_kaynti);

        dataGrid_kaynti.Refresh();
    }
    #endregion

    private void suoritaHaku() {
        // The values are read here on the UI thread because the worker must not touch controls;
        // .Date drops the time part of both picker values.
        object[] arguments = new object[]{ boxi_haku.Text.Trim(), dateTimePicker1.Value.Date, dateTimePicker2.Value.Date };
        ShowSearchProgress();

        // RunWorkerAsync throws while the worker is busy, so callers check IsBusy first or call
        // this from the completion handler.
        this.bgWorker.RunWorkerAsync(arguments);
    }

    private void naytaValittu() {
        ShowSearchProgress();

        int kaynti_id = 0;
        // MultiSelect is off, so this is the only case with a selection; otherwise just the status
        // is restored.
        if (dataGrid_kaynti.SelectedRows.Count == 1) {

            kaynti_id =(int) dataGrid_kaynti.SelectedRows[0].Cells["kaynti_id"].Value;

            DataRow kaynti = null;
            // Linear scan of the bound table; if kaynti_id repeated, the last match would win.
            foreach (DataRow r in dataGridiin.Rows) {
                if (kaynti_id == (int)r["kaynti_id"]) {
                    kaynti = r;
                }
            }

            Kaynti uusiKaynti = new Kaynti(kaynti);

            VisitForm lomake = new VisitForm();
            // The visit opens as a child window of the main form, not of this search form.
            lomake.MdiParent = SessionManager.GetMainForm();
            lomake.naytaKaynti(uusiKaynti);
        }

        UpdateStatusWithCount();
    }

    void Nappula_valitseClick(object sender, EventArgs e) {
        naytaValittu();
    }
    
    void Nappula_peruutaClick(object sender, EventArgs e) {
        Close();
    }

    void DataGrid_PiilotaValitse(object sender, DataGridViewCellEventArgs e) {

        if (dataGrid_kaynti.SelectedRows.Count == 0) {
            return;
        }
    }

    void DataGrid_RowEnter(object sender, DataGridViewCellEventArgs e) {
    }

    void DataGrid_kayntiDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
          // The handler expects the bound result to contain a poistettu column.
          dataGrid_kaynti.Columns["poistettu"].Visible = false;

    }

    void suljettaessa(object sender, FormClosingEventArgs e) {
        // Clearing Instance lets the next SearchForm constructor succeed.
        this.kontrolleri = null;
        SearchForm.Instance = null;
    }

    void DataGrid_Sort(object sender, EventArgs e) {
        AppHelpers.HighlightSpecialRows(dataGrid_kaynti);
    }

    void Check_kehittynytCheckedChanged(object sender, EventArgs e) {

        // Saved immediately, so the choice applies to the next bind and to later sessions.
        AppSettings.AdvancedVisitSearchForm = check_kehittynyt.Checked;
        AppSettings.SaveSettings();
    }

    void PictureBox1Click(object sender, EventArgs e) {

    }

    void DataGrid_kayntiCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
        naytaValittu();
    }

    #region Background worker
    void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

        // DoWork catches every exception, so Result is either the search result or the Exception
        // itself, never reported through e.Error.
        if (e.Result.GetType() == typeof(Hakuluokka)) {
            Hakuluokka hakuluokka = (Hakuluokka)e.Result;

            DataTable taulukko = (DataTable)hakuluokka.Olio;
            BindVisitTable(taulukko );

            if (suoritaSeuraavaHaku) {
                // The progress indicator stays visible and the new search uses the fields as they
                // are now.
                suoritaHaku();
            } else {
                UpdateStatusWithCount();
            }
        
        } else {        
            Exception exception = (Exception)e.Result;

            log.Error(exception.ToString());

            ErrorDialog errorForm = new ErrorDialog(exception);
            errorForm.ShowDialog();

            // A search queued during a failed one is dropped, since the flag is cleared below.
            UpdateStatusWithCount();
        }

        // Cleared after suoritaHaku has started; all of this runs on the UI thread, so no click
        // can slip in between.
        suoritaSeuraavaHaku = false;
    }

    void bgWorker_DoWork(object sender, DoWorkEventArgs e) {
        object[] arguments = (object[])e.Argument;

        try {
            // Arguments arrive in the order built by suoritaHaku: search text, start date, end
            // date.
            Hakuluokka hakuluokka = kontrolleri.Search((string)arguments[0], (DateTime)arguments[1], (DateTime)arguments[2]);
            e.Result = hakuluokka;
        } catch (Exception ex) {
            e.Result = ex;
        }
    }
    #endregion
}
