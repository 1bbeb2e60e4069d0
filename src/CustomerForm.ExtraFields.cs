/*
 * Prints asiakas fields over a template image, keeps the lisatiedot values of asiakas in
 * lisatiedotTaulu, runs a customer search in the background and opens or links related
 * CustomerForm instances. Lisatiedot values go from the DAO through lisaaLisatieto into the table.
 * They are edited, moved or removed in dataGridViewLisatiedot and go back through lueLisatieto in
 * tallennaLisatiedot. Removed values wait in poistettavatLisatiedot until that save. The search
 * runs on a BackgroundWorker, and its completion handler either binds the rows or calls
 * asetaEnnusteet, while the static comparers sort by Paivamaara, newest first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using NHibernate;
using asiakashallinta;
using log4net;
using Utils.MessageBoxExLib;

public partial class CustomerForm : CascadingForm
{
    private static readonly ILog log = LogManager.GetLogger(typeof(CustomerForm));
    /// <summary>
    /// Static, so one list spans every CustomerForm instance.
    /// </summary>
    public static List<CustomerForm> OpenCustomerForms = new List<CustomerForm>();
    private static Asiakas vanhaValittuAsiakas = null;


    /// <summary>
    /// PrintPage handler; HasMorePages stays false, so only one page prints. The template path is
    /// relative to the working directory, and FromFile throws if the file is missing. Text sits at
    /// fixed coordinates, so moving anything on the template means moving these numbers too.
    /// </summary>
    public void tulosta_perustietolomake(object sender, PrintPageEventArgs e)
    {
        Image image = Image.FromFile("perust_pohja.png");
        e.Graphics.DrawImage(image, 50, 50);

        Font printFont = new Font(FontFamily.GenericSansSerif, 12,
                                  FontStyle.Regular);
        SolidBrush brush = new SolidBrush(Color.Black);

        e.Graphics.DrawString(AppSettings.CompanyName, printFont, brush, 50, 50);


        // asiakas is read at print time, so edits made before printing appear on paper.
        e.Graphics.DrawString(asiakas.Etunimi + " " + asiakas.Sukunimi, printFont, brush, 325, 225);
        e.Graphics.DrawString(asiakas.Lahiosoite, printFont, brush, 325, 262);
        e.Graphics.DrawString(asiakas.Postinumero, printFont, brush, 325, 300);
        e.Graphics.DrawString(asiakas.Postipaikka, printFont, brush, 520, 300);

        e.Graphics.DrawString(asiakas.Puhelinnumero, printFont, brush, 390, 340);
       
    
    }

    void Picture_tulosta_peruslomakeClick(object sender, EventArgs e)
    {
        // Without a loaded asiakas the PrintPage handler would dereference null.
        if (asiakas == null) return;

        PrintDocument pd = new PrintDocument();
        pd.PrintPage += new PrintPageEventHandler(tulosta_perustietolomake);
        pd.DocumentName = "Perustietolomake";

        PrintDialog printDialog = new PrintDialog();
        printDialog.Document = pd;
        if (printDialog.ShowDialog() == DialogResult.OK)
            pd.Print();
    }

    /// <summary>
    /// Rebuilds the table from stored values; clearing it first keeps repeated loads from stacking
    /// rows. Values with Poistettu 1 are skipped. A nonzero Avain_id must match an item in
    /// comboVakioKentat, which is then attached as avainOlio; with no match the value is not shown.
    /// Avain_id 0 means a free-text key held in Avain.
    /// </summary>
    private void lisaaLisatiedot()
    {
        if (asiakas == null) return;

        if (!LicenseForm.SalliAsiakkaanLisatiedot) return;

        lisatiedotTaulu.Rows.Clear();
        try
        {
            IAsiakkaanLisatiedotArvoDAO dao = SessionManager.annaAsiakkaanLisatiedotArvoDAO();
            List<AsiakkaanLisatiedotArvo> arvot = dao.annaAsiakkaalla(asiakas.Asiakas_id);
            foreach(AsiakkaanLisatiedotArvo arvo in arvot)
            {
                if (arvo.Poistettu==1) continue;
                if (arvo.Avain_id != 0)
                {
                    for (int indeksi = 0; indeksi < comboVakioKentat.Items.Count; indeksi++)
                    {
                        AsiakkaanLisatiedotAvain avain = comboVakioKentat.Items[indeksi] as AsiakkaanLisatiedotAvain;
                        if (arvo.Avain_id == avain.Id)
                        {
                            arvo.avainOlio = avain;
                            lisaaLisatieto(arvo);
                            break;
                        }
                    }
                }
                else
                {
                    lisaaLisatieto(arvo);
                }
            }


        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog naytto = new ErrorDialog(ex);
            naytto.ShowDialog();
        }
    }

    /// <summary>
    /// An Id of 0 or -1 goes to tallenna, any other Id to paivita. lueLisatieto sets Jarjestys from
    /// the row position, so the on-screen order is what gets saved.
    /// </summary>
    private void tallennaLisatiedot()
    {
        if (asiakas == null) return;

        if (!LicenseForm.SalliAsiakkaanLisatiedot) return;

        try
        {

            IAsiakkaanLisatiedotArvoDAO dao = SessionManager.annaAsiakkaanLisatiedotArvoDAO();

            foreach(DataRow rivi in lisatiedotTaulu.Rows)
            {
                 AsiakkaanLisatiedotArvo arvo = lueLisatieto(rivi);
                 if (arvo.Id == 0 || arvo.Id==-1) dao.tallenna(arvo); else dao.paivita(arvo);
            }

            foreach(AsiakkaanLisatiedotArvo poistettava in poistettavatLisatiedot)
            {
                // Entries already marked are not updated again.
                if (poistettava.Poistettu == 1) continue;
                poistettava.Poistettu = 1;
                dao.paivita(poistettava);
            }
            // Reached only if every update succeeded; after an exception the queue survives for
            // the next save.
            poistettavatLisatiedot.Clear();
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog naytto = new ErrorDialog(ex);
            naytto.ShowDialog();
        }

    }

    /// <summary>
    /// Columns: 0 holds a star for a standard key, 1 the key text, 2 the value and 3 the object
    /// itself, which is updated in place and returned. A standard key takes Avain_id from avainOlio
    /// and ignores column 1. Example: the third row gets Jarjestys 2.
    /// </summary>
    private AsiakkaanLisatiedotArvo lueLisatieto(DataRow rivi)
    {
        AsiakkaanLisatiedotArvo arvo = (AsiakkaanLisatiedotArvo)rivi[3];
        if (arvo.avainOlio == null)
        {
            arvo.Avain = (string)rivi[1];
        } else
        {
            arvo.Avain_id = arvo.avainOlio.Id;
        }
        
        arvo.Asiakas_id = asiakas.Asiakas_id;
        arvo.Arvo = rivi[2] as string;
        arvo.Jarjestys = lisatiedotTaulu.Rows.IndexOf(rivi);

        return arvo;
    }

    /// <summary>
    /// Indexes the table directly, so a grid RowIndex works only while the grid shows the table
    /// rows unsorted.
    /// </summary>
    private AsiakkaanLisatiedotArvo lueLisatieto(int indeksi)
    {
        DataRow rivi = lisatiedotTaulu.Rows[indeksi];
        return lueLisatieto(rivi);
    }

    private void lisaaLisatieto(AsiakkaanLisatiedotArvo arvo)
    {
        DataRow rivi = lisatiedotTaulu.NewRow();
        rivi[0] = arvo.avainOlio!=null ? "*": "";
        rivi[1] = arvo.avainOlio!=null ? arvo.avainOlio.Nimi : arvo.Avain;
        rivi[2] = arvo.Arvo;
        rivi[3] = arvo;
        lisatiedotTaulu.Rows.Add(rivi);
    }

    /// <summary>
    /// Inserting at indeksi lets the up and down buttons move a row.
    /// </summary>
    private void lisaaLisatieto(AsiakkaanLisatiedotArvo arvo, int indeksi)
    {
        DataRow rivi = lisatiedotTaulu.NewRow();
        rivi[0] = arvo.avainOlio != null ? "*" : "";
        rivi[1] = arvo.avainOlio != null ? arvo.avainOlio.Nimi : arvo.Avain;
        rivi[2] = arvo.Arvo;
        rivi[3] = arvo;
        lisatiedotTaulu.Rows.InsertAt(rivi, indeksi);
    }

    /// <summary>
    /// The new value lives only in the table until tallennaLisatiedot. With radioVakio checked and
    /// no selection, nothing is added; otherwise textOmaKentta becomes the key, even when empty.
    /// </summary>
    void ButtonLisaaKenttaClick(object sender, EventArgs e)
    {
        if (!LicenseForm.SalliAsiakkaanLisatiedot)
        {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }


        AsiakkaanLisatiedotArvo avain = new AsiakkaanLisatiedotArvo();

        if (radioVakio.Checked)
        {
            if (comboVakioKentat.SelectedIndex < 0) return;
            AsiakkaanLisatiedotAvain valittuAvain = comboVakioKentat.SelectedItem as AsiakkaanLisatiedotAvain;
            
                               
            avain.avainOlio = valittuAvain;
            lisaaLisatieto(avain);
        }
        else
        {
            avain.Avain = textOmaKentta.Text;
            lisaaLisatieto(avain);
               
        }


    }

    /// <summary>
    /// The object is queued for soft deletion before the row goes, since column 3 can be read only
    /// while the row exists.
    /// </summary>
    void ButtonPoistaKenttaClick(object sender, EventArgs e)
    {
        if (dataGridViewLisatiedot.SelectedCells.Count>0)
        {
            int indeksi = dataGridViewLisatiedot.SelectedCells[0].RowIndex;
            poistettavatLisatiedot.Add((AsiakkaanLisatiedotArvo)dataGridViewLisatiedot.Rows[indeksi].Cells[3].Value);
            dataGridViewLisatiedot.Rows.RemoveAt(indeksi);
        }

    }

    /// <summary>
    /// lueLisatieto first writes the row's edits into its object, then the row is reinserted one
    /// index lower. Example: row 3 moves to 2 and cell (2, i) is reselected; row 0 returns at once.
    /// </summary>
    void ButtonLisatietoYlosClick(object sender, EventArgs e)
    {
        if (dataGridViewLisatiedot.SelectedCells.Count > 0)
        {
            int indeksi = dataGridViewLisatiedot.SelectedCells[0].RowIndex;
            if (indeksi == 0) return;
            int i = dataGridViewLisatiedot.SelectedCells[0].ColumnIndex;
            AsiakkaanLisatiedotArvo arvo=lueLisatieto(indeksi);
            lisatiedotTaulu.Rows.RemoveAt(indeksi);
            lisaaLisatieto(arvo, indeksi - 1);
            dataGridViewLisatiedot.Rows[indeksi-1].Cells[i].Selected = true;
        }
    }

    /// <summary>
    /// Example with rows A, B, C and A selected: removal leaves B, C, and insertion at 1 gives B,
    /// A, C.
    /// </summary>
    void ButtonLisatietoAlasClick(object sender, EventArgs e)
    {
        if (dataGridViewLisatiedot.SelectedCells.Count > 0)
        {
            int indeksi = dataGridViewLisatiedot.SelectedCells[0].RowIndex;
            if (indeksi == dataGridViewLisatiedot.Rows.Count-1) return;
            int i = dataGridViewLisatiedot.SelectedCells[0].ColumnIndex;
            AsiakkaanLisatiedotArvo arvo = lueLisatieto(indeksi);
            lisatiedotTaulu.Rows.RemoveAt(indeksi);
            lisaaLisatieto(arvo, indeksi + 1);
            dataGridViewLisatiedot.Rows[indeksi + 1].Cells[i].Selected = true;
        }
    }

    /// <summary>
    /// Key names of standard-key rows cannot be edited, since lueLisatieto ignores column 1 for
    /// them.
    /// </summary>
    void DataGridViewLisatiedotCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        if (e.ColumnIndex == 1)
        {
            AsiakkaanLisatiedotArvo arvo = lueLisatieto(e.RowIndex);
            if (arvo.avainOlio != null)
            {
                MessageBoxEx messageBox = SessionManager.CreateMessageBox();
                messageBox.Caption = Language.Translate("Asiakaslomake", "lisatiedot_vakiokentta_otsikko");
                messageBox.Text = Language.Translate("Asiakaslomake", "lisatiedot_vakiokentta");
                messageBox.Show();
                e.Cancel = true;
            }
        }
    }



    /// <summary>
    /// Runs off the UI thread and touches no controls; Luku is carried into the result so the
    /// completion handler sees it beside the DataTable.
    /// </summary>
    private void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
    {
        SqliteTableAccess asetukset = new SqliteTableAccess(typeof(Asiakas));
        Hakuluokka ennustus_haku = (Hakuluokka)e.Argument;
        DataTable taulu =asetukset.Select(ennustus_haku.Teksti, (object[,])ennustus_haku.Olio);
        Hakuluokka ennustus_tulos = new Hakuluokka();
        ennustus_tulos.Luku = ennustus_haku.Luku;
        ennustus_tulos.Olio = taulu;
        e.Result = ennustus_tulos;
    }



    /// <summary>
    /// Errors are logged. When suoritaSeuraavaHaku is set, the result or error is dropped and
    /// asetaEnnusteet(0) is called. An empty table with Luku 0 calls asetaEnnusteet(2), and any
    /// other result is bound to boxi_asiakaslista. The flag is reset on every path.
    /// </summary>
    private void BackgroundWorker1RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            log.Error(e.Error.ToString());
            if (suoritaSeuraavaHaku) asetaEnnusteet(0);
            suoritaSeuraavaHaku = false;
            return;
        }
        Hakuluokka ennustus_tulos=(Hakuluokka)e.Result;
        DataTable taulu = (DataTable)ennustus_tulos.Olio;

        if (suoritaSeuraavaHaku)
        {
            asetaEnnusteet(0);

        }
        else if (taulu.Rows.Count == 0&&ennustus_tulos.Luku==0)
        {
            asetaEnnusteet(2);
        }
        else
        {
            ennustelista = lisaaDataSarake(taulu);
            boxi_asiakaslista.DataSource = ennustelista;
            boxi_asiakaslista.DisplayMember = "listattava";
        }

        suoritaSeuraavaHaku = false;
    }


    /// <summary>
    /// Links only to a stored asiakas. The new form shares the MDI parent, keeps this form in
    /// omistaja_lomake and receives asiakas through asetaOmistaja.
    /// </summary>
    void buttonUusiElain_Click(object sender, EventArgs e)
    {
        if (asiakas == null) {
            MessageBoxEx messageBox = SessionManager.CreateMessageBox();
            messageBox.Caption = Language.Translate("Asiakaslomake", "tallenna_ensin_otsikko");
            messageBox.Text = Language.Translate("Asiakaslomake", "tallenna_ensin");
            messageBox.Show();
            return;
        
        }

        CustomerForm lomake = new CustomerForm();
        lomake.MdiParent = MdiParent;
        lomake.omistaja_lomake = this;
        lomake.LisaaAsiakas();
        lomake.radio_tyyppi_3.Checked = true;
        lomake.asetaOmistaja(asiakas);

    }

    void pictureNollaaOmistaja_Click(object sender, EventArgs e)
    {
        omistaja = null;
        textValittuOmistaja.Text = "";
    }

    /// <summary>
    /// radio_tyyppi_3 decides whether the chosen customer goes to asetaOmistaja or to asetaElain.
    /// </summary>
    void pikaAsiakasHaku1_AsiakasValittu(object sender, AktiivinenAsiakasEventArgs e)
    {
        if (radio_tyyppi_3.Checked)
        {
            asetaOmistaja(e.AktiivinenAsiakas);
        }
        else
        {
            asetaElain(e.AktiivinenAsiakas);
        }

    }

    /// <summary>
    /// Cell 0 holds the Asiakas. A click in column 3 opens it in a new form, and a click in column
    /// 4 queues it in vapautettavat_elaimet and drops the row.
    /// </summary>
    void dataGridViewRelaatiot_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == 3)
        {
            Asiakas valittu = (Asiakas)dataGridViewRelaatiot.Rows[e.RowIndex].Cells[0].Value;
            CustomerForm lomake = new CustomerForm();
            lomake.MdiParent = this.MdiParent;
            lomake.AvaaAsiakkaalla(valittu, true);
        }
        else if (e.ColumnIndex==4)
        {
            Asiakas valittu = (Asiakas)dataGridViewRelaatiot.Rows[e.RowIndex].Cells[0].Value;
            vapautettavat_elaimet.Add(valittu);
            dataGridViewRelaatiot.Rows.RemoveAt(e.RowIndex);
        }
    }

    void buttonNaytaOmistaja_Click(object sender, EventArgs e)
    {
        if (omistaja != null)
        {
            CustomerForm lomake = new CustomerForm();
            lomake.MdiParent = this.MdiParent;
            lomake.AvaaAsiakkaalla(omistaja, true);
        }
    }

    /// <summary>
    /// The arguments are swapped to sort descending. Example: l1 earlier than l2 gives a positive
    /// result, so l1 follows l2, and equal dates give 0.
    /// </summary>
    private static int CompareArvioNewestFirst(Arvio l1, Arvio l2)
    {
        return l2.Paivamaara.CompareTo(l1.Paivamaara);
    }

    private static int CompareLausuntoByDateDesc(Lausunto l1, Lausunto l2)
    {
        return l2.Paivamaara.CompareTo(l1.Paivamaara);
    }

    private static int CompareLaheteByDateDesc(Lahete l1, Lahete l2)
    {
        return l2.Paivamaara.CompareTo(l1.Paivamaara);
    }

    private static int CompareArviosNewestFirst(Arvio a1, Arvio a2)
    {
        return a2.Paivamaara.CompareTo(a1.Paivamaara);
    }

    /// <summary>
    /// Same newest-first order, for Kaynti.
    /// </summary>
    private static int CompareKayntiNewestFirst(Kaynti k1, Kaynti k2)
    {
        return k2.Paivamaara.CompareTo(k1.Paivamaara);
    }

    private static int CompareKayntiByDateDesc(Kaynti k1, Kaynti k2)
    {
        return k2.Paivamaara.CompareTo(k1.Paivamaara);
    }
}
