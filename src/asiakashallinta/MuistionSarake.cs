/*
 * Holds one named Tietotyyppi record and converts it to and from a DataRow. The record has an id,
 * an order number (jarjestys), a text nimi, a deleted flag (poistettu) and a timestamp. lueDataRow
 * reads the columns id, jarjestys, nimi, poistettu and aikatunniste. annaDataRow writes the same
 * columns into a new row of the table that SessionManager returns for this type, so the two
 * methods round-trip each other. ToString exposes nimi, so the object can be shown directly in
 * text lists.
 */
using System;
using System.Data;

namespace asiakashallinta
{

    public class MuistionSarake : Tietotyyppi
    {
        private int id = 0;
        private int jarjestys = 0;
        private string nimi = "";
        private int poistettu = 0;
        private DateTime aikatunniste;
        public MuistionSarake()
        {
        }
		
        public MuistionSarake(DataRow row)
        {
            lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            // The integer columns are parsed from text, so a DBNull there makes Convert.ToInt32
            // throw instead of giving zero.
            this.Id = System.Convert.ToInt32(row["id"].ToString());
            this.Jarjestys = System.Convert.ToInt32(row["jarjestys"].ToString());
            // nimi is read with ToString alone, so a DBNull value becomes an empty string instead
            // of an exception.
            this.Nimi = row["nimi"].ToString();
            this.Poistettu = System.Convert.ToInt32(row["poistettu"].ToString());
            // Convert.ToDateTime accepts both a DateTime value and a date string, such as the "s"
            // text that annaDataRow writes.
            this.Aikatunniste = System.Convert.ToDateTime(row["aikatunniste"]);
        }

        public override DataRow annaDataRow()
        {
            return annaDataRow(null);
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu is null)
                taulu = SessionManager.annaTaulu(GetType());
            // The new row only has the table's schema and is not yet part of the table's Rows.
            DataRow rivi = taulu.NewRow();
            rivi["id"] = id;
            rivi["jarjestys"] = jarjestys;
            rivi["nimi"] = nimi;
            rivi["aikatunniste"] = aikatunniste.ToString("s");
            rivi["poistettu"] = poistettu;
            return rivi;
        }

        /// <summary>
        /// Lists and controls that display items through ToString show nimi, and an object that was
        /// never filled shows an empty string.
        /// </summary>
        public override string ToString()
        {
            return nimi;
        }

        public override int annaId()
        {
            return id;
        }

        public override void asetaId(int uusiId)
        {
            id = uusiId;
        }

        public override DateTime annaAikatunniste()
        {
            return aikatunniste;
        }

        public override int annaPoistettu()
        {
            return poistettu;
        }

        public override void asetaAikatunniste(DateTime uusiAikatunniste)
        {
            aikatunniste = uusiAikatunniste;
        }

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = AppHelpers.NullSafeSetter(value);
            }
        }

        public int Jarjestys
        {
            get
            {
                return jarjestys;
            }
            set
            {
                jarjestys = AppHelpers.NullSafeSetter(value);
            }
        }

        public string Nimi
        {
            get
            {
                return nimi;
            }
            // Passes the value through AppHelpers.NullSafeSetter like the other properties.
            set
            {
                nimi = AppHelpers.NullSafeSetter(value);
            }
        }

        public DateTime Aikatunniste
        {
            get
            {
                return aikatunniste;
            }
            set
            {
                aikatunniste = AppHelpers.NullSafeSetter(value);
            }
        }
		
		public int Poistettu
		{
			get
			{
				return poistettu;
			}
			set
			{
				poistettu = AppHelpers.NullSafeSetter(value);
			}
		}
	}
}
