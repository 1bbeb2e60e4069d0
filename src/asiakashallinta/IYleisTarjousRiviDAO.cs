using System.Collections.Generic;

namespace asiakashallinta
{
	public interface IYleisTarjousRiviDAO : IGeneerinenDAO<YleisTarjousRivi>
	{
		/// <summary>
		/// Returns up to 10 descriptions starting with alku, for autocompletion.
		/// </summary>
		List<string> haeSeliteEhdotukset(string alku);
		List<YleisTarjousRivi> haeTarjouksilla(List<YleisTarjous> lista);

	}
}
