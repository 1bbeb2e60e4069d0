using System;
using System.Windows.Forms;

namespace asiakashallinta
{
    /// <summary>
    /// Pop-up window of the bottom bar's active-customer button: the customer preview above the
    /// quick customer search. The main window places it, hides it when it loses the focus and makes
    /// the customer chosen in the search the active customer.
    /// </summary>
    public class PikaAsiakasHakuForm : BrivavikFormPohja
    {
        private FlowLayoutPanel paneeli;
        private QuickCustomerSearch pikaAsiakasHaku;
        private AsiakasEsikatselu asiakasEsikatselu;

        public PikaAsiakasHakuForm()
        {
            paneeli = new FlowLayoutPanel();
            paneeli.FlowDirection = FlowDirection.TopDown;
            paneeli.WrapContents = false;
            paneeli.AutoSize = true;
            paneeli.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            asiakasEsikatselu = new AsiakasEsikatselu();
            paneeli.Controls.Add(asiakasEsikatselu);

            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Controls.Add(paneeli);
            // The window takes the size of its contents, which shrink when the preview is hidden.
            paneeli.SizeChanged += delegate { ClientSize = paneeli.Size; };

            PikaAsiakasHaku = new QuickCustomerSearch();
        }

        /// <summary>
        /// Setting a new search replaces the one in the window.
        /// </summary>
        public QuickCustomerSearch PikaAsiakasHaku
        {
            get { return pikaAsiakasHaku; }
            set
            {
                if (pikaAsiakasHaku != null)
                {
                    paneeli.Controls.Remove(pikaAsiakasHaku);
                    pikaAsiakasHaku.Dispose();
                }
                pikaAsiakasHaku = value;
                // The window closes itself after a button and when it loses the focus, so the
                // search needs no close button of its own.
                pikaAsiakasHaku.Piilotusruksi = false;
                pikaAsiakasHaku.LuontiNappi = true;
                pikaAsiakasHaku.PikaAsiakasHakuNappiaPainettu += new EventHandler(pikaAsiakasHaku_NappiaPainettu);
                pikaAsiakasHaku.LomakkeenAsiakasVaihtunut += new QuickCustomerSearch.AktiivinenAsiakasEventHandler(pikaAsiakasHaku_LomakkeenAsiakasVaihtunut);
                paneeli.Controls.Add(pikaAsiakasHaku);
            }
        }

        public AsiakasEsikatselu AsiakasEsikatselu
        {
            get { return asiakasEsikatselu; }
        }

        void pikaAsiakasHaku_NappiaPainettu(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// The preview follows the customer highlighted in the search.
        /// </summary>
        void pikaAsiakasHaku_LomakkeenAsiakasVaihtunut(object sender, AktiivinenAsiakasEventArgs e)
        {
            asiakasEsikatselu.Asiakas = e.AktiivinenAsiakas;
        }
    }
}
