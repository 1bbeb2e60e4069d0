using System;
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
    /// Shows the given customer again with the visits already loaded. A null customer means the
    /// card was opened for a new customer, and the controller has already shown the list.
    /// </summary>
    public void ShowCustomer(Asiakas asiakas)
    {
        if (asiakas != null)
        {
            ShowCustomer(asiakas, kayntilista);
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

    void AsiakaslomakeLocationChanged(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }

    private void asetaEnnusteet(int tapa)
    {
        throw new NotImplementedException();
    }

    private DataTable lisaaDataSarake(DataTable taulu)
    {
        throw new NotImplementedException();
    }

    private Asiakas lueKentatAsiakkaaksi()
    {
        throw new NotImplementedException();
    }

    private void naytaLahete()
    {
        throw new NotImplementedException();
    }
}
