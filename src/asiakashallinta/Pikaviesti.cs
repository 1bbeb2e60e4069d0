/*
 * A plain data holder for one message with two ids, a type number, two timestamps, a nickname and
 * text. Every property setter routes its value through AppHelpers.NullSafeSetter before storing
 * it. The full constructor assigns through these properties, so its arguments pass through the
 * same helper.
 */
using System;

namespace asiakashallinta
{
    public class Pikaviesti
    {
        private int paikallinenId;
        private int nettiId;
        private int tyyppi;
        /// <summary>
        /// Each instance records the local clock reading at creation, while nettiAika starts from a
        /// fixed constant.
        /// </summary>
        private DateTime paikallinenAika = DateTime.Now;
        private DateTime nettiAika = new DateTime(2009, 1, 1, 0, 0, 0);
        /// <summary>
        /// Both strings start empty, so a default-constructed object returns "" from its getters.
        /// </summary>
        private string nimimerkki = "";
        private string viesti = "";

        /// <summary>
        /// Leaves Tyyppi and both ids at 0.
        /// </summary>
        public Pikaviesti() { }

        /// <summary>
        /// Sets Tyyppi to 1 to tell this path apart from the parameterless one, and PaikallinenId
        /// stays 0.
        /// </summary>
        public Pikaviesti(int nid, DateTime paika, DateTime naika, string nimim, string msg)
        {
            this.NettiId = nid;
            this.PaikallinenAika = paika;
            this.NettiAika = naika;
            this.Nimimerkki = nimim;
            this.Viesti = msg;
            this.Tyyppi = 1;
        }

        /// <summary>
        /// Paikallinen ID
        /// </summary>
        public int PaikallinenId
        {
            get { return paikallinenId; }
            // For int and DateTime properties the incoming value is a value type and can never be
            // null.
            set { paikallinenId = AppHelpers.NullSafeSetter(value); }
        }
        public int NettiId
        {
            get { return nettiId; }
            set { nettiId = AppHelpers.NullSafeSetter(value); }
        }
        public DateTime PaikallinenAika
        {
            get { return paikallinenAika; }
            set { paikallinenAika = AppHelpers.NullSafeSetter(value); }
        }
        public DateTime NettiAika
        {
            get { return nettiAika; }
            set { nettiAika = AppHelpers.NullSafeSetter(value); }
        }
        public string Nimimerkki
        {
            get { return nimimerkki; }
            set { nimimerkki = AppHelpers.NullSafeSetter(value); }
        }
        public string Viesti
        {
            get { return viesti; }
            set { viesti = AppHelpers.NullSafeSetter(value); }
        }
        public int Tyyppi
        {
            get { return tyyppi; }
            set { tyyppi = AppHelpers.NullSafeSetter(value); }
        }

    }
}
