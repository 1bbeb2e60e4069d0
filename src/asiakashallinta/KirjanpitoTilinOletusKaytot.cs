/*
 * Builds ten translated default-use labels, keys oletuskaytto_0 to oletuskaytto_9, in index order.
 */
using System;
using System.Collections.Generic;

namespace asiakashallinta {
	public class KirjanpitoTilinOletusKaytot : List<String> {
		public KirjanpitoTilinOletusKaytot() {
			
			for (int i = 0; i < 10; i++) {
				this.Add(Language.Translate("KirjanpitoTili", "oletuskaytto_" + i));
			}
			
		}
	}
}
