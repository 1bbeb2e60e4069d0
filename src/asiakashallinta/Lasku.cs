namespace asiakashallinta
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Utils.MessageBoxExLib;

    /// <summary>
    /// A sales invoice. Its rows are Laskutapahtuma rows with this Lasku_id and its payments are
    /// Maksusuoritus rows with this Lasku_id; the sums are worked out from those lists. It prints
    /// itself page by page as an invoice, a payment reminder or a receipt.
    /// </summary>
    public class Lasku : Tietotyyppi
    {
        public int TulostusSivu;
        public int TapahtumiaTulostettu;
        /// <summary>
        /// Set before printing or making a PDF: with a reminder the printout is a payment reminder
        /// carrying the reminder's text. Not stored.
        /// </summary>
        public Maksuhuomautus maksuhuomautus;
        private bool kuitti;
        private int lasku_id;
        private int asiakas_id;
        private int maksaja_id;
        private int tyontekija_id;
        private DateTime paivamaara;
        private DateTime erapaiva;
        private string viitenumero = "";
        private string saaja = "";
        private string tilinumero = "";
        private string pankin_nimi = "";
        private string bic = "";
        private int laskun_lahetys_tapa;
        private int maksutapa_id;
        private int lahetetty;
        private int perinnassa;
        private int maksettu;
        private double maksettu_summa;
        private double summa;
        private string lisatiedot1 = "";
        private string lisatiedot2 = "";
        private int tulosta_lisatiedot;
        private int tulosta_yht_henkilon_nimi;
        private int poistettu;
        private DateTime aikatunniste;
        // Laskutapahtuma.Tyyppi of a service procedure row. Such rows belong to a visit row and
        // have no price of their own on the invoice, so they are neither summed nor printed.
        private const int TYYPPI_PALVELUN_TOIMENPIDE = 7;
        // Height of the bank transfer form at the bottom of the first page.
        private const int TILISIIRRON_KORKEUS = 280;
        private static int PystyrajaEkallaSivulla;
        private static int PystyrajaMuillaSivuilla;
        private static List<Lasku> tulostettavat;
        private static List<Laskutapahtuma> tulostettavat_tapahtumat;
        private static List<Maksusuoritus> tulostettavat_suoritukset;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Lasku));
        private static int tulostettava;

        public Lasku()
        {
        }

        public Lasku(DataRow row)
        {
            this.lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            this.Lasku_id = Convert.ToInt32(row["lasku_id"].ToString());
            this.Asiakas_id = Convert.ToInt32(row["asiakas_id"].ToString());
            this.Maksaja_id = Convert.ToInt32(row["maksaja_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(row["tyontekija_id"].ToString());
            this.Paivamaara = Convert.ToDateTime(row["paivamaara"]);
            this.Erapaiva = Convert.ToDateTime(row["erapaiva"]);
            this.Viitenumero = row["viitenumero"].ToString();
            this.Saaja = row["saaja"].ToString();
            this.Tilinumero = row["tilinumero"].ToString();
            this.Pankin_nimi = row["pankin_nimi"].ToString();
            this.Bic = row["bic"].ToString();
            this.Laskun_lahetys_tapa = Convert.ToInt32(row["laskun_lahetys_tapa"].ToString());
            this.Maksutapa_id = Convert.ToInt32(row["maksutapa_id"].ToString());
            this.Lahetetty = Convert.ToInt32(row["lahetetty"].ToString());
            this.Perinnassa = Convert.ToInt32(row["perinnassa"].ToString());
            this.Maksettu = Convert.ToInt32(row["maksettu"].ToString());
            this.Maksettu_summa = Convert.ToDouble(row["maksettu_summa"].ToString());
            this.Summa = Convert.ToDouble(row["summa"].ToString());
            this.Lisatiedot1 = row["lisatiedot1"].ToString();
            this.Lisatiedot2 = row["lisatiedot2"].ToString();
            this.Tulosta_lisatiedot = Convert.ToInt32(row["tulosta_lisatiedot"].ToString());
            this.Tulosta_yht_henkilon_nimi = Convert.ToInt32(row["tulosta_yht_henkilon_nimi"].ToString());
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
        }

        public override DataRow annaDataRow()
        {
            return this.annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        /// <summary>
        /// The row is created but not added to taulu.
        /// </summary>
        public override DataRow annaDataRow(DataTable taulu)
        {
            DataRow row = taulu.NewRow();
            row["lasku_id"] = this.lasku_id;
            row["asiakas_id"] = this.asiakas_id;
            row["maksaja_id"] = this.maksaja_id;
            row["tyontekija_id"] = this.tyontekija_id;
            row["paivamaara"] = this.paivamaara.ToString("s");
            row["erapaiva"] = this.erapaiva.ToString("s");
            row["viitenumero"] = this.viitenumero;
            row["saaja"] = this.saaja;
            row["tilinumero"] = this.tilinumero;
            row["pankin_nimi"] = this.pankin_nimi;
            row["bic"] = this.bic;
            row["laskun_lahetys_tapa"] = this.laskun_lahetys_tapa;
            row["maksutapa_id"] = this.maksutapa_id;
            row["lahetetty"] = this.lahetetty;
            row["perinnassa"] = this.perinnassa;
            row["maksettu"] = this.maksettu;
            row["maksettu_summa"] = this.maksettu_summa;
            row["summa"] = this.summa;
            row["lisatiedot1"] = this.lisatiedot1;
            row["lisatiedot2"] = this.lisatiedot2;
            row["tulosta_lisatiedot"] = this.tulosta_lisatiedot;
            row["tulosta_yht_henkilon_nimi"] = this.tulosta_yht_henkilon_nimi;
            row["poistettu"] = this.poistettu;
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            return row;
        }

        public override int annaId()
        {
            return this.lasku_id;
        }

        public override void asetaId(int uusiId)
        {
            this.lasku_id = uusiId;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Lasku_id";
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        /// <summary>
        /// A local id is replaced by its network id. For a customer, both the customer and the
        /// payer reference are checked.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }
                if (this.Maksaja_id == lokaaliId)
                {
                    this.Maksaja_id = nettiId;
                }
            }
            else if ((riippuvuusTyyppi == typeof(Tyontekija)) && (this.Tyontekija_id == lokaaliId))
            {
                this.Tyontekija_id = nettiId;
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> lista = new List<Type>();
            lista.Add(typeof(Asiakas));
            lista.Add(typeof(Tyontekija));
            return lista;
        }

        /// <summary>
        /// Only a customer dependency gives a filter, on both the customer and the payer: [0] for
        /// the local table, [1] for HQL with the olio alias.
        /// </summary>
        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                string[] palautus = new string[2];
                palautus[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                palautus[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;
                return palautus;
            }
            return null;
        }

        public override bool onkoSynkronoitavissa()
        {
            // The invoice can be synchronised only when every referenced id is at least -1.
            return ((this.Asiakas_id > -2) && (this.Maksaja_id > -2)) && (this.Tyontekija_id > -2);
        }

        /// <summary>
        /// The invoice number shown to users. Ids are shown as id + 1000, so every number has at
        /// least four digits. Offline ids are negative and are shown as -id + 1000000, so they do
        /// not collide with online numbers: id 5 is 1005 and id -5 is 1000005.
        /// </summary>
        public int annaNaytettavaLaskuId()
        {
            return ((this.Lasku_id < 0) ? (-this.Lasku_id + 1000000) : (this.Lasku_id + 1000));
        }

        /// <summary>
        /// Builds the Finnish reference number from the shown invoice number and its check digit.
        /// The invoice must have its id, so this is called after the first save.
        /// </summary>
        public void lisaaViitenumero()
        {
            string perusosa = this.annaNaytettavaLaskuId().ToString();
            this.Viitenumero = perusosa + Lasku.laskeTarkiste(perusosa);
        }

        /// <summary>
        /// Finnish reference number check digit: the digits are weighted 7, 3, 1, 7, 3, 1 ... from
        /// the right, and the check digit is the difference of the sum to the next full ten (0 when
        /// the sum is a full ten). Example: 1005 gives 5*7 + 0*3 + 0*1 + 1*7 = 42, check digit 8.
        /// </summary>
        private static int laskeTarkiste(string perusosa)
        {
            int[] painot = new int[] { 7, 3, 1 };
            int summa = 0;
            for (int i = 0; i < perusosa.Length; i++)
            {
                summa += (perusosa[perusosa.Length - 1 - i] - '0') * painot[i % 3];
            }
            return (10 - (summa % 10)) % 10;
        }

        /// <summary>
        /// The reference number in its printed form: groups of five digits from the right,
        /// separated by spaces. Example: 123456789 gives "1234 56789".
        /// </summary>
        public string tulostaViitenumero()
        {
            string viite = this.Viitenumero.Replace(" ", "");
            string tulos = "";
            for (int loppu = viite.Length; loppu > 0; loppu -= 5)
            {
                int alku = Math.Max(0, loppu - 5);
                string ryhma = viite.Substring(alku, loppu - alku);
                tulos = (tulos.Length > 0) ? (ryhma + " " + tulos) : ryhma;
            }
            return tulos;
        }

        /// <summary>
        /// Rows of this invoice that count in its sums: not deleted, not a service procedure row.
        /// </summary>
        private bool onLaskunRivi(Laskutapahtuma tapahtuma)
        {
            return (tapahtuma.Poistettu != 1) && (tapahtuma.Lasku_id == this.Lasku_id) && (tapahtuma.Tyyppi != TYYPPI_PALVELUN_TOIMENPIDE);
        }

        /// <summary>
        /// The total including VAT of this invoice's rows in the list. Hinta is the row total
        /// including VAT, and only the discount is applied: Hinta 100 with 10 % off gives 90.
        /// </summary>
        public double kokonaisSumma(List<Laskutapahtuma> tapahtumat)
        {
            double hinta = 0.0;
            foreach (Laskutapahtuma tapahtuma in tapahtumat)
            {
                if (this.onLaskunRivi(tapahtuma))
                {
                    hinta += tapahtuma.Hinta * ((100.0 - tapahtuma.Ale_prosentti) / 100.0);
                }
            }
            return hinta;
        }

        /// <summary>
        /// The discounted row totals without VAT. Example: 90 at 24 % VAT gives 72.58.
        /// </summary>
        public double kokonaisSummaVeroton(List<Laskutapahtuma> tapahtumat)
        {
            double verotonSumma = 0.0;
            foreach (Laskutapahtuma tapahtuma in tapahtumat)
            {
                if (this.onLaskunRivi(tapahtuma))
                {
                    double alennettu = tapahtuma.Hinta * ((100.0 - tapahtuma.Ale_prosentti) / 100.0);
                    verotonSumma += alennettu / (1.0 + (((double) tapahtuma.Alv) / 100.0));
                }
            }
            return verotonSumma;
        }

        /// <summary>
        /// Returns [0] the total with VAT, [1] the total without VAT and [2] the VAT amount of the
        /// given rows. The rows are not filtered by invoice here (new rows may not have Lasku_id
        /// yet), only service procedure rows are left out. Example: Hinta 124, Alv 24, discount
        /// 10 % gives 111.60, 90.00 and 21.60.
        /// </summary>
        public double[] laskunLoppusumma(List<Laskutapahtuma> tapahtumat)
        {
            double[] summat = new double[3];
            foreach (Laskutapahtuma tapahtuma in tapahtumat)
            {
                if (tapahtuma.Tyyppi == TYYPPI_PALVELUN_TOIMENPIDE)
                {
                    continue;
                }
                double veroton = tapahtuma.Hinta / (1.0 + (((double) tapahtuma.Alv) / 100.0));
                double verotonAlennettu = veroton * (1.0 - (tapahtuma.Ale_prosentti / 100.0));
                double verollinen = verotonAlennettu * (1.0 + (((double) tapahtuma.Alv) / 100.0));
                summat[0] += verollinen;
                summat[1] += verotonAlennettu;
                summat[2] += verollinen - verotonAlennettu;
            }
            return summat;
        }

        /// <summary>
        /// The payments of this invoice in the list that are not deleted. An old invoice marked
        /// paid (Maksettu) without any payment rows counts as paid by MaksettuSumma, or by its
        /// whole total when MaksettuSumma is 0, the same way the invoice form shows it.
        /// </summary>
        public double maksettuYhteensa(List<Laskutapahtuma> tapahtumat, List<Maksusuoritus> suoritukset)
        {
            double yhteensa = 0.0;
            bool suorituksia = false;
            foreach (Maksusuoritus suoritus in suoritukset)
            {
                if ((suoritus.Poistettu != 1) && (suoritus.Lasku_id == this.Lasku_id))
                {
                    yhteensa += suoritus.Summa;
                    suorituksia = true;
                }
            }
            if (!suorituksia && (this.Maksettu > 0))
            {
                yhteensa = (this.MaksettuSumma != 0) ? this.MaksettuSumma : this.kokonaisSumma(tapahtumat);
            }
            return yhteensa;
        }

        /// <summary>
        /// Paid in full when the payments reach the total, both rounded to cents, so floating-point
        /// residue such as 99.9999999 against 100.00 does not leave an invoice open. An
        /// overpayment counts as paid.
        /// </summary>
        public bool maksettuKokonaan(List<Maksusuoritus> suoritukset, List<Laskutapahtuma> tapahtumat)
        {
            return Math.Round(this.maksettuYhteensa(tapahtumat, suoritukset), 2) >= Math.Round(this.kokonaisSumma(tapahtumat), 2);
        }

        /// <summary>
        /// Late payment interest on the unpaid amount at the yearly rate AppSettings.LatePaymentRate
        /// (percent), from the day after the due date up to today, on a 365-day year, rounded to
        /// cents. Example: 100.00 at 15 % for 30 days gives 1.23. Before the due date has passed
        /// the interest is 0.
        /// </summary>
        public double laskeViivastyskorko(double maksamatta)
        {
            int paivia = (DateTime.Now.Date - this.Erapaiva.Date).Days;
            if (paivia <= 0)
            {
                return 0.0;
            }
            return Math.Round(maksamatta * (AppSettings.LatePaymentRate / 100.0) * paivia / 365.0, 2);
        }

        /// <summary>
        /// The address the invoice is mailed to: the payer's when there is one, otherwise the
        /// customer's. Empty when neither is found.
        /// </summary>
        public string annaLaskunSahkoposti()
        {
            Asiakas asiakas = this.annaLaskutettava();
            if (asiakas == null)
            {
                return "";
            }
            return asiakas.Sahkoposti;
        }

        /// <summary>
        /// The payer when set and found, otherwise the customer. A payer id of 0 or -1 means
        /// there is no separate payer.
        /// </summary>
        private Asiakas annaLaskutettava()
        {
            IAsiakasDAO asiakasDao = SessionManager.GetCustomerDao();
            Asiakas asiakas = null;
            if ((this.Maksaja_id != 0) && (this.Maksaja_id != -1))
            {
                asiakas = asiakasDao.annaIdlla(this.Maksaja_id);
            }
            if (asiakas == null)
            {
                asiakas = asiakasDao.annaIdlla(this.Asiakas_id);
            }
            return asiakas;
        }

        /// <summary>
        /// File name without extension: Lasku_&lt;number&gt;_&lt;name&gt;_&lt;yyyyMMdd&gt;, or
        /// Maksuhuomautus_... for a reminder. Characters not allowed in file names are removed.
        /// </summary>
        public string annaTiedostonimi()
        {
            string pattern = string.Format("[{0}]", Regex.Escape(new string(Path.GetInvalidFileNameChars())));
            Regex regex = new Regex(pattern, RegexOptions.CultureInvariant | RegexOptions.Singleline);
            string etuliite = (this.maksuhuomautus != null) ? "Maksuhuomautus_" : "Lasku_";
            Asiakas asiakas = this.annaLaskutettava();
            string nimi;
            if (asiakas == null)
            {
                nimi = etuliite + this.annaNaytettavaLaskuId().ToString() + "_" + this.Paivamaara.ToString("yyyyMMdd");
            }
            else
            {
                string asiakkaanNimi = (asiakas.Teksti6.Length > 0) ? asiakas.Teksti6 : (asiakas.Sukunimi + "_" + asiakas.Etunimi);
                nimi = etuliite + this.annaNaytettavaLaskuId().ToString() + "_" + asiakkaanNimi + "_" + this.Paivamaara.ToString("yyyyMMdd");
            }
            nimi = nimi.Replace(' ', '_');
            return regex.Replace(nimi, "");
        }

        /// <summary>
        /// Prints each invoice to an XPS file and converts it to PDF, either into a folder the
        /// user picks or, with postita, into the temp folder for mailing. Each invoice gets its own
        /// rows and payments from the lists. Returns one row per invoice with the recipient e-mail
        /// in column 0 and the PDF path in column 1, or null when nothing was made.
        /// </summary>
        public static string[,] luoXpsPdf(List<Lasku> lista, List<Laskutapahtuma> tapahtumat, List<Maksusuoritus> suoritukset, bool postita)
        {
            string kansio;
            Lasku.tulostettavat = lista;
            Lasku.tulostettavat_tapahtumat = tapahtumat;
            Lasku.tulostettavat_suoritukset = suoritukset;
            if (Lasku.tulostettavat.Count == 0)
            {
                return null;
            }
            if (postita)
            {
                kansio = Path.GetTempPath();
                kansio = kansio.Substring(0, kansio.Length - 1);
            }
            else
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog {
                    SelectedPath = AppSettings.MailFolder,
                    Description = Language.Translate("Lasku", "xpspdf_valitse_kansio")
                };
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                kansio = dialog.SelectedPath;
                if (kansio != AppSettings.MailFolder)
                {
                    AppSettings.MailFolder = kansio;
                    AppSettings.SaveSettings();
                }
            }
            // tulostettava is shared with the static PrintPage handler, so it must not change
            // until Print() returns.
            Lasku.tulostettava = 0;
            while (Lasku.tulostettava < Lasku.tulostettavat.Count)
            {
                try
                {
                    Lasku lasku = Lasku.tulostettavat[Lasku.tulostettava];
                    // A file is always an invoice or a reminder, never a receipt, and starts again
                    // from page 1 and row 0.
                    lasku.Kuitti = false;
                    lasku.TulostusSivu = 0;
                    lasku.TapahtumiaTulostettu = 0;
                    PrintDocument document = new PrintDocument();
                    document.PrintPage += new PrintPageEventHandler(Lasku.tulostaTiedostoon);
                    document.PrinterSettings.PrintToFile = true;
                    document.PrinterSettings.PrinterName = "Microsoft XPS Document Writer";
                    document.PrinterSettings.PrintFileName = kansio + Path.DirectorySeparatorChar.ToString() + lasku.annaTiedostonimi() + ".xps";
                    PaperSize a4 = null;
                    foreach (PaperSize koko in document.PrinterSettings.PaperSizes)
                    {
                        if (koko.Kind == PaperKind.A4)
                        {
                            a4 = koko;
                            break;
                        }
                    }
                    if (a4 == null)
                    {
                        log.Error("XPS/PDF tulostus: ei A4 paperia");
                        MessageBoxEx viesti = SessionManager.CreateMessageBox();
                        viesti.Caption = Language.Translate("Lasku", "xpspdf_ei_a4_otsikko");
                        viesti.Text = Language.Translate("Lasku", "xpspdf_ei_a4");
                        viesti.Show();
                        return null;
                    }
                    document.DefaultPageSettings.PaperSize = a4;
                    document.Print();
                }
                catch (Exception exception)
                {
                    log.Error("XPS/PDF tulostus: ei XPS tulostinta " + exception.ToString());
                    MessageBoxEx virheViesti = SessionManager.CreateMessageBox();
                    virheViesti.Caption = Language.Translate("Lasku", "xpspdf_ei_ole_otsikko");
                    virheViesti.Text = Language.Translate("Lasku", "xpspdf_ei_ole");
                    virheViesti.Show();
                    return null;
                }
                Lasku.tulostettava++;
            }
            string[,] tiedostot = new string[Lasku.tulostettavat.Count, 2];
            Lasku.tulostettava = 0;
            while (Lasku.tulostettava < Lasku.tulostettavat.Count)
            {
                Lasku lasku = Lasku.tulostettavat[Lasku.tulostettava];
                string tiedostonimi = lasku.annaTiedostonimi();
                string xpsTiedosto = kansio + Path.DirectorySeparatorChar.ToString() + tiedostonimi + ".xps";
                string pdfTiedosto = kansio + Path.DirectorySeparatorChar.ToString() + tiedostonimi + ".pdf";
                try
                {
                    AppHelpers.ConvertXpsToPdf(xpsTiedosto, pdfTiedosto);
                }
                catch (Exception exception)
                {
                    log.Error(exception.ToString());
                    MessageBoxEx muunnosViesti = SessionManager.CreateMessageBox();
                    muunnosViesti.Caption = Language.Translate("Lasku", "xpspdf_muunnosvirhe_otsikko");
                    muunnosViesti.Text = Language.Translate("Lasku", "xpspdf_muunnosvirhe");
                    muunnosViesti.Show();
                    return null;
                }
                tiedostot[Lasku.tulostettava, 0] = lasku.annaLaskunSahkoposti();
                tiedostot[Lasku.tulostettava, 1] = pdfTiedosto;
                Lasku.tulostettava++;
            }
            if (!postita)
            {
                MessageBoxEx valmisViesti = SessionManager.CreateMessageBox();
                valmisViesti.Caption = Language.Translate("Lasku", "xpspdf_valmis_otsikko");
                valmisViesti.Text = Language.Translate("Lasku", "xpspdf_valmis") + kansio;
                valmisViesti.Show();
            }
            return tiedostot;
        }

        /// <summary>
        /// PrintPage handler of luoXpsPdf: prints the current invoice with its own undeleted rows
        /// and payments.
        /// </summary>
        private static void tulostaTiedostoon(object sender, PrintPageEventArgs e)
        {
            Lasku lasku = Lasku.tulostettavat[Lasku.tulostettava];
            IAsiakasDAO asiakasDao = SessionManager.GetCustomerDao();
            Asiakas maksaja = null;
            if ((lasku.Maksaja_id != 0) && (lasku.Maksaja_id != -1))
            {
                maksaja = asiakasDao.annaIdlla(lasku.Maksaja_id);
            }
            Asiakas asiakas = asiakasDao.annaIdlla(lasku.Asiakas_id);
            if (asiakas == null)
            {
                asiakas = new Asiakas {
                    Etunimi = "EI LÖYDY",
                    Sukunimi = "ASIAKASTA"
                };
            }
            List<Laskutapahtuma> tapahtumat = new List<Laskutapahtuma>();
            foreach (Laskutapahtuma tapahtuma in Lasku.tulostettavat_tapahtumat)
            {
                if ((tapahtuma.Poistettu != 1) && (tapahtuma.Lasku_id == lasku.Lasku_id))
                {
                    tapahtumat.Add(tapahtuma);
                }
            }
            List<Maksusuoritus> suoritukset = new List<Maksusuoritus>();
            foreach (Maksusuoritus suoritus in Lasku.tulostettavat_suoritukset)
            {
                if ((suoritus.Poistettu != 1) && (suoritus.Lasku_id == lasku.Lasku_id))
                {
                    suoritukset.Add(suoritus);
                }
            }
            try
            {
                // The visits, reservations and stock rows behind the rows give the row texts.
                Staattiset.kayntiLista = SessionManager.annaKayntiDAO().annaIdListalla(AppHelpers.annaKayntiIdLista(tapahtumat));
                Staattiset.varausLista = SessionManager.GetVarausDAO().annaIdListalla(AppHelpers.annaVarausIdLista(tapahtumat));
                Staattiset.varastotapahtumaLista = SessionManager.annaVarastotapahtumaDAO().annaIdListalla(AppHelpers.annaVarastotapahtumaIdLista(tapahtumat));
                if (LicenseForm.Industry == 7)
                {
                    Staattiset.asiakasLista = asiakasDao.annaIdListalla(AppHelpers.annaAsiakasIdLista(tapahtumat));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
            }
            lasku.tulostaLasku(e, asiakas, maksaja, tapahtumat, suoritukset);
            Staattiset.nollaaKaikki();
        }

        /// <summary>
        /// Returns the x position of each column in page units. An unknown key gives 0.
        /// </summary>
        private int sarakkeenX(string sarake)
        {
            switch (sarake)
            {
                case "x_sarake_palvelu":
                    return 40;

                case "x_sarake_veroton":
                    return 390;

                case "x_sarake_kpl":
                    return 455;

                case "x_sarake_alennus":
                    return 500;

                case "x_sarake_veroton_yht":
                    return 550;

                case "x_sarake_alv":
                    return 620;

                case "x_sarake_yhteensa":
                    return 726;
            }
            return 0;
        }

        /// <summary>
        /// Draws teksti at sarakeX, moved right within a 60-pixel column when the amounts are set
        /// to be right aligned.
        /// </summary>
        private void piirraSumma(Graphics graphics, string teksti, Font fontti, int sarakeX, int y)
        {
            if (AppSettings.Tasaa_laskun_summat_oikealle)
            {
                sarakeX += Math.Max(0, 60 - ((int) graphics.MeasureString(teksti, fontti).Width));
            }
            graphics.DrawString(teksti, fontti, Brushes.Black, (float) sarakeX, (float) y);
        }

        /// <summary>
        /// Prints one page of the invoice. A separate payer gets the address block, and the
        /// customer is the contact person. TulostusSivu and TapahtumiaTulostettu carry the position
        /// from page to page and must be 0 before the first page. Page 1 also has the totals, the
        /// footer and, on an invoice or reminder, the bank transfer form. With Kuitti set the page
        /// is a receipt, on narrow paper when AppSettings.Kuitti_kapealle_paperille is on.
        /// </summary>
        public void tulostaLasku(PrintPageEventArgs e, Asiakas asiakas, Asiakas maksaja, List<Laskutapahtuma> tapahtumat, List<Maksusuoritus> suoritukset)
        {
            List<Laskutapahtuma> rivit = new List<Laskutapahtuma>();
            foreach (Laskutapahtuma tapahtuma in tapahtumat)
            {
                if (tapahtuma.Tyyppi != TYYPPI_PALVELUN_TOIMENPIDE)
                {
                    rivit.Add(tapahtuma);
                }
            }
            if (this.Kuitti && AppSettings.Kuitti_kapealle_paperille)
            {
                this.tulostaKapeaKuitti(e, rivit, suoritukset);
                return;
            }
            Asiakas yhteyshenkilo = asiakas;
            if (maksaja != null)
            {
                asiakas = maksaja;
            }
            int rivivali = 10 + AppSettings.InvoicePrintFontSize;
            int rivinY = 320;
            this.TulostusSivu = (this.TulostusSivu + 1);
            int tulostusSivu = this.TulostusSivu;
            e.HasMorePages = false;
            Graphics graphics = e.Graphics;
            int height = e.PageBounds.Height;
            int width = e.PageBounds.Width;
            int keskikohta = width / 2;
            Pen viiva = new Pen(Color.Black, 1f);
            Font fontti = new Font("Arial", (float) AppSettings.InvoicePrintFontSize);
            Font lihavaFontti = new Font("Arial", 10f, FontStyle.Bold);
            Font osoiteFontti = new Font("Arial", 12f);
            Font otsikkoFontti = new Font("Arial", 14f, FontStyle.Bold);
            // Page 1 reserves room at the bottom for the totals block (the "continues" note, the
            // total, one line per VAT rate, the paid and unpaid lines, the zero VAT text), the
            // last row drawn past the limit and the footer, and on an invoice also for the bank
            // transfer form. Later pages reserve 100 pixels.
            List<int> alvKannat = new List<int>();
            foreach (Laskutapahtuma rivi in rivit)
            {
                if (!alvKannat.Contains(rivi.Alv))
                {
                    alvKannat.Add(rivi.Alv);
                }
            }
            Lasku.PystyrajaEkallaSivulla = height - (230 + (20 * alvKannat.Count));
            if (!this.Kuitti)
            {
                Lasku.PystyrajaEkallaSivulla -= TILISIIRRON_KORKEUS;
            }
            Lasku.PystyrajaMuillaSivuilla = height - 100;
            if ((this.Tulosta_lisatiedot & 2) != 0)
            {
                // Lisatiedot2 is drawn below the totals: a 20-pixel gap and one pixel for every 5
                // characters, and at least one line.
                Lasku.PystyrajaEkallaSivulla -= 40 + (this.Lisatiedot2.Length / 5);
            }
            if (Lasku.PystyrajaEkallaSivulla < 300)
            {
                Lasku.PystyrajaEkallaSivulla = 300;
            }
            Image logo = null;
            if (File.Exists(Tiedostojarjestelma.KaytettavaKansioPolku + @"\logo.gif"))
            {
                logo = Image.FromFile(Tiedostojarjestelma.KaytettavaKansioPolku + @"\logo.gif");
            }
            else if (File.Exists(Tiedostojarjestelma.KaytettavaKansioPolku + @"\logo.png"))
            {
                logo = Image.FromFile(Tiedostojarjestelma.KaytettavaKansioPolku + @"\logo.png");
            }
            else if (File.Exists(Tiedostojarjestelma.KaytettavaKansioPolku + @"\logo.jpg"))
            {
                logo = Image.FromFile(Tiedostojarjestelma.KaytettavaKansioPolku + @"\logo.jpg");
            }
            int yritysX = 80;
            if (logo != null)
            {
                graphics.DrawImage(logo, 80, 40);
                yritysX = 280;
            }
            if ((logo == null) || !AppSettings.Ala_tulosta_yrityksen_tietoja_laskulle)
            {
                if (AppSettings.CompanyName.Length > 0)
                {
                    graphics.DrawString(AppSettings.CompanyName, fontti, Brushes.Black, (float) yritysX, (float) 40f);
                }
                if (AppSettings.CompanyAddress.Length > 0)
                {
                    graphics.DrawString(AppSettings.CompanyAddress, fontti, Brushes.Black, (float) yritysX, (float) 56f);
                }
                if ((AppSettings.CompanyCity.Length > 0) || (AppSettings.CompanyPostalCode.Length > 0))
                {
                    graphics.DrawString(AppSettings.CompanyPostalCode + " " + AppSettings.CompanyCity, fontti, Brushes.Black, (float) yritysX, (float) 72f);
                }
                if (AppSettings.CompanyBusinessId.Length > 0)
                {
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_ytunnus") + ": " + AppSettings.CompanyBusinessId, fontti, Brushes.Black, (float) yritysX, (float) 88f);
                }
            }
            string otsikko;
            if (this.Kuitti)
            {
                otsikko = Language.Translate("Lasku", "tulostus_otsikko_kuitti");
            }
            else if (this.maksuhuomautus != null)
            {
                otsikko = Language.Translate("Lasku", "tulostus_otsikko_maksuhuomautus");
            }
            else
            {
                otsikko = Language.Translate("Lasku", "tulostus_otsikko");
            }
            graphics.DrawString(otsikko, otsikkoFontti, Brushes.Black, (float) (keskikohta + 85), (float) 60f);
            // The header fields are listed as label and value pairs, one line each.
            List<string[]> kentat = new List<string[]>();
            kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_laskun_numero"), this.annaNaytettavaLaskuId().ToString() });
            if (asiakas != null)
            {
                string asiakasnumero = Math.Abs(asiakas.Asiakas_id).ToString();
                // With online use enabled, a negative customer id is an offline id.
                if (LicenseForm.AllowOnline && (asiakas.Asiakas_id < 0))
                {
                    asiakasnumero = asiakasnumero + " " + Language.Translate("Lasku", "tulostus_offline_id");
                }
                kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_asiakasnumero"), asiakasnumero });
            }
            kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_laskun_paiva"), this.Paivamaara.ToShortDateString() });
            if (this.maksuhuomautus != null)
            {
                kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_huomautuksen_paiva"), this.maksuhuomautus.Paiva.ToShortDateString() });
            }
            if (!this.Kuitti)
            {
                kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_erapaiva"), this.Erapaiva.ToShortDateString() });
                kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_viitenumero"), this.tulostaViitenumero() });
            }
            kentat.Add(new string[] { Language.Translate("Lasku", "tulostus_sivu"), tulostusSivu.ToString() });
            int kenttaY = 100;
            foreach (string[] kentta in kentat)
            {
                graphics.DrawString(kentta[0], fontti, Brushes.Black, (float) (keskikohta + 85), (float) kenttaY);
                graphics.DrawString(kentta[1], lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) kenttaY);
                kenttaY += 16;
            }
            int osoiteY = 150;
            int osoiteRivivali = 20;
            bool yhteyshenkiloTulostettu = false;
            // Bit 2 of Tulosta_yht_henkilon_nimi prints the contact name above the payer's
            // address, but only when there is a payer.
            if (((this.Tulosta_yht_henkilon_nimi & 2) != 0) && (maksaja != null))
            {
                graphics.DrawString(yhteyshenkilo.Etunimi + " " + yhteyshenkilo.Sukunimi, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
                osoiteY += osoiteRivivali;
                yhteyshenkiloTulostettu = true;
            }
            if ((asiakas != null) && (asiakas.Teksti6.Length > 0))
            {
                string text = asiakas.Teksti6;
                if (yhteyshenkiloTulostettu)
                {
                    text = "c/o " + text;
                }
                string[] nimiRivit = AppHelpers.WrapTextMeasured(text, 300, graphics, osoiteFontti);
                for (int i = 0; i < nimiRivit.Length; i++)
                {
                    graphics.DrawString(nimiRivit[i], osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
                    osoiteY += osoiteRivivali;
                }
                // Bit 1 adds the person's name under the Teksti6 name lines.
                if ((this.Tulosta_yht_henkilon_nimi & 1) != 0)
                {
                    graphics.DrawString(asiakas.Etunimi + " " + asiakas.Sukunimi, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
                    osoiteY += osoiteRivivali;
                }
            }
            else if (asiakas != null)
            {
                string kokoNimi = asiakas.Etunimi + " " + asiakas.Sukunimi;
                if (yhteyshenkiloTulostettu)
                {
                    kokoNimi = "c/o " + kokoNimi;
                }
                graphics.DrawString(kokoNimi, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
                osoiteY += osoiteRivivali;
            }
            if (asiakas != null)
            {
                graphics.DrawString(asiakas.Lahiosoite, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
                osoiteY += osoiteRivivali;
                if ((asiakas.Postinumero.Length > 0) || (asiakas.Postipaikka.Length > 0))
                {
                    graphics.DrawString(asiakas.Postinumero + ", " + asiakas.Postipaikka, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
                    osoiteY += osoiteRivivali;
                }
            }
            if (((asiakas != null) && (asiakas.Teksti7 != null)) && (asiakas.Teksti7.Length > 0))
            {
                graphics.DrawString(Language.Translate("Lasku", "tulostus_ytunnus") + ": " + asiakas.Teksti7, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
            }
            if (tulostusSivu == 1)
            {
                // A reminder starts with its message, above the extra info and the rows.
                if (this.maksuhuomautus != null)
                {
                    string[] viestiRivit = AppHelpers.WrapTextMeasured(this.maksuhuomautus.Viesti, 770, graphics, fontti);
                    for (int i = 0; i < viestiRivit.Length; i++)
                    {
                        graphics.DrawString(viestiRivit[i], fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                        rivinY += rivivali;
                    }
                    rivinY += rivivali;
                }
                if ((this.Tulosta_lisatiedot & 1) != 0)
                {
                    string[] lisatietoRivit = AppHelpers.WrapTextMeasured(this.Lisatiedot1, 770, graphics, fontti);
                    for (int j = 0; j < lisatietoRivit.Length; j++)
                    {
                        graphics.DrawString(lisatietoRivit[j], fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                        rivinY += rivivali;
                    }
                    rivinY += rivivali;
                }
            }
            if ((rivit.Count > 0) && (rivit.Count > this.TapahtumiaTulostettu))
            {
                // The 80 pixels are headroom for the column headings, the rule line and one row.
                if ((((rivinY + 80) < Lasku.PystyrajaEkallaSivulla) && (tulostusSivu == 1)) || (((rivinY + 80) < Lasku.PystyrajaMuillaSivuilla) && (tulostusSivu > 1)))
                {
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_tuote"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_veroton"), fontti, Brushes.Black, (float) (this.sarakkeenX("x_sarake_veroton") + 10), (float) rivinY);
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_kpl"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_kpl"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_alennus"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alennus"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_veroton_yht"), fontti, Brushes.Black, (float) (this.sarakkeenX("x_sarake_veroton_yht") + 7), (float) rivinY);
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_alv"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_sarake_yhteensa"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_yhteensa"), (float) rivinY);
                    rivinY += rivivali;
                    graphics.DrawLine(viiva, (float) 40f, (float) rivinY, (float) (width - 40), (float) rivinY);
                    rivinY += rivivali;
                    while (this.TapahtumiaTulostettu < rivit.Count)
                    {
                        if (((rivinY >= Lasku.PystyrajaEkallaSivulla) && (tulostusSivu == 1)) || ((rivinY >= Lasku.PystyrajaMuillaSivuilla) && (tulostusSivu > 1)))
                        {
                            // The totals, the footer and the transfer form are drawn on page 1
                            // only; the rows go on from the first row not yet drawn.
                            e.HasMorePages = true;
                            if (tulostusSivu == 1)
                            {
                                this.tulostaAlaosa(e, asiakas, rivinY, rivit, suoritukset);
                            }
                            return;
                        }
                        Laskutapahtuma rivi = rivit[this.TapahtumiaTulostettu];
                        // A quantity of 0 is printed as 1, as on the invoice form.
                        double maara = (rivi.MaaraYht == 0) ? 1.0 : rivi.MaaraYht;
                        double veroton = rivi.Hinta / (1.0 + (((double) rivi.Alv) / 100.0));
                        double yksikkohinta = veroton / maara;
                        double verotonAlennettu = veroton * (1.0 - (((double) rivi.Ale_prosentti) / 100.0));
                        // These must stay the same as in laskunLoppusumma, so that the printed
                        // rows add up to the printed totals.
                        double yhteensa = verotonAlennettu * (1.0 + (((double) rivi.Alv) / 100.0));
                        double alvMaara = yhteensa - verotonAlennettu;
                        this.piirraSumma(graphics, yksikkohinta.ToString("f2"), fontti, this.sarakkeenX("x_sarake_veroton"), rivinY);
                        graphics.DrawString(maara.ToString("f1"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_kpl"), (float) rivinY);
                        graphics.DrawString(rivi.Ale_prosentti.ToString() + " %", fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alennus"), (float) rivinY);
                        this.piirraSumma(graphics, verotonAlennettu.ToString("f2"), fontti, this.sarakkeenX("x_sarake_veroton_yht"), rivinY);
                        graphics.DrawString(alvMaara.ToString("f2") + " (" + rivi.Alv + " %)", fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) rivinY);
                        this.piirraSumma(graphics, yhteensa.ToString("f2"), fontti, this.sarakkeenX("x_sarake_yhteensa"), rivinY);
                        // tapahtumanTyyppi(true) gives the free text of an ordinary row and the
                        // event description (visit, sale, reservation ...) of the others, whose
                        // own text goes on the next line.
                        string kuvaus = rivi.tapahtumanTyyppi(true);
                        graphics.DrawString(AppHelpers.TrimTextToWidth(graphics, fontti, kuvaus, 340), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                        if ((rivi.Selite.Trim().Length > 0) && (rivi.Selite != kuvaus))
                        {
                            rivinY += rivivali;
                            graphics.DrawString(AppHelpers.TrimTextToWidth(graphics, fontti, "   " + rivi.Selite.Trim(), 340), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                        }
                        if (AppSettings.Tulosta_tuotteen_lisatiedot_laskulle)
                        {
                            string tuotteenLisatiedot = this.annaTuotteenLisatiedot(rivi);
                            if (tuotteenLisatiedot.Length > 0)
                            {
                                string[] lisatietoRivit = AppHelpers.WrapTextMeasured(tuotteenLisatiedot, 340, graphics, fontti);
                                for (int k = 0; k < lisatietoRivit.Length; k++)
                                {
                                    rivinY += rivivali;
                                    graphics.DrawString("   " + lisatietoRivit[k], fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                                }
                            }
                        }
                        rivinY += rivivali;
                        this.TapahtumiaTulostettu++;
                    }
                    rivinY += rivivali;
                }
                else
                {
                    // The header block would not fit, so the rows move to the next page.
                    e.HasMorePages = true;
                    if (tulostusSivu == 1)
                    {
                        this.tulostaAlaosa(e, asiakas, rivinY, rivit, suoritukset);
                    }
                    return;
                }
            }
            if (tulostusSivu == 1)
            {
                this.tulostaAlaosa(e, asiakas, rivinY, rivit, suoritukset);
            }
        }

        /// <summary>
        /// The extra info of the product sold on a stock sale row (Tyyppi 2), found through the
        /// stock rows loaded into Staattiset for printing. Empty when there is none.
        /// </summary>
        private string annaTuotteenLisatiedot(Laskutapahtuma rivi)
        {
            if ((rivi.Tyyppi != 2) || (Staattiset.varastotapahtumaLista == null))
            {
                return "";
            }
            foreach (Varastotapahtuma varastotapahtuma in Staattiset.varastotapahtumaLista)
            {
                if (varastotapahtuma.Varastotapa_id == rivi.Tapahtuma_id)
                {
                    Tuote tuote = SessionManager.annaTuoteDAO().annaIdlla(varastotapahtuma.Tuote_id);
                    if ((tuote != null) && (tuote.Lisatiedot != null))
                    {
                        return tuote.Lisatiedot.Trim();
                    }
                    return "";
                }
            }
            return "";
        }

        /// <summary>
        /// The totals block of page 1 below the rows: the totals, the VAT per rate, the paid and
        /// unpaid amounts, the zero VAT text, Lisatiedot2, the bank transfer form (not on a
        /// receipt) and the company footer.
        /// </summary>
        private void tulostaAlaosa(PrintPageEventArgs e, Asiakas maksaja, int vali, List<Laskutapahtuma> rivit, List<Maksusuoritus> suoritukset)
        {
            Graphics graphics = e.Graphics;
            int height = e.PageBounds.Height;
            Font alatunnisteFontti = new Font("Arial", 8f);
            Font normaaliFontti = new Font("Arial", 10f);
            Font lihavaFontti = new Font("Arial", 10f, FontStyle.Bold);
            if (e.HasMorePages)
            {
                graphics.DrawString(Language.Translate("Lasku", "tulostus_jatkuu_seuraavalla"), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                vali += 20;
            }
            double[] loppusumma = this.laskunLoppusumma(rivit);
            double maksettuSumma = this.maksettuYhteensa(rivit, suoritukset);
            double maksettavaa = this.kokonaisSumma(rivit) - maksettuSumma;
            if (rivit.Count > 0)
            {
                vali += 20;
                graphics.DrawString(Language.Translate("Lasku", "tulostus_loppusumma"), lihavaFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                this.piirraSumma(graphics, loppusumma[1].ToString("f2"), normaaliFontti, this.sarakkeenX("x_sarake_veroton_yht"), vali);
                graphics.DrawString(loppusumma[2].ToString("f2"), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) vali);
                this.piirraSumma(graphics, loppusumma[0].ToString("f2"), lihavaFontti, this.sarakkeenX("x_sarake_yhteensa"), vali);
                vali += 20;
                // The VAT is itemised per rate, e.g. "ALV 24 %" with its net amount and tax.
                SortedDictionary<int, double[]> alvKannat = new SortedDictionary<int, double[]>();
                bool nollaAlv = false;
                foreach (Laskutapahtuma rivi in rivit)
                {
                    double veroton = (rivi.Hinta / (1.0 + (((double) rivi.Alv) / 100.0))) * (1.0 - (((double) rivi.Ale_prosentti) / 100.0));
                    if (!alvKannat.ContainsKey(rivi.Alv))
                    {
                        alvKannat[rivi.Alv] = new double[2];
                    }
                    alvKannat[rivi.Alv][0] += veroton;
                    alvKannat[rivi.Alv][1] += veroton * (((double) rivi.Alv) / 100.0);
                    if (rivi.Alv == 0)
                    {
                        nollaAlv = true;
                    }
                }
                foreach (KeyValuePair<int, double[]> kanta in alvKannat)
                {
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_alv_kanta") + " " + kanta.Key + " %", normaaliFontti, Brushes.Black, (float) (this.sarakkeenX("x_sarake_palvelu") + 20), (float) vali);
                    this.piirraSumma(graphics, kanta.Value[0].ToString("f2"), normaaliFontti, this.sarakkeenX("x_sarake_veroton_yht"), vali);
                    graphics.DrawString(kanta.Value[1].ToString("f2"), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) vali);
                    vali += 20;
                }
                if (this.Kuitti || (maksettuSumma != 0))
                {
                    graphics.DrawString(Language.Translate("Lasku", "tulostus_maksettu"), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                    if (this.Kuitti)
                    {
                        graphics.DrawString(Language.Translate("Laskulomake", "maksutapa_" + this.Maksutapa_id), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_veroton"), (float) vali);
                    }
                    this.piirraSumma(graphics, maksettuSumma.ToString("f2"), normaaliFontti, this.sarakkeenX("x_sarake_yhteensa"), vali);
                    vali += 20;
                    if (!this.Kuitti)
                    {
                        graphics.DrawString(Language.Translate("Lasku", "tulostus_maksettavaa"), lihavaFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                        this.piirraSumma(graphics, maksettavaa.ToString("f2"), lihavaFontti, this.sarakkeenX("x_sarake_yhteensa"), vali);
                        vali += 20;
                    }
                }
                if (nollaAlv && AppSettings.ShowZeroVatOnInvoice)
                {
                    graphics.DrawString(AppSettings.ZeroVatInvoiceText, normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                    vali += 20;
                }
            }
            // Bit 2 of Tulosta_lisatiedot prints Lisatiedot2 below the totals.
            if ((this.Tulosta_lisatiedot & 2) != 0)
            {
                vali += 20;
                string[] lisatietoRivit = AppHelpers.WrapTextMeasured(this.Lisatiedot2, 770, graphics, normaaliFontti);
                for (int i = 0; i < lisatietoRivit.Length; i++)
                {
                    graphics.DrawString(lisatietoRivit[i], normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                    vali += 20;
                }
            }
            if (!this.Kuitti)
            {
                this.tulostaTilisiirto(graphics, e.PageBounds.Width, height - 40 - TILISIIRRON_KORKEUS, maksaja, maksettavaa);
            }
            graphics.DrawString(this.annaAlatunniste(), alatunnisteFontti, Brushes.Black, (float) 20f, (float) (height - 30));
        }

        /// <summary>
        /// Company fields that are filled in, joined with ", ".
        /// </summary>
        private string annaAlatunniste()
        {
            List<string> osat = new List<string>();
            if (AppSettings.CompanyName.Length > 0)
            {
                osat.Add(AppSettings.CompanyName);
            }
            if (AppSettings.CompanyBusinessId.Length > 0)
            {
                osat.Add(Language.Translate("Lasku", "tulostus_ytunnus") + " " + AppSettings.CompanyBusinessId);
            }
            if (AppSettings.CompanyAddress.Length > 0)
            {
                osat.Add(AppSettings.CompanyAddress);
            }
            if ((AppSettings.CompanyCity.Length > 0) || (AppSettings.CompanyPostalCode.Length > 0))
            {
                osat.Add(AppSettings.CompanyPostalCode + " " + AppSettings.CompanyCity);
            }
            if (AppSettings.CompanyPhone.Length > 0)
            {
                osat.Add("Puh " + AppSettings.CompanyPhone);
            }
            if (AppSettings.CompanyFax.Length > 0)
            {
                osat.Add("Fax " + AppSettings.CompanyFax);
            }
            if (AppSettings.CompanyEmail.Length > 0)
            {
                osat.Add(AppSettings.CompanyEmail);
            }
            if (AppSettings.CompanyWebsite.Length > 0)
            {
                osat.Add(AppSettings.CompanyWebsite);
            }
            return string.Join(", ", osat.ToArray());
        }

        /// <summary>
        /// The bank transfer form (tilisiirto) from alkuY down: the recipient's account, BIC and
        /// name on the left, the payer below them, and the reference number, due date and amount
        /// on the right, with the virtual bank barcode under the form when the account is a
        /// Finnish IBAN. Without a recipient name or account on the invoice the company's name and
        /// first account are used.
        /// </summary>
        private void tulostaTilisiirto(Graphics graphics, int width, int alkuY, Asiakas maksaja, double maksettavaa)
        {
            Pen viiva = new Pen(Color.Black, 1f);
            Pen paksuViiva = new Pen(Color.Black, 2f);
            Font otsikkoFontti = new Font("Arial", 7f);
            Font arvoFontti = new Font("Arial", 10f);
            Font lihavaFontti = new Font("Arial", 10f, FontStyle.Bold);
            string saajanNimi = (this.Saaja.Length > 0) ? this.Saaja : AppSettings.CompanyName;
            string saajanTili = (this.Tilinumero.Length > 0) ? this.Tilinumero : AppSettings.Account1Number;
            string saajanBic = (this.Bic.Length > 0) ? this.Bic : AppSettings.Account1Bic;
            int vasen = 40;
            int oikea = width - 40;
            int keski = vasen + ((oikea - vasen) / 2);
            int rivi = 40;
            // The form is cut from the page along the top line.
            graphics.DrawLine(paksuViiva, (float) vasen, (float) alkuY, (float) oikea, (float) alkuY);
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_saajan_tili"), otsikkoFontti, Brushes.Black, (float) (vasen + 2), (float) (alkuY + 2));
            graphics.DrawString(saajanTili, arvoFontti, Brushes.Black, (float) (vasen + 100), (float) (alkuY + 12));
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_bic"), otsikkoFontti, Brushes.Black, (float) (keski + 2), (float) (alkuY + 2));
            graphics.DrawString(saajanBic, arvoFontti, Brushes.Black, (float) (keski + 40), (float) (alkuY + 12));
            graphics.DrawLine(viiva, (float) vasen, (float) (alkuY + rivi), (float) oikea, (float) (alkuY + rivi));
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_saaja"), otsikkoFontti, Brushes.Black, (float) (vasen + 2), (float) (alkuY + rivi + 2));
            graphics.DrawString(saajanNimi, arvoFontti, Brushes.Black, (float) (vasen + 100), (float) (alkuY + rivi + 12));
            graphics.DrawLine(viiva, (float) vasen, (float) (alkuY + (2 * rivi)), (float) keski, (float) (alkuY + (2 * rivi)));
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_maksaja"), otsikkoFontti, Brushes.Black, (float) (vasen + 2), (float) (alkuY + (2 * rivi) + 2));
            if (maksaja != null)
            {
                int maksajaY = alkuY + (2 * rivi) + 12;
                string nimi = (maksaja.Teksti6.Length > 0) ? maksaja.Teksti6 : (maksaja.Etunimi + " " + maksaja.Sukunimi);
                graphics.DrawString(nimi, arvoFontti, Brushes.Black, (float) (vasen + 100), (float) maksajaY);
                graphics.DrawString(maksaja.Lahiosoite, arvoFontti, Brushes.Black, (float) (vasen + 100), (float) (maksajaY + 16));
                graphics.DrawString(maksaja.Postinumero + " " + maksaja.Postipaikka, arvoFontti, Brushes.Black, (float) (vasen + 100), (float) (maksajaY + 32));
            }
            int alaosaY = alkuY + (5 * rivi);
            graphics.DrawLine(viiva, (float) keski, (float) (alkuY + rivi), (float) keski, (float) (alaosaY + rivi));
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_viitenumero"), otsikkoFontti, Brushes.Black, (float) (keski + 2), (float) (alkuY + (3 * rivi) + 2));
            graphics.DrawString(this.tulostaViitenumero(), lihavaFontti, Brushes.Black, (float) (keski + 100), (float) (alkuY + (3 * rivi) + 12));
            graphics.DrawLine(viiva, (float) keski, (float) (alkuY + (3 * rivi)), (float) oikea, (float) (alkuY + (3 * rivi)));
            graphics.DrawLine(viiva, (float) vasen, (float) alaosaY, (float) oikea, (float) alaosaY);
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_erapaiva"), otsikkoFontti, Brushes.Black, (float) (keski + 2), (float) (alaosaY + 2));
            graphics.DrawString(this.Erapaiva.ToShortDateString(), lihavaFontti, Brushes.Black, (float) (keski + 60), (float) (alaosaY + 12));
            int euroX = keski + ((oikea - keski) / 2);
            graphics.DrawLine(viiva, (float) euroX, (float) alaosaY, (float) euroX, (float) (alaosaY + rivi));
            graphics.DrawString(Language.Translate("Lasku", "tilisiirto_euro"), otsikkoFontti, Brushes.Black, (float) (euroX + 2), (float) (alaosaY + 2));
            graphics.DrawString(maksettavaa.ToString("f2"), lihavaFontti, Brushes.Black, (float) (euroX + 60), (float) (alaosaY + 12));
            graphics.DrawLine(viiva, (float) vasen, (float) (alaosaY + rivi), (float) oikea, (float) (alaosaY + rivi));
            if (maksettavaa > 0)
            {
                string viivakoodi = Virtuaaliviivakoodi.LuoViivakoodi(saajanTili, (decimal) Math.Round(maksettavaa, 2), this.Viitenumero, this.Erapaiva);
                if (viivakoodi != null)
                {
                    graphics.DrawString(Language.Translate("Lasku", "tilisiirto_virtuaaliviivakoodi") + " " + viivakoodi, otsikkoFontti, Brushes.Black, (float) (vasen + 2), (float) (alaosaY + rivi + 6));
                }
            }
        }

        /// <summary>
        /// A receipt for a narrow receipt printer: one column about 7 cm wide, all rows on one
        /// page.
        /// </summary>
        private void tulostaKapeaKuitti(PrintPageEventArgs e, List<Laskutapahtuma> rivit, List<Maksusuoritus> suoritukset)
        {
            Graphics graphics = e.Graphics;
            Font fontti = new Font("Arial", 8f);
            Font lihavaFontti = new Font("Arial", 8f, FontStyle.Bold);
            Font otsikkoFontti = new Font("Arial", 11f, FontStyle.Bold);
            StringFormat oikealle = new StringFormat {
                Alignment = StringAlignment.Far
            };
            int vasen = 10;
            int leveys = 260;
            int rivivali = 14;
            int y = 10;
            e.HasMorePages = false;
            foreach (string teksti in new string[] { AppSettings.CompanyName, AppSettings.CompanyAddress, (AppSettings.CompanyPostalCode + " " + AppSettings.CompanyCity).Trim(), AppSettings.CompanyPhone })
            {
                if (teksti.Length > 0)
                {
                    graphics.DrawString(teksti, (y == 10) ? lihavaFontti : fontti, Brushes.Black, (float) vasen, (float) y);
                    y += rivivali;
                }
            }
            if (AppSettings.CompanyBusinessId.Length > 0)
            {
                graphics.DrawString(Language.Translate("Lasku", "tulostus_ytunnus") + ": " + AppSettings.CompanyBusinessId, fontti, Brushes.Black, (float) vasen, (float) y);
                y += rivivali;
            }
            y += rivivali;
            graphics.DrawString(Language.Translate("Lasku", "tulostus_otsikko_kuitti"), otsikkoFontti, Brushes.Black, (float) vasen, (float) y);
            y += 20;
            graphics.DrawString(Language.Translate("Lasku", "tulostus_laskun_numero") + " " + this.annaNaytettavaLaskuId(), fontti, Brushes.Black, (float) vasen, (float) y);
            y += rivivali;
            graphics.DrawString(Language.Translate("Lasku", "tulostus_laskun_paiva") + " " + this.Paivamaara.ToShortDateString(), fontti, Brushes.Black, (float) vasen, (float) y);
            y += rivivali;
            graphics.DrawLine(Pens.Black, (float) vasen, (float) y, (float) (vasen + leveys), (float) y);
            y += 4;
            foreach (Laskutapahtuma rivi in rivit)
            {
                double maara = (rivi.MaaraYht == 0) ? 1.0 : rivi.MaaraYht;
                double yhteensa = rivi.Hinta * (1.0 - (((double) rivi.Ale_prosentti) / 100.0));
                graphics.DrawString(AppHelpers.TrimTextToWidth(graphics, fontti, rivi.tapahtumanTyyppi(true), leveys), fontti, Brushes.Black, (float) vasen, (float) y);
                y += rivivali;
                string erittely = maara.ToString("f1") + " x " + (rivi.Hinta / maara).ToString("f2");
                if (rivi.Ale_prosentti != 0)
                {
                    erittely = erittely + " -" + rivi.Ale_prosentti + " %";
                }
                graphics.DrawString(erittely, fontti, Brushes.Black, (float) (vasen + 10), (float) y);
                graphics.DrawString(yhteensa.ToString("f2"), fontti, Brushes.Black, new RectangleF((float) vasen, (float) y, (float) leveys, (float) rivivali), oikealle);
                y += rivivali;
            }
            graphics.DrawLine(Pens.Black, (float) vasen, (float) y, (float) (vasen + leveys), (float) y);
            y += 4;
            double[] loppusumma = this.laskunLoppusumma(rivit);
            graphics.DrawString(Language.Translate("Lasku", "tulostus_loppusumma"), lihavaFontti, Brushes.Black, (float) vasen, (float) y);
            graphics.DrawString(loppusumma[0].ToString("f2"), lihavaFontti, Brushes.Black, new RectangleF((float) vasen, (float) y, (float) leveys, (float) rivivali), oikealle);
            y += rivivali;
            SortedDictionary<int, double> alvKannat = new SortedDictionary<int, double>();
            foreach (Laskutapahtuma rivi in rivit)
            {
                double veroton = (rivi.Hinta / (1.0 + (((double) rivi.Alv) / 100.0))) * (1.0 - (((double) rivi.Ale_prosentti) / 100.0));
                if (!alvKannat.ContainsKey(rivi.Alv))
                {
                    alvKannat[rivi.Alv] = 0.0;
                }
                alvKannat[rivi.Alv] += veroton * (((double) rivi.Alv) / 100.0);
            }
            foreach (KeyValuePair<int, double> kanta in alvKannat)
            {
                graphics.DrawString(Language.Translate("Lasku", "tulostus_alv_kanta") + " " + kanta.Key + " %", fontti, Brushes.Black, (float) vasen, (float) y);
                graphics.DrawString(kanta.Value.ToString("f2"), fontti, Brushes.Black, new RectangleF((float) vasen, (float) y, (float) leveys, (float) rivivali), oikealle);
                y += rivivali;
            }
            y += rivivali;
            graphics.DrawString(Language.Translate("Lasku", "tulostus_maksettu") + " " + Language.Translate("Laskulomake", "maksutapa_" + this.Maksutapa_id), fontti, Brushes.Black, (float) vasen, (float) y);
            graphics.DrawString(this.maksettuYhteensa(rivit, suoritukset).ToString("f2"), fontti, Brushes.Black, new RectangleF((float) vasen, (float) y, (float) leveys, (float) rivivali), oikealle);
        }

        public int Lasku_id
        {
            get { return this.lasku_id; }
            set { this.lasku_id = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Asiakas_id
        {
            get { return this.asiakas_id; }
            set { this.asiakas_id = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Maksaja_id
        {
            get { return this.maksaja_id; }
            set { this.maksaja_id = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Tyontekija_id
        {
            get { return this.tyontekija_id; }
            set { this.tyontekija_id = AppHelpers.NullSafeSetter<int>(value); }
        }

        public DateTime Paivamaara
        {
            get { return this.paivamaara; }
            set { this.paivamaara = AppHelpers.NullSafeSetter<DateTime>(value); }
        }

        public DateTime Erapaiva
        {
            get { return this.erapaiva; }
            set { this.erapaiva = AppHelpers.NullSafeSetter<DateTime>(value); }
        }

        public string Viitenumero
        {
            get { return this.viitenumero; }
            set { this.viitenumero = AppHelpers.NullSafeSetter<string>(value); }
        }

        public string Saaja
        {
            get { return this.saaja; }
            set { this.saaja = AppHelpers.NullSafeSetter<string>(value); }
        }

        public string Tilinumero
        {
            get { return this.tilinumero; }
            set { this.tilinumero = AppHelpers.NullSafeSetter<string>(value); }
        }

        public string Pankin_nimi
        {
            get { return this.pankin_nimi; }
            set { this.pankin_nimi = AppHelpers.NullSafeSetter<string>(value); }
        }

        public string Bic
        {
            get { return this.bic; }
            set { this.bic = AppHelpers.NullSafeSetter<string>(value); }
        }

        public int Laskun_lahetys_tapa
        {
            get { return this.laskun_lahetys_tapa; }
            set { this.laskun_lahetys_tapa = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Maksutapa_id
        {
            get { return this.maksutapa_id; }
            set { this.maksutapa_id = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Lahetetty
        {
            get { return this.lahetetty; }
            set { this.lahetetty = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Perinnassa
        {
            get { return this.perinnassa; }
            set { this.perinnassa = AppHelpers.NullSafeSetter<int>(value); }
        }

        /// <summary>
        /// Nonzero on an old invoice marked paid without payment rows.
        /// </summary>
        public int Maksettu
        {
            get { return this.maksettu; }
            set { this.maksettu = AppHelpers.NullSafeSetter<int>(value); }
        }

        /// <summary>
        /// Stored column maksettu_summa: the amount paid on an invoice marked paid, 0 meaning the
        /// whole total.
        /// </summary>
        public double Maksettu_summa
        {
            get { return this.maksettu_summa; }
            set { this.maksettu_summa = AppHelpers.NullSafeSetter<double>(value); }
        }

        /// <summary>
        /// The same value as Maksettu_summa, under the name the invoice form uses.
        /// </summary>
        public double MaksettuSumma
        {
            get { return this.maksettu_summa; }
            set { this.maksettu_summa = AppHelpers.NullSafeSetter<double>(value); }
        }

        public double Summa
        {
            get { return this.summa; }
            set { this.summa = AppHelpers.NullSafeSetter<double>(value); }
        }

        public string Lisatiedot1
        {
            get { return this.lisatiedot1; }
            set { this.lisatiedot1 = AppHelpers.NullSafeSetter<string>(value); }
        }

        public string Lisatiedot2
        {
            get { return this.lisatiedot2; }
            set { this.lisatiedot2 = AppHelpers.NullSafeSetter<string>(value); }
        }

        public int Tulosta_lisatiedot
        {
            get { return this.tulosta_lisatiedot; }
            set { this.tulosta_lisatiedot = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Tulosta_yht_henkilon_nimi
        {
            get { return this.tulosta_yht_henkilon_nimi; }
            set { this.tulosta_yht_henkilon_nimi = AppHelpers.NullSafeSetter<int>(value); }
        }

        public int Poistettu
        {
            get { return this.poistettu; }
            set { this.poistettu = AppHelpers.NullSafeSetter<int>(value); }
        }

        public DateTime Aikatunniste
        {
            get { return this.aikatunniste; }
            set { this.aikatunniste = AppHelpers.NullSafeSetter<DateTime>(value); }
        }

        /// <summary>
        /// Set before printing: the page is then a receipt. Not stored.
        /// </summary>
        public bool Kuitti
        {
            get { return this.kuitti; }
            set { this.kuitti = value; }
        }
    }
}
