/*
 * Builds and saves an invoice from the form. It gathers invoice rows from dataGridView1, payments
 * from dataGridView2 and the header fields from the controls, then writes the invoice, its rows,
 * payments, reminders, the suorakorvaus record and, when licensed, bookkeeping through DAOs taken
 * from SessionManager. The other handlers fill and edit the two grids. The laskutapahtumat list
 * and combo_tapahtumat together track which billing events are still available, and the
 * huomioi_muokkaukset flag keeps the cell-change handler from reacting to values written by code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;


using asiakashallinta;
using Utils.MessageBoxExLib;
using NHibernate;

public partial class InvoiceForm : CascadingForm
{
    /// <summary>
    /// Returns true only when everything was written; every failure path returns false. The method
    /// has three stages, each with its own catch: read the invoice rows, read the payment rows,
    /// then do all database writes. The grids are only read until the third stage starts, so a
    /// failure in the first two stages stores nothing. Pass naytaMessageBox as false to save
    /// silently.
    /// </summary>
    private bool tallennalasku(bool naytaMessageBox)
    {
        // With no customer selected, the method returns false without showing any message.
        if (combo_asiakas.SelectedIndex < 0)
        {
            return false;
        }
        String tilinumero = "";
        if (combo_tilinro.SelectedIndex >= 0)
        {
            String valinta = Convert.ToString(combo_tilinro.Items[combo_tilinro.SelectedIndex]).Trim();
            tilinumero = valinta;
        }
        // An invoice without rows is refused before the wait form is shown, so this path has
        // nothing to hide.
        if (dataGridView1.Rows.Count == 0)
        {
            MessageBoxEx mb = SessionManager.ᠤᙂ();
            mb.Caption = Language.Translate("Laskulomake", "ei_tapahtumia_otsikko");
            mb.Text = Language.Translate("Laskulomake", "ei_tapahtumia");
            mb.Show();
            return false;
        }
        // The wait form is shown only for more than 30 rows. Every later exit hides it again,
        // either through PiilotaOdotuslomake in a catch or just before the success message.
        if (dataGridView1.Rows.Count > 30)
        {
            SessionManager.NaytaOdotuslomake();
        }
        List<Laskutapahtuma> lt = new List<Laskutapahtuma>();
        try
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow rivi = dataGridView1.Rows[i];
                // The hidden "laskutapahtuma" cell carries the row's object. A row without one
                // throws, and the catch below turns that into the generic row-error message.
                Laskutapahtuma laskutapahtuma = rivi.Cells["laskutapahtuma"].Value as Laskutapahtuma;
                if (laskutapahtuma == null)
                {
                    throw new Exception();
                }
                // Service action rows keep the values they were loaded with. lisaaRivi fills no
                // price, quantity or VAT cells for them, so there is nothing to read back.
                if (laskutapahtuma.Tyyppi != Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE) // Ei ole palvelun toimenpiteen rivi
                {
                    laskutapahtuma.MaaraYht = AppHelpers.ConvertToDouble(rivi.Cells["column_maara"].Value);
                    // Hinta is stored as the gross line total without the discount. For example, a
                    // unit price of 12.40 at quantity 3 gives 37.20. lisaaRivi reverses this by
                    // dividing Hinta by MaaraYht.
                    laskutapahtuma.Hinta = AppHelpers.ConvertToDouble(rivi.Cells["column_verollinen_kplhinta"].Value) * laskutapahtuma.MaaraYht;
                    laskutapahtuma.Alv = AppHelpers.ConvertToInt(rivi.Cells["column_alv"].Value);
                    laskutapahtuma.Selite = Convert.ToString(rivi.Cells["column_selite"].Value);
                    laskutapahtuma.Ale_prosentti = AppHelpers.ConvertToInt(rivi.Cells["column_ale_prosentti"].Value);
                }
                lt.Add(laskutapahtuma);
            }
        }
        catch (Exception)
        {
            // Catches both the missing-object case and any conversion failure in the row cells.
            SessionManager.PiilotaOdotuslomake();
            MessageBoxEx mb = SessionManager.ᠤᙂ();
            mb.Caption = Language.Translate("Laskulomake", "virhe_otsikko");
            mb.Text = Language.Translate("Laskulomake", "virhe");
            mb.Show();
            return false;
        }
        List<Maksusuoritus> uusiSuo = new List<Maksusuoritus>();
        List<Int32> uudetSuorituksetGridissa = new List<int>();
        try
        {
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                DataGridViewRow rivi = dataGridView2.Rows[i];
                // An id of 0 marks a payment row added in this session. Any other id must match an
                // entry in suoritukset, or the whole save stops with the payment-error message.
                int rivinId = Convert.ToInt32(rivi.Cells["column_ms_id"].Value);
                Maksusuoritus suoritus = null;
                if (rivinId == 0)
                {
                    suoritus = new Maksusuoritus();
                    // Records the grid position of each new payment, in the same order the new
                    // payments are added to uusiSuo. After the insert, this lets the database id
                    // be written back into the right row.
                    uudetSuorituksetGridissa.Add(i);
                }
                else
                {
                    foreach (Maksusuoritus m in suoritukset)
                    {
                        if (m.Id == rivinId)
                        {
                            suoritus = m;
                            break;
                        }
                    }
                    if (suoritus == null)
                    {
                        throw new Exception();
                    }
                }
                suoritus.Kirjaus_paiva = Convert.ToDateTime(rivi.Cells["column_ms_kirjauspaiva"].Value);
                suoritus.Maksu_paiva = Convert.ToDateTime(rivi.Cells["column_ms_maksupaiva"].Value);
                // The payment method is stored as its position in maksutavat. lisaaMaksusuoritus
                // reads it back the same way, through maksutavat[Maksutapa_id].
                suoritus.Maksutapa_id = maksutavat.IndexOf(Convert.ToString(rivi.Cells["column_ms_maksutapa"].Value));
                suoritus.Selite = Convert.ToString(rivi.Cells["column_ms_selite"].Value);
                suoritus.Arkistointitunnus = Convert.ToString(rivi.Cells["column_ms_arkistointitunnus"].Value);
                suoritus.Summa = Convert.ToDouble(rivi.Cells["column_ms_summa"].Value);
                suoritus.Id = Convert.ToInt32(rivi.Cells["column_ms_id"].Value);
                if (LicenseForm.Kirjanpito)
                {
                    // The hidden bookkeeping cell holds the row list that lisaaMaksusuoritus put
                    // there.
                    suoritus.kp_rivit = (IList<KirjanpitoTapahtumaRivi>)rivi.Cells["column_ms_kp"].Value;
                }

                uusiSuo.Add(suoritus);
            }
        }
        catch (Exception)
        {
            SessionManager.PiilotaOdotuslomake();
            MessageBoxEx mb = SessionManager.ᠤᙂ();
            mb.Caption = Language.Translate("Laskulomake", "virhe_otsikko");
            mb.Text = Language.Translate("Laskulomake", "virhe_maksusuoritukset");
            mb.Show();
            return false;
        }
        // When no invoice object exists yet, a new one is created and has Lasku_id 0, so the
        // insert branch below is taken.
        if (lasku == null)
        {
            lasku = new Lasku();
        }
        lasku.Asiakas_id = (combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas).Asiakas_id;
        if (combo_tyontekijat.SelectedIndex > 0) // item 0 on "Ei asetettu"
        {
            lasku.Tyontekija_id = (combo_tyontekijat.Items[combo_tyontekijat.SelectedIndex] as Tyontekija).Tyontekija_id;
        }
        else
        {
            lasku.Tyontekija_id = 0;
        }
        if (maksaja != null)
        {
            lasku.Maksaja_id = maksaja.Asiakas_id;
        }
        else
        {
            lasku.Maksaja_id = 0;
        }
        // The send method is stored as the combo's index, so the order of the combo items defines
        // the stored values.
        lasku.Laskun_lahetys_tapa = (int)combo_lahetystapa.SelectedIndex;
        lasku.Saaja = text_saaja.Text.Trim();
        lasku.Tilinumero = tilinumero;
        lasku.Pankin_nimi = label_pankin_nimi_arvo.Text;
        lasku.Bic = label_bic_arvo.Text;
        lasku.Paivamaara = date_paiva.Value;
        lasku.Erapaiva = date_erapaiva.Value;
        lasku.Lahetetty = (check_lahetetty.Checked) ? 1 : 0;
        lasku.Lisatiedot1 = textBoxLisatiedot1.Text;
        lasku.Lisatiedot2 = textBoxLisatiedot2.Text;

        // Tulosta_lisatiedot is a bit set: 1 prints the first extra field and 2 prints the second,
        // so both checked gives 3.
        lasku.Tulosta_lisatiedot = 0;
        if (checkBoxLisatiedot1.Checked)
        {
            lasku.Tulosta_lisatiedot |= 1;
        }
        if (checkBoxLisatiedot2.Checked)
        {
            lasku.Tulosta_lisatiedot |= 2;
        }

        lasku.Perinnassa = (checkPerinta.Checked) ? 1 : 0;

        // Same bit scheme: 1 prints the contact person's name and 2 comes from checkCO, so both
        // give 3.
        lasku.Tulosta_yht_henkilon_nimi = 0;
        if (checkTulostaYhthenkilo.Checked)
        {
            lasku.Tulosta_yht_henkilon_nimi |= 1;
        }
        if (checkCO.Checked)
        {
            lasku.Tulosta_yht_henkilon_nimi |= 2;
        }

        if (combo_maksutapa.SelectedIndex >= 0)
        {
            lasku.Maksutapa_id = combo_maksutapa.SelectedIndex;
        }
        else
        {
            lasku.Maksutapa_id = 0;
        }

        // Runs with the collected rows before any database write.
        tallennaSuorakorvaus(lt);

        try
        {
            ILaskuDAO ldao = SessionManager.annaLaskuDAO();
            ILaskutapahtumaDAO ltdao = SessionManager.annaLaskutapahtumaDAO();
            IMaksusuoritusDAO msdao = SessionManager.ᠢᙂ();
            IMaksuhuomautusDAO mhdao = SessionManager.ᠡᙂ();
            ISuorakorvausRiviDAO skrdao = SessionManager.ᠬᙂ();
            // Both 0 and -1 count as "not yet stored", here and for rows, payments and the
            // suorakorvaus record below.
            if (lasku.Lasku_id == 0 ||
                lasku.Lasku_id == -1)
            {
                // Viitenumero is set to "0" for the first insert. lisaaViitenumero runs only after
                // tallenna, and a second paivita writes its result.
                lasku.Viitenumero = "0";
                ldao.tallenna(lasku);
                lasku.lisaaViitenumero();
                ldao.paivita(lasku);
            }
            else
            {
                ldao.paivita(lasku);
            }
            foreach (Laskutapahtuma ms in lt)
            {
                // Every row is linked to this invoice's id, which is known only after the invoice
                // itself has been written.
                ms.Lasku_id = lasku.Lasku_id;
                if (ms.Laskutapahtuma_id == 0 ||
                    ms.Laskutapahtuma_id == -1)
                {
                    ltdao.tallenna(ms);
                    // New rows join laskutapahtumat so that later deletions and the add-all button
                    // can see them.
                    laskutapahtumat.Add(ms);
                }
                else
                {
                    ltdao.paivita(ms);
                }
            }

            // Poistetaan poistettavat laskutapahtumat

            foreach (Laskutapahtuma lasktap in laskutapahtumat)
            {
                // Rows that point to this invoice but are no longer in the grid were removed by
                // the user. KORVAUS rows are marked deleted. Every other type is only detached by
                // setting Lasku_id to 0, which lets Button_kaikkiClick offer it again.
                if ((lasktap.Lasku_id == lasku.Lasku_id) && (lt.IndexOf(lasktap) == -1))
                {
                    if (lasktap.Tyyppi == Laskutapahtuma.KORVAUS)
                    {
                        lasktap.Poistettu = Laskutapahtuma.POISTETTU_TOSI;
                    }
                    else
                    {
                        lasktap.Lasku_id = 0;
                    }
                    ltdao.paivita(lasktap);
                }
            }

            int Indx = 0;
            // Indx advances only for new payments, so the n-th new payment writes its id into the
            // n-th grid position stored in uudetSuorituksetGridissa.
            foreach (Maksusuoritus ms in uusiSuo)
            {
                ms.Lasku_id = lasku.Lasku_id;
                if (ms.Id == 0 ||
                    ms.Id == -1)
                {
                    msdao.tallenna(ms);
                    suoritukset.Add(ms);
                    dataGridView2.Rows[uudetSuorituksetGridissa[Indx]].Cells["column_ms_id"].Value = ms.Id;
                    Indx++;
                    // Lisätään myös kirjanpitovienti (jos kirjanpitomoduuli on hankittu)
                    if (LicenseForm.Kirjanpito && ms.kp_rivit != null)
                    {
                        // A bookkeeping entry is created only for a newly inserted payment that
                        // carries rows. The header is saved first so that each row can be given
                        // kp.Id.
                        IGeneerinenDAO<KirjanpitoTapahtuma> kpTapahtumaDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtuma>();
                        IGeneerinenDAO<KirjanpitoTapahtumaRivi> kpTapahtumaRiviDAO = SessionManager.annaYleisDAO<KirjanpitoTapahtumaRivi>();
                        KirjanpitoTapahtuma kp = new KirjanpitoTapahtuma();
                        kp.Paivamaara = ms.Maksu_paiva.Date;
                        kp.Tapahtuma_id = ms.Id;
                        kp.Tapahtuma_tyyppi = KirjanpitoTapahtuma.MOVE_MAKSU_ID;
                        kpTapahtumaDAO.tallenna(kp);
                        foreach (KirjanpitoTapahtumaRivi rivi in ms.kp_rivit)
                        {
                            rivi.Kp_tapahtuma_id = kp.Id;
                            kpTapahtumaRiviDAO.tallenna(rivi);
                        }
                    }
                }
                else
                {
                    msdao.paivita(ms);
                    // Korjataan koska spagetissa syystä tai toisesta jos suorituksen päivittämisedssä MYSQL:ssä 
                    // korvaa olemassa olevan rivin päivittämisen suorituksella joilla on uudet ID:t
                    if (msdao.annaKopioOsoitin() != null)
                    {
                        // The payment and its grid row both take the id of the record reported by
                        // annaKopioOsoitin. This keeps the next save's lookup by column_ms_id in
                        // step with suoritukset.
                        int id1 = ms.Id;
                        int id2 = msdao.annaKopioOsoitin().Id;
                        ms.Id = id2;
                        foreach (DataGridViewRow rivi in dataGridView2.Rows)
                        {
                            if (Convert.ToInt32(rivi.Cells["column_ms_id"].Value) == id1)
                            {
                                rivi.Cells["column_ms_id"].Value = id2;
                                break;
                            }
                        }
                    }
                }
            }

            // Poistetaan poistetut suoritukset

            int A = 0;
            // The index moves forward only when nothing is removed, because RemoveAt shifts the
            // rest of the list down. For example, with ids [5,7,9] and 7 marked for deletion: A
            // moves to 1, 7 is removed, and A stays at 1 to check 9.
            while (A < suoritukset.Count)
            {
                Maksusuoritus suoritus = suoritukset[A];
                // Deleted payments are kept in the database with the deleted flag rather than
                // removed. The pending list is cleared afterwards so a later save does not repeat
                // the update.
                if (poistettavatSuoritukset.IndexOf(suoritus.Id) >= 0)
                {
                    suoritus.Poistettu = Maksusuoritus.POISTETTU_TOSI;
                    msdao.paivita(suoritus);
                    suoritukset.RemoveAt(A);
                }
                else
                {
                    A++;
                }
            }
            poistettavatSuoritukset.Clear();

            // Lähetetään tiedot huomautuksista

            for (int i = 0; i < listHuomautukset.Items.Count; i++)
            {
                // Reminders with id 0 are new and get this invoice's id. Existing ones keep their
                // link and are only updated.
                Maksuhuomautus h = listHuomautukset.Items[i] as Maksuhuomautus;
                if (h.Id == 0)
                {
                    h.Lasku_id = lasku.Lasku_id;
                    mhdao.tallenna(h);
                }
                else
                {
                    mhdao.paivita(h);
                }
            }
            foreach (Maksuhuomautus mh in poistettavatHuomautukset)
            {
                // Removed reminders are flagged as deleted, not erased. Clearing the list
                // afterwards prevents repeating the update on the next save.
                mh.Poistettu = Maksuhuomautus.POISTETTU_TOSI;
                mhdao.paivita(mh);
            }
            poistettavatHuomautukset.Clear();

            // Tietojen lähettäminen päättyy

            if (suorakorvaus != null)
            {

                // Links the suorakorvaus record to this invoice through Tapahtuma_id.
                suorakorvaus.Tapahtuma_id = lasku.Lasku_id;
                if (suorakorvaus.Suorakorvausrivi_id == 0 || suorakorvaus.Suorakorvausrivi_id == -1)
                {
                    skrdao.tallenna(suorakorvaus);
                }
                else
                {
                    skrdao.paivita(suorakorvaus);
                }
            }

            if (LicenseForm.Kirjanpito)
            {
                tallennaKirjanpito();
            }
        }
        catch (Exception e)
        {
            // Any failure during the writes is logged with the full exception text and shown in an
            // ErrorDialog before returning false.
            SessionManager.PiilotaOdotuslomake();
            log.Error(e.ToString());
            ErrorDialog liss = new ErrorDialog(e);
            liss.ShowDialog();
            return false;
        }
        // After a successful save, the form shows the number from annaNaytettavaLaskuId and the
        // formatted reference, switches the title to the existing-invoice text, enables delete and
        // clears muutoksiaSuorituksiin.
        int nayta_lasku_id = lasku.annaNaytettavaLaskuId();
        text_numero.Text = Convert.ToString(nayta_lasku_id);
        text_viitenro.Text = lasku.tulostaViitenumero();
        label_otsikko.Text = Language.Translate("Laskulomake", "label_otsikko_vanha");
        button_poista.Enabled = true;
        muutoksiaSuorituksiin = false;
        SessionManager.PiilotaOdotuslomake();
        if (naytaMessageBox)
        {
            MessageBoxEx mb = SessionManager.ᠤᙂ();
            mb.Caption = Language.Translate("Laskulomake", "tallennus_otsikko");
            mb.Text = Language.Translate("Laskulomake", "tallennus");
            mb.Show();
            // The form closes on save only when the confirmation was shown and the setting asks
            // for it.
            if (AppSettings.Sulje_lomakkeet_tallennettaessa)
            {
                Close();
            }
        }
        return true;

    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        // The button path always shows the confirmation, so it can also close the form.
        tallennalasku(true);
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Nothing happens without both a customer and a combo selection. Item 0 adds an empty row, and
    /// any other item adds that billing event followed by its service actions.
    /// </summary>
    private void Button_lisaaClick(object sender, EventArgs e)
    {
        if (combo_asiakas.SelectedIndex < 0 ||
            combo_tapahtumat.SelectedIndex < 0)  // Poistaa exceptionin joka tapahtuu jos ei ole valittua tapahtumaa lisättäessä
        {
            return;
        }
        if (combo_tapahtumat.SelectedIndex == 0)  // Otetaan rivi käyttäjän tarjoamasta laskutapahtumasta
        {
            lisaaRivi(null);
        }
        else
        {
            Laskutapahtuma lt = combo_tapahtumat.Items[combo_tapahtumat.SelectedIndex] as Laskutapahtuma;
            lisaaRivi(lt);
            lisaaPalvelunToimenpiteetKaynninLaskutapahtumalta(lt);
        }
        laskeYhteensa();
    }

    /// <summary>
    /// lisätään mahdolliset palvelun toimenpiteet käynnin laskutapahtumalta
    /// </summary>
    /// <param name="lt"></param>
    private void lisaaPalvelunToimenpiteetKaynninLaskutapahtumalta(Laskutapahtuma lt)
    {
        // Only a visit row under the IsIndustryFour license pulls in its service actions. These
        // are the laskutapahtumat entries whose Isanta_id equals the visit's id and that are not
        // already in the grid. Each gets its service action loaded by Tapahtuma_id and is added
        // read-only.
        IPalvelunToimenpideDAO ptdao = SessionManager.ᠨᙂ();
        if (lt.Tyyppi == Laskutapahtuma.MOVE_KAYNTI && LicenseForm.IsIndustryFour)
        {

            // haetaan tällöin palvelun aiheuthama laskutapahtuma (jos on olemassa)
            foreach (Laskutapahtuma ltb in laskutapahtumat)
            {
                if (ltb.Tyyppi == Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE)
                {
                    if (lt.Laskutapahtuma_id == ltb.Isanta_id) // isäntä laskutapahtuma on lt eli tämä käynti
                    {
                        if (!onkoGridissa(ltb.Laskutapahtuma_id))  // ei ole jo lisätty gridiin
                        {
                            ltb.palvelunToimenpide = ptdao.annaIdlla(ltb.Tapahtuma_id);

                            lisaaRivi(ltb, true);
                        }
                    }
                }
            }
        }
        // Totals are recalculated even when nothing was added.
        laskeYhteensa();
    }

    /// <summary>
    /// Lisää laskun rivin käyttäjän valitsemasta laskutapahtumasta
    /// </summary>
    /// <param name="lt">null jos lisätään uusi normaali rivi tyhjällä laskutapahtumalla</param>
    private void lisaaRivi(Laskutapahtuma lt)
    {
        // Adds an editable row.
        lisaaRivi(lt, false);
    }

    /// <summary>
    /// Lisää laskun rivin käyttäjän valitsemasta laskutapahtumasta tmija sen mahdollisen palvelun toimenpiteen lisääminen tapahtuu toisen muodon kautta
    /// </summary>
    /// <param name="lt">null jos lisätään uusi normaali rivi tyhjällä laskutapahtumalla</param>
    private void lisaaRivi(Laskutapahtuma lt, bool vainLuku)
    {
        // Cell writes made here must not trigger DataGridView1CellValueChanged, so the flag is off
        // until the row is complete at the end of the method.
        huomioi_muokkaukset = false;
        if (lt == null)
        {
            lt = new Laskutapahtuma();
            lt.Tyyppi = Laskutapahtuma.TAPAHTUMA_TUNTEMATON;
        }
        else
        {
            // An event placed on the invoice leaves the combo so it cannot be added twice. The
            // delete handler puts it back.
            combo_tapahtumat.Items.Remove(lt);
        }

        DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
        // Jos laskutapahtuman määrä on 0, käytetään määränä yhtä
        double apu_maara = 1;
        if (lt.MaaraYht == 0)
        {
            if (lt.Tyyppi == Laskutapahtuma.MOVE_VARASTOTAPAHTUMA)
            {
                log.Error("Vanhan tyyppinen laskutapahtuma jonka määrä on 0. Olisi yritetty hakea määrää varastotapahtumasta.");
            }
        }
        else
        {
            apu_maara = lt.MaaraYht;
        }

        // Recovers the unit gross price from the stored gross total.
        double apu_verollinen_hinta = (lt.Hinta / apu_maara);

        rivi.Cells["laskutapahtuma"].Value = lt;
        if (lt.Tyyppi == Laskutapahtuma.MOVE_KAYNTI ||
            lt.Tyyppi == Laskutapahtuma.MOVE_VARAUS)
        {
            // Only visit and booking rows get the view button, matching the two types
            // DataGridView1CellContentClick can open.
            rivi.Cells["column_nayta_nappi"].Value = Language.Translate("Laskulomake", "sarake_1");
        }
        else
        {
            rivi.Cells["column_nayta_nappi"].Value = null;
        }
        rivi.Cells["column_poista_nappi"].Value = Language.Translate("Laskulomake", "sarake_2");
        rivi.Cells["column_tapahtuma"].Value = lt.tapahtumanTyyppi(false);
        rivi.Cells["column_selite"].Value = lt.Selite;
        if (lt.Tyyppi != Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE)  // ei ole palvelun toimenpide, määrä, alv-%, ale-% saa muokata
        {
            // Worked example: Hinta 37.20, MaaraYht 3, Alv 24 and Ale_prosentti 10 give a unit
            // gross of 12.40, a unit net of 10.00, a net total of 30.00, 27.00 after the discount
            // and 33.48 with VAT.
            double veroton_hinta = apu_verollinen_hinta / (1 + (double)lt.Alv / 100);
            rivi.Cells["column_veroton_kplhinta"].Value = veroton_hinta.ToString("f2");
            rivi.Cells["column_verollinen_kplhinta"].Value = apu_verollinen_hinta.ToString("f2");
            rivi.Cells["column_maara"].Value = apu_maara;
            rivi.Cells["column_alv"].Value = lt.Alv;
            double veroton_kok_hinta = veroton_hinta * apu_maara;
            rivi.Cells["column_veroton_kokonaishinta"].Value = veroton_kok_hinta.ToString("f2");
            rivi.Cells["column_ale_prosentti"].Value = lt.Ale_prosentti;
            double veroton = (1 - ((double)lt.Ale_prosentti / 100)) * veroton_kok_hinta;
            rivi.Cells["column_veroton_yht"].Value = veroton.ToString("f2");
            double verollinen = veroton * (1 + (double)lt.Alv / 100);
            rivi.Cells["column_verollinen_yht"].Value = verollinen.ToString("f2");
        }
        else if (lt.palvelunToimenpide != null)
        {
            // A service action row shows only its compensation value, formatted to two decimals.
            rivi.Cells["column_korvausperuste"].Value = lt.palvelunToimenpide.Korvaus.ToString("f2");
        }
        if (vainLuku)
        {
            foreach (DataGridViewCell cell in rivi.Cells)
            {
                cell.ReadOnly = true;
                cell.Style.BackColor = Color.LightGray;
            }
            // Clearing the delete text makes the delete handler return early for this row, so a
            // read-only row cannot be removed on its own.
            rivi.Cells["column_poista_nappi"].Value = null;
        }
        huomioi_muokkaukset = true;
    }

    private void lisaaMaksusuoritus(Maksusuoritus ms)  // Null lisätäan normaali uusi 
    {
        // A null argument builds a new payment from the amount box and picker. An amount that
        // fails to parse shows a message and adds no row.
        if (ms == null)
        {
            ms = new Maksusuoritus();
            try
            {
                ms.Summa = System.Convert.ToDouble(textBox_maksusuoritus_summa.Text);
            }
            catch (Exception)
            {
                MessageBoxEx mb = SessionManager.ᠤᙂ();
                mb.Caption = Language.Translate("Laskulomake", "virheellinen_summa_otsikko");
                mb.Text = Language.Translate("Laskulomake", "virheellinen_summa");
                mb.Show();
                return;
            }
            ms.Kirjaus_paiva = dateTimePicker_maksusuoritus.Value.Date;
            ms.Maksu_paiva = dateTimePicker_maksusuoritus.Value.Date;
            ms.Maksutapa_id = combo_maksutapa.SelectedIndex;
        }
        else
        {
            // Only when an existing payment is being loaded are change notifications for the
            // payment grid turned off. The flag is set back to true at the end in both cases.
            huomioi_suoritusten_muutokset = false;
        }
        dataGridView2.Rows.Add();
        DataGridViewRow rivi = dataGridView2.Rows[dataGridView2.Rows.Count - 1];
        rivi.Cells["column_ms_kirjauspaiva"].Value = ms.Kirjaus_paiva;
        rivi.Cells["column_ms_maksupaiva"].Value = ms.Maksu_paiva;
        rivi.Cells["column_ms_maksutapa"].Value = maksutavat[ms.Maksutapa_id];
        rivi.Cells["column_ms_selite"].Value = ms.Selite;
        rivi.Cells["column_ms_arkistointitunnus"].Value = ms.Arkistointitunnus;
        rivi.Cells["column_ms_summa"].Value = ms.Summa;
        rivi.Cells["column_ms_valinta"].Value = false;
        // New payments carry id 0 here, which tallennalasku reads as "insert".
        rivi.Cells["column_ms_id"].Value = ms.Id;
        if (LicenseForm.Kirjanpito)
        {
            if (ms.kp_rivit != null)
            {
                rivi.Cells["column_ms_kp"].Value = ms.kp_rivit;
            }
            else if (ms.Id == 0) // Ei ole vielä tallennettu tietokantaan
            {
                // An unsaved payment without its own rows takes the current rows of kpGrid2.
                rivi.Cells["column_ms_kp"].Value = kpGrid2.AnnaRivit();
            }
        }
        laskeYhteensa();
        huomioi_suoritusten_muutokset = true;
    }
    private void DataGridView1CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        // Ignores changes made by code while the flag is off.
        if (!huomioi_muokkaukset)
        {
            return;
        }
        DataGridViewRow rivi = dataGridView1.Rows[e.RowIndex];
        Laskutapahtuma lt = rivi.Cells["laskutapahtuma"].Value as Laskutapahtuma;
        if (lt != null)
        {
            if (lt.Tyyppi == Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE)
            {
                return; // Ei sallita muutoksia palvelun toimenpiteiden riveihin
            }
        }
        // The handler writes back into the same row, so the flag is turned off to avoid calling
        // itself again.
        huomioi_muokkaukset = false;
        try
        {
            // A comma is turned into a dot before parsing with the invariant culture, so both
            // separators are accepted as typed.
            double veroton_kpl_hinta = System.Convert.ToDouble(System.Convert.ToString(rivi.Cells["column_veroton_kplhinta"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            double verollinen_kpl_hinta = System.Convert.ToDouble(System.Convert.ToString(rivi.Cells["column_verollinen_kplhinta"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            double maara_maara = System.Convert.ToDouble(System.Convert.ToString(rivi.Cells["column_maara"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
            int alv = System.Convert.ToInt32(rivi.Cells["column_alv"].Value);
            int ale = System.Convert.ToInt32(rivi.Cells["column_ale_prosentti"].Value);
            // The case numbers are column positions, so reordering the grid columns changes which
            // price is recalculated. For example, a net unit price of 10 with VAT 24 gives a gross
            // unit price of 12.40, while editing the gross price derives the net price instead.
            int col_indx = e.ColumnIndex;
            switch (col_indx)
            {
                case 4:
                case 7: // veroton kpl hinta tai alv -> verollinen kpl hinta 
                    verollinen_kpl_hinta = veroton_kpl_hinta * (1 + (double)alv / 100);
                    break;
                case 5: // verollinen kpl hinta -> veroton kpl hinta
                    veroton_kpl_hinta = verollinen_kpl_hinta / (1 + (double)alv / 100);
                    break;
                case 6: // maara
                    break;
                default:
                    break;
            }
            rivi.Cells["column_veroton_kplhinta"].Value = veroton_kpl_hinta.ToString("f2");
            rivi.Cells["column_verollinen_kplhinta"].Value = verollinen_kpl_hinta.ToString("f2");
            rivi.Cells["column_maara"].Value = maara_maara;
            rivi.Cells["column_alv"].Value = alv;
            rivi.Cells["column_veroton_kokonaishinta"].Value = (veroton_kpl_hinta * maara_maara).ToString("f2");
            rivi.Cells["column_ale_prosentti"].Value = ale;
            // Line totals apply the discount to both prices. For example, a net unit price of 10,
            // a gross unit price of 12.40, quantity 3 and a 10 % discount give 27.00 and 33.48.
            rivi.Cells["column_veroton_yht"].Value = ((1.0 - ((double)ale / 100)) * (veroton_kpl_hinta) * (double)maara_maara).ToString("f2");
            rivi.Cells["column_verollinen_yht"].Value = ((1.0 - ((double)ale / 100)) * (verollinen_kpl_hinta) * maara_maara).ToString("f2");
        }
        catch (Exception)
        {

        }
        // If parsing fails, the row keeps what the user typed. The flag is restored and totals are
        // recalculated either way.
        huomioi_muokkaukset = true;
        laskeYhteensa();
    }
    private void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e)    // mahdollistaa syvemmän näkymisen komponentteihin
    {
        if (e.ColumnIndex == 0)  // Napin painallus -> näytetään kaynti tai varaus
        {
            try
            {
                // The row's id is matched against laskutapahtumat, and the entry's type decides
                // whether a visit or a booking is loaded by Tapahtuma_id.
                int lt_id = Convert.ToInt32(((Laskutapahtuma)dataGridView1.Rows[e.RowIndex].Cells["laskutapahtuma"].Value).Laskutapahtuma_id);
                VisitRepository idao = new VisitRepository();
                ReservationDao vdao = new ReservationDao();
                foreach (Laskutapahtuma lt in laskutapahtumat)
                {
                    if (lt.Laskutapahtuma_id == lt_id)
                    {
                        if (lt.Tyyppi == Laskutapahtuma.MOVE_KAYNTI)
                        {
                            Kaynti k = idao.annaIdlla(lt.Tapahtuma_id);
                            if (k == null)
                            {
                                break;
                            }
                            VisitForm kaynti = new VisitForm();
                            // The form from SessionManager.ᠠᙂ() is used as the MDI parent for the
                            // opened window.
                            kaynti.MdiParent = (Form)SessionManager.ᠠᙂ();
                            kaynti.ឮᙂ(k);
                            break;
                        }
                        else if (lt.Tyyppi == Laskutapahtuma.MOVE_VARAUS)
                        {
                            Varaus v = vdao.annaIdlla(lt.Tapahtuma_id);
                            if (v == null)
                            {
                                break;
                            }
                            BookingForm varaus = new BookingForm();
                            varaus.MdiParent = (Form)SessionManager.ᠠᙂ();
                            varaus.alustaVanha(v);
                            break;
                        }
                        break;
                    }
                }

            }
            catch (Exception)
            {
            }
            // Clicks on the view column never fall through to the delete logic.
            return;
        }
        // Rows can be deleted only while check_salli_muutokset is checked.
        if (e.ColumnIndex == 1 &&
            check_salli_muutokset.Checked)
        {
            // Poistetaan rivi nimeltä dataGridView1.Rows[e.RowIndex]
            if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;   // Muuten jos on poistettu rivi jossa oli teksti, silloin tulee virheilmoitus 5. riviltä
            }
            try
            {
                // Estetään samojen laskutapahtumien lisääminen uudestaan combo_tapahtumiin
                int lt_id = Convert.ToInt32(((Laskutapahtuma)dataGridView1.Rows[e.RowIndex].Cells["laskutapahtuma"].Value).Laskutapahtuma_id);
                foreach (Laskutapahtuma lt in laskutapahtumat)
                {
                    if (lt.Laskutapahtuma_id == lt_id)
                    {
                        // KORVAUS and service action rows are not returned to the combo. A service
                        // action comes back only together with its visit.
                        if (lt.Tyyppi != Laskutapahtuma.KORVAUS && lt.Tyyppi != Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE)  // ei ole korvaus
                        {
                            combo_tapahtumat.Items.Add(lt);
                        }
                        if (LicenseForm.IsIndustryFour)
                        {
                            // Child service action rows are collected first and removed
                            // afterwards, so the row collection is not changed while it is being
                            // enumerated.
                            List<DataGridViewRow> lisattavat = new List<DataGridViewRow>();
                            foreach (DataGridViewRow row in dataGridView1.Rows)
                            {
                                Laskutapahtuma laskutapahtuma2 = row.Cells["laskutapahtuma"].Value as Laskutapahtuma;
                                if (laskutapahtuma2.Isanta_id == lt.Laskutapahtuma_id && laskutapahtuma2.Tyyppi == Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE)
                                {
                                    lisattavat.Add(row);
                                }
                            }
                            foreach (DataGridViewRow row in lisattavat)
                            {
                                dataGridView1.Rows.Remove(row);
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            // The clicked row is removed whether or not the lookup above found it or threw.
            dataGridView1.Rows.RemoveAt(e.RowIndex);
            laskeYhteensa();
        }
    }

    private void Button_kaikkiClick(object sender, EventArgs e)
    {
        // Lisää kaikki asiakkaan varaukset ja käynnit laskulomakkeelle
        // VAIN, jos ne eivät ole menneet laskutukseen ja päivämäärä on sama tai ennen date_tapahtumat_asti
        if (combo_asiakas.SelectedIndex < 0)
        {
            return;
        }
        // Events count for this customer when the customer has no separate payer on the event, or
        // when the customer is the payer.
        Asiakas valittu = combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas;
        foreach (Laskutapahtuma lt in laskutapahtumat)
        {
            if (((lt.Asiakas_id == valittu.Asiakas_id && lt.Maksaja_id == 0) ||
                  lt.Maksaja_id == valittu.Asiakas_id))
            {
                if (lt.Poistettu != Laskutapahtuma.POISTETTU_TOSI)
                {
                    if (lt.Lasku_id == 0 ||
                        (lasku != null && lt.Lasku_id == lasku.Lasku_id))
                    {
                        if (lt.Tyyppi != Laskutapahtuma.MOVE_PALVELUN_TOIMENPIDE)  // Palvelun toimenpide lisätään samalla kun käynti
                        {
                            // Events already in the grid are skipped, so pressing the button again
                            // adds nothing twice.
                            if (lt.Paivamaara.Date <= date_tapahtumat_asti.Value.Date &&
                                !onkoGridissa(lt.Laskutapahtuma_id))
                            {
                                lisaaRivi(lt);
                                combo_tapahtumat.Items.Remove(lt);
                                // Service actions follow their visit, because the check above
                                // skips them when they are met on their own.
                                lisaaPalvelunToimenpiteetKaynninLaskutapahtumalta(lt);
                            }
                        }
                    }
                }
            }
        }
        // Totals are recalculated once after the whole pass.
        laskeYhteensa();
    }
}
