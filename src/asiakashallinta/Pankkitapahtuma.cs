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
		/// Reads one transaction record ("T10" line) of a bank statement in the TITO format, whose
		/// fields stand at fixed places: archive id 13-30, booking, value and payment dates 31-36,
		/// 37-42 and 43-48 (YYMMDD), entry text 53-87, amount 88-106 (sign and 18 digits in cents),
		/// payer 109-143, payer's account 145-158 and reference 160-179.
		/// </summary>
		public Pankkitapahtuma(string rivi)
		{
			Arkistointitunnus = rivi.Substring(12, 18).Trim();
			Kirjauspaiva = luePaiva(rivi.Substring(30, 6));
			Arvopaiva = luePaiva(rivi.Substring(36, 6));
			Maksupaiva = luePaiva(rivi.Substring(42, 6));
			Kirjausselite_teksti = rivi.Substring(52, 35).Trim();
			Tapahtuman_rahamaara = Convert.ToInt64(rivi.Substring(88, 18)) / 100.0;
			if (rivi[87] == '-')
			{
				Tapahtuman_rahamaara = -Tapahtuman_rahamaara;
			}
			Saaja_maksaja_nimi = rivi.Substring(108, 35).Trim();
			Saajan_tili_numero = rivi.Substring(144, 14).Trim();
			Viite = rivi.Substring(159, 20).Trim();
		}

		private static DateTime luePaiva(string vvkkpp)
		{
			return new DateTime(2000 + Convert.ToInt32(vvkkpp.Substring(0, 2)), Convert.ToInt32(vvkkpp.Substring(2, 2)), Convert.ToInt32(vvkkpp.Substring(4, 2)));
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
