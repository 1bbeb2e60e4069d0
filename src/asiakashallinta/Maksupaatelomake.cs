using System;
using System.Collections.Generic;

namespace asiakashallinta
{
    /// <summary>
    /// Card payment through the payment terminal (Maksupaate).
    /// </summary>
    public class Maksupaatelomake : CascadingForm
    {
        public delegate void MaksuEventHandler(object sender, MaksuEventArgs e);

        public event MaksuEventHandler MaksuOnnistui;

        public Maksupaatelomake(List<Laskutapahtuma> laskutapahtumat, Asiakas asiakas)
        {
            throw new NotImplementedException();
        }

        public Maksupaatelomake(int lasku_id, int asiakas_id, double summa)
        {
            throw new NotImplementedException();
        }
    }
}
