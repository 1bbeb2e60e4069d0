/*
 * Maps an AsiakkaanLisatiedotAvain record (id, enum type, name, timestamp and deleted flag)
 * between a DataRow and typed fields. lueDataRow fills the object through its property setters.
 * annaDataRow builds a detached row from the raw fields, using the table SessionManager returns
 * when no table is given.
 */
using System;
using System.Data;

namespace asiakashallinta
{
    public class AsiakkaanLisatiedotAvain : Tietotyyppi
    {

        int id;
        AvainTyypit tyyppi;
        string nimi = "";
        DateTime aikatunniste;
        int poistettu;

        public AsiakkaanLisatiedotAvain() { }

        public AsiakkaanLisatiedotAvain(DataRow row)
        {
            lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            Id = Convert.ToInt32(row["id"].ToString());
            // The int cast accepts any number, even one that matches no AvainTyypit member. The
            // Tyyppi setter then stores it unchanged, without NullSafeSetter.
            Tyyppi = (AvainTyypit)Convert.ToInt32(row["tyyppi"].ToString());
            Nimi = row["nimi"].ToString();
            // The raw object goes to Convert.ToDateTime, so a DBNull column throws
            // InvalidCastException.
            Aikatunniste = Convert.ToDateTime(row["aikatunniste"]);
            Poistettu = Convert.ToInt32(row["poistettu"].ToString());
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(null);
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu == null)
            {
                taulu = SessionManager.annaTaulu(this.GetType());
            }
            // The new row is not added to taulu; the caller has to add it.
            DataRow row = taulu.NewRow();
            row["id"] = this.id;
            // The enum is written as its underlying int, which is the form lueDataRow casts back
            // from.
            row["tyyppi"] = (int)this.tyyppi;
            row["nimi"] = this.nimi;
            row["aikatunniste"] = this.aikatunniste.ToString("s");
            row["poistettu"] = this.poistettu;

            return row;
        }

        public override string ToString()
        {
            return Nimi;
        }

        public override int annaId()
        {
            return id;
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
            return poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            this.aikatunniste = uusiAikatunniste;
        }

        //setterit
        public int Id { get { return this.id; } set { id = AppHelpers.NullSafeSetter(value); } }
        public AvainTyypit Tyyppi { get { return this.tyyppi; } set { tyyppi = value; } }
        public string Nimi { get { return this.nimi; } set { nimi = AppHelpers.NullSafeSetter(value); } }
        public DateTime Aikatunniste { get { return this.aikatunniste; } set { aikatunniste = AppHelpers.NullSafeSetter(value); } }
        public int Poistettu { get { return this.poistettu; } set { poistettu = AppHelpers.NullSafeSetter(value); } }
    }
}
