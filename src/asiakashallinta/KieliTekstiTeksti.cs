using System;
using System.Collections.Generic;

namespace asiakashallinta
{
	/// <summary>
	/// One Text element of a language file: its value and the attributes it was given (for example
	/// asiakastyyppi="1"). FormElement.AnnaTeksti picks the text whose attributes match the
	/// parameters of Language.Translate.
	/// </summary>
	public class KieliTekstiTeksti
	{
		public string arvo = "";

		public Dictionary<string, string> parametrit = new Dictionary<string, string>();

		/// <summary>
		/// True when the parameters ("nimi=arvo", several separated by commas; null or "" for
		/// none) are exactly this text's attributes.
		/// </summary>
		public bool tarkistaParametrit(string haetut)
		{
			int maara = 0;
			if (!String.IsNullOrEmpty(haetut))
			{
				foreach (string pari in haetut.Split(','))
				{
					int i = pari.IndexOf('=');
					string nimi = (i < 0 ? pari : pari.Substring(0, i)).Trim();
					string arvo_ = i < 0 ? "" : pari.Substring(i + 1).Trim();
					string oma;
					if (!parametrit.TryGetValue(nimi, out oma) || oma != arvo_)
						return false;
					maara++;
				}
			}
			return maara == parametrit.Count;
		}
	}
}
