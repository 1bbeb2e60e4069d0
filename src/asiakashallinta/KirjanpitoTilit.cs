using System;
using System.Collections.Generic;
using Utils;

namespace asiakashallinta {
	/// <summary>
	/// Kaikki kirjanpitotilit taulusta inittaava luokka joka myos huolehtii cachetuksesta.
	/// annaOletusKaytolla(int) palauttaa tilin antamalla sen oletuskaytto:n.
	/// AnnaTilit() palauttaa kaikki tilit listana, ensimmaisena tyhja valinta
	/// </summary>
	public class KirjanpitoTilit : List<KirjanpitoTili>	{
		/// <summary>
		/// Copies the shared cached list, so later edits to this instance do not touch the cache.
		/// </summary>
		public KirjanpitoTilit()
		{
			foreach (KirjanpitoTili ki in AnnaTilit())
			{
				this.Add(ki);
			}
		}
		
		public static List<KirjanpitoTili> tilit;
		/// <summary>
		/// Loads once and caches until NollaaTilit is called; accounts are sorted by Numero and a
		/// blank "not selected" entry is put first.
		/// </summary>
		public static List<KirjanpitoTili> AnnaTilit() {
			if (tilit == null) {
                IGeneerinenDAO<KirjanpitoTili> dao = SessionManager.annaYleisDAO<KirjanpitoTili>();
				tilit = dao.annaKaikki( false );
				tilit.Sort(delegate(KirjanpitoTili t1, KirjanpitoTili t2) { return t1.Numero.CompareTo(t2.Numero); });
				
				KirjanpitoTili t = new KirjanpitoTili();
				t.Nimi = " - Ei valittu - ";
				tilit.Insert(0, t);
			}
			return tilit;
		}
		
		public static void NollaaTilit() {
			tilit = null;
		}
		
		/// <summary>
		/// Returns the first account with the given default use, or null; the blank entry at index
		/// 0 is also compared.
		/// </summary>
		public static KirjanpitoTili annaOletusKaytolla( int kaytto ) {
			foreach (KirjanpitoTili kt in KirjanpitoTilit.AnnaTilit()) {
				if (kt.Oletus_kaytto == kaytto) {
					return kt;
				}
			}
			return null;
		}
	}
}
