/*
 * Holds a small result record: an integer and a text, optionally with a floating-point value and a
 * date. It displays itself as its text.
 */
using System;
using log4net;

namespace asiakashallinta
{
    public class ApuLuokka
    {
        /* tuloslista sisältää ensimmäisenä luvun, toisena merkkijonon */
        private int luku;
        private string teksti;
        private double liukuluku;
        private DateTime paiva;

        /// <summary>
        /// The two-argument form leaves liukuluku at 0 and paiva at DateTime.MinValue.
        /// </summary>
        public ApuLuokka(int a, string b)
        {
            luku = a;
            teksti = b;
        }

        public ApuLuokka(int a, string b, double c, DateTime d)
        {
            luku = a;
            teksti = b;
            liukuluku = c;
            paiva = d;
        }

        public int Luku
        {
            get { return luku; }
            set { luku = value; }
        }

        public String Teksti
        {
            get { return teksti; }
            set { teksti = value; }
        }

        public double Liukuluku
        {
            get { return liukuluku; }
            set { liukuluku = value; }
        }

        public DateTime Paiva
        {
            get { return paiva; }
            set { paiva = value; }
        }

        /// <summary>
        /// Only the text is shown, so a null Teksti yields null.
        /// </summary>
        public override String ToString()
        {
            return Teksti;
        }

    }
}
