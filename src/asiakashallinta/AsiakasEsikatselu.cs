/*
 * Shows one customer's details as five rows, each a caption label beside a bordered value label.
 * Assigning Asiakas stores the customer and calls paivitaAsiakastiedot. That method first runs
 * paivitaKieli, which clears the values and translates the captions, and then fills the values.
 * Customers of type 3 get a different set of caption keys and a different mapping of customer
 * fields to rows.
 */
using System;
using System.Windows.Forms;

namespace asiakashallinta
{
    public partial class AsiakasEsikatselu : UserControl
    {
        private String formi = "AsiakasEsikatselu";

        public AsiakasEsikatselu()
        {
            InitializeComponent();
            // asiakas is still null at this point, so the default caption keys are used.
            paivitaKieli();
        }

        private void paivitaKieli()
        {
            // Because the values are cleared here, callers must fill values only after this method
            // has run, as paivitaAsiakastiedot does.
            tyhjennaAsiakastiedot();
            if (asiakas == null || asiakas.Tyyppi != 3)
            {
                label_osoite.Text = Language.Translate(formi, "label_osoite");
                label_nimi.Text = Language.Translate(formi, "label_nimi");
                label_puh.Text = Language.Translate(formi, "label_puh");
                label_email.Text = Language.Translate(formi, "label_email");
                label_sotu.Text = Language.Translate(formi, "label_sotu");
            }
            else
            {
                label_nimi.Text = Language.Translate(formi, "label_kentta1_tyyppi_3");
                label_puh.Text = Language.Translate(formi, "label_kentta2_tyyppi_3");
                label_osoite.Text = Language.Translate(formi, "label_kentta3_tyyppi_3");
                label_email.Text = Language.Translate(formi, "label_kentta4_tyyppi_3");
                label_sotu.Text = Language.Translate(formi, "label_kentta5_tyyppi_3");
            }
        }

        #region Asiakkaan syöttö

        private void paivitaAsiakastiedot()
        {
            if (asiakas != null)
            {
                paivitaKieli();
                // For type 3 the phone row shows annaSukupuoli() and the email row shows
                // Postipaikka, matching the kentta captions chosen in paivitaKieli.
                if (asiakas.Tyyppi != 3)
                {
                    label_nimi_sis.Text = asiakas.ToString();
                    label_puh_sis.Text = asiakas.Puhelinnumero;
                    label_osoite_sis.Text = asiakas.KokoOsoite;
                    label_email_sis.Text = asiakas.Sahkoposti;
                    label_sotu_sis.Text = asiakas.Teksti5;
                }
                else
                {
                    label_nimi_sis.Text = asiakas.Etunimi;
                    label_puh_sis.Text = asiakas.annaSukupuoli();
                    label_osoite_sis.Text = asiakas.Lahiosoite;
                    label_email_sis.Text = asiakas.Postipaikka;
                    label_sotu_sis.Text = asiakas.Teksti5;
                }
            }
            else
            {
                // The captions keep whichever key set was last applied; only the values are
                // blanked.
                tyhjennaAsiakastiedot();
            }
        }

        private void tyhjennaAsiakastiedot()
        {
            label_nimi_sis.Text = "";
            label_puh_sis.Text = "";
            label_osoite_sis.Text = "";
            label_email_sis.Text = "";
            label_sotu_sis.Text = "";
        }

        public Asiakas Asiakas
        {
            get { return asiakas; }
            // Every assignment refreshes the labels, even when the same object is assigned again.
            set { asiakas = value; paivitaAsiakastiedot(); }
        }

        public bool NaytaNimi
        {
            // Write-only; hides or shows both the caption and the value of the name row together.
            set
            {
                label_nimi.Visible = value;
                label_nimi_sis.Visible = value;
            }
        }

        #endregion

        private Asiakas asiakas;
    }
}
