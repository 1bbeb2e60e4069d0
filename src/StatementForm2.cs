/*
 * Lets the user match the bank transactions passed to the constructor with invoices, then saves
 * each confirmed match as a payment record. The constructor loads every invoice, invoice event and
 * payment once into fields, and all later matching, sums and duplicate checks read those lists.
 * Each transaction becomes a row in the upper grid, pre-linked to the first invoice with the same
 * reference number and ticked only when the payment does not look recorded already. Selecting
 * transaction rows fills the lower grid with suggested invoices, which the user can link to the
 * selected rows or unlink with the row button. Saving writes a payment, plus bookkeeping entries
 * when LicenseForm.Kirjanpito is set, for each ticked row that has an invoice, then closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using log4net;
using asiakashallinta;

/// <summary>
/// Yhdistää pankkitapahtumia ja niitä vastaavia laskuja
/// </summary>
public class StatementForm2 : CascadingForm {

    /// <summary>
    /// Every invoice, loaded by haeTietokannasta and searched by both reference matching and
    /// suggestions.
    /// </summary>
    List<Lasku> laskut;
    /// <summary>
    /// Invoice events passed to kokonaisSumma and maksettuYhteensa; not the bank transactions,
    /// which share the name only as parameters and locals.
    /// </summary>
    List<Laskutapahtuma> tapahtumat;
    /// <summary>
    /// Existing payments, used for paid totals and by yhdistaAutomaattisestiLaskuun to spot a
    /// transaction that is already recorded.
    /// </summary>
    List<Maksusuoritus> suoritukset;
    /// <summary>
    /// Backing table for dataGridView2; its columns are added in paivitaTekstit and its rows are
    /// rebuilt by lisaaLaskutGridiin.
    /// </summary>
    DataTable laskutaulu = new DataTable();

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuLaskuMaksettu;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuLaskuSumma;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuMaksettu;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuLasku;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuErapaiva;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuSumma;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuViite;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuMaksaja;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLaskuNro;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuTapahtuma;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuLasku;
    private System.Windows.Forms.DataGridViewButtonColumn ColumnMaksuPoista;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuLaskuNro;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuPaiva;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuSumma;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuMaksajanTili;
    private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnMaksuYhdista;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuViite;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksuMaksaja;
    private System.Windows.Forms.Label labelOhje;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label labelBeta;
    private System.Windows.Forms.DataGridView dataGridView2;
    private System.Windows.Forms.Label label_lasku_asiakas;
    private System.Windows.Forms.Label label_lasku_asiakas_arvo;
    private System.Windows.Forms.Label label_lasku_numero_arvo;
    private System.Windows.Forms.Label label_lasku_viite_arvo;
    private System.Windows.Forms.Label label_lasku_summa_arvo;
    private System.Windows.Forms.Label label_lasku_paiva_arvo;
    private System.Windows.Forms.Label label_lasku_erapaiva_arvo;
    private System.Windows.Forms.Label label_lasku_numero;
    private System.Windows.Forms.Label label_lasku_viite;
    private System.Windows.Forms.Label label_lasku_summa;
    private System.Windows.Forms.Label label_lasku_paiva;
    private System.Windows.Forms.Label label_lasku_erapaiva;
    private System.Windows.Forms.Button button_yhdista;
    private System.Windows.Forms.Label label_ehdotukset;
    private System.Windows.Forms.GroupBox group_laskun_tiedot;
    private System.Windows.Forms.Button button_valitse_kaikki;
    private System.Windows.Forms.Button button_hylkaa;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Button button_poista_valinnat;
    private System.Windows.Forms.DataGridView dataGridView1;

    /// <summary>
    /// Luo uuden tapahtumaveto-ikkunan
    /// </summary>
    public StatementForm2(List<Pankkitapahtuma> tapahtumat) {
        // Order matters: paivitaTekstit reads the designer columns, and the data must be loaded
        // before lisaaTapahtumatGridiin looks for invoices in it.
        InitializeComponent();
        paivitaTekstit();
        labelBeta.Text = "Beta feature (feedback is welcome)";
        // The grid follows the table through binding, so lisaaLaskutGridiin only has to change
        // laskutaulu.
        this.dataGridView2.DataSource = laskutaulu;
        haeTietokannasta();
        lisaaTapahtumatGridiin(tapahtumat);
    }

    /// <summary>
    /// Besides translating texts, this defines the laskutaulu schema, so it must run exactly once;
    /// a second call would add columns with names the DataTable already holds.
    /// </summary>
    void paivitaTekstit() {
        Text                                   = Language.Translate("KonekTapahtumatlomake", "form_otsikko");
        this.button_hylkaa.Text                = Language.Translate("KonekTapahtumatlomake", "button_hylkaa");
        this.button_tallenna.Text              = Language.Translate("KonekTapahtumatlomake", "button_tallenna");
        this.button_valitse_kaikki.Text        = Language.Translate("KonekTapahtumatlomake", "button_valitse_kaikki");
        this.button_poista_valinnat.Text       = Language.Translate("KonekTapahtumatlomake", "button_poista_valinnat");
        this.button_yhdista.Text               = Language.Translate("KonekTapahtumatlomake", "button_yhdista");
        this.group_laskun_tiedot.Text          = Language.Translate("KonekTapahtumatlomake", "group_laskun_tiedot");
        this.label_ehdotukset.Text             = Language.Translate("KonekTapahtumatlomake", "label_ehdotukset");
        this.label_lasku_asiakas.Text          = Language.Translate("KonekTapahtumatlomake", "label_lasku_asiakas");
        this.label_lasku_numero.Text           = Language.Translate("KonekTapahtumatlomake", "label_lasku_numero");
        this.label_lasku_viite.Text            = Language.Translate("KonekTapahtumatlomake", "label_lasku_viite");
        this.label_lasku_summa.Text            = Language.Translate("KonekTapahtumatlomake", "label_lasku_summa");
        this.label_lasku_paiva.Text            = Language.Translate("KonekTapahtumatlomake", "label_lasku_paiva");
        this.label_lasku_erapaiva.Text         = Language.Translate("KonekTapahtumatlomake", "label_lasku_erapaiva");
        this.labelOhje.Text                    = Language.Translate("KonekTapahtumatlomake", "label_ohje");

        this.dataGridView1.Columns["ColumnMaksuPaiva"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_paiva");
        this.dataGridView1.Columns["ColumnMaksuSumma"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_summa");
        this.dataGridView1.Columns["ColumnMaksuViite"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_viite");
        this.dataGridView1.Columns["ColumnMaksuMaksaja"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_maksaja");
        this.dataGridView1.Columns["ColumnMaksuMaksajanTili"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_maksajan_tili");
        this.dataGridView1.Columns["ColumnMaksuYhdista"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_yhdista");
        this.dataGridView1.Columns["ColumnMaksuLaskuNro"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_yhdistetaan_laskuun");
        this.dataGridView1.Columns["ColumnMaksuLaskuSumma"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_summa");
        this.dataGridView1.Columns["ColumnMaksuLaskuMaksettu"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_maksettu");
        // The delete column gets no header; its cell text alone shows which rows can be unlinked.
        this.dataGridView1.Columns["ColumnMaksuPoista"].HeaderText = "";

        // These names must equal the DataPropertyName of the dataGridView2 columns, or the bound
        // values would not appear in those columns.
        DataColumn column;
        column = new DataColumn("ColumnLaskuNro");
        column.DataType = typeof(string);
        laskutaulu.Columns.Add(column);
        
        column = new DataColumn("ColumnLaskuMaksaja");
        column.DataType = typeof(string);
        laskutaulu.Columns.Add(column);

        column = new DataColumn("ColumnLaskuViite");
        column.DataType = typeof(string);
        laskutaulu.Columns.Add(column);

        column = new DataColumn("ColumnLaskuSumma");
        column.DataType = typeof(double);
        laskutaulu.Columns.Add(column);

        column = new DataColumn("ColumnLaskuMaksettu");
        column.DataType = typeof(double);
        laskutaulu.Columns.Add(column);

        column = new DataColumn("ColumnLaskuErapaiva");
        column.DataType = typeof(DateTime);
        laskutaulu.Columns.Add(column);

        // Holds the Lasku object itself so the selection handlers can get the invoice back from
        // the bound row.
        column = new DataColumn("ColumnLaskuLasku");
        column.DataType = typeof(Lasku);
        laskutaulu.Columns.Add(column);

        this.dataGridView2.Columns["ColumnLaskuNro"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_laskun_numero");
        this.dataGridView2.Columns["ColumnLaskuMaksaja"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_maksaja");
        this.dataGridView2.Columns["ColumnLaskuViite"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_viite");
        this.dataGridView2.Columns["ColumnLaskuSumma"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_summa");
        this.dataGridView2.Columns["ColumnLaskuMaksettu"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_maksettu");
        this.dataGridView2.Columns["ColumnLaskuErapaiva"].HeaderText = Language.Translate("KonekTapahtumatlomake", "sarake_erapaiva");
    }

    /// <summary>
    /// On any failure the error is logged and shown and all three lists are replaced with empty
    /// ones, so the rest of the form runs with no invoices to match rather than with null lists.
    /// </summary>
    void haeTietokannasta() {
        try {
            ILaskuDAO laskuDAO = SessionManager.annaLaskuDAO();
            ILaskutapahtumaDAO tapahtumaDAO = SessionManager.annaLaskutapahtumaDAO();
            IMaksusuoritusDAO suoritusDAO = SessionManager.annaMaksusuoritusDAO();
            this.laskut = laskuDAO.annaKaikki();
            this.tapahtumat = tapahtumaDAO.annaKaikki();
            this.suoritukset = suoritusDAO.annaKaikki();
        } catch (Exception poikkeus) {
            log.Error(poikkeus.ToString());
            new ErrorDialog(poikkeus).ShowDialog();
            this.laskut = new List<Lasku>();
            this.tapahtumat = new List<Laskutapahtuma>();
            this.suoritukset = new List<Maksusuoritus>();
        }
    }

    /// <summary>
    /// Builds one upper-grid row per bank transaction; the parameter hides the field of the same
    /// name, so the field is reached through this.tapahtumat.
    /// </summary>
    void lisaaTapahtumatGridiin(List<Pankkitapahtuma> tapahtumat) {
        foreach (Pankkitapahtuma tapa in tapahtumat) {
            Lasku yhdistettava = etsiYhdistettavaLasku(tapa);

            dataGridView1.Rows.Add();
            // The new row is the last one because AllowUserToAddRows is off, so there is no
            // placeholder row at the end.
            DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Count - 1];
            rivi.Cells["ColumnMaksuPaiva"].Value = tapa.Kirjauspaiva;
            rivi.Cells["ColumnMaksuSumma"].Value = tapa.Tapahtuman_rahamaara;
            rivi.Cells["ColumnMaksuViite"].Value = tapa.Viite;
            rivi.Cells["ColumnMaksuMaksaja"].Value = tapa.Saaja_maksaja_nimi;
            rivi.Cells["ColumnMaksuMaksajanTili"].Value = tapa.Saajan_tili_numero;

            // With no invoice the row stays unticked and blank, and the delete button has no text;
            // this is the same state DataGridView1CellContentClick restores.
            if (yhdistettava == null) {
                rivi.Cells["ColumnMaksuYhdista"].Value = false;
                rivi.Cells["ColumnMaksuLaskuNro"].Value = null;
                rivi.Cells["ColumnMaksuLaskuSumma"].Value = "";
                rivi.Cells["ColumnMaksuLaskuMaksettu"].Value = "";
                rivi.Cells["ColumnMaksuPoista"].Value = "";
            } else {
                // A found invoice is always shown, but the row is ticked only if the automatic
                // check allows it, so the user can still confirm it by hand.
                if (yhdistaAutomaattisestiLaskuun(tapa, yhdistettava)) {
                    rivi.Cells["ColumnMaksuYhdista"].Value = true;
                } else {
                    rivi.Cells["ColumnMaksuYhdista"].Value = false;
                }

                int laskun_numero = yhdistettava.annaNaytettavaLaskuId();
                rivi.Cells["ColumnMaksuLaskuNro"].Value = laskun_numero;
                rivi.Cells["ColumnMaksuLaskuSumma"].Value = yhdistettava.kokonaisSumma(this.tapahtumat);
                rivi.Cells["ColumnMaksuLaskuMaksettu"].Value = yhdistettava.maksettuYhteensa(this.tapahtumat,suoritukset);
                rivi.Cells["ColumnMaksuPoista"].Value = Language.Translate("KonekTapahtumatlomake", "sarake_poista");
            }

            // Hidden columns keep the objects; a null invoice here is what makes saving skip the
            // row and the delete button ignore it.
            rivi.Cells["ColumnMaksuLasku"].Value = yhdistettava;
            rivi.Cells["ColumnMaksuTapahtuma"].Value = tapa;
        }
    }

    /// <summary>
    /// Returns false when the invoice is already fully paid, or when a stored payment for the same
    /// invoice has the same non-empty archive id, or the same booking day and exactly the same
    /// amount. For example, a stored payment of 50.00 booked on the same day as a 50.00 transaction
    /// stops auto-ticking.
    /// </summary>
    bool yhdistaAutomaattisestiLaskuun(Pankkitapahtuma tapa, Lasku lasku) {
        if (lasku.maksettuKokonaan(this.suoritukset, this.tapahtumat)) return false;

        foreach (Maksusuoritus maksu in this.suoritukset) {
            if (lasku.Lasku_id == maksu.Lasku_id) {
                // The length check keeps transactions with no archive id from matching payments
                // that also have none.
                if (tapa.Arkistointitunnus.Length > 0 && tapa.Arkistointitunnus == maksu.Arkistointitunnus) return false;
                if (maksu.Kirjaus_paiva.Date == tapa.Kirjauspaiva.Date && maksu.Summa == tapa.Tapahtuman_rahamaara) return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the suggestion table from scratch. The payer name comes from Maksaja_id when it is
    /// non-zero and found, else from Asiakas_id, and it is left empty if neither lookup returns a
    /// customer.
    /// </summary>
    void lisaaLaskutGridiin(List<Lasku> ehdotus_laskut) {
        this.laskutaulu.Rows.Clear();

        foreach (Lasku lasku in ehdotus_laskut) {
            var rivi = laskutaulu.NewRow();
            CustomerDao2 asiakasDAO = new CustomerDao2();
            Asiakas maksaja = null;
            if (lasku.Maksaja_id != 0) {
                maksaja = asiakasDAO.annaIdlla(lasku.Maksaja_id);
            }
            if (maksaja == null) {
                maksaja = asiakasDAO.annaIdlla(lasku.Asiakas_id);
            }
            int laskun_numero = lasku.annaNaytettavaLaskuId();

            rivi["ColumnLaskuNro"] = laskun_numero;
            rivi["ColumnLaskuMaksaja"] = (maksaja == null) ? "" : maksaja.ToString();
            rivi["ColumnLaskuViite"] = lasku.tulostaViitenumero();
            rivi["ColumnLaskuSumma"] = lasku.kokonaisSumma(this.tapahtumat);
            rivi["ColumnLaskuMaksettu"] = lasku.maksettuYhteensa(this.tapahtumat, this.suoritukset);
            rivi["ColumnLaskuErapaiva"] = lasku.Erapaiva;
            rivi["ColumnLaskuLasku"] = lasku;
            laskutaulu.Rows.Add(rivi);
        }
    }

    /// <summary>
    /// Returns the first invoice in load order whose reference matches, so any later invoice with
    /// the same reference is never picked here; null when none matches.
    /// </summary>
    Lasku etsiYhdistettavaLasku(Pankkitapahtuma tapa) {
        foreach (var lasku in laskut) {
            if (vertaileViitenumeroja(tapa.Viite, lasku.Viitenumero)) {
                return lasku;
            }
        }

        return null;
    }

    /// <summary>
    /// Compares references after dropping leading zeros and then all spaces. For example "00 123"
    /// gives " 123" and then "123", equal to "0123"; zeros after a leading space are kept, so "
    /// 0123" gives "0123".
    /// </summary>
    bool vertaileViitenumeroja(string viite1, string viite2) {
        string nollaton1 = "";
        string nollaton2 = "";
        //poistetaan edestä nollat
        foreach (char c in viite1) {
            // A zero is dropped only while nothing has been kept yet.
            if (c != '0' || nollaton1.Length > 0) nollaton1 += c;
        }
        foreach (char c in viite2) {
            if (c != '0' || nollaton2.Length > 0) nollaton2 += c;
        }
        //poistetaan välilyönnit
        nollaton1 = nollaton1.Replace(" ", "");
        nollaton2 = nollaton2.Replace(" ", "");

        //nuo nollan poistamiset ym varmistaa, ettei tyhjä merkkijono ole käytössä (eikä muita ongelmia)
        if (nollaton1.Length == 0 || nollaton2.Length == 0) return false;

        //lopuksi verrataan "koodeja"
        return (nollaton1 == nollaton2);
    }


    /// <summary>
    /// For each selected transaction, an invoice is suggested when its open balance (total minus
    /// paid) equals the amount at two decimals, or when the payment date is within five days of the
    /// due date. For example, 120.5 matches an invoice of 200 with 79.50 paid, since both format as
    /// 120.50; with a due date on the 10th, payment dates from the 5th to the 15th inclusive
    /// qualify.
    /// </summary>
    List<Lasku> haeLaskuEhdotukset(List<Pankkitapahtuma> valitut_tapahtumat) {
        var ehdotus_laskut = new List<Lasku>();
        var lahimmat_laskut = new List<Lasku>();
        foreach (var tapahtuma in valitut_tapahtumat) {
            // One list is reused per transaction, so it must be cleared first.
            lahimmat_laskut.Clear();
            foreach (var lasku in laskut) {
                // Both sides are formatted with the same "f2" and culture, so amounts are compared
                // to the cent and not as raw floating values.
                if (tapahtuma.Tapahtuman_rahamaara.ToString("f2") == (lasku.kokonaisSumma(this.tapahtumat) - lasku.maksettuYhteensa(this.tapahtumat, this.suoritukset)).ToString("f2")) {
                    lahimmat_laskut.Add(lasku);
                } else if (tapahtuma.Maksupaiva.Date >= lasku.Erapaiva.AddDays(-5).Date && tapahtuma.Maksupaiva.Date <= lasku.Erapaiva.AddDays(5).Date) {
                    lahimmat_laskut.Add(lasku);
                }
            }
            foreach (var lahin in lahimmat_laskut) {
                // An invoice suggested for several selected transactions is listed once, in the
                // order it was first found.
                if (ehdotus_laskut.IndexOf(lahin) < 0) {
                    ehdotus_laskut.Add(lahin);
                }
            }
        }
        return ehdotus_laskut;
    }


    
    /// <summary>
    /// Unticks every row but keeps each row's invoice link, so a row can be ticked again without
    /// relinking.
    /// </summary>
    void Button_poista_valinnatClick(object sender, EventArgs e) {
        foreach(DataGridViewRow rivi in dataGridView1.Rows) {
            rivi.Cells["ColumnMaksuYhdista"].Value = false;
        }
    }
    
    /// <summary>
    /// Ticks every row, including rows with no invoice, which saving skips anyway.
    /// </summary>
    void Button_valitse_kaikkiClick(object sender, EventArgs e) {
        foreach(DataGridViewRow rivi in dataGridView1.Rows) {
            rivi.Cells["ColumnMaksuYhdista"].Value = true;
        }
    }
    
    /// <summary>
    /// Needs a selection in both grids; the single selected invoice (dataGridView2 has MultiSelect
    /// off) replaces any earlier link on every selected transaction row and ticks it.
    /// </summary>
    void Button_yhdistaClick(object sender, EventArgs e) {
        if (this.dataGridView1.SelectedRows.Count > 0 && this.dataGridView2.SelectedRows.Count > 0) {
            // The invoice is read from the table row bound to the selected grid row, so sorting
            // the grid does not change which invoice is used.
            Lasku lasku = (Lasku)((DataRowView)this.dataGridView2.SelectedRows[0].DataBoundItem)["ColumnLaskuLasku"];

            foreach(DataGridViewRow rivi in this.dataGridView1.SelectedRows) {
                rivi.Cells["ColumnMaksuYhdista"].Value = true;
                int laskun_numero = lasku.annaNaytettavaLaskuId();
                rivi.Cells["ColumnMaksuLaskuNro"].Value = laskun_numero;
                rivi.Cells["ColumnMaksuLaskuSumma"].Value = lasku.kokonaisSumma(this.tapahtumat);
                rivi.Cells["ColumnMaksuLaskuMaksettu"].Value = lasku.maksettuYhteensa(this.tapahtumat, this.suoritukset);
                rivi.Cells["ColumnMaksuPoista"].Value = Language.Translate("KonekTapahtumatlomake", "sarake_poista");
                rivi.Cells["ColumnMaksuLasku"].Value = lasku;
            }
        }
    }
    
    /// <summary>
    /// Only rows that are ticked and linked become payments. The payment copies the transaction's
    /// archive id, dates, text and amount; Maksaja_id and Maksutapa_id get the fixed values 0 and
    /// 1.
    /// </summary>
    void Button_tallennaClick(object sender, EventArgs e) {
        try {
            IMaksusuoritusDAO maksu_dao = SessionManager.annaMaksusuoritusDAO();
            foreach(DataGridViewRow rivi in this.dataGridView1.Rows) {
                // The cast assumes a bool, which every code path in this form stores in the tick
                // cell.
                if ((bool)rivi.Cells["ColumnMaksuYhdista"].Value) {
                    if (rivi.Cells["ColumnMaksuLasku"].Value != null) {
                        Lasku lasku = (Lasku)rivi.Cells["ColumnMaksuLasku"].Value;
                        Pankkitapahtuma tapa = (Pankkitapahtuma)rivi.Cells["ColumnMaksuTapahtuma"].Value;

                        Maksusuoritus maksu = new Maksusuoritus();
                        maksu.Arkistointitunnus = tapa.Arkistointitunnus;
                        maksu.Kirjaus_paiva = tapa.Kirjauspaiva;
                        maksu.Lasku_id = lasku.Lasku_id;
                        maksu.Maksaja_id = 0;
                        maksu.Maksu_paiva = tapa.Maksupaiva;
                        maksu.Maksutapa_id = 1;
                        maksu.Selite = tapa.Kirjausselite_teksti;
                        maksu.Summa = tapa.Tapahtuman_rahamaara;
                        maksu_dao.tallenna(maksu);

                        // Bookkeeping entries are written only when LicenseForm.Kirjanpito is set;
                        // the rows come from InvoiceForm.luoMaksuKirjanpitoRivit for the payment
                        // amount.
                        if (LicenseForm.Kirjanpito) {
                            IGeneerinenDAO<KirjanpitoTapahtuma> tapahtuma_dao = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
                            IGeneerinenDAO<KirjanpitoTapahtumaRivi> rivi_dao = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();

                            IList<KirjanpitoTapahtumaRivi> rivit = InvoiceForm.luoMaksuKirjanpitoRivit((decimal)maksu.Summa);

                            KirjanpitoTapahtuma kptapahtuma = new KirjanpitoTapahtuma();
                            kptapahtuma.Paivamaara = maksu.Maksu_paiva.Date;
                            // The entry is linked to the payment through maksu.Id, read after
                            // tallenna has run for that payment.
                            kptapahtuma.Tapahtuma_id = maksu.Id;
                            kptapahtuma.Tapahtuma_tyyppi = 4;
                            tapahtuma_dao.tallenna(kptapahtuma);
                            foreach (KirjanpitoTapahtumaRivi kptRivi in rivit) {
                                // The header entry is saved first so its Id can be set on each row
                                // before the row is saved.
                                kptRivi.Kp_tapahtuma_id = kptapahtuma.Id;
                                rivi_dao.tallenna(kptRivi);
                            }
                        }
                    }
                }
            }
            // Closing is reached only after every ticked row was written; an exception shows the
            // error and leaves the form open.
            this.Close();
        } catch (Exception poikkeus) {
            log.Error(poikkeus.ToString());
            new ErrorDialog(poikkeus).ShowDialog();
        }
    }
    
    /// <summary>
    /// Closes without saving anything.
    /// </summary>
    void Button_hylkaaClick(object sender, EventArgs e) {
        this.Close();
    }
    
    /// <summary>
    /// Recomputes suggestions for all selected transaction rows; with no selection it returns and
    /// the previous suggestions stay in the lower grid.
    /// </summary>
    void DataGridView1SelectionChanged(object sender, EventArgs e) {
        if (this.dataGridView1.SelectedRows.Count == 0) return;

        var tapahtumat = new List<Pankkitapahtuma>();
        //laske laskuehdotukset valituille tapahtumille
        foreach(DataGridViewRow rivi in this.dataGridView1.SelectedRows) {
            Pankkitapahtuma tapa = (Pankkitapahtuma)rivi.Cells["ColumnMaksuTapahtuma"].Value;
            tapahtumat.Add(tapa);
        }
        List<Lasku> ehdotus_laskut = haeLaskuEhdotukset(tapahtumat);

        //aseta "ehdotukset" lasku-gridiin
        lisaaLaskutGridiin(ehdotus_laskut);
        
    }
    
    /// <summary>
    /// With no invoice selected, for example after the suggestion table was cleared, all detail
    /// labels are emptied.
    /// </summary>
    void DataGridView2SelectionChanged(object sender, EventArgs e) {
        if (this.dataGridView2.SelectedRows.Count == 0) {
            label_lasku_asiakas_arvo.Text = "";
            label_lasku_numero_arvo.Text = "";
            label_lasku_viite_arvo.Text = "";
            label_lasku_summa_arvo.Text = "";
            label_lasku_paiva_arvo.Text = "";
            label_lasku_erapaiva_arvo.Text = "";
            return;
        }
        
        Lasku lasku = (Lasku)((DataRowView)this.dataGridView2.SelectedRows[0].DataBoundItem)["ColumnLaskuLasku"];
        CustomerDao2 asdao = new CustomerDao2();

        // The customer is always looked up, the payer only for a non-zero Maksaja_id; when both
        // exist they are shown as customer, then " / ", then payer.
        Asiakas asiakas = asdao.annaIdlla(lasku.Asiakas_id);
        Asiakas asiakasMaksaja = null;
        if (lasku.Maksaja_id != 0) {
            asiakasMaksaja = asdao.annaIdlla(lasku.Maksaja_id);
        }

        string naytaAsiakkaat = "";
        if (asiakas != null) {
            naytaAsiakkaat = asiakas.ToString();
        }
        if (asiakasMaksaja != null) {
            if (asiakas != null) {
                naytaAsiakkaat += " / ";
            }
            naytaAsiakkaat += asiakasMaksaja.ToString();
        }
            
        label_lasku_asiakas_arvo.Text = naytaAsiakkaat;

        int laskun_numero = lasku.annaNaytettavaLaskuId();
        
        label_lasku_numero_arvo.Text = laskun_numero.ToString();
        label_lasku_viite_arvo.Text = lasku.tulostaViitenumero();
        // Shows paid before total, for example 40 paid of 100 gives "40.00 / 100.00" with the
        // current culture's separators.
        label_lasku_summa_arvo.Text = lasku.maksettuYhteensa(this.tapahtumat, this.suoritukset).ToString("f2") + " / " + lasku.kokonaisSumma(this.tapahtumat).ToString("f2");
        label_lasku_paiva_arvo.Text = lasku.Paivamaara.ToString("d");
        label_lasku_erapaiva_arvo.Text = lasku.Erapaiva.ToString("d");
        
    }
    
    /// <summary>
    /// Index 9 is ColumnMaksuPoista in the order columns are added in InitializeComponent, so
    /// reordering those columns changes which click unlinks. Only linked rows react; they go back
    /// to the unticked, blank state of an unmatched row.
    /// </summary>
    void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e) {
        if (e.ColumnIndex == 9 && this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuLasku"].Value != null) {
            this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuYhdista"].Value = false;
            this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuLaskuNro"].Value = null;
            this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuLaskuSumma"].Value = "";
            this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuLaskuMaksettu"].Value = "";
            this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuPoista"].Value = "";
            this.dataGridView1.Rows[e.RowIndex].Cells["ColumnMaksuLasku"].Value = null;
        }
    }
    
    /// <summary>
    /// Opens the same help file that helpProvider1 uses as its namespace.
    /// </summary>
    void PictureBox1Click(object sender, EventArgs e) {
        Help.ShowHelp(this, "Asiakashallinta.chm");
    }

    /// <summary>
    /// Disposes the designer container when present, then the base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the upper grid allows multi-row selection and hides its two object columns,
    /// while the lower grid is read-only, single-select and bound by DataPropertyName to
    /// laskutaulu.
    /// </summary>
    private void InitializeComponent() {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatementForm2));
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.ColumnMaksuPaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuSumma = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuViite = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuMaksaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuMaksajanTili = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuYhdista = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.ColumnMaksuLaskuNro = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuLaskuSumma = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuLaskuMaksettu = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuPoista = new System.Windows.Forms.DataGridViewButtonColumn();
        this.ColumnMaksuLasku = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnMaksuTapahtuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.group_laskun_tiedot = new System.Windows.Forms.GroupBox();
        this.label_lasku_asiakas_arvo = new System.Windows.Forms.Label();
        this.label_lasku_asiakas = new System.Windows.Forms.Label();
        this.label_lasku_erapaiva_arvo = new System.Windows.Forms.Label();
        this.label_lasku_paiva_arvo = new System.Windows.Forms.Label();
        this.label_lasku_summa_arvo = new System.Windows.Forms.Label();
        this.label_lasku_viite_arvo = new System.Windows.Forms.Label();
        this.label_lasku_numero_arvo = new System.Windows.Forms.Label();
        this.label_lasku_erapaiva = new System.Windows.Forms.Label();
        this.label_lasku_paiva = new System.Windows.Forms.Label();
        this.label_lasku_summa = new System.Windows.Forms.Label();
        this.label_lasku_viite = new System.Windows.Forms.Label();
        this.label_lasku_numero = new System.Windows.Forms.Label();
        this.button_valitse_kaikki = new System.Windows.Forms.Button();
        this.button_hylkaa = new System.Windows.Forms.Button();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_poista_valinnat = new System.Windows.Forms.Button();
        this.label_ehdotukset = new System.Windows.Forms.Label();
        this.button_yhdista = new System.Windows.Forms.Button();
        this.dataGridView2 = new System.Windows.Forms.DataGridView();
        this.ColumnLaskuNro = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnLaskuMaksaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnLaskuViite = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnLaskuSumma = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnLaskuMaksettu = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnLaskuErapaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnLaskuLasku = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.labelBeta = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.helpProvider1 = new System.Windows.Forms.HelpProvider();
        this.labelOhje = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.group_laskun_tiedot.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
                    this.ColumnMaksuPaiva,
                    this.ColumnMaksuSumma,
                    this.ColumnMaksuViite,
                    this.ColumnMaksuMaksaja,
                    this.ColumnMaksuMaksajanTili,
                    this.ColumnMaksuYhdista,
                    this.ColumnMaksuLaskuNro,
                    this.ColumnMaksuLaskuSumma,
                    this.ColumnMaksuLaskuMaksettu,
                    this.ColumnMaksuPoista,
                    this.ColumnMaksuLasku,
                    this.ColumnMaksuTapahtuma});
        this.dataGridView1.Location = new System.Drawing.Point(12, 28);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView1.Size = new System.Drawing.Size(784, 212);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
        this.dataGridView1.SelectionChanged += new System.EventHandler(this.DataGridView1SelectionChanged);
        // 
        // ColumnMaksuPaiva
        // 
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle1.Format = "d";
        dataGridViewCellStyle1.NullValue = null;
        this.ColumnMaksuPaiva.DefaultCellStyle = dataGridViewCellStyle1;
        this.ColumnMaksuPaiva.FillWeight = 50F;
        this.ColumnMaksuPaiva.HeaderText = "paiva";
        this.ColumnMaksuPaiva.Name = "ColumnMaksuPaiva";
        this.ColumnMaksuPaiva.ReadOnly = true;
        // 
        // ColumnMaksuSumma
        // 
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle2.Format = "F2";
        this.ColumnMaksuSumma.DefaultCellStyle = dataGridViewCellStyle2;
        this.ColumnMaksuSumma.FillWeight = 50F;
        this.ColumnMaksuSumma.HeaderText = "summa";
        this.ColumnMaksuSumma.Name = "ColumnMaksuSumma";
        this.ColumnMaksuSumma.ReadOnly = true;
        // 
        // ColumnMaksuViite
        // 
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.ColumnMaksuViite.DefaultCellStyle = dataGridViewCellStyle3;
        this.ColumnMaksuViite.HeaderText = "viite";
        this.ColumnMaksuViite.Name = "ColumnMaksuViite";
        this.ColumnMaksuViite.ReadOnly = true;
        // 
        // ColumnMaksuMaksaja
        // 
        this.ColumnMaksuMaksaja.FillWeight = 150F;
        this.ColumnMaksuMaksaja.HeaderText = "maksaja";
        this.ColumnMaksuMaksaja.Name = "ColumnMaksuMaksaja";
        this.ColumnMaksuMaksaja.ReadOnly = true;
        // 
        // ColumnMaksuMaksajanTili
        // 
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.ColumnMaksuMaksajanTili.DefaultCellStyle = dataGridViewCellStyle4;
        this.ColumnMaksuMaksajanTili.HeaderText = "maksajan tili";
        this.ColumnMaksuMaksajanTili.Name = "ColumnMaksuMaksajanTili";
        this.ColumnMaksuMaksajanTili.ReadOnly = true;
        // 
        // ColumnMaksuYhdista
        // 
        this.ColumnMaksuYhdista.FillWeight = 50F;
        this.ColumnMaksuYhdista.HeaderText = "yhdista";
        this.ColumnMaksuYhdista.Name = "ColumnMaksuYhdista";
        // 
        // ColumnMaksuLaskuNro
        // 
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.ColumnMaksuLaskuNro.DefaultCellStyle = dataGridViewCellStyle5;
        this.ColumnMaksuLaskuNro.FillWeight = 60F;
        this.ColumnMaksuLaskuNro.HeaderText = "laskun numero";
        this.ColumnMaksuLaskuNro.Name = "ColumnMaksuLaskuNro";
        this.ColumnMaksuLaskuNro.ReadOnly = true;
        // 
        // ColumnMaksuLaskuSumma
        // 
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle6.Format = "F2";
        this.ColumnMaksuLaskuSumma.DefaultCellStyle = dataGridViewCellStyle6;
        this.ColumnMaksuLaskuSumma.FillWeight = 60F;
        this.ColumnMaksuLaskuSumma.HeaderText = "l summa";
        this.ColumnMaksuLaskuSumma.Name = "ColumnMaksuLaskuSumma";
        this.ColumnMaksuLaskuSumma.ReadOnly = true;
        // 
        // ColumnMaksuLaskuMaksettu
        // 
        dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle7.Format = "F2";
        this.ColumnMaksuLaskuMaksettu.DefaultCellStyle = dataGridViewCellStyle7;
        this.ColumnMaksuLaskuMaksettu.FillWeight = 60F;
        this.ColumnMaksuLaskuMaksettu.HeaderText = "l maksettu";
        this.ColumnMaksuLaskuMaksettu.Name = "ColumnMaksuLaskuMaksettu";
        this.ColumnMaksuLaskuMaksettu.ReadOnly = true;
        // 
        // ColumnMaksuPoista
        // 
        this.ColumnMaksuPoista.FillWeight = 50F;
        this.ColumnMaksuPoista.HeaderText = "poista";
        this.ColumnMaksuPoista.Name = "ColumnMaksuPoista";
        this.ColumnMaksuPoista.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.ColumnMaksuPoista.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        // 
        // ColumnMaksuLasku
        // 
        this.ColumnMaksuLasku.HeaderText = "lasku";
        this.ColumnMaksuLasku.Name = "ColumnMaksuLasku";
        this.ColumnMaksuLasku.Visible = false;
        // 
        // ColumnMaksuTapahtuma
        // 
        this.ColumnMaksuTapahtuma.HeaderText = "tapahtuma";
        this.ColumnMaksuTapahtuma.Name = "ColumnMaksuTapahtuma";
        this.ColumnMaksuTapahtuma.Visible = false;
        // 
        // group_laskun_tiedot
        // 
        this.group_laskun_tiedot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.group_laskun_tiedot.BackColor = System.Drawing.Color.Lavender;
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_asiakas_arvo);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_asiakas);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_erapaiva_arvo);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_paiva_arvo);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_summa_arvo);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_viite_arvo);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_numero_arvo);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_erapaiva);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_paiva);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_summa);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_viite);
        this.group_laskun_tiedot.Controls.Add(this.label_lasku_numero);
        this.group_laskun_tiedot.Location = new System.Drawing.Point(12, 277);
        this.group_laskun_tiedot.Name = "group_laskun_tiedot";
        this.group_laskun_tiedot.Size = new System.Drawing.Size(271, 163);
        this.group_laskun_tiedot.TabIndex = 3;
        this.group_laskun_tiedot.TabStop = false;
        this.group_laskun_tiedot.Text = "laskun tiedot";
        // 
        // label_lasku_asiakas_arvo
        // 
        this.label_lasku_asiakas_arvo.Location = new System.Drawing.Point(119, 16);
        this.label_lasku_asiakas_arvo.Name = "label_lasku_asiakas_arvo";
        this.label_lasku_asiakas_arvo.Size = new System.Drawing.Size(146, 23);
        this.label_lasku_asiakas_arvo.TabIndex = 14;
        this.label_lasku_asiakas_arvo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_lasku_asiakas
        // 
        this.label_lasku_asiakas.Location = new System.Drawing.Point(6, 16);
        this.label_lasku_asiakas.Name = "label_lasku_asiakas";
        this.label_lasku_asiakas.Size = new System.Drawing.Size(107, 23);
        this.label_lasku_asiakas.TabIndex = 13;
        this.label_lasku_asiakas.Text = "asiakas/maksaja";
        this.label_lasku_asiakas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_lasku_erapaiva_arvo
        // 
        this.label_lasku_erapaiva_arvo.Location = new System.Drawing.Point(119, 131);
        this.label_lasku_erapaiva_arvo.Name = "label_lasku_erapaiva_arvo";
        this.label_lasku_erapaiva_arvo.Size = new System.Drawing.Size(146, 23);
        this.label_lasku_erapaiva_arvo.TabIndex = 12;
        this.label_lasku_erapaiva_arvo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_lasku_paiva_arvo
        // 
        this.label_lasku_paiva_arvo.Location = new System.Drawing.Point(119, 108);
        this.label_lasku_paiva_arvo.Name = "label_lasku_paiva_arvo";
        this.label_lasku_paiva_arvo.Size = new System.Drawing.Size(146, 23);
        this.label_lasku_paiva_arvo.TabIndex = 11;
        this.label_lasku_paiva_arvo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_lasku_summa_arvo
        // 
        this.label_lasku_summa_arvo.Location = new System.Drawing.Point(155, 85);
        this.label_lasku_summa_arvo.Name = "label_lasku_summa_arvo";
        this.label_lasku_summa_arvo.Size = new System.Drawing.Size(110, 23);
        this.label_lasku_summa_arvo.TabIndex = 10;
        this.label_lasku_summa_arvo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_lasku_viite_arvo
        // 
        this.label_lasku_viite_arvo.Location = new System.Drawing.Point(119, 62);
        this.label_lasku_viite_arvo.Name = "label_lasku_viite_arvo";
        this.label_lasku_viite_arvo.Size = new System.Drawing.Size(146, 23);
        this.label_lasku_viite_arvo.TabIndex = 6;
        this.label_lasku_viite_arvo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_lasku_numero_arvo
        // 
        this.label_lasku_numero_arvo.Location = new System.Drawing.Point(119, 39);
        this.label_lasku_numero_arvo.Name = "label_lasku_numero_arvo";
        this.label_lasku_numero_arvo.Size = new System.Drawing.Size(146, 23);
        this.label_lasku_numero_arvo.TabIndex = 5;
        this.label_lasku_numero_arvo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // label_lasku_erapaiva
        // 
        this.label_lasku_erapaiva.Location = new System.Drawing.Point(6, 131);
        this.label_lasku_erapaiva.Name = "label_lasku_erapaiva";
        this.label_lasku_erapaiva.Size = new System.Drawing.Size(107, 23);
        this.label_lasku_erapaiva.TabIndex = 4;
        this.label_lasku_erapaiva.Text = "laskun erapaiva";
        this.label_lasku_erapaiva.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_lasku_paiva
        // 
        this.label_lasku_paiva.Location = new System.Drawing.Point(6, 108);
        this.label_lasku_paiva.Name = "label_lasku_paiva";
        this.label_lasku_paiva.Size = new System.Drawing.Size(107, 23);
        this.label_lasku_paiva.TabIndex = 3;
        this.label_lasku_paiva.Text = "laskun paiva";
        this.label_lasku_paiva.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_lasku_summa
        // 
        this.label_lasku_summa.Location = new System.Drawing.Point(6, 85);
        this.label_lasku_summa.Name = "label_lasku_summa";
        this.label_lasku_summa.Size = new System.Drawing.Size(143, 23);
        this.label_lasku_summa.TabIndex = 2;
        this.label_lasku_summa.Text = "laskun summa";
        this.label_lasku_summa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_lasku_viite
        // 
        this.label_lasku_viite.Location = new System.Drawing.Point(6, 62);
        this.label_lasku_viite.Name = "label_lasku_viite";
        this.label_lasku_viite.Size = new System.Drawing.Size(107, 23);
        this.label_lasku_viite.TabIndex = 1;
        this.label_lasku_viite.Text = "laskun viite";
        this.label_lasku_viite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label_lasku_numero
        // 
        this.label_lasku_numero.Location = new System.Drawing.Point(6, 39);
        this.label_lasku_numero.Name = "label_lasku_numero";
        this.label_lasku_numero.Size = new System.Drawing.Size(107, 23);
        this.label_lasku_numero.TabIndex = 0;
        this.label_lasku_numero.Text = "laskun numero";
        this.label_lasku_numero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // button_valitse_kaikki
        // 
        this.button_valitse_kaikki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_valitse_kaikki.Location = new System.Drawing.Point(671, 246);
        this.button_valitse_kaikki.Name = "button_valitse_kaikki";
        this.button_valitse_kaikki.Size = new System.Drawing.Size(125, 23);
        this.button_valitse_kaikki.TabIndex = 4;
        this.button_valitse_kaikki.Text = "valitse kaikki";
        this.button_valitse_kaikki.UseVisualStyleBackColor = true;
        this.button_valitse_kaikki.Click += new System.EventHandler(this.Button_valitse_kaikkiClick);
        // 
        // button_hylkaa
        // 
        this.button_hylkaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_hylkaa.BackColor = System.Drawing.Color.Red;
        this.button_hylkaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_hylkaa.Location = new System.Drawing.Point(696, 456);
        this.button_hylkaa.Name = "button_hylkaa";
        this.button_hylkaa.Size = new System.Drawing.Size(100, 30);
        this.button_hylkaa.TabIndex = 5;
        this.button_hylkaa.Text = "hylkaa";
        this.button_hylkaa.UseVisualStyleBackColor = false;
        this.button_hylkaa.Click += new System.EventHandler(this.Button_hylkaaClick);
        // 
        // button_tallenna
        // 
        this.button_tallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(590, 454);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(100, 30);
        this.button_tallenna.TabIndex = 6;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);
        // 
        // button_poista_valinnat
        // 
        this.button_poista_valinnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_poista_valinnat.Location = new System.Drawing.Point(540, 246);
        this.button_poista_valinnat.Name = "button_poista_valinnat";
        this.button_poista_valinnat.Size = new System.Drawing.Size(125, 23);
        this.button_poista_valinnat.TabIndex = 7;
        this.button_poista_valinnat.Text = "poista valinnat";
        this.button_poista_valinnat.UseVisualStyleBackColor = true;
        this.button_poista_valinnat.Click += new System.EventHandler(this.Button_poista_valinnatClick);
        // 
        // label_ehdotukset
        // 
        this.label_ehdotukset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.label_ehdotukset.Location = new System.Drawing.Point(370, 256);
        this.label_ehdotukset.Name = "label_ehdotukset";
        this.label_ehdotukset.Size = new System.Drawing.Size(115, 18);
        this.label_ehdotukset.TabIndex = 8;
        this.label_ehdotukset.Text = "ehdotukset";
        this.label_ehdotukset.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // button_yhdista
        // 
        this.button_yhdista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.button_yhdista.BackColor = System.Drawing.Color.Yellow;
        this.button_yhdista.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_yhdista.Location = new System.Drawing.Point(289, 277);
        this.button_yhdista.Name = "button_yhdista";
        this.button_yhdista.Size = new System.Drawing.Size(75, 60);
        this.button_yhdista.TabIndex = 9;
        this.button_yhdista.Text = "yhdista laskulle";
        this.button_yhdista.UseVisualStyleBackColor = false;
        this.button_yhdista.Click += new System.EventHandler(this.Button_yhdistaClick);
        // 
        // dataGridView2
        // 
        this.dataGridView2.AllowUserToAddRows = false;
        this.dataGridView2.AllowUserToDeleteRows = false;
        this.dataGridView2.AllowUserToResizeRows = false;
        this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                    this.ColumnLaskuNro,
                    this.ColumnLaskuMaksaja,
                    this.ColumnLaskuViite,
                    this.ColumnLaskuSumma,
                    this.ColumnLaskuMaksettu,
                    this.ColumnLaskuErapaiva,
                    this.ColumnLaskuLasku});
        this.dataGridView2.Location = new System.Drawing.Point(370, 277);
        this.dataGridView2.MultiSelect = false;
        this.dataGridView2.Name = "dataGridView2";
        this.dataGridView2.ReadOnly = true;
        this.dataGridView2.RowHeadersVisible = false;
        this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView2.Size = new System.Drawing.Size(426, 163);
        this.dataGridView2.TabIndex = 10;
        this.dataGridView2.SelectionChanged += new System.EventHandler(this.DataGridView2SelectionChanged);
        // 
        // ColumnLaskuNro
        // 
        this.ColumnLaskuNro.DataPropertyName = "ColumnLaskuNro";
        this.ColumnLaskuNro.HeaderText = "ColumnLaskuNro";
        this.ColumnLaskuNro.Name = "ColumnLaskuNro";
        this.ColumnLaskuNro.ReadOnly = true;
        // 
        // ColumnLaskuMaksaja
        // 
        this.ColumnLaskuMaksaja.DataPropertyName = "ColumnLaskuMaksaja";
        this.ColumnLaskuMaksaja.HeaderText = "ColumnLaskuMaksaja";
        this.ColumnLaskuMaksaja.Name = "ColumnLaskuMaksaja";
        this.ColumnLaskuMaksaja.ReadOnly = true;
        // 
        // ColumnLaskuViite
        // 
        this.ColumnLaskuViite.DataPropertyName = "ColumnLaskuViite";
        dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        this.ColumnLaskuViite.DefaultCellStyle = dataGridViewCellStyle8;
        this.ColumnLaskuViite.HeaderText = "ColumnLaskuViite";
        this.ColumnLaskuViite.Name = "ColumnLaskuViite";
        this.ColumnLaskuViite.ReadOnly = true;
        // 
        // ColumnLaskuSumma
        // 
        this.ColumnLaskuSumma.DataPropertyName = "ColumnLaskuSumma";
        dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle9.Format = "N2";
        dataGridViewCellStyle9.NullValue = null;
        this.ColumnLaskuSumma.DefaultCellStyle = dataGridViewCellStyle9;
        this.ColumnLaskuSumma.HeaderText = "ColumnLaskuSumma";
        this.ColumnLaskuSumma.Name = "ColumnLaskuSumma";
        this.ColumnLaskuSumma.ReadOnly = true;
        // 
        // ColumnLaskuMaksettu
        // 
        this.ColumnLaskuMaksettu.DataPropertyName = "ColumnLaskuMaksettu";
        dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle10.Format = "N2";
        dataGridViewCellStyle10.NullValue = null;
        this.ColumnLaskuMaksettu.DefaultCellStyle = dataGridViewCellStyle10;
        this.ColumnLaskuMaksettu.HeaderText = "ColumnLaskuMaksettu";
        this.ColumnLaskuMaksettu.Name = "ColumnLaskuMaksettu";
        this.ColumnLaskuMaksettu.ReadOnly = true;
        // 
        // ColumnLaskuErapaiva
        // 
        this.ColumnLaskuErapaiva.DataPropertyName = "ColumnLaskuErapaiva";
        dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
        dataGridViewCellStyle11.Format = "d";
        dataGridViewCellStyle11.NullValue = null;
        this.ColumnLaskuErapaiva.DefaultCellStyle = dataGridViewCellStyle11;
        this.ColumnLaskuErapaiva.HeaderText = "ColumnLaskuErapaiva";
        this.ColumnLaskuErapaiva.Name = "ColumnLaskuErapaiva";
        this.ColumnLaskuErapaiva.ReadOnly = true;
        // 
        // ColumnLaskuLasku
        // 
        this.ColumnLaskuLasku.DataPropertyName = "ColumnLaskuLasku";
        this.ColumnLaskuLasku.HeaderText = "ColumnLaskuLasku";
        this.ColumnLaskuLasku.Name = "ColumnLaskuLasku";
        this.ColumnLaskuLasku.ReadOnly = true;
        this.ColumnLaskuLasku.Visible = false;
        // 
        // labelBeta
        // 
        this.labelBeta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.labelBeta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelBeta.Location = new System.Drawing.Point(12, 461);
        this.labelBeta.Name = "labelBeta";
        this.labelBeta.Size = new System.Drawing.Size(352, 23);
        this.labelBeta.TabIndex = 11;
        this.labelBeta.Text = "Beta";
        this.labelBeta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // pictureBox1
        // 
        this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        this.pictureBox1.Location = new System.Drawing.Point(776, 2);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(20, 20);
        this.pictureBox1.TabIndex = 12;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);
        // 
        // helpProvider1
        // 
        this.helpProvider1.HelpNamespace = "Asiakashallinta.chm";
        // 
        // labelOhje
        // 
        this.labelOhje.Location = new System.Drawing.Point(12, 2);
        this.labelOhje.Name = "labelOhje";
        this.labelOhje.Size = new System.Drawing.Size(492, 23);
        this.labelOhje.TabIndex = 13;
        this.labelOhje.Text = "ohje";
        this.labelOhje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // StatementForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(808, 496);
        this.Controls.Add(this.labelOhje);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.labelBeta);
        this.Controls.Add(this.dataGridView2);
        this.Controls.Add(this.button_yhdista);
        this.Controls.Add(this.label_ehdotukset);
        this.Controls.Add(this.button_poista_valinnat);
        this.Controls.Add(this.button_tallenna);
        this.Controls.Add(this.button_hylkaa);
        this.Controls.Add(this.button_valitse_kaikki);
        this.Controls.Add(this.group_laskun_tiedot);
        this.Controls.Add(this.dataGridView1);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(824, 534);
        this.Name = "KonekTapahtumatlomake";
        this.Text = "KonekTapahtumatlomake";
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.group_laskun_tiedot.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Shared logger for the load and save error handlers.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger(typeof(StatementForm2));
}
