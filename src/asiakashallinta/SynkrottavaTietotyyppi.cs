using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Timers;
using log4net;

namespace asiakashallinta
{
    /// <summary>
    /// Generic synkrottava tietotyyppi.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SynkrottavaTietotyyppi<T> : ISynchronizable where T : Tietotyyppi, new()
    {
        /// <summary>
        /// Logger is keyed to the open generic type, so every T shares one logger.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(SynkrottavaTietotyyppi<>));

        /// <summary>
        /// A cutoff far in the future; passed to haeUudemmat to select the buffered local rows.
        /// </summary>
        private static DateTime rajaJotaUudemmatHaetaan =
            new DateTime(3000, 1, 1);

        /// <summary>
        /// Synkronoitavat oliot, haetaan lokaalista kannasta.
        /// </summary>
        private List<T> synkrottavat;

        /// <summary>
        /// Kun puskurin tyhjennys kerran tehty suostuu SynkrottavaTietotyyppi toimimaan pass-throughina eikä tee enää mitään. 
        /// </summary>
        private bool synkroSuoritettu = false;

        /// <summary>
        /// Riippuvuudet jotka tämän tyypin pitää synkata ennenkuin on itsekin tarpeeksi synkroitu.
        /// </summary>
        private List<Type> tamaRiippuu;

        /// <summary>
        /// Nämä luokat riippuvat tästä luokasta.
        /// </summary>
        private List<ISynchronizable> tastaRiippuvat;

        /// <summary>
        /// DAO:t joilla synkroblokit toteutetaan.
        /// </summary>
        private GeneerinenDAO<T> nettiDao;
        /// <summary>
        /// Both DAOs are created lazily by nollaaTilanne, which must run before the buffer is
        /// flushed or queried.
        /// </summary>
        private GeneerinenLokaaliDAO<T> lokaaliDao;

        /// <summary>
        /// Luo ja alustaa uuden generic-tyyppisen synkrottavan tietotyypin.
        /// </summary>
        /// <param name="uusiTamaRiippuu">Synkrottavat tyypit joiden tulee olla synkroitu ennen tämän aloittamista.</param>
        public SynkrottavaTietotyyppi(List<Type> uusiTamaRiippuu)
        {
            // The list is kept by reference; an empty list means this type can be flushed without
            // waiting for others.
            this.tamaRiippuu = uusiTamaRiippuu;
        }

        /// <summary>
        /// Palautta luokan tyypin.
        /// </summary>
        /// <returns>Generic tyypin Type</returns>
        public Type annaTyyppi() { return typeof(T); }

        /// <summary>
        /// Palauttaa luokan tilaan jossa se on synkronoimatta ja luodaan uudet tietokanta-oliot.
        /// </summary> 
        public void nollaaTilanne()
        {
            this.synkroSuoritettu = false;
            // Clearing the cached list forces haeSynkrottavat to reload from the local buffer on
            // the next run.
            this.synkrottavat = null;
            if (this.nettiDao == null)
            {
                this.nettiDao = new GeneerinenDAO<T>();
            }
            if (this.lokaaliDao == null)
            {
                this.lokaaliDao = new GeneerinenLokaaliDAO<T>();
            }
        }

        /// <summary>
        /// Synkroja luokan koko puskurin kerralla.
        /// </summary>
        public void tyhjennaPuskuri()
        {
            if (this.synkroSuoritettu)
            {
                // buffer has already been synced, no need to sync again
                return;
            }
            this.haeSynkrottavat();
            // An empty buffer still counts as done, so dependents waiting on this type are not
            // blocked.
            if (this.synkrottavat.Count == 0)
            {
                this.synkroSuoritettu = true;
                SessionRecovery.RefreshProgressForm();
                return;
            }
            // Returns without marking done, so a later call retries once dependencies have
            // replaced their local ids.
            if (!this.onkoSynkronoitavissa())
            {
                // others must be synced first
                return;
            }

            // Local ids are captured before the upload, because the saved objects may carry their
            // new ids afterwards.
            List<int> vanhatLokaalitId = new List<int>();
            foreach (T olio in this.synkrottavat)
            {
                vanhatLokaalitId.Add(olio.annaId());
            }

            // Result ids are matched to the captured local ids by position, so tallennaLista must
            // return one id per object in input order.
            List<int> vastauksenIdt = this.nettiDao.tallennaLista(this.synkrottavat, false);
            // The overlap list waiting to be shown holds local copies of bookings uploaded here:
            // they are swapped for the uploaded ones, which carry the server ids.
            List<Varaus> paallekkaiset = SessionManager.PendingOverlaps;
            for (int i = 0; paallekkaiset != null && typeof(T) == typeof(Varaus) && i < paallekkaiset.Count; i++)
            {
                int j = vanhatLokaalitId.IndexOf(paallekkaiset[i].Varaus_id);
                if (j >= 0) paallekkaiset[i] = this.synkrottavat[j] as Varaus;
            }
            List<ISynchronizable> tastaRiippuvat = this.annaTastaRiippuvat();
            foreach (ISynchronizable riippuja in tastaRiippuvat)
            {
                // Loads the dependent's buffer first, so there are objects for the id rewrite to
                // change.
                riippuja.haeSynkrottavat();
                for (int i = 0; i < vanhatLokaalitId.Count; i++)
                {
                    riippuja.paivitaRiippuvuus(typeof(T), vanhatLokaalitId[i], vastauksenIdt[i]);
                }
            }
            // Self-references were rewritten only in memory by the loop above, so the uploaded
            // rows are updated again on the server.
            if (tastaRiippuvat.Contains(this))
            {
                // remove local id dependencies in this class if dependency is in this class
                foreach (T olio in this.synkrottavat)
                {
                    this.nettiDao.paivita(olio);
                }
            }
            // The local buffer is cleared only after the upload and id rewrites, so a failure
            // above leaves the buffered rows in place for another attempt.
            this.lokaaliDao.tyhjennaPuskuri(); // need to clear original local buffer
            this.synkroSuoritettu = true;
            SessionRecovery.RefreshProgressForm();
        }

        /// <summary>
        /// Hakee DAO:n avulla tyypin synkronoimattomat oliot tietokannasta.
        /// </summary>
        public void haeSynkrottavat() 
        {
            if (this.synkrottavat == null)
            {
                // Loaded once and then cached, so the dependents' id rewrites and the later upload
                // act on the same objects.
                this.synkrottavat = this.lokaaliDao.haeUudemmat(SynkrottavaTietotyyppi<T>.rajaJotaUudemmatHaetaan);
            }
        }

        /// <summary>
        /// Korvaa lokaalin id:n nettiId:llä
        /// </summary>
        /// <param name="tyyppi">Kyseisen luokan tyyppi</param>
        /// <param name="lokaaliId">Lokaali id joka tulee korvata</param>
        /// <param name="nettiId">Uusi id jolla kaksoiskappaleet korvataan</param>
        public void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId) 
        {
            // local id:s
            foreach (T olio in this.synkrottavat)
            {
                // Throws if haeSynkrottavat has not run, since synkrottavat is still null.
                olio.paivitaRiippuvuus(tyyppi, lokaaliId, nettiId);
            }
        }

        /// <summary>
        /// Palauttaa true jos puskuri on jo synkroitu.
        /// </summary>
        /// <returns>True jos synkroitu, muuten false.</returns>
        public bool annaSynkroSuoritettu() { return this.synkroSuoritettu; }

        /// <summary>
        /// Palauttaa tietotyypit, joiden synkronoinnista tämä tyyppi riippuu.
        /// </summary>
        /// <returns></returns>
        public List<Type> annaTamaRiippuu() { return this.tamaRiippuu; }

        /// <summary>
        /// Jos kaikki oliot ovat valmiita palautetaan true. Muuten false.
        /// </summary>
        public bool onkoSynkronoitavissa()
        {
            // An empty buffer returns true.
            foreach (T olio in this.synkrottavat)
            {
                if (!olio.onkoSynkronoitavissa())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Palauttaa luokat jotka riippuvat tämän tyypin id-referensseistä ja selvittää riippuvaiset tyypit jos tarpeen.
        /// </summary>
        /// <returns></returns>
        private List<ISynchronizable> annaTastaRiippuvat()
        {
            // Dependents are resolved once and cached; types added to SyncManager.SyncTypes later
            // are not picked up.
            if (this.tastaRiippuvat == null)
            {
                this.tastaRiippuvat = new List<ISynchronizable>();
                foreach (ISynchronizable luokka in SyncManager.SyncTypes)
                {
                    // A type that lists its own type as a dependency appears here too, which
                    // tyhjennaPuskuri checks for.
                    if (luokka.annaTamaRiippuu().Contains(typeof(T)))
                    {
                        this.tastaRiippuvat.Add(luokka);
                    }
                }
            }
            return this.tastaRiippuvat;
        }

        /// <summary>
        /// Palauttaa tyypin id:llä viittaavat tietotyypit
        /// </summary>
        /// <param name="tyyppi"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<Tietotyyppi> annaRiippuvuudella(Type tyyppi, int id) 
        {
            List<Tietotyyppi> paluulista = new List<Tietotyyppi>();
            List<T> lista;
            try
            {
                // The "offline" start argument sends reads to the local store even while online.
                if(!SessionManager.IsOnline || StartupArguments.IsOfflineMode){
                    lista = this.lokaaliDao.annaRiippuvuudella(tyyppi, id);
                }
                else
                {
                    lista = this.nettiDao.annaRiippuvuudella(tyyppi, id);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            foreach (T olio in lista)
            {
                paluulista.Add(olio);
            }
            return paluulista;
        }

        /// <summary>
        /// Päivitä olio tietokannassa kokonaisuudessaan
        /// </summary>
        /// <param name="olio"></param>
        public void paivitaOlio(Tietotyyppi olio)
        {
            try
            {
                if (!SessionManager.IsOnline||StartupArguments.IsOfflineMode)
                {
                    this.lokaaliDao.paivita((T)olio);
                }
                else
                {
                    this.nettiDao.paivita((T)olio);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
