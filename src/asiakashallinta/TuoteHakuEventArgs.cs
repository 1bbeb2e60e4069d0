/*
 * Carries the product picked in a product search to event handlers.
 */
using System;
using System.Windows.Forms;
using asiakashallinta;

namespace asiakashallinta
{
    public class TuoteHakuEventArgs : System.EventArgs
    {
        public Tuote ValittuTuote;
    };
}
