using System;
using System.Collections.Generic;
using System.Windows.Forms;
using asiakashallinta;
using log4net;

/// <summary>
/// Käyntilomake: a new or stored visit (Kaynti) with its customer, payer, employee, branch,
/// service, price and texts, and the products sold on it. VisitPresenter saves, updates and
/// deletes the visit; this form makes the invoice rows that go with it.
/// </summary>
public partial class VisitForm : CascadingForm
{
    private static ILog log = LogManager.GetLogger(typeof(VisitForm));

    private VisitPresenter kontrolleri;
    private Kaynti kaynti;
    /// <summary>
    /// True until the visit is stored: Save for a new visit, Update for a stored one.
    /// </summary>
    private bool uusi;
    private Asiakas asiakas;
    private Asiakas maksaja;
    /// <summary>
    /// Set when the visit is made from a booking that already has an invoice row: the visit then
    /// makes no invoice row of its own, so the booking is not invoiced twice.
    /// </summary>
    private bool varausLaskutettu;
    /// <summary>
    /// How many of the next SetCustomer/SetPayer calls keep the payer as given (see
    /// seuraava_2_kertaa).
    /// </summary>
    private int ohitaOletusmaksaja;
    /// <summary>
    /// Set while the fields are filled from a visit or booking, so a service choice does not
    /// replace the stored price.
    /// </summary>
    private bool taytetaan;
    /// <summary>
    /// Products sold on this visit (from ProductSalesForm); recorded with their invoice rows when
    /// the visit is saved.
    /// </summary>
    private List<Sale> myynnit = new List<Sale>();

    public VisitForm()
    {
        InitializeComponent();
        paivitaTekstit();
        taytaValinnat();

        nappula_tuotteet.Visible = LicenseForm.AllowInventory;
    }

    private void paivitaTekstit()
    {
        this.Text = Language.Translate("Kayntilomake", "form_otsikko");
        label_asiakas.Text = Language.Translate("Kayntilomake", "label_asiakas");
        label_maksaja.Text = Language.Translate("Kayntilomake", "label_maksaja");
        label_paivamaara.Text = Language.Translate("Kayntilomake", "label_paivamaara");
        label_tyontekija.Text = Language.Translate("Kayntilomake", "label_tyontekija");
        label_toimipiste.Text = Language.Translate("Kayntilomake", "label_toimipiste");
        label_palvelu.Text = Language.Translate("Kayntilomake", "label_palvelu");
        label_hinta.Text = Language.Translate("Kayntilomake", "label_hinta");
        label_teksti1.Text = Language.Translate("Kayntilomake", "label_teksti1");
        label_teksti2.Text = Language.Translate("Kayntilomake", "label_teksti2");
        label_tuotteet.Text = Language.Translate("Kayntilomake", "label_tuotteet");
        nappula_asiakas.Text = Language.Translate("Kayntilomake", "button_valitse");
        nappula_maksaja.Text = Language.Translate("Kayntilomake", "button_valitse");
        nappula_asiakas_poista.Text = Language.Translate("Kayntilomake", "button_poista_asiakas");
        nappula_maksaja_poista.Text = Language.Translate("Kayntilomake", "button_poista_asiakas");
        nappula_tuotteet.Text = Language.Translate("Kayntilomake", "button_tuotteet");
        nappula_tallenna.Text = Language.Translate("Kayntilomake", "button_tallenna");
        nappula_uusi.Text = Language.Translate("Kayntilomake", "button_uusi");
        nappula_poista.Text = Language.Translate("Kayntilomake", "button_poista");
        nappula_sulje.Text = Language.Translate("Kayntilomake", "button_sulje");
        toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
    }

    /// <summary>
    /// Employees, branches and services that are not deleted. Index 0 of the employee list is
    /// "no employee".
    /// </summary>
    private void taytaValinnat()
    {
        combo_tyontekija.Items.Add(Language.Translate("Kayntilomake", "ei_tyontekijaa"));
        foreach (Tyontekija t in SessionManager.GetEmployees()) {
            if (t.Poistettu != 1) combo_tyontekija.Items.Add(t);
        }
        combo_tyontekija.SelectedIndex = 0;

        foreach (Toimipiste tp in ((IGeneerinenDAO<Toimipiste>)SessionManager.GetBranchDao()).annaKaikki(false)) {
            combo_toimipiste.Items.Add(tp);
        }

        foreach (Palvelu p in SessionManager.annaPalvelut(false)) {
            combo_palvelu.Items.Add(p);
        }
    }

    #region Avaaminen

    public bool AllowSave {
        get { return nappula_tallenna.Enabled; }
        set { nappula_tallenna.Enabled = value; }
    }

    public void ShowNew()
    {
        AvaaUusi();
    }

    public void ShowForm()
    {
        AvaaUusi();
    }

    public void OpenNew()
    {
        AvaaUusi();
    }

    /// <summary>
    /// A new visit for the active customer (if one is chosen), today, with the logged-in employee
    /// and the first branch and service.
    /// </summary>
    public void AvaaUusi()
    {
        alustaUusi();
        if (SessionManager.GetActiveCustomer() != null) {
            SetCustomer(SessionManager.GetActiveCustomer());
        }
        ShowCascaded();
    }

    private void alustaUusi()
    {
        kaynti = new Kaynti();
        uusi = true;
        kontrolleri = new VisitPresenter(this);

        if (SessionManager.LoggedInEmployee != null) {
            valitseTyontekija(SessionManager.LoggedInEmployee.Tyontekija_id);
        }
        if (combo_toimipiste.Items.Count > 0) {
            combo_toimipiste.SelectedIndex = 0;
        }
        // Choosing the service also puts its price in the price box.
        if (combo_palvelu.Items.Count > 0) {
            combo_palvelu.SelectedIndex = 0;
        }
        nappula_poista.Enabled = false;
        AllowSave = true;
    }

    /// <summary>
    /// Opens a stored visit; the presenter loads its customer and payer and calls TaytaTiedot.
    /// On a load error the presenter closes the form and it is not shown.
    /// </summary>
    public void AvaaVanha(Kaynti kaynti)
    {
        kontrolleri = new VisitPresenter(this, kaynti);
        if (!IsDisposed) {
            ShowCascaded();
        }
    }

    public void naytaKaynti(Kaynti kaynti)
    {
        AvaaVanha(kaynti);
    }

    public void setKaynti(Kaynti kaynti)
    {
        AvaaVanha(kaynti);
    }

    public void ឮᙂ(Kaynti kaynti)
    {
        AvaaVanha(kaynti);
    }

    public void TaytaTiedot(Kaynti kaynti, Asiakas asiakas, Asiakas maksaja)
    {
        taytetaan = true;
        this.kaynti = kaynti;
        uusi = false;
        liitaLomakkeelle(asiakas);
        liitaLomakkeelleMaksaja(maksaja);
        dateTimePicker_paivamaara.Value = kaynti.Paivamaara;
        valitseTyontekija(kaynti.Tyontekija_id);
        valitseToimipiste(kaynti.Toimipiste_id);
        valitsePalvelu(kaynti.Palvelu_id);
        text_hinta.Text = kaynti.Kokonaishinta.ToString("f2");
        text_teksti1.Text = kaynti.Teksti1;
        text_teksti2.Text = kaynti.Teksti2;
        taytetaan = false;
        nappula_poista.Enabled = true;
        AllowSave = true;
    }

    /// <summary>
    /// The next two customer settings (the customer and the payer that FamViewVaraus sets) keep
    /// the payer as given: the customer's default payer is not looked up for them.
    /// </summary>
    public void seuraava_2_kertaa()
    {
        ohitaOletusmaksaja = 2;
    }

    /// <summary>
    /// A new visit made from a booking: it takes the booking's customer, payer, employee, branch,
    /// service, start time and the service price, and keeps the booking id in Luku2. When the
    /// booking is already invoiced (laskutettu) the visit makes no invoice row of its own.
    /// </summary>
    public void FamViewVaraus(int asiakas_id, int maksaja_id, int tyontekija_id, int toimipiste_id, int palvelu_id, int varaus_id, DateTime aika, double hinta, bool laskutettu)
    {
        alustaUusi();
        kaynti.Luku2 = varaus_id;
        varausLaskutettu = laskutettu;

        SetCustomer(asiakas_id != 0 ? SessionManager.annaAsiakas(asiakas_id) : null);
        SetPayer(maksaja_id != 0 ? SessionManager.annaAsiakas(maksaja_id) : null);

        taytetaan = true;
        dateTimePicker_paivamaara.Value = aika;
        valitseTyontekija(tyontekija_id);
        valitseToimipiste(toimipiste_id);
        valitsePalvelu(palvelu_id);
        text_hinta.Text = hinta.ToString("f2");
        taytetaan = false;

        ShowCascaded();
    }

    private void valitseTyontekija(int tyontekija_id)
    {
        combo_tyontekija.SelectedIndex = 0;
        Tyontekija t = SessionManager.GetEmployee(tyontekija_id);
        if (t == null) {
            return;
        }
        // A deleted employee is not in the list; a visit that has one keeps it.
        if (!combo_tyontekija.Items.Contains(t)) {
            combo_tyontekija.Items.Add(t);
        }
        combo_tyontekija.SelectedItem = t;
    }

    private void valitseToimipiste(int toimipiste_id)
    {
        foreach (Toimipiste tp in combo_toimipiste.Items) {
            if (tp.Toimipiste_id == toimipiste_id) {
                combo_toimipiste.SelectedItem = tp;
                return;
            }
        }
    }

    private void valitsePalvelu(int palvelu_id)
    {
        Palvelu p = SessionManager.annaPalvelu(palvelu_id);
        if (p == null) {
            return;
        }
        if (!combo_palvelu.Items.Contains(p)) {
            combo_palvelu.Items.Add(p);
        }
        combo_palvelu.SelectedItem = p;
    }

    #endregion

    #region Asiakas ja maksaja

    /// <summary>
    /// Sets the customer and, as the other forms do, the customer's default payer.
    /// </summary>
    public void SetCustomer(Asiakas asiakas)
    {
        liitaLomakkeelle(asiakas);
        if (ohitaOletusmaksaja > 0) {
            ohitaOletusmaksaja--;
            return;
        }
        if (asiakas != null) {
            try {
                liitaLomakkeelleMaksaja(SessionManager.GetCustomerDao().annaAsiakkaanMaksaja(asiakas));
            } catch (Exception e) {
                log.Error(e.ToString());
                ErrorDialog virhelomake = new ErrorDialog(e);
                virhelomake.ShowDialog();
            }
        }
    }

    public void SetPayer(Asiakas maksaja)
    {
        if (ohitaOletusmaksaja > 0) {
            ohitaOletusmaksaja--;
        }
        liitaLomakkeelleMaksaja(maksaja);
    }

    /// <summary>
    /// Sets the customer as is; null removes it.
    /// </summary>
    public void liitaLomakkeelle(Asiakas asiakas)
    {
        this.asiakas = asiakas;
        RaportoiAsiakkaanCrmIdnMuutos();
    }

    public void liitaLomakkeelleMaksaja(Asiakas maksaja)
    {
        this.maksaja = maksaja;
        RaportoiAsiakkaanCrmIdnMuutos();
    }

    /// <summary>
    /// Shows the customer and payer now linked to the visit.
    /// </summary>
    public void RaportoiAsiakkaanCrmIdnMuutos()
    {
        if (asiakas == null) {
            text_asiakas.Text = Language.Translate("Kayntilomake", "ei_asiakasta");
        } else {
            text_asiakas.Text = asiakas.ToString();
        }
        if (maksaja == null) {
            text_maksaja.Text = Language.Translate("Kayntilomake", "ei_maksajaa");
        } else {
            text_maksaja.Text = maksaja.ToString();
        }
    }

    /// <summary>
    /// The customer card picks or creates the customer (or payer) and hands it back through
    /// SetCustomer or SetPayer.
    /// </summary>
    private void avaaAsiakaslomake(Asiakas valittu, bool onMaksaja)
    {
        CustomerForm lomake = new CustomerForm();
        lomake.MdiParent = (Form)SessionManager.GetMainForm();
        if (valittu == null) {
            lomake.AvaaUusiKaynti(this, onMaksaja);
        } else {
            lomake.AvaaUusiKayntiJaAsiakas(this, valittu, onMaksaja);
        }
    }

    #endregion

    #region Lataus

    public void AloitaLataus()
    {
        toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
        toolStripProgressBar1.Visible = true;
        toolStripProgressBar1.Value = 60;
        statusStrip1.Update();
    }

    public void LopetaLataus()
    {
        toolStripProgressBar1.Visible = false;
        toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
    }

    #endregion

    #region Tallennus ja laskutapahtumat

    /// <summary>
    /// Products sold on the visit in ProductSalesForm. They are listed here and recorded (stock
    /// withdrawal and invoice row, with this visit's customer, payer and employee) when the visit
    /// is saved; closing the form unsaved drops them.
    /// </summary>
    public void luoLaskutapahtumat(List<Sale> myynnit)
    {
        foreach (Sale m in myynnit) {
            this.myynnit.Add(m);
            list_tuotteet.Items.Add(m);
        }
    }

    private void tallenna()
    {
        // Demo check first, as for bookings and customers: the table count includes deleted rows.
        if (uusi && LicenseForm.IsDemo && !AppSettings.IsRestricted() && new SqliteTableAccess(typeof(Kaynti)).CountRows() >= LicenseForm.DemoVisitLimit) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }

        double hinta;
        try {
            hinta = Convert.ToDouble(text_hinta.Text.Trim());
        } catch (Exception) {
            SessionManager.naytaOkBoxi(Language.Translate("Kayntilomake", "virhe_otsikko"), Language.Translate("Kayntilomake", "virheellinen_hinta"));
            return;
        }
        // Every stored visit points to a service (the customer card and the visit search show it).
        Palvelu palvelu = combo_palvelu.SelectedItem as Palvelu;
        if (palvelu == null) {
            SessionManager.naytaOkBoxi(Language.Translate("Kayntilomake", "virhe_otsikko"), Language.Translate("Kayntilomake", "valitse_palvelu"));
            return;
        }

        Tyontekija tyontekija = combo_tyontekija.SelectedItem as Tyontekija;
        Toimipiste toimipiste = combo_toimipiste.SelectedItem as Toimipiste;
        kaynti.Asiakas_id = asiakas == null ? 0 : asiakas.Asiakas_id;
        kaynti.Maksaja_id = maksaja == null ? 0 : maksaja.Asiakas_id;
        kaynti.Tyontekija_id = tyontekija == null ? 0 : tyontekija.Tyontekija_id;
        kaynti.Toimipiste_id = toimipiste == null ? 0 : toimipiste.Toimipiste_id;
        kaynti.Palvelu_id = palvelu.Palvelu_id;
        // The visit is dated by day: the visit search takes its end date at midnight.
        kaynti.Paivamaara = dateTimePicker_paivamaara.Value.Date;
        kaynti.Kokonaishinta = hinta;
        kaynti.Teksti1 = text_teksti1.Text;
        kaynti.Teksti2 = text_teksti2.Text;

        if (uusi) {
            kontrolleri.Save(kaynti);
            // The presenter writes the stored id back; -1 means it was not saved.
            if (kaynti.Kaynti_id == -1) {
                return;
            }
            uusi = false;
            if (LicenseForm.AllowInvoicing && !varausLaskutettu) {
                Laskutapahtuma lt = new Laskutapahtuma();
                lt.Tyyppi = Laskutapahtuma.MOVE_KAYNTI;
                lt.Lasku_id = 0;
                lt.Tapahtuma_id = kaynti.Kaynti_id;
                lt.Asiakas_id = kaynti.Asiakas_id;
                lt.Maksaja_id = kaynti.Maksaja_id;
                lt.MaaraYht = 1;
                lt.Hinta = kaynti.Kokonaishinta;
                lt.Alv = palvelu.Alv;
                lt.Paivamaara = kaynti.Paivamaara;
                if (!tallennaLaskutapahtuma(lt)) {
                    return;
                }
            }
        } else {
            kontrolleri.Update(kaynti, false);
            if (!kaynti.validoi()) {
                return;
            }
        }

        if (!tallennaMyynnit(tyontekija)) {
            return;
        }
        kontrolleri.Navigate("sulje", kaynti);
    }

    /// <summary>
    /// Each product: a stock withdrawal linked to the visit and, when invoicing is licensed, an
    /// invoice row for it (as ProductSalesForm does on its own). A product whose stock change
    /// fails stays in the list.
    /// </summary>
    private bool tallennaMyynnit(Tyontekija tyontekija)
    {
        bool ok = true;
        foreach (Sale m in new List<Sale>(myynnit)) {
            try {
                int onnistui = StockOperations.RecordStockChange(m.M_tuote, m.M_varasto.tpiste, asiakas, maksaja, kaynti, tyontekija, -m.Maara, m.Selite, m.Hinta, 0);
                if (onnistui != 0) {
                    SessionManager.naytaOkBoxi(Language.Translate("Varastonhallinta", "varasto_virhe_otsikko"), Language.Translate("Varastonhallinta", "varasto_virhe"));
                    ok = false;
                    continue;
                }
                myynnit.Remove(m);
                list_tuotteet.Items.Remove(m);
            } catch (Exception exc) {
                StockOperations.ShowError(exc);
                ok = false;
                continue;
            }
            if (LicenseForm.AllowInvoicing) {
                Laskutapahtuma l = new Laskutapahtuma();
                // LastSavedId is the stock event RecordStockChange just saved.
                l.Tapahtuma_id = StockOperations.LastSavedId;
                l.Tyyppi = Laskutapahtuma.MOVE_VARASTOTAPAHTUMA;
                l.Asiakas_id = kaynti.Asiakas_id;
                l.Maksaja_id = kaynti.Maksaja_id;
                l.MaaraYht = m.Maara;
                l.Hinta = m.Hinta;
                l.Alv = m.M_tuote.Alv;
                ok = tallennaLaskutapahtuma(l) && ok;
            }
        }
        return ok;
    }

    private bool tallennaLaskutapahtuma(Laskutapahtuma lt)
    {
        try {
            SessionManager.annaLaskutapahtumaDAO().tallenna(lt);
            return true;
        } catch (Exception e) {
            log.Error(e.ToString());
            ErrorDialog virhelomake = new ErrorDialog(e);
            virhelomake.ShowDialog();
            return false;
        }
    }

    #endregion

    #region Tapahtumat

    void Nappula_tallennaClick(object sender, EventArgs e)
    {
        tallenna();
    }

    void Nappula_uusiClick(object sender, EventArgs e)
    {
        kontrolleri.Navigate("uusi", null);
    }

    void Nappula_poistaClick(object sender, EventArgs e)
    {
        kontrolleri.Delete(kaynti);
    }

    void Nappula_suljeClick(object sender, EventArgs e)
    {
        kontrolleri.Navigate("sulje", kaynti);
    }

    void Nappula_asiakasClick(object sender, EventArgs e)
    {
        avaaAsiakaslomake(asiakas, false);
    }

    void Nappula_maksajaClick(object sender, EventArgs e)
    {
        avaaAsiakaslomake(maksaja, true);
    }

    void Nappula_asiakas_poistaClick(object sender, EventArgs e)
    {
        liitaLomakkeelle(null);
    }

    void Nappula_maksaja_poistaClick(object sender, EventArgs e)
    {
        liitaLomakkeelleMaksaja(null);
    }

    void Nappula_tuotteetClick(object sender, EventArgs e)
    {
        ProductSalesForm myynti = new ProductSalesForm(this);
        myynti.MdiParent = (Form)SessionManager.GetMainForm();
        myynti.ShowCascaded();
    }

    /// <summary>
    /// Choosing a service puts its price in the price box; filling from a visit or booking keeps
    /// the given price.
    /// </summary>
    void Combo_palveluSelectedIndexChanged(object sender, EventArgs e)
    {
        Palvelu palvelu = combo_palvelu.SelectedItem as Palvelu;
        if (!taytetaan && palvelu != null) {
            text_hinta.Text = palvelu.Hinta.ToString("f2");
        }
    }

    void suljettu(object sender, FormClosedEventArgs e)
    {
        if (kontrolleri != null) {
            kontrolleri.ReleaseForm();
        }
    }

    #endregion
}
