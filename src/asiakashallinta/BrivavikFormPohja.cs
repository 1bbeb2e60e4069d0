/*
 * Base form that, from the Shown handler subscribed in its constructor, sets the window icon to
 * the crm_icon resource each time the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NHibernate.Criterion;

namespace asiakashallinta
{
    public class BrivavikFormPohja : Form
    {
        public BrivavikFormPohja()
        {
            this.Shown += new System.EventHandler(this.BrivavikFormPohja_Shown);
        }

        private void BrivavikFormPohja_Shown(object sender, EventArgs e)
        {
            this.asetaIkoni();
        }

        private void asetaIkoni()
        {
            this.Icon = asiakashallinta.Properties.Resources.crm_icon;
        }
    }
}
