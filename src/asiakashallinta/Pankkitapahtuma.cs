using System;

namespace asiakashallinta
{
	/// <summary>
	/// One incoming bank transaction: read from a statement record line (AccountStatementForm) or
	/// filled in field by field from a file (StatementFileForm), then matched to invoices in
	/// StatementForm2.
	/// </summary>
	public class Pankkitapahtuma
	{
		public Pankkitapahtuma()
		{
		}

		/// <summary>
		/// Reads one transaction record ("T10" line) of a bank statement.
		/// </summary>
		public Pankkitapahtuma(string rivi)
		{
			throw new NotImplementedException();
		}

		public string Arkistointitunnus { get; set; } = "";

		public DateTime Kirjauspaiva { get; set; }

		public DateTime Arvopaiva { get; set; }

		public DateTime Maksupaiva { get; set; }

		public double Tapahtuman_rahamaara { get; set; }

		public string Saaja_maksaja_nimi { get; set; } = "";

		public string Saajan_tili_numero { get; set; } = "";

		public string Viite { get; set; } = "";

		public string Kirjausselite_teksti { get; set; } = "";
	}
}
