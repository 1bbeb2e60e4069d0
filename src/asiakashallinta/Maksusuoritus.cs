/*
 * Holds one payment record and converts it to and from a DataRow whose columns match its fields
 * one for one. The synchronization overrides expose its id, timestamp and deletion flag and name
 * Asiakas and Lasku as the types it depends on. When such a dependency's id changes from lokaaliId
 * to nettiId, they rewrite Maksaja_id or Lasku_id. onkoSynkronoitavissa checks both of those
 * references, and annaRiippuvuudellaWhere builds filter strings for finding payments by payer.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
	public class Maksusuoritus : Tietotyyppi
	{
		// Poistettu value of a deleted row.
		public const int POISTETTU_TOSI = 1;

		#region Muuttujat
		private int id;
        
        private int lasku_id;
        
        private int maksutapa_id;
        
        private int maksaja_id;
        
        /// <summary>
        /// Both dates are set to the construction time, so a new record carries the current moment
        /// until other dates are assigned.
        /// </summary>
        private DateTime kirjaus_paiva = DateTime.Now;
        
        private DateTime maksu_paiva = DateTime.Now;
        
        private double summa;
        
        /// <summary>
        /// Start as empty strings, so a freshly built record writes "" rather than null into the
        /// row.
        /// </summary>
        private string arkistointitunnus = "";
        
        private string selite = "";
        
        private int kassa;
        
        private DateTime aikatunniste;
        
        /// <summary>
        /// A new record has 0 here, not POISTETTU_TOSI.
        /// </summary>
        private int poistettu;
        
        /// <summary>
        /// Kirjanpitorivit
        /// </summary>
        public IList<KirjanpitoTapahtumaRivi> kp_rivit;

        #endregion
         #region Rakentajat



		public Maksusuoritus()
		{
        }

        public Maksusuoritus(System.Data.DataRow row)
		{
			lueDataRow(row);
        }

		/// <summary>
		/// Copies the business fields from vanha. Id, Aikatunniste, Poistettu and kp_rivit stay at
		/// their defaults, so the copy does not share the original's identity or sync state.
		/// </summary>
		public Maksusuoritus(Maksusuoritus vanha)
		{
			Lasku_id = vanha.Lasku_id;
			Maksutapa_id = vanha.Maksutapa_id;
			Maksaja_id = vanha.Maksaja_id;
			Kirjaus_paiva = vanha.Kirjaus_paiva;
			Maksu_paiva = vanha.Maksu_paiva;
			Summa = vanha.Summa;
			Arkistointitunnus = vanha.Arkistointitunnus;
			Selite = vanha.Selite;
			Kassa = vanha.Kassa;
		}
        #endregion
    
 

        #region DataTableHandling
        /// <summary>
        /// Numeric cells are turned into strings and then parsed. A DBNull cell becomes "" and
        /// makes Convert throw a FormatException. Date cells are converted directly.
        /// </summary>
        public override void lueDataRow (System.Data.DataRow row)
		{
			Id = 	Convert.ToInt32(row["id"].ToString());
			Lasku_id = 	Convert.ToInt32(row["lasku_id"].ToString());
			Maksutapa_id = 	Convert.ToInt32(row["maksutapa_id"].ToString());
			Maksaja_id = 	Convert.ToInt32(row["maksaja_id"].ToString());
			Kirjaus_paiva = 	Convert.ToDateTime(row["kirjaus_paiva"]);
			Maksu_paiva = 	Convert.ToDateTime(row["maksu_paiva"]);
			Summa = 	Convert.ToDouble(row["summa"].ToString());
			Arkistointitunnus = row["arkistointitunnus"].ToString();
			Selite = row["selite"].ToString();
			Kassa = 	Convert.ToInt32(row["kassa"].ToString());
			Aikatunniste = 	Convert.ToDateTime(row["aikatunniste"]);
			Poistettu = 	Convert.ToInt32(row["poistettu"].ToString());
		}
		
        
        /// <summary>
        /// Builds the row against the table that SessionManager returns for this type.
        /// </summary>
        public override System.Data.DataRow annaDataRow ()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }
        
        /// <summary>
        /// NewRow gives a row with the table's schema but does not add it to taulu; the caller has
        /// to add it. Dates use the "s" pattern (yyyy-MM-ddTHH:mm:ss), so fractions of a second are
        /// lost on a round trip.
        /// </summary>
        public override System.Data.DataRow annaDataRow (System.Data.DataTable taulu)
        {
            System.Data.DataRow row=taulu.NewRow();
			row["id"] = id;
			row["lasku_id"] = lasku_id;
			row["maksutapa_id"] = maksutapa_id;
			row["maksaja_id"] = maksaja_id;
			row["kirjaus_paiva"] = kirjaus_paiva.ToString("s");
			row["maksu_paiva"] = maksu_paiva.ToString("s");
			row["summa"] = summa;
			row["arkistointitunnus"] = arkistointitunnus;
			row["selite"] = selite;
			row["kassa"] = kassa;
			row["aikatunniste"] = aikatunniste.ToString("s");
			row["poistettu"] = poistettu;
			return row;
        }
        
        #endregion
    
        #region Synkronisaatio
        
		public override int annaId()
		{
			return Id;
		}
		
        /// <summary>
        /// Writes the field directly, bypassing the Id setter.
        /// </summary>
        public override void asetaId (int uusiId)
		{
			id = uusiId;
		}
		
        public override System.DateTime annaAikatunniste ()
		{
			return aikatunniste;
		}
		
        public override int annaPoistettu ()
		{
			return poistettu;
		}
		
        public override void asetaAikatunniste (System.DateTime uusiAikatunniste)
		{
			aikatunniste = uusiAikatunniste;
		}
		
        /// <summary>
        /// Only Maksaja_id reacts to Asiakas and only Lasku_id reacts to Lasku. The early return
        /// keeps an Asiakas update away from Lasku_id, and other types are ignored. For example,
        /// with Maksaja_id 5, the call (Asiakas, 5, 120) sets it to 120.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
			if (riippuvuusTyyppi == typeof(Asiakas))
			{
				if (Maksaja_id == lokaaliId)
					Maksaja_id = nettiId;
				return;
			}
			
			if (riippuvuusTyyppi == typeof(Lasku))
			{
				if (Lasku_id == lokaaliId)
					Lasku_id = nettiId;
			}
			
        }

        /// <summary>
        /// Builds a fresh list on each call.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
			List<Type> tyypit = new List<Type>();
			tyypit.Add(typeof(Asiakas));
			tyypit.Add(typeof(Lasku));
			return tyypit;
        }
        
		/// <summary>
		/// True only when both Lasku_id and Maksaja_id are above -2; for example, Lasku_id 7 with
		/// Maksaja_id -2 gives false.
		/// </summary>
		public override bool onkoSynkronoitavissa()
		{
			if (Lasku_id > -2)
				return Maksaja_id > -2;
			return false;
		}
		
		
		/// <summary>
		/// For Asiakas it returns two conditions on Maksaja_id, one bare and one prefixed with
		/// "olio.", with id embedded as text. For any other type, Lasku included, it returns null.
		/// </summary>
		public override string[] annaRiippuvuudellaWhere(Type tyyppi, int id)
		{
			if (tyyppi == typeof(Asiakas))
				return new string[]{ "Maksaja_id = " + id, "olio.Maksaja_id = " + id };
			return null;
		}

		#endregion
    
    
    	#region Getterit ja setterit
		/// <summary>
		/// Every setter passes the value through AppHelpers.NullSafeSetter; only asetaId and
		/// asetaAikatunniste write the fields without it.
		/// </summary>
		public int Id
		{
			get{ return this.id; }
			set{ this.id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Lasku_id
		{
			get{ return this.lasku_id; }
			set{ this.lasku_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Maksutapa_id
		{
			get{ return this.maksutapa_id; }
			set{ this.maksutapa_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Maksaja_id
		{
			get{ return this.maksaja_id; }
			set{ this.maksaja_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public DateTime Kirjaus_paiva
		{
			get{ return this.kirjaus_paiva; }
			set{ this.kirjaus_paiva =  AppHelpers.NullSafeSetter(value); }
		}
		
        public DateTime Maksu_paiva
		{
			get{ return this.maksu_paiva; }
			set{ this.maksu_paiva =  AppHelpers.NullSafeSetter(value); }
		}
		
        public double Summa
		{
			get{ return this.summa; }
			set{ this.summa =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Arkistointitunnus
		{
			get{ return this.arkistointitunnus; }
			set{ this.arkistointitunnus =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Selite
		{
			get{ return this.selite; }
			set{ this.selite =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Kassa
		{
			get{ return this.kassa; }
			set{ this.kassa =  AppHelpers.NullSafeSetter(value); }
		}
		
        public DateTime Aikatunniste
		{
			get{ return this.aikatunniste; }
			set{ this.aikatunniste =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Poistettu
		{
			get{ return this.poistettu; }
			set{ this.poistettu =  AppHelpers.NullSafeSetter(value); }
		}
		#endregion
	}
}
