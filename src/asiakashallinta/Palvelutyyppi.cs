/*
 * Models a Palvelutyyppi with nimi, kesto, hinta, alv and jarjestys_id, and converts it to and
 * from DataRow form for the Tietotyyppi hooks. A new object takes its defaults from AppSettings,
 * while the DataRow constructor fills every field through lueDataRow. ToString marks an object
 * with a nonzero Poistettu by wrapping its name in parentheses.
 */
using System;
using System.Data;

namespace asiakashallinta
{
    public class Palvelutyyppi : Tietotyyppi
    {
        private int palvelutyyppi_id;
        private String nimi;
        private int kesto;
        private double hinta;
        private int alv;
        private int jarjestys_id;

        private int poistettu;
        private DateTime aikatunniste;

        /* muodostin oletusarvoilla */
        public Palvelutyyppi()
        {
            // nimi stays null and aikatunniste stays DateTime.MinValue until set. kesto and alv
            // start from AppSettings.BookingUnit and AppSettings.ServiceVat.
            palvelutyyppi_id = 0;
            hinta = 0.0;
            kesto = AppSettings.BookingUnit;
            poistettu = 0;
            jarjestys_id = 0;
            alv = AppSettings.ServiceVat;
        }

        /* muodostin sisällönä datarow */
        public Palvelutyyppi(System.Data.DataRow palvelu)
        {
            // The row must contain all eight columns that lueDataRow reads, or indexing it throws.
            lueDataRow(palvelu);
        }

        /* tällä luetaan tietotyypin sisältö datarowista */
        public override void lueDataRow(System.Data.DataRow palvelu)
        {
            // Each value is converted from its string form, so a DBNull column becomes an empty
            // string and the numeric conversions throw FormatException.
            Palvelutyyppi_id = Convert.ToInt32(palvelu["palvelutyyppi_id"].ToString());
            Nimi = palvelu["nimi"].ToString();
            Hinta = Convert.ToDouble(palvelu["hinta"].ToString());
            Kesto = Convert.ToInt32(palvelu["kesto"].ToString());
            Poistettu = Convert.ToInt32(palvelu["poistettu"].ToString());
            Aikatunniste = Convert.ToDateTime(palvelu["aikatunniste"].ToString());
            Alv = Convert.ToInt32(palvelu["alv"].ToString());
            Jarjestys_id = Convert.ToInt32(palvelu["jarjestys_id"].ToString());
        }

        /* luodaan uusi datarivi tästä objektista */
        public override System.Data.DataRow annaDataRow()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }

        /* luo uusi data row */
        public override System.Data.DataRow annaDataRow(DataTable taulu)
        {
            DataRow uusiPalvelu = taulu.NewRow();

            uusiPalvelu["palvelutyyppi_id"] = palvelutyyppi_id;
            uusiPalvelu["nimi"] = nimi;
            uusiPalvelu["hinta"] = hinta;
            uusiPalvelu["kesto"] = kesto;
            uusiPalvelu["poistettu"] = poistettu;
            // Only aikatunniste is stored as text, in the sortable "s" pattern; the other fields
            // keep their own types.
            uusiPalvelu["aikatunniste"] = aikatunniste.ToString("s");
            uusiPalvelu["alv"] = alv;
            uusiPalvelu["jarjestys_id"] = jarjestys_id;

            return uusiPalvelu;
        }

        /* ID-kenttä */
        public Int32 Palvelutyyppi_id { get { return palvelutyyppi_id; } set { palvelutyyppi_id = AppHelpers.NullSafeSetter(value); } }

        /* poistettu-kenttä */
        public Int32 Poistettu { get { return poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }

        /* tietokantakohtainen id */
        public override Int32 annaId()
        {
            return palvelutyyppi_id;
        }

        /* id:n asetus */
        public override void asetaId(Int32 uusiId)
        {
            palvelutyyppi_id = uusiId;
        }

        /* id-sarakkeen nimi */
        public override String annaIdSarakkeenNimi()
        {
            // Returns the property spelling with a capital P, not the lowercase column name used
            // in the DataRow.
            return "Palvelutyyppi_id";
        }

        /* nimi */
        public String Nimi { get { return nimi; } set { nimi = AppHelpers.NullSafeSetter(value); } }

        /* kesto */
        public Int32 Kesto { get { return kesto; } set { kesto = AppHelpers.NullSafeSetter(value); } }

        /* hinta */
        public Double Hinta { get { return hinta; } set { hinta = AppHelpers.NullSafeSetter(value); } }

        /* palvelutyypin aikatunniste */
        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        /* palauttaa poistettu arvon */
        public override Int32 annaPoistettu()
        {
            return poistettu;
        }

        /* aikatunniste */
        public DateTime Aikatunniste { get { return aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }

        /* aikatunnisteen asetus */
        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        /* tulostettava muoto on nimi, jos ei ole poistettu, nimi ja sulut jos on poistettu */
        public override String ToString()
        {
            // Any nonzero poistettu, not only 1, gets parentheses: Nimi X with poistettu 1 prints
            // as (X).
            if (poistettu == 0)
            {
                return Nimi;
            }
            else
            {
                return "(" + Nimi + ")";
            }
        }

        /* alv-% */
        public Int32 Alv { get { return alv; } set { alv = AppHelpers.NullSafeSetter(value); } }

        /* järjestys_id */
        public Int32 Jarjestys_id { get { return jarjestys_id; } set { jarjestys_id = AppHelpers.NullSafeSetter(value); } }
    }
}
