/*
 * Binds the customer form to a calling form (offer, order, dispatch, group or reservation), shows
 * one customer's fields and decides which buttons the logged-in employee may use, saves the edited
 * customer, and fills the appraisal, statement, referral and visit lists. Each init method
 * remembers its caller in a field and builds a new controller, and while any caller field is set,
 * the save button carries the attach caption. ShowCustomer stores the customer in the asiakas
 * field and, once FormShown is true, loads the lists in a fixed order. BuildVisitList needs
 * asiakasarviot and asiakaslausunnot to be filled first, because it appends their dates to
 * kayntilista as entries with Kaynti_id 0. The selection handlers look up entries by list-box
 * index, so each list box must stay in the same order as its backing list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using asiakashallinta;
using log4net;
using NHibernate;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using System.Security;
using Utils.MessageBoxExLib;

public partial class CustomerForm : CascadingForm
{
    public void alustaTarjous(Tarjouslomake lomake, bool maksaja)
    {
      // The form stays disabled from here until the controller exists and the buttons are hidden,
      // so the user cannot act on a half-set-up form.
      Enabled = false;
      // Setting this caller field is what later makes ShowCustomer and ShowCustomerList switch the
      // save button to the attach caption.
      tarjouslomake = lomake;
      tarjous_maksaja = maksaja;
      ShowCascaded();
      Refresh();
      // This constructor gets no existing customer, so the ShowCustomer call below shows whatever
      // the asiakas field already holds.
      kontrolleri = new CustomerFormController(this, lomake, maksaja);
      // When linked to a caller, adding a visit and deleting the customer are hidden.
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;

      ShowCustomer( asiakas );
    }

    /// <summary>
    /// Same steps as alustaTarjous, but the controller is built around the existing customer vanha,
    /// which is then displayed. vanha must not be null, because its unpaid invoices are read below.
    /// </summary>
    public void alustaVanhaTarjous(Tarjouslomake lomake, Asiakas vanha, bool maksaja)
    {
      Enabled = false;
      tarjouslomake = lomake;
      tarjous_maksaja = maksaja;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, vanha, lomake, maksaja);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;
      // The unpaid-invoice label is shown only when onkoMaksamattomiaLaskuja returns a non-empty
      // list.
      label_maksamattomia.Visible = (vanha.onkoMaksamattomiaLaskuja().Count > 0);

      ShowCustomer(vanha);
    }

    /// <summary>
    /// Order-form counterpart of alustaTarjous. It sets tilauslomake and tilaus_maksaja instead of
    /// the offer fields.
    /// </summary>
    public void alustaTilaus(Tilauslomake lomake, bool maksaja)
    {
      Enabled = false;
      tilauslomake = lomake;
      tilaus_maksaja = maksaja;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, lomake, maksaja);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;

      ShowCustomer(asiakas);
    }

    /// <summary>
    /// Order-form counterpart of alustaVanhaTarjous. vanha must be non-null.
    /// </summary>
    public void alustaVanhaTilaus(Tilauslomake lomake, Asiakas vanha, bool maksaja)
    {
      Enabled = false;
      tilauslomake = lomake;
      tilaus_maksaja = maksaja;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, vanha, lomake, maksaja);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;
      label_maksamattomia.Visible = (vanha.onkoMaksamattomiaLaskuja().Count > 0);

      ShowCustomer(vanha);
    }

    /// <summary>
    /// Links the form to a dispatch form. Unlike the offer and order variants, it takes no payer
    /// flag.
    /// </summary>
    public void InitDispatchForm(DeliveryForm llomake)
    {
      Enabled = false;
      lahetelomake = llomake;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, llomake);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;

      ShowCustomer(asiakas);
    }

    /// <summary>
    /// Existing-customer variant for a dispatch form. vanha is displayed and must be non-null.
    /// </summary>
    public void InitExistingDispatchForm(DeliveryForm llomake, Asiakas vanha)
    {
      Enabled = false;
      lahetelomake = llomake;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, vanha, llomake);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;
      label_maksamattomia.Visible = (vanha.onkoMaksamattomiaLaskuja().Count > 0);

      ShowCustomer(vanha);
    }

    /// <summary>
    /// Links the form to a group form, following the same disable, controller, hide and show
    /// sequence.
    /// </summary>
    public void InitGroupForm(GroupForm llomake)
    {
      Enabled = false;
      aryhmalomake = llomake;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, llomake);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;

      ShowCustomer(asiakas);
    }

    /// <summary>
    /// Existing-customer variant for a group form. vanha must be non-null.
    /// </summary>
    public void InitExistingGroupForm(GroupForm llomake, Asiakas vanha)
    {
      Enabled = false;
      aryhmalomake = llomake;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, vanha, llomake);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;
      label_maksamattomia.Visible = (vanha.onkoMaksamattomiaLaskuja().Count > 0);

      ShowCustomer(vanha);
    }

    /// <summary>
    /// Links the form to a booking form, following the same sequence as the other init methods.
    /// </summary>
    public void InitReservationForm(BookingForm llomake)
    {
      Enabled = false;
      varauslomake = llomake;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, llomake);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;

      ShowCustomer(asiakas);
    }

    /// <summary>
    /// Existing-customer variant for a booking form. vanha must be non-null.
    /// </summary>
    public void InitExistingReservationForm(BookingForm llomake, Asiakas vanha)
    {
      Enabled = false;
      varauslomake = llomake;
      ShowCascaded();
      Refresh();
      kontrolleri = new CustomerFormController(this, vanha, llomake);
      nappula_kaynnin_lisays.Visible = false;
      nappula_poista.Visible = false;
      Enabled = true;
      label_maksamattomia.Visible = (vanha.onkoMaksamattomiaLaskuja().Count > 0);

      ShowCustomer(vanha);
    }

    /// <summary>
    /// Unlocks every field, option and tab. Delete and save are then enabled only if the employee's
    /// change level allows it for the current asiakas, which must not be null here.
    /// </summary>
    public void EnableEditing()
    {
      boxi_etunimi.ReadOnly = false;
      boxi_sukunimi.ReadOnly = false;
      boxi_puhelinnumero.ReadOnly = false;
      boxi_osoite.ReadOnly = false;
      boxi_syntymavuosi.ReadOnly = false;
      boxi_teksti1.ReadOnly = false;
      boxi_teksti2.ReadOnly = false;
      boxi_teksti3.ReadOnly = false;
      boxi_teksti4.ReadOnly = false;
      boxi_sahkoposti.ReadOnly = false;

      checkBox_luku1.Enabled = true;
      combo_asiakasryhma.Enabled = true;
      check_esitaytetty.Enabled = true;

      text_ynimi.ReadOnly = false;
      text_ytunnus.ReadOnly = false;
      text_pnumero.ReadOnly = false;
      text_ppaikka.ReadOnly = false;

      button_lisaa_arvio.Enabled = true;
      button_lausunto_uusi.Enabled = true;
      nappula_kaynnin_lisays.Enabled = true;
      button_uusi_lahete.Enabled = true;

      // Level 2 may change any customer. Level 1 may change a customer only when a logged-in
      // employee's Tyontekija_id matches the customer's: for example, employee 5 with level 1 gets
      // delete and save for a customer whose Tyontekija_id is 5, but not for one whose
      // Tyontekija_id is 7.
      if (AccessControl2.GetCustomerChangeLevel(0) == 2 || (AccessControl2.GetCustomerChangeLevel(0) == 1 && SessionManager.LoggedInEmployee != null && SessionManager.LoggedInEmployee.Tyontekija_id == asiakas.Tyontekija_id))
      {
        nappula_poista.Enabled = true;
        nappula_tallenna.Enabled = true;
      }
      else
      {
        nappula_poista.Enabled = false;
        // A save button showing the attach caption stays enabled, so a caller can still receive
        // the customer even when the employee may not edit it.
        if (nappula_tallenna.Text != Language.Translate("Asiakaslomake", "button_liita"))
        {
          nappula_tallenna.Enabled = false;
        }
      }

      radioSukupuoli_0.Enabled = true;
      radioSukupuoli_1.Enabled = true;
      radioSukupuoli_2.Enabled = true;
      radio_tyyppi_1.Enabled = true;
      radio_tyyppi_2.Enabled = true;
      radio_tyyppi_3.Enabled = true;

      tabLisatiedot.Enabled = true;
      tabRelaatiot.Enabled = true;
    }

    /// <summary>
    /// Mirror of EnableEditing that makes every field read-only and turns off delete without any
    /// access check.
    /// </summary>
    public void DisableEditing()
    {
      boxi_etunimi.ReadOnly = true;
      boxi_sukunimi.ReadOnly = true;
      boxi_puhelinnumero.ReadOnly = true;
      boxi_osoite.ReadOnly = true;
      boxi_syntymavuosi.ReadOnly = true;
      boxi_teksti1.ReadOnly = true;
      boxi_teksti2.ReadOnly = true;
      boxi_teksti3.ReadOnly = true;
      boxi_teksti4.ReadOnly = true;
      boxi_sahkoposti.ReadOnly = true;

      checkBox_luku1.Enabled = false;
      combo_asiakasryhma.Enabled = false;
      check_esitaytetty.Enabled = false;

      text_ynimi.ReadOnly = true;
      text_ytunnus.ReadOnly = true;
      text_pnumero.ReadOnly = true;
      text_ppaikka.ReadOnly = true;

      button_lisaa_arvio.Enabled = false;
      button_lausunto_uusi.Enabled = false;
      nappula_kaynnin_lisays.Enabled = false;
      button_uusi_lahete.Enabled = false;
      nappula_poista.Enabled = false;
      // As in EnableEditing, the attach button stays usable while read-only.
      if (nappula_tallenna.Text != Language.Translate("Asiakaslomake", "button_liita"))
      {
        nappula_tallenna.Enabled = false;
      }


      radioSukupuoli_0.Enabled = false;
      radioSukupuoli_1.Enabled = false;
      radioSukupuoli_2.Enabled = false;
      radio_tyyppi_1.Enabled = false;
      radio_tyyppi_2.Enabled = false;
      radio_tyyppi_3.Enabled = false;

      tabLisatiedot.Enabled = false;
      tabRelaatiot.Enabled = false;
    }


    /// <summary>
    /// Switches the form to list mode: the customer list box is shown, and the delete checkbox and
    /// the id field are hidden.
    /// </summary>
    public void ShowCustomerList()
    {
      // Any linked caller turns save into attach.
      if (liittyy != null || myyntilomake != null || laskulomake != null || lahetelomake != null || fysioselvityslomake != null || aryhmalomake != null || varauslomake != null || tarjouslomake != null || tilauslomake != null)
      {
        nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_liita");
      }

      nappula_poista.Visible = false;
      checkBox1.Visible = false;
      boxi_asiakaslista.Visible = true;

      // Here any level above 0 enables save and delete. There is no ownership test, because no
      // single customer is shown.
      if (AccessControl2.GetCustomerChangeLevel(0) > 0)
      {
        nappula_poista.Enabled = true;
        nappula_tallenna.Enabled = true;
      }
      else
      {
        nappula_poista.Enabled = false;
        nappula_tallenna.Enabled = false;
      }

      boxi_id.Visible = false;
      label12.Visible = false;
    }

    /// <summary>
    /// Copies every field of asiakas into the controls and sets the button captions and access.
    /// After the form has been shown, it also reloads the dependent lists. The asiakas parameter
    /// must be non-null, and so must its Etunimi and Sukunimi, since their Length is read.
    /// </summary>
    public void ShowCustomer( Asiakas asiakas, List<Kaynti> kaynnit )
    {
        // In linked mode, delete is hidden here, before the access check runs.
        if( liittyy != null || myyntilomake != null || laskulomake != null || 
            lahetelomake != null || fysioselvityslomake != null || aryhmalomake != null ||
            varauslomake != null || tarjouslomake != null || tilauslomake != null )
        {
            nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_liita");
            nappula_poista.Visible = false;
        }

        // Same ownership rule as EnableEditing, applied to the customer about to be shown. It also
        // gates checkBox1.
        if (AccessControl2.GetCustomerChangeLevel(0) == 2 || (AccessControl2.GetCustomerChangeLevel(0) == 1 && SessionManager.LoggedInEmployee != null && SessionManager.LoggedInEmployee.Tyontekija_id == asiakas.Tyontekija_id))
        {
            checkBox1.Enabled = true;
            nappula_poista.Enabled = true;
            nappula_tallenna.Enabled = true;
        }
        else
        {
            checkBox1.Enabled = false;
            nappula_poista.Enabled = false;
            nappula_tallenna.Enabled = false;
        }

        // checkBox1 is reset for every customer shown, so a confirmation from an earlier customer
        // does not carry over.
        checkBox1.Checked = false;
        checkBox1.Visible = true;

        // From here on the field holds the new customer, and the Load methods and SaveCustomer
        // read it.
        this.asiakas = asiakas;

        label_maksamattomia.Visible = (asiakas.onkoMaksamattomiaLaskuja().Count > 0);

        boxi_asiakaslista.Visible = false;
        label_asiakaslista.Visible = false;
        
        // Builds the heading from Teksti6 and the names. For example, Teksti6 "Firma" with names
        // "E" and "S" gives "Firma: E S"; a null Teksti6 gives "E S"; empty names give just
        // "Firma".
        String tmpOtsikko = asiakas.Teksti6 != null ? asiakas.Teksti6 : "";
        if (asiakas.Etunimi.Length > 0 || asiakas.Sukunimi.Length > 0)
        {
            if ( tmpOtsikko.Length>0 )
                tmpOtsikko = tmpOtsikko + ": ";
            tmpOtsikko = tmpOtsikko + asiakas.Etunimi + " " + asiakas.Sukunimi;
        }

        label_otsikko.Text = tmpOtsikko;

        boxi_etunimi.Text = asiakas.Etunimi;
        boxi_sukunimi.Text = asiakas.Sukunimi;
        boxi_puhelinnumero.Text = asiakas.Puhelinnumero;
        boxi_osoite.Text = asiakas.Lahiosoite;
        text_pnumero.Text = asiakas.Postinumero;
        text_ppaikka.Text = asiakas.Postipaikka;
        
        boxi_sahkoposti.Text = asiakas.Sahkoposti;
        boxi_teksti1.Text = asiakas.Teksti1;
        boxi_teksti2.Text = asiakas.Teksti2;
        boxi_teksti3.Text = asiakas.Teksti3;
        boxi_teksti4.Text = asiakas.Teksti4;
        boxi_syntymavuosi.Text = asiakas.Teksti5;

        // A Poistettu value of 2 is shown as the pre-filled checkbox; every other value clears it.
        if(asiakas.Poistettu == 2)
        {
          check_esitaytetty.Checked = true;
        }
        else
        {
          check_esitaytetty.Checked = false;
        }

        // The caption is set again here so that the Poistettu == 1 branch below can override it
        // with the restore caption, which must come after this step.
        if (liittyy != null || myyntilomake != null || laskulomake != null || lahetelomake != null || fysioselvityslomake != null || aryhmalomake != null || varauslomake != null || tarjouslomake != null || tilauslomake != null)
        {
          nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_liita");
        }
        else
        {
          nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_tallenna");
        }

        // Poistettu 0 clears the label, 1 shows it in red, and any other value shows the second
        // text in black.
        if (asiakas.Poistettu == 0)
        {
          label_poistettu.Text = "";
        }
        else if (asiakas.Poistettu == 1)
        {
          nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_palauta");
          label_poistettu.Text = Language.Translate("Asiakaslomake", "label_poistettu_1");
          label_poistettu.ForeColor = Color.Red;
        }
        else
        {
          label_poistettu.Text = Language.Translate("Asiakaslomake", "label_poistettu_2");
          label_poistettu.ForeColor = Color.Black;
        }
        
        // For Tyyppi 0, radio 2 is picked only when a company name (Teksti6) or id (Teksti7) is
        // present. Otherwise, and for any Tyyppi above 3, no type radio is changed and the
        // previous selection remains.
        if (asiakas.Tyyppi == 0)
        {
            if (!String.IsNullOrEmpty(asiakas.Teksti6) || !String.IsNullOrEmpty(asiakas.Teksti7))
                radio_tyyppi_2.Checked = true;
        }
        else if (asiakas.Tyyppi == 1)
        {
            radio_tyyppi_1.Checked = true;
        }
        else if (asiakas.Tyyppi == 2)
        {
            radio_tyyppi_2.Checked = true;
        }
        else if (asiakas.Tyyppi == 3)
        {
            radio_tyyppi_3.Checked = true;
        }

        // If the customer's Sukupuoli is neither Mies nor Nainen, the gender radios are left
        // untouched.
        if( asiakas.Sukupuoli == Asiakas.Sukupuolet.Mies )
        {
            radioSukupuoli_1.Checked = true;
        }
        else if(asiakas.Sukupuoli == Asiakas.Sukupuolet.Nainen )
        {
            radioSukupuoli_2.Checked = true;
        }

        text_ynimi.Text = asiakas.Teksti6;
        text_ytunnus.Text = asiakas.Teksti7;

        // The group combo shows this customer's group, as AsiakaslomakeShown sets it.
        valitseAsiakasryhma(asiakas);
    
        boxi_id.Visible = true;
        label12.Visible = true;
        // Concatenation with an empty string turns the number into text.
        boxi_id.Text = asiakas.Asiakasnumero + "";

        boxi_asiakaslista.Visible = false;
        label_asiakaslista.Visible = false;

        // Only in standalone mode does checkBox1 decide whether a visit can be added.
        if (liittyy == null && myyntilomake == null && laskulomake == null && lahetelomake == null && fysioselvityslomake == null && aryhmalomake == null && varauslomake == null && tarjouslomake == null && tilauslomake == null)
        {
            if (checkBox1.Checked)
            {
                nappula_kaynnin_lisays.Enabled = true;
            }
            else
            {
                nappula_kaynnin_lisays.Enabled = false;
            }
        }

        // Luku1 values other than 0 and 1 leave the checkbox as it was.
        if (asiakas.Luku1 == 1)
        {
            checkBox_luku1.Checked = true;
        }
        if (asiakas.Luku1 == 0)
        {
            checkBox_luku1.Checked = false;
        }

        boxi_kaynnit.Items.Clear();
        // kayntilista now refers to the caller's list itself, so the pseudo-entries BuildVisitList
        // adds also appear in the list the caller passed.
        kayntilista = kaynnit;

        // Before the form is shown, only the fields are filled. The order matters here: appraisals
        // and statements must be loaded before BuildVisitList reads them.
        if (FormShown)
        {
            LoadAppraisals();

            if (LicenseForm.AllowsNewIndustry)
            {
                LoadStatements();
            }
            if (LicenseForm.Feature2Enabled)
            {
                LoadReferrals();
            }
            BuildVisitList();
            lisaaLisatiedot();
            // Industry 7 also fills in the customer's linked animals and the owner.
            if (LicenseForm.Industry == 7)
            {
                haeAsiakkaanElaimet();
                haeElaimenOmistaja();
            }
        }

        // The modified date is shown only for years 2002 to 2999, which leaves out a default
        // DateTime (year 1). For other years the label is left as it was.
        if (this.asiakas.Aikatunniste.Year > 2001 && this.asiakas.Aikatunniste.Year < 3000)
        {
            toolStripStatusLabelMuokattu.Text = Language.Translate("Yleiset", "status_muokattu") + this.asiakas.Aikatunniste.ToShortDateString();
            toolStripStatusLabelMuokattu.Visible = true;
        }
    }

    /// <summary>
    /// Sets a fixed progress value and calls Update, so the strip repaints at once, before a
    /// blocking search runs.
    /// </summary>
    public void ShowSearchStatus()
    {
      toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
      toolStripProgressBar1.Visible = true;
      toolStripProgressBar1.Value = 60;
      statusStrip1.Update();
    }

    public void ShowNormalStatus()
    {
      toolStripProgressBar1.Visible = false;
      toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
    }

     /// <summary>
     /// Builds a customer from the fields and either inserts it or saves it over the current
     /// asiakas. Returns false only when a duplicate-id check finds a match or fails. Every other
     /// path returns true, including the demo-limit path, which closes the form without inserting.
     /// </summary>
     public bool SaveCustomer()
    {
      /// Luodaan muokattu asiakastietue kentistä ///
      Asiakas uusiAsiakas = lueKentatAsiakkaaksi();


      /// Jos nimikenttä tyhjänä, emme tallenna asiakasta!
      if (liittyy != null && (boxi_etunimi.Text == "" || boxi_sukunimi.Text == ""))
      {
        // In the liittyy mode, an empty first or last name attaches null to the caller instead of
        // saving. kayntiMaksaja decides whether the payer slot or the customer slot receives it.
        if (kayntiMaksaja)
        {
          liittyy.liitaLomakkeelleMaksaja(null);
        }
        else
        {
          liittyy.liitaLomakkeelle(null);
        }
        Close();

        return true;
      }

      // An 11-character Teksti5 is checked for duplicates, but only for a new customer or when the
      // value has changed.
      if (uusiAsiakas.Teksti5.Length == 11 && (asiakas == null || (asiakas != null && asiakas.Teksti5 != uusiAsiakas.Teksti5)))
      {
        try
        {
          IAsiakasDAO dao = SessionManager.GetCustomerDao();
          int muokattavaId = 0;
          if (asiakas != null)
          {
            // The current customer's id is passed, with 0 for a new one, so the lookup can skip
            // the record being edited.
            muokattavaId = asiakas.Asiakas_id;
          }
          List<Asiakas> hlost = dao.haeHenkilotunnuksella(uusiAsiakas.Teksti5, muokattavaId, 11);
          if (hlost.Count > 0)
          {
            MessageBoxEx messageBoxEx = SessionManager.CreateMessageBox();
            messageBoxEx.Caption = Language.Translate("Asiakaslomake", "vanha_henkilotunnus_otsikko");
            messageBoxEx.Text = Language.Translate("Asiakaslomake", "vanha_henkilotunnus");
            messageBoxEx.Show();
            // Returns without saving, leaving the edited fields as they are.
            return false;
          }
        }
        catch (Exception e)
        {
  	      log.Error(e.ToString());
	        // Lookup failures are logged and shown, and then nothing is saved.
	        ErrorDialog ep = new ErrorDialog(e);
	        ep.ShowDialog();
	        return false;
        }
      }

      /// Jos kyseessä uusi asiakas, lisätään se ///
      if (asiakas == null)
      {
        // In demo mode, an unrestricted install may not go past DemoCustomerLimit rows in the
        // customer table.
        SqliteTableAccess acontroller = new SqliteTableAccess(typeof(Asiakas));
        if (LicenseForm.IsDemo && !AppSettings.IsRestricted() && acontroller.CountRows() >= LicenseForm.DemoCustomerLimit)
        {
          SessionManager.NaytaEiOikeuksiaMessageBox();
          // The form is closed without inserting, yet the method still returns true at the end.
          Close();
        }
        else
        {
          kontrolleri.InsertCustomer(uusiAsiakas);
        }
      }
      else
      {
        /// Asetetaan vanha asiakas ID
        uusiAsiakas.Asiakas_id = asiakas.Asiakas_id;

        /// ...ja tallennetaan asiakasentiteetti ///
        kontrolleri.SaveCustomer(uusiAsiakas, false);
      }

      return true;
    }

    /// <summary>
    /// Hakee asiakkaan arviot.
    /// </summary>
    public void LoadAppraisals()
    {
      // A null asiakas gives an empty list, so ShowAppraisals still runs and clears the list
      // boxes.
      if (asiakas != null)
      {
        try
        {
          IArvioDAO arviodao = SessionManager.getArvioDAO();
          asiakasarviot = arviodao.haeAsiakkaanArviot(asiakas.Asiakas_id);
          // Sorts newest first by swapping the comparison arguments.
          asiakasarviot.Sort(delegate(Arvio a1, Arvio a2) { return a2.Paivamaara.CompareTo(a1.Paivamaara); });
        }
        catch (Exception e)
        {
  	      log.Error(e.ToString());
	        ErrorDialog ep = new ErrorDialog(e);
	        ep.ShowDialog();
	        // On failure, ShowAppraisals is skipped, so the list boxes keep the previous content.
	        return;
        }
      }
      else
      {
        asiakasarviot = new List<Arvio>();
      }

      ShowAppraisals();
    }

    /**
     * Hakee asiakkaan lausunnot.
     */
    public void LoadStatements()
    {
        // With no customer, asiakaslausunnot and the list box keep their previous content.
        if (asiakas != null)
        {
            try
            {
                ILausuntoDAO lausuntodao = SessionManager.getLausuntoDAO();
                asiakaslausunnot = lausuntodao.haeAsiakkaanLausunnot(asiakas.Asiakas_id);
                // Statements are kept newest first, the same way as appraisals.
                asiakaslausunnot.Sort(delegate(Lausunto l1, Lausunto l2) { return l2.Paivamaara.CompareTo(l1.Paivamaara); });
            }
            catch (Exception e)
            {
  	      log.Error(e.ToString());
	        ErrorDialog ep = new ErrorDialog(e);
	        ep.ShowDialog();
	        return;
            }

            ShowStatements();
        }
    }
    /**
     * Lisätään anamneesit ja lausunnot käyntien joukkoon.
     */
    public void BuildVisitList()
    {
        // Only the extended industry mixes appraisals and statements into the visit list. Each
        // becomes a Kaynti with id 0 and a label in Teksti1, and ShowVisits and naytaKaynti
        // recognise these entries by that id.
        if (LicenseForm.HasExtendedIndustry)
        {
            foreach (Arvio arvio in asiakasarviot)
            {
                Kaynti kaynti = new Kaynti();
                kaynti.Kaynti_id = 0;
                kaynti.Tyontekija_id = arvio.Tyontekija_id;
                kaynti.Paivamaara = arvio.Paivamaara;
                kaynti.Teksti1 = "Anamneesi";
                kayntilista.Add(kaynti);
            }
            foreach (Lausunto lausunto in asiakaslausunnot)
            {
                Kaynti kaynti = new Kaynti();
                kaynti.Kaynti_id = 0;
                kaynti.Tyontekija_id = lausunto.Tyontekija_id;
                kaynti.Paivamaara = lausunto.Paivamaara;
                kaynti.Teksti1 = "Lausunto";
                kayntilista.Add(kaynti);
            }
        }
        // The list is drawn even when no entries were added.
        ShowVisits();
    }

    /**
     * Hakee asiakkaan lähetteet.
     */
    public void LoadReferrals()
    {
        // Referrals are sorted newest first by Lahetepaivamaara, and only then listed.
        if (asiakas != null)
        {
            try
            {
                ILahetteDAO laheteDAO = SessionManager.annaLahetteDAO();
                asiakaslahetteet = laheteDAO.haeAsiakkaanLahetteet(asiakas.Asiakas_id);
                asiakaslahetteet.Sort(delegate(Lahete l1, Lahete l2) { return l2.Lahetepaivamaara.CompareTo(l1.Lahetepaivamaara); });
            }
            catch (Exception e)
            {
  	      log.Error(e.ToString());
	        ErrorDialog ep = new ErrorDialog(e);
	        ep.ShowDialog();
	        return;
            }

            listaaLahetteet();
        }
    }

    /// <summary>
    /// Loads the customers that depend on this one. Any with Poistettu 1 are skipped.
    /// </summary>
    private void haeAsiakkaanElaimet()
    {
      if (asiakas == null)
      {
        return;
      }
      try
      {
        IAsiakasDAO dao = SessionManager.GetCustomerDao();
        List<Asiakas> elaimet = dao.annaRiippuvuudella(typeof(Asiakas), asiakas.Asiakas_id);
        foreach (Asiakas elain in elaimet)
        {
          if (elain.Poistettu != 1)
          {
            asetaElain(elain);
          }
        }
      }
      catch (Exception e)
      {
        log.Error(e.ToString());
        ErrorDialog ep = new ErrorDialog(e);
        ep.ShowDialog();
      }
    }
    /// <summary>
    /// Fetches the customer whose id is Omistaja_id and passes the result to asetaOmistaja as it
    /// is.
    /// </summary>
    private void haeElaimenOmistaja()
    {
      if (asiakas == null)
      {
        return;
      }
      try
      {
        IAsiakasDAO dao = SessionManager.GetCustomerDao();
        Asiakas omistaja = dao.annaIdlla(asiakas.Omistaja_id);
        asetaOmistaja( omistaja );
      }
      catch (Exception e)
      {
        log.Error(e.ToString());
        ErrorDialog ep = new ErrorDialog(e);
        ep.ShowDialog();
      }
    }

    /// <summary>
    /// Näyttää hakiessa haetun asiakkaan arvion.<br />
    /// Arviot näytetään listaan lomakkeen arvio-tabille.
    /// </summary>
    public void ShowAppraisals()
    {
      // Both list boxes get the same entries, but only list_arviot gets a selection.
      list_arviot.Items.Clear();
      list_arviot2.Items.Clear();

      /// Listassa päivämäärät järjestykseen. ///
      asiakasarviot.Sort(delegate (Arvio a1, Arvio a2) { return a2.Paivamaara.CompareTo(a1.Paivamaara); });

      // Each entry is the short date, followed by the employee's name when the id is found in
      // tyontekijalista.
      foreach (Arvio arvio in asiakasarviot)
      {
        /// Luodaan päivämäärästä string. ///
        String arviopv = arvio.Paivamaara.ToShortDateString();

        /// Haetaan työntekijän tiedot ja lisätään nimi arvion ///
        Tyontekija t = Tyontekija.etsiTyontekija(tyontekijalista, arvio.Tyontekija_id);
        if (t != null)
        {
          arviopv = arviopv + ", " + t.Sukunimi + " " + t.Etunimi;
        }


        /// Lisätään arvion päivämäärä listaboxeihin ///
        list_arviot.Items.Add(arviopv);
        list_arviot2.Items.Add(arviopv);
      }

      /// Jos arvio löytyi => päivämäärä valittu, ja arvio näkyviin ///
      if (asiakasarviot.Count > 0)
      {
        list_arviot.SelectedIndex = 0;
      }

      // naytaArvio uses list_arviot.SelectedIndex as an index into asiakasarviot, which works only
      // because both follow the sorted order.
      naytaArvio();
    }

    /**
     * Näytetään asiakkaan lausunnot lomakkeella listaan.
     */
    public void ShowStatements()
    {
        // Unlike ShowAppraisals, this does not sort again, so it relies on LoadStatements having
        // sorted asiakaslausunnot.
        list_lausunnot.Items.Clear();

        foreach (Lausunto lausunto in asiakaslausunnot)
        {
            String lausuntopv = lausunto.Paivamaara.ToShortDateString();
	    /// Haetaan työntekijän tiedot ja lisätään nimi arvion ///
            Tyontekija t = Tyontekija.etsiTyontekija(tyontekijalista, lausunto.Tyontekija_id);
            if (t != null)
            {
                lausuntopv = lausuntopv + ", " + t.Sukunimi + " " + t.Etunimi;
            }
            list_lausunnot.Items.Add(lausuntopv);
        }
        if (asiakaslausunnot.Count > 0)
        {
            list_lausunnot.SelectedIndex = 0;
        }

        naytaLausunto();
    }

    /**
     * Näytetään käynnit.
     */
    public void ShowVisits()
    {
        // Sorts kayntilista newest first, then builds one text row per entry. The employee and the
        // service are resolved by a linear scan, and an empty string is used when no match is
        // found.
        boxi_kaynnit.Items.Clear();
        if (kayntilista == null)
        {
            return;
        }
        kayntilista.Sort(delegate(Kaynti k1, Kaynti k2) { return k2.Paivamaara.CompareTo(k1.Paivamaara); });
        List<Palvelu> palvelulista = SessionManager.annaPalvelut(true);
        foreach (Kaynti kaynti in kayntilista)
        {
            String tekstirivi = "";
            String ktyontekija = "";
            String kpalvelu = "";

            foreach (Tyontekija t in SessionManager.GetEmployees())
            {
                if (kaynti.Tyontekija_id == t.Tyontekija_id)
                {
                    ktyontekija = t.Sukunimi + " " + t.Etunimi;
                    break;
                }
            }

            foreach (Palvelu pl in palvelulista)
            {
                if (kaynti.Palvelu_id == pl.Palvelu_id)
                {
                    kpalvelu = pl.Nimi;
                    break;
                }
            }

            // For a pseudo-entry the row reads "Anamneesi, date, employee". A real visit reads
            // "Käynti, date, service, employee".
            if (LicenseForm.HasExtendedIndustry && kaynti.Kaynti_id == 0)
            {
                tekstirivi = kaynti.Teksti1 + ", " + kaynti.Paivamaara.ToShortDateString() + ", " + ktyontekija;
            }
            else
            {
                tekstirivi = "Käynti, " + kaynti.Paivamaara.ToShortDateString() + ", " + kpalvelu + ", " + ktyontekija;

                // One transaction query runs per real visit. A single transaction that is not
                // deleted and has Lasku_id 0 appends the not-invoiced marker.
                TransactionDao ldao = new TransactionDao();
                List<Laskutapahtuma> tapahtumat = ldao.haeKaynnilla(kaynti.Kaynti_id);
                bool laskuPuuttuu = false;
                foreach (Laskutapahtuma t in tapahtumat)
                {
                    if (t.Poistettu != 1 && t.Lasku_id == 0)
                    {
                        laskuPuuttuu = true;
                        break;
                    }
                }
                if (laskuPuuttuu)
                {
                    tekstirivi = tekstirivi + Language.Translate("Asiakaslomake", "kaynti_ei_laskulla");
                }
            }
            boxi_kaynnit.Items.Add(tekstirivi);
        }
        if (kayntilista.Count > 0)
        {
            // Selecting the first row makes naytaKaynti show the newest visit.
            boxi_kaynnit.SelectedIndex = 0;
        }

        naytaKaynti();
    }

    /**
     * Listaa lähettelistan.
     */
    private void listaaLahetteet()
    {
      // The Lahete objects themselves are added, so each row's text comes from the object's
      // ToString.
      list_lahetteet.Items.Clear();

      foreach (Lahete l in asiakaslahetteet)
      {
        list_lahetteet.Items.Add(l);
      }
    }

    /// <summary>
    /// Adding or removing a referral re-queries the whole list instead of patching it.
    /// </summary>
    public void OnReferralAdded( Lahete uusi )
    {
      this.LoadReferrals();
    }

    public void OnReferralRemoved( Lahete poistettava )
    {
      this.LoadReferrals();
    }

    void naytaArvio()
    {
      // The fields are cleared first, so they stay empty when nothing is selected.
      boxi_tyontekija.Text = "";
      boxi_asiakasryhma.Text = "";
      boxi_arvioteksti1.Text = "";
      boxi_arvioteksti2.Text = "";
      boxi_arvioteksti3.Text = "";
      boxi_arvioteksti4.Text = "";

      if (list_arviot.SelectedIndex < 0)
      {
        return;
      }
      // The selected row maps directly to asiakasarviot by index.
      Arvio arvio = asiakasarviot[list_arviot.SelectedIndex];


      /// Hakee ja asettaa työntekijän nimen tyontekijaruutuun. ///
      Tyontekija tyontekija = Tyontekija.etsiTyontekija(tyontekijalista, arvio.Tyontekija_id);
      if (tyontekija != null)
      {
        boxi_tyontekija.Text = tyontekija.Sukunimi + " " + tyontekija.Etunimi;
      }

      /// Hakee ja asettaa asiakasryhmän asiakasryhmäruutuun. ///
      Asiakasryhma asr = asiakashallinta.Asiakasryhma.etsiAsiakasryhma(asiakasryhmalista, arvio.Asiakasryhma_id);
      if (asr != null)
      {
        boxi_asiakasryhma.Text = asr.Nimi;
      }

      /// Asetetaan arvion tekstit asiaan kuuluviin ruutuihin ///
      boxi_arvioteksti1.Text = arvio.Teksti1;
      boxi_arvioteksti2.Text = arvio.Teksti2;
      boxi_arvioteksti3.Text = arvio.Teksti3;
      boxi_arvioteksti4.Text = arvio.Teksti4;
    }

    void naytaLausunto()
    {
        text_lausunto_tyontekija.Text = "";
        // The RTF box is cleared in the same way, and then filled with Isoteksti1 of the selected
        // statement.
        richTextBox1.Rtf = "";

        if (list_lausunnot.SelectedIndex < 0)
        {
            return;
        }
        Lausunto lausunto = asiakaslausunnot[list_lausunnot.SelectedIndex];

        Tyontekija tyontekija = Tyontekija.etsiTyontekija(tyontekijalista, lausunto.Tyontekija_id);
        if (tyontekija != null)
        {
            text_lausunto_tyontekija.Text = tyontekija.Sukunimi + " " + tyontekija.Etunimi;
        }

        richTextBox1.Rtf = lausunto.Isoteksti1;
    }

    void naytaKaynti()
    {
        text_kaynti_tyontekija.Text = "";
        text_kaynti_palvelu.Text = "";
        text_kaynti_teksti1.Text = "";
        text_kaynti_teksti2.Text = "";

        if (boxi_kaynnit.SelectedIndex < 0)  // -1 jos ei asiakkaalla ole yhtään käyntiä
        {
            return;
        }
        // The selected row maps to kayntilista by index. Pseudo-entries with id 0 leave all four
        // fields empty.
        Kaynti kaynti = kayntilista[boxi_kaynnit.SelectedIndex];
        if (kaynti.Kaynti_id == 0)  // 0 jos lisätieto
        {
            return;
        }

        Tyontekija tyontekija = Tyontekija.etsiTyontekija(tyontekijalista, kaynti.Tyontekija_id);
        // The service is fetched by id, and its Nimi is read without a null check.
        Palvelu palvelu = SessionManager.annaPalvelu(kaynti.Palvelu_id);

        if (tyontekija != null)
        {
            text_kaynti_tyontekija.Text = tyontekija.Sukunimi + " " + tyontekija.Etunimi;
        }

        text_kaynti_palvelu.Text = palvelu.Nimi;
        text_kaynti_teksti1.Text = kaynti.Teksti1;
        text_kaynti_teksti2.Text = kaynti.Teksti2;
    }
}
