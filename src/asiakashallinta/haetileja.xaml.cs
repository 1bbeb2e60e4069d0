/*
 * Searches accounting accounts by the text typed into the search box, running the query on a
 * BackgroundWorker so the UI thread is not blocked. A text change builds a filter string plus a
 * named-parameter array, which DoWork passes to a generic DAO. On completion the account list is
 * raised through HakuSuoritettu. If the text changes while a search is running, one follow-up
 * search is queued and started when the current one finishes.
 */
using System;
using System.Collections.Generic;

namespace asiakashallinta
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    /// <summary>
    /// Interaction logic for HaeTileja.xaml
    /// </summary>
    public partial class HaeTileja : UserControl
    {
        public event HaeTilejaEventHandler HakuSuoritettu;
        public event EventHandler HakuAloitettu;
        private BackgroundWorker bgWorker;
        /// <summary>
        /// Set when the text changes while the worker is busy; any number of such changes collapse
        /// into a single rerun.
        /// </summary>
        private Boolean suoritaSeuraavaHaku;

        public HaeTileja()
            : base()
        {
            // Created before InitializeComponent because TextBox_TextChanged reads
            // bgWorker.IsBusy.
            bgWorker = new BackgroundWorker();
            InitializeComponent();
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            
        }

        void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            if (this.HakuSuoritettu != null)
            {
                HaeTilejaEventArgs hargs = new HaeTilejaEventArgs();
                // On failure subscribers still get an event, with an empty list instead of the
                // result.
                hargs.Tilit = e.Error == null ? (List<KirjanpitoTili>) e.Result : new List<KirjanpitoTili>();
                this.HakuSuoritettu(this, hargs);
            }

            // The rerun reads the search box as it is now, so it reflects the latest text.
            if (suoritaSeuraavaHaku)
            {
                suoritaHaku();
            }
            suoritaSeuraavaHaku = false;

        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Hakuluokka h = (Hakuluokka)e.Argument;
            IGeneerinenDAO<KirjanpitoTili> tdao = SessionManager.annaYleisDAO<KirjanpitoTili>();
            // Runs off the UI thread; an exception here reaches RunWorkerCompleted as e.Error.
            List<KirjanpitoTili> tilit = tdao.haeEhdoilla(h.Teksti, (Object[,])h.Olio);
            e.Result = tilit;
        }

        public void suoritaHaku()
        {
            string teksti = HakuKentta.Text.Trim();
            String ehdot = "olio.Poistettu != 1";
            Object[,] oset = null;
            if (teksti.Length > 0)
            {
                try
                {
                    // Numeric text matches either number or name: "12" gives numero 12 and nimi
                    // "%12%". Text like "kassa", or a number too large for Int32, throws and falls
                    // back to a name-only match.
                    Int32 num = Convert.ToInt32(teksti);
                    ehdot = ehdot + " AND (olio.Numero = :numero OR olio.Nimi LIKE :nimi)";
                    oset = new Object[2, 2] { { "numero", num }, { "nimi", "%" + teksti + "%" } };
                }
                catch (Exception)
                {
                    ehdot = ehdot + " AND olio.Nimi LIKE :nimi";
                    oset = new Object[1, 2] { { "nimi", "%" + teksti + "%" } };
                }
            }

            Hakuluokka h = new Hakuluokka();
            h.Teksti = ehdot;
            h.Olio = oset;

            this.bgWorker.RunWorkerAsync(h);
            if (this.HakuAloitettu != null)
            {
                this.HakuAloitettu(this, new EventArgs());
            }

        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // While a search runs, only the flag is set; RunWorkerCompleted starts the pending
            // search.
            if (bgWorker.IsBusy)
            {
                suoritaSeuraavaHaku = true;
                return;
            }
            suoritaHaku();
        }


        public delegate void HaeTilejaEventHandler(object sender, HaeTilejaEventArgs e);
    }

    public class HaeTilejaEventArgs : EventArgs
    { 
        public HaeTilejaEventArgs()
            : base()
        { }

        public IList<KirjanpitoTili> Tilit;
    }
}
