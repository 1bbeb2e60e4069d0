/*
 * Holds the booking id, branch id and paid value of an invoiced booking, converted from untyped
 * values. A value Convert.ToInt32 can't convert, such as DBNull or non-numeric text, becomes 0
 * instead of throwing, and null also gives 0.
 */
using System;

namespace asiakashallinta {
	public class LaskutettuVaraus {
		private int varaus_id;
		private int toimipiste_id;
		private int maksettu;
		
		public LaskutettuVaraus(object v_id, object tp_id, object m) {
			try {
				varaus_id = Convert.ToInt32(v_id);
			} catch (Exception) {
				varaus_id = 0;
			}
			try {
				toimipiste_id = Convert.ToInt32(tp_id);
			} catch (Exception) {
				toimipiste_id = 0;
			}
			try {
				maksettu = Convert.ToInt32(m);
			} catch (Exception) {
				maksettu = 0;
			}
		}
		
		public int Varaus_id {
			get { return varaus_id; }
			set { varaus_id = AppHelpers.NullSafeSetter(value); }
		}
		
		public int Toimipiste_id {
			get { return toimipiste_id; }
			set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
		}
		
		public int Maksettu {
			get { return maksettu; }
			set { maksettu = AppHelpers.NullSafeSetter(value); }
		}
	}
}
