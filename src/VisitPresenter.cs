/*
 * Connects a visit form to the visit and customer data stores. An existing visit has its customer
 * and payer looked up before the form is filled. Save and Update validate a visit before writing
 * it, and Delete writes it back through Update as a soft delete. Navigate opens, swaps or closes
 * visit forms inside the main window. Every database call is wrapped in AloitaLataus and
 * LopetaLataus on the form. Failures are logged, shown in an ErrorDialog, and the loading state is
 * ended either way.
 */
using asiakashallinta;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Käyntilomakkeen kontrolleri.
/// </summary>
public class VisitPresenter
{
    /// <summary>
    /// The only form this presenter drives; it stays set until ReleaseForm clears it.
    /// </summary>
    private VisitForm lomake;

    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(VisitPresenter));

    /// <summary>
    /// Kun luodaan uusi varaus
    /// </summary>
    /// <param name="kayntilomake"></param>
    public VisitPresenter(VisitForm kayntilomake)
    {
        this.lomake = kayntilomake;
        this.lomake.RaportoiAsiakkaanCrmIdnMuutos();
    }

    /// <summary>
    /// kun varaus luetaan kannasta
    /// </summary>
    /// <param name="kayntilomake"></param>
    /// <param name="kaynti"></param>
    public VisitPresenter(VisitForm kayntilomake, Kaynti kaynti)
    {
        this.lomake = kayntilomake;
        Asiakas asiakas = null;
        Asiakas maksaja = null;

        // An id of 0 means no customer is linked, so no lookup is made and null reaches
        // TaytaTiedot.
        if (kaynti.Asiakas_id != 0) {
            this.lomake.AloitaLataus();
            IAsiakasDAO dao = SessionManager.GetCustomerDao();
            try {
                asiakas = dao.annaIdlla(kaynti.Asiakas_id);
            } catch (Exception e) {
                log.Error(e.ToString());
                ErrorDialog virhelomake = new ErrorDialog(e);
                virhelomake.ShowDialog();
                // On a failed lookup the loading state is ended, the form is closed and the
                // constructor returns without filling the form.
                this.lomake.LopetaLataus();
                this.lomake.Close();
                return;
            }
            this.lomake.LopetaLataus();
        }

        // The payer is looked up on its own. For example, Asiakas_id 5 with Maksaja_id 0 loads
        // only the customer.
        if (kaynti.Maksaja_id != 0) {
            this.lomake.AloitaLataus();
            IAsiakasDAO dao = SessionManager.GetCustomerDao();
            try {
                maksaja = dao.annaIdlla(kaynti.Maksaja_id);
            } catch (Exception e) {
                log.Error(e.ToString());
                ErrorDialog virhelomake = new ErrorDialog(e);
                virhelomake.ShowDialog();
                this.lomake.LopetaLataus();
                this.lomake.Close();
                return;
            }
            this.lomake.LopetaLataus();
        }

        // Reached only when each lookup either succeeded or was skipped.
        this.lomake.TaytaTiedot(kaynti, asiakas, maksaja);
    }

    /// <summary>
    /// Tallentaa lomakkeelta syötetyt tiedot.
    /// </summary>
    /// <param name="kaynti"></param>
    public void Save(Kaynti kaynti)
    {
        // validoidaan syötteet
        if (!kaynti.validoi()) {
            // An invalid visit gets its own error text in a message box and returns before any
            // database work, so no loading state is started.
            Utils.MessageBoxExLib.MessageBoxEx virhe = SessionManager.CreateMessageBox();
            virhe.Caption = Language.Translate("Kayntilomake", "virhe_otsikko");
            virhe.Text = kaynti.annaVirheIlmoitus();
            virhe.Show();
            return;
        }

        this.lomake.AloitaLataus();
        IKayntiDAO dao = SessionManager.annaKayntiDAO();
        int tulos = 0;
        try {
            tulos = dao.tallenna(kaynti);
            // The id returned by tallenna is written back onto the caller's visit object.
            kaynti.Kaynti_id = tulos;
            this.lomake.LopetaLataus();
        } catch (Exception e) {
            log.Error(e.ToString());
            ErrorDialog virhelomake = new ErrorDialog(e);
            virhelomake.ShowDialog();
            // After a failure, Kaynti_id keeps the value it had before the call.
            this.lomake.LopetaLataus();
        }
    }

    public void Update(Kaynti kaynti, bool onkoPoisto)
    {

        // Validation is skipped for deletion, so a visit with invalid fields can still be flagged
        // as deleted.
        if (!onkoPoisto) {
            if (!kaynti.validoi()) {
                Utils.MessageBoxExLib.MessageBoxEx virhe = SessionManager.CreateMessageBox();
                virhe.Caption = Language.Translate("Kayntilomake", "virhe_otsikko");
                virhe.Text = kaynti.annaVirheIlmoitus();
                virhe.Show();
                return;
            }
        }

        this.lomake.AloitaLataus();
        IKayntiDAO dao = SessionManager.annaKayntiDAO();
        try {
            dao.paivita(kaynti);
            this.lomake.LopetaLataus();
        } catch (Exception e) {
            log.Error(e.ToString());
            ErrorDialog virhelomake = new ErrorDialog(e);
            virhelomake.ShowDialog();
            this.lomake.LopetaLataus();
        }
    }

    public void Delete(Kaynti kaynti)
    {
        Utils.MessageBoxExLib.MessageBoxEx poistaMita = SessionManager.CreateQuestionBox();
        poistaMita.Caption = Language.Translate("Kayntilomake", "poisto_otsikko");
        poistaMita.Text = Language.Translate("Kayntilomake", "haluatko_poistaa");
        string vastaus = poistaMita.Show();

        // Only the exact answer "kylla" goes on; any other answer leaves the visit untouched.
        if (vastaus == "kylla") {

            kaynti.Poistettu = 1;

            // Update catches its own exceptions and does not rethrow them. The search row is
            // therefore removed and the form closed whether or not the write succeeded.
            this.Update(kaynti, true);

            if (SearchForm.Instance != null) {
                SearchForm.Instance.RemoveVisitRow(kaynti);
            }

            this.lomake.Close();
        }
    }

    public List<Tyontekija> LoadWorkers()
    {
        this.lomake.AloitaLataus();
        List<Tyontekija> lista = SessionManager.GetEmployees();
        this.lomake.LopetaLataus();
        return lista;
    }

    /*
     * Metodi käytetään siirryttäessä uuteen varaukseen/takaisin oikean puolen (lomakkeeseen)
     * vasemmalta (listasta) uuden tai kaksoisklikkaamalla varausta.
     * */
    public void Navigate(string vastaus, Kaynti kaynti)
    {
        // For "uusi", the current form closes before the new empty one opens. For "tarkastele",
        // the chosen visit is loaded into the new form before the current one closes. Any other
        // string besides "sulje" does nothing.
        if (vastaus == "uusi") {
            VisitForm uusiLomake = new VisitForm();
            uusiLomake.MdiParent = (Form)(SessionManager.GetMainForm());
            this.lomake.Close();
            uusiLomake.AvaaUusi();
            uusiLomake.Select();
        }

        if (vastaus == "tarkastele") {
            VisitForm uusiLomake = new VisitForm();
            uusiLomake.MdiParent = (Form)(SessionManager.GetMainForm());
            uusiLomake.AvaaVanha(kaynti);
            this.lomake.Close();
            uusiLomake.Select();
        }

        if (vastaus == "sulje") {
            this.lomake.Close();
        }
    }

    public void ReleaseForm()
    {
        // Once this runs, any method here that uses lomake throws a NullReferenceException.
        this.lomake = null;
    }

}
