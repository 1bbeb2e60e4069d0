/*
 * Builds and opens the customer card window. The constructor can first close the other open cards,
 * then registers this card in OpenCustomerForms, builds the controls, applies translated texts and
 * license-dependent visibility, and binds the extra-info grid to a four-column DataTable.
 * paivitaTekstit sets the fixed texts and removes or hides parts whose text key is not visible,
 * then calls paivitaMuuttuvatTekstit, which picks labels by whether radio_tyyppi_3 is checked.
 * AvaaUusiAsiakas and the opening methods after it each start the card in one context: a new
 * customer, an existing customer, a visit, a physio assessment, a product sale or an invoice. Most
 * of them disable the form, show or queue it, create a CustomerFormController for that context,
 * re-enable the form and finish with paivitaAsiakastila; uusiNakyma optionally reorders the main
 * input fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

public partial class CustomerForm : CascadingForm
{
    /// <summary>
    /// Tietue asiakkaan tietoja tallennettaessa
    /// </summary>
    public event SessionManager.AktiivinenAsiakasEventHandler AsiakasTallennettu;
    /// <summary>
    /// Starts as Tallenna on every new card, and the two lists below start empty with each
    /// instance.
    /// </summary>
    private asiakashallinta.Tallennustyyli tallennustyyli = asiakashallinta.Tallennustyyli.Tallenna;
    private List<asiakashallinta.AsiakkaanLisatiedotArvo> poistettavatLisatiedot = new List<asiakashallinta.AsiakkaanLisatiedotArvo>();
    private List<asiakashallinta.Asiakas> vapautettavat_elaimet = new List<asiakashallinta.Asiakas>();

    /// <summary>
    /// Luokan konstruktori.
    /// </summary>
    public CustomerForm()
    {
        // When this setting is on, opening a card first closes the cards already registered. The
        // pass count is fixed from the list's size before the loop starts, and each pass works on
        // entry 0. With three open cards there are three passes, and each one shows and then
        // closes whatever is first in the list at that moment.
        if (AppSettings.CloseCustomerCardsOnNew)
            for (int i = OpenCustomerForms.Count; i > 0; i--)
            {
                OpenCustomerForms[0].ShowCascaded();
                OpenCustomerForms[0].Close();
            }
        // The card registers itself only after the closing loop, so it is never among the cards
        // that loop closes.
        OpenCustomerForms.Add(this);

        // The controls must exist before any text, visibility or layout change below touches them,
        // so this call comes first.
        InitializeComponent();
        paivitaTekstit();
        // This is fixed English text and is not passed through Language.Translate like the other
        // labels.
        labelBeta.Text = "Beta feature (feedback is welcome)";

        // uusiNakyma only moves controls and sets tab order, so it does not undo any text or
        // visibility set above.
        if (AppSettings.UseNewCustomerView)
            uusiNakyma();

        // Any industry value other than 7 hides the third customer type option and removes the
        // relations tab. Removing the tab from tabControl1 drops the page for the life of this
        // card, but paivitaMuuttuvatTekstit still sets its text.
        if (LicenseForm.Industry != 7)
        {
            this.radio_tyyppi_3.Visible = false;
            this.tabControl1.Controls.Remove(this.tabRelaatiot);
        }
        // Records the size the form has after InitializeComponent and any layout change above.
        edellinen_korkeus = this.Height;
        edellinen_leveys = this.Width;

        // The print range starts one month back, clamped by AddMonths to a valid day. Opened on
        // March 31, for example, it starts on the last day of February at the same time of day.
        date_tulostus_alku.Value = DateTime.Now.AddMonths(-1);


        // Without the old scheduling license, the reservation print button is hidden but still
        // exists on the form.
        if (!LicenseForm.AllowsOldScheduling)
            button_tulosta_varaukset.Visible = false;

        // Sets up the embedded quick search as a panel that only offers selecting a customer. The
        // close cross and the search-form, create and release buttons are off, and searches cover
        // the MaarittelemattomatJaElaimet customer types.
        pikaAsiakasHaku1.Hakupaneeli = true;
        pikaAsiakasHaku1.Piilotusruksi = false;
        pikaAsiakasHaku1.HakuLomakeNappi = false;
        pikaAsiakasHaku1.LuontiNappi = false;
        pikaAsiakasHaku1.Vapautusnappi = false;
        pikaAsiakasHaku1.Valintanappi = true;
        pikaAsiakasHaku1.haettavanAsiakkaanTyyppi = asiakashallinta.HaeAsiakasTyypit.MaarittelemattomatJaElaimet;

        //Lisätiedot-kenttien taulun generointi
        lisatiedotTaulu = new DataTable();

        // The olio column holds the AsiakkaanLisatiedotArvo object behind each row, so a row can
        // be mapped back to its value object; the grid hides this column below.
        DataColumn vakioColumn = new DataColumn("vakio", typeof(System.String));
        DataColumn avainColumn = new DataColumn("avain", typeof(System.String));
        DataColumn arvoColumn = new DataColumn("arvo", typeof(System.String));
        DataColumn oliocolumn = new DataColumn("olio", typeof(asiakashallinta.AsiakkaanLisatiedotArvo));
        lisatiedotTaulu.Columns.Add(vakioColumn);
        lisatiedotTaulu.Columns.Add(avainColumn);
        lisatiedotTaulu.Columns.Add(arvoColumn);
        lisatiedotTaulu.Columns.Add(oliocolumn);

        // Binding generates the grid columns from lisatiedotTaulu in the order they were added, so
        // Columns[0] to Columns[3] below are vakio, avain, arvo and olio.
        dataGridViewLisatiedot.DataSource = lisatiedotTaulu;
        // vakio cannot be edited in the grid. When the columns fill the grid, the weights 10, 30
        // and 100 share the width in proportion: of 140 parts, vakio gets about 7 %, avain about
        // 21 % and arvo about 71 %.
        dataGridViewLisatiedot.Columns[0].ReadOnly = true;
        dataGridViewLisatiedot.Columns[0].FillWeight = 10;
        dataGridViewLisatiedot.Columns[1].FillWeight = 30;
        dataGridViewLisatiedot.Columns[2].FillWeight = 100;
        dataGridViewLisatiedot.Columns[3].Visible = false;
        // Only the three visible columns get translated headers; the hidden olio column keeps its
        // column name.
        dataGridViewLisatiedot.Columns[0].HeaderText = Language.Translate("Asiakaslomake", "sarake_vakio");
        dataGridViewLisatiedot.Columns[1].HeaderText = Language.Translate("Asiakaslomake", "sarake_avain");
        dataGridViewLisatiedot.Columns[2].HeaderText = Language.Translate("Asiakaslomake", "sarake_arvo");
    }

    /// <summary>
    /// Stores the owner in omistaja and shows its ToString text in the owner box. A null owner is
    /// stored as null and leaves the box empty.
    /// </summary>
    public void asetaOmistaja(asiakashallinta.Asiakas om)
    {
        this.omistaja = om;

        if (om != null)
        {
            this.textValittuOmistaja.Text = om.ToString();
        }
        else
        {
            this.textValittuOmistaja.Text = "";
        }
    }

    /// <summary>
    /// Adds one row to the relations grid for the given customer, unless it is null or a row with
    /// the same Asiakas_id is already there. Calling it twice with the same animal therefore adds
    /// only one row. For the duplicate check to work, the first cell of every existing row must
    /// hold an Asiakas object.
    /// </summary>
    public void asetaElain(asiakashallinta.Asiakas elain)
    {
        if (elain == null)
            return;
        foreach (DataGridViewRow rivi in dataGridViewRelaatiot.Rows)
            if (((asiakashallinta.Asiakas)rivi.Cells[0].Value).Asiakas_id == elain.Asiakas_id)
                return;
        // The row values follow the grid's column order: the Asiakas object itself, first name,
        // last name, and then the translated texts shown in the open and delete columns, whose
        // headers paivitaTekstit leaves empty.
        object[] rivi2 = new object[5];
        rivi2[0] = elain;
        rivi2[1] = elain.Etunimi;
        rivi2[2] = elain.Sukunimi;
        rivi2[3] = Language.Translate("Asiakaslomake", "column_avaa");
        rivi2[4] = Language.Translate("Asiakaslomake", "column_poista");


        dataGridViewRelaatiot.Rows.Add(rivi2);
    }

    /// <summary>
    /// Ohjausmekanismi, jolla lomakkeen tekstit saadaan vaihdettua vastaamaan valittua kieltä.
    /// Tämä metodi päivittää aina lomakekohtaisesti ladatut tekstit.
    /// </summary>
    private void paivitaTekstit()
    {
        this.Text = Language.Translate("Asiakaslomake", "form_otsikko");
        toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");

        // Lomakkeen sisäiset tekstit
        asiakastiedot.Text = Language.Translate("Asiakaslomake", "tab_tiedot");
        // A tab whose text key is not visible is removed from tabControl1 rather than hidden, so
        // calling this method again does not bring it back.
        if (Language.IsTextVisible("Asiakaslomake", "tab_arvio"))
            hierojatiedot.Text = Language.Translate("Asiakaslomake", "tab_arvio");
        else
            this.tabControl1.Controls.Remove(this.hierojatiedot);
        if (Language.IsTextVisible("Asiakaslomake", "tab_seuranta"))
            tabPage3.Text = Language.Translate("Asiakaslomake", "tab_seuranta");
        else
            this.tabControl1.Controls.Remove(this.tabPage3);
        // The statements tab needs both the license flag and a visible text key; if either is
        // missing, the tab is removed.
        if (LicenseForm.AllowsNewIndustry && Language.IsTextVisible("Asiakaslomake", "tab_lausunnot"))
            tab_lausunnot.Text = Language.Translate("Asiakaslomake", "tab_lausunnot");
        else
            this.tabControl1.Controls.Remove(this.tab_lausunnot);

        // Referral texts are set only when the tab stays. Otherwise the tab is removed, and its
        // controls keep their designer texts.
        if (LicenseForm.Feature2Enabled)
        {
            tab_lahetteet.Text = Language.Translate("Asiakaslomake", "tab_lahetteet");
            group_lahetteet.Text = Language.Translate("Asiakaslomake", "group_lahetteet");
            button_nayta_lahete.Text = Language.Translate("Asiakaslomake", "button_nayta_lahete");
            button_uusi_lahete.Text = Language.Translate("Asiakaslomake", "button_lisaa_lahete");
        }
        else
        {
            tabControl1.Controls.Remove(tab_lahetteet);
        }

        groupBox1.Text = Language.Translate("Asiakaslomake", "group_tiedot");
        groupBox2.Text = Language.Translate("Asiakaslomake", "group_arvio");
        groupBox3.Text = Language.Translate("Asiakaslomake", "group_seuranta");
        group_lausunnot.Text = Language.Translate("Asiakaslomake", "group_lausunnot");
        label_otsikko.Text = Language.Translate("Asiakaslomake", "label_otsikko_uusi");
        label_maksamattomia.Text = Language.Translate("Asiakaslomake", "label_maksamattomia");

        label_pnumero.Text = Language.Translate("Asiakaslomake", "label_postinumero");
        labelSukupuoli.Text = Language.Translate("Asiakaslomake", "label_sukupuoli");
        radio_tyyppi_1.Text = Language.Translate("Asiakaslomake", "radio_tyyppi_1");
        radio_tyyppi_2.Text = Language.Translate("Asiakaslomake", "radio_tyyppi_2");
        radio_tyyppi_3.Text = Language.Translate("Asiakaslomake", "radio_tyyppi_3");
        label_ynimi.Text = Language.Translate("Asiakaslomake", "label_ynimi");
        label_ytunnus.Text = Language.Translate("Asiakaslomake", "label_ytunnus");
        // When a free-text field's label key is not visible, both the label and its input box are
        // hidden. paivitaMuuttuvatTekstit overwrites the texts of the shown labels again at the
        // end.
        if (Language.IsTextVisible("Asiakaslomake", "label_teksti1"))
        {
            label_teksti1.Text = Language.Translate("Asiakaslomake", "label_teksti1");
        }
        else
        {
            label_teksti1.Visible = false;
            boxi_teksti1.Visible = false;
        }
        if (Language.IsTextVisible("Asiakaslomake", "label_teksti2"))
        {
            label_teksti2.Text = Language.Translate("Asiakaslomake", "label_teksti2");
        }
        else
        {
            label_teksti2.Visible = false;
            boxi_teksti2.Visible = false;
        }
        if (Language.IsTextVisible("Asiakaslomake", "label_teksti3"))
        {
            label_teksti3.Text = Language.Translate("Asiakaslomake", "label_teksti3");
        }
        else
        {
            label_teksti3.Visible = false;
            boxi_teksti3.Visible = false;
        }

        if (Language.IsTextVisible("Asiakaslomake", "label_teksti4"))
        {
            label_teksti4.Text = Language.Translate("Asiakaslomake", "label_teksti4");
        }
        else
        {
            label_teksti4.Visible = false;
            boxi_teksti4.Visible = false;
        }

        label12.Text = Language.Translate("Asiakaslomake", "label_id");
        label_asiakaslista.Text = Language.Translate("Asiakaslomake", "label_asiakaslista");

        label_viimeinen_arvio.Text = Language.Translate("Asiakaslomake", "label_viimeinen_arvio");
        label_tyontekija.Text = Language.Translate("Asiakaslomake", "label_tyontekija");
        // Both customer group labels use the same key, so they always show the same text.
        label_asiakasryhma.Text = Language.Translate("Asiakaslomake", "label_asiakasryhma");
        label_aryhma.Text = Language.Translate("Asiakaslomake", "label_asiakasryhma");


        // These four labels reuse the evaluation form's keys, so they match that form's field
        // names.
        label_arvioteksti1.Text = Language.Translate("Arviolomake", "label_teksti1");
        label_arvioteksti2.Text = Language.Translate("Arviolomake", "label_teksti2");
        label_arvioteksti3.Text = Language.Translate("Arviolomake", "label_teksti3");
        label_arvioteksti4.Text = Language.Translate("Arviolomake", "label_teksti4");

        button_nayta_arvio.Text = Language.Translate("Asiakaslomake", "button_nayta_arvio");
        button_lisaa_arvio.Text = Language.Translate("Asiakaslomake", "button_lisaa_arvio");


        label_kaynti_tiedot.Text = Language.Translate("Asiakaslomake", "label_kaynti_tiedot");
        label_kaynti_tyontekija.Text = Language.Translate("Asiakaslomake", "label_kaynti_tyontekija");
        label_kaynti_palvelu.Text = Language.Translate("Asiakaslomake", "label_kaynti_palvelu");
        label_kaynti_teksti1.Text = Language.Translate("Asiakaslomake", "label_kaynti_teksti1");
        label_kaynti_teksti2.Text = Language.Translate("Asiakaslomake", "label_kaynti_teksti2");


        nappula_kaynnin_lisays.Text = Language.Translate("Asiakaslomake", "button_lisaa_kaynti");
        button_avaa_kaynti.Text = Language.Translate("Asiakaslomake", "button_nayta_kaynti");

        checkBox1.Text = Language.Translate("Asiakaslomake", "check_salli_muokkaus");
        check_esitaytetty.Text = Language.Translate("Asiakaslomake", "check_esitaytetty");
        nappula_peruuta.Text = Language.Translate("Asiakaslomake", "button_sulje");
        nappula_poista.Text = Language.Translate("Asiakaslomake", "button_poista");
        nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_tallenna");
        nappula_tulosta.Text = Language.Translate("Asiakaslomake", "button_tulosta");
        button_xlsm.Text = Language.Translate("Asiakaslomake", "button_xlsm");

        label_lausonto.Text = Language.Translate("Asiakaslomake", "label_lausunto");
        label_lausunto_tyontekija.Text = Language.Translate("Asiakaslomake", "label_lausunto_tyontekija");
        label_lausunto_valittu.Text = Language.Translate("Asiakaslomake", "label_lausunto_valittu");
        button_lausunto_avaa.Text = Language.Translate("Asiakaslomake", "button_nayta_lausunto");
        button_lausunto_uusi.Text = Language.Translate("Asiakaslomake", "button_lisaa_lausunto");
        label_lahete_valittu.Text = Language.Translate("Asiakaslomake", "label_lahete_valittu");
        label_laakari.Text = Language.Translate("Asiakaslomake", "label_laakari");
        label_diagnoosit.Text = Language.Translate("Asiakaslomake", "label_diagnoosit");
        label_toimenpiteet.Text = Language.Translate("Asiakaslomake", "label_toimenpiteet");


        tab_tulostus.Text = Language.Translate("Asiakaslomake", "tab_tulostus");
        group_tulostus.Text = Language.Translate("Asiakaslomake", "group_tulostus");
        check_tulosta_lisatiedot.Text = Language.Translate("Asiakaslomake", "check_tulosta_lisatiedot");
        check_tulosta_kaynnit.Text = Language.Translate("Asiakaslomake", "check_tulosta_kaynnit");
        button_tulosta_varaukset.Text = Language.Translate("Asiakaslomake", "button_tulosta_varaukset");
        check_tulosta_palvelu.Text = Language.Translate("Asiakaslomake", "check_tulosta_palvelu");

        // The print options for visit extra texts reuse the visit form's keys.
        check_kaynti_lisatiedot1.Text = Language.Translate("Kayntilomake", "label_teksti1");
        check_kaynti_lisatiedot2.Text = Language.Translate("Kayntilomake", "label_teksti2");
        check_aikavali.Text = Language.Translate("Asiakaslomake", "check_aikavali");

        ColumnEtunimi.HeaderText = Language.Translate("Asiakaslomake", "column_etunimi");
        ColumnSukunimi.HeaderText = Language.Translate("Asiakaslomake", "column_sukunimi");

        // The open and delete columns have blank headers; their button texts come from each row's
        // cell values set in asetaElain.
        ColumnAvaa.HeaderText = "";
        ColumnPoista.HeaderText = "";

        // Hiding the evaluation print option also hides list_arviot2.
        if (Language.IsTextVisible("Asiakaslomake", "check_tulosta_arvio"))
            check_tulosta_arvio.Text = Language.Translate("Asiakaslomake", "check_tulosta_arvio");
        else
        {
            check_tulosta_arvio.Visible = false;
            list_arviot2.Visible = false;
        }
        // When their keys are not visible, the statement print label and the notice label are only
        // hidden, not removed.
        if (Language.IsTextVisible("Asiakaslomake", "label_tulosta_lausunto"))
            label_lausunto_tulostus.Text = Language.Translate("Asiakaslomake", "label_tulosta_lausunto");
        else
            label_lausunto_tulostus.Visible = false;
        if (Language.IsTextVisible("Asiakaslomake", "label_huomautus"))
            label_huomautus.Text = Language.Translate("Asiakaslomake", "label_huomautus");
        else
            label_huomautus.Visible = false;

        tabLisatiedot.Text = Language.Translate("Asiakaslomake", "tab_lisatiedot");
        this.radioOma.Text = Language.Translate("Asiakaslomake", "radio_oma_kentta");
        this.radioVakio.Text = Language.Translate("Asiakaslomake", "radio_vakiokentta");

        this.buttonLisaaKentta.Text = Language.Translate("Asiakaslomake", "button_lisaa_lisatieto");
        this.buttonPoistaKentta.Text = Language.Translate("Asiakaslomake", "button_poista_lisatieto");

        // Tooltips are attached to the three picture controls through toolTip1.
        toolTip1.SetToolTip(this.picturePiilota, Language.Translate("Asiakaslomake", "tooltip_piilota_lomake"));
        toolTip1.SetToolTip(this.picture_tulosta_peruslomake, Language.Translate("Asiakaslomake", "tooltip_tulosta_perust_lomake"));
        toolTip1.SetToolTip(this.pictureNollaaOmistaja, Language.Translate("Asiakaslomake", "tooltip_nollaa_omistaja"));
        this.radioSukupuoli_0.Text = Language.Translate("Asiakaslomake", "radio_sukupuoli_0");

        label_relaatiot_grid.Text = Language.Translate("Asiakaslomake", "label_relaatiot_liitokset");
        this.buttonUusiElain.Text = Language.Translate("Asiakaslomake", "button_uusi_elain");
        this.buttonNaytaOmistaja.Text = Language.Translate("Asiakaslomake", "button_nayta_omistaja");
        this.label_relaatiot_valittu_o.Text = Language.Translate("Asiakaslomake", "label_relaatiot_valittu_omistaja");

        // The type-dependent labels are set last, so they replace the generic label_teksti texts
        // assigned above.
        paivitaMuuttuvatTekstit();
    }
    /// <summary>
    /// Ohjausmekanismi, jolla lomakkeen tekstit saadaan vaihdettua vastaamaan valittua kieltä.
    /// Tämä metodi päivittää aina asiakastyyppikohtaisesti päivitettävät tekstit. Aina
    /// metodia paivitaTekstit tulee kutsua ennen kuin tätä metodia kutsutaan.
    /// </summary>
    private void paivitaMuuttuvatTekstit()
    {
        // The third customer type uses its own _tyyppi_3 keys for the relations tab, the name,
        // contact and address labels, the gender options and the four free-text labels. Every
        // other type gets the plain keys.
        if (radio_tyyppi_3.Checked)
        {
            this.tabRelaatiot.Text = Language.Translate("Asiakaslomake", "otsikko_omistaja");
            label_relaatiot_otsikko.Text = Language.Translate("Asiakaslomake", "otsikko_omistaja");
            label_relaatiot_ohje.Text = Language.Translate("Asiakaslomake", "label_relaatiot_ohje_elain");
            label_etunimi.Text = Language.Translate("Asiakaslomake", "label_etunimi_tyyppi_3");
            label_sukunimi.Text = Language.Translate("Asiakaslomake", "label_sukunimi_tyyppi_3");
            label_puhelinnumero.Text = Language.Translate("Asiakaslomake", "label_puhelin_tyyppi_3");
            label_sahkoposti.Text = Language.Translate("Asiakaslomake", "label_email_tyyppi_3");
            label_osoite.Text = Language.Translate("Asiakaslomake", "label_osoite_tyyppi_3");
            label_postipaikka.Text = Language.Translate("Asiakaslomake", "label_postipaikka_tyyppi_3");
            label_syntymavuosi.Text = Language.Translate("Asiakaslomake", "label_syntymavuosi_tyyppi_3");
            radioSukupuoli_1.Text = Language.Translate("Asiakaslomake", "radio_sukupuoli_1_tyyppi_3");
            radioSukupuoli_2.Text = Language.Translate("Asiakaslomake", "radio_sukupuoli_2_tyyppi_3");

            // Only the texts change here; the visibility of these labels was decided in
            // paivitaTekstit and stays as it was.
            label_teksti1.Text = Language.Translate("Asiakaslomake", "label_teksti1_tyyppi_3");
            label_teksti2.Text = Language.Translate("Asiakaslomake", "label_teksti2_tyyppi_3");
            label_teksti3.Text = Language.Translate("Asiakaslomake", "label_teksti3_tyyppi_3");
            label_teksti4.Text = Language.Translate("Asiakaslomake", "label_teksti4_tyyppi_3");

            // checkBox_luku1 is shown or hidden explicitly in both branches, so switching type can
            // bring it back after the other type's key hid it.
            if (Language.IsTextVisible("Asiakaslomake", "check_luku1_tyyppi_3"))
            {
                checkBox_luku1.Text = Language.Translate("Asiakaslomake", "check_luku1_tyyppi_3");
                checkBox_luku1.Visible = true;
            }
            else
            {
                checkBox_luku1.Visible = false;
            }
        }
        else
        {
            this.tabRelaatiot.Text = Language.Translate("Asiakaslomake", "otsikko_lemmikit");
            label_relaatiot_otsikko.Text = Language.Translate("Asiakaslomake", "otsikko_lemmikit");
            label_relaatiot_ohje.Text = Language.Translate("Asiakaslomake", "label_relaatiot_ohje_omistaja");
            label_etunimi.Text = Language.Translate("Asiakaslomake", "label_etunimi");
            label_sukunimi.Text = Language.Translate("Asiakaslomake", "label_sukunimi");
            label_puhelinnumero.Text = Language.Translate("Asiakaslomake", "label_puhelin");
            label_sahkoposti.Text = Language.Translate("Asiakaslomake", "label_email");
            label_osoite.Text = Language.Translate("Asiakaslomake", "label_osoite");
            label_postipaikka.Text = Language.Translate("Asiakaslomake", "label_postipaikka");
            label_syntymavuosi.Text = Language.Translate("Asiakaslomake", "label_syntymavuosi");
            radioSukupuoli_1.Text = Language.Translate("Asiakaslomake", "radio_sukupuoli_1");
            radioSukupuoli_2.Text = Language.Translate("Asiakaslomake", "radio_sukupuoli_2");

            this.label_teksti1.Text = Language.Translate("Asiakaslomake", "label_teksti1");
            this.label_teksti2.Text = Language.Translate("Asiakaslomake", "label_teksti2");
            this.label_teksti3.Text = Language.Translate("Asiakaslomake", "label_teksti3");
            this.label_teksti4.Text = Language.Translate("Asiakaslomake", "label_teksti4");

            if (Language.IsTextVisible("Asiakaslomake", "check_luku1"))
            {
                checkBox_luku1.Text = Language.Translate("Asiakaslomake", "check_luku1");
                checkBox_luku1.Visible = true;
            }
            else
                checkBox_luku1.Visible = false;
        }
    }

    /// <summary>
    /// Moves eight pairs of input box and label into a new order. p keeps every original location,
    /// read before anything moves, and row i of c takes the place of row i of p. So
    /// boxi_syntymavuosi moves to where the phone box was, and the phone box moves to where the
    /// postal code box was.
    /// </summary>
    private void uusiNakyma()
    {
        Point[,] p = new Point[8, 2] {
                                    { boxi_etunimi.Location, label_etunimi.Location }, 
                                    { boxi_sukunimi.Location, label_sukunimi.Location },
                                    { boxi_puhelinnumero.Location, label_puhelinnumero.Location },
                                    { boxi_sahkoposti.Location, label_sahkoposti.Location },
                                    { boxi_osoite.Location, label_osoite.Location },
                                    { text_pnumero.Location, label_postipaikka.Location },
                                    { boxi_syntymavuosi.Location, label_syntymavuosi.Location },
                                    { boxi_teksti1.Location, label_teksti1.Location }
                                    };

        Control[,] c = new Control[8, 2]{
                        { boxi_etunimi, label_etunimi },
                        { boxi_sukunimi, label_sukunimi },
                        { boxi_syntymavuosi, label_syntymavuosi },
                        { boxi_osoite, label_osoite },
                        { text_pnumero, label_postipaikka },
                        { boxi_puhelinnumero, label_puhelinnumero },
                        { boxi_sahkoposti, label_sahkoposti },
                        { boxi_teksti1, label_teksti1 }
                    };

        // The postal code label and the city box keep their original X; only their Y follows the
        // moved rows.
        int ppaikkax = label_pnumero.Location.X;
        int ppaikkax2 = text_ppaikka.Location.X;

        int tabsija = 0;
        // Tab indices run from 0 in the new order, and only the input boxes get one: etunimi 0,
        // sukunimi 1, syntymavuosi 2, osoite 3, pnumero 4, text_ppaikka 5, puhelinnumero 6,
        // sahkoposti 7 and teksti1 8.
        for (int i = 0; i < 8; i++)
        {

            for (int j = 0; j < 2; j++)
            {
                c[i, j].Location = p[i, j];
            }
            c[i, 0].TabIndex = tabsija++;
            // After the postal code box moves, label_pnumero is lined up with it and text_ppaikka
            // with the moved label_postipaikka. The city box takes the tab index right after the
            // postal code box.
            if (c[i, 0] == text_pnumero)
            {
                label_pnumero.Location = new Point(ppaikkax, text_pnumero.Location.Y);
                text_ppaikka.Location = new Point(ppaikkax2, label_postipaikka.Location.Y);
                text_ppaikka.TabIndex = tabsija++;
            }
        }

    }

    /// <summary>
    /// Avaa lomakkeen uuden asiakkaan tietojen syöttämistä varten.
    /// </summary>
    public void AvaaUusiAsiakas()
    {
        // The form is disabled while it is shown and the controller is built, and enabled again at
        // the end. asiakas is cleared before the controller is created with only this form, which
        // is the new-customer case, and the delete button is hidden.
        this.Enabled = false;
        asiakas = null;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this);
        nappula_poista.Visible = false;
        this.Enabled = true;
    }

    /// <summary>
    /// Avaa lomakkeen uudelle asiakkaalle ja noutaa sille alkuarvot annetuista tiedoista.
    /// </summary>
    /// <param name="pohjatiedot">Tiedot joista otetaan lomakkeen alkuarvot.</param>
    public void AsetaTiedotLiikkeesta(asiakashallinta.Asiakas pohjatiedot)
    {
        // The copied values are written after AvaaUusiAsiakas has created the controller, so they
        // replace whatever the card showed at that point. pohjatiedot must not be null, and its
        // Teksti5 goes into boxi_syntymavuosi.
        AvaaUusiAsiakas();
        boxi_etunimi.Text = pohjatiedot.Etunimi;
        boxi_sukunimi.Text = pohjatiedot.Sukunimi;
        boxi_puhelinnumero.Text = pohjatiedot.Puhelinnumero;
        boxi_osoite.Text = pohjatiedot.Lahiosoite;
        text_pnumero.Text = pohjatiedot.Postinumero;
        text_ppaikka.Text = pohjatiedot.Postipaikka;
        boxi_sahkoposti.Text = pohjatiedot.Sahkoposti;
        boxi_teksti1.Text = pohjatiedot.Teksti1;
        boxi_teksti2.Text = pohjatiedot.Teksti2;
        boxi_teksti3.Text = pohjatiedot.Teksti3;
        boxi_teksti4.Text = pohjatiedot.Teksti4;
        boxi_syntymavuosi.Text = pohjatiedot.Teksti5;
    }

    /// <summary>
    /// Avaa asiakkaan aiemmat tiedot lomakkeeseen muokkausta varten.
    /// </summary>
    /// <param name="vanha">Vanha asiakas, jonka tiedot noudetaan lomakkeelle.</param>
    /// <param name="naytaLomake">Näytetäänkö lomake heti vai piilotetaanko se.</param>
    public void AsetaTiedotValmiiksi(asiakashallinta.Asiakas vanha, bool naytaLomake)
    {        
        // If naytaLomake is false and a main window exists, the card is queued in the main
        // window's PendingForms instead of being shown; without a main window it is always shown.
        // vanha must not be null, because its unpaid invoices are counted below.
        this.Enabled = false;
        // Annetaan atribuutille uusi arvo, jotta vanha asiakas loppuu viittaukset atribuuttiin.
        asiakas = null;
        if (naytaLomake == true || AppContext.MainWindow == null)
        {
            ShowCascaded();
            this.Refresh();
        }
        else
        {
            AppContext.MainWindow.FormStack.PendingForms.Add(this);
        }

        kontrolleri = new CustomerFormController(this, vanha);

        this.Enabled = true;

        // The unpaid notice shows when onkoMaksamattomiaLaskuja returns at least one item; for
        // example, two unpaid invoices give Count 2 and a visible label.
        label_maksamattomia.Visible = vanha.onkoMaksamattomiaLaskuja().Count > 0;

        paivitaAsiakastila(vanha);

    }

    /// <summary>
    /// Avaa asiakaslomakkeen käyntilomakkeen pohjalta. Piilottaa käynnin lisäyksen ja poiston.
    /// </summary>
    /// <param name="kayntilomake">Käyntilomake, jonka perustella avataan.</param>
    /// <param name="onKayntiMaksaja">True, jos laskun maksaja on asiakkaan maksaja.</param>
    public void AvaaUusiKaynti(VisitForm kayntilomake, bool onKayntiMaksaja)
    {
        // The payer flag and the visit form are stored before the controller is created with them,
        // and the visit add and delete buttons are hidden in this context. No customer is passed
        // in, so paivitaAsiakastila gets the asiakas field as it stands after the controller is
        // built.
        kayntiMaksaja = onKayntiMaksaja;
        this.Enabled = false;
        liittyy = kayntilomake;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, kayntilomake, onKayntiMaksaja);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        paivitaAsiakastila(asiakas);
    }

    /// <summary>
    /// Avaa asiakaslomakkeen fysioselvityslomakkeen pohjalta. Piilottaa käynnin lisäyksen ja poiston.
    /// </summary>
    /// <param name="lomake">Fysioselvityslomake, jonka perustella avataan.</param>

    public void AvaaUusiFysioselvitys(PhysioAssessmentForm lomake)
    {
        // Follows the same steps as AvaaUusiKaynti, for a physio assessment form kept in
        // fysioselvityslomake, with no payer flag involved.
        this.Enabled = false;
        fysioselvityslomake = lomake;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, lomake);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        paivitaAsiakastila(asiakas);
    }

    /// <summary>
    /// Opens the card for an existing customer from a visit. The unpaid notice is read from vanha,
    /// while paivitaAsiakastila is given the asiakas field, not vanha.
    /// </summary>
    public void AvaaUusiKayntiJaAsiakas(VisitForm kayntilomake, asiakashallinta.Asiakas vanha, bool onKayntiMaksaja)
    {
        kayntiMaksaja = onKayntiMaksaja;
        this.Enabled = false;
        liittyy = kayntilomake;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, vanha, kayntilomake, onKayntiMaksaja);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        label_maksamattomia.Visible = vanha.onkoMaksamattomiaLaskuja().Count > 0;

        paivitaAsiakastila(asiakas);

    }

    /// <summary>
    /// The physio assessment counterpart of AvaaUusiKayntiJaAsiakas: vanha feeds the controller and
    /// the unpaid notice, and the asiakas field goes to paivitaAsiakastila.
    /// </summary>
    public void AvaaUusiFysioselvitysJaAsiakas(PhysioAssessmentForm lomake, asiakashallinta.Asiakas vanha)
    {
        this.Enabled = false;
        fysioselvityslomake = lomake;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, vanha, lomake);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        label_maksamattomia.Visible = vanha.onkoMaksamattomiaLaskuja().Count > 0;

        paivitaAsiakastila(asiakas);
    }

    /// <summary>
    /// Opens the card from a product sale without an existing customer. The sale form and the payer
    /// flag are kept in myyntilomake and myyntiMaksaja before the controller is created.
    /// </summary>
    public void avaaUusiMyyntilomake(ProductSalesForm mlomake, bool onMyyntiMaksaja)
    {
        myyntiMaksaja = onMyyntiMaksaja;
        this.Enabled = false;
        myyntilomake = mlomake;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, mlomake, onMyyntiMaksaja);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        paivitaAsiakastila(asiakas);
    }

    /// <summary>
    /// Overload for an existing customer. Unlike the visit and physio variants, it passes vanha
    /// itself to paivitaAsiakastila.
    /// </summary>
    public void avaaUusiMyyntilomake(ProductSalesForm mlomake, asiakashallinta.Asiakas vanha, bool onMyyntiMaksaja)
    {
        myyntiMaksaja = onMyyntiMaksaja;
        this.Enabled = false;
        myyntilomake = mlomake;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, vanha, mlomake, onMyyntiMaksaja);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        label_maksamattomia.Visible = vanha.onkoMaksamattomiaLaskuja().Count > 0;

        paivitaAsiakastila(vanha);
    }

    /// <summary>
    /// Opens the card from an invoice form, keeping the form in laskulomake and the payer flag in
    /// lasku_maksaja before the controller is created. The add-visit and delete buttons are hidden.
    /// </summary>
    public void NaytaLasku(InvoiceForm llomake, bool maksaja)
    {
        this.Enabled = false;
        laskulomake = llomake;
        lasku_maksaja = maksaja;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, llomake, maksaja);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        paivitaAsiakastila(asiakas);
    }

    /// <summary>
    /// Overload for an existing customer. vanha must not be null, because its unpaid invoices
    /// decide the notice and it is also passed to paivitaAsiakastila.
    /// </summary>
    public void NaytaLasku(InvoiceForm llomake, asiakashallinta.Asiakas vanha, bool maksaja)
    {
        this.Enabled = false;
        laskulomake = llomake;
        lasku_maksaja = maksaja;
        ShowCascaded();
        this.Refresh();
        kontrolleri = new CustomerFormController(this, vanha, llomake, maksaja);
        nappula_kaynnin_lisays.Visible = false;
        nappula_poista.Visible = false;
        this.Enabled = true;

        label_maksamattomia.Visible = vanha.onkoMaksamattomiaLaskuja().Count > 0;

        paivitaAsiakastila(vanha);
    }
}
