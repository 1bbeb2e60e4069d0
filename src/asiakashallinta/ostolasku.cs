/*
 * Represents an Ostolasku record and works out how much of it has been paid. lueDataRow and
 * annaDataRow convert between a DataRow and the fields. maksettuSumma and maksettuKokonaan total
 * the Ostomaksutapahtuma entries whose Ostolasku_id equals this record's Id. The record points to
 * an Asiakas through Saaja_id and to a Tyontekija through Tyontekija_id, and the sync overrides
 * list, rewrite, filter and validate those two ids.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
    public class Ostolasku : Tietotyyppi
    {
        int id;
        int saaja_id;
        int tyontekija_id;
        int maksutapa;
        /// <summary>
        /// summa and alv_osuus are decimal, so the additions in maksettuSumma involve no binary
        /// rounding.
        /// </summary>
        decimal summa;
        decimal alv_osuus;
        string saaja = "";
        string tilinumero = "";
        string viitenumero = "";
        string laskun_numero = "";
        string lisatiedot = "";
        DateTime paivamaara;
        DateTime erapaiva;
        DateTime aikatunniste;
        int poistettu;

        public Ostolasku() { }

        public Ostolasku(DataRow row)
        {
            lueDataRow(row);
        }

        public bool maksettuKokonaan(List<Ostomaksutapahtuma> maksut)
        {
            // The >= test means an overpayment counts as fully paid, and a Summa of 0 with no
            // payments also gives true (0 >= 0).
            return maksettuSumma(maksut) >= summa;
        }

        /// <summary>
        /// An entry counts only when its Ostolasku_id equals Id and its Poistettu is not exactly 1.
        /// Example: with Id 3, the entries {3, 60}, {3, 40, Poistettu 1} and {4, 25} give 60. An
        /// empty list gives 0, and a null list throws in foreach.
        /// </summary>
        public decimal maksettuSumma(List<Ostomaksutapahtuma> maksut)
        {
            decimal palautus = 0;
            foreach (Ostomaksutapahtuma o in maksut)
            {
                if (o.Poistettu != 1 && o.Ostolasku_id == Id)
                {
                    palautus += o.Summa;
                }
            }
            return palautus;
        }

        public override void lueDataRow(DataRow row)
        {
            Id = Convert.ToInt32(row["id"].ToString());
            Saaja_id = Convert.ToInt32(row["saaja_id"].ToString());
            Tyontekija_id = Convert.ToInt32(row["tyontekija_id"].ToString());
            Maksutapa = Convert.ToInt32(row["maksutapa"].ToString());
            Summa = Convert.ToDecimal(row["summa"].ToString());
            Alv_osuus = Convert.ToDecimal(row["alv_osuus"].ToString());
            Saaja = row["saaja"].ToString();
            Tilinumero = row["tilinumero"].ToString();
            Viitenumero = row["viitenumero"].ToString();
            Laskun_numero = row["laskun_numero"].ToString();
            Lisatiedot = row["lisatiedot"].ToString();
            // Paivamaara and Erapaiva go through ToString and are parsed as text in the current
            // culture, while Aikatunniste passes the raw object. A DBNull in either of the first
            // two becomes an empty string, which throws FormatException.
            Paivamaara = Convert.ToDateTime(row["paivamaara"].ToString());
            Erapaiva = Convert.ToDateTime(row["erapaiva"].ToString());
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
        }

        public override DataRow annaDataRow()
        {
            // The table is fetched here because the overload below has no null check.
            return annaDataRow(SessionManager.annaTaulu(this.GetType()));
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            // NewRow returns a row that is not yet in taulu; the caller has to add it to Rows.
            DataRow row = taulu.NewRow();
            row["id"] = this.id;
            row["saaja_id"] = this.saaja_id;
            row["tyontekija_id"] = this.tyontekija_id;
            row["maksutapa"] = this.maksutapa;
            // Decimals are stored as they are; only the dates are converted to "s" strings.
            row["summa"] = this.summa;
            row["alv_osuus"] = this.alv_osuus;
            row["saaja"] = this.saaja;
            row["tilinumero"] = this.tilinumero;
            row["viitenumero"] = this.viitenumero;
            row["laskun_numero"] = this.laskun_numero;
            row["lisatiedot"] = this.lisatiedot;
            row["paivamaara"] = this.paivamaara.ToString("s");
            row["erapaiva"] = this.erapaiva.ToString("s");
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["poistettu"] = this.poistettu;


            return row;
        }

        public override int annaId()
        {
            return id;
        }

        /// <summary>
        /// Writes the field directly instead of going through the Id setter.
        /// </summary>
        public override void asetaId(int uusiId)
        {
            this.id = uusiId;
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

        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
            // Saaja_id is the Asiakas reference. With Saaja_id 7, the call (Asiakas, 7, 120) sets
            // it to 120. Tyontekija calls rewrite only Tyontekija_id, and any other type changes
            // nothing.
            if (riippuvuusTyyppi == typeof(Asiakas))
            {
                if (this.Saaja_id == lokaaliId)
                {
                    this.Saaja_id = nettiId;
                }
            }
            else if (riippuvuusTyyppi == typeof(Tyontekija))
            {
                if (this.Tyontekija_id == lokaaliId)
                {
                    this.Tyontekija_id = nettiId;
                }
            }
        }

        public override List<Type> annaRiippuvuudet()
        {
            List<Type> riippuvuudet = new List<Type>();
            riippuvuudet.Add(typeof(Asiakas));
            riippuvuudet.Add(typeof(Tyontekija));
            return riippuvuudet;
        }

        public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
        {
            // Only Asiakas yields filters: id 5 gives "Saaja_id = 5" and "olio.Saaja_id = 5". A
            // Tyontekija id returns null.
            if (tyyppi == typeof(Asiakas))
            {
                string[] palautus = new string[2];
                palautus[0] = "Saaja_id = " + id;
                palautus[1] = "olio.Saaja_id = " + id;
                return palautus;
            }
            else
            {
                return null;
            }
        }

        public override bool onkoSynkronoitavissa()
        {
            // Both ids must be above -2. Saaja_id 0 with Tyontekija_id -1 passes, while
            // Tyontekija_id -2 makes the result false.
            return Saaja_id > -2 && Tyontekija_id > -2;
        }

        public int Id { get { return id; } set { id = AppHelpers.NullSafeSetter(value); } }
        public int Saaja_id { get { return saaja_id; } set { saaja_id = AppHelpers.NullSafeSetter(value); } }
        public int Tyontekija_id { get { return tyontekija_id; } set { tyontekija_id = AppHelpers.NullSafeSetter(value); } }
        public int Maksutapa { get { return maksutapa; } set { maksutapa = AppHelpers.NullSafeSetter(value); } }
        public decimal Summa { get { return summa; } set { summa = AppHelpers.NullSafeSetter(value); } }
        public decimal Alv_osuus { get { return alv_osuus; } set { alv_osuus = AppHelpers.NullSafeSetter(value); } }
        public string Saaja { get { return saaja; } set { saaja = AppHelpers.NullSafeSetter(value); } }
        public string Tilinumero { get { return tilinumero; } set { tilinumero = AppHelpers.NullSafeSetter(value); } }
        public string Viitenumero { get { return viitenumero; } set { viitenumero = AppHelpers.NullSafeSetter(value); } }
        public string Laskun_numero { get { return laskun_numero; } set { laskun_numero = AppHelpers.NullSafeSetter(value); } }
        public string Lisatiedot { get { return lisatiedot; } set { lisatiedot = AppHelpers.NullSafeSetter(value); } }
        public DateTime Paivamaara { get { return paivamaara; } set { paivamaara = AppHelpers.NullSafeSetter(value); } }
        public DateTime Erapaiva { get { return erapaiva; } set { erapaiva = AppHelpers.NullSafeSetter(value); } }
        public DateTime Aikatunniste { get { return aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }
        public int Poistettu { get { return poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }
    }
}
