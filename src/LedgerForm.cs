/*
 * Shows Lasku records in a grid and lets the user search, filter and act on the rows ticked in the
 * valinta column. Rows come from one of two places: the list given to the constructor, shown once
 * the form appears, or suoritaHaku, which reloads the laskut, laskutapahtumat and suoritukset
 * fields and rebuilds the grid through lisaaGridiin. Every action handler maps a ticked row back
 * to its Lasku through the hidden Column_id value and a search of laskut, so the grid and these
 * three lists must come from the same load. Actions write through the DAOs from SessionManager.
 * They mark rows sent or paid, delete, add fee rows, print page by page, build PDF files for
 * saving or e-mail, export CSV and open a summary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using asiakashallinta;
using Utils;
using Utils.MessageBoxExLib;
using log4net;
using System.Reflection;

/// <summary>
/// Kaikkien laskujen haku
/// </summary>
public  partial class LedgerForm : CascadingForm
{
    /// <summary>
    /// Tarvitaan logitukseen
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Builds the form, translates its texts, sets the default search range, limits editing rights
    /// and applies the saved advanced-view choice; no data is loaded until the Shown event.
    /// </summary>
    public LedgerForm(List<Lasku> lista)
    {
        // A non-null list makes LaskuhakulomakeShown show exactly these Lasku objects instead of
        // running suoritaHaku.
        liitettavat = lista;
		
		InitializeComponent();

        // Must follow InitializeComponent because it writes to the controls and fills the three
        // filter combos.
        paivitaTekstit();

        // The default search range runs from one month ago up to now; suoritaHaku extends the end
        // to the last minute of that day.
        this.date_alku.Value = DateTime.Now.AddMonths(-1);

        this.date_loppu.Value = DateTime.Now;

        // Users without superuser status lose the sent, paid and delete buttons unless
        // SecurityLevel is 1 and SecChangeInvoicing is set; printing, PDF, mail and fee buttons
        // stay enabled.
        if (!SessionManager.Onko_SuperUser) {
            if (AppSettings.SecurityLevel != 1 || !AppSettings.SecChangeInvoicing) {
                button_lahetetyiksi.Enabled = false;
                button_maksetuiksi.Enabled = false;
                button_poista.Enabled = false;
            }
        }

        // Windows Forms only draws the help button when both MaximizeBox and MinimizeBox are off;
        // MinimizeBox is already off in the designer.
        if (AppSettings.ShowHelpButton) {
            this.MaximizeBox = false;
            this.HelpButton = true;
        }

        // Setting Checked raises CheckedChanged, which shows the six detail columns and, because
        // sender is not null, saves the same value back to AppSettings.
        if (AppSettings.Lomake_laskuhaku_kehittynyt) {
            check_edistynyt.Checked = true;
        } else {
            // Called with nulls so the detail columns are hidden without writing the setting
            // again.
            Check_edistynytCheckedChanged(null, null);
        }
        
    }

    /// <summary>
    /// Asettaa tekstit valitulle kielelle
    /// </summary>
    private void paivitaTekstit()
    {
        this.Text = Language.Translate("Laskuhakulomake", "form_otsikko");
        label_haku_ohje.Text = Language.Translate("Laskuhakulomake", "label_haku_ohje");
        group_haku.Text = Language.Translate("Laskuhakulomake", "group_haku");
        group_muokkaa.Text = Language.Translate("Laskuhakulomake", "group_muokkaa");
        checkAikavali.Text = Language.Translate("Laskuhakulomake", "check_aikavali");
        check_lahetetyt.Text = Language.Translate("Laskuhakulomake", "check_lahetetyt");
        check_maksetut.Text = Language.Translate("Laskuhakulomake", "check_maksetut");
        checkPerinnassa.Text = Language.Translate("Laskuhakulomake", "check_perinnassa");
        check_edistynyt.Text = Language.Translate("Laskuhakulomake", "check_edistynyt");
        button_hae.Text = Language.Translate("Laskuhakulomake", "button_hae");
        button_lahetetyiksi.Text = Language.Translate("Laskuhakulomake", "button_lahetetyiksi");
        button_maksetuiksi.Text = Language.Translate("Laskuhakulomake", "button_maksetuiksi");
        button_tulosta.Text = Language.Translate("Laskuhakulomake", "button_tulosta");
        button_poista.Text = Language.Translate("Laskuhakulomake", "button_poista");
        button_nayta.Text = Language.Translate("Laskuhakulomake", "button_nayta");
        button_sulje.Text = Language.Translate("Laskuhakulomake", "button_sulje");
        button_valitse_kaikki.Text = Language.Translate("Laskuhakulomake", "button_valitse_kaikki");
        buttonPoistaValinnat.Text = Language.Translate("Laskuhakulomake", "button_poista_valinnat");
        button_yhteenveto.Text = Language.Translate("Laskuhakulomake", "button_yhteenveto");
        buttonPdf.Text = Language.Translate("Laskuhakulomake", "button_pdf");
        buttonMail.Text = Language.Translate("Laskuhakulomake", "button_email");
        // Headers are looked up by each column's Name; Column_id gets no translated header because
        // it stays hidden.
        dataGridView1.Columns[Column_paiva.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_paiva");
        dataGridView1.Columns[Column_erapaiva.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_erapaiva");
        dataGridView1.Columns[Column_lasku_nro.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_laskun_nro");
        dataGridView1.Columns[Column_viite.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_viitenro");
        dataGridView1.Columns[Column_tilinro.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_tilinro");
        dataGridView1.Columns[Column_veroton.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_veroton");
        dataGridView1.Columns[Column_summa.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_summa");
        dataGridView1.Columns[Column_maksettu.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_maksettu");
        dataGridView1.Columns[Column_saaja.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_saaja");
        dataGridView1.Columns[Column_asiakas.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_asiakas");
        dataGridView1.Columns[Column_maksaja.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_maksaja");
        dataGridView1.Columns[Column_lahetystapa.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_lahetystapa");
        dataGridView1.Columns[Column_lahetetty.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_lahetetty");
        dataGridView1.Columns[Column_huomautuksia.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_huomautuksia");
        dataGridView1.Columns[Column_perinnassa.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_perinnassa");
        dataGridView1.Columns[Column_valinta.Name].HeaderText = Language.Translate("Laskuhakulomake", "column_valinta");
        // Item order matters: suoritaHaku reads index 0 as the ei choice and any other index as
        // kylla. Items are appended, not replaced, and this method runs once from the constructor.
        comboLahetetyt.Items.Add(Language.Translate("Yleiset", "ei"));
        comboLahetetyt.Items.Add(Language.Translate("Yleiset", "kylla"));
        // Defaults: the sent filter would keep only sent rows but stays off until check_lahetetyt
        // is ticked; the paid filter keeps unpaid rows; the perinnassa filter keeps rows with
        // Perinnassa 0.
        comboLahetetyt.SelectedIndex = 1;
        comboMaksetut.Items.Add(Language.Translate("Yleiset", "ei"));
        comboMaksetut.Items.Add(Language.Translate("Yleiset", "kylla"));
        comboMaksetut.SelectedIndex = 0;
        comboPerinnassa.Items.Add(Language.Translate("Yleiset", "ei"));
        comboPerinnassa.Items.Add(Language.Translate("Yleiset", "kylla"));
        comboPerinnassa.SelectedIndex = 0;
        toolTip1.SetToolTip(buttonKorot, Language.Translate("Laskuhakulomake", "tooltip_maksuhuomautus"));
        toolTip1.SetToolTip(pictureCsv, Language.Translate("Laskuhakulomake", "tooltip_csv"));
        toolTip1.SetToolTip(pictureMailHuomautukset, Language.Translate("Laskuhakulomake", "tooltip_laheta_maksuhuomautukset"));
        toolTip1.SetToolTip(label_haku_ohje, Language.Translate("Laskuhakulomake", "tooltip_haku_lisavalinnat"));
        toolTip1.SetToolTip(text_haku, Language.Translate("Laskuhakulomake", "tooltip_haku_lisavalinnat"));

        // The menu item names the action a click would take next, so its text is the opposite of
        // the current setting.
        if (AppSettings.Lomake_hae_myos_osoitteesta)
            toolStripMenuItem1.Text = Language.Translate("Laskuhakulomake", "ala_hae_osoitteesta");
        else
            toolStripMenuItem1.Text = Language.Translate("Laskuhakulomake", "hae_osoitteesta");
    }

    /// <summary>
    /// Runs a search and rebuilds the grid. The time-range choice is stored for the summary form
    /// first, even if loading then fails.
    /// </summary>
    private void suoritaHaku()
    {
        if (checkAikavali.Checked) {
            yhtveto_huomioi = true;
            yhtveto_alku = date_alku.Value;
            yhtveto_loppu = date_loppu.Value;
        } else {
            yhtveto_huomioi = false;
        }

        // All three lists are emptied before loading, so no data from the previous search is left
        // in them.
        laskut.Clear();
        laskutapahtumat.Clear();
        suoritukset.Clear();
        try
        {
            ILaskuDAO lasku_dao = SessionManager.annaLaskuDAO();
            // The end date at 00:00 plus 1439 minutes is 23:59 of that day, so a range ending on a
            // given date includes Lasku rows from that whole day. The search text is trimmed in
            // both branches.
            if (checkAikavali.Checked) {
                laskut = lasku_dao.annaValilta(text_haku.Text.Trim(), date_alku.Value.Date, date_loppu.Value.Date.AddMinutes(1439));
            } else {
                laskut = lasku_dao.haeHakusanalla(text_haku.Text.Trim());
            }
            // Laskutapahtuma and Maksusuoritus rows are only fetched for a non-empty result; an
            // empty search leaves both lists empty.
            if (laskut.Count > 0) { 
                ILaskutapahtumaDAO laskutapahtuma_dao = SessionManager.annaLaskutapahtumaDAO();
                laskutapahtumat = laskutapahtuma_dao.haeLaskuilla(laskut);
                IMaksusuoritusDAO suoritus_dao = SessionManager.annaMaksusuoritusDAO();
                suoritukset = suoritus_dao.haeLaskuilla(laskut);
            }
        } catch (Exception ex) {
            // After a load error the dialog is shown and the grid is not rebuilt.
            log.Error(ex.ToString());
            ErrorDialog ti = new ErrorDialog(ex);
            ti.ShowDialog();
            return;
        }

        // Called before the grid is filled, so any order it gives laskut becomes the row order.
        AppHelpers.jarjestaLaskut(laskut);
	
        dataGridView1.Rows.Clear();
        foreach (Lasku lasku in laskut) {
            // Rows with Poistettu set are never shown, although they stay in laskut.
            if (lasku.Poistettu == 0) {
                // Each of the three filters applies only while its checkbox is ticked: combo index
                // 0 drops rows that have the flag, any other index drops rows that lack it.
                // Example: check_lahetetyt ticked with index 0 and Lahetetty 1 means the row is
                // skipped.
                if ((check_lahetetyt.Checked && comboLahetetyt.SelectedIndex == 0 && lasku.Lahetetty != 0) || (check_lahetetyt.Checked && comboLahetetyt.SelectedIndex != 0 && lasku.Lahetetty == 0)) {
                    continue;
                }
                // Whether a Lasku counts as fully paid is decided by the Lasku itself from the
                // loaded suoritukset and laskutapahtumat, not from grid values.
                if ((check_maksetut.Checked && comboMaksetut.SelectedIndex == 0 && lasku.maksettuKokonaan(suoritukset, laskutapahtumat)) || (check_maksetut.Checked && comboMaksetut.SelectedIndex != 0 && !lasku.maksettuKokonaan(suoritukset, laskutapahtumat))) {
                    continue;
                }
                if ((checkPerinnassa.Checked && comboPerinnassa.SelectedIndex == 0 && lasku.Perinnassa != 0) || (checkPerinnassa.Checked && comboPerinnassa.SelectedIndex != 0 && lasku.Perinnassa == 0)) {
                    continue;
                }
                lisaaGridiin(lasku);
            }
        }
    }

    /// <summary>
    /// Appends one grid row for a Lasku. Totals come from the laskutapahtumat and suoritukset
    /// fields, so those must already hold this Lasku's rows.
    /// </summary>
    private void lisaaGridiin(Lasku lasku)
    {
        DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
        // This hidden id cell is what every action later uses to find the Lasku again in laskut.
        rivi.Cells[Column_id.Name].Value = lasku.Lasku_id;
        rivi.Cells[Column_paiva.Name].Value = lasku.Paivamaara;
        rivi.Cells[Column_erapaiva.Name].Value = lasku.Erapaiva;

        rivi.Cells[Column_lasku_nro.Name].Value = lasku.annaNaytettavaLaskuId();
        rivi.Cells[Column_viite.Name].Value = lasku.tulostaViitenumero();
        rivi.Cells[Column_tilinro.Name].Value = lasku.Tilinumero;

        // Values are stored as numbers so the N2 styles set in the designer format them with two
        // decimals and right alignment.
        double veroton = lasku.kokonaisSummaVeroton(laskutapahtumat);
        rivi.Cells[Column_veroton.Name].Value = veroton;

        double summa = lasku.kokonaisSumma(laskutapahtumat);
        rivi.Cells[Column_summa.Name].Value = summa;

        double maksettu = lasku.maksettuYhteensa(laskutapahtumat, suoritukset);
        rivi.Cells[Column_maksettu.Name].Value = maksettu;

        rivi.Cells[Column_saaja.Name].Value = lasku.Saaja;

        // The Asiakas object itself goes into the cell and is displayed through its string form; a
        // missing customer gives an empty cell. Each row creates its own lookup object and query.
        CustomerDao2 hakija = new CustomerDao2();
        Asiakas maksaja = hakija.annaIdlla(lasku.Asiakas_id);
        if (maksaja == null)
        {
            rivi.Cells[Column_asiakas.Name].Value = "";
        }
        else
        {
            rivi.Cells[Column_asiakas.Name].Value = maksaja;
        }

        Asiakas loppumaksaja = null;
        // Maksaja_id values 0 and -1 both mean no separate payer, so no lookup is made and the
        // cell stays empty.
        if (lasku.Maksaja_id != 0 && lasku.Maksaja_id != -1)
        {
            loppumaksaja = hakija.annaIdlla(lasku.Maksaja_id);
        }
        if (loppumaksaja != null)
            rivi.Cells[Column_maksaja.Name].Value = loppumaksaja;
        else
            rivi.Cells[Column_maksaja.Name].Value = "";

        // The translation key is built from the sending method value, e.g. lahetystapa_2 for value
        // 2.
        rivi.Cells[Column_lahetystapa.Name].Value = Language.Translate("Laskulomake", "lahetystapa_" + lasku.Laskun_lahetys_tapa);

        rivi.Cells[Column_lahetetty.Name].Value = lasku.Lahetetty == 0 ? Language.Translate("Yleiset", "ei") : Language.Translate("Yleiset", "kylla");

        // Counts the Maksuhuomautus records for this Lasku; zero shows as an empty cell rather
        // than 0.
        MaksuhuomautusLokaaliDAO mhdao = new MaksuhuomautusLokaaliDAO();
        List<Maksuhuomautus> huomautukset = mhdao.annaLaskulla(lasku.Lasku_id);
        if (huomautukset.Count > 0)
            rivi.Cells[Column_huomautuksia.Name].Value = huomautukset.Count.ToString();
        else
			rivi.Cells[Column_huomautuksia.Name].Value = "";

        rivi.Cells[Column_perinnassa.Name].Value = (lasku.Perinnassa == 0 ? Language.Translate("Yleiset", "ei") : Language.Translate("Yleiset", "kylla"));

        // The string False converts to false in the Convert.ToBoolean checks the handlers use.
        rivi.Cells[Column_valinta.Name].Value = "False";

        // Compared after rounding to cents so tiny floating differences do not colour a paid row
        // red, e.g. 99.996 paid against 100.00 rounds to 100.00 and stays black.
        if (Math.Round(maksettu, 2) < Math.Round(summa, 2))
        {
            rivi.Cells[Column_maksettu.Name].Style.ForeColor = System.Drawing.Color.Red;
        }
    }

    void Button_haeClick(object sender, EventArgs e)
    {
        suoritaHaku();
    }

    void Button_suljeClick(object sender, EventArgs e)
    {
        this.Close();
    }

    void Button_naytaClick(object sender, EventArgs e)
    {
        // MultiSelect is off, so at most one row is selected; with none nothing happens.
        if (dataGridView1.SelectedRows.Count == 1)
        {
            int id = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[Column_id.Name].Value);
            Lasku valittu = null;
            foreach(Lasku lasku in laskut) {
                if (lasku.Lasku_id == id) {
                    valittu = lasku;
                    break;
                }
            }
            if (valittu != null) {
               // Opens the matching Lasku from laskut as a child window of the main form.
               InvoiceForm ll = new InvoiceForm(valittu);                    
                ll.MdiParent = (Form)SessionManager.GetMainForm();
                ll.ShowCascaded();
            }
        }
    }

    /// <summary>
    /// Marks every ticked row as sent: the grid text is set for all ticked rows first, then each
    /// matching Lasku gets Lahetetty 1 and is saved.
    /// </summary>
    void Button_lahetetyiksiClick(object sender, EventArgs e)
    {
        List<int> idt = new List<int>();
        foreach(DataGridViewRow rivi in dataGridView1.Rows) 
        {
            if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value)) {
                idt.Add(Convert.ToInt32(rivi.Cells[Column_id.Name].Value));
                rivi.Cells[Column_lahetetty.Name].Value = Language.Translate("Yleiset", "kylla");
            }
        }

        ILaskuDAO dao = SessionManager.annaLaskuDAO();
        foreach(int id in idt) 
        {
            foreach (Lasku lasku in laskut)
            {
                if (lasku.Lasku_id == id)
                {
                    lasku.Lahetetty = 1;
                    try
                    {
                        dao.paivita(lasku);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.ToString());
                        ErrorDialog ti = new ErrorDialog(ex);
                        ti.ShowDialog();
                        // The first save error ends the handler, so ids after it are not saved.
                        return;
                    }
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Records a payment for each ticked row that is not yet fully paid. A first pass reloads each
    /// Lasku with its own Laskutapahtuma and Maksusuoritus rows from the database and keeps its
    /// total and paid amount; a second pass saves a Maksusuoritus for the difference.
    /// </summary>
    void Button_maksetuiksiClick(object sender, EventArgs e)
    {
        List<int> idt = new List<int>();
        List<double> raha_tarvitaan = new List<double>();
        List<double> rahat_on = new List<double>();
        
        ILaskuDAO laskudao = SessionManager.annaLaskuDAO();
        IMaksusuoritusDAO suoritusdao = SessionManager.annaMaksusuoritusDAO();
        ILaskutapahtumaDAO tapahtumadao = SessionManager.annaLaskutapahtumaDAO();

        foreach(DataGridViewRow rivi in dataGridView1.Rows) 
        {
            if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value))
            {
                int id = Convert.ToInt32(rivi.Cells[Column_id.Name].Value);

                try
                {
                    Lasku laskuearray = laskudao.annaIdlla(id);
                    if (laskuearray != null)
                    {
                        List<Laskutapahtuma> tapahtumat = tapahtumadao.haeLaskulla(id);

                        // This local list hides the suoritukset field inside the loop, so the
                        // amounts come from fresh database rows, not from the last search.
                        List<Maksusuoritus> suoritukset = suoritusdao.haeLaskulla(id);

                        double laskun_arvo = laskuearray.kokonaisSumma(tapahtumat);
                        double laskun_arvo_maksettu_jo = laskuearray.maksettuYhteensa(tapahtumat, suoritukset);

                        idt.Add(id);
                        raha_tarvitaan.Add(laskun_arvo);
                        rahat_on.Add(laskun_arvo_maksettu_jo);

                        // The grid shows the full sum as paid before any payment is saved.
                        rivi.Cells[Column_maksettu.Name].Value = rivi.Cells[Column_summa.Name].Value;
                        rivi.Cells[Column_maksettu.Name].Style.ForeColor = System.Drawing.Color.Black;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex.ToString());
                    ErrorDialog ti = new ErrorDialog(ex);
                    ti.ShowDialog();
                    // A load error stops scanning further rows, but ids already collected are
                    // still paid in the second pass.
                    break;
                }
            }
        }
        for (int i = 0; i < idt.Count; i++)
        {
            foreach (Lasku lasku in laskut)
            {
                if (lasku.Lasku_id == idt[i])
                {
                    // Only an open balance produces a payment, e.g. total 120.00 with 50.00 paid
                    // saves a Maksusuoritus of 70.00; a fully paid Lasku gets nothing.
                    if (rahat_on[i] < raha_tarvitaan[i])
                    {
                        try
                        {
                            Maksusuoritus suoritus = new Maksusuoritus();
                            suoritus.Lasku_id = lasku.Lasku_id;
                            // Both dates are today at midnight; the payment method is copied from
                            // the Lasku.
                            suoritus.Kirjaus_paiva = DateTime.Now.Date;
                            suoritus.Maksu_paiva = DateTime.Now.Date;
                            suoritus.Summa = raha_tarvitaan[i] - rahat_on[i];
                            suoritus.Selite = "";
                            suoritus.Arkistointitunnus = "";
                            suoritus.Maksutapa_id = lasku.Maksutapa_id;
                            suoritusdao.tallenna(suoritus);
							// With the Kirjanpito license the payment is also booked. The
							// Maksusuoritus is saved first so its Id can go on the
							// KirjanpitoTapahtuma, and that event is saved before its rows so each
							// row can carry tapahtuma.Id.
							if (LicenseForm.Kirjanpito) {
                                IGeneerinenDAO<KirjanpitoTapahtuma> vdao = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
                                IGeneerinenDAO<KirjanpitoTapahtumaRivi> rdao = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();
                                IList<KirjanpitoTapahtumaRivi> rivit = InvoiceForm.luoMaksuKirjanpitoRivit((decimal)suoritus.Summa);
                                KirjanpitoTapahtuma tapahtuma = new KirjanpitoTapahtuma();
                                tapahtuma.Paivamaara = suoritus.Maksu_paiva.Date;
                                tapahtuma.Tapahtuma_id = suoritus.Id;
                                tapahtuma.Tapahtuma_tyyppi = KirjanpitoTapahtumaTyyppi.Maksusuoritus;
                                vdao.tallenna(tapahtuma);
                                foreach (KirjanpitoTapahtumaRivi rivi_ in rivit)
                                {
                                    rivi_.Kp_tapahtuma_id = tapahtuma.Id;
                                    rdao.tallenna(rivi_);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error here is reported and only this id is skipped; the outer
                            // loop goes on with the next one.
                            log.Error(ex.ToString());
                            ErrorDialog ti = new ErrorDialog(ex);
                            ti.ShowDialog();
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Collects the ticked Lasku objects in grid order into tulostettavat and prints them as one
    /// job, with tulostaLaskut handling each page.
    /// </summary>
    void Button_tulostaClick(object sender, EventArgs e)
    {
        tulostettavat.Clear();
        foreach(DataGridViewRow rivi in dataGridView1.Rows) 
        {
			
            if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value)) 
            {
                int id = Convert.ToInt32(rivi.Cells[Column_id.Name].Value);
                foreach (Lasku lasku in laskut)
                {
                    if (id == lasku.Lasku_id)
                    {
                        tulostettavat.Add(lasku);
                    }
                }
            }
        }

        // With nothing ticked no print dialog is shown.
        if (tulostettavat.Count == 0) return;
        // tulostettava is the index of the Lasku being printed; the page and row counters on the
        // first Lasku are reset so a Lasku printed before starts from its first page again.
        tulostettava = 0;
        tulostettavat[tulostettava].TulostusSivu = 0;
        tulostettavat[tulostettava].TapahtumiaTulostettu = 0;
        PrintDocument document = new PrintDocument();
        document.PrintPage += new PrintPageEventHandler(tulostaLaskut);
        PrintDialog dialog = new PrintDialog();
        dialog.Document = document;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            document.Print();
        }
    }

    /// <summary>
    /// Prints one page of the current Lasku. Its customer and payer are looked up, and its
    /// non-deleted Laskutapahtuma and Maksusuoritus rows are taken from the lists of the last load.
    /// </summary>
    void tulostaLaskut(object sender, PrintPageEventArgs e)
    {
        Lasku tulostettava1 = tulostettavat[tulostettava];

        IAsiakasDAO asiakasdao = SessionManager.GetCustomerDao();
        Asiakas maksaja = null;
        if (tulostettava1.Maksaja_id != 0 && tulostettava1.Maksaja_id != -1)
        {
            maksaja = asiakasdao.annaIdlla(tulostettava1.Maksaja_id);
        }
        Asiakas asiakas = asiakasdao.annaIdlla(tulostettava1.Asiakas_id);
        // A missing customer still prints, with placeholder names in place of the customer's.
        if (asiakas == null)
        {
            asiakas = new Asiakas();
            asiakas.Etunimi = "EI LÖYDY";
            asiakas.Sukunimi = "ASIAKASTA";
        }
        


        // The rows are filtered again on every page call rather than once per Lasku.
        List<Laskutapahtuma> tapahtumat = new List<Laskutapahtuma>();
        foreach (Laskutapahtuma tapahtuma in laskutapahtumat)
        {
            if (tapahtuma.Poistettu != 1 && tapahtuma.Lasku_id == tulostettava1.Lasku_id)
            {
                tapahtumat.Add(tapahtuma);
            }
        }

        List<Maksusuoritus> suorituks = new List<Maksusuoritus>();
        foreach (Maksusuoritus suoritus in suoritukset)
        {
            if (suoritus.Poistettu != 1 && suoritus.Lasku_id == tulostettava1.Lasku_id)
            {
                suorituks.Add(suoritus);
            }
        }

        // The Staattiset lists are filled from this Lasku's rows just for the tulostaLasku call
        // and cleared right after it; a failure while filling them is only logged and the page
        // still prints.
        try
        {
			IVarausDAO vdao = SessionManager.GetVarausDAO();
			IKayntiDAO kdao = SessionManager.annaKayntiDAO();
			IVarastotapahtumaDAO vrdao = SessionManager.annaVarastotapahtumaDAO();
			Staattiset.kayntiLista = kdao.annaIdListalla(AppHelpers.annaKayntiIdLista(tapahtumat));
			Staattiset.varausLista = vdao.annaIdListalla(AppHelpers.annaVarausIdLista(tapahtumat));
			Staattiset.varastotapahtumaLista = vrdao.annaIdListalla(AppHelpers.annaVarastotapahtumaIdLista(tapahtumat));
			if (LicenseForm.Industry == 7) {
				Staattiset.asiakasLista = asiakasdao.annaIdListalla(AppHelpers.annaAsiakasIdLista(tapahtumat));
			}
		}
        catch (Exception ex) 
        {
            log.Error(ex.ToString());
        }

        tulostettava1.tulostaLasku(e, asiakas, maksaja, tapahtumat, suorituks);
		Staattiset.nollaaKaikki();
        // When tulostaLasku leaves HasMorePages false the current Lasku is done; if another
        // follows, its counters are reset and HasMorePages is set so PrintDocument calls this
        // handler again. Example: three one-page Lasku objects give three calls with tulostettava
        // 0, 1 and 2.
        if (!e.HasMorePages)
        {
            if (tulostettava < tulostettavat.Count - 1)
            {
                tulostettava++;
                tulostettavat[tulostettava].TulostusSivu = 0;
                tulostettavat[tulostettava].TapahtumiaTulostettu = 0;
                e.HasMorePages = true;
            }
        }

    }

    /// <summary>
    /// Deletes the ticked Lasku objects after asking how to treat their Laskutapahtuma rows: poista
    /// marks them deleted too, vapauta detaches them from the Lasku, and peruuta cancels. Payments
    /// are marked deleted in both cases, and the search runs again afterwards.
    /// </summary>
    void Button_poistaClick(object sender, EventArgs e)
    {
        List<int> idt = new List<int>();
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value)) idt.Add(Convert.ToInt32(rivi.Cells[Column_id.Name].Value));
        }

        // With nothing ticked no question is asked.
        if (idt.Count == 0) return;

        MessageBoxEx messageBox = MessageBoxExManager.CreateMessageBox(null);
        messageBox.PlayAlsertSound = false;
        messageBox.Font = new Font("Tahoma", 9);
        messageBox.Caption = Language.Translate("Laskuhakulomake", "vapauta_laskutapahtumat_otsikko");
        messageBox.Text = Language.Translate("Laskuhakulomake", "vapauta_laskutapahtumat");
        MessageBoxExButton button_poista = new MessageBoxExButton();
        button_poista.Text = Language.Translate("Laskuhakulomake", "vapauta_laskutapahtumat_poista");
        button_poista.Value = "poista";
        MessageBoxExButton button_vapauta = new MessageBoxExButton();
        button_vapauta.Text = Language.Translate("Laskuhakulomake", "vapauta_laskutapahtumat_vapauta");
        button_vapauta.Value = "vapauta";
        MessageBoxExButton button_peruuta = new MessageBoxExButton();
        button_peruuta.Text = Language.Translate("Laskuhakulomake", "vapauta_laskutapahtumat_peruuta");
        button_peruuta.Value = "peruuta";
        messageBox.AddButton(button_vapauta);
        messageBox.AddButton(button_poista);
        messageBox.AddButton(button_peruuta);
        // Show returns the Value of the pressed button, which is compared with the Value strings
        // set above.
        string result = messageBox.Show();

        if (result == "peruuta") return;
		
        ILaskuDAO ldao = SessionManager.annaLaskuDAO();
        ILaskutapahtumaDAO ltdao = SessionManager.annaLaskutapahtumaDAO();
        IMaksusuoritusDAO dao = SessionManager.annaMaksusuoritusDAO();

        foreach (int id in idt)
        {
            foreach (Lasku lasku in laskut)
            {
                if (lasku.Lasku_id == id)
                {
                    try
                    {
                        // Deletion sets the Poistettu flag and saves; suoritaHaku then leaves the
                        // Lasku out of the grid.
                        lasku.Poistettu = 1;
                        ldao.paivita(lasku);
                        foreach (Laskutapahtuma lt in laskutapahtumat)
                        {
                            if (lasku.Lasku_id == lt.Lasku_id)
                            {
                                if (result == "poista")
                                    lt.Poistettu = 1;
                                else
                                {
                                    // A freed row loses its Lasku link; if it has no customer, 0
                                    // or -1, it takes the Lasku's customer so it still belongs to
                                    // one.
                                    lt.Lasku_id = 0;
                                    if (lt.Asiakas_id == 0 || lt.Asiakas_id == -1) lt.Asiakas_id = lasku.Asiakas_id;
                                }
                                ltdao.paivita(lt);
                            }
                        }
                        foreach (Maksusuoritus suor in suoritukset)
                        {
                            if (lasku.Lasku_id == suor.Lasku_id)
                            {
                                suor.Poistettu = 1;
                                dao.paivita(suor);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.ToString());
                        ErrorDialog ti = new ErrorDialog(ex);
                        ti.ShowDialog();
                        // An error ends the whole handler, so the remaining ids are not processed
                        // and no new search runs.
                        return;
                    }
                    break;
                }
            }
        }
        suoritaHaku();
    }

    /// <summary>
    /// Header cells give RowIndex -1 and are ignored; otherwise this opens the clicked row like the
    /// show button.
    /// </summary>
    void DataGridView1CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.RowIndex < dataGridView1.Rows.Count)
        {
            int id = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells[Column_id.Name].Value);
            Lasku valittu = null;
            foreach (Lasku lasku in laskut)
            {
                if (lasku.Lasku_id == id)
                {
                    valittu = lasku;
                    break;
                }
            }
            if (valittu != null)
            {
                InvoiceForm ll = new InvoiceForm(valittu);
                ll.MdiParent = (Form)SessionManager.GetMainForm();
                ll.ShowCascaded();
            }
        }
    }

    /// <summary>
    /// Runs once the form is visible. A list given to the constructor replaces laskut and is shown
    /// as is, without the search filters or the Poistettu check; with no list the default search
    /// runs.
    /// </summary>
    void LaskuhakulomakeShown(object sender, EventArgs e)
    {
        if (liitettavat != null)
        {
            laskut = liitettavat;
            try
            {
                // An empty list makes no queries and leaves the grid empty.
                if (liitettavat.Count > 0)
                {
                    ILaskutapahtumaDAO laskutapahtuma_dao = SessionManager.annaLaskutapahtumaDAO();
                    laskutapahtumat = laskutapahtuma_dao.haeLaskuilla(liitettavat);
                    IMaksusuoritusDAO suoritus_dao = SessionManager.annaMaksusuoritusDAO();
                    suoritukset = suoritus_dao.haeLaskuilla(liitettavat);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                ErrorDialog ti = new ErrorDialog(ex);
                ti.ShowDialog();
                // After an error nothing is added to the grid.
                return;
            }
			
            foreach (Lasku lasku in liitettavat)
            {
                lisaaGridiin(lasku);
            }
        }
        else
        {
            suoritaHaku();
        }
    }

    void Button_valitse_kaikkiClick(object sender, EventArgs e)
    {
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            rivi.Cells[Column_valinta.Name].Value = true;
        }
    }

   

    /// <summary>
    /// Opens the summary for every grid row, ticked or not, with the full laskutapahtumat and
    /// suoritukset lists. The date range of the last search is passed only when that search used a
    /// range; a form opened with a list never sets it.
    /// </summary>
    void Button_yhteenvetoClick(object sender, EventArgs e)
    {
        List<Lasku> idt = new List<Lasku>();
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            int id = Convert.ToInt32(rivi.Cells[Column_id.Name].Value);
            foreach (Lasku lasku in laskut)
            {
                if (id == lasku.Lasku_id)
                {
                    idt.Add(lasku);
                }
            }
        }

        InvoiceSummaryForm lomake;
        if (yhtveto_huomioi) {
            lomake = new InvoiceSummaryForm(idt, laskutapahtumat, suoritukset, yhtveto_alku, yhtveto_loppu);
        } else {
            lomake = new InvoiceSummaryForm(idt, laskutapahtumat, suoritukset);
        }
        lomake.MdiParent = (Form)SessionManager.GetMainForm();
        lomake.ShowCascaded();

    }

    void PictureBox1Click(object sender, EventArgs e)
    {
        Help.ShowHelp(this, "Asiakashallinta.chm", HelpNavigator.Topic, "Reskontra.htm");
    }

    /// <summary>
    /// Muodostaa valituista laskuista pdf tiedostot, joko laskuina
    /// tai maksuhuomautuksina, tarvittaessa sähköpostilla lähetettäviksi
    /// </summary>
    /// <returns>Muodostettujen tiedostojen tiedot tai null, 
    /// jos tiedostoja ei muodostettu</returns>
    private string[,] luoXpsPdf(bool postita, bool maksuhuom)
    {
        // Selected Lasku objects are gathered the same way as for printing; with none, null is
        // returned and nothing is saved.
        tulostettavat.Clear();
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value))
            {
                int id = Convert.ToInt32(rivi.Cells[Column_id.Name].Value);
                foreach (Lasku lasku in laskut)
                {
                    if (id == lasku.Lasku_id)
                    {
                        tulostettavat.Add(lasku);
                    }
                }
            }
        }
        if (tulostettavat.Count == 0) return null;

        // For e-mail every selected Lasku needs an address containing @; the first one without
        // aborts before anything is saved, with a message naming its reference number.
        if (postita)
        {
            foreach (Lasku lasku1 in tulostettavat)
            {
                if (lasku1.annaLaskunSahkoposti().IndexOf('@') < 0)
                {
					MessageBoxEx messageBox = SessionManager.CreateMessageBox();
                    messageBox.Caption = Language.Translate("Laskuhakulomake", "mail_ei_mailia_otsikko");
                    messageBox.Text = Language.Translate("Laskuhakulomake", "mail_ei_mailia_1") + lasku1.tulostaViitenumero() + Language.Translate("Laskuhakulomake", "mail_ei_mailia_2");
                    messageBox.Show();
                    return null;
                }
            }
        }


        try
        {
            // For reminders a new Maksuhuomautus is saved for each Lasku and attached to it;
            // otherwise each Lasku is marked sent, saved, and has its attached Maksuhuomautus
            // cleared.
            if (maksuhuom)
            {
                IMaksuhuomautusDAO maksuhuomautus_dao = SessionManager.annaMaksuhuomautusDAO();
                foreach (Lasku lasku in tulostettavat)
                {
                    Maksuhuomautus uusi_mh = new Maksuhuomautus();
                    uusi_mh.Lasku_id = lasku.Lasku_id;
                    maksuhuomautus_dao.tallenna(uusi_mh);
                    lasku.maksuhuomautus = uusi_mh;
                }
            }
            else
            {
                ILaskuDAO laskudao = SessionManager.annaLaskuDAO();
                foreach (Lasku lasku in tulostettavat)
                {
                    lasku.Lahetetty = 1;
                    laskudao.paivita(lasku);
                    lasku.maksuhuomautus = null;
                }

                // Grid rows show kylla only after every save in the loop above has succeeded.
                foreach (DataGridViewRow rivi in dataGridView1.Rows)
                {
                    if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value))
                    {
                        rivi.Cells[Column_lahetetty.Name].Value = Language.Translate("Yleiset", "kylla");
                    }
                }
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog ti = new ErrorDialog(ex);
            ti.ShowDialog();
            return null;
        }
        // The mail handlers pass this array on to EmailSendForm when it is not null.
        return Lasku.luoXpsPdf(tulostettavat, laskutapahtumat, suoritukset, postita);
    }

    /// <summary>
    /// Luo laskuista pdf tiedostot
    /// </summary>
    void ButtonPdfClick(object sender, EventArgs e)
    {
        // Without the AllowsLegacyPayment license a no-rights message is shown and nothing is
        // created or saved.
        if (!LicenseForm.AllowsLegacyPayment)
        {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        // The returned file data is not used here.
        luoXpsPdf(false, false);
    }

    /// <summary>
    /// Luo laskuista pdf tiedostot, jotka lähetetään sähköpostina
    /// </summary>
    void ButtonMailClick(object sender, EventArgs e)
    {
        if (!LicenseForm.AllowsLegacyPayment)
        {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        string[,] data = luoXpsPdf(true, false);
        if (data != null)
        {
            // The send form is opened under this form's own MDI parent.
            EmailSendForm ll = new EmailSendForm(data, EmailSendForm.Toiminnot.LaskujenLahetys);
            ll.MdiParent = this.MdiParent;
            ll.ShowCascaded();
        }
    }

    void ButtonPoistaValinnatClick(object sender, EventArgs e)
    {
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            rivi.Cells[Column_valinta.Name].Value = false;
        }
    }

    /// <summary>
    /// Each filter combo is editable only while its checkbox is ticked; suoritaHaku ignores the
    /// combo when the box is off.
    /// </summary>
    void Check_lahetetytCheckedChanged(object sender, EventArgs e)
    {
        comboLahetetyt.Enabled = check_lahetetyt.Checked;
    }

    void Check_maksetutCheckedChanged(object sender, EventArgs e)
    {
        comboMaksetut.Enabled = check_maksetut.Checked;
    }

    void CheckPerinnassaCheckedChanged(object sender, EventArgs e)
    {
        comboPerinnassa.Enabled = checkPerinnassa.Checked;
    }

    /// <summary>
    /// Shows or hides the six detail columns together.
    /// </summary>
    void Check_edistynytCheckedChanged(object sender, EventArgs e)
    {
        if (check_edistynyt.Checked)
        {
            dataGridView1.Columns[Column_tilinro.Name].Visible = true;
            dataGridView1.Columns[Column_veroton.Name].Visible = true;
            dataGridView1.Columns[Column_saaja.Name].Visible = true;
            dataGridView1.Columns[Column_maksaja.Name].Visible = true;
            dataGridView1.Columns[Column_huomautuksia.Name].Visible = true;
            dataGridView1.Columns[Column_perinnassa.Name].Visible = true;
        }
        else
        {
            dataGridView1.Columns[Column_tilinro.Name].Visible = false;
            dataGridView1.Columns[Column_veroton.Name].Visible = false;
            dataGridView1.Columns[Column_saaja.Name].Visible = false;
            dataGridView1.Columns[Column_maksaja.Name].Visible = false;
            dataGridView1.Columns[Column_huomautuksia.Name].Visible = false;
            dataGridView1.Columns[Column_perinnassa.Name].Visible = false;
        }

        // The constructor calls this with nulls only to apply the hidden state; real
        // CheckedChanged events also store the choice in AppSettings.
        if (sender != null || e != null)
        {
            AppSettings.Lomake_laskuhaku_kehittynyt = check_edistynyt.Checked;
            AppSettings.SaveSettings();
        }
    }

    /// <summary>
    /// Adds or updates two Laskutapahtuma rows per ticked Lasku, one for late interest and one for
    /// a reminder fee. An existing row of each kind is fetched and overwritten, so running it again
    /// updates the rows instead of adding new ones.
    /// </summary>
    void ButtonKorotClick(object sender, EventArgs e)
    {
        List<Int32> idt = new List<int>();
        foreach (DataGridViewRow rivi in dataGridView1.Rows)
        {
            if (Convert.ToBoolean(rivi.Cells[Column_valinta.Name].Value))
            {
                idt.Add(Convert.ToInt32(rivi.Cells[Column_id.Name].Value));
            }
        }

        if (idt.Count == 0) return;

        try
        {
            ILaskutapahtumaDAO dao = SessionManager.annaLaskutapahtumaDAO();
            
            for (int i = 0; i < idt.Count; i++)
            {
				foreach (Lasku lasku in laskut) {
					if (lasku.Lasku_id == idt[i]) 
					{
                        Laskutapahtuma viivastyskorko = dao.haeViivastyskorko(lasku.Lasku_id);
                        Laskutapahtuma maksuhuomautuslisa = dao.haeHuomautuslisa(lasku.Lasku_id);
                        if (viivastyskorko == null) viivastyskorko = new Laskutapahtuma();
                        if (maksuhuomautuslisa == null) maksuhuomautuslisa = new Laskutapahtuma();
                        // Holds the total minus the paid amount, e.g. 200.00 total with 80.00 paid
                        // gives 120.00; it is the base for the interest and is written into both
                        // descriptions.
                        double maksettu_summa = lasku.kokonaisSumma(laskutapahtumat) - lasku.maksettuYhteensa(laskutapahtumat, suoritukset);

                        viivastyskorko.Asiakas_id = lasku.Asiakas_id;
                        viivastyskorko.Maksaja_id = lasku.Maksaja_id;
                        // Both rows are tied to the Lasku through Tapahtuma_id.
                        viivastyskorko.Tapahtuma_id = lasku.Lasku_id;
                        viivastyskorko.Tyyppi = LaskutapahtumaTyyppi.Viivastyskorko;
                        viivastyskorko.Hinta = lasku.laskeViivastyskorko(maksettu_summa);
                        viivastyskorko.Alv = 0;
                        // Description arguments: the shown Lasku id, the day after the due date,
                        // today, and the open amount with two decimals.
                        viivastyskorko.Selite = String.Format(Language.Translate("Laskuhakulomake", "selite_viivastyskorko"), lasku.annaNaytettavaLaskuId(), lasku.Erapaiva.AddDays(1).ToShortDateString(), DateTime.Now.ToShortDateString(), maksettu_summa.ToString("f2"));
                        viivastyskorko.MaaraYht = 1;
                        viivastyskorko.Laskun_lahetys_tapa = lasku.Laskun_lahetys_tapa;

                        maksuhuomautuslisa.Asiakas_id = lasku.Asiakas_id;
                        maksuhuomautuslisa.Maksaja_id = lasku.Maksaja_id;
                        maksuhuomautuslisa.Tapahtuma_id = lasku.Lasku_id;
                        maksuhuomautuslisa.Tyyppi = LaskutapahtumaTyyppi.Maksuhuomautuslisa;
                        // The fee is the fixed AppSettings amount, not based on the open amount;
                        // both rows carry zero Alv and a quantity of 1.
                        maksuhuomautuslisa.Hinta = AppSettings.Maksuhuomautuslisa;
                        maksuhuomautuslisa.Alv = 0;
                        maksuhuomautuslisa.Selite = String.Format(Language.Translate("Laskuhakulomake", "selite_maksuhuomautuslisa"), lasku.annaNaytettavaLaskuId(), maksettu_summa.ToString("f2"));
                        maksuhuomautuslisa.MaaraYht = 1;
                        maksuhuomautuslisa.Laskun_lahetys_tapa = lasku.Laskun_lahetys_tapa;

                        // Laskutapahtuma_id 0 or -1 marks a row not yet stored, which is inserted;
                        // any other id is updated in place.
                        if (viivastyskorko.Laskutapahtuma_id == 0 || viivastyskorko.Laskutapahtuma_id == -1)
                            dao.tallenna(viivastyskorko);
                        else
                            dao.paivita(viivastyskorko);

                        if (maksuhuomautuslisa.Laskutapahtuma_id == 0 || maksuhuomautuslisa.Laskutapahtuma_id == -1)
                            dao.tallenna(maksuhuomautuslisa);
                        else
                            dao.paivita(maksuhuomautuslisa);

					}
				}
			}
            // One confirmation follows after all rows; an exception stops the remaining Lasku
            // objects and skips it.
            MessageBoxEx mb2 = SessionManager.CreateMessageBox();
            mb2.Caption = Language.Translate("Laskuhakulomake", "maksuhuomautus_otsikko");
            mb2.Text =  Language.Translate("Laskuhakulomake", "maksuhuomautus");
            mb2.Show();
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog ti = new ErrorDialog(ex);
            ti.ShowDialog();
            return;
        }

    }

    /// <summary>
    /// Writes the grid to a chosen file along with the indices of the ticked rows; a row whose tick
    /// cannot be converted is left out. Any other error shows a generic failure message.
    /// </summary>
    void ButtonCsvClick(object sender, EventArgs e)
    {
        try
        {
            List<int> rivit = new List<int>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                try {
                    if (Convert.ToBoolean(dataGridView1.Rows[i].Cells[Column_valinta.Name].Value)) {
                        rivit.Add(i);
                    }
                } catch (Exception) {;}
            }

            SaveFileDialog dialog1 = new SaveFileDialog();
            dialog1.RestoreDirectory = true;
            dialog1.Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                AppHelpers.DataGridViewCSVTiedostiin(dataGridView1, dialog1.FileName, rivit);
                MessageBoxEx messageBox = SessionManager.CreateMessageBox();
                messageBox.Text = String.Format(Language.Translate("Laskuhakulomake", "csv_onnistui"), dialog1.FileName);
                messageBox.Caption = Language.Translate("Laskuhakulomake", "csv_otsikko");
                messageBox.Show();
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            MessageBoxEx messageBox = SessionManager.CreateMessageBox();
            messageBox.Text = Language.Translate("Laskuhakulomake", "csv_virhe");
            messageBox.Caption = Language.Translate("Laskuhakulomake", "csv_otsikko");
            messageBox.Show();
        }
    }

    void ToolStripMenuItem1Click(object sender, EventArgs e)
    {
        // Flips and saves the setting at once, then renames the menu item the same way
        // paivitaTekstit does.
        AppSettings.Lomake_hae_myos_osoitteesta = !AppSettings.Lomake_hae_myos_osoitteesta;
        AppSettings.SaveSettings();
        if (AppSettings.Lomake_hae_myos_osoitteesta)
            toolStripMenuItem1.Text = Language.Translate("Laskuhakulomake", "ala_hae_osoitteesta");
        else
            toolStripMenuItem1.Text = Language.Translate("Laskuhakulomake", "hae_osoitteesta");
    }

    /// <summary>
    /// Commits a checkbox edit as soon as it is clicked, so the valinta values read by the action
    /// buttons are current; otherwise the last clicked box keeps its old value until the cell loses
    /// focus.
    /// </summary>
    void DataGridView1CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        if (dataGridView1.CurrentCell != null)
            if (dataGridView1.CurrentCell.GetType() == typeof(DataGridViewCheckBoxCell))
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
    }

    /// <summary>
    /// Same flow as the mail button, but a Maksuhuomautus is saved for each selected Lasku first
    /// and the send form opens in reminder mode.
    /// </summary>
    void PictureMailHuomautuksetClick(object sender, EventArgs e)
    {
        if (!LicenseForm.AllowsLegacyPayment)
        {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        string[,] data = luoXpsPdf(true, true);
        if (data != null)
        {
            EmailSendForm ll = new EmailSendForm(data, EmailSendForm.Toiminnot.MaksuhuomautustenLahetys);
            ll.MdiParent = this.MdiParent;
            ll.ShowCascaded();
        }
    }
}
