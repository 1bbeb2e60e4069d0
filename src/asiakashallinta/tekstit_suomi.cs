/*
 * Defines two database row types and a small store of per-table synchronisation times.
 * TilattuTuote and VarausKommentti each read themselves from a DataRow with lueDataRow and write a
 * new detached row with annaDataRow. Each also exposes its id, timestamp, deletion flag and
 * foreign-key information. annaRiippuvuudet lists the referenced types, paivitaRiippuvuus swaps a
 * reference equal to lokaaliId for nettiId, and onkoSynkronoitavissa reports whether all
 * references are set. SynkronHistoria keeps one timestamp per table in a file, written in the
 * order of SessionManager.tietokannan_taulut and read lazily on the first lookup.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows;

namespace asiakashallinta
{
    /// <summary>
    /// An ordered product row; a new instance starts with quantity 1, VAT from
    /// AppSettings.ProductVat, end and order dates at the current time and an empty Lisatieto,
    /// while all ids stay 0.
    /// </summary>
    public class TilattuTuote : Tietotyyppi
    {
        // Poistettu values of an ordered product row.
        public enum PoistoTila { Aktiivinen = 0, Poistettu = 1 };

        private int id, tuote_id, tilaus_id, toistuva_tuote_id, tarjous_id,
    ale_prosentti, kokeilujakso, laskutus_jakso, laskutus_vali,
    laskutus_paiva, etukateislaskutus, tarkista_kentat_laskua_luotaessa, poistettu;
        private double hinta, toistuva_hinta;
        private double maara = 1;
        private int alv = AppSettings.ProductVat;
        private DateTime luonti_paiva, aikatunniste, paattyy = DateTime.Now, tilaus_pvm = DateTime.Now;
        private string lisatieto = "";
        /// <summary>
        /// Not read or written by the row mapping; it only carries a product reference, for example
        /// one copied from an offer row.
        /// </summary>
        public Tuote tempTuote;

        public TilattuTuote()
            : base()
        {

        }

        public TilattuTuote(DataRow row)
        {
            lueDataRow(row);
        }

        /// <summary>
        /// Copies quantity, price, VAT and discount from an offer row, plus its description into
        /// Lisatieto and its product reference; all ids stay 0 and dates keep their
        /// construction-time defaults.
        /// </summary>
        public TilattuTuote(YleisTarjousRivi rivi)
        {
            Maara = rivi.Maara;
            Hinta = rivi.Hinta;
            Alv = rivi.Alv;
            Ale_prosentti = rivi.Ale_prosentti;
            Lisatieto = rivi.Selite;
            tempTuote = rivi.tempTuote;
        }

        /// <summary>
        /// Numeric columns go through ToString and Convert, so a DBNull value becomes an empty
        /// string and throws FormatException. Date columns convert the raw value, which throws for
        /// DBNull, and a DBNull lisatieto becomes an empty string. Every value passes through the
        /// property setters.
        /// </summary>
        public override void lueDataRow(System.Data.DataRow row)
        {
            this.Id = Convert.ToInt32(row["id"].ToString());
            this.Tuote_id = Convert.ToInt32(row["tuote_id"].ToString());
            this.Tilaus_id = Convert.ToInt32(row["tilaus_id"].ToString());
            this.Toistuva_tuote_id = Convert.ToInt32(row["toistuva_tuote_id"].ToString());
            this.Tarjous_id = Convert.ToInt32(row["tarjous_id"].ToString());
            this.Maara = Convert.ToDouble(row["maara"].ToString());
            this.Hinta = Convert.ToDouble(row["hinta"].ToString());
            this.Toistuva_hinta = Convert.ToDouble(row["toistuva_hinta"].ToString());
            this.Alv = Convert.ToInt32(row["alv"].ToString());
            this.Ale_prosentti = Convert.ToInt32(row["ale_prosentti"].ToString());
            this.Kokeilujakso = Convert.ToInt32(row["kokeilujakso"].ToString());
            this.Paattyy = Convert.ToDateTime(row["paattyy"]);
            this.Tilaus_pvm = Convert.ToDateTime(row["tilaus_pvm"]);
            this.Laskutus_jakso = Convert.ToInt32(row["laskutus_jakso"].ToString());
            this.Laskutus_vali = Convert.ToInt32(row["laskutus_vali"].ToString());
            this.Laskutus_paiva = Convert.ToInt32(row["laskutus_paiva"].ToString());
            this.Etukateislaskutus = Convert.ToInt32(row["etukateislaskutus"].ToString());
            this.Tarkista_kentat_laskua_luotaessa = Convert.ToInt32(row["tarkista_kentat_laskua_luotaessa"].ToString());
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            this.Luonti_paiva = Convert.ToDateTime(row["luonti_paiva"]);
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            this.Lisatieto = row["lisatieto"].ToString();
        }

        public override System.Data.DataRow annaDataRow()
        {
            // base.GetType() still returns the runtime type, so a subclass would get the table
            // registered for itself.
            return annaDataRow(SessionManager.annaTaulu(base.GetType()));
        }

        public override System.Data.DataRow annaDataRow(System.Data.DataTable taulu)
        {
            // NewRow only creates a row with the table's schema; the caller has to add it to a
            // table.
            DataRow row = taulu.NewRow();

            // Fields are written directly, bypassing the setters, and dates are stored as sortable
            // yyyy-MM-ddTHH:mm:ss strings, so fractions of a second are lost.
            row["id"] = this.id;
            row["tuote_id"] = this.tuote_id;
            row["tilaus_id"] = this.tilaus_id;
            row["toistuva_tuote_id"] = this.toistuva_tuote_id;
            row["tarjous_id"] = this.tarjous_id;
            row["maara"] = this.maara;
            row["hinta"] = this.hinta;
            row["toistuva_hinta"] = this.toistuva_hinta;
            row["alv"] = this.alv;
            row["ale_prosentti"] = this.ale_prosentti;
            row["kokeilujakso"] = this.kokeilujakso;
            row["paattyy"] = this.paattyy.ToString("s");
            row["tilaus_pvm"] = this.tilaus_pvm.ToString("s");
            row["laskutus_jakso"] = this.laskutus_jakso;
            row["laskutus_vali"] = this.laskutus_vali;
            row["laskutus_paiva"] = this.laskutus_paiva;
            row["etukateislaskutus"] = this.etukateislaskutus;
            row["tarkista_kentat_laskua_luotaessa"] = this.tarkista_kentat_laskua_luotaessa;
            row["poistettu"] = this.poistettu;
            row["luonti_paiva"] = this.luonti_paiva.ToString("s");
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["lisatieto"] = this.lisatieto;

            return row;
        }

        public override int annaId()
        {
            return this.id;
        }

        public override void asetaId(int uusiId)
        {
            this.id = uusiId;
        }

        public override String annaIdSarakkeenNimi()
        {
            return "Id";
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        /// <summary>
        /// Only the named reference changes, and only when it equals lokaaliId: with Tuote_id 7, a
        /// call for Tuote with 7 and 120 sets it to 120, a call with 8 and 120 leaves it alone, and
        /// other types are ignored.
        /// </summary>
        public override void paivitaRiippuvuus(System.Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(Tuote))
            {
                if (this.Tuote_id == lokaaliId)
                    this.Tuote_id = nettiId;
            }
            else if (riippuvuusTyyppi == typeof(Tilaus))
            {
                if (this.Tilaus_id == lokaaliId)
                    this.Tilaus_id = nettiId;
            }
        }

        /// <summary>
        /// A new list is built on each call, with Tuote first and then Tilaus.
        /// </summary>
        public override List<System.Type> annaRiippuvuudet()
        {
            List<System.Type> riippuvuudet = new List<System.Type>();
            riippuvuudet.Add(typeof(Tuote));
            riippuvuudet.Add(typeof(Tilaus));
            return riippuvuudet;
        }

        /// <summary>
        /// Both references must exceed -2, the value of AppConstants2.NullId: Tuote_id -1 with
        /// Tilaus_id 3 passes, while Tuote_id -2 fails.
        /// </summary>
        public override bool onkoSynkronoitavissa()
        {
            if (this.Tuote_id > -2 && this.Tilaus_id > -2)
                return true;

            return false;
        }

        /// <summary>
        /// Returns a plain and an olio-prefixed filter for the given type, for example "Tuote_id =
        /// 5" and "olio.Tuote_id = 5" for id 5, and null for any other type.
        /// </summary>
        public override string[] annaRiippuvuudellaWhere(System.Type tyyppi, int id)
        {
            if (tyyppi == typeof(Tuote))
            {
                string[] str = { "Tuote_id = " + id, "olio.Tuote_id = " + id };
                return str;
            }
            else if (tyyppi == typeof(Tilaus))
            {
                string[] str = { "Tilaus_id = " + id, "olio.Tilaus_id = " + id };
                return str;
            }
            else
                return null;
        }

        /// <summary>
        /// Every setter routes the value through AppHelpers.NullSafeSetter; asetaId,
        /// asetaAikatunniste and annaDataRow use the fields directly instead.
        /// </summary>
        public int Id { set { this.id = AppHelpers.NullSafeSetter(value); } get { return this.id; } }
        public int Tuote_id { set { this.tuote_id = AppHelpers.NullSafeSetter(value); } get { return this.tuote_id; } }
        public int Tilaus_id { set { this.tilaus_id = AppHelpers.NullSafeSetter(value); } get { return this.tilaus_id; } }
        public int Toistuva_tuote_id { set { this.toistuva_tuote_id = AppHelpers.NullSafeSetter(value); } get { return this.toistuva_tuote_id; } }
        public int Tarjous_id { set { this.tarjous_id = AppHelpers.NullSafeSetter(value); } get { return this.tarjous_id; } }
        public double Maara { set { this.maara = AppHelpers.NullSafeSetter(value); } get { return this.maara; } }
        public double Hinta { set { this.hinta = AppHelpers.NullSafeSetter(value); } get { return this.hinta; } }
        public double Toistuva_hinta { set { this.toistuva_hinta = AppHelpers.NullSafeSetter(value); } get { return this.toistuva_hinta; } }
        public int Alv { set { this.alv = AppHelpers.NullSafeSetter(value); } get { return this.alv; } }
        public int Ale_prosentti { set { this.ale_prosentti = AppHelpers.NullSafeSetter(value); } get { return this.ale_prosentti; } }
        public int Kokeilujakso { set { this.kokeilujakso = AppHelpers.NullSafeSetter(value); } get { return this.kokeilujakso; } }
        public DateTime Paattyy { set { this.paattyy = AppHelpers.NullSafeSetter(value); } get { return this.paattyy; } }
        public DateTime Tilaus_pvm { set { this.tilaus_pvm = AppHelpers.NullSafeSetter(value); } get { return this.tilaus_pvm; } }
        public int Laskutus_jakso { set { this.laskutus_jakso = AppHelpers.NullSafeSetter(value); } get { return this.laskutus_jakso; } }
        public int Laskutus_vali { set { this.laskutus_vali = AppHelpers.NullSafeSetter(value); } get { return this.laskutus_vali; } }
        public int Laskutus_paiva { set { this.laskutus_paiva = AppHelpers.NullSafeSetter(value); } get { return this.laskutus_paiva; } }
        public int Etukateislaskutus { set { this.etukateislaskutus = AppHelpers.NullSafeSetter(value); } get { return this.etukateislaskutus; } }
        public int Tarkista_kentat_laskua_luotaessa { set { this.tarkista_kentat_laskua_luotaessa = AppHelpers.NullSafeSetter(value); } get { return this.tarkista_kentat_laskua_luotaessa; } }
        public int Poistettu { set { this.poistettu = AppHelpers.NullSafeSetter(value); } get { return this.poistettu; } }
        public DateTime Luonti_paiva { set { this.luonti_paiva = AppHelpers.NullSafeSetter(value); } get { return this.luonti_paiva; } }
        public DateTime Aikatunniste { set { this.aikatunniste = AppHelpers.NullSafeSetter(value); } get { return this.aikatunniste; } }
        public string Lisatieto { set { this.lisatieto = AppHelpers.NullSafeSetter(value); } get { return this.lisatieto; } }
    }

    /// <summary>
    /// A timestamped text comment tied to toimipiste_id and tyontekija_id, with the same row
    /// mapping and reference handling as TilattuTuote.
    /// </summary>
    public class VarausKommentti : Tietotyyppi
    {
        private int id, toimipiste_id, tyontekija_id, poistettu;
        private DateTime paivamaara, aikatunniste;
        private string teksti = "";
        /// <summary>
        /// Not part of the row; when it is set, ToString appends its first and last name.
        /// </summary>
        public Tyontekija tyontekija;

        public VarausKommentti() : base()
        {
            
        }

        public VarausKommentti(DataRow row)
        {
            lueDataRow(row);
        }
        /// <summary>
        /// Uses the same conversions as TilattuTuote.lueDataRow: DBNull in an id, flag or date
        /// column throws, while a DBNull teksti becomes empty.
        /// </summary>
        public override void lueDataRow(DataRow row)
        {
            this.Id = Convert.ToInt32(row["id"].ToString());
            this.Toimipiste_id = Convert.ToInt32(row["toimipiste_id"].ToString());
            this.Tyontekija_id = Convert.ToInt32(row["tyontekija_id"].ToString());
            this.Paivamaara = Convert.ToDateTime(row["paivamaara"]);
            this.Teksti = row["teksti"].ToString();
            this.Poistettu = Convert.ToInt32(row["poistettu"].ToString());
            this.Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
        }

        public override System.Data.DataRow annaDataRow()
        {
            // Unlike TilattuTuote, this looks up the table by the fixed type, so a subclass would
            // still use the VarausKommentti table.
            return annaDataRow(SessionManager.annaTaulu(typeof(VarausKommentti)));
        }

        public override System.Data.DataRow annaDataRow(System.Data.DataTable taulu)
        {
            DataRow row = taulu.NewRow();

            row["id"] = this.id;
            row["toimipiste_id"] = this.toimipiste_id;
            row["tyontekija_id"] = this.tyontekija_id;
            row["paivamaara"] = this.paivamaara.ToString("s");
            row["teksti"] = this.teksti;
            row["poistettu"] = this.poistettu;
            row["aikatunniste"] = this.aikatunniste.ToString("s");

            return row;
        }

        public override int annaId()
        {
            return this.id;
        }

        public override void asetaId(int uusiId)
        {
            this.id = uusiId;
        }

        public override String annaIdSarakkeenNimi()
        {
            return "Id";
        }

        public override DateTime annaAikatunniste()
        {
            return this.aikatunniste;
        }

        public override int annaPoistettu()
        {
            return this.poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        public override void paivitaRiippuvuus(System.Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            if (riippuvuusTyyppi == typeof(Toimipiste))
            {
                if (this.Toimipiste_id == lokaaliId)
                    this.Toimipiste_id = nettiId;
            }
            else if (riippuvuusTyyppi == typeof(Tyontekija))
            {
                if (this.Tyontekija_id == lokaaliId)
                    this.Tyontekija_id = nettiId;
            }
        }

        public override List<System.Type> annaRiippuvuudet()
        {
            List<System.Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Toimipiste));
            riippuvuudet.Add(typeof(Tyontekija));
            return riippuvuudet;
        }

        public override bool onkoSynkronoitavissa()
        {
            if (this.Toimipiste_id > -2 && this.Tyontekija_id > -2)
                return true;

            return false;
        }

        public override String ToString()
        {
            // The hour is not padded but the minute is: a comment at 9:05 with text "call back"
            // gives "9:05 call back", followed by the employee's names in parentheses when
            // tyontekija is set.
            String teksti = "" + Paivamaara.Hour + ":" + Paivamaara.Minute.ToString("D2") + " " + this.Teksti;
            if (tyontekija != null)
                teksti += " (" + tyontekija.Etunimi + " " + tyontekija.Sukunimi + ")";
            return teksti;
        }

        public int Id {get {return id;} set{id = AppHelpers.NullSafeSetter(value);}}
        public int Toimipiste_id { get { return toimipiste_id; } set { toimipiste_id = AppHelpers.NullSafeSetter(value); } }
        public int Tyontekija_id { get { return tyontekija_id; } set { tyontekija_id = AppHelpers.NullSafeSetter(value); } }
        public DateTime Paivamaara { get { return paivamaara; } set { paivamaara = AppHelpers.NullSafeSetter(value); } }
        public string Teksti { get { return teksti; } set { teksti = AppHelpers.NullSafeSetter(value); } }
        public int Poistettu { get { return poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }
        public DateTime Aikatunniste { get { return aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }

        /// <summary>
        /// Compares only the hour and minute of paivamaara, inclusive at both ends: with 8:30 to
        /// 17:00, times 8:30 and 17:00 match but 8:29 and 17:01 do not. The date and seconds are
        /// ignored, so 17:00:59 still matches. A range whose start is after its end, such as 22:00
        /// to 02:00, matches no time.
        /// </summary>
        public bool onValilla(int alku_h, int alku_m, int loppu_h, int loppu_m)
        {
            if((paivamaara.Hour > alku_h || (paivamaara.Hour == alku_h && paivamaara.Minute >= alku_m))
                && (paivamaara.Hour < loppu_h || (paivamaara.Hour == loppu_h && paivamaara.Minute <= loppu_m)))
                return true;
            else return false;
        }
    }

    /// <summary>
    /// Keeps the last synchronisation time of each table in a text file of TableName=timestamp
    /// lines, with a static in-memory cache loaded once.
    /// </summary>
    internal class SynkronHistoria
    {
        static IDictionary<string, DateTime> ajat = new Dictionary<string, DateTime>();
        static bool luettu = false;
        /// <summary>
        /// The list must hold exactly one time per table in SessionManager.tietokannan_taulut and
        /// is paired with those tables by position in enumeration order; FileMode.Create replaces
        /// the whole file on each call.
        /// </summary>
        public static void KirjoitaTiedostoon(IList<DateTime> nykyiset)
        {
            if (nykyiset.Count != SessionManager.tietokannan_taulut.Count)
            {                
                throw new Exception("Virheellinen määrä tauluja SynkronHistoria.KirjoitaTiedostoon funktiossa.");
            }
            var fs = new FileStream(Tiedostojarjestelma.SynkronHistoria, FileMode.Create);
            using(var sw = new StreamWriter(fs))
            {
                int i = 0;
                foreach (var e in SessionManager.tietokannan_taulut)
                {
                    // The "s" format contains no '=', so LueTiedostosta can split the line back
                    // into exactly two parts.
                    sw.WriteLine(e.Value.TableName + "=" + nykyiset[i].ToString("s"));
                    i++;
                }
            }
        }

        /// <summary>
        /// A table with no stored time gets AppConstants2.MinDate, because the failed lookup's
        /// exception is caught.
        /// </summary>
        public static DateTime AnnaAika(string taulu)
        {
            // The load happens outside the try, so errors from reading or parsing the file reach
            // the caller.
            if(!luettu)
                LueTiedostosta();

            try
            {
                return ajat[taulu];
            }
            catch (Exception)
            {
                return AppConstants2.MinDate;
            }            
        }

        private static void LueTiedostosta()
        {
            // The flag is set before reading, so a missing or failing file is not tried again
            // during this process.
            luettu = true;
            if(File.Exists(Tiedostojarjestelma.SynkronHistoria))
            {
                var fs = new FileStream(Tiedostojarjestelma.SynkronHistoria, FileMode.Open);
                using (var sr = new StreamReader(fs))
                {
                    string rivi;
                    while ((rivi = sr.ReadLine()) != null)
                    {
                        // Lines that do not split into exactly two parts, such as a table name
                        // containing '=', are skipped; Dictionary.Add throws on a repeated table
                        // name.
                        string[] osat = rivi.Split('=');
                        if (osat.Length == 2)
                        {
                            ajat.Add(osat[0], Convert.ToDateTime(osat[1]));
                        }
                    }
                }
            }
        }
    }
}
