using System;
using System.Windows.Forms;

namespace asiakashallinta
{
    /// <summary>
    /// Product search control used on the product, sales, offer and order forms.
    /// </summary>
    public class TuoteHaku : UserControl
    {
        public delegate void TuoteHakuEventHandler(object sender, TuoteHakuEventArgs e);

        public event TuoteHakuEventHandler ValittuTuoteVaihtunut;

        public TuoteHaku()
        {
            throw new NotImplementedException();
        }

        public int ValittuIndeksi { get; set; }

        public Tuote ValittuTuote { get; set; }

        public bool TuoteViivakoodi { get; set; }

        public void ValitseHakuteksti()
        {
            throw new NotImplementedException();
        }

        public void aktivoi()
        {
            throw new NotImplementedException();
        }

        public void tyhjennaJaNayta(Tuote tuote)
        {
            throw new NotImplementedException();
        }
    }
}
