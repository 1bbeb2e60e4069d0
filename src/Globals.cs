/*
 * Keeps one shared list of synchronizable data-type wrappers and runs a synchronization pass over
 * it. It also provides a keyboard filter that opens the error-report window on Ctrl+D.
 * SynchronizeAll first calls alustaLista, which creates the list on its first call and resets
 * every entry on each call. It then runs three buffer-emptying rounds over the list in insertion
 * order and asks each entry whether it finished, logging each unfinished one and listing them all
 * in one message box. ShortcutFilter is separate: as a WinForms message filter it sees each
 * message before it is dispatched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using log4net;
using NHibernate;
using asiakashallinta;


public class SyncManager
{   
    // Määritellään lokitus
    private static ILog log = LogManager.GetLogger(typeof(SyncManager));

    //Kaikki ohjelman Tietotyypit
    public static List<ISynchronizable> SyncTypes = null;

    //Alustetaan synkronoitavat tietotyypit, kutsutaan yleensä kun ohjelma käynnistetään ja synkroikkuna avataan
        public static void alustaLista()
        {
            // The list is built only once; every call resets the state of its instances and makes
            // their DAOs, which open the local database.
            if (SyncTypes == null)
            {
                // Each wrapper gets only the dependency list returned by annaRiippuvuudet on a
                // throwaway instance of its type, which is not referenced afterwards.
                SyncTypes = new List<ISynchronizable>();
                // A type that is not added here is never synchronized or checked, and the order of
                // these lines is the order in which every round and the final check visit the
                // types.
                SyncTypes.Add(new SynkrottavaTietotyyppi<Tyoryhma>(new Tyoryhma().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Tyovuorovaihtoehto>(new Tyovuorovaihtoehto().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Tyovuorolista>(new Tyovuorolista().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Toimipiste>(new Toimipiste().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Aukiolo>(new Aukiolo().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Tyontekija>(new Tyontekija().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Asiakas>(new Asiakas().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Palvelutyyppi>(new Palvelutyyppi().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Palvelu>(new Palvelu().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Varaus>(new Varaus().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Kaynti>(new Kaynti().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Poissaolo>(new Poissaolo().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Lisapalvelu>(new Lisapalvelu().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Tuote>(new Tuote().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Varasto>(new Varasto().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Varastotapahtuma>(new Varastotapahtuma().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Asiakasryhma>(new Asiakasryhma().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Arvio>(new Arvio().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Lausunto>(new Lausunto().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Lasku>(new Lasku().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Laskutapahtuma>(new Laskutapahtuma().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Maksusuoritus>(new Maksusuoritus().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Maksuhuomautus>(new Maksuhuomautus().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Laakari>(new Laakari().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Lahete>(new Lahete().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Suorakorvaus>(new Suorakorvaus().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<SuorakorvausRivi>(new SuorakorvausRivi().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Toimenpide>(new Toimenpide().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<LahetteenToimenpide>(new LahetteenToimenpide().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<PalvelunToimenpide>(new PalvelunToimenpide().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<MuistionRivi>(new MuistionRivi().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<MuistionSarake>(new MuistionSarake().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<MuistionSolu>(new MuistionSolu().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<AsiakkaanLisatiedotAvain>(new AsiakkaanLisatiedotAvain().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<AsiakkaanLisatiedotArvo>(new AsiakkaanLisatiedotArvo().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Ostolasku>(new Ostolasku().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Ostomaksutapahtuma>(new Ostomaksutapahtuma().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<Tilaus>(new Tilaus().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<TilattuTuote>(new TilattuTuote().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<YleisTarjous>(new YleisTarjous().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<YleisTarjousRivi>(new YleisTarjousRivi().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<VarausKommentti>(new VarausKommentti().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<KirjanpitoTili>(new KirjanpitoTili().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<KirjanpitoTapahtuma>(new KirjanpitoTapahtuma().annaRiippuvuudet()));
                SyncTypes.Add(new SynkrottavaTietotyyppi<KirjanpitoTapahtumaRivi>(new KirjanpitoTapahtumaRivi().annaRiippuvuudet()));
            }
            //nollataan edellisen synkronoinnin tiedot; uudet tyypit saavat tässä DAO:nsa
            foreach (ISynchronizable sync in SyncTypes)
            {
                sync.nollaaTilanne();
            }
        }

    //Synkronoidaan tietotyypit
    public static void SynchronizeAll()
    {
        //varmistetaan että kaikkien tietotyyppien synkronoinornin tiedot on tyhjennetty
        SyncManager.alustaLista();

        //puskureita tyhjennetään 3 kierrosta, jos riippuvuuksia on silloin ei oletusarvoisesti synkronoida kaikkia
        int i = 0;
        // Every round calls tyhjennaPuskuri on every type, and nothing stops early when all types
        // finish in the first round, so each type's method runs exactly three times per
        // SynchronizeAll.
        while (i < 3)
        {
            foreach (ISynchronizable sync in SyncTypes)
            {
                sync.tyhjennaPuskuri();
            }
            i++;
        }

        //käydään kaikki synkronoitavat läpi ja katsotaan onko kaikkien synkro suoritettu
        string sisaltaaVirheita = "";
        // The check runs once after the third round and does not retry.
        foreach (ISynchronizable sync in SyncTypes)
        {
            if (sync.annaSynkroSuoritettu() == false)
            {
                // The name is cut from the wrapper's generic type name: for a name of the form
                // X.SynkrottavaTietotyyppi`1[X.Tyoryhma], splitting on dots gives three pieces,
                // the third is Tyoryhma], and dropping its last character gives Tyoryhma.
                string tietotyyppi = sync.GetType().ToString();
                string[] arr = tietotyyppi.Split('.');
                tietotyyppi = arr[2].Substring(0, arr[2].Length - 1);
                sisaltaaVirheita += tietotyyppi + "\r\n";
                log.Error("Tietotyyppia " + tietotyyppi + " ei synkronoitu.");
            }
        }

        // An empty string means every type finished, so no box is shown.
        if (sisaltaaVirheita.Length > 0)
        {
            // The text is the translated header, a blank line, the collected names one per line,
            // and the translated closing text with the application name put into its placeholder;
            // the modal box blocks until OK is pressed.
            System.Windows.Forms.MessageBox.Show(Language.Translate("Globals", "synkro_virhe") + "\r\n\r\n" + sisaltaaVirheita + "\r\n" + String.Format(Language.Translate("Globals", "synkro_virhe_loppu"), "CRM Reservations"), Language.Translate("Globals", "synkro_virhe_otsikko"), System.Windows.Forms.MessageBoxButtons.OK);
        }
    }
    

}

//Virheikkunan avaamiseen tarvitaan CTRL + D -näppäinyhdistelmän siepotus
public class ShortcutFilter : System.Windows.Forms.IMessageFilter
{
    /// <summary>
    /// Returning true consumes the message so no control receives it; returning false lets WinForms
    /// dispatch it as usual.
    /// </summary>
    public bool PreFilterMessage(ref System.Windows.Forms.Message m) {
    int WM_KEYDOWN = 0x100; //implementation specific
    int VK_CONTROL = 0x11; //implementation specific
    int VK_D = 0x44; //implementation specific
    
    if (m.Msg == WM_KEYDOWN) {
            // For a key-down message WParam carries the virtual-key code, so the comparison below
            // matches the D key itself, whatever the Shift or Caps Lock state.
            IntPtr mWP = m.WParam;
            // D counts only while Ctrl is held down (Control.ModifierKeys: user32's GetKeyState
            // is not there under Mono).
            if ((mWP.ToInt32() == VK_D) && ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control) && AppContext.virheUI != null)
            {
                //virheikkuna aloitus näppäimillä CTRL + D
                AppContext.virheUI.MisalioasiakasMainWindow.lisaaVirhe();
                // The keystroke is swallowed only when the error window object exists; with
                // virheUI null it falls through to the focused control.
                return true;
            }
        }
        // Key-up messages and other non-key-down messages always pass on unchanged.
        return false;
    }
}
