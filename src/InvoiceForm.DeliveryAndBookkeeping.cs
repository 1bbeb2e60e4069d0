/*
 * Handles the invoice form's actions for reimbursements, output, payment reminders, payments and
 * bookkeeping. The rows in laskutapahtumat, the payments in suoritukset, the current lasku and the
 * bookkeeping fields kp_tapahtuma and kp_rivit are shared by these handlers. Most actions that
 * produce output or send something call tallennalasku(false) first and stop if it returns false.
 * haeVanhatKirjanpitorivit fills kp_rivit, and luoKirjanpitoRivit then reuses those rows for
 * kpGrid1. tallennaKirjanpito saves the header before its rows so that each row can carry the
 * header's Id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Collections.ObjectModel;

using Utils.MessageBoxExLib;

using asiakashallinta;

public partial class InvoiceForm : CascadingForm {

    /// <summary>
    /// Builds or refreshes one type-6 row that credits the reimbursement. Each type-7 grid row is
    /// matched by Tapahtuma_id to the customer's service procedures and their Korvaus values are
    /// summed. The unpaid deductible for those procedures is subtracted, the result is scaled by
    /// AppSettings.ReimbursementRate and clamped at zero, and it is stored as a negative price.
    /// Example: Korvaus 100 + 50, deductible 30, rate 0.5 gives (150 − 30) × 0.5 = 60, so Hinta
    /// becomes −60.
    /// </summary>
    private void Button_laskeKorvauksetClick(object sender, EventArgs e)
    {
        // lasketaan kokonaiskorvaus
        double korvausYhteensa = 0;
        double omavastuuYhteensa = 0;
        double laskuhinta = 0;

        IPalvelunToimenpideDAO d = SessionManager.annaPalvelunToimenpideDAO();
        List<PalvelunToimenpide> toimenpiteet = null;
        List<PalvelunToimenpide> maksamaton_toimenpiteet = new List<PalvelunToimenpide>();

        string lasku = "";

        Asiakas lasku_asiakas = combo_asiakas.SelectedItem as Asiakas;
        // With no customer selected, no rows or totals change.
        if (lasku_asiakas == null)
            return;
        toimenpiteet = d.annaAsiakkaanPalvelunToimenpiteet(lasku_asiakas.Asiakas_id);

        // lasketaan kokonaiskorvaus
        foreach (DataGridViewRow row in this.dataGridView1.Rows) {
            Laskutapahtuma rivi = row.Cells["laskutapahtuma"].Value as Laskutapahtuma;
            if (rivi != null) {
                if (rivi.Tyyppi == 7) {
                    // The link is cleared first so that a row with no matching procedure does not
                    // keep one from an earlier run.
                    rivi.palvelunToimenpide = null;

                    foreach (PalvelunToimenpide t in toimenpiteet) {
                        if (t.Id == rivi.Tapahtuma_id) {
                            rivi.palvelunToimenpide = t;
                            break;
                        }
                    }
                    if (rivi.palvelunToimenpide != null) {
                        // Removing the matched procedure means two grid rows with the same
                        // Tapahtuma_id cannot both count it; the second row stays unmatched and
                        // adds nothing.
                        toimenpiteet.Remove(rivi.palvelunToimenpide);
                        maksamaton_toimenpiteet.Add(rivi.palvelunToimenpide);
                        korvausYhteensa += rivi.palvelunToimenpide.Korvaus;
                    }
                }
            }
        }


        ILahetteDAO impd = SessionManager.annaLahetteDAO();

        // The deductible is looked up only for the procedures matched above, not for all of the
        // customer's procedures.
        omavastuuYhteensa = (double)impd.annaMaksamatonOmavastuu(maksamaton_toimenpiteet);

        laskuhinta = (korvausYhteensa - omavastuuYhteensa) * (double)AppSettings.ReimbursementRate;

        // The result is negative when the deductible exceeds the reimbursement; clamping keeps the
        // credit row from turning into a charge.
        if (laskuhinta < 0)
            laskuhinta = 0.0;

        // tarkistetaan onko laskussa aiemmin saatuja korvauksia
        DataGridViewRow poistettavaRivi = null;
        Laskutapahtuma poistettavaTapahtuma = null;
        // Only the first type-6 row found is reused; any further type-6 rows are left as they are.
        foreach (DataGridViewRow row in this.dataGridView1.Rows) {
            Laskutapahtuma rivi = row.Cells["laskutapahtuma"].Value as Laskutapahtuma;
            if (rivi != null && rivi.Tyyppi == 6) {
                poistettavaRivi = row;
                poistettavaTapahtuma = rivi;
                break;
            }
        }


        if (poistettavaTapahtuma == null) {
            poistettavaTapahtuma = new Laskutapahtuma();
        }
        // Hinta is negated so the row lowers the invoice total, and Alv is set to 0 so the row
        // adds no VAT.
        poistettavaTapahtuma.Hinta = -laskuhinta;
        poistettavaTapahtuma.Alv = 0;
        poistettavaTapahtuma.Tyyppi = 6;
        poistettavaTapahtuma.Selite = Language.Translate("Laskulomake", "lasku_toimenpiteet") + lasku;

        // A new row object is appended to laskutapahtumat. A reused one only has its old grid row
        // removed, so that lisaaRivi below shows it again with the updated values.
        if (poistettavaRivi == null) {  
            this.laskutapahtumat.Add(poistettavaTapahtuma);
        } else {
       
            this.dataGridView1.Rows.Remove(poistettavaRivi);
        }


        lisaaRivi(poistettavaTapahtuma);

        // Totals are recalculated after the row change.
        laskeYhteensa();
    }
  
    /// <summary>
    /// Runs only when the license allows it and the save succeeds. It attaches the given reminder
    /// to lasku (null for a plain invoice) and passes a one-item list to luoXpsPdf with the last
    /// argument false. lahetaSahkopostiin passes true instead.
    /// </summary>
    private void luoPdf(Maksuhuomautus huomautus)
    {
        if (!LicenseForm.AllowsLegacyPayment) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        
        // tallennetaan ensin tiedot
        if (!tallennalasku(false))
            return;

        if (this.lasku != null) {
            List<Lasku> l = new List<Lasku>();
            this.lasku.maksuhuomautus = huomautus;
            l.Add(this.lasku);
            Lasku.luoXpsPdf(l, this.laskutapahtumat, this.suoritukset, false);
        }
    }

    /// <summary>
    /// Requires a selected customer and an '@' in the email address. The address checked is the
    /// payer's when maksaja is set, otherwise the selected customer's.
    /// </summary>
    private void lahetaSahkopostiin(Maksuhuomautus huomautus)
    {
        if (!LicenseForm.AllowsLegacyPayment) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        
        if (this.combo_asiakas.SelectedIndex < 0)
            return;

         // tarkistetaan aluksi onko emailosoite olemassa
            if ((this.maksaja != null && this.maksaja.Sahkoposti.IndexOf('@') < 0)
                || (this.maksaja == null && ((Asiakas)this.combo_asiakas.SelectedItem).Sahkoposti.IndexOf('@') < 0)
                ) {
                    MessageBoxEx m = SessionManager.CreateMessageBox();
                    m.Caption = Language.Translate("Laskulomake", "mail_ei_mailia_otsikko");
                    m.Text = Language.Translate("Laskulomake", "mail_ei_mailia");
                    m.Show();

                    return;
                }

        // The sent box is ticked before saving; if tallennalasku fails, the box stays ticked.
        this.check_lahetetty.Checked = true;
        // tallennetaan ensin tiedot
        if (!tallennalasku(false))
            return;

        if (this.lasku != null) {
            List<Lasku> l = new List<Lasku>();
            this.lasku.maksuhuomautus = huomautus;
            l.Add(this.lasku);
            string[,] laskut_tdat = Lasku.luoXpsPdf(l, this.laskutapahtumat, this.suoritukset, true);
            // A null result from luoXpsPdf means no email form is opened.
            if(laskut_tdat != null)
            {
                // lähetetään laskut sähköpostiin
                EmailSendForm s = new EmailSendForm(laskut_tdat, EmailSendForm.Toiminnot.LaskujenLahetys);
                s.MdiParent = this.MdiParent;
                s.ShowCascaded();
            }
        }
    }

    
    private void PicturePdfClick(object sender, EventArgs e) {
        luoPdf(null);
    }


    private void PictureSahkopostiClick(object sender, EventArgs e) {
        lahetaSahkopostiin(null);
    }
    
    
    /// <summary>
    /// The new reminder is appended and selected, so the message text box edits it next.
    /// </summary>
    private void ButtonHuomautusUusiClick(object sender, EventArgs e)
    {
        Maksuhuomautus huomautus = new Maksuhuomautus();
        listHuomautukset.Items.Add(huomautus);
        listHuomautukset.SelectedIndex = listHuomautukset.Items.Count - 1;
    }

    private void ButtonHuomautusPoistaClick(object sender, EventArgs e)
    {
        if( listHuomautukset.SelectedIndex >= 0 )
        {
            Maksuhuomautus huomautus = listHuomautukset.SelectedItem as Maksuhuomautus;
            // Only reminders with a nonzero Id are queued in poistettavatHuomautukset; reminders
            // with Id 0 are simply dropped from the list.
            if (huomautus.Id != 0)
                this.poistettavatHuomautukset.Add(huomautus);

            listHuomautukset.Items.Remove(huomautus);
        }
    }

    private void ButtonHuomautusPdfClick(object sender, EventArgs e)
    {
        if(listHuomautukset.SelectedIndex >= 0 )
        {
            Maksuhuomautus huomautus = (Maksuhuomautus)listHuomautukset.SelectedItem;
            luoPdf(huomautus);
        }
    }

    private void ButtonHuomautusEmailClick(object sender, EventArgs e)
    {
        if (listHuomautukset.SelectedIndex >= 0 ) {
            Maksuhuomautus huomautus = (Maksuhuomautus)listHuomautukset.SelectedItem;
            lahetaSahkopostiin(huomautus);
        }
    }

    private void ButtonHuomautusTulostaClick(object sender, EventArgs e)
    {
        if( listHuomautukset.SelectedIndex < 0 )
            return;

        Maksuhuomautus huomautus = listHuomautukset.SelectedItem as Maksuhuomautus;
        tulosta(huomautus, false);
    }

    /// <summary>
    /// Together with TextHuomautusViestiTextChanged this keeps the text box and the selected
    /// reminder's Viesti in step: a selection loads the text, and edits write it back.
    /// </summary>
    private void ListHuomautuksetSelectedIndexChanged(object sender, EventArgs e)
    {
        if (listHuomautukset.SelectedIndex >= 0 ) {
            textHuomautusViesti.Text = ((Maksuhuomautus)listHuomautukset.SelectedItem).Viesti;
        } else {
            textHuomautusViesti.Text = "";
        }
    }

    private void TextHuomautusViestiTextChanged(object sender, EventArgs e)
    {
        if (listHuomautukset.SelectedIndex >= 0 ) {
            ((Maksuhuomautus)listHuomautukset.SelectedItem).Viesti = textHuomautusViesti.Text;
        }
    }

    /// <summary>
    /// Sends the invoice to the configured billing service after several checks. It needs the
    /// license, a nonblank username and password, a send method at index 2 or above, a confirmed
    /// question, a selected customer and a successful save. An answer of "ei" cancels the send.
    /// </summary>
    private void PictureLaskutuspalveluClick(object sender, EventArgs e)
    {
        if (!LicenseForm.SalliLaskutusPalvelu) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }

        // katsotaan onko asiakaskohtaiset asetukset tallennettu
        if ((AppSettings.Laskutuspalvelu_kayttajatunnus.Trim().Length == 0) ||
            (AppSettings.Laskutuspalvelu_salasana.Trim().Length == 0)) {
            MessageBoxEx m = SessionManager.CreateMessageBox();
            m.Caption = Language.Translate("Laskulomake", "laskupalvelu_asetukset_otsikko");
            m.Text = Language.Translate("Laskulomake", "laskupalvelu_asetukset");
            m.Show();
            return;
        }

        // Indices 0 and 1 of combo_lahetystapa are rejected for billing-service sending.
        if (combo_lahetystapa.SelectedIndex < 2) {
            MessageBoxEx m = SessionManager.CreateMessageBox();
            m.Caption = Language.Translate("Laskulomake", "laskupalvelu_lahetystapa_otsikko");
            m.Text = Language.Translate("Laskulomake", "laskupalvelu_lahetystapa");
            m.Show();
            return;
        }

        MessageBoxEx m2 = SessionManager.CreateQuestionBox();
        m2.Caption = Language.Translate("Laskulomake", "laskupalvelu_vahvista_otsikko");
        m2.Text = Language.Translate("Laskulomake", "laskupalvelu_vahvista") + AppSettings.Laskutuspalvelut[AppSettings.Laskutuspalvelu];

        if (m2.Show() == "ei")
            return;

        if (this.combo_asiakas.SelectedIndex < 0)
            return;

        // tallennetaan ensin tiedot
        if (!tallennalasku(false))
            return;


        ILaskutuspalvelu l = SessionManager.annaLaskutuspalvelu();

        Asiakas a = combo_asiakas.SelectedItem as Asiakas;

        // onko maksajaa?
        if (maksaja != null)
            a = maksaja;

        // poimitaan sen laskun laskutapahtumat
        List<Laskutapahtuma> rivit = new List<Laskutapahtuma>();
        // Only the rows whose Lasku_id matches the current invoice are sent.
        foreach (Laskutapahtuma l2 in this.laskutapahtumat) {
            if (l2.Lasku_id == lasku.Lasku_id)
                rivit.Add(l2);
        }

        MessageBoxEx ms = SessionManager.CreateMessageBox();

        // lähetetään lasku laskutuspalveluun
        if (l.lahetaLasku(lasku, rivit, a)) {
            ms.Caption = Language.Translate("Laskulomake", "laskupalvelu_onnistui_otsikko");
            ms.Text = Language.Translate("Laskulomake", "laskupalvelu_onnistui");
        } else {
            ms.Caption = Language.Translate("Laskulomake", "laskupalvelu_epaonnistui_otsikko");
            ms.Text = Language.Translate("Laskulomake", "laskupalvelu_epaonnistui");
        }

        ms.Show();
      
    }

    /// <summary>
    /// Called by the payment terminal form. It records the payment in suoritukset and adds it to
    /// the displayed payments.
    /// </summary>
    private void MaksuOnnistui( object sender, MaksuEventArgs e )
    {   
        this.suoritukset.Add(e.Suoritus);
        lisaaMaksusuoritus(e.Suoritus);
    }

    private void PictureMaksuClick(object sender, EventArgs e)
    {
        // tallennetaan ensin tiedot
        if (!tallennalasku(false))
            return;

        // onko lasku maksettu kokonaan?
        if (lasku.maksettuKokonaan(this.suoritukset, this.laskutapahtumat))
            return;

        // lasketaan loppusumma hinta
        double maksettava = lasku.kokonaisSumma(this.laskutapahtumat) - lasku.maksettuYhteensa( this.laskutapahtumat, this.suoritukset );

        int id = 0;
        // Maksaja_id values 0 and −1 both mean there is no payer, so the payment is charged to the
        // customer.
        if (lasku.Maksaja_id != 0 && lasku.Maksaja_id != -1 )
            id = lasku.Maksaja_id;
        else
            id = lasku.Asiakas_id;


        // avataan maksupäätelomake
        Maksupaatelomake ml = new Maksupaatelomake(lasku.Lasku_id, id, maksettava);
        // The handler is attached before the form is shown, so a successful payment reaches
        // MaksuOnnistui.
        ml.MaksuOnnistui += new Maksupaatelomake.MaksuEventHandler( this.MaksuOnnistui );
        ml.MdiParent = this.MdiParent;
        ml.ShowCascaded();
    }

    private void PictureBox_kuittiClick(object sender, EventArgs e)
    {
        // A receipt prints only when the grid totals show full payment; otherwise a message is
        // shown.
        if( maksettuKokonaan())
            tulosta( null, true );
        else {
            MessageBoxEx m = SessionManager.CreateMessageBox();
            m.Caption = Language.Translate("Laskulomake", "kuitti_ei_maksettu_otsikko");
            m.Text = Language.Translate("Laskulomake", "kuitti_ei_maksettu");
            m.Show();
        }
    }

    /// <summary>
    /// Tarkistetaan onko lasku maksettu
    /// </summary>
    private bool maksettuKokonaan()
    {
        // Sums column_verollinen_yht over the invoice rows and column_ms_summa over the payment
        // rows, and returns true when paid ≥ total. Payment cells that cannot be converted are
        // skipped, but such a cell in the first grid throws. Empty grids give 0 ≥ 0, which is
        // true.
        double ero = 0.0;
        foreach (DataGridViewRow row in dataGridView1.Rows) {
            ero += Convert.ToDouble(row.Cells["column_verollinen_yht"].Value);
        }

        double maksettu = 0.0;
        foreach (DataGridViewRow row in dataGridView2.Rows) {
            try {
                maksettu += Convert.ToDouble(row.Cells["column_ms_summa"].Value);
            } catch (Exception) {

            
            }
        }

        return (maksettu >= ero);
    }

    private void haeVanhatKirjanpitorivit()
    {
        try {
            IGeneerinenDAO<KirjanpitoTapahtuma> ktd = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
            IGeneerinenDAO<KirjanpitoTapahtumaRivi> ktrd = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();

            // Looks for a bookkeeping event of type 3 that is linked to this invoice's Lasku_id
            // and is not marked deleted. Only the first match is used, and its rows are then
            // loaded. If nothing is found, kp_tapahtuma and kp_rivit keep their earlier values.
            string ehto = "olio.Poistettu != 1 AND olio.Tapahtuma_tyyppi = 3 AND olio.Tapahtuma_id = :tapa";
            object[,] ehdot = {{"tapa", this.lasku.Lasku_id}};
            IList<KirjanpitoTapahtuma> l = ktd.haeEhdoilla(ehto, ehdot);
            if( l.Count > 0 ) {
                this.kp_tapahtuma = l[0];
                ehto = "olio.Poistettu != 1 AND olio.Kp_tapahtuma_id = :tapa";
                object[,] ehdot2 = {{"tapa", this.kp_tapahtuma.Id}};
                this.kp_rivit = ktrd.haeEhdoilla(ehto, ehdot2);
            }

        } catch( Exception e ) {
            log.Error(e.ToString());
            ErrorDialog el = new ErrorDialog(e);
            el.ShowDialog();
        }
    }

    // luodaan summan perusteella kirjanpito-rivit
    private void luoKirjanpitoRivit(double summa, double alv)
    {
        // Builds the invoice entry as three rows: a debit of summa, a credit of summa − alv and a
        // VAT credit of alv, so debits equal credits. Example: summa 124, alv 24 gives a debit of
        // 124, a sales credit of 100 and a VAT credit of 24. A summa of 0 or less passes an empty
        // collection to kpGrid1.
        ObservableCollection<KirjanpitoTapahtumaRivi> reivit = new ObservableCollection<KirjanpitoTapahtumaRivi>();
        


        if( summa > 0 ) {
            KirjanpitoTapahtumaRivi debet = null;
            KirjanpitoTapahtumaRivi kredit = null;
            KirjanpitoTapahtumaRivi alv_rivi = null;

            if( this.lasku != null && this.kp_rivit != null) {
                // haetaan vanhat tapahtumat, jos niitä on
                foreach( KirjanpitoTapahtumaRivi kp_r in this.kp_rivit ) {
                    // Earlier rows are matched by their Automaattinen marker: 1 is debit, 2 is
                    // credit, 3 is VAT. Rows with any other marker are not passed on to kpGrid1.
                    if( kp_r.Automaattinen == 1 )
                        debet = kp_r;
                    else if( kp_r.Automaattinen == 2 )
                        kredit = kp_r;
                    else if( kp_r.Automaattinen == 3 )
                        alv_rivi = kp_r;
                }
            }



            // A missing row is created with its marker and the default account for its usage code;
            // if no account is found, the account stays unset.
            if( debet == null ) {
                debet = new KirjanpitoTapahtumaRivi();
                debet.Automaattinen = 1;
            
                KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(2); // ASIAKKAAT

                if(tili != null) {
                    debet.Tili_id = tili.Id;
                    debet.tili = tili;
                }
            }
            
            if( kredit == null ) {
                kredit = new KirjanpitoTapahtumaRivi();
                kredit.Automaattinen = 2;
                
                KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(1); // myynti

                if(tili != null) {
                    kredit.Tili_id = tili.Id;
                    kredit.tili = tili;
                }
            }
            
            if( alv_rivi == null ) {
                alv_rivi = new KirjanpitoTapahtumaRivi();
                alv_rivi.Automaattinen = 3;
                
                KirjanpitoTili tili = KirjanpitoTilit.annaOletusKaytolla(6); // ALV

                if(tili != null) {
                    alv_rivi.Tili_id = tili.Id;
                    alv_rivi.tili = tili;
                }
            }
            

            // Amounts are overwritten on reused rows too, so reopening an invoice with a changed
            // total updates the old rows.
            debet.Debet = (Decimal)summa;
            kredit.Kredit = (Decimal)(summa - alv);
            alv_rivi.Kredit = (Decimal)alv;
            
            reivit.Add(debet);
            reivit.Add(kredit);
            reivit.Add(alv_rivi);
        } 
        
        kpGrid1.AsetaRivit(reivit);
    }


    // tallennetaan kp_tapahtuma ja kp_rivit
    private void tallennaKirjanpito()
    {
        IGeneerinenDAO<KirjanpitoTapahtuma> ktd = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
        IGeneerinenDAO<KirjanpitoTapahtumaRivi> ktrd = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();
        // The header is saved before its rows so that its Id exists when the rows are linked to
        // it. An Id of 0 or −1 means insert; any other Id means update.
        if( kp_tapahtuma == null ) {
            kp_tapahtuma = new KirjanpitoTapahtuma();
            
        }
        kp_tapahtuma.Paivamaara = date_paiva.Value.Date;
        kp_tapahtuma.Tapahtuma_id = lasku.Lasku_id;
        kp_tapahtuma.Tapahtuma_tyyppi = 3;

        if( kp_tapahtuma.Id == 0 || kp_tapahtuma.Id == -1 )
            ktd.tallenna(kp_tapahtuma);
        else
            ktd.paivita(kp_tapahtuma);

        // Rows are taken from kpGrid1, so user edits are saved, and kp_rivit is replaced with
        // them. Rows no longer in the grid are not deleted here.
        kp_rivit = kpGrid1.AnnaRivit();
        foreach( KirjanpitoTapahtumaRivi rivi in kp_rivit) {
            rivi.Kp_tapahtuma_id = kp_tapahtuma.Id;
            if(rivi.Id == 0 || rivi.Id == -1)
                ktrd.tallenna(rivi);
            else
                ktrd.paivita(rivi);
        }
    }

    // luodaan summan perusteella kirjanpito-rivit
    private ObservableCollection<KirjanpitoTapahtumaRivi> luoMaksuKirjanpitoRivit()
    {
        // Text that cannot be converted leaves paid at 0, which produces no rows.
        Decimal paid = 0;
        try {
            paid = Convert.ToDecimal(this.textBox_maksusuoritus_summa.Text);
        } catch (Exception) {

        }


        return luoMaksuKirjanpitoRivit(paid);
    }

    /// <summary>
    /// Builds a payment entry: a debit on the default account for usage 5 and a credit on the
    /// usage-2 account, the one the invoice debits. Both rows hold summa, and a summa of 0 or less
    /// gives an empty collection.
    /// </summary>
    public static ObservableCollection<KirjanpitoTapahtumaRivi> luoMaksuKirjanpitoRivit(decimal summa)
    {
        ObservableCollection<KirjanpitoTapahtumaRivi> reivit = new ObservableCollection<KirjanpitoTapahtumaRivi>();

        if (summa > 0) {
            
            KirjanpitoTili kredit = KirjanpitoTilit.annaOletusKaytolla(2);
            KirjanpitoTili debet = KirjanpitoTilit.annaOletusKaytolla(5);

            KirjanpitoTapahtumaRivi deb = new KirjanpitoTapahtumaRivi();
            KirjanpitoTapahtumaRivi kred = new KirjanpitoTapahtumaRivi();

            // EI luodu kuin debet ja kredit

            if (debet != null) {
                deb.Tili_id = debet.Id;
                deb.tili = debet;
            }

            deb.Debet = summa;

            if(kredit != null) {
                kred.Tili_id = kredit.Id;
                kred.tili = kredit;
            }

            kred.Kredit = (Decimal)summa;

            reivit.Add(deb);
            reivit.Add(kred);
        }

        return reivit;
    }


    private void textBox_maksusuoritus_summa_TextChanged(object sender, EventArgs e)
    {
        // The payment rows are rebuilt on every text change, so kpGrid2 always reflects the
        // current amount.
        kpGrid2.AsetaRivit(luoMaksuKirjanpitoRivit());

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
