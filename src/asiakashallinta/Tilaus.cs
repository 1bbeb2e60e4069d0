namespace asiakashallinta
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Utils.MessageBoxExLib;

    /// <summary>
    /// An order record that can be stored as a DataRow and synchronised. It also prints itself page
    /// by page through static print state shared by all instances.
    /// </summary>
    public class Tilaus : Tietotyyppi
    {
        public int TulostusSivu;
        public int TapahtumiaTulostettu;
        private int id;
        private int asiakas_id;
        private int maksaja_id;
        private int tyontekija_id;
        private DateTime paivamaara;
        private int lahetystapa;
        private int maksutapa;
        private int lahetetty;
        private int tila;
        private string lisatiedot = "";
        private string lisatiedot2 = "";
        private int tulosta_lisatiedot;
        private int tulosta_yht_henkilon_nimi;
        private int poistettu;
        private DateTime aikatunniste;
        private static int PystyrajaEkallaSivulla;
        private static int PystyrajaMuillaSivuilla;
        private static List<Tilaus> tulostettavat;
        private static List<TilattuTuote> tulostettavat_tapahtumat;
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Tilaus));
        private static int tulostettava;

        public Tilaus()
        {
        }

        public Tilaus(DataRow row)
        {
            this.lueDataRow(row);
        }

        public override int annaId()
        {
            return this.id;
        }

        public int annaNaytettavaId()
        {
            // Negative ids are shown as -id + 20000 and other ids as id + 2000. For example, id -5
            // is shown as 20005 and id 5 as 2005.
            return ((this.Id < 0) ? (-this.Id + 20000) : (this.Id + 2000));
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override DataRow annaDataRow()
        {
            return this.annaDataRow(SessionManager.annaTaulu(typeof(Tilaus)));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            DataRow row = taulu.NewRow();
            row["id"] = this.id;
            row["asiakas_id"] = this.asiakas_id;
            row["maksaja_id"] = this.maksaja_id;
            row["tyontekija_id"] = this.tyontekija_id;
            // Dates are stored in the sortable "s" format, yyyy-MM-ddTHH:mm:ss, which lueDataRow
            // reads back with Convert.ToDateTime.
            row["paivamaara"] = this.paivamaara.ToString("s");
            row["lahetystapa"] = this.lahetystapa;
            row["maksutapa"] = this.maksutapa;
            row["lahetetty"] = this.lahetetty;
            row["tila"] = this.tila;
            row["lisatiedot"] = this.lisatiedot;
            row["lisatiedot2"] = this.lisatiedot2;
            row["tulosta_lisatiedot"] = this.tulosta_lisatiedot;
            row["tulosta_yht_henkilon_nimi"] = this.tulosta_yht_henkilon_nimi;
            row["poistettu"] = this.poistettu;
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            return row;
        }

        public override string annaIdSarakkeenNimi()
        {
            return "Id";
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        public static string[,] luoXpsPdf(List<Tilaus> lista, List<TilattuTuote> tapahtumat, bool postita)
        {
            string kansio;
            Tilaus.tulostettavat = lista;
            Tilaus.tulostettavat_tapahtumat = tapahtumat;
            if (Tilaus.tulostettavat.Count == 0)
            {
                return null;
            }
            if (postita)
            {
                kansio = Path.GetTempPath();
                // GetTempPath ends with a separator, so it is removed here. A separator is added
                // back when the file paths are built.
                kansio = kansio.Substring(0, kansio.Length - 1);
            }
            else
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog {
                    SelectedPath = AppSettings.MailFolder,
                    Description = Language.Translate("Tilaus", "xpspdf_valitse_kansio")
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
            // tulostettava is shared with the static PrintPage handler, so it must be set before
            // each Print() call and must not change until that call returns.
            Tilaus.tulostettava = 0;
            while (Tilaus.tulostettava < Tilaus.tulostettavat.Count)
            {
                try
                {
                    // The page and row counters are reset so that an order printed earlier starts
                    // again from page 1 and row 0.
                    Tilaus.tulostettavat[Tilaus.tulostettava].TulostusSivu = 0;
                    Tilaus.tulostettavat[Tilaus.tulostettava].TapahtumiaTulostettu = 0;
                    PrintDocument document = new PrintDocument();
                    document.PrintPage += new PrintPageEventHandler(Tilaus.tulostaTiedostoon);
                    document.PrinterSettings.PrintToFile = true;
                    document.PrinterSettings.PrinterName = "Microsoft XPS Document Writer";
                    // The XPS file name must match the one built again in the conversion loop
                    // below. Both use annaTiedostonimi(), which looks the customer up again each
                    // time.
                    document.PrinterSettings.PrintFileName = kansio + Path.DirectorySeparatorChar.ToString() + Tilaus.tulostettavat[Tilaus.tulostettava].annaTiedostonimi() + ".xps";
                    PaperSize a4 = null;
                    foreach (PaperSize koko in document.PrinterSettings.PaperSizes)
                    {
                        if (koko.Kind == PaperKind.A4)
                        {
                            a4 = koko;
                            break;
                        }
                    }
                    // Without an A4 paper size the whole batch stops and returns null. Files from
                    // orders already printed are left in the folder.
                    if (a4 == null)
                    {
                        log.Error("XPS/PDF tulostus: ei A4 paperia");
                        MessageBoxEx viesti = SessionManager.CreateMessageBox();
                        viesti.Caption = Language.Translate("Tilaus", "xpspdf_ei_a4_otsikko");
                        viesti.Text = Language.Translate("Tilaus", "xpspdf_ei_a4");
                        viesti.Show();
                        return null;
                    }
                    document.DefaultPageSettings.PaperSize = a4;
                    document.Print();
                }
                catch (Exception)
                {
                    log.Error("XPS/PDF tulostus: ei XPS tulostinta");
                    MessageBoxEx virheViesti = SessionManager.CreateMessageBox();
                    virheViesti.Caption = Language.Translate("Tilaus", "xpspdf_ei_ole_otsikko");
                    virheViesti.Text = Language.Translate("Tilaus", "xpspdf_ei_ole");
                    virheViesti.Show();
                    return null;
                }
                Tilaus.tulostettava++;
            }
            // Each row holds the recipient e-mail in column 0, which is empty when no customer is
            // found, and the PDF path in column 1. The order matches the order of the input list.
            string[,] tiedostot = new string[Tilaus.tulostettavat.Count, 2];
            Tilaus.tulostettava = 0;
            while (Tilaus.tulostettava < Tilaus.tulostettavat.Count)
            {
                Tilaus tilaus = Tilaus.tulostettavat[Tilaus.tulostettava];
                string xpsTiedosto = kansio + Path.DirectorySeparatorChar.ToString() + tilaus.annaTiedostonimi() + ".xps";
                string pdfTiedosto = kansio + Path.DirectorySeparatorChar.ToString() + tilaus.annaTiedostonimi() + ".pdf";
                try
                {
                    AppHelpers.ConvertXpsToPdf(xpsTiedosto, pdfTiedosto);
                }
                catch (Exception exception)
                {
                    log.Error(exception.ToString());
                    MessageBoxEx muunnosViesti = SessionManager.CreateMessageBox();
                    muunnosViesti.Caption = Language.Translate("Tilaus", "xpspdf_muunnosvirhe_otsikko");
                    muunnosViesti.Text = Language.Translate("Tilaus", "xpspdf_muunnosvirhe");
                    muunnosViesti.Show();
                    return null;
                }
                tiedostot[Tilaus.tulostettava, 0] = tilaus.annaSahkoposti();
                tiedostot[Tilaus.tulostettava, 1] = pdfTiedosto;
                Tilaus.tulostettava++;
            }
            // A completion message is shown only for saving to a folder. When mailing, the caller
            // gets just the file list.
            if (!postita)
            {
                MessageBoxEx valmisViesti = SessionManager.CreateMessageBox();
                valmisViesti.Caption = Language.Translate("Tilaus", "xpspdf_valmis_otsikko");
                valmisViesti.Text = Language.Translate("Tilaus", "xpspdf_valmis") + kansio;
                valmisViesti.Show();
            }
            return tiedostot;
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

        private static void tulostaTiedostoon(object sender, PrintPageEventArgs e)
        {
            // This is the PrintPage handler. It finds the order being printed through the static
            // index tulostettava, which luoXpsPdf keeps pointing at the current document. A new
            // document must not start printing before this one finishes, or the index would point
            // at the wrong order.
            Tilaus tilaus = Tilaus.tulostettavat[Tilaus.tulostettava];
            CustomerDao2 asiakasDao = new CustomerDao2();
            Asiakas asiakas = asiakasDao.annaIdlla(tilaus.Asiakas_id);
            Asiakas maksaja = null;
            // A payer id of 0 or -1 means there is no separate payer.
            if ((tilaus.Maksaja_id != 0) && (tilaus.Maksaja_id != -1))
            {
                maksaja = asiakasDao.annaIdlla(tilaus.Maksaja_id);
            }
            if (asiakas == null)
            {
                asiakas = new Asiakas {
                    Etunimi = "EI LÖYDY",
                    Sukunimi = "ASIAKASTA"
                };
            }
            List<TilattuTuote> rivit = new List<TilattuTuote>();
            foreach (TilattuTuote rivi in Tilaus.tulostettavat_tapahtumat)
            {
                // Only rows that belong to this order and are not marked deleted are passed on.
                // Because of this, Loppusumma itself does no filtering.
                if ((tilaus.Id == rivi.Tilaus_id) && (rivi.Poistettu != 1))
                {
                    rivit.Add(rivi);
                }
            }
            tilaus.tulostaTilaus(e, asiakas, maksaja, rivit);
        }

        private void tulostaAlaosa(PrintPageEventArgs e, Asiakas asiakas, int vali, List<TilattuTuote> rivit)
        {
            Graphics graphics;
            int height;
            int tasausLeveys;
            string[] lisatietoRivit;
            string alatunniste;
            Font alatunnisteFontti;
            Font normaaliFontti;
            Font lihavaFontti;
            string summa;
            int sarakeX;
            double[] loppusumma;
            graphics = e.Graphics;
            height = e.PageBounds.Height;
            tasausLeveys = 60;
            alatunnisteFontti = new Font("Arial", 8f);
            normaaliFontti = new Font("Arial", 10f);
            lihavaFontti = new Font("Arial", 10f, FontStyle.Bold);
            // HasMorePages is true only when tulostaTilaus stops because of a page break. In that
            // case a note is drawn saying the order continues.
            if (e.HasMorePages)
            {
                graphics.DrawString(Language.Translate("Tilaus", "tulostus_jatkuu_seuraavalla"), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                vali += 20;
            }
            if (rivit.Count > 0)
            {
                vali += 20;
                graphics.DrawString(Language.Translate("Tilaus", "tulostus_loppusumma"), lihavaFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                loppusumma = this.Loppusumma(rivit);
                summa = loppusumma[1].ToString("f2");
                sarakeX = this.sarakkeenX("x_sarake_veroton_yht");
                if (AppSettings.Tasaa_laskun_summat_oikealle)
                {
                    // This uses the same 60-pixel right alignment as the row amounts, so the
                    // totals line up with the columns above them.
                    sarakeX += Math.Max(0, tasausLeveys - ((int) graphics.MeasureString(summa, normaaliFontti).Width));
                }
                graphics.DrawString(summa, normaaliFontti, Brushes.Black, (float) sarakeX, (float) vali);
                graphics.DrawString(loppusumma[2].ToString("f2"), normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) vali);
                summa = loppusumma[0].ToString("f2");
                sarakeX = this.sarakkeenX("x_sarake_yhteensa");
                if (AppSettings.Tasaa_laskun_summat_oikealle)
                {
                    sarakeX += Math.Max(0, tasausLeveys - ((int) graphics.MeasureString(summa, normaaliFontti).Width));
                }
                graphics.DrawString(summa, lihavaFontti, Brushes.Black, (float) sarakeX, (float) vali);
                vali += 20;
            }
            // Bit 2 of Tulosta_lisatiedot prints Lisatiedot2 below the totals. Bit 1 prints
            // Lisatiedot above the rows on page 1.
            if ((this.Tulosta_lisatiedot & 2) != 0)
            {
                vali += 20;
                lisatietoRivit = AppHelpers.WrapTextMeasured(this.Lisatiedot2, 770, graphics, normaaliFontti);
                for (int i = 0; i < lisatietoRivit.Length; i++)
                {
                    string lisatietoRivi = lisatietoRivit[i];
                    graphics.DrawString(lisatietoRivi, normaaliFontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) vali);
                    vali += 20;
                }
            }
            // Each company field that is filled in is joined with ", ". The separator is added
            // only once something is already in the string, so the footer never starts with a
            // comma.
            alatunniste = AppSettings.CompanyName;
            if (AppSettings.CompanyBusinessId.Length > 0)
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = (alatunniste + Language.Translate("Tilaus", "tulostus_ytunnus") + " ") + AppSettings.CompanyBusinessId;
            }
            if (AppSettings.CompanyAddress.Length > 0)
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = alatunniste + AppSettings.CompanyAddress;
            }
            if ((AppSettings.CompanyCity.Length > 0) || (AppSettings.CompanyPostalCode.Length > 0))
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = (alatunniste + AppSettings.CompanyPostalCode + " ") + AppSettings.CompanyCity;
            }
            if (AppSettings.CompanyPhone.Length > 0)
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = alatunniste + "Puh " + AppSettings.CompanyPhone;
            }
            if (AppSettings.CompanyFax.Length > 0)
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = alatunniste + "Fax " + AppSettings.CompanyFax;
            }
            if (AppSettings.CompanyEmail.Length > 0)
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = alatunniste + AppSettings.CompanyEmail;
            }
            if (AppSettings.CompanyWebsite.Length > 0)
            {
                if (alatunniste.Length > 0)
                {
                    alatunniste = alatunniste + ", ";
                }
                alatunniste = alatunniste + AppSettings.CompanyWebsite;
            }
            // The footer is always drawn 30 pixels above the bottom of the page, whatever the
            // value of vali.
            graphics.DrawString(alatunniste, alatunnisteFontti, Brushes.Black, (float) 20f, (float) (height - 30));
        }

        public override void lueDataRow(DataRow row)
        {
            this.Id = Convert.ToInt32(row["id"].ToString());
            this.Asiakas_id = Convert.ToInt32(row["asiakas_id"].ToString());
            this.Maksaja_id = Convert.ToInt32(row["maksaja_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(row["tyontekija_id"].ToString());
            this.Paivamaara = Convert.ToDateTime(row["paivamaara"]);
            this.Lahetystapa = Convert.ToInt32(row["lahetystapa"].ToString());
            this.Maksutapa = Convert.ToInt32(row["maksutapa"].ToString());
            this.Lahetetty = Convert.ToInt32(row["lahetetty"].ToString());
            this.Tila = Convert.ToInt32(row["tila"].ToString());
            this.Lisatiedot = row["lisatiedot"].ToString();
            this.Lisatiedot2 = row["lisatiedot2"].ToString();
            this.Tulosta_lisatiedot = Convert.ToInt32(row["tulosta_lisatiedot"].ToString());
            this.Tulosta_yht_henkilon_nimi = Convert.ToInt32(row["tulosta_yht_henkilon_nimi"].ToString());
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
        }

        public string annaTiedostonimi()
        {
            // Any character that is not allowed in a file name is removed. Spaces are changed to
            // underscores first so that the words stay apart.
            string pattern = string.Format("[{0}]", Regex.Escape(new string(Path.GetInvalidFileNameChars())));
            Regex regex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.Singleline);
            int naytettavaId = this.annaNaytettavaId();
            Asiakas asiakas = null;
            CustomerDao2 asiakasDao = new CustomerDao2();
            // A payer id of 0 means there is none. If the payer is not found, the customer's name
            // is used instead.
            if (this.Maksaja_id != 0)
            {
                asiakas = asiakasDao.annaIdlla(this.Maksaja_id);
            }
            if (asiakas == null)
            {
                asiakas = asiakasDao.annaIdlla(this.Asiakas_id);
            }
            string nimi;
            if (asiakas == null)
            {
                // When no customer is found, the name has the form Tilaus_<id>_<yyyyMMdd>.
                // Example: Tilaus_2005_20240131.
                nimi = "Tilaus_" + naytettavaId.ToString() + "_" + this.Paivamaara.ToString("yyyyMMdd");
            }
            else
            {
                if (asiakas.Teksti6.Length > 0)
                {
                    nimi = asiakas.Teksti6;
                }
                else
                {
                    nimi = asiakas.Sukunimi + "_" + asiakas.Etunimi;
                }
                nimi = "Tilaus_" + naytettavaId.ToString() + "_" + nimi + "_" + this.Paivamaara.ToString("yyyyMMdd");
            }
            nimi = nimi.Replace(' ', '_');
            return regex.Replace(nimi, "");
        }

        public string annaSahkoposti()
        {
            CustomerDao2 asiakasDao = new CustomerDao2();
            Asiakas asiakas = null;
            if (this.Maksaja_id != 0)
            {
                asiakas = asiakasDao.annaIdlla(this.Maksaja_id);
            }
            if (asiakas == null)
            {
                asiakas = asiakasDao.annaIdlla(this.Asiakas_id);
            }
            if (asiakas == null)
            {
                return "";
            }
            return asiakas.Sahkoposti;
        }

        /// <summary>
        /// The total includes VAT. Hinta is taken to include VAT, and only the discount is applied.
        /// Example: Hinta 100 with a 10 % discount gives 90.
        /// </summary>
        public double kokonaisSumma(List<TilattuTuote> tapahtumat)
        {
            double hinta = 0.0;
            foreach (TilattuTuote rivi in tapahtumat)
            {
                if ((rivi.Poistettu == 0) && (rivi.Tilaus_id == this.Id))
                {
                    hinta += rivi.Hinta * ((100.0 - rivi.Ale_prosentti) / 100.0);
                }
            }
            return hinta;
        }

        /// <summary>
        /// The discounted price is divided by 1 + Alv/100. Example: 90 at 24 % VAT gives 72.58.
        /// </summary>
        public double kokonaisSummaVeroton(List<TilattuTuote> tapahtumat)
        {
            double summa = 0.0;
            foreach (TilattuTuote rivi in tapahtumat)
            {
                if ((rivi.Poistettu == 0) && (rivi.Tilaus_id == this.Id))
                {
                    double alennettu = rivi.Hinta * ((100.0 - rivi.Ale_prosentti) / 100.0);
                    summa += alennettu / (1.0 + (((double) rivi.Alv) / 100.0));
                }
            }
            return summa;
        }

        /// <summary>
        /// Returns [0] the total with VAT, [1] the total without VAT and [2] the VAT amount. Each
        /// row removes VAT, applies the discount and adds VAT back. Example: Hinta 124, Alv 24,
        /// discount 10 % gives 111.60, 90.00 and 21.60. Deleted rows are not filtered out here, so
        /// the caller must filter them.
        /// </summary>
        public double[] Loppusumma(List<TilattuTuote> tapahtumat)
        {
            double[] summat = new double[3];
            foreach (TilattuTuote rivi in tapahtumat)
            {
                double veroton = rivi.Hinta / (1.0 + (((double) rivi.Alv) / 100.0));
                double verotonAlennettu = veroton * (1.0 - (rivi.Ale_prosentti / 100.0));
                double verollinen = verotonAlennettu * (1.0 + (((double) rivi.Alv) / 100.0));
                summat[0] += verollinen;
                summat[1] += verotonAlennettu;
                summat[2] += verollinen - verotonAlennettu;
            }
            return summat;
        }

        public override bool onkoSynkronoitavissa()
        {
            // The object can be synchronised only when every referenced id is at least -1.
            return ((this.Asiakas_id > -2) && (this.Maksaja_id > -2)) && (this.Tyontekija_id > -2);
        }

        /// <summary>
        /// A local id is replaced by its network id. For a customer type, both the customer and the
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
            List<Type> list = new List<Type>();
            list.Add(typeof(Asiakas));
            list.Add(typeof(Tyontekija));
            return list;
        }

        /// <summary>
        /// The customer is matched as the customer or the payer (used when customers are merged).
        /// </summary>
        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                string[] wherelauseet = new string[2];
                wherelauseet[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                wherelauseet[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;
                return wherelauseet;
            }
            return null;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        public override void asetaId(int uusiId)
        {
            this.id = uusiId;
        }

        public void tulostaTilaus(PrintPageEventArgs e, Asiakas asiakas, Asiakas maksaja, List<TilattuTuote> rivit)
        {
            // When a separate payer exists, the address block and customer number are printed for
            // the payer. The original customer is kept as the contact person and may appear above
            // it with a "c/o" line.
            Asiakas yhteyshenkilo = asiakas;
            if (maksaja != null)
            {
                asiakas = maksaja;
            }
            int rivivali = 10 + AppSettings.InvoicePrintFontSize;
            int rivinY = 320;
            int tasausLeveys = 60;
            // TulostusSivu counts the pages of this order and is reset to 0 by luoXpsPdf before
            // each print. The page number decides which limit applies, whether Lisatiedot is
            // printed, and whether the totals block is drawn.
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
            // Page 1 reserves 130 pixels at the bottom for the totals and footer, and later pages
            // reserve 100. These are static fields, so every page of a print job recomputes them
            // from the current order.
            Tilaus.PystyrajaEkallaSivulla = height - 130;
            Tilaus.PystyrajaMuillaSivuilla = height - 100;
            if ((this.Tulosta_lisatiedot & 2) != 0)
            {
                // The first-page limit moves up by one pixel for every 5 characters of
                // Lisatiedot2, which is drawn below the rows. For example, 1000 characters raise
                // it by 200 pixels. It never goes below 300 pixels.
                Tilaus.PystyrajaEkallaSivulla -= this.Lisatiedot2.Length / 5;
            }
            if (Tilaus.PystyrajaEkallaSivulla < 300)
            {
                Tilaus.PystyrajaEkallaSivulla = 300;
            }
            ITilattuTuoteDAO tilattutuotedao = SessionManager.annaTilattuTuoteDAO();
            ITuoteDao tuoteDao = SessionManager.annaTuoteDAO();
            if (rivit == null)
            {
                rivit = tilattutuotedao.annaTilauksella(this.Id);
            }
            Image logo = null;
            // The logo is looked for in the order gif, png, jpg, and the first file found is used.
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
            // With a logo, the company text starts at x 280 so that it sits to the right of the
            // logo, which is drawn at x 80.
            int yritysX = 80;
            if (logo != null)
            {
                graphics.DrawImage(logo, 80, 40);
                yritysX = 280;
            }
            // The company text is skipped only when a logo exists and the setting says to leave it
            // out. Without a logo the text is always printed.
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
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_ytunnus") + ": " + AppSettings.CompanyBusinessId, fontti, Brushes.Black, (float) yritysX, (float) 88f);
                }
            }
            graphics.DrawString(Language.Translate("Tilaus", "tulostus_otsikko"), otsikkoFontti, Brushes.Black, (float) (keskikohta + 85), (float) 60f);
            graphics.DrawString(Language.Translate("Tilaus", "tulostus_laskun_numero"), fontti, Brushes.Black, (float) (keskikohta + 85), (float) 100f);
            graphics.DrawString(Language.Translate("Tilaus", "tulostus_asiakasnumero"), fontti, Brushes.Black, (float) (keskikohta + 85), (float) 116f);
            graphics.DrawString(Language.Translate("Tilaus", "tulostus_laskun_paiva"), fontti, Brushes.Black, (float) (keskikohta + 85), (float) 132f);
            graphics.DrawString(Language.Translate("Tilaus", "tulostus_sivu"), fontti, Brushes.Black, (float) (keskikohta + 85), (float) 148f);
            int naytettavaId = this.annaNaytettavaId();
            graphics.DrawString(naytettavaId.ToString(), lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) 100f);
            // With online use enabled, a negative customer id is printed as its absolute value
            // followed by an "offline" label.
            if (LicenseForm.AllowOnline && ((asiakas != null) && (asiakas.Asiakas_id < 0)))
            {
                graphics.DrawString(Math.Abs(asiakas.Asiakas_id) + " " + Language.Translate("Tilaus", "tulostus_offline_id"), lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) 116f);
            }
            else if (asiakas != null)
            {
                graphics.DrawString(Math.Abs(asiakas.Asiakas_id).ToString(), lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) 116f);
            }
            else
            {
                graphics.DrawString("", lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) 116f);
            }
            graphics.DrawString(this.Paivamaara.ToShortDateString(), lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) 132f);
            graphics.DrawString(tulostusSivu.ToString(), lihavaFontti, Brushes.Black, (float) (keskikohta + 240), (float) 148f);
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
                graphics.DrawString(Language.Translate("Tilaus", "tulostus_ytunnus") + ": " + asiakas.Teksti7, osoiteFontti, Brushes.Black, (float) 80f, (float) osoiteY);
            }
            if ((tulostusSivu == 1) && ((this.Tulosta_lisatiedot & 1) != 0))
            {
                string[] lisatietoRivit = AppHelpers.WrapTextMeasured(this.Lisatiedot, 770, graphics, fontti);
                for (int j = 0; j < lisatietoRivit.Length; j++)
                {
                    string lisatietoRivi = lisatietoRivit[j];
                    graphics.DrawString(lisatietoRivi, fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                    rivinY += rivivali;
                }
                rivinY += rivivali;
            }
            if ((rivit.Count > 0) && (rivit.Count > this.TapahtumiaTulostettu))
            {
                // The 80 pixels are headroom for the column headings, the rule line and at least
                // one row. Page 1 uses the tighter first-page limit because it also has to hold
                // the totals and footer.
                if ((((rivinY + 80) < Tilaus.PystyrajaEkallaSivulla) && (tulostusSivu == 1)) || (((rivinY + 80) < Tilaus.PystyrajaMuillaSivuilla) && (tulostusSivu > 1)))
                {
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_tuote"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_veroton"), fontti, Brushes.Black, (float) (this.sarakkeenX("x_sarake_veroton") + 10), (float) rivinY);
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_kpl"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_kpl"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_alennus"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alennus"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_veroton_yht"), fontti, Brushes.Black, (float) (this.sarakkeenX("x_sarake_veroton_yht") + 7), (float) rivinY);
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_alv"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) rivinY);
                    graphics.DrawString(Language.Translate("Tilaus", "tulostus_sarake_yhteensa"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_yhteensa"), (float) rivinY);
                    rivinY += rivivali;
                    graphics.DrawLine(viiva, (float) 40f, (float) rivinY, (float) (width - 40), (float) rivinY);
                    rivinY += rivivali;
                    while (this.TapahtumiaTulostettu < rivit.Count)
                    {
                        // The page break is checked before a row is drawn, and a row with both a
                        // product and a description takes two line heights. The last row on a page
                        // can therefore reach one line height past the limit.
                        if (((rivinY >= Tilaus.PystyrajaEkallaSivulla) && (tulostusSivu == 1)) || ((rivinY >= Tilaus.PystyrajaMuillaSivuilla) && (tulostusSivu > 1)))
                        {
                            e.HasMorePages = true;
                            if (tulostusSivu == 1)
                            {
                                // The totals and footer are drawn only on page 1, even when the
                                // rows continue onto later pages. When this runs, HasMorePages is
                                // already true, so tulostaAlaosa also prints the "continues on
                                // next page" note.
                                this.tulostaAlaosa(e, asiakas, rivinY, rivit);
                            }
                            // Returning with HasMorePages set makes the print system call
                            // tulostusPage again for the next page. TapahtumiaTulostettu keeps its
                            // value, so the next page resumes from the first row not yet drawn.
                            return;
                        }
                        TilattuTuote rivi = rivit[this.TapahtumiaTulostettu];
                        double veroton = rivi.Hinta / (1.0 + (((double) rivi.Alv) / 100.0));
                        // Maara is the quantity. A quantity of 0 gives Infinity or NaN as the unit
                        // price.
                        double yksikkohinta = veroton / rivi.Maara;
                        double verotonAlennettu = veroton * (1.0 - (((double) rivi.Ale_prosentti) / 100.0));
                        // These calculations must stay the same as in Loppusumma, so that the
                        // printed rows add up to the printed totals.
                        double yhteensa = verotonAlennettu * (1.0 + (((double) rivi.Alv) / 100.0));
                        double alvMaara = yhteensa - verotonAlennettu;
                        string teksti = yksikkohinta.ToString("f2");
                        int sarakeX = this.sarakkeenX("x_sarake_veroton");
                        if (AppSettings.Tasaa_laskun_summat_oikealle)
                        {
                            // With right alignment the text moves right within a 60-pixel column.
                            // Text wider than 60 pixels is not moved.
                            sarakeX += Math.Max(0, tasausLeveys - ((int) graphics.MeasureString(teksti, fontti).Width));
                        }
                        graphics.DrawString(teksti, fontti, Brushes.Black, (float) sarakeX, (float) rivinY);
                        graphics.DrawString(rivi.Maara.ToString("f1"), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_kpl"), (float) rivinY);
                        graphics.DrawString(rivi.Ale_prosentti.ToString() + " %", fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alennus"), (float) rivinY);
                        teksti = verotonAlennettu.ToString("f2");
                        sarakeX = this.sarakkeenX("x_sarake_veroton_yht");
                        if (AppSettings.Tasaa_laskun_summat_oikealle)
                        {
                            sarakeX += Math.Max(0, tasausLeveys - ((int) graphics.MeasureString(teksti, fontti).Width));
                        }
                        graphics.DrawString(teksti, fontti, Brushes.Black, (float) sarakeX, (float) rivinY);
                        graphics.DrawString(alvMaara.ToString("f2") + " (" + rivi.Alv + " %)", fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_alv"), (float) rivinY);
                        teksti = yhteensa.ToString("f2");
                        sarakeX = this.sarakkeenX("x_sarake_yhteensa");
                        if (AppSettings.Tasaa_laskun_summat_oikealle)
                        {
                            sarakeX += Math.Max(0, tasausLeveys - ((int) graphics.MeasureString(teksti, fontti).Width));
                        }
                        graphics.DrawString(teksti, fontti, Brushes.Black, (float) sarakeX, (float) rivinY);
                        Tuote tuote = tuoteDao.annaIdlla(rivi.Tuote_id);
                        if (tuote != null)
                        {
                            graphics.DrawString(AppHelpers.TrimTextToWidth(graphics, fontti, tuote.Nimi, 360), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                        }
                        if (rivi.Lisatieto.Trim().Length > 0)
                        {
                            if (tuote == null)
                            {
                                graphics.DrawString(rivi.Lisatieto.Trim(), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                            }
                            else
                            {
                                rivinY += rivivali;
                                graphics.DrawString("   " + rivi.Lisatieto.Trim(), fontti, Brushes.Black, (float) this.sarakkeenX("x_sarake_palvelu"), (float) rivinY);
                            }
                        }
                        rivinY += rivivali;
                        this.TapahtumiaTulostettu++;
                    }
                    rivinY += rivivali;
                }
                else
                {
                    // The header block would not fit above the limit, so no rows are drawn on this
                    // page and everything is moved to the next one. TapahtumiaTulostettu stays
                    // unchanged. On page 2 and later rivinY starts again at 320, so the same check
                    // repeats each page if the lower limit is still too low.
                    e.HasMorePages = true;
                    if (tulostusSivu == 1)
                    {
                        this.tulostaAlaosa(e, asiakas, rivinY, rivit);
                    }
                    return;
                }
            }
            if (tulostusSivu == 1)
            {
                this.tulostaAlaosa(e, asiakas, rivinY, rivit);
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Asiakas_id
        {
            get
            {
                return this.asiakas_id;
            }
            set
            {
                this.asiakas_id = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Maksaja_id
        {
            get
            {
                return this.maksaja_id;
            }
            set
            {
                this.maksaja_id = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Tyontekija_id
        {
            get
            {
                return this.tyontekija_id;
            }
            set
            {
                this.tyontekija_id = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public DateTime Paivamaara
        {
            get
            {
                return this.paivamaara;
            }
            set
            {
                this.paivamaara = AppHelpers.NullSafeSetter<DateTime>(value);
            }
        }

        public int Lahetystapa
        {
            get
            {
                return this.lahetystapa;
            }
            set
            {
                this.lahetystapa = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Maksutapa
        {
            get
            {
                return this.maksutapa;
            }
            set
            {
                this.maksutapa = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Lahetetty
        {
            get
            {
                return this.lahetetty;
            }
            set
            {
                this.lahetetty = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Tila
        {
            get
            {
                return this.tila;
            }
            set
            {
                this.tila = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public string Lisatiedot
        {
            get
            {
                return this.lisatiedot;
            }
            set
            {
                this.lisatiedot = AppHelpers.NullSafeSetter<string>(value);
            }
        }

        public string Lisatiedot2
        {
            get
            {
                return this.lisatiedot2;
            }
            set
            {
                this.lisatiedot2 = AppHelpers.NullSafeSetter<string>(value);
            }
        }

        public int Tulosta_lisatiedot
        {
            get
            {
                return this.tulosta_lisatiedot;
            }
            set
            {
                this.tulosta_lisatiedot = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Tulosta_yht_henkilon_nimi
        {
            get
            {
                return this.tulosta_yht_henkilon_nimi;
            }
            set
            {
                this.tulosta_yht_henkilon_nimi = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public int Poistettu
        {
            get
            {
                return this.poistettu;
            }
            set
            {
                this.poistettu = AppHelpers.NullSafeSetter<int>(value);
            }
        }

        public DateTime Aikatunniste
        {
            get
            {
                return this.aikatunniste;
            }
            set
            {
                this.aikatunniste = AppHelpers.NullSafeSetter<DateTime>(value);
            }
        }
    }
}
