/*
 * Shows a searchable grid of YleisTarjous offers and acts on the rows the user ticks in the
 * valinta column. suoritaHaku loads offers through the DAO and, for a non-empty result, their rows
 * into rivit. It filters the offers by the lähetetty and tilattu choices and passes each through
 * lisaaGridiin, which stores the offer object itself in the hidden Column_tarjous cell. The
 * marking, printing, deleting, PDF, mail and CSV handlers read the ticked rows back from that
 * cell. rivit, tulostettavat and tulostettava are shared between searching, the row totals,
 * printing and PDF creation. Printing is split between Button_tulostaClick, which collects the
 * offers and resets the counters, and tulostaTarjoukset, which PrintDocument calls once per page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Utils.MessageBoxExLib;

namespace asiakashallinta
{
    /// <summary>
    /// Tarjoushakulomake.
    /// 
    /// Luettelo ja haku luokalle YleisTarjous.
    /// Jos määritellään aktiiviset tarjoukset, niin vain ne näytetään.
    /// </summary>
    public class Tarjoushakulomake : CascadingForm
    {
        /// <summary>
        /// Logeri luokka.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Tarjoushakulomake));
        /// <summary>
        /// Rows of every offer in the current result, loaded in one DAO call; lisaaGridiin computes
        /// totals from it and tulostaTarjoukset and luoXpsPdf pick each offer's own rows out of it.
        /// </summary>
        private List<YleisTarjousRivi> rivit = new List<YleisTarjousRivi>();
        /// <summary>
        /// Ticked offers collected by Button_tulostaClick for printing or by luoXpsPdf for file
        /// creation; each of them clears the list before refilling it.
        /// </summary>
        private List<YleisTarjous> tulostettavat = new List<YleisTarjous>();
        /// <summary>
        /// Index into tulostettavat of the offer tulostaTarjoukset is printing; it only moves
        /// forward within one print job.
        /// </summary>
        private int tulostettava;
        /// <summary>
        /// Offers handed in by the caller; when not null, TarjoushakulomakeShown lists them as they
        /// are instead of running a search.
        /// </summary>
        private List<YleisTarjous> liitettavat;

        /// <summary>
        /// Konstruktori.
        /// Sisältää komponenttien alustukset, jotta ne näkyisivät Design-näkymissä.
        /// Voi antaa myös listan lomakkeen lisättäväksi.
        /// </summary>
        /// <param name="lista">Lista näytettävistä tarjouksista</param>
        public Tarjoushakulomake(List<YleisTarjous> lista)
        {
            // Stored before anything else; it is only read later, in the Shown handler, after the
            // form is visible.
            liitettavat = lista;
            // Must run before paivitaTekstit and the date settings, because it creates every
            // control and grid column that they touch.
            InitializeComponent();
            
            paivitaTekstit();
            // Default search range runs from one month back to today; suoritaHaku widens the end
            // day to 23:59.
            date_alku.Value = DateTime.Now.AddMonths(-1);
            date_loppu.Value = DateTime.Now;
            // Super users keep both buttons enabled. Others keep them only when SecurityLevel is 1
            // and SecChangeInvoicing is set; the early return skips the disabling below.
            if (!SessionManager.Onko_SuperUser)
            {
                if (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing)
                {
                    return;
                }

                button_lahetetyiksi.Enabled = false;
                button_poista.Enabled = false;
            }
        }

        /// <summary>
        /// Asetetaan tekstit kielitiedostosta.
        /// </summary>
        private void paivitaTekstit()
        {
            Text = Language.Translate("Tarjoushakulomake", "form_otsikko");
            label_haku_ohje.Text = Language.Translate("Tarjoushakulomake", "label_haku_ohje");
            group_haku.Text = Language.Translate("Tarjoushakulomake", "group_haku");
            group_muokkaa.Text = Language.Translate("Tarjoushakulomake", "group_muokkaa");
            checkAikavali.Text = Language.Translate("Tarjoushakulomake", "check_aikavali");
            check_lahetetyt.Text = Language.Translate("Tarjoushakulomake", "check_lahetetyt");
            check_tilatut.Text = Language.Translate("Tarjoushakulomake", "check_tilatut");
            button_hae.Text = Language.Translate("Tarjoushakulomake", "button_hae");
            button_lahetetyiksi.Text = Language.Translate("Tarjoushakulomake", "button_lahetetyiksi");
            button_tulosta.Text = Language.Translate("Tarjoushakulomake", "button_tulosta");
            button_poista.Text = Language.Translate("Tarjoushakulomake", "button_poista");
            button_nayta.Text = Language.Translate("Tarjoushakulomake", "button_nayta");
            button_sulje.Text = Language.Translate("Tarjoushakulomake", "button_sulje");
            button_valitse_kaikki.Text = Language.Translate("Tarjoushakulomake", "button_valitse_kaikki");
            buttonPoistaValinnat.Text = Language.Translate("Tarjoushakulomake", "button_poista_valinnat");
            button_yhteenveto.Text = Language.Translate("Tarjoushakulomake", "button_yhteenveto");
            buttonPdf.Text = Language.Translate("Tarjoushakulomake", "button_pdf");
            buttonMail.Text = Language.Translate("Tarjoushakulomake", "button_email");

            // Columns are found by their Name set in InitializeComponent, so renaming a column
            // there needs the same change here and in every handler that reads cells by name.
            dataGridView1.Columns["Column_paiva"].HeaderText = Language.Translate("Tarjoushakulomake", "column_paiva");
            dataGridView1.Columns["Column_lasku_nro"].HeaderText = Language.Translate("Tarjoushakulomake", "column_laskun_nro");
            dataGridView1.Columns["Column_veroton"].HeaderText = Language.Translate("Tarjoushakulomake", "column_veroton");
            dataGridView1.Columns["Column_summa"].HeaderText = Language.Translate("Tarjoushakulomake", "column_summa");
            dataGridView1.Columns["Column_asiakas"].HeaderText = Language.Translate("Tarjoushakulomake", "column_asiakas");
            dataGridView1.Columns["Column_maksaja"].HeaderText = Language.Translate("Tarjoushakulomake", "column_maksaja");
            dataGridView1.Columns["Column_lahetystapa"].HeaderText = Language.Translate("Tarjoushakulomake", "column_lahetystapa");
            dataGridView1.Columns["Column_lahetetty"].HeaderText = Language.Translate("Tarjoushakulomake", "column_lahetetty");
            dataGridView1.Columns["Column_valinta"].HeaderText = Language.Translate("Tarjoushakulomake", "column_valinta");
            dataGridView1.Columns["tilattu"].HeaderText = Language.Translate("Tarjoushakulomake", "column_tilattu");
            // 0 = Ei ja 1 = Kyllä
            comboLahetetyt.Items.Add(Language.Translate("Yleiset", "ei"));
            comboLahetetyt.Items.Add(Language.Translate("Yleiset", "kylla"));
            comboLahetetyt.SelectedIndex = 0;
            comboTilatut.Items.Add(Language.Translate("Yleiset", "ei"));
            comboTilatut.Items.Add(Language.Translate("Yleiset", "kylla"));
            comboTilatut.SelectedIndex = 0;
            // The CSV export is a clickable picture rather than a button, so its tooltip is its
            // only text.
            toolTip1.SetToolTip(pictureCsv, Language.Translate("Tarjoushakulomake", "tooltip_csv"));
            toolTip1.SetToolTip(label_haku_ohje, Language.Translate("Tarjoushakulomake", "tooltip_haku_lisavalinnat"));
            toolTip1.SetToolTip(text_haku, Language.Translate("Tarjoushakulomake", "tooltip_haku_lisavalinnat"));
            // The menu item names the action a click would take, so it shows the opposite of the
            // current setting; HaeosoitteestaToolStripMenuItemClick repeats the same choice after
            // toggling.
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                haeosoitteestaToolStripMenuItem.Text = Language.Translate("Tarjoushakulomake", "ala_hae_osoitteesta");
            }
            else
            {
                haeosoitteestaToolStripMenuItem.Text = Language.Translate("Tarjoushakulomake", "hae_osoitteesta");
            }
        }
        
        /// <summary>
        /// Hakufunktio.
        /// </summary>
        private void suoritaHaku()
        {
            List<YleisTarjous> tarjoukset;
            try
            {
                IYleisTarjousDAO tarjousDAO = SessionManager.annaYleisTarjousDAO();
                // With the range box ticked, both the search text and the dates go to the DAO;
                // without it, only the text is used.
                if (checkAikavali.Checked)
                {
                    // The end picker's Date is midnight of the chosen day; adding 1439 minutes (24
                    // × 60 − 1) moves it to 23:59 of that day, so offers from the whole last day
                    // are included.
                    tarjoukset = tarjousDAO.annaValilta(text_haku.Text.Trim(), date_alku.Value.Date, date_loppu.Value.Date.AddMinutes(1439));
                }
                else
                {
                    tarjoukset = tarjousDAO.haeHakusanalla(text_haku.Text.Trim());
                }
                
                // rivit is only reloaded when offers were found; for an empty result it keeps its
                // previous contents, and the grid is emptied below anyway.
                if (tarjoukset.Count > 0)
                {
                    var yleisRiviDAO = SessionManager.annaYleisTarjousRiviDAO();
                    rivit = yleisRiviDAO.haeTarjouksilla(tarjoukset);
                }
            }
            catch (Exception er)
            {
                log.Error(er.ToString());
                ErrorDialog virhe = new ErrorDialog(er);
                virhe.ShowDialog();
                return;
            }

            // The grid is rebuilt from scratch on each search, so earlier ticks in the valinta
            // column are lost.
            dataGridView1.Rows.Clear();
            foreach (YleisTarjous tarj in tarjoukset)
            {
                // Offers with Poistettu set are never shown; Button_poistaClick relies on this to
                // make deleted offers disappear after its refresh.
                if (tarj.Poistettu == 0)
                {
                     // An unticked filter lets every offer through; a ticked one keeps only offers
                     // matching the combo, e.g. "kylla" (index 1) keeps offers whose Lahetetty is
                     // any non-zero value.
                     if (!check_lahetetyt.Checked || (comboLahetetyt.SelectedIndex == 0 && tarj.Lahetetty == 0) || (comboLahetetyt.SelectedIndex != 0 && tarj.Lahetetty != 0))   
                     {
                         // Same three-way test as the lähetetty filter, applied to Tilattu with
                         // comboTilatut.
                         if (!check_tilatut.Checked || (comboTilatut.SelectedIndex == 0 && tarj.Tilattu == 0) || (comboTilatut.SelectedIndex != 0 && tarj.Tilattu != 0))
                         {
                             lisaaGridiin(tarj);
                         }
                     }
                }
            }
        }

        /// <summary>
        /// Lisätään uusi rivi gridiin.
        /// </summary>
        /// <param name="tarjous"></param>
        private void lisaaGridiin(YleisTarjous tarjous)
        {
            // Rows.Add() with no arguments appends an empty row and returns its index, which is
            // used to fetch the row for filling by column name.
            DataGridViewRow uusiRivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
            // The offer object itself is kept in this hidden column; every action handler gets its
            // offer back from here with a cast.
            uusiRivi.Cells["Column_tarjous"].Value = tarjous;
            uusiRivi.Cells["Column_paiva"].Value = tarjous.Paivamaara;
            uusiRivi.Cells["Column_lasku_nro"].Value = tarjous.annaNaytettavaId();
            // Both totals get the whole rivit list loaded for the current result set, not just
            // this offer's rows.
            double verotonSumma = tarjous.kokonaisSummaVeroton(rivit);
            uusiRivi.Cells["Column_veroton"].Value = verotonSumma;
            double veroinenSumma = tarjous.kokonaisSumma(rivit);
            uusiRivi.Cells["Column_summa"].Value = veroinenSumma;
            
            // Customer lookups run per grid row: one for the customer and, when a payer is set, a
            // second one.
            IAsiakasDAO toimisto = SessionManager.GetCustomerDao();
            
            Asiakas asiakas = toimisto.annaIdlla(tarjous.Asiakas_id);
            // A missing customer shows as an empty cell rather than stopping the row.
            if (asiakas == null)
            {
                uusiRivi.Cells["Column_asiakas"].Value = "";
            }
            else
            {
                uusiRivi.Cells["Column_asiakas"].Value = asiakas;
            }

            Asiakas maksaja = null;
            // Maksaja_id values 0 and -1 both mean no separate payer, so no lookup is made;
            // tulostaTarjoukset uses the same test.
            if (tarjous.Maksaja_id != 0 && tarjous.Maksaja_id != -1)
            {
                maksaja = toimisto.annaIdlla(tarjous.Maksaja_id);
            }
            if (maksaja != null)
            {
                uusiRivi.Cells["Column_maksaja"].Value = maksaja;
            }
            else
            {
                uusiRivi.Cells["Column_maksaja"].Value = "";
            }

            // The translation key is built from the numeric send method, e.g. Lahetystapa 2 looks
            // up "lahetystapa_2" in the Laskulomake section.
            uusiRivi.Cells["Column_lahetystapa"].Value = Language.Translate("Laskulomake", "lahetystapa_" + tarjous.Lahetystapa);

            uusiRivi.Cells["Column_lahetetty"].Value = (tarjous.Lahetetty == 0 ? Language.Translate("Yleiset", "ei") : Language.Translate("Yleiset", "kylla"));
            uusiRivi.Cells["tilattu"].Value = (tarjous.Tilattu == 0 ? Language.Translate("Yleiset", "ei") : Language.Translate("Yleiset", "kylla"));
            // Stored as the string "False"; Convert.ToBoolean parses it as false in the handlers
            // that read this cell.
            uusiRivi.Cells["Column_valinta"].Value = "False";
        }
        
        /// <summary>
        /// Hae-nappi.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void Button_haeClick(object sender, EventArgs e)
        {
            suoritaHaku();
        }

        /// <summary>
        /// Suljetaan lomake.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void Button_suljeClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Nappia painamalla avataan haettu tarjous muokattavaksi.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void Button_naytaClick(object sender, EventArgs e)
        {
            // The grid has MultiSelect off and full-row selection, so this is true whenever any
            // row is selected.
            if (dataGridView1.SelectedRows.Count == 1)
            {
                YleisTarjous yleistarjous = dataGridView1.SelectedRows[0].Cells["Column_tarjous"].Value as YleisTarjous;
                if (yleistarjous != null)
                {
                    // Opens the offer in its own child window of the main MDI form.
                    Tarjouslomake tarjous = new Tarjouslomake(yleistarjous);
                    tarjous.MdiParent = SessionManager.GetMainForm();
                    tarjous.ShowCascaded();
                }
            }
        }

        /// <summary>
        /// Merkitsee yleiset-tarjoukset-tietokantaan valitut tarjoukset lähetetyiksi.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void Button_lahetetyiksiClick(object sender, EventArgs e)
        {
            IYleisTarjousDAO tarjousDAO = SessionManager.annaYleisTarjousDAO();
            // Each ticked offer is saved separately; a failure stops the loop, so offers saved
            // before it stay marked as sent.
            foreach (DataGridViewRow rivi in dataGridView1.Rows)
            {
                if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value))
                {
                    YleisTarjous tarjous = rivi.Cells["Column_tarjous"].Value as YleisTarjous;
                    if (tarjous != null)
                    {
                        // The flag is set on the object before saving, so the grid's offer object
                        // carries it even if paivita throws.
                        tarjous.Lahetetty = 1;
                        try
                        {
                            tarjousDAO.paivita(tarjous);
                        }
                        catch (Exception er)
                        {
                            log.Error(er.ToString());
                            ErrorDialog virhe = new ErrorDialog(er);
                            virhe.ShowDialog();
                            return;
                        }
                        // The grid cell is updated only after a successful save.
                        rivi.Cells["Column_lahetetty"].Value = Language.Translate("Yleiset", "kylla");
                    }
                }
            }
        }

        //////
        // Tulostus
        //////
        /// <summary>
        /// Nappia painamalla tulostetaan valitut tarjoukset.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void Button_tulostaClick(object sender, EventArgs e)
        {
            tulostettavat.Clear();
            foreach (DataGridViewRow rivi in dataGridView1.Rows)
            {
                if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value))
                {
                    YleisTarjous tarjous = (YleisTarjous)rivi.Cells["Column_tarjous"].Value;
                    if (tarjous != null)
                    {
                        tulostettavat.Add(tarjous);
                    }
                }
            }

            // Nothing is ticked, so no print dialog is shown.
            if (tulostettavat.Count == 0) return;
            
            tulostettava = 0; 
            // The offer's own page counters start at zero; tulostaTarjous works from them across
            // successive PrintPage calls for the same offer.
            tulostettavat[tulostettava].TulostusSivu = 0;
            tulostettavat[tulostettava].TapahtumiaTulostettu = 0;

            PrintDocument d = new PrintDocument();
            // PrintDocument raises PrintPage once per page and keeps calling tulostaTarjoukset for
            // as long as it sets HasMorePages.
            d.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.tulostaTarjoukset);
            PrintDialog dialog = new PrintDialog();
            dialog.Document = d;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Printing starts only if the user confirms the print dialog.
                d.Print();
            }
        }

        /// <summary>
        /// Tarjousten tulostuksen sivufunktio.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void tulostaTarjoukset(object sender, PrintPageEventArgs e)
        {
            // Each page event prints part of one offer only; which offer is decided by
            // tulostettava alone.
            YleisTarjous tarjous = tulostettavat[tulostettava];
            IAsiakasDAO toimisto = SessionManager.GetCustomerDao();
            Asiakas maksaja = null;
            if (tarjous.Maksaja_id != 0 && tarjous.Maksaja_id != -1)
            {
                maksaja = toimisto.annaIdlla(tarjous.Maksaja_id);
            }
            Asiakas henkilo = toimisto.annaIdlla(tarjous.Asiakas_id);
            // A missing customer is replaced with a placeholder Asiakas whose names read "EI LÖYDY
            // ASIAKASTA", so the print still runs.
            if (henkilo == null)
            {
                henkilo = new Asiakas();
                henkilo.Etunimi = "EI LÖYDY";
                henkilo.Sukunimi = "ASIAKASTA";
            }

            // Picks this offer's rows out of the shared rivit list, skipping rows whose Poistettu
            // is 1.
            List<YleisTarjousRivi> yleisRivit = new List<YleisTarjousRivi>();
            foreach (YleisTarjousRivi rivi in rivit)
            {
                if (rivi.Poistettu != 1 && rivi.Yleis_tarjous_id == tarjous.Id)
                {
                    yleisRivit.Add(rivi);
                }
            }

            // tulostaTarjous draws the page and sets e.HasMorePages itself when the offer needs
            // another page.
            tarjous.tulostaTarjous(e, henkilo, maksaja, yleisRivit);
            // Once the current offer is finished, the next one is started on a new page. With
            // three offers, after index 2 finishes 2 < 2 is false, so HasMorePages stays false and
            // the job ends.
            if (!e.HasMorePages)
            {
                if (tulostettava < tulostettavat.Count - 1)
                {
                    tulostettava += 1;
                    // Counters of the next offer are reset before its first page, just as
                    // Button_tulostaClick does for the first.
                    tulostettavat[tulostettava].TulostusSivu = 0;
                    tulostettavat[tulostettava].TapahtumiaTulostettu = 0;
                    e.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Nappia painamalla poistetaan valitut tarjoukset.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void Button_poistaClick(object sender, EventArgs e)
        {
            List<YleisTarjous> tapahtumat = new List<YleisTarjous>();
            foreach (DataGridViewRow rivi in dataGridView1.Rows)
            {
                if(Convert.ToBoolean(rivi.Cells["Column_valinta"].Value)) {
                    YleisTarjous tarjous = rivi.Cells["Column_tarjous"].Value as YleisTarjous;
                    if (tarjous != null)
                    {
                        tapahtumat.Add(tarjous);
                    }
                }
            }
            // With nothing ticked, no confirmation is asked.
            if (tapahtumat.Count == 0) return;

            MessageBoxEx kysymysPoisto = SessionManager.CreateQuestionBox();
            kysymysPoisto.Caption = Language.Translate("Tarjoushakulomake", "poisto_otsikko");
            kysymysPoisto.Text = Language.Translate("Tarjoushakulomake", "poisto_1") + tapahtumat.Count + Language.Translate("Tarjoushakulomake", "poisto_2");
            // The question box returns its answer as a string; "ei" cancels, any other answer goes
            // ahead.
            if (kysymysPoisto.Show() == "ei")
            {
                return;
            }

            IYleisTarjousDAO tarjousDAO = SessionManager.annaYleisTarjousDAO();
            foreach (YleisTarjous tapahtu in tapahtumat)
            {
                try
                {
                    // Deletion only sets Poistettu to 1 and saves; the record stays and is hidden
                    // by suoritaHaku's filter.
                    tapahtu.Poistettu = 1;
                    tarjousDAO.paivita(tapahtu);
                }
                catch (Exception er)
                {
                    log.Error(er.ToString());
                    ErrorDialog virhe = new ErrorDialog(er);
                    virhe.ShowDialog();
                    // On failure, offers already saved stay deleted, and the refresh below is
                    // skipped.
                    return;
                }
            }
            // Runs a new search with the current criteria, even if the grid was filled from
            // liitettavat.
            suoritaHaku();
        }

        /// <summary>
        /// Tuplaklikkaamalla klikattu rivi avataan muokattavaksi.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja DataGridViewCellEventArgs</param>
        /// <param name="e"></param>
        private void DataGridView1CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is -1 when the header is double-clicked, so the range test keeps
            // header clicks out.
            if (e.RowIndex >= 0 && e.RowIndex < dataGridView1.Rows.Count)
            {
                YleisTarjous yleistarjous = dataGridView1.Rows[e.RowIndex].Cells["Column_tarjous"].Value as YleisTarjous;
                if (yleistarjous != null)
                {
                    Tarjouslomake tarjous = new Tarjouslomake(yleistarjous);
                    tarjous.MdiParent = SessionManager.GetMainForm();
                    tarjous.ShowCascaded();
                }
            }
        }

        /// <summary>
        /// Kun ikkuna on näkynyt, niin täytetään grid annetuilla tarjouksilla tai haulla.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TarjoushakulomakeShown(object sender, EventArgs e)
        {
            if (liitettavat != null)
            {
                try
                {
                    // Rows are loaded only for a non-empty list; an empty list leaves the grid
                    // empty.
                    if (liitettavat.Count > 0)
                    {
                        var yleisRiviDAO = SessionManager.annaYleisTarjousRiviDAO();
                        rivit = yleisRiviDAO.haeTarjouksilla(liitettavat);
                    }
                }
                catch (Exception er)
                {
                    log.Error(er.ToString());
                    ErrorDialog virhe = new ErrorDialog(er);
                    virhe.ShowDialog();
                    return;
                }

                // Given offers are added without the Poistettu, lähetetty or tilattu filters that
                // suoritaHaku applies.
                foreach (YleisTarjous tarj in liitettavat)
                {
                    lisaaGridiin(tarj);
                }
            }
            else
            {
                suoritaHaku();
            }
        }

        /// <summary>
        /// Gridin kaikkien rivien valinta-checkbox merkitään valituksi.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Button_valitse_kaikkiClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rivi in dataGridView1.Rows)
            {
                // Sets a real bool, where lisaaGridiin stored the string "False";
                // Convert.ToBoolean handles both.
                rivi.Cells["Column_valinta"].Value = true;
            }
        }

        private void Button_yhteenvetoClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Muuttaa valitut tarjoukset pdf:ksi.
        /// Jos postita true, niin palauttaa path:t ja nimet lähetettäväksi emailina
        /// </summary>
        /// <param name="postita">Jos <c>true</c>, niin palauttaa path:t ja nimet lähetettäväksi emailina.</param>
        /// <returns>Palauttaa path:t ja nimet lähetettäväksi emailina.</returns>
        private string[,] luoXpsPdf(bool postita)
        {
            // Returns null when nothing is ticked, when a mail check fails, or when saving fails;
            // ButtonMailClick treats null as stopping.
            tulostettavat.Clear();
            foreach (DataGridViewRow rivi in dataGridView1.Rows)
            {
                if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value))
                {
                    YleisTarjous tarjous = rivi.Cells["Column_tarjous"].Value as YleisTarjous;
                    // Uses the same tulostettavat list as printing, replacing whatever a print job
                    // left in it.
                    tulostettavat.Add(tarjous);
                }
            }
            if (tulostettavat.Count == 0)
            {
                return null;
            }
            if (postita)
            {
                // For mailing, every ticked offer must have an address before anything is saved or
                // created; the first address without one stops the whole run with a message naming
                // that offer.
                foreach (YleisTarjous puuttuu in tulostettavat)
                {
                    // The only test is whether the address contains an '@' character.
                    if (puuttuu.annaSahkoposti().IndexOf('@') < 0)
                    {
                        MessageBoxEx postiHylkaa = SessionManager.CreateMessageBox();
                        postiHylkaa.Caption = Language.Translate("Tarjoushakulomake", "mail_ei_mailia_otsikko");
                        postiHylkaa.Text = Language.Translate("Tarjoushakulomake", "mail_ei_mailia_1") + puuttuu.annaNaytettavaId() + Language.Translate("Tarjoushakulomake", "mail_ei_mailia_2");
                        postiHylkaa.Show();
                        return null;
                    }
                } 
            }

            try
            {
                IYleisTarjousDAO yleisTarjousDAO = SessionManager.annaYleisTarjousDAO();
                // All ticked offers are marked as sent and saved before any file is created.
                foreach (YleisTarjous tarjous in tulostettavat)
                {
                    tarjous.Lahetetty = 1;
                    yleisTarjousDAO.paivita(tarjous);
                }
                // Grid cells are updated only after every save has succeeded; ticks are not
                // changed.
                foreach (DataGridViewRow rivi2 in dataGridView1.Rows)
                {
                    if (Convert.ToBoolean(rivi2.Cells["Column_valinta"].Value))
                    {
                        rivi2.Cells["Column_lahetetty"].Value = Language.Translate("Yleiset", "kylla");
                    }
                }
            }
            catch (Exception er)
            {
                log.Error(er.ToString());
                ErrorDialog oliovirhe = new ErrorDialog(er);
                oliovirhe.ShowDialog();
                return null;
            }
            // Files are made from the ticked offers and the shared rivit; with postita false the
            // result is ignored by ButtonPdfClick.
            return YleisTarjous.luoXpsPdf(tulostettavat, rivit, postita);
        }
        
        /// <summary>
        /// Muuttaa valitut tarjoukset pdf:ksi.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void ButtonPdfClick(object sender, EventArgs e)
        {
            // Both PDF and mail first check ConnectionState.HasAccess and show the no-rights
            // message instead.
            if (!ConnectionState.HasAccess)
            {
                SessionManager.NaytaEiOikeuksiaMessageBox();
                return;
            }
            luoXpsPdf(false);
        }

        /// <summary>
        /// Muuttaa valitut tarjoukset pdf:ksi ja lähettää ne emailina.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void ButtonMailClick(object sender, EventArgs e)
        {
            if (!ConnectionState.HasAccess)
            {
                SessionManager.NaytaEiOikeuksiaMessageBox();
                return;
            }
            string[,] pdfpolut = luoXpsPdf(true);
            // A null result means nothing was selected, an address was missing or saving failed,
            // so no mail form opens.
            if (pdfpolut != null)
            {
                // The mail form opens as a sibling child of the same MDI parent as this form.
                EmailSendForm lahetys = new EmailSendForm(pdfpolut, EmailSendForm.Toiminnot.TarjoustenLahetys);
                lahetys.MdiParent = this.MdiParent;
                lahetys.ShowCascaded();
            }
        }

        /// <summary>
        /// Poistaa valittujen rivien valinnan gridistä.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ButtonPoistaValinnatClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow rivi in dataGridView1.Rows)
            {
                rivi.Cells["Column_valinta"].Value = false;
            }
        }

        /// <summary>
        /// Aktivoi tai passivoi hakuehtojen combon riippuen siitä onko field käytössä.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Check_lahetetytCheckedChanged(object sender, EventArgs e)
        {
            // The combo is usable only while its filter box is ticked; suoritaHaku ignores it
            // otherwise.
            comboLahetetyt.Enabled = check_lahetetyt.Checked;
        }

        /// <summary>
        /// Muuttaa valitut tarjoukset csv-muotoon.
        /// </summary>
        /// <param name="sender">Pakolliset parametrit sender ja EventArgs</param>
        /// <param name="e"></param>
        private void ButtonCsvClick(object sender, EventArgs e)
        {
            try
            {
                List<int> valitut = new List<int>();
                // Collects indices of ticked rows, which the CSV helper uses to choose the rows to
                // write.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A row whose tick value can't be converted to bool is skipped quietly and
                    // left out of the file.
                    try
                    {
                        if (Convert.ToBoolean(dataGridView1.Rows[i].Cells["Column_valinta"].Value))
                        {
                            valitut.Add(i);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                SaveFileDialog fd = new SaveFileDialog();
                fd.RestoreDirectory = true;
                // The file types offered are CSV, text and all files.
                fd.Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    // Writes the ticked rows of the grid to the chosen file; any failure here ends
                    // in the generic CSV error message below.
                    AppHelpers.DataGridViewCSVTiedostiin(dataGridView1, fd.FileName, valitut);
                    MessageBoxEx ilmoitus = SessionManager.CreateMessageBox();
                    ilmoitus.Text = String.Format(Language.Translate("Tarjoushakulomake", "csv_onnistui"), fd.FileName);
                    ilmoitus.Caption = Language.Translate("Tarjoushakulomake", "csv_otsikko");
                    ilmoitus.Show();
                }
            }
            catch (Exception er)
            {
                log.Error(er.ToString());
                MessageBoxEx ilmoitus = SessionManager.CreateMessageBox();
                ilmoitus.Text = Language.Translate("Tarjoushakulomake", "csv_virhe");
                ilmoitus.Caption = Language.Translate("Tarjoushakulomake", "csv_otsikko");
                ilmoitus.Show();
            }
        }

        /// <summary>
        /// Aktivoi tai passivoi hakuehtojen combon riippuen siitä onko field käytössä.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Check_tilatutCheckedChanged(object sender, EventArgs e)
        {
            // Same enabling rule as for the lähetetyt combo.
            comboTilatut.Enabled = check_tilatut.Checked;
        }

        /// <summary>
        /// Muuttaa parametrien tallennustiedostoa siten, että hakulomakkeella samalla haku myös
        /// laskuosoitteesta ja toimitusosoitteesta.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HaeosoitteestaToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The setting is flipped and saved at once, so it stays in effect for later searches.
            AppSettings.Lomake_hae_myos_osoitteesta = !AppSettings.Lomake_hae_myos_osoitteesta;
            AppSettings.SaveSettings();
            if (AppSettings.Lomake_hae_myos_osoitteesta)
            {
                haeosoitteestaToolStripMenuItem.Text = Language.Translate("Tarjoushakulomake", "ala_hae_osoitteesta");
            }
            else
            {
                haeosoitteestaToolStripMenuItem.Text = Language.Translate("Tarjoushakulomake", "hae_osoitteesta");
            }
        }

        /// <summary>
        /// Kun klikataan valinta-ruutua, niin se heti checkataan.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DataGridView1CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox edit right away; otherwise the tick stays pending until the cell
            // leaves edit mode, and handlers reading Column_valinta would see the old value.
            if (dataGridView1.CurrentCell != null)
            {
                if (dataGridView1.CurrentCell.GetType() == typeof(DataGridViewCheckBoxCell))
                {
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// Vapautetaan komponentit.
        /// </summary>
        /// <param name="disposing">true, jos hallitut resurssit vapautetaan.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu and the tooltip, which need explicit disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid rows can't be added or deleted by the user, Column_tarjous is hidden, both filter
        /// combos start disabled, the date range box starts ticked, and Enter runs the search
        /// through AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tarjoushakulomake));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column_tarjous = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_paiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_lasku_nro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_veroton = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_summa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_asiakas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_maksaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_lahetystapa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_lahetetty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tilattu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_valinta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.group_haku = new System.Windows.Forms.GroupBox();
            this.comboTilatut = new System.Windows.Forms.ComboBox();
            this.check_tilatut = new System.Windows.Forms.CheckBox();
            this.comboLahetetyt = new System.Windows.Forms.ComboBox();
            this.label_haku_ohje = new System.Windows.Forms.Label();
            this.contextHakuValinnat = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.haeosoitteestaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkAikavali = new System.Windows.Forms.CheckBox();
            this.button_hae = new System.Windows.Forms.Button();
            this.check_lahetetyt = new System.Windows.Forms.CheckBox();
            this.label_vali = new System.Windows.Forms.Label();
            this.date_loppu = new System.Windows.Forms.DateTimePicker();
            this.date_alku = new System.Windows.Forms.DateTimePicker();
            this.text_haku = new System.Windows.Forms.TextBox();
            this.group_muokkaa = new System.Windows.Forms.GroupBox();
            this.pictureCsv = new System.Windows.Forms.PictureBox();
            this.buttonMail = new System.Windows.Forms.Button();
            this.button_yhteenveto = new System.Windows.Forms.Button();
            this.buttonPdf = new System.Windows.Forms.Button();
            this.button_lahetetyiksi = new System.Windows.Forms.Button();
            this.button_tulosta = new System.Windows.Forms.Button();
            this.button_poista = new System.Windows.Forms.Button();
            this.button_nayta = new System.Windows.Forms.Button();
            this.button_sulje = new System.Windows.Forms.Button();
            this.button_valitse_kaikki = new System.Windows.Forms.Button();
            this.buttonPoistaValinnat = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.group_haku.SuspendLayout();
            this.contextHakuValinnat.SuspendLayout();
            this.group_muokkaa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_tarjous,
            this.Column_paiva,
            this.Column_lasku_nro,
            this.Column_veroton,
            this.Column_summa,
            this.Column_asiakas,
            this.Column_maksaja,
            this.Column_lahetystapa,
            this.Column_lahetetty,
            this.tilattu,
            this.Column_valinta});
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(840, 276);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellDoubleClick);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView1CurrentCellDirtyStateChanged);
            // 
            // Column_tarjous
            // 
            this.Column_tarjous.HeaderText = "Column1";
            this.Column_tarjous.Name = "Column_tarjous";
            this.Column_tarjous.ReadOnly = true;
            this.Column_tarjous.Visible = false;
            // 
            // Column_paiva
            // 
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            this.Column_paiva.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column_paiva.FillWeight = 75F;
            this.Column_paiva.HeaderText = "paivamaara";
            this.Column_paiva.Name = "Column_paiva";
            this.Column_paiva.ReadOnly = true;
            // 
            // Column_lasku_nro
            // 
            this.Column_lasku_nro.HeaderText = "lasku nro";
            this.Column_lasku_nro.Name = "Column_lasku_nro";
            this.Column_lasku_nro.ReadOnly = true;
            // 
            // Column_veroton
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.Column_veroton.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column_veroton.FillWeight = 75F;
            this.Column_veroton.HeaderText = "veroton";
            this.Column_veroton.Name = "Column_veroton";
            this.Column_veroton.ReadOnly = true;
            // 
            // Column_summa
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = null;
            this.Column_summa.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column_summa.FillWeight = 75F;
            this.Column_summa.HeaderText = "summa";
            this.Column_summa.Name = "Column_summa";
            this.Column_summa.ReadOnly = true;
            // 
            // Column_asiakas
            // 
            this.Column_asiakas.HeaderText = "asiakas";
            this.Column_asiakas.Name = "Column_asiakas";
            this.Column_asiakas.ReadOnly = true;
            // 
            // Column_maksaja
            // 
            this.Column_maksaja.HeaderText = "maksaja";
            this.Column_maksaja.Name = "Column_maksaja";
            this.Column_maksaja.ReadOnly = true;
            // 
            // Column_lahetystapa
            // 
            this.Column_lahetystapa.HeaderText = "lahetystapa";
            this.Column_lahetystapa.Name = "Column_lahetystapa";
            this.Column_lahetystapa.ReadOnly = true;
            // 
            // Column_lahetetty
            // 
            this.Column_lahetetty.FillWeight = 75F;
            this.Column_lahetetty.HeaderText = "lahetetty";
            this.Column_lahetetty.Name = "Column_lahetetty";
            this.Column_lahetetty.ReadOnly = true;
            // 
            // tilattu
            // 
            this.tilattu.HeaderText = "tilattu";
            this.tilattu.Name = "tilattu";
            this.tilattu.ReadOnly = true;
            // 
            // Column_valinta
            // 
            this.Column_valinta.FillWeight = 75F;
            this.Column_valinta.HeaderText = "valinta";
            this.Column_valinta.Name = "Column_valinta";
            // 
            // group_haku
            // 
            this.group_haku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.group_haku.BackColor = System.Drawing.Color.Lavender;
            this.group_haku.Controls.Add(this.comboTilatut);
            this.group_haku.Controls.Add(this.check_tilatut);
            this.group_haku.Controls.Add(this.comboLahetetyt);
            this.group_haku.Controls.Add(this.label_haku_ohje);
            this.group_haku.Controls.Add(this.checkAikavali);
            this.group_haku.Controls.Add(this.button_hae);
            this.group_haku.Controls.Add(this.check_lahetetyt);
            this.group_haku.Controls.Add(this.label_vali);
            this.group_haku.Controls.Add(this.date_loppu);
            this.group_haku.Controls.Add(this.date_alku);
            this.group_haku.Controls.Add(this.text_haku);
            this.group_haku.Location = new System.Drawing.Point(12, 294);
            this.group_haku.Name = "group_haku";
            this.group_haku.Size = new System.Drawing.Size(479, 137);
            this.group_haku.TabIndex = 1;
            this.group_haku.TabStop = false;
            this.group_haku.Text = "haku";
            // 
            // comboTilatut
            // 
            this.comboTilatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTilatut.Enabled = false;
            this.comboTilatut.FormattingEnabled = true;
            this.comboTilatut.Location = new System.Drawing.Point(314, 61);
            this.comboTilatut.Name = "comboTilatut";
            this.comboTilatut.Size = new System.Drawing.Size(54, 21);
            this.comboTilatut.TabIndex = 13;
            // 
            // check_tilatut
            // 
            this.check_tilatut.Location = new System.Drawing.Point(138, 61);
            this.check_tilatut.Name = "check_tilatut";
            this.check_tilatut.Size = new System.Drawing.Size(104, 20);
            this.check_tilatut.TabIndex = 12;
            this.check_tilatut.Text = "nayta tilatut";
            this.check_tilatut.UseVisualStyleBackColor = true;
            this.check_tilatut.CheckedChanged += new System.EventHandler(this.Check_tilatutCheckedChanged);
            // 
            // comboLahetetyt
            // 
            this.comboLahetetyt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLahetetyt.Enabled = false;
            this.comboLahetetyt.FormattingEnabled = true;
            this.comboLahetetyt.Location = new System.Drawing.Point(314, 39);
            this.comboLahetetyt.Name = "comboLahetetyt";
            this.comboLahetetyt.Size = new System.Drawing.Size(54, 21);
            this.comboLahetetyt.TabIndex = 11;
            // 
            // label_haku_ohje
            // 
            this.label_haku_ohje.ContextMenuStrip = this.contextHakuValinnat;
            this.label_haku_ohje.Location = new System.Drawing.Point(6, 43);
            this.label_haku_ohje.Name = "label_haku_ohje";
            this.label_haku_ohje.Size = new System.Drawing.Size(126, 79);
            this.label_haku_ohje.TabIndex = 9;
            this.label_haku_ohje.Text = "hakuohje";
            this.label_haku_ohje.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // contextHakuValinnat
            // 
            this.contextHakuValinnat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.haeosoitteestaToolStripMenuItem});
            this.contextHakuValinnat.Name = "contextHakuValinnat";
            this.contextHakuValinnat.Size = new System.Drawing.Size(156, 48);
            // 
            // haeosoitteestaToolStripMenuItem
            // 
            this.haeosoitteestaToolStripMenuItem.Name = "haeosoitteestaToolStripMenuItem";
            this.haeosoitteestaToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.haeosoitteestaToolStripMenuItem.Text = "hae_osoitteesta";
            this.haeosoitteestaToolStripMenuItem.Click += new System.EventHandler(this.HaeosoitteestaToolStripMenuItemClick);
            // 
            // checkAikavali
            // 
            this.checkAikavali.Checked = true;
            this.checkAikavali.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAikavali.Location = new System.Drawing.Point(6, 13);
            this.checkAikavali.Name = "checkAikavali";
            this.checkAikavali.Size = new System.Drawing.Size(126, 24);
            this.checkAikavali.TabIndex = 8;
            this.checkAikavali.Text = "hae aikavalilta";
            this.checkAikavali.UseVisualStyleBackColor = true;
            // 
            // button_hae
            // 
            this.button_hae.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button_hae.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_hae.Location = new System.Drawing.Point(375, 97);
            this.button_hae.Name = "button_hae";
            this.button_hae.Size = new System.Drawing.Size(93, 31);
            this.button_hae.TabIndex = 6;
            this.button_hae.Text = "hae";
            this.button_hae.UseVisualStyleBackColor = false;
            this.button_hae.Click += new System.EventHandler(this.Button_haeClick);
            // 
            // check_lahetetyt
            // 
            this.check_lahetetyt.Location = new System.Drawing.Point(138, 40);
            this.check_lahetetyt.Name = "check_lahetetyt";
            this.check_lahetetyt.Size = new System.Drawing.Size(152, 20);
            this.check_lahetetyt.TabIndex = 6;
            this.check_lahetetyt.Text = "nayta lahetetyt";
            this.check_lahetetyt.UseVisualStyleBackColor = true;
            this.check_lahetetyt.CheckedChanged += new System.EventHandler(this.Check_lahetetytCheckedChanged);
            // 
            // label_vali
            // 
            this.label_vali.Location = new System.Drawing.Point(296, 14);
            this.label_vali.Name = "label_vali";
            this.label_vali.Size = new System.Drawing.Size(12, 23);
            this.label_vali.TabIndex = 5;
            this.label_vali.Text = "-";
            this.label_vali.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // date_loppu
            // 
            this.date_loppu.Location = new System.Drawing.Point(314, 15);
            this.date_loppu.Name = "date_loppu";
            this.date_loppu.Size = new System.Drawing.Size(152, 20);
            this.date_loppu.TabIndex = 4;
            // 
            // date_alku
            // 
            this.date_alku.Location = new System.Drawing.Point(138, 15);
            this.date_alku.Name = "date_alku";
            this.date_alku.Size = new System.Drawing.Size(152, 20);
            this.date_alku.TabIndex = 3;
            // 
            // text_haku
            // 
            this.text_haku.ContextMenuStrip = this.contextHakuValinnat;
            this.text_haku.Location = new System.Drawing.Point(139, 103);
            this.text_haku.Name = "text_haku";
            this.text_haku.Size = new System.Drawing.Size(229, 20);
            this.text_haku.TabIndex = 2;
            // 
            // group_muokkaa
            // 
            this.group_muokkaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.group_muokkaa.BackColor = System.Drawing.Color.Lavender;
            this.group_muokkaa.Controls.Add(this.pictureCsv);
            this.group_muokkaa.Controls.Add(this.buttonMail);
            this.group_muokkaa.Controls.Add(this.button_yhteenveto);
            this.group_muokkaa.Controls.Add(this.buttonPdf);
            this.group_muokkaa.Controls.Add(this.button_lahetetyiksi);
            this.group_muokkaa.Controls.Add(this.button_tulosta);
            this.group_muokkaa.Controls.Add(this.button_poista);
            this.group_muokkaa.Location = new System.Drawing.Point(501, 294);
            this.group_muokkaa.Name = "group_muokkaa";
            this.group_muokkaa.Size = new System.Drawing.Size(186, 137);
            this.group_muokkaa.TabIndex = 2;
            this.group_muokkaa.TabStop = false;
            this.group_muokkaa.Text = "muokkaa valittuja";
            // 
            // pictureCsv
            // 
            this.pictureCsv.Image = ((System.Drawing.Image)(resources.GetObject("pictureCsv.Image")));
            this.pictureCsv.Location = new System.Drawing.Point(15, 101);
            this.pictureCsv.Name = "pictureCsv";
            this.pictureCsv.Size = new System.Drawing.Size(24, 24);
            this.pictureCsv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureCsv.TabIndex = 9;
            this.pictureCsv.TabStop = false;
            this.pictureCsv.Click += new System.EventHandler(this.ButtonCsvClick);
            // 
            // buttonMail
            // 
            this.buttonMail.Location = new System.Drawing.Point(92, 44);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(78, 23);
            this.buttonMail.TabIndex = 5;
            this.buttonMail.Text = "mail";
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.ButtonMailClick);
            // 
            // button_yhteenveto
            // 
            this.button_yhteenveto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_yhteenveto.Location = new System.Drawing.Point(92, 101);
            this.button_yhteenveto.Name = "button_yhteenveto";
            this.button_yhteenveto.Size = new System.Drawing.Size(78, 27);
            this.button_yhteenveto.TabIndex = 5;
            this.button_yhteenveto.Text = "yhteenveto";
            this.button_yhteenveto.UseVisualStyleBackColor = true;
            this.button_yhteenveto.Visible = false;
            this.button_yhteenveto.Click += new System.EventHandler(this.Button_yhteenvetoClick);
            // 
            // buttonPdf
            // 
            this.buttonPdf.Location = new System.Drawing.Point(14, 43);
            this.buttonPdf.Name = "buttonPdf";
            this.buttonPdf.Size = new System.Drawing.Size(75, 23);
            this.buttonPdf.TabIndex = 4;
            this.buttonPdf.Text = "pdf";
            this.buttonPdf.UseVisualStyleBackColor = true;
            this.buttonPdf.Click += new System.EventHandler(this.ButtonPdfClick);
            // 
            // button_lahetetyiksi
            // 
            this.button_lahetetyiksi.Location = new System.Drawing.Point(14, 15);
            this.button_lahetetyiksi.Name = "button_lahetetyiksi";
            this.button_lahetetyiksi.Size = new System.Drawing.Size(156, 23);
            this.button_lahetetyiksi.TabIndex = 2;
            this.button_lahetetyiksi.Text = "merkitse lahetetyiksi";
            this.button_lahetetyiksi.UseVisualStyleBackColor = true;
            this.button_lahetetyiksi.Click += new System.EventHandler(this.Button_lahetetyiksiClick);
            // 
            // button_tulosta
            // 
            this.button_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button_tulosta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_tulosta.Location = new System.Drawing.Point(14, 71);
            this.button_tulosta.Name = "button_tulosta";
            this.button_tulosta.Size = new System.Drawing.Size(75, 23);
            this.button_tulosta.TabIndex = 1;
            this.button_tulosta.Text = "tulosta";
            this.button_tulosta.UseVisualStyleBackColor = false;
            this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
            // 
            // button_poista
            // 
            this.button_poista.BackColor = System.Drawing.Color.Red;
            this.button_poista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_poista.Location = new System.Drawing.Point(92, 71);
            this.button_poista.Name = "button_poista";
            this.button_poista.Size = new System.Drawing.Size(78, 23);
            this.button_poista.TabIndex = 0;
            this.button_poista.Text = "poista";
            this.button_poista.UseVisualStyleBackColor = false;
            this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
            // 
            // button_nayta
            // 
            this.button_nayta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_nayta.BackColor = System.Drawing.Color.Lime;
            this.button_nayta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_nayta.Location = new System.Drawing.Point(693, 362);
            this.button_nayta.Name = "button_nayta";
            this.button_nayta.Size = new System.Drawing.Size(159, 34);
            this.button_nayta.TabIndex = 3;
            this.button_nayta.Text = "nayta";
            this.button_nayta.UseVisualStyleBackColor = false;
            this.button_nayta.Click += new System.EventHandler(this.Button_naytaClick);
            // 
            // button_sulje
            // 
            this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
            this.button_sulje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_sulje.Location = new System.Drawing.Point(693, 398);
            this.button_sulje.Name = "button_sulje";
            this.button_sulje.Size = new System.Drawing.Size(159, 34);
            this.button_sulje.TabIndex = 4;
            this.button_sulje.Text = "sulje";
            this.button_sulje.UseVisualStyleBackColor = false;
            this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
            // 
            // button_valitse_kaikki
            // 
            this.button_valitse_kaikki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_valitse_kaikki.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_valitse_kaikki.Location = new System.Drawing.Point(777, 294);
            this.button_valitse_kaikki.Name = "button_valitse_kaikki";
            this.button_valitse_kaikki.Size = new System.Drawing.Size(75, 38);
            this.button_valitse_kaikki.TabIndex = 6;
            this.button_valitse_kaikki.Text = "valitse kaikki";
            this.button_valitse_kaikki.UseVisualStyleBackColor = true;
            this.button_valitse_kaikki.Click += new System.EventHandler(this.Button_valitse_kaikkiClick);
            // 
            // buttonPoistaValinnat
            // 
            this.buttonPoistaValinnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPoistaValinnat.Location = new System.Drawing.Point(693, 294);
            this.buttonPoistaValinnat.Name = "buttonPoistaValinnat";
            this.buttonPoistaValinnat.Size = new System.Drawing.Size(75, 38);
            this.buttonPoistaValinnat.TabIndex = 8;
            this.buttonPoistaValinnat.Text = "poista valinnat";
            this.buttonPoistaValinnat.UseVisualStyleBackColor = true;
            this.buttonPoistaValinnat.Click += new System.EventHandler(this.ButtonPoistaValinnatClick);
            // 
            // Tarjoushakulomake
            // 
            this.AcceptButton = this.button_hae;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 444);
            this.Controls.Add(this.buttonPoistaValinnat);
            this.Controls.Add(this.button_valitse_kaikki);
            this.Controls.Add(this.button_sulje);
            this.Controls.Add(this.button_nayta);
            this.Controls.Add(this.group_muokkaa);
            this.Controls.Add(this.group_haku);
            this.Controls.Add(this.dataGridView1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(880, 300);
            this.Name = "Tarjoushakulomake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tarjoushakulomake";
            this.Shown += new System.EventHandler(this.TarjoushakulomakeShown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.group_haku.ResumeLayout(false);
            this.group_haku.PerformLayout();
            this.contextHakuValinnat.ResumeLayout(false);
            this.group_muokkaa.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for the non-control components, the context menu and the tooltip, freed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem haeosoitteestaToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextHakuValinnat;
        private System.Windows.Forms.DataGridViewTextBoxColumn tilattu;
        private System.Windows.Forms.CheckBox check_tilatut;
        private System.Windows.Forms.ComboBox comboTilatut;
        private System.Windows.Forms.PictureBox pictureCsv;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_lahetystapa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_lasku_nro;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_veroton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_maksaja;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_summa;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_valinta;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_lahetetty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_asiakas;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_paiva;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_tarjous;
        private System.Windows.Forms.ComboBox comboLahetetyt;
        private System.Windows.Forms.TextBox text_haku;
        private System.Windows.Forms.Button buttonPoistaValinnat;
        private System.Windows.Forms.Label label_haku_ohje;
        private System.Windows.Forms.CheckBox checkAikavali;
        private System.Windows.Forms.Button buttonPdf;
        private System.Windows.Forms.Button buttonMail;
        private System.Windows.Forms.Button button_yhteenveto;
        private System.Windows.Forms.Button button_valitse_kaikki;
        private System.Windows.Forms.Button button_sulje;
        private System.Windows.Forms.Button button_nayta;
        private System.Windows.Forms.Button button_poista;
        private System.Windows.Forms.Button button_tulosta;
        private System.Windows.Forms.Button button_lahetetyiksi;
        private System.Windows.Forms.GroupBox group_muokkaa;
        private System.Windows.Forms.CheckBox check_lahetetyt;
        private System.Windows.Forms.DateTimePicker date_alku;
        private System.Windows.Forms.DateTimePicker date_loppu;
        private System.Windows.Forms.Label label_vali;
        private System.Windows.Forms.Button button_hae;
        private System.Windows.Forms.GroupBox group_haku;
        private System.Windows.Forms.DataGridView dataGridView1;
    }
}
