using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using asiakashallinta;

public partial class CustomerForm : CascadingForm
{
    /// <summary>
    /// The names the other forms use to open the card. Each one runs the matching opening method
    /// above.
    /// </summary>
    public void ShowNew()
    {
        AvaaUusiAsiakas();
    }

    public void ShowForm()
    {
        AvaaUusiAsiakas();
    }

    public void OpenNew()
    {
        AvaaUusiAsiakas();
    }

    public void LisaaAsiakas()
    {
        AvaaUusiAsiakas();
    }

    public void OpenExisting(Asiakas vanha, bool naytaLomake)
    {
        AsetaTiedotValmiiksi(vanha, naytaLomake);
    }

    public void naytaLomake(Asiakas vanha, bool nayta)
    {
        AsetaTiedotValmiiksi(vanha, nayta);
    }

    public void AvaaAsiakkaalla(Asiakas vanha, bool naytaLomake)
    {
        AsetaTiedotValmiiksi(vanha, naytaLomake);
    }

    public void asetaAsiakasNakyviin(Asiakas vanha, bool naytaLomake)
    {
        AsetaTiedotValmiiksi(vanha, naytaLomake);
    }

    public void asetaMaksaja(InvoiceForm llomake, bool maksaja)
    {
        NaytaLasku(llomake, maksaja);
    }

    public void asetaMaksaja(InvoiceForm llomake, Asiakas vanha, bool maksaja)
    {
        NaytaLasku(llomake, vanha, maksaja);
    }

    public void OpenForSelection(InvoiceForm llomake, bool maksaja)
    {
        NaytaLasku(llomake, maksaja);
    }

    public void OpenWithCustomer(InvoiceForm llomake, Asiakas vanha, bool maksaja)
    {
        NaytaLasku(llomake, vanha, maksaja);
    }

    public void setLomake(ProductSalesForm mlomake, bool onMyyntiMaksaja)
    {
        avaaUusiMyyntilomake(mlomake, onMyyntiMaksaja);
    }

    public void asetaTiedotValmiiksi(ProductSalesForm mlomake, Asiakas vanha, bool onMyyntiMaksaja)
    {
        avaaUusiMyyntilomake(mlomake, vanha, onMyyntiMaksaja);
    }

    /// <summary>
    /// Opens the card for a new customer whose fields start from the given customer.
    /// </summary>
    public Asiakas Asiakas
    {
        set
        {
            AsetaTiedotLiikkeesta(value);
        }
    }

    /// <summary>
    /// Shows the customer again with the visits already loaded, as the controller read it from
    /// the database (the given object may be older). A null customer means the card was opened for
    /// a new customer, and the controller has already shown the list; the controller also leaves
    /// the field empty when the customer no longer exists.
    /// </summary>
    public void ShowCustomer(Asiakas asiakas)
    {
        if (asiakas != null && this.asiakas != null)
        {
            ShowCustomer(this.asiakas, kayntilista);
        }
    }

    private void paivitaAsiakastila(Asiakas asiakas)
    {
        ShowCustomer(asiakas);
    }

    void Nappula_talletaClick(object sender, EventArgs e)
    {
        SaveCustomer();
    }

    /// <summary>
    /// Called by the controller once the customer is written and before the card closes: the
    /// extra-info rows and the pets are saved under the customer's id, an owner's card that opened
    /// this one for a new pet lists the pet, and a form that listens (the quick search) hears of
    /// the saved customer.
    /// </summary>
    public void AsiakasTallennettiin(Asiakas tallennettu)
    {
        asiakas = tallennettu;
        tallennaLisatiedot();

        IAsiakasDAO dao = SessionManager.GetCustomerDao();
        foreach (DataGridViewRow rivi in dataGridViewRelaatiot.Rows)
        {
            Asiakas elain = (Asiakas)rivi.Cells[0].Value;
            if (elain.Omistaja_id != tallennettu.Asiakas_id)
            {
                elain.Omistaja_id = tallennettu.Asiakas_id;
                dao.paivita(elain);
            }
        }
        foreach (Asiakas elain in vapautettavat_elaimet)
        {
            elain.Omistaja_id = 0;
            dao.paivita(elain);
        }
        vapautettavat_elaimet.Clear();

        if (omistaja_lomake != null)
        {
            omistaja_lomake.asetaElain(tallennettu);
        }

        if (AsiakasTallennettu != null)
        {
            AktiivinenAsiakasEventArgs tieto = new AktiivinenAsiakasEventArgs();
            tieto.AktiivinenAsiakas = tallennettu;
            AsiakasTallennettu(this, tieto);
        }
    }

    void Nappula_peruutaClick(object sender, EventArgs e)
    {
        Close();
    }

    void Nappula_poistaClick(object sender, EventArgs e)
    {
        kontrolleri.DeleteCustomer(asiakas);
    }

    /// <summary>
    /// The button is enabled only while a stored customer is shown, so the edited fields are saved
    /// under that customer's id before the visit form opens.
    /// </summary>
    void Nappula_kaynnin_lisaysClick(object sender, EventArgs e)
    {
        Asiakas uusiAsiakas = lueKentatAsiakkaaksi();
        uusiAsiakas.Asiakas_id = asiakas.Asiakas_id;
        kontrolleri.AddVisit(uusiAsiakas);
    }

    /// <summary>
    /// Each print run starts from the first page, so the page state kept in the fields is reset
    /// first.
    /// </summary>
    void nappula_tulosta_click(object sender, EventArgs e)
    {
        if (asiakas == null) return;

        sivuNumero = 0;
        alkuTulostettu = false;
        kayntejaTulostettu = 0;

        PrintDocument pd = new PrintDocument();
        pd.PrintPage += new PrintPageEventHandler(Asiakaslomake_TulostaSivu);
        pd.DocumentName = "Asiakastiedot";
        printDialog1.Document = pd;
        if (printDialog1.ShowDialog() == DialogResult.OK)
            pd.Print();
    }

    /// <summary>
    /// The form leaves OpenCustomerForms, and an invoice form waiting for this selection may open
    /// another one again.
    /// </summary>
    void suljettaEssa(object sender, FormClosingEventArgs e)
    {
        OpenCustomerForms.Remove(this);
        if (laskulomake != null)
        {
            laskulomake.AllowEdits = false;
        }
    }

    void salliMuokkausMuuttui(object sender, EventArgs e)
    {
        if (checkBox1.Checked)
        {
            EnableEditing();
        }
        else
        {
            DisableEditing();
        }
    }

    /// <summary>
    /// A double click on a suggested customer loads that customer into this card.
    /// </summary>
    void asiakasListaTuplaClick(object sender, EventArgs e)
    {
        if (boxi_asiakaslista.SelectedItem == null) return;

        DataRowView rivi = (DataRowView)boxi_asiakaslista.SelectedItem;
        kontrolleri.LoadCustomer(new Asiakas(rivi.Row));
    }

    /// <summary>
    /// The suggestion list is shown only while a new customer is entered, so typing into a shown
    /// customer's fields starts no search.
    /// </summary>
    void ennusteenHaku(object sender, EventArgs e)
    {
        if (!boxi_asiakaslista.Visible) return;

        asetaEnnusteet(0);
    }

    /// <summary>
    /// The suggestion list of this card is a list box inside the form (unlike the separate
    /// suggestion window of CustomerListForm), so it moves with the card and a move needs no work.
    /// </summary>
    void AsiakaslomakeLocationChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Looks for stored customers that match the fields typed so far. tapa 0 matches the beginning
    /// of each filled field; when that finds nobody, the completion handler tries tapa 2, which
    /// matches anywhere in the field. A search asked for while one runs is started when it ends.
    /// </summary>
    private void asetaEnnusteet(int tapa)
    {
        if (backgroundWorker1.IsBusy)
        {
            suoritaSeuraavaHaku = true;
            return;
        }

        string[,] kentat = new string[,] {
            { "Etunimi", boxi_etunimi.Text.Trim() },
            { "Sukunimi", boxi_sukunimi.Text.Trim() },
            { "Puhelinnumero", boxi_puhelinnumero.Text.Trim() },
            { "Teksti5", boxi_syntymavuosi.Text.Trim() },
            { "Teksti6", text_ynimi.Text.Trim() },
            { "Teksti7", text_ytunnus.Text.Trim() }
        };
        List<string> ehdot = new List<string>();
        List<string> arvot = new List<string>();
        for (int i = 0; i < kentat.GetLength(0); i++)
        {
            if (kentat[i, 1].Length == 0) continue;
            ehdot.Add(kentat[i, 0] + " LIKE @p" + arvot.Count);
            arvot.Add((tapa == 0 ? "" : "%") + kentat[i, 1] + "%");
        }

        // With every field empty there is nothing to suggest.
        if (ehdot.Count == 0)
        {
            boxi_asiakaslista.DataSource = null;
            return;
        }

        object[,] parametrit = new object[arvot.Count, 2];
        for (int i = 0; i < arvot.Count; i++)
        {
            parametrit[i, 0] = "@p" + i;
            parametrit[i, 1] = arvot[i];
        }

        Hakuluokka haku = new Hakuluokka();
        haku.Teksti = string.Join(" AND ", ehdot.ToArray()) + " AND Poistettu != 1 LIMIT 50";
        haku.Luku = tapa;
        haku.Olio = parametrit;
        backgroundWorker1.RunWorkerAsync(haku);
    }

    /// <summary>
    /// Adds the text the suggestion list shows ("listattava") to the found customer rows.
    /// </summary>
    private DataTable lisaaDataSarake(DataTable taulu)
    {
        taulu.Columns.Add("listattava", typeof(string));
        foreach (DataRow rivi in taulu.Rows)
        {
            rivi["listattava"] = new Asiakas(rivi).ToString();
        }
        return taulu;
    }

    /// <summary>
    /// The customer as the fields show it. The callers set the id. For a shown customer the values
    /// the card has no field for are kept from it; a new customer belongs to the logged-in
    /// employee.
    /// </summary>
    private Asiakas lueKentatAsiakkaaksi()
    {
        Asiakas uusi;
        if (asiakas != null)
        {
            uusi = new Asiakas(asiakas.annaDataRow());
        }
        else
        {
            uusi = new Asiakas();
            if (SessionManager.LoggedInEmployee != null)
            {
                uusi.Tyontekija_id = SessionManager.LoggedInEmployee.Tyontekija_id;
            }
        }

        uusi.Etunimi = boxi_etunimi.Text;
        uusi.Sukunimi = boxi_sukunimi.Text;
        uusi.Puhelinnumero = boxi_puhelinnumero.Text;
        uusi.Lahiosoite = boxi_osoite.Text;
        uusi.Postinumero = text_pnumero.Text;
        uusi.Postipaikka = text_ppaikka.Text;
        uusi.Sahkoposti = boxi_sahkoposti.Text;
        uusi.Teksti1 = boxi_teksti1.Text;
        uusi.Teksti2 = boxi_teksti2.Text;
        uusi.Teksti3 = boxi_teksti3.Text;
        uusi.Teksti4 = boxi_teksti4.Text;
        uusi.Teksti5 = boxi_syntymavuosi.Text;
        uusi.Teksti6 = text_ynimi.Text;
        uusi.Teksti7 = text_ytunnus.Text;

        // Saving also restores a deleted customer (the button reads "palauta" then).
        uusi.Poistettu = check_esitaytetty.Checked ? 2 : 0;
        uusi.Luku1 = checkBox_luku1.Checked ? 1 : 0;

        if (radio_tyyppi_1.Checked)
            uusi.Tyyppi = 1;
        else if (radio_tyyppi_2.Checked)
            uusi.Tyyppi = 2;
        else if (radio_tyyppi_3.Checked)
            uusi.Tyyppi = 3;

        if (radioSukupuoli_1.Checked)
            uusi.Sukupuoli = Asiakas.Sukupuolet.Mies;
        else if (radioSukupuoli_2.Checked)
            uusi.Sukupuoli = Asiakas.Sukupuolet.Nainen;
        else
            uusi.Sukupuoli = Asiakas.Sukupuolet.EiValittu;

        // The group combo is filled when the card is shown; index 0 is "no group".
        Asiakasryhma ryhma = combo_asiakasryhma.SelectedItem as Asiakasryhma;
        if (ryhma != null)
        {
            uusi.Luku2 = ryhma.Asiakasryhma_id;
        }

        // Only an animal (type 3) has an owner.
        if (radio_tyyppi_3.Checked)
        {
            uusi.Omistaja_id = omistaja != null ? omistaja.Asiakas_id : 0;
        }

        return uusi;
    }

    /// <summary>
    /// Shows the doctor, the diagnoses (one a line, as the referral form writes them) and the
    /// procedures of the referral chosen in the list.
    /// </summary>
    private void naytaLahete()
    {
        text_laakari.Text = "";
        list_diagnoosit.Items.Clear();
        list_toimenpiteet.Items.Clear();

        Lahete lahete = list_lahetteet.SelectedItem as Lahete;
        if (lahete == null) return;

        try
        {
            if (lahete.Laakari_id != 0)
            {
                Laakari laakari = SessionManager.GetDoctorDao().annaIdlla(lahete.Laakari_id);
                if (laakari != null)
                {
                    text_laakari.Text = laakari.ToString();
                }
            }

            foreach (string diagnoosi in lahete.Diagnoosit.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list_diagnoosit.Items.Add(diagnoosi);
            }

            foreach (LahetteenToimenpide toimenpide in SessionManager.annaLahetteenToimenpideDAO().annaLahetteella(lahete.Lahete_id))
            {
                if (toimenpide.Poistettu != 1)
                {
                    list_toimenpiteet.Items.Add(toimenpide.Koodi + " " + toimenpide.Nimi);
                }
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhe = new ErrorDialog(ex);
            virhe.ShowDialog();
        }
    }
}
