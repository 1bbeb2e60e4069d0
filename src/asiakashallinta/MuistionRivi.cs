/*
 * Holds one row of a Tietotyyppi record and converts it to and from a System.Data DataRow. The
 * record has an id, an order number (jarjestys), a deleted flag (poistettu) and a timestamp.
 * lueDataRow fills the fields from a row with the columns id, jarjestys, poistettu and
 * aikatunniste. annaDataRow builds a new row with the same column names for the table that
 * SessionManager gives for this type, so its output can be read back by lueDataRow.
 */
using System;
using System.Data;

namespace asiakashallinta
{

    public class MuistionRivi : Tietotyyppi
    {
        private int id = 0;
        private int jarjestys = 0;
        private int poistettu = 0;
        private DateTime aikatunniste;
        public MuistionRivi()
        {
        }
		
        public MuistionRivi(DataRow row)
        {
            lueDataRow(row);
        }

        public override void lueDataRow(DataRow row)
        {
            // Each integer column is turned into text and then parsed, so a DBNull value becomes
            // an empty string and Convert.ToInt32 throws a FormatException rather than reading
            // zero.
            this.Id = System.Convert.ToInt32(row["id"].ToString());
            this.Jarjestys = System.Convert.ToInt32(row["jarjestys"].ToString());
            this.Poistettu = System.Convert.ToInt32(row["poistettu"].ToString());
            this.Aikatunniste = System.Convert.ToDateTime(row["aikatunniste"]);
        }

        public override DataRow annaDataRow()
        {
            // With no table given, the overload below asks SessionManager for the table that
            // matches this type.
            return annaDataRow(null);
        }

        public override DataRow annaDataRow(DataTable taulu)
        {
            if (taulu is null)
                taulu = SessionManager.annaTaulu(GetType());
            // NewRow gives the row the table's schema, but the row is not added to the table's
            // Rows here.
            DataRow rivi = taulu.NewRow();
            rivi["id"] = id;
            rivi["jarjestys"] = jarjestys;
            // The "s" format writes the sortable yyyy-MM-ddTHH:mm:ss form, so fractions of a
            // second and time zone information are lost on a round trip through the row.
            rivi["aikatunniste"] = aikatunniste.ToString("s");
            rivi["poistettu"] = poistettu;
            return rivi;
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
