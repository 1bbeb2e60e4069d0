using System;

namespace asiakashallinta
{
    /// <summary>
    /// Builds and reads 54-character version 4 Finnish virtual bank barcodes.
    /// </summary>
    class Virtuaaliviivakoodi
    {
        /// <summary>
        /// Returns null unless the IBAN has 18 characters once spaces are removed. The reference is
        /// left-padded with zeros to 20 digits. A euro part above 999999 would make the code too
        /// long.
        /// </summary>
        public static string LuoViivakoodi(string iban_tili, decimal summa, string viite, DateTime erapaiva)
        {
            iban_tili = iban_tili.Replace(" ", "");
            viite = viite.Replace(" ", "");
            
            if (iban_tili.Length != 18)
                return null;

            while (viite.Length < 20)
                viite = "0" + viite;

            // The layout is "4", 16 account digits, 6 euro digits, 2 cent digits, "000", a
            // 20-digit reference and a yyMMdd due date, for 54 characters in total.
            string viivakoodi = "4";
            viivakoodi += iban_tili.Substring(2); // kaksi ensimmäistä ovat FI
            viivakoodi += Math.Truncate(summa).ToString("000000");
            viivakoodi += AppHelpers.AnnaLuvunSadasosat(summa);
            viivakoodi += "000";
            viivakoodi += viite;
            viivakoodi += erapaiva.ToString("yyMMdd");

            return viivakoodi;
        }

        /// <summary>
        /// Lukee viivakoodin ja palauttaa taulukon tiedosta.
        /// 
        /// Indeksin 0 objekti on IBAN-tilinumero
        /// Indeksin 1 objekti on summa
        /// Indeksin 2 objekti on viitenumero
        /// Indeksin 3 objekti on erääntymispäivä
        /// Virheen sattuessa metodi palauttaa null
        /// </summary>
        /// <param name="viivakoodi">Viivakoodi joka luetaan</param>
        /// <returns>Objektitaulukko dataa viivakoodista</returns>
        public static object[] LueViivakoodi(string viivakoodi)
        {
            // Reading returns the account digits without the FI prefix. The amount is taken from 8
            // digits, characters 17 to 24, which hold euros and cents.
            if (viivakoodi.Length != 54 || viivakoodi[0] != '4')
                return null;

            object[] arvot = new object[4];

            arvot[0] = viivakoodi.Substring(1, 16);
            arvot[1] = AppHelpers.AnnaLuku(viivakoodi.Substring(17, 8));
            arvot[2] = viivakoodi.Substring(28, 20);
            // The due year is assumed to fall in the 2000s. A non-numeric or invalid date throws
            // instead of returning null.
            arvot[3] = viivakoodi.Substring(48, 6) == "000000" ? null : (object)new DateTime(Convert.ToInt32("20" + viivakoodi.Substring(48, 2)), Convert.ToInt32(viivakoodi.Substring(50, 2)), Convert.ToInt32(viivakoodi.Substring(52, 2))); 

            return arvot;
        }
    }
}
