/*
 * Represents a Lahete record. lueDataRow parses every column of a DataRow into properties, and
 * annaDataRow writes the raw fields into a new row of this type's table. The record points to an
 * Asiakas through both Asiakas_id and Maksaja_id, and to a Laakari through Laakari_id. The sync
 * overrides list, rewrite, filter and validate those three ids. haeLahetteet filters an in-memory
 * list by Asiakas_id, and ToString builds a label from the date plus, when one is set, the
 * matching Laakari looked up through DoctorDao.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class Lahete : Tietotyyppi
    {
        int lahete_id;
        int asiakas_id;
        int laakari_id;
        int maksaja_id;
        string diagnoosit = "";
        string toimenpiteet = "";
        DateTime paivamaara;
        /// <summary>
        /// tavoite, vasta_aiheet, vakuutus_nro and vahinko_nro have no initializer. They stay null
        /// until lueDataRow or a setter assigns them, unlike the text fields that start as empty
        /// strings.
        /// </summary>
        string tavoite;
        string vasta_aiheet;
        int maksusitoumus;
        DateTime maksu_paiva;
        DateTime maksu_alku;
        DateTime maksu_loppu;
        string vakuutus_nro;
        string vahinko_nro;
        double hinta_yhteensa;
        double omavastuu;
        int kaynti_maara;
        DateTime aikatunniste;
        int poistettu;

        string teksti1 = "";
        string teksti2 = "";
        string teksti3 = "";
        string teksti4 = "";
        string teksti5 = "";
        string teksti6 = "";

        /// <summary>
        /// luku1 to luku3 are exposed as ExtraNumber1 to ExtraNumber3, not under their column
        /// names.
        /// </summary>
        int luku1;
        int luku2;
        int luku3;

        /// <summary>
        /// paiva1 and paiva2 start at the construction time; the other dates start at
        /// DateTime.MinValue until they are set.
        /// </summary>
        DateTime paiva1 = DateTime.Now;
        DateTime paiva2 = DateTime.Now;

        public Lahete() { }
        public Lahete(DataRow row)
        {
            lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            // Every column must be present and convertible. Integers and doubles go through
            // ToString, so a DBNull becomes an empty string that Convert rejects with
            // FormatException, and the text must match the current culture's number format.
            Lahete_id = Convert.ToInt32(row["lahete_id"].ToString());
            Asiakas_id = Convert.ToInt32(row["asiakas_id"].ToString());
            Laakari_id = Convert.ToInt32(row["laakari_id"].ToString());
            Maksaja_id = Convert.ToInt32(row["maksaja_id"].ToString());
            Diagnoosit = row["diagnoosit"].ToString();
            Toimenpiteet = row["toimenpiteet"].ToString();
            // Date columns pass the raw object, so a DBNull throws InvalidCastException.
            Paivamaara = Convert.ToDateTime(row["paivamaara"]);
            Tavoite = row["tavoite"].ToString();
            Vasta_aiheet = row["vasta_aiheet"].ToString();
            Maksusitoumus = Convert.ToInt32(row["maksusitoumus"].ToString());
            Maksu_paiva = Convert.ToDateTime(row["maksu_paiva"]);
            Maksu_alku = Convert.ToDateTime(row["maksu_alku"]);
            Maksu_loppu = Convert.ToDateTime(row["maksu_loppu"]);
            Vakuutus_nro = row["vakuutus_nro"].ToString();
            Vahinko_nro = row["vahinko_nro"].ToString();
            Hinta_yhteensa = Convert.ToDouble(row["hinta_yhteensa"].ToString());
            Omavastuu = Convert.ToDouble(row["omavastuu"].ToString());
            Kaynti_maara = Convert.ToInt32(row["kaynti_maara"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());

            Teksti1 = row["teksti1"].ToString();
            Teksti2 = row["teksti2"].ToString();
            Teksti3 = row["teksti3"].ToString();
            Teksti4 = row["teksti4"].ToString();
            Teksti5 = row["teksti5"].ToString();
            Teksti6 = row["teksti6"].ToString();

            ExtraNumber1 = Convert.ToInt32(row["luku1"].ToString());
            ExtraNumber2 = Convert.ToInt32(row["luku2"].ToString());
            ExtraNumber3 = Convert.ToInt32(row["luku3"].ToString());
            Paiva1 = Convert.ToDateTime(row["paiva1"]);
            Paiva2 = Convert.ToDateTime(row["paiva2"]);
        }

        // tuo listasta asiakkaan lahetteet
        public static List<Lahete> haeLahetteet(List<Lahete> lista, int a_id)
        {
            // Keeps the list order and returns a new list that holds the same Lahete references,
            // so a change to an item shows in both lists. Entries with Poistettu set are not left
            // out. An empty input gives an empty list, and a null input throws in foreach.
            List<Lahete> palautus = new List<Lahete>();

            foreach (Lahete l in lista)
            {
                if (l.Asiakas_id == a_id)
                {
                    palautus.Add(l);
                }
            }
            return palautus;
        }

        public override DataRow annaDataRow()
        {
            // The table is fetched here because the overload below has no null check, so a caller
            // supplying its own table must not pass null.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow gives a row with the table's schema, but the row is not added to taulu.
            DataRow row = taulu.NewRow();
            row["lahete_id"] = this.lahete_id;
            row["asiakas_id"] = this.asiakas_id;
            row["laakari_id"] = this.laakari_id;
            row["maksaja_id"] = this.maksaja_id;
            row["diagnoosit"] = this.diagnoosit;
            row["toimenpiteet"] = this.toimenpiteet;
            // Dates are written in the "s" sortable format, which keeps only whole seconds.
            row["paivamaara"] = this.paivamaara.ToString("s");
            row["tavoite"] = this.tavoite;
            row["vasta_aiheet"] = this.vasta_aiheet;
            row["maksusitoumus"] = this.maksusitoumus;
            row["maksu_paiva"] = this.maksu_paiva.ToString("s");
            row["maksu_alku"] = this.maksu_alku.ToString("s");
            row["maksu_loppu"] = this.maksu_loppu.ToString("s");
            row["vakuutus_nro"] = this.vakuutus_nro;
            row["vahinko_nro"] = this.vahinko_nro;
            row["hinta_yhteensa"] = this.hinta_yhteensa;
            row["omavastuu"] = this.omavastuu;
            row["kaynti_maara"] = this.kaynti_maara;
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["poistettu"] = this.poistettu;

            row["teksti1"] = this.teksti1;
            row["teksti2"] = this.teksti2;
            row["teksti3"] = this.teksti3;
            row["teksti4"] = this.teksti4;
            row["teksti5"] = this.teksti5;
            row["teksti6"] = this.teksti6;

            row["luku1"] = this.luku1;
            row["luku2"] = this.luku2;
            row["luku3"] = this.luku3;

            row["paiva1"] = this.paiva1.ToString("s");
            row["paiva2"] = this.paiva2.ToString("s");

            return row;
        }

        public override string ToString()
        {
            // Starts with the current culture's short date. If Laakari_id is nonzero, it scans
            // annaKaikki from a new DoctorDao and appends ", " and the matching Laakari. With no
            // match, or with Laakari_id 0, only the date is returned.
            string palautus = Paivamaara.ToShortDateString();
            if (Laakari_id != 0)
            {
                DoctorDao ls = new DoctorDao();
                foreach (Laakari l in ls.annaKaikki())
                {
                    if (l.Laakari_id == Laakari_id)
                    {
                        palautus += ", " + l.ToString();
                        // break stops at the first match, so a duplicated id adds only one name.
                        break;
                    }
                }
            }
            return palautus;
        }

        public override int annaId()
        {
            return this.lahete_id;
        }

        public override void asetaId(int uusiId)
        {
            this.lahete_id = uusiId;
        }

        public override String annaIdSarakkeenNimi()
        {
            // Unlike AsiakkaanLisatiedotArvo and AsiakkaanLisatiedotAvain, which answer Id, this
            // type names its id column Lahete_id.
            return "Lahete_id";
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

        public override void paivitaRiippuvuus(Type tyyppi, int lokaaliId, int nettiId)
        {
            // Asiakas_id and Maksaja_id are each compared against the Asiakas id on their own. If
            // both are 7, the call (Asiakas, 7, 120) sets both to 120. A Laakari call touches only
            // Laakari_id, and any other type changes nothing.
            if (tyyppi == typeof(Asiakas))
            {
                if (this.Asiakas_id == lokaaliId)
                {
                    this.Asiakas_id = nettiId;
                }

                if (Maksaja_id == lokaaliId)
                {
                    Maksaja_id = nettiId;
                }
            }
            else if (tyyppi == typeof(Laakari))
            {
                if (this.Laakari_id == lokaaliId)
                {
                    this.Laakari_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            // Maksaja_id needs no entry of its own, since paivitaRiippuvuus rewrites it under
            // Asiakas.
            List<Type> palautus = new List<Type>();
            palautus.Add(typeof(Asiakas));
            palautus.Add(typeof(Laakari));
            return palautus;
        }

        public override bool onkoSynkronoitavissa()
        {
            // All three ids must be above -2. Asiakas_id 5, Laakari_id 0 and Maksaja_id -1 pass,
            // while any single id at -2 makes the result false.
            return Asiakas_id > -2 && Laakari_id > -2 && Maksaja_id > -2;
        }

        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            if (tyyppi == typeof(Asiakas))
            {
                string[] palautus = new string[2];
                // Matches rows where either column holds the id: id 5 gives "Asiakas_id = 5 OR
                // Maksaja_id = 5", and the second element repeats this with each column prefixed
                // by olio. A Laakari id or any other type gives null.
                palautus[0] = "Asiakas_id = " + id + " OR Maksaja_id = " + id;
                palautus[1] = "olio.Asiakas_id = " + id + " OR olio.Maksaja_id = " + id;
                return palautus;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Every setter passes through AppHelpers.NullSafeSetter, so what is stored is whatever
        /// that helper returns for the value.
        /// </summary>
        public int Lahete_id { get { return this.lahete_id; } set { lahete_id = AppHelpers.NullSafeSetter(value); } }
        public int Asiakas_id { get { return this.asiakas_id; } set { asiakas_id = AppHelpers.NullSafeSetter(value); } }
        public int Laakari_id { get { return this.laakari_id; } set { laakari_id = AppHelpers.NullSafeSetter(value); } }
        public int Maksaja_id { get { return this.maksaja_id; } set { maksaja_id = AppHelpers.NullSafeSetter(value); } }
        public string Diagnoosit { get { return this.diagnoosit; } set { diagnoosit = AppHelpers.NullSafeSetter(value); } }
        public string Toimenpiteet { get { return this.toimenpiteet; } set { toimenpiteet = AppHelpers.NullSafeSetter(value); } }
        public DateTime Paivamaara { get { return this.paivamaara; } set { paivamaara = AppHelpers.NullSafeSetter(value); } }
        // The referral date under the name the customer card sorts by; not a column of its own.
        public DateTime Lahetepaivamaara { get { return this.paivamaara; } }
        public string Tavoite { get { return this.tavoite; } set { tavoite = AppHelpers.NullSafeSetter(value); } }
        public string Vasta_aiheet { get { return this.vasta_aiheet; } set { vasta_aiheet = AppHelpers.NullSafeSetter(value); } }
        public int Maksusitoumus { get { return this.maksusitoumus; } set { maksusitoumus = AppHelpers.NullSafeSetter(value); } }
        public DateTime Maksu_paiva { get { return this.maksu_paiva; } set { maksu_paiva = AppHelpers.NullSafeSetter(value); } }
        public DateTime Maksu_alku { get { return this.maksu_alku; } set { maksu_alku = AppHelpers.NullSafeSetter(value); } }
        public DateTime Maksu_loppu { get { return this.maksu_loppu; } set { maksu_loppu = AppHelpers.NullSafeSetter(value); } }
        public string Vakuutus_nro { get { return this.vakuutus_nro; } set { vakuutus_nro = AppHelpers.NullSafeSetter(value); } }
        public string Vahinko_nro { get { return this.vahinko_nro; } set { vahinko_nro = AppHelpers.NullSafeSetter(value); } }
        public double Hinta_yhteensa { get { return this.hinta_yhteensa; } set { hinta_yhteensa = AppHelpers.NullSafeSetter(value); } }
        public double Omavastuu { get { return this.omavastuu; } set { omavastuu = AppHelpers.NullSafeSetter(value); } }
        public int Kaynti_maara { get { return this.kaynti_maara; } set { kaynti_maara = AppHelpers.NullSafeSetter(value); } }
        public DateTime Aikatunniste { get { return this.aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }
        public int Poistettu { get { return this.poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }

        public string Teksti1 { get { return this.teksti1; } set { teksti1 = AppHelpers.NullSafeSetter(value); } }
        public string Teksti2 { get { return this.teksti2; } set { teksti2 = AppHelpers.NullSafeSetter(value); } }
        public string Teksti3 { get { return this.teksti3; } set { teksti3 = AppHelpers.NullSafeSetter(value); } }
        public string Teksti4 { get { return this.teksti4; } set { teksti4 = AppHelpers.NullSafeSetter(value); } }
        public string Teksti5 { get { return this.teksti5; } set { teksti5 = AppHelpers.NullSafeSetter(value); } }
        public string Teksti6 { get { return this.teksti6; } set { teksti6 = AppHelpers.NullSafeSetter(value); } }

        public int ExtraNumber1 { get { return this.luku1; } set { luku1 = AppHelpers.NullSafeSetter(value); } }
        public int ExtraNumber2 { get { return this.luku2; } set { luku2 = AppHelpers.NullSafeSetter(value); } }
        public int ExtraNumber3 { get { return this.luku3; } set { luku3 = AppHelpers.NullSafeSetter(value); } }

        public DateTime Paiva1 { get { return this.paiva1; } set { paiva1 = AppHelpers.NullSafeSetter(value); } }
        public DateTime Paiva2 { get { return this.paiva2; } set { paiva2 = AppHelpers.NullSafeSetter(value); } }
    }
}
