/*
 * Drives an employee form through one shared progress pattern. Each public method reports progress
 * 30 with a status text, fetches a data access object from SessionManager, loads or stores data,
 * then reports 90 and calls toimintoSuoritettu with the ready text. LoadLookupLists also reports
 * 60 between its steps. The form is given once in the constructor and receives loaded lists or the
 * edited employee through its own methods.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using log4net;
using asiakashallinta;

/// <summary>
/// Työntekijän lomakkeita ohjaava luokka.
/// </summary>
public class EmployeeFormPresenter
{
    //Lokitus
    private static readonly ILog log = LogManager.GetLogger(typeof(EmployeeFormPresenter));

    //Muuttujat toiminta
    private EmployeeForm hoidettava_lomake;
    private ITyontekijaDAO tyontekijat;
    private BranchDao2 pistehanska;
    private IPoissaoloDAO poissaolot;

    /// <summary>
    /// These texts are translated once, when the presenter is created, so they keep the language
    /// that was active at that moment.
    /// </summary>
    private string latausteksti = Language.Translate("Yleiset", "status_haku");
    private string valmisteksti = Language.Translate("Yleiset", "status_normaalitila");
    private string talletusteksti = Language.Translate("Tyontekijalomake", "status_talletetaan_tietoja");

    //Rakentaja
    public EmployeeFormPresenter (EmployeeForm kasiteltava_lomake)
    {
        // Every method calls into this form, and the constructor does not check it for null.
        hoidettava_lomake = kasiteltava_lomake;
    }


    //Toiminnot
    public void LoadLookupLists ()
    {
        hoidettava_lomake.suoritetaanToimintoa(30, latausteksti);
        tyontekijat = SessionManager.annaTyontekijaDAO();
        List<Tyontekija> lista_tyontekijoita = tyontekijat.annaKaikki(false, true);
        hoidettava_lomake.alustaTyontekijalista(lista_tyontekijoita);
        hoidettava_lomake.suoritetaanToimintoa(60, latausteksti);
        pistehanska = SessionManager.GetBranchDao();
        // If the object does not implement IGeneerinenDAO<Toimipiste>, this cast throws
        // InvalidCastException before the list is set.
        List<Toimipiste> lista_toimipisteita = ((IGeneerinenDAO<Toimipiste>)pistehanska).annaKaikki();
        hoidettava_lomake.alustaToimipisteLista(lista_toimipisteita);
        hoidettava_lomake.suoritetaanToimintoa(90, latausteksti);
        IWorkGroupDao tyoryhmat_hanska = SessionManager.getTyoryhmaDAO();
        List<Tyoryhma> lista_tyoryhmia = ((IGeneerinenDAO<Tyoryhma>)tyoryhmat_hanska).annaKaikki();
        hoidettava_lomake.alustaTyoryhmat(lista_tyoryhmia);
        hoidettava_lomake.toimintoSuoritettu(valmisteksti);
    }

    public void LoadAbsences(Tyontekija tekija)
    {
        hoidettava_lomake.suoritetaanToimintoa(30, latausteksti);
        poissaolot = SessionManager.annaPoissaoloDAO();
        // tekija must not be null, because its Tyontekija_id selects the absences.
        List<Poissaolo> lista_poissaoloja = poissaolot.haeTekijalla(tekija.Tyontekija_id);
        hoidettava_lomake.alustaPoissaOlot(lista_poissaoloja);
        hoidettava_lomake.suoritetaanToimintoa(90, latausteksti);
        hoidettava_lomake.toimintoSuoritettu(valmisteksti);

    }

    public int SaveEmployee(Tyontekija tekija)
    {
        hoidettava_lomake.suoritetaanToimintoa(30, talletusteksti);
        ITyontekijaDAO hallinta = SessionManager.annaTyontekijaDAO();
        // The code from tallenna is passed back to the caller unchanged.
        int tuloskoodi = ((IGeneerinenDAO<Tyontekija>)hallinta).tallenna(tekija);
        hoidettava_lomake.suoritetaanToimintoa(90, talletusteksti);
        hoidettava_lomake.toimintoSuoritettu(valmisteksti);

        return tuloskoodi;
        
    }

    public void UpdateEmployee(Tyontekija tekija)
    {
        hoidettava_lomake.suoritetaanToimintoa(30, talletusteksti);
        ITyontekijaDAO hallinta = SessionManager.annaTyontekijaDAO();
        hallinta.paivita(tekija);
        // The form is told of the change only after paivita returns.
        hoidettava_lomake.muokattiinTyontekijaa(tekija);
        hoidettava_lomake.suoritetaanToimintoa(90, talletusteksti);
        hoidettava_lomake.toimintoSuoritettu(valmisteksti);
    }


}
