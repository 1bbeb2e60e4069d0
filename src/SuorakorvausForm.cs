/*
 * Builds, edits, saves and prints a direct-compensation claim made of a header (giver, address,
 * IBAN/BIC, identifier, creator, reference, date) and a grid of claim rows. An existing claim
 * fills the form from its object; a new claim is pre-filled from company settings. Rows enter the
 * grid only through lisaaRivit, which tags each grid row with its source SuorakorvausRivi and
 * keeps hidden columns for ids and the customer. Saving copies the form and grid back into the
 * claim object and stores header then rows. Printing draws that stored object, not the grid, onto
 * one or two pre-printed page images.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using asiakashallinta;
using log4net;

public class SuorakorvausForm : CascadingForm
{
    /// <summary>
    /// Claim being edited; null until a new claim is first saved, which is why printing refuses to
    /// run before that.
    /// </summary>
    private Suorakorvaus suorakorvaus;
    /// <summary>
    /// Page currently being printed (1 or 2); reset to 1 before each print job and advanced by
    /// tulostaSivu.
    /// </summary>
    private int sivu;
    private IContainer components;
    private Label label_vaaka;
    private DataGridViewTextBoxColumn Column12;
    private DataGridViewButtonColumn Column11;
    private DataGridViewTextBoxColumn Column10;
    private DataGridViewTextBoxColumn Column9;
    private Button button_sulje;
    private Button button_tallenna;
    private Button button_tulosta;
    private Button button_lisaa_odottavat;
    private DateTimePicker date_paivamaara;
    private Label label_paivamaara;
    private Label label_viitenro;
    private TextBox text_viitenro;
    private TextBox text_bic_pankkitunniste;
    private Label label_bic_pankkitunniste;
    private Label label_laatija_nimi_puh;
    private TextBox text_laatija_nimi_puh;
    private Label label_tunniste;
    private TextBox text_tunniste;
    private Label label_antaja_nimi_puh;
    private Label label_osoite;
    private Label label_iban_tilinro;
    private TextBox text_iban_tilinro;
    private TextBox text_osoite;
    private TextBox text_antaja_nimi_puh;
    private DataGridViewTextBoxColumn Column8;
    private DataGridViewTextBoxColumn Column7;
    private DataGridViewTextBoxColumn Column6;
    private DataGridViewTextBoxColumn Column5;
    private DataGridViewTextBoxColumn Column4;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column1;
    private DataGridView dataGridView1;
    /// <summary>
    /// Key passed to EncryptedFileStore when reading the page background images.
    /// </summary>
    private string salasana = "YOUR_FILE_KEY";
    private static ILog log = LogManager.GetLogger(typeof(SuorakorvausForm));
    /// <summary>
    /// Rows that fit on the first printed page (19); more than this makes the printout two pages.
    /// </summary>
    private int rivejaEnsimmaisellaSivulla = 0x13;
    /// <summary>
    /// Most rows a claim may be saved with (34), so the second printed page carries at most 34 − 19
    /// = 15 rows.
    /// </summary>
    private int rivejaEnintaan = 0x22;
    /// <summary>
    /// Row comparison by Numero, created once on first use and shared by all instances.
    /// </summary>
    private static Comparison<SuorakorvausRivi> vertailija;

    /// <summary>
    /// A null claim means a new one: only company details are shown and the grid starts empty.
    /// </summary>
    public SuorakorvausForm(Suorakorvaus sk)
    {
        this.suorakorvaus = sk;
        this.InitializeComponent();
        this.kaannaTekstit();
        if (sk != null)
        {
            this.naytaSuorakorvaus();
            this.lisaaRivit(sk.Rivit);
            // A locked claim has been sent: it can be viewed and printed, not changed.
            if (sk.Lukittu == 1)
            {
                this.button_tallenna.Enabled = false;
                this.button_lisaa_odottavat.Enabled = false;
            }
        }
        else
        {
            this.naytaYrityksenTiedot();
        }
    }

    private void kaannaTekstit()
    {
        this.Text = Language.Translate("Suorakorvauslomake", "form_otsikko");
        this.label_antaja_nimi_puh.Text = Language.Translate("Suorakorvauslomake", "label_antaja_nimi_puh");
        this.label_osoite.Text = Language.Translate("Suorakorvauslomake", "label_osoite");
        this.label_iban_tilinro.Text = Language.Translate("Suorakorvauslomake", "label_iban_tilinumero");
        this.label_tunniste.Text = Language.Translate("Suorakorvauslomake", "label_tunniste");
        this.label_laatija_nimi_puh.Text = Language.Translate("Suorakorvauslomake", "label_laatija_nimi_puh");
        this.label_bic_pankkitunniste.Text = Language.Translate("Suorakorvauslomake", "label_bic_pankkitunniste");
        this.label_viitenro.Text = Language.Translate("Suorakorvauslomake", "label_viitenro");
        this.label_paivamaara.Text = Language.Translate("Suorakorvauslomake", "label_paiva");
        this.label_vaaka.Text = Language.Translate("Suorakorvauslomake", "label_vaaka");
        this.button_tallenna.Text = Language.Translate("Suorakorvauslomake", "button_tallenna");
        this.button_sulje.Text = Language.Translate("Suorakorvauslomake", "button_sulje");
        this.button_tulosta.Text = Language.Translate("Suorakorvauslomake", "button_tulosta");
        this.button_lisaa_odottavat.Text = Language.Translate("Suorakorvauslomake", "button_lisaa_odottavat");
        // Column 0 holds the delete button, so it gets no header text; indexes 1 to 8 match the
        // column order set in InitializeComponent.
        this.dataGridView1.Columns[0].HeaderText = "";
        this.dataGridView1.Columns[1].HeaderText = Language.Translate("Suorakorvauslomake", "column_nro");
        this.dataGridView1.Columns[2].HeaderText = Language.Translate("Suorakorvauslomake", "column_asiakas_nimi");
        this.dataGridView1.Columns[3].HeaderText = Language.Translate("Suorakorvauslomake", "column_htunnus");
        this.dataGridView1.Columns[4].HeaderText = Language.Translate("Suorakorvauslomake", "column_paiva");
        this.dataGridView1.Columns[5].HeaderText = Language.Translate("Suorakorvauslomake", "column_erapaiva");
        this.dataGridView1.Columns[6].HeaderText = Language.Translate("Suorakorvauslomake", "column_kustannukset");
        this.dataGridView1.Columns[7].HeaderText = Language.Translate("Suorakorvauslomake", "column_korvaus");
        this.dataGridView1.Columns[8].HeaderText = Language.Translate("Suorakorvauslomake", "column_omavastuu");
    }

    private void naytaSuorakorvaus()
    {
        this.text_antaja_nimi_puh.Text = this.suorakorvaus.Antaja_nimi_puh;
        this.text_osoite.Text = this.suorakorvaus.Osoite;
        this.text_iban_tilinro.Text = this.suorakorvaus.Iban_tilinro;
        this.text_tunniste.Text = this.suorakorvaus.Tunniste;
        this.text_laatija_nimi_puh.Text = this.suorakorvaus.Laatija_nimi_puh;
        this.text_bic_pankkitunniste.Text = this.suorakorvaus.Bic_pankkitunniste;
        this.text_viitenro.Text = this.suorakorvaus.Viitenro;
        this.date_paivamaara.Value = this.suorakorvaus.Paivamaara;
    }

    /// <summary>
    /// Identifier, creator and reference stay blank for the user to fill; only giver, address, IBAN
    /// and BIC come from the settings.
    /// </summary>
    private void naytaYrityksenTiedot()
    {
        this.text_antaja_nimi_puh.Text = (AppSettings.CompanyName + " ") + AppSettings.CompanyPhone;
        this.text_osoite.Text = AppSettings.CompanyAddress + " " + AppSettings.CompanyPostalCode + " " + AppSettings.CompanyCity;
        this.text_iban_tilinro.Text = AppSettings.Account1Number;
        this.text_bic_pankkitunniste.Text = AppSettings.Account1Bic;
    }

    /// <summary>
    /// Copies header fields only; rows are read separately by lueRivit.
    /// </summary>
    private void lueLomake()
    {
        this.suorakorvaus.Antaja_nimi_puh = this.text_antaja_nimi_puh.Text;
        this.suorakorvaus.Osoite = this.text_osoite.Text;
        this.suorakorvaus.Iban_tilinro = this.text_iban_tilinro.Text;
        this.suorakorvaus.Tunniste = this.text_tunniste.Text;
        this.suorakorvaus.Laatija_nimi_puh = this.text_laatija_nimi_puh.Text;
        this.suorakorvaus.Bic_pankkitunniste = this.text_bic_pankkitunniste.Text;
        this.suorakorvaus.Viitenro = this.text_viitenro.Text;
        this.suorakorvaus.Paivamaara = this.date_paivamaara.Value;
    }

    /// <summary>
    /// Rebuilds the claim's row list from the grid in display order and returns false as soon as a
    /// row's cells fail to convert, leaving Rivit holding only the rows read before it. Numero
    /// comes from column 1, so saved numbers follow grid position. Empty cells convert to 0 or
    /// DateTime.MinValue rather than failing.
    /// </summary>
    private bool lueRivit()
    {
        if (this.suorakorvaus.Rivit != null)
        {
            this.suorakorvaus.Rivit.Clear();
        }
        else
        {
            this.suorakorvaus.Rivit = new List<SuorakorvausRivi>();
        }
        IEnumerator enumerator = ((IEnumerable)this.dataGridView1.Rows).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                DataGridViewRow currentRow = (DataGridViewRow) enumerator.Current;
                SuorakorvausRivi item = new SuorakorvausRivi();
                try
                {
                    // Cells are read by index: 1 number, 4 and 5 dates, 6 to 8 amounts, 9 row id,
                    // 10 customer id, 11 customer object.
                    item.Numero = Convert.ToInt32(currentRow.Cells[1].Value);
                    item.Kateismaksu_paiva = Convert.ToDateTime(currentRow.Cells[4].Value);
                    item.Tilisiirron_erapaiva = Convert.ToDateTime(currentRow.Cells[5].Value);
                    item.Kustannukset = Convert.ToDouble(currentRow.Cells[6].Value);
                    item.Korvaus = Convert.ToDouble(currentRow.Cells[7].Value);
                    item.Omavastuu = Convert.ToDouble(currentRow.Cells[8].Value);
                    item.Suorakorvausrivi_id = Convert.ToInt32(currentRow.Cells[9].Value);
                    item.Asiakas_id = Convert.ToInt32(currentRow.Cells[10].Value);
                    item.Asiakas = (Asiakas) currentRow.Cells[11].Value;
                    // The grid row keeps the row it was added from, so the link to the invoice
                    // survives the save.
                    item.Tapahtuma_id = ((SuorakorvausRivi) currentRow.Tag).Tapahtuma_id;
                    // Tag is always set for rows added by lisaaRivit, the only place rows are
                    // created.
                    item.Tyyppi = ((SuorakorvausRivi) currentRow.Tag).Tyyppi;
                    this.suorakorvaus.Rivit.Add(item);
                    continue;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        finally
        {
            if (enumerator is IDisposable)
            {
                (enumerator as IDisposable).Dispose();
            }
        }
        return true;
    }

    /// <summary>
    /// Ascending order by Numero, used to sort incoming rows before they are appended.
    /// </summary>
    private static int vertaaNumeroita(SuorakorvausRivi r1, SuorakorvausRivi r2)
    {
        int numero = r1.Numero;
        return numero.CompareTo(r2.Numero);
    }

    /// <summary>
    /// Sorts the given list in place, loads every row's customer first, then appends each row whose
    /// Suorakorvausrivi_id is not yet in hidden column 9. If any customer lookup throws, an error
    /// dialog is shown and no rows are added.
    /// </summary>
    private void lisaaRivit(List<SuorakorvausRivi> rivit)
    {
        List<SuorakorvausRivi> list = rivit;
        if (vertailija == null)
        {
            vertailija = new Comparison<SuorakorvausRivi>(vertaaNumeroita);
        }
        list.Sort(vertailija);
        // One slot per row so asiakasArray[i] lines up with rivit[i] in the second loop.
        Asiakas[] asiakasArray = new Asiakas[(rivit.Count - 1) + 1];
        try
        {
            IAsiakasDAO asiakasDao = SessionManager.GetCustomerDao();
            int viimeinen = rivit.Count - 1;
            for (int i = 0; i <= viimeinen; i++)
            {
                asiakasArray[i] = asiakasDao.annaIdlla(rivit[i].Asiakas_id);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            new ErrorDialog(ex).ShowDialog();
            return;
        }
        int viimeinenRivi = rivit.Count - 1;
        for (int j = 0; j <= viimeinenRivi; j++)
        {
            SuorakorvausRivi item = rivit[j];
            Asiakas asiakas = asiakasArray[j];
            bool flag = false;
            IEnumerator enumerator = ((IEnumerable)this.dataGridView1.Rows).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewRow currentRow = (DataGridViewRow) enumerator.Current;
                    // Duplicate check: rows already shown are skipped, so pressing the
                    // waiting-rows button twice adds nothing new the second time.
                    if (item.Suorakorvausrivi_id == Convert.ToInt32(currentRow.Cells[9].Value))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
            if (!flag)
            {
                object[] values = new object[12];
                values[0] = Language.Translate("Suorakorvauslomake", "column_poista");
                // Number is the grid position, not item.Numero: with 3 rows already shown the next
                // row becomes 4.
                values[1] = this.dataGridView1.Rows.Count + 1;
                // A missing customer leaves the name and customer-id cells empty or zero instead
                // of failing the row.
                if (asiakas != null)
                {
                    values[2] = asiakas.Sukunimi + " " + asiakas.Etunimi;
                    values[3] = asiakas.Teksti5;
                    values[10] = asiakas.Asiakas_id;
                }
                else
                {
                    values[2] = "";
                    values[3] = "";
                    values[10] = 0;
                }
                values[4] = item.Kateismaksu_paiva;
                values[5] = item.Tilisiirron_erapaiva;
                values[6] = item.Kustannukset;
                values[7] = item.Korvaus;
                values[8] = item.Omavastuu;
                values[9] = item.Suorakorvausrivi_id;
                values[11] = asiakas;
                item.Asiakas = asiakas;
                // The source row is kept in Tag so lueRivit can recover Tapahtuma_id and Tyyppi,
                // which have no grid columns.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Add(values)].Tag = item;
            }
        }
    }

    private void button_sulje_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Checks run in order: an empty grid, rows that fail to convert, then more than rivejaEnintaan
    /// rows; only when all pass is anything written.
    /// </summary>
    private void button_tallenna_Click(object sender, EventArgs e)
    {
        if (this.dataGridView1.Rows.Count == 0)
        {
            Utils.MessageBoxExLib.MessageBoxEx ex = SessionManager.CreateMessageBox();
            ex.Caption = Language.Translate("Suorakorvauslomake", "ei_riveja_otsikko");
            ex.Text = Language.Translate("Suorakorvauslomake", "ei_riveja_teksti");
            ex.Show();
        }
        else
        {
            // A new claim object is created on the first save and kept, so a later save in the
            // same form uses paivita when Suorakorvaus_id is set.
            if (this.suorakorvaus == null)
            {
                this.suorakorvaus = new Suorakorvaus();
            }
            this.lueLomake();
            if (!this.lueRivit())
            {
                Utils.MessageBoxExLib.MessageBoxEx ex2 = SessionManager.CreateMessageBox();
                ex2.Caption = Language.Translate("Suorakorvauslomake", "virheita_otsikko");
                ex2.Text = Language.Translate("Suorakorvauslomake", "virheita_teksti");
                ex2.Show();
            }
            else if (this.suorakorvaus.Rivit.Count > this.rivejaEnintaan)
            {
                Utils.MessageBoxExLib.MessageBoxEx ex3 = SessionManager.CreateMessageBox();
                ex3.Caption = Language.Translate("Suorakorvauslomake", "liikaa_riveja_otsikko");
                ex3.Text = (Language.Translate("Suorakorvauslomake", "liikaa_riveja_1") + this.rivejaEnintaan) + Language.Translate("Suorakorvauslomake", "liikaa_riveja_2");
                ex3.Show();
            }
            else
            {
                try
                {
                    DirectDebitRepository generic = SessionManager.GetDirectDebitRepository();
                    ISuorakorvausRiviDAO riviDao = SessionManager.GetSuorakorvausRiviDAO();
                    // Id 0 marks a claim not stored yet.
                    if (this.suorakorvaus.Suorakorvaus_id == 0)
                    {
                        ((IGeneerinenDAO<Suorakorvaus>) generic).tallenna(this.suorakorvaus);
                    }
                    else
                    {
                        generic.paivita(this.suorakorvaus);
                    }
                    // Rows are stored after the header so each can take the header's
                    // Suorakorvaus_id.
                    List<SuorakorvausRivi>.Enumerator enumerator = this.suorakorvaus.Rivit.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        SuorakorvausRivi current = enumerator.Current;
                        current.Suorakorvaus_id = this.suorakorvaus.Suorakorvaus_id;
                        // Row id 0 means a new row; rows with an id are updated.
                        if (current.Suorakorvausrivi_id == 0)
                        {
                            ((IGeneerinenDAO<SuorakorvausRivi>) riviDao).tallenna(current);
                        }
                        else
                        {
                            riviDao.paivita(current);
                        }
                    }
                    Utils.MessageBoxExLib.MessageBoxEx ex4 = SessionManager.CreateMessageBox();
                    ex4.Caption = Language.Translate("Suorakorvauslomake", "tallennus_otsikko");
                    ex4.Text = Language.Translate("Suorakorvauslomake", "tallennus_teksti");
                    ex4.Show();
                }
                catch (Exception ex)
                {
                    log.Error(ex.ToString());
                    new ErrorDialog(ex).ShowDialog();
                }
            }
        }
    }

    /// <summary>
    /// Demo licences cannot print. Printing needs a claim object, so a new claim must be saved
    /// first; unsaved grid changes are not printed.
    /// </summary>
    private void button_tulosta_Click(object sender, EventArgs e)
    {
        if (LicenseForm.IsDemo)
        {
            SessionManager.NaytaEiOikeuksiaMessageBox();
        }
        else if (this.suorakorvaus == null)
        {
            Utils.MessageBoxExLib.MessageBoxEx ex = SessionManager.CreateMessageBox();
            ex.Caption = Language.Translate("Suorakorvauslomake", "tulostus_tallenna_otsikko");
            ex.Text = Language.Translate("Suorakorvauslomake", "tulostus_tallenna");
            ex.Show();
        }
        else
        {
            // Shown before the print dialog, as the page layout expects landscape printing.
            Utils.MessageBoxExLib.MessageBoxEx ex2 = SessionManager.CreateMessageBox();
            ex2.Caption = Language.Translate("Suorakorvauslomake", "tulostussuunta_otsikko");
            ex2.Text = Language.Translate("Suorakorvauslomake", "tulostussuunta");
            ex2.Show();
            PrintDocument pr = new PrintDocument();
            pr.PrintPage += new PrintPageEventHandler(this.tulostaSivu);
            PrintDialog dialog1 = new PrintDialog {
                Document = pr
            };
            // Must be reset here because tulostaSivu advances sivu during a job.
            this.sivu = 1;
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                pr.Print();
            }
        }
    }

    /// <summary>
    /// Draws one page: the decrypted background image for this page number, header text, the rows
    /// that belong on the page and column totals. Coordinates are fixed positions on the page
    /// image.
    /// </summary>
    private void tulostaSivu(object sender, PrintPageEventArgs e)
    {
        Graphics graph = e.Graphics;
        Font font = new Font("Arial", 10f);
        EncryptedFileStore manager = new EncryptedFileStore(this.salasana);
        // Page 1 reads lomake_suorakorvaus1.dat and page 2 reads lomake_suorakorvaus2.dat.
        MemoryStream stream = manager.DecryptToMemory("lomake_suorakorvaus" + this.sivu.ToString() + ".dat");
        Image image = Image.FromStream(stream);
        stream.Close();
        graph.DrawImage(image, 0, 0, e.PageBounds.Width - 30, e.PageBounds.Height);
        // Total page count for the "page / pages" mark: 25 rows gives 2, 19 or fewer gives 1.
        int sivuja = (this.suorakorvaus.Rivit.Count > this.rivejaEnsimmaisellaSivulla) ? 2 : 1;
        graph.DrawString(this.sivu.ToString() + "  /  " + sivuja.ToString(), font, Brushes.Black, 1060f, 64f);
        if (this.sivu == 1)
        {
            graph.DrawString(this.suorakorvaus.Rivit.Count.ToString(), font, Brushes.Black, 746f, 98f);
            graph.DrawString(this.suorakorvaus.Antaja_nimi_puh, font, Brushes.Black, 10f, 140f);
            graph.DrawString(this.suorakorvaus.Osoite, font, Brushes.Black, 10f, 172f);
            graph.DrawString(this.suorakorvaus.Iban_tilinro, font, Brushes.Black, 10f, 203f);
            graph.DrawString(this.suorakorvaus.Tunniste, font, Brushes.Black, 736f, 140f);
            graph.DrawString(this.suorakorvaus.Laatija_nimi_puh, font, Brushes.Black, 736f, 172f);
            graph.DrawString(this.suorakorvaus.Bic_pankkitunniste, font, Brushes.Black, 578f, 203f);
            graph.DrawString(this.suorakorvaus.Viitenro, font, Brushes.Black, 814f, 203f);
        }
        else
        {
            graph.DrawString(this.suorakorvaus.Antaja_nimi_puh, font, Brushes.Black, 10f, 107f);
            graph.DrawString(this.suorakorvaus.Tunniste, font, Brushes.Black, 736f, 107f);
        }
        int riviVali = 0x18;
        int i = 0;
        double kustannuksetYht = 0.0;
        double korvausYht = 0.0;
        double omavastuuYht = 0.0;
        int y;
        // Example with 25 rows: page 1 starts at index 0 and draws 19 rows; page 2 starts at index
        // 19 and draws 25 − 19 = 6.
        int alku = (this.sivu == 1) ? 0 : this.rivejaEnsimmaisellaSivulla;
        int riveja = (this.sivu == 1) ? ((this.rivejaEnsimmaisellaSivulla >= this.suorakorvaus.Rivit.Count) ? this.suorakorvaus.Rivit.Count : this.rivejaEnsimmaisellaSivulla) : (this.suorakorvaus.Rivit.Count - this.rivejaEnsimmaisellaSivulla);
        int indeksi = alku;
        // Rows start lower on page 1 (y 260) than on page 2 (y 196) and step 24 units each; 19
        // rows on page 1 end at y 692, above the totals at 740.
        for (y = (this.sivu == 1) ? 260 : 0xc4; i < riveja; i++)
        {
            SuorakorvausRivi rivi = this.suorakorvaus.Rivit[indeksi];
            graph.DrawString(rivi.Numero.ToString(), font, Brushes.Black, 20f, (float) y);
            if (rivi.Asiakas != null)
            {
                graph.DrawString(rivi.Asiakas.Sukunimi + " " + rivi.Asiakas.Etunimi, font, Brushes.Black, 60f, (float) y);
                graph.DrawString(rivi.Asiakas.Teksti5, font, Brushes.Black, 350f, (float) y);
            }
            try
            {
                // Rows linked to an invoice print only one date: the cash payment date when the
                // invoice's payments cover it fully, otherwise the transfer due date. Unlinked
                // rows print both.
                if (rivi.Tapahtuma_id != 0L)
                {
                    ILaskuDAO laskuDao = SessionManager.annaLaskuDAO();
                    ILaskutapahtumaDAO laskutapahtumaDao = SessionManager.annaLaskutapahtumaDAO();
                    IMaksusuoritusDAO maksusuoritusDao = SessionManager.annaMaksusuoritusDAO();
                    Lasku lasku = laskuDao.annaIdlla(rivi.Tapahtuma_id);
                    List<Laskutapahtuma> laskunRivit = laskutapahtumaDao.haeLaskulla(lasku.Lasku_id);
                    List<Maksusuoritus> maksulla = maksusuoritusDao.haeLaskulla(lasku.Lasku_id);
                    if (lasku.maksettuKokonaan(maksulla, laskunRivit))
                    {
                        graph.DrawString(rivi.Kateismaksu_paiva.ToString("d"), font, Brushes.Black, 505f, (float) y);
                    }
                    else
                    {
                        graph.DrawString(rivi.Tilisiirron_erapaiva.ToString("d"), font, Brushes.Black, 620f, (float) y);
                    }
                }
                else
                {
                    graph.DrawString(rivi.Kateismaksu_paiva.ToString("d"), font, Brushes.Black, 505f, (float) y);
                    graph.DrawString(rivi.Tilisiirron_erapaiva.ToString("d"), font, Brushes.Black, 620f, (float) y);
                }
            }
            catch (Exception exception)
            {
                log.Error(exception.ToString());
                new ErrorDialog(exception).ShowDialog();
            }
            // Amounts are right-aligned by measuring the text and subtracting its width from the
            // column's right edge (870, 1005 and 1125).
            int width = (int) graph.MeasureString(rivi.Kustannukset.ToString("f2"), font).Width;
            graph.DrawString(rivi.Kustannukset.ToString("f2"), font, Brushes.Black, (float) (870 - width), (float) y);
            width = (int) graph.MeasureString(rivi.Korvaus.ToString("f2"), font).Width;
            graph.DrawString(rivi.Korvaus.ToString("f2"), font, Brushes.Black, (float) (0x3ed - width), (float) y);
            width = (int) graph.MeasureString(rivi.Omavastuu.ToString("f2"), font).Width;
            graph.DrawString(rivi.Omavastuu.ToString("f2"), font, Brushes.Black, (float) (0x465 - width), (float) y);
            y += riviVali;
            kustannuksetYht += rivi.Kustannukset;
            korvausYht += rivi.Korvaus;
            omavastuuYht += rivi.Omavastuu;
            indeksi++;
        }
        if (this.sivu == 1)
        {
            int leveys = (int) graph.MeasureString(kustannuksetYht.ToString("f2"), font).Width;
            graph.DrawString(kustannuksetYht.ToString("f2"), font, Brushes.Black, (float) (870 - leveys), 740f);
            leveys = (int) graph.MeasureString(korvausYht.ToString("f2"), font).Width;
            graph.DrawString(korvausYht.ToString("f2"), font, Brushes.Black, (float) (0x3ed - leveys), 740f);
            leveys = (int) graph.MeasureString(omavastuuYht.ToString("f2"), font).Width;
            graph.DrawString(omavastuuYht.ToString("f2"), font, Brushes.Black, (float) (0x465 - leveys), 740f);
        }
        else
        {
            // The second page first shows the carried totals of the first 19 rows at y 170, then
            // grand totals of all rows at y 578.
            double edellisetKustannukset = 0.0;
            double edellisetKorvaukset = 0.0;
            double edellisetOmavastuut = 0.0;
            int viimeinen = this.rivejaEnsimmaisellaSivulla - 1;
            int j = 0;
            while (j <= viimeinen)
            {
                edellisetKustannukset += this.suorakorvaus.Rivit[j].Kustannukset;
                edellisetKorvaukset += this.suorakorvaus.Rivit[j].Korvaus;
                edellisetOmavastuut += this.suorakorvaus.Rivit[j].Omavastuu;
                j++;
            }
            int leveys = (int) graph.MeasureString(edellisetKustannukset.ToString("f2"), font).Width;
            graph.DrawString(edellisetKustannukset.ToString("f2"), font, Brushes.Black, (float) (870 - leveys), 170f);
            leveys = (int) graph.MeasureString(edellisetKorvaukset.ToString("f2"), font).Width;
            graph.DrawString(edellisetKorvaukset.ToString("f2"), font, Brushes.Black, (float) (0x3ed - leveys), 170f);
            leveys = (int) graph.MeasureString(edellisetOmavastuut.ToString("f2"), font).Width;
            graph.DrawString(edellisetOmavastuut.ToString("f2"), font, Brushes.Black, (float) (0x465 - leveys), 170f);
            kustannuksetYht += edellisetKustannukset;
            korvausYht += edellisetKorvaukset;
            omavastuuYht += edellisetOmavastuut;
            leveys = (int) graph.MeasureString(kustannuksetYht.ToString("f2"), font).Width;
            graph.DrawString(kustannuksetYht.ToString("f2"), font, Brushes.Black, (float) (870 - leveys), 578f);
            leveys = (int) graph.MeasureString(korvausYht.ToString("f2"), font).Width;
            graph.DrawString(korvausYht.ToString("f2"), font, Brushes.Black, (float) (0x3ed - leveys), 578f);
            leveys = (int) graph.MeasureString(omavastuuYht.ToString("f2"), font).Width;
            graph.DrawString(omavastuuYht.ToString("f2"), font, Brushes.Black, (float) (0x465 - leveys), 578f);
        }
        // Only page 1 can ask for another page, so a job has at most two pages even if more rows
        // exist.
        if ((this.suorakorvaus.Rivit.Count > this.rivejaEnsimmaisellaSivulla) && (this.sivu == 1))
        {
            this.sivu++;
            e.HasMorePages = true;
        }
        else
        {
            e.HasMorePages = false;
        }
    }

    /// <summary>
    /// Loads rows waiting to be claimed; when none exist a message is shown, otherwise they are
    /// appended and rows already in the grid are skipped.
    /// </summary>
    private void button_lisaa_odottavat_Click(object sender, EventArgs e)
    {
        List<SuorakorvausRivi> odottavat;
        try
        {
            ISuorakorvausRiviDAO riviDao = SessionManager.GetSuorakorvausRiviDAO();
            odottavat = riviDao.annaOdottavat();
        }
        catch (Exception exception)
        {
            log.Error(exception.ToString());
            new ErrorDialog(exception).ShowDialog();
            return;
        }
        if (odottavat.Count == 0)
        {
            Utils.MessageBoxExLib.MessageBoxEx ex = SessionManager.CreateMessageBox();
            ex.Caption = Language.Translate("Suorakorvauslomake", "mene_kayntil_otsikko");
            ex.Text = Language.Translate("Suorakorvauslomake", "mene_kayntil_teksti");
            ex.Show();
        }
        else
        {
            this.lisaaRivit(odottavat);
        }
    }

    /// <summary>
    /// Column 0 is the delete button. After removal every remaining row is renumbered from 1 so
    /// numbers stay continuous; the deleted row is only dropped from the grid here.
    /// </summary>
    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == 0)
        {
            this.dataGridView1.Rows.RemoveAt(e.RowIndex);
            IEnumerator enumerator = ((IEnumerable)this.dataGridView1.Rows).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DataGridViewRow currentRow = (DataGridViewRow) enumerator.Current;
                    currentRow.Cells[1].Value = currentRow.Index + 1;
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }
        }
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
    /// Columns are added in the order delete button, number, name, Teksti5, date, due date, costs,
    /// compensation, deductible, then hidden row id, customer id and customer object, giving
    /// indexes 0 to 11 used throughout the form.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle cellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle3 = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle4 = new DataGridViewCellStyle();
        DataGridViewCellStyle cellStyle5 = new DataGridViewCellStyle();
        this.dataGridView1 = new DataGridView();
        this.Column11 = new DataGridViewButtonColumn();
        this.Column1 = new DataGridViewTextBoxColumn();
        this.Column2 = new DataGridViewTextBoxColumn();
        this.Column3 = new DataGridViewTextBoxColumn();
        this.Column4 = new DataGridViewTextBoxColumn();
        this.Column5 = new DataGridViewTextBoxColumn();
        this.Column6 = new DataGridViewTextBoxColumn();
        this.Column7 = new DataGridViewTextBoxColumn();
        this.Column8 = new DataGridViewTextBoxColumn();
        this.Column9 = new DataGridViewTextBoxColumn();
        this.Column10 = new DataGridViewTextBoxColumn();
        this.Column12 = new DataGridViewTextBoxColumn();
        this.label_antaja_nimi_puh = new Label();
        this.text_antaja_nimi_puh = new TextBox();
        this.label_osoite = new Label();
        this.text_osoite = new TextBox();
        this.label_iban_tilinro = new Label();
        this.text_iban_tilinro = new TextBox();
        this.label_tunniste = new Label();
        this.text_tunniste = new TextBox();
        this.label_laatija_nimi_puh = new Label();
        this.text_laatija_nimi_puh = new TextBox();
        this.label_viitenro = new Label();
        this.text_viitenro = new TextBox();
        this.text_bic_pankkitunniste = new TextBox();
        this.label_bic_pankkitunniste = new Label();
        this.date_paivamaara = new DateTimePicker();
        this.label_paivamaara = new Label();
        this.button_sulje = new Button();
        this.button_tallenna = new Button();
        this.button_tulosta = new Button();
        this.button_lisaa_odottavat = new Button();
        this.label_vaaka = new Label();
        ((ISupportInitialize) this.dataGridView1).BeginInit();
        base.SuspendLayout();
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column11, this.Column1, this.Column2, this.Column3, this.Column4, this.Column5, this.Column6, this.Column7, this.Column8, this.Column9, this.Column10, this.Column12 });
        this.dataGridView1.Location = new Point(12, 0xa7);
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.Size = new Size(0x3b1, 280);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
        this.Column11.HeaderText = "poista";
        this.Column11.Name = "Column11";
        this.Column1.HeaderText = "Nro";
        this.Column1.Name = "Column1";
        this.Column1.ReadOnly = true;
        this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.Column2.HeaderText = "AsiakasNimi";
        this.Column2.Name = "Column2";
        this.Column2.ReadOnly = true;
        this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.Column3.HeaderText = "Htunnus";
        this.Column3.Name = "Column3";
        this.Column3.ReadOnly = true;
        this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
        cellStyle1.Format = "d";
        cellStyle1.NullValue = null;
        this.Column4.DefaultCellStyle = cellStyle1;
        this.Column4.HeaderText = "Paiva";
        this.Column4.Name = "Column4";
        this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
        cellStyle2.Format = "d";
        cellStyle2.NullValue = null;
        this.Column5.DefaultCellStyle = cellStyle2;
        this.Column5.HeaderText = "Erapaiva";
        this.Column5.Name = "Column5";
        this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
        cellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
        cellStyle3.Format = "N2";
        cellStyle3.NullValue = null;
        this.Column6.DefaultCellStyle = cellStyle3;
        this.Column6.HeaderText = "Kustannukset";
        this.Column6.Name = "Column6";
        this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
        cellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
        cellStyle4.Format = "N2";
        cellStyle4.NullValue = null;
        this.Column7.DefaultCellStyle = cellStyle4;
        this.Column7.HeaderText = "Korvaus";
        this.Column7.Name = "Column7";
        this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
        cellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
        cellStyle5.Format = "N2";
        cellStyle5.NullValue = null;
        this.Column8.DefaultCellStyle = cellStyle5;
        this.Column8.HeaderText = "Omavastuu";
        this.Column8.Name = "Column8";
        this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.Column9.HeaderText = "Id";
        this.Column9.Name = "Column9";
        this.Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.Column9.Visible = false;
        this.Column10.HeaderText = "AsiakasId";
        this.Column10.Name = "Column10";
        this.Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
        this.Column10.Visible = false;
        this.Column12.HeaderText = "asiakas";
        this.Column12.Name = "Column12";
        this.Column12.Visible = false;
        this.label_antaja_nimi_puh.Location = new Point(12, 9);
        this.label_antaja_nimi_puh.Name = "label_antaja_nimi_puh";
        this.label_antaja_nimi_puh.Size = new Size(0x101, 0x17);
        this.label_antaja_nimi_puh.TabIndex = 1;
        this.label_antaja_nimi_puh.Text = "label_antaja_nimi_puh";
        this.label_antaja_nimi_puh.TextAlign = ContentAlignment.MiddleLeft;
        this.text_antaja_nimi_puh.Location = new Point(12, 0x23);
        this.text_antaja_nimi_puh.MaxLength = 100;
        this.text_antaja_nimi_puh.Name = "text_antaja_nimi_puh";
        this.text_antaja_nimi_puh.Size = new Size(0x101, 20);
        this.text_antaja_nimi_puh.TabIndex = 2;
        this.label_osoite.Location = new Point(12, 0x3a);
        this.label_osoite.Name = "label_osoite";
        this.label_osoite.Size = new Size(0x101, 0x17);
        this.label_osoite.TabIndex = 3;
        this.label_osoite.Text = "label_osoite";
        this.label_osoite.TextAlign = ContentAlignment.MiddleLeft;
        this.text_osoite.Location = new Point(12, 0x54);
        this.text_osoite.MaxLength = 100;
        this.text_osoite.Name = "text_osoite";
        this.text_osoite.Size = new Size(0x101, 20);
        this.text_osoite.TabIndex = 4;
        this.label_iban_tilinro.Location = new Point(12, 0x6b);
        this.label_iban_tilinro.Name = "label_iban_tilinro";
        this.label_iban_tilinro.Size = new Size(0x101, 0x17);
        this.label_iban_tilinro.TabIndex = 5;
        this.label_iban_tilinro.Text = "label_iban_tilinro";
        this.label_iban_tilinro.TextAlign = ContentAlignment.MiddleLeft;
        this.text_iban_tilinro.Location = new Point(12, 0x85);
        this.text_iban_tilinro.MaxLength = 0x20;
        this.text_iban_tilinro.Name = "text_iban_tilinro";
        this.text_iban_tilinro.Size = new Size(0x101, 20);
        this.text_iban_tilinro.TabIndex = 6;
        this.label_tunniste.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label_tunniste.Location = new Point(0x27a, 9);
        this.label_tunniste.Name = "label_tunniste";
        this.label_tunniste.Size = new Size(0x143, 0x17);
        this.label_tunniste.TabIndex = 7;
        this.label_tunniste.Text = "label_tunniste";
        this.label_tunniste.TextAlign = ContentAlignment.MiddleLeft;
        this.text_tunniste.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.text_tunniste.Location = new Point(0x27a, 0x23);
        this.text_tunniste.MaxLength = 20;
        this.text_tunniste.Name = "text_tunniste";
        this.text_tunniste.Size = new Size(0x143, 20);
        this.text_tunniste.TabIndex = 8;
        this.label_laatija_nimi_puh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label_laatija_nimi_puh.Location = new Point(0x27a, 0x3a);
        this.label_laatija_nimi_puh.Name = "label_laatija_nimi_puh";
        this.label_laatija_nimi_puh.Size = new Size(0x143, 0x17);
        this.label_laatija_nimi_puh.TabIndex = 9;
        this.label_laatija_nimi_puh.Text = "label_laatija_nimi_puh";
        this.label_laatija_nimi_puh.TextAlign = ContentAlignment.MiddleLeft;
        this.text_laatija_nimi_puh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.text_laatija_nimi_puh.Location = new Point(0x27a, 0x54);
        this.text_laatija_nimi_puh.MaxLength = 100;
        this.text_laatija_nimi_puh.Name = "text_laatija_nimi_puh";
        this.text_laatija_nimi_puh.Size = new Size(0x143, 20);
        this.text_laatija_nimi_puh.TabIndex = 10;
        this.label_viitenro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label_viitenro.Location = new Point(0x27a, 0x6b);
        this.label_viitenro.Name = "label_viitenro";
        this.label_viitenro.Size = new Size(0x143, 0x17);
        this.label_viitenro.TabIndex = 11;
        this.label_viitenro.Text = "label_viitenro";
        this.label_viitenro.TextAlign = ContentAlignment.MiddleLeft;
        this.text_viitenro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.text_viitenro.Location = new Point(0x27a, 0x85);
        this.text_viitenro.MaxLength = 20;
        this.text_viitenro.Name = "text_viitenro";
        this.text_viitenro.Size = new Size(0x143, 20);
        this.text_viitenro.TabIndex = 12;
        this.text_bic_pankkitunniste.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.text_bic_pankkitunniste.Location = new Point(0x1cf, 0x85);
        this.text_bic_pankkitunniste.MaxLength = 20;
        this.text_bic_pankkitunniste.Name = "text_bic_pankkitunniste";
        this.text_bic_pankkitunniste.Size = new Size(0xa5, 20);
        this.text_bic_pankkitunniste.TabIndex = 13;
        this.label_bic_pankkitunniste.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label_bic_pankkitunniste.Location = new Point(0x1cf, 0x6b);
        this.label_bic_pankkitunniste.Name = "label_bic_pankkitunniste";
        this.label_bic_pankkitunniste.Size = new Size(0xa5, 0x17);
        this.label_bic_pankkitunniste.TabIndex = 14;
        this.label_bic_pankkitunniste.Text = "label_bic_pankkitunniste";
        this.label_bic_pankkitunniste.TextAlign = ContentAlignment.MiddleLeft;
        this.date_paivamaara.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.date_paivamaara.Location = new Point(0x1cf, 0x54);
        this.date_paivamaara.Name = "date_paivamaara";
        this.date_paivamaara.Size = new Size(0xa5, 20);
        this.date_paivamaara.TabIndex = 15;
        this.label_paivamaara.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.label_paivamaara.Location = new Point(0x1cf, 0x3a);
        this.label_paivamaara.Name = "label_paivamaara";
        this.label_paivamaara.Size = new Size(0xa5, 0x17);
        this.label_paivamaara.TabIndex = 0x10;
        this.label_paivamaara.Text = "label_paivamaara";
        this.label_paivamaara.TextAlign = ContentAlignment.MiddleLeft;
        this.button_sulje.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.button_sulje.BackColor = Color.RoyalBlue;
        this.button_sulje.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.button_sulje.Location = new Point(0x365, 0x1ce);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new Size(0x58, 0x20);
        this.button_sulje.TabIndex = 0x11;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new EventHandler(this.button_sulje_Click);
        this.button_tallenna.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.button_tallenna.BackColor = Color.Lime;
        this.button_tallenna.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.button_tallenna.Location = new Point(0x307, 0x1ce);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new Size(0x58, 0x20);
        this.button_tallenna.TabIndex = 0x12;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new EventHandler(this.button_tallenna_Click);
        this.button_tulosta.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.button_tulosta.BackColor = Color.DeepSkyBlue;
        this.button_tulosta.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.button_tulosta.Location = new Point(0x2a9, 0x1ce);
        this.button_tulosta.Name = "button_tulosta";
        this.button_tulosta.Size = new Size(0x58, 0x20);
        this.button_tulosta.TabIndex = 0x13;
        this.button_tulosta.Text = "tulosta";
        this.button_tulosta.UseVisualStyleBackColor = false;
        this.button_tulosta.Click += new EventHandler(this.button_tulosta_Click);
        this.button_lisaa_odottavat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.button_lisaa_odottavat.Location = new Point(12, 0x1d3);
        this.button_lisaa_odottavat.Name = "button_lisaa_odottavat";
        this.button_lisaa_odottavat.Size = new Size(0xdd, 0x17);
        this.button_lisaa_odottavat.TabIndex = 20;
        this.button_lisaa_odottavat.Text = "odottavat";
        this.button_lisaa_odottavat.UseVisualStyleBackColor = true;
        this.button_lisaa_odottavat.Click += new EventHandler(this.button_lisaa_odottavat_Click);
        this.label_vaaka.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.label_vaaka.Location = new Point(0x18f, 0x1ce);
        this.label_vaaka.Name = "label_vaaka";
        this.label_vaaka.Size = new Size(0x114, 0x20);
        this.label_vaaka.TabIndex = 0x16;
        this.label_vaaka.Text = "vaakatulostus";
        this.label_vaaka.TextAlign = ContentAlignment.MiddleRight;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x3c9, 0x1fd);
        base.Controls.Add(this.label_vaaka);
        base.Controls.Add(this.button_lisaa_odottavat);
        base.Controls.Add(this.button_tulosta);
        base.Controls.Add(this.button_tallenna);
        base.Controls.Add(this.button_sulje);
        base.Controls.Add(this.label_paivamaara);
        base.Controls.Add(this.date_paivamaara);
        base.Controls.Add(this.label_bic_pankkitunniste);
        base.Controls.Add(this.text_bic_pankkitunniste);
        base.Controls.Add(this.text_viitenro);
        base.Controls.Add(this.label_viitenro);
        base.Controls.Add(this.text_laatija_nimi_puh);
        base.Controls.Add(this.label_laatija_nimi_puh);
        base.Controls.Add(this.text_tunniste);
        base.Controls.Add(this.label_tunniste);
        base.Controls.Add(this.text_iban_tilinro);
        base.Controls.Add(this.label_iban_tilinro);
        base.Controls.Add(this.text_osoite);
        base.Controls.Add(this.label_osoite);
        base.Controls.Add(this.text_antaja_nimi_puh);
        base.Controls.Add(this.label_antaja_nimi_puh);
        base.Controls.Add(this.dataGridView1);
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        this.MinimumSize = new Size(0x35a, 400);
        base.Name = "Suorakorvauslomake";
        base.StartPosition = FormStartPosition.Manual;
        this.Text = "Suorakorvauslomake";
        ((ISupportInitialize) this.dataGridView1).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
