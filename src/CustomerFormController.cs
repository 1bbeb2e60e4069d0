/*
 * Controls a customer form: it loads a customer and its visits, validates and saves edits, inserts
 * new customers, marks customers deleted and starts new visits from the form. Each constructor
 * binds the form to at most one other form that opened it. For some of these forms a flag also
 * tells whether the chosen customer becomes that form's payer or its customer. After a successful
 * save or insert the customer is handed to that form and the customer form closes. With no such
 * form, a setting and a flag decide whether the form closes, reopens through OpenExisting or stays
 * open. Database calls are wrapped between ShowSearchStatus and ShowNormalStatus, and failures are
 * logged and shown in an ErrorDialog instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using asiakashallinta;
using Utils.MessageBoxExLib;

public class CustomerFormController
{
    /// <summary>
    /// The customer form this controller drives; every method uses it, and ReleaseForms sets it to
    /// null.
    /// </summary>
    private CustomerForm lomake;
    /// <summary>
    /// Target forms: each constructor sets at most one of these. SaveCustomer and InsertCustomer
    /// hand the saved customer to the first non-null one in a fixed order, so with the shown
    /// constructors only one ever receives it.
    /// </summary>
    private VisitForm liittyy;
    /// <summary>
    /// The *_maksaja flags choose between the target form's payer setter (true) and its customer
    /// setter (false). Each flag is read only when its matching form field is non-null.
    /// </summary>
    private Boolean kaynti_maksaja;
    private PhysioAssessmentForm fysioselvityslomake;
    private ProductSalesForm myyntilomake;
    private Boolean myynti_maksaja;
    private InvoiceForm laskulomake;
    private Boolean lasku_maksaja;
    private DeliveryForm lahetelomake;
    private GroupForm aryhmalomake;
    private BookingForm varauslomake;
    private Tarjouslomake tarjouslomake;
    private Boolean tarjous_maksaja;
    private Tilauslomake tilauslomake;
    private Boolean tilaus_maksaja;
    /// <summary>
    /// Constructors without an Asiakas show the customer list so one can be picked. Those with one
    /// load it straight away through LoadCustomer, which may close the form if the customer is
    /// gone.
    /// </summary>
    public CustomerFormController(CustomerForm asiakaslomake)
    {
        lomake = asiakaslomake;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, VisitForm kayntilomake,Boolean kmaksaja)
    {
        lomake = asiakaslomake;
        liittyy = kayntilomake;
        kaynti_maksaja = kmaksaja;
        lomake.ShowCustomerList();
    }
    public CustomerFormController(CustomerForm asiakaslomake,PhysioAssessmentForm _lomake)
    {
        lomake = asiakaslomake;
        fysioselvityslomake = _lomake;
        lomake.ShowCustomerList();
    }
    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas)
    {
        lomake = asiakaslomake;
        LoadCustomer(asiakas);
    }
    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, VisitForm kayntilomake, Boolean kmaksaja)
    {
        lomake = asiakaslomake;
        liittyy = kayntilomake;
        kaynti_maksaja = kmaksaja;
        LoadCustomer(asiakas);
    }
    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, PhysioAssessmentForm lomake)
    {
        this.lomake = asiakaslomake;
        this.fysioselvityslomake = lomake;
        LoadCustomer(asiakas);
    }

    public CustomerFormController(CustomerForm asiakaslomake, ProductSalesForm mlomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        myyntilomake = mlomake;
        myynti_maksaja = maksaja;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, ProductSalesForm mlomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        myyntilomake = mlomake;
        myynti_maksaja = maksaja;
        LoadCustomer(asiakas);
    }

    public CustomerFormController(CustomerForm asiakaslomake, InvoiceForm llomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        laskulomake = llomake;
        lasku_maksaja = maksaja;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, InvoiceForm llomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        laskulomake = llomake;
        lasku_maksaja = maksaja;
        LoadCustomer(asiakas);
    }

    public CustomerFormController(CustomerForm asiakaslomake, Tarjouslomake llomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        tarjouslomake = llomake;
        tarjous_maksaja = maksaja;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, Tarjouslomake llomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        tarjouslomake = llomake;
        tarjous_maksaja = maksaja;
        LoadCustomer(asiakas);
    }

    public CustomerFormController(CustomerForm asiakaslomake, Tilauslomake llomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        tilauslomake = llomake;
        tilaus_maksaja = maksaja;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, Tilauslomake llomake, Boolean maksaja)
    {
        lomake = asiakaslomake;
        tilauslomake = llomake;
        tilaus_maksaja = maksaja;
        LoadCustomer(asiakas);
    }

    public CustomerFormController(CustomerForm asiakaslomake, DeliveryForm llomake)
    {
        lomake = asiakaslomake;
        lahetelomake = llomake;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, DeliveryForm llomake)
    {
        lomake = asiakaslomake;
        lahetelomake = llomake;
        LoadCustomer(asiakas);
    }

    public CustomerFormController(CustomerForm asiakaslomake, GroupForm llomake)
    {
        lomake = asiakaslomake;
        aryhmalomake = llomake;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, GroupForm llomake)
    {
        lomake = asiakaslomake;
        aryhmalomake = llomake;
        LoadCustomer(asiakas);
    }


    public CustomerFormController(CustomerForm asiakaslomake, BookingForm llomake)
    {
        lomake = asiakaslomake;
        varauslomake = llomake;
        lomake.ShowCustomerList();
    }

    public CustomerFormController(CustomerForm asiakaslomake, Asiakas asiakas, BookingForm llomake)
    {
        lomake = asiakaslomake;
        varauslomake = llomake;
        LoadCustomer(asiakas);
    }

    // hae tiedot ja lataa
    public void LoadCustomer(Asiakas asiakas)
    {
        List<Kaynti> kaynnit = null;
        Asiakas asiakascheck = null;
        IKayntiDAO kdao = SessionManager.annaKayntiDAO();
        IAsiakasDAO adao = SessionManager.GetCustomerDao();
        lomake.ShowSearchStatus();
        try
        {
            // Both lookups use the id of the passed object, and the form is then filled from the
            // fresh database copy, not from the caller's object.
            kaynnit = kdao.haeAsiakkaalla(asiakas.Asiakas_id);
            asiakascheck = adao.annaIdlla(asiakas.Asiakas_id);
            lomake.ShowNormalStatus();
        }
        catch (Exception ex)
        {
            // On any failure asiakascheck stays null, so the check below also closes the form
            // after the error dialog.
            log.Error(ex.ToString());
            ErrorDialog vn = new ErrorDialog(ex);
            vn.ShowDialog();
            lomake.ShowNormalStatus();
        }
        // A null result from annaIdlla is treated as a deleted customer: a message is shown and
        // the form closes before ShowCustomer can run.
        if (asiakascheck == null)
        {
            MessageBoxEx error = SessionManager.CreateMessageBox();
            error.Caption = Language.Translate("Asiakaslomake", "virhe_poistettu_otsikko");
            error.Text = Language.Translate("Asiakaslomake", "virhe_poistettu");
            error.Show();
            lomake.Close();
            return;
        }
        // kutsu asiakkaan tietojen laitetusta
        lomake.ShowCustomer(asiakascheck, kaynnit);
    }

    // lataa oman lomakkeen valikkoon tuotavat tyontekijat
    public List<Tyontekija> GetEmployees()
    {
        // The busy status is shown only around the fetch from SessionManager.
        lomake.ShowSearchStatus();
        List<Tyontekija> tyopaikat = SessionManager.GetEmployees();
        lomake.ShowNormalStatus();
        return tyopaikat;
    }

    // kutsutaan, kun lomakkeen tiedot, halutaan tallentaa
    public void SaveCustomer(Asiakas asiakas, Boolean onkoPoisto)
    {
        // Defaults avaaUudestaan to true, so a plain save of an unlinked customer reopens it
        // unless the close-on-save setting is on.
        SaveCustomer(asiakas, onkoPoisto, true);
    }

    public void SaveCustomer(Asiakas asiakas, Boolean onkoPoisto,Boolean avaaUudestaan)
    {
        // Validation is skipped for deletions, so a record that fails validation can still be
        // marked deleted by DeleteCustomer.
        if (!onkoPoisto && !asiakas.validoi())
        {
            MessageBoxEx virhe = SessionManager.CreateMessageBox();
            virhe.Caption = Language.Translate("Yleiset", "virhe_otsikko");
            virhe.Text = asiakas.annaVirheIlmoitus();
            virhe.Show();
            return;
        }
        // lisätään tietue tietokantaan
        lomake.ShowSearchStatus();
        IAsiakasDAO adao = SessionManager.GetCustomerDao();

        try
        {
            // paivita updates an existing row; new customers go through InsertCustomer, which gets
            // an id from tallenna.
            adao.paivita(asiakas);
            lomake.ShowNormalStatus();
            // AsiakasTallennettiin is not called for a deletion.
            if (!onkoPoisto)
            {
                lomake.AsiakasTallennettiin(asiakas);
            }
            // tallennetaan onnistuneen tallennuksen jälkeen, ulkopuoliselle muutospyynnölle asetettu arvo väliaikaiselle taulun tiedolle
            if (this.liittyy != null)
            {
                // The customer goes to the linked form and then the customer form closes; which
                // setter runs depends on the flag stored with that form.
                if (this.kaynti_maksaja)
                {
                    this.liittyy.SetPayer(asiakas);
                }
                else
                {
                    this.liittyy.SetCustomer(asiakas);
                }
                lomake.Close();
            }
            else if (this.myyntilomake != null)
            {
                if (this.myynti_maksaja)
                {
                    this.myyntilomake.asetaMaksaja(asiakas);
                }
                else
                {
                    this.myyntilomake.asetaAsiakas(asiakas);
                }
                lomake.Close();
            }
            else if (this.laskulomake != null)
            {
                if (this.lasku_maksaja)
                {
                    this.laskulomake.SetPayer(asiakas);
                }
                else
                {
                    this.laskulomake.SetCustomer(asiakas);
                }
                lomake.Close();
            }
            else if (this.tarjouslomake != null)
            {
                if (this.tarjous_maksaja)
                {
                    this.tarjouslomake.liitaMaksaja(asiakas);
                }
                else
                {
                    this.tarjouslomake.liitaAsiakas(asiakas);
                }
                lomake.Close();
            }
            else if (this.tilauslomake != null)
            {
                if (this.tilaus_maksaja)
                {
                    this.tilauslomake.liitaMaksaja(asiakas);
                }
                else
                {
                    this.tilauslomake.liitaAsiakas(asiakas);
                }
                lomake.Close();
            }
            else if (this.lahetelomake != null)
            {
                this.lahetelomake.SetCustomer(asiakas);
                lomake.Close();
            }
            else if (this.fysioselvityslomake != null)
            {
                this.fysioselvityslomake.SetCustomer(asiakas);
                lomake.Close();
            }
            else if (this.aryhmalomake != null)
            {
                // The group form and the booking form only ever receive the customer as payer,
                // with no flag to choose.
                this.aryhmalomake.SetPayer(asiakas);
                lomake.Close();
            }
            else if (this.varauslomake != null)
            {
                this.varauslomake.liitaMaksaja(asiakas);
                lomake.Close();
            }
            else if (onkoPoisto)
            {
                // A deletion with no linked form closes the form without any message.
                lomake.Close();
            }
            // jos halutaan näyttää ruutu onnistuneesta tallennuksesta, jossa kysytään jatketaanko tai suljetanko lomake
            else if (AppSettings.Sulje_lomakkeet_tallennettaessa)
            {
                // The success message is shown first, then the form is closed through
                // teeToimintaValinta.
                MessageBoxEx vn = SessionManager.CreateMessageBox();
                vn.Caption = Language.Translate("Asiakaslomake", "tallennus_onnistui_otsikko");
                vn.Text = Language.Translate("Asiakaslomake", "tallennus_onnistui");
                vn.Show();
                teeToimintaValinta("sulje", asiakas);
            }
            else if (avaaUudestaan)
            {
                // Reopens the saved customer in a fresh form. When avaaUudestaan is false and the
                // setting is off, none of these branches runs and the form stays open.
                teeToimintaValinta("tarkastele", asiakas);
            }
        }
        catch (Exception ex)
        {
            // Errors are not rethrown, so callers such as DeleteCustomer carry on after a failed
            // save.
            log.Error(ex.ToString());
            ErrorDialog vn = new ErrorDialog(ex);
            vn.ShowDialog();
            lomake.ShowNormalStatus();
        }
    }

    // poisto asiakkaan
    public void DeleteCustomer(Asiakas asiakas)
    {
        // kysytään varmistaminen poistettavalle
        MessageBoxEx question = SessionManager.CreateQuestionBox();
        question.Caption = Language.Translate("Asiakaslomake", "poisto_otsikko");
        question.Text = Language.Translate("Asiakaslomake", "haluatko_poistaa");
        // Only the answer value kylla continues; any other result leaves the customer untouched.
        String vastaus = question.Show();
        if (vastaus == "kylla")
        {
            // Deletion is a flag set on the record and saved as an update, not a removal of the
            // row.
            asiakas.Poistettu = 1;
            SaveCustomer(asiakas, true);

            // These steps run whether or not the save succeeded, because SaveCustomer reports its
            // own errors. The open customer list, if there is one, drops the customer, and the
            // form is closed.
            if (CustomerListForm.CurrentInstance != null)
            {
                CustomerListForm.CurrentInstance.RemoveCustomer(asiakas);
            }
            lomake.Close();
        }
    }

    // tallennus asiakkaan muuttamista varten
    public void InsertCustomer(Asiakas asiakas)
    {
        // Same default as SaveCustomer: avaaUudestaan is true.
        InsertCustomer(asiakas, true);
    }
    public void InsertCustomer(Asiakas asiakas, Boolean avaaUudestaan)
    {
        if (!asiakas.validoi())
        {
            MessageBoxEx virhe = SessionManager.CreateMessageBox();
            virhe.Caption = Language.Translate("Yleiset", "virhe_otsikko");
            virhe.Text = asiakas.annaVirheIlmoitus();
            virhe.Show();
            return;
        }
        // lisätään tietue tietokantaan
        lomake.ShowSearchStatus();
        IAsiakasDAO adao = SessionManager.GetCustomerDao();
        // Holds -1 only until tallenna returns; on failure it is never written back to asiakas.
        int id = -1;
        try
        {
            // The DAO is cast to the generic interface to reach tallenna. A DAO that does not
            // implement that interface makes the cast throw InvalidCastException, which the catch
            // below reports.
            id = ((IGeneerinenDAO<Asiakas>)adao).tallenna(asiakas);
            lomake.ShowNormalStatus();
            // The new id is stored on the object before the form and any linked form get it, so
            // they see the database id.
            asiakas.Asiakas_id = id;
            lomake.AsiakasTallennettiin(asiakas);
            // tallennetaan onnistuneen tallennuksen jälkeen, ulkopuoliselle muutospyynnölle asetettu arvo väliaikaiselle taulun tiedolle
            if (this.liittyy != null)
            {
                // The same hand-off order and rules apply as in SaveCustomer, but there is no
                // deletion branch here.
                if (this.kaynti_maksaja)
                {
                    this.liittyy.SetPayer(asiakas);
                }
                else
                {
                    this.liittyy.SetCustomer(asiakas);
                }
                lomake.Close();
            }
            else if (this.myyntilomake != null)
            {
                if (this.myynti_maksaja)
                {
                    this.myyntilomake.asetaMaksaja(asiakas);
                }
                else
                {
                    this.myyntilomake.asetaAsiakas(asiakas);
                }

                lomake.Close();
            }
            else if (this.laskulomake != null)
            {
                if (this.lasku_maksaja)
                {
                    this.laskulomake.SetPayer(asiakas);
                }
                else
                {
                    this.laskulomake.SetCustomer(asiakas);
                }
                lomake.Close();
            }
            else if (this.tarjouslomake != null)
            {
                if (this.tarjous_maksaja)
                {
                    this.tarjouslomake.liitaMaksaja(asiakas);
                }
                else
                {
                    this.tarjouslomake.liitaAsiakas(asiakas);
                }
                lomake.Close();
            }
            else if (this.tilauslomake != null)
            {
                if (this.tilaus_maksaja)
                {
                    this.tilauslomake.liitaMaksaja(asiakas);
                }
                else
                {
                    this.tilauslomake.liitaAsiakas(asiakas);
                }
                lomake.Close();
            }
            else if (this.lahetelomake != null)
            {
                this.lahetelomake.SetCustomer(asiakas);
                lomake.Close();
            }
            else if (this.fysioselvityslomake != null)
            {
                this.fysioselvityslomake.SetCustomer(asiakas);
                lomake.Close();
            }
            else if (this.aryhmalomake != null)
            {
                this.aryhmalomake.SetPayer(asiakas);
                lomake.Close();
            }
            else if (this.varauslomake != null)
            {
                this.varauslomake.liitaMaksaja(asiakas);
                lomake.Close();
            }
            // jos halutaan näyttää ruutu onnistuneesta tallennuksesta, jossa kysytään jatketaanko tai suljetanko lomake
            else if (AppSettings.Sulje_lomakkeet_tallennettaessa)
            {
                MessageBoxEx vn = SessionManager.CreateMessageBox();
                vn.Caption = Language.Translate("Asiakaslomake", "tallennus_onnistui_otsikko");
                vn.Text = Language.Translate("Asiakaslomake", "tallennus_onnistui");
                vn.Show();
                teeToimintaValinta("sulje", asiakas);
            }
            else if (avaaUudestaan)
            {
                teeToimintaValinta("tarkastele", asiakas);
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog vn = new ErrorDialog(ex);
            vn.ShowDialog();
            lomake.ShowNormalStatus();
        }
    }

    // tallennetaan potilaalta ja luodaan uusi kayntiin, myos initialisoi kaynti tila uudeksi
    public void AddVisit(Asiakas asiakas)
    {
        // jos on täytetty tarvittavat, luoda uusi kayntilomake
        String vastaus = "kylla";
        // Without the confirmation setting the answer stays kylla and the visit is added without
        // asking.
        if (SessionManager.ConfirmVisitAdd)
        {
            MessageBoxEx question = SessionManager.CreateQuestionBox();
            question.Caption = Language.Translate("Asiakaslomake", "kaynnin_lisays_otsikko");
            question.Text = Language.Translate("Asiakaslomake", "kaynnin_lisays");
            vastaus = question.Show();
        }
        if (vastaus == "kylla")
        {
            // Validation only follows a yes, so declining never shows a validation error.
            if (!asiakas.validoi())
            {
                MessageBoxEx virhe = SessionManager.CreateMessageBox();
                virhe.Caption = Language.Translate("Yleiset", "virhe_otsikko");
                virhe.Text = asiakas.annaVirheIlmoitus();
                virhe.Show();
                return;
            }
            // tallennetaan tietokantaan
            lomake.ShowSearchStatus();
            IAsiakasDAO adao = SessionManager.GetCustomerDao();
            try
            {
                // The customer is saved by update first; if that throws, the catch runs and no
                // visit form is opened.
                adao.paivita(asiakas);
                lomake.ShowNormalStatus();

                // tallennus onnistui eli uusi kayntilomake
                VisitForm uusikaynti = new VisitForm();
                // The new visit form is not linked to this controller, so nothing is handed back
                // to this customer form.
                uusikaynti.MdiParent = (System.Windows.Forms.Form)SessionManager.GetMainForm();
                uusikaynti.OpenNew();
                uusikaynti.SetCustomer(asiakas);
                uusikaynti.Select();
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                ErrorDialog vn = new ErrorDialog(ex);
                vn.ShowDialog();
                lomake.ShowNormalStatus();
            }
        }
    }


    // avataan lomake vastauksen perusteella
    private void teeToimintaValinta(String vastaus, Asiakas asiakas)
    {
        // jos vastaus on uusi luo uusi asiakaslomake
        if (vastaus == "uusi")
        {
            // For uusi and tarkastele a new CustomerForm replaces the current one. It is created
            // and given the main window as MDI parent first, then the current form closes, then
            // the new one opens.
            CustomerForm uusi = new CustomerForm();
            uusi.MdiParent = (System.Windows.Forms.Form)SessionManager.GetMainForm();
            lomake.Close();
            uusi.OpenNew();
            uusi.Select();
        }

        // jos vastaus tarkastele, avataan uudelleen lomake, joka disabloidaan
        if (vastaus == "tarkastele")
        {
            CustomerForm uusi = new CustomerForm();
            uusi.MdiParent = (System.Windows.Forms.Form)SessionManager.GetMainForm();
            lomake.Close();
            // The asiakas shown here comes from SaveCustomer or InsertCustomer, with its id
            // already set.
            uusi.OpenExisting(asiakas, true);
            uusi.Select();
        }

        // Any other answer value falls through all three checks and does nothing.
        if (vastaus == "sulje")
        {
            lomake.Close();
        }
        

    }

    /// <summary>
    /// Clears only the visit form, sales form and customer form references. Afterwards any method
    /// that uses lomake would throw NullReferenceException, so call it only when the controller is
    /// done.
    /// </summary>
    public void ReleaseForms()
    {
        liittyy = null;
        myyntilomake = null;
        lomake = null;
    }
    /// <summary>
    /// One logger is shared by all instances; every catch block writes the full exception text to
    /// it before showing the dialog.
    /// </summary>
    private static log4net.ILog log =
            log4net.LogManager.GetLogger(typeof(CustomerFormController));
}
