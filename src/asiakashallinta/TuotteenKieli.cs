/*
 * Data holder tying a product id to that product's name and extra details in one language, given
 * by Lang.
 */
using System.Windows.Forms;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace asiakashallinta
{
    public class TuotteenKieli
    {
        public int Tuote_id { get; set; }

        public string Nimi { get; set; }

        public string Lisatiedot { get; set; }

        /// <summary>
        /// Esim. "fi-FI"
        /// </summary>
        public string Lang { get; set; }
    }
}
