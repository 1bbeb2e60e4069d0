/*
 * Holds one sale line: the product, visit, customer, employee and optional stock location it links
 * to, plus price, quantity and a description. The constructors assign the fields directly, so
 * their values bypass the AppHelpers.NullSafeSetter step that the Hinta, Maara and Selite setters
 * apply. ToString turns the line into display text.
 */
using System;
    
namespace asiakashallinta
{
    public class Sale {
                
        private Tuote m_tuote;

        public Tuote M_tuote
        {
            get { return m_tuote; }
            set { m_tuote = value; }
        }
        private Kaynti m_kaynti;

        public Kaynti M_kaynti
        {
            get { return m_kaynti; }
            set { m_kaynti = value; }
        }
        private Asiakas m_asiakas;

        public Asiakas M_asiakas
        {
            get { return m_asiakas; }
            set { m_asiakas = value; }
        }
        private Tyontekija m_tyontekija;

        public Tyontekija M_tyontekija
        {
            get { return m_tyontekija; }
            set { m_tyontekija = value; }
        }
        private Varasto m_varasto;

        public Varasto M_varasto
        {
            get { return m_varasto; }
            set { m_varasto = value; }
        }
                
        private double hinta;

        public double Hinta
        {
            get { return hinta; }
            set { hinta = global::AppHelpers.NullSafeSetter(value); }
        }
        private int maara;

        public int Maara
        {
            get { return maara; }
            set { maara = global::AppHelpers.NullSafeSetter(value); }
        }
        private String selite;

        public String Selite
        {
            get { return selite; }
            set { selite = global::AppHelpers.NullSafeSetter(value); }
        }

        public Sale(Tuote a, Kaynti b, Asiakas c, Tyontekija d, Varasto e, Double f, int g, String h) {
            m_tuote = a;
            m_kaynti = b;
            m_asiakas = c;
            m_tyontekija = d;
            m_varasto = e;
            hinta = f;
            maara = g;
            selite = h;
        }

        /// <summary>
        /// This overload leaves m_varasto null, so code reading M_varasto must allow for that.
        /// </summary>
        public Sale(Tuote a, Kaynti b, Asiakas c, Tyontekija d, Double f, int g, String h) {
            m_tuote = a;
            m_kaynti = b;
            m_asiakas = c;
            m_tyontekija = d;
            hinta = f;
            maara = g;
            selite = h;
        }

        public override string ToString() {
            // M_tuote must be set, or this throws NullReferenceException. Example: a product named
            // "X" with quantity 3 and price 4.5 gives "X,  3 <translated word>,  4.50 €"; "f2"
            // follows the current culture, so the separator may be a comma.
            return M_tuote.Nimi + ",  " + Maara + " " + global::Language.Translate("Tuotteidenmyyntilomake","teksti_kappaleita") + ",  " + Hinta.ToString("f2") + " €";
        }

    }
}
