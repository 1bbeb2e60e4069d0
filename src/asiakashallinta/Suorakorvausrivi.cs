/*
 * Holds one row belonging to a Suorakorvaus, linked by Suorakorvaus_id, and converts it to and
 * from a DataRow with one column per field. Suorakorvaus sums the Kustannukset, Korvaus and
 * Omavastuu values of these rows into its totals. For synchronization the row depends only on
 * Suorakorvaus. When that parent's id changes from lokaaliId to nettiId, the link is rewritten.
 * onkoSynkronoitavissa reports false until the parent id is above -2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using asiakashallinta;

namespace asiakashallinta
{
	public class SuorakorvausRivi : Tietotyyppi
	{
		#region Muuttujat
		/// <summary>
		/// The row's own key, named by annaIdSarakkeenNimi.
		/// </summary>
		private int suorakorvausrivi_id;
        
        /// <summary>
        /// Parent key and the only field that paivitaRiippuvuus rewrites.
        /// </summary>
        private int suorakorvaus_id;
        
        /// <summary>
        /// Stored and carried through the row conversion, but never remapped: Asiakas is not among
        /// annaRiippuvuudet.
        /// </summary>
        private int asiakas_id;
        
        private int tapahtuma_id;
        
        private int tyyppi;
        
        private int numero;
        
        /// <summary>
        /// Both dates start at DateTime.MinValue when they are not loaded from a row.
        /// </summary>
        private DateTime kateismaksu_paiva;
        
        private DateTime tilisiirron_erapaiva;
        
        private double kustannukset;
        
        private double korvaus;
        
        private double omavastuu;
        
        private DateTime aikatunniste;
        
        private int poistettu;
        /// <summary>
        /// Object reference that neither lueDataRow nor annaDataRow touches. It is not persisted
        /// and stays null after loading until assigned.
        /// </summary>
        private Asiakas asiakas;

        #endregion
         #region Rakentajat
        public SuorakorvausRivi ()
		{
        }
        public SuorakorvausRivi (System.Data.DataRow row)
		{
			lueDataRow(row);
        }
        #endregion
    
 

        #region DataTableHandling
        public override void lueDataRow (System.Data.DataRow row)
		{
			Suorakorvausrivi_id = 	Convert.ToInt32(row["suorakorvausrivi_id"].ToString());
			Suorakorvaus_id = 	Convert.ToInt32(row["suorakorvaus_id"].ToString());
			Asiakas_id = 	Convert.ToInt32(row["asiakas_id"].ToString());
			Tapahtuma_id = 	Convert.ToInt32(row["tapahtuma_id"].ToString());
			Tyyppi = 	Convert.ToInt32(row["tyyppi"].ToString());
			Numero = 	Convert.ToInt32(row["numero"].ToString());
			Kateismaksu_paiva = 	Convert.ToDateTime(row["kateismaksu_paiva"]);
			Tilisiirron_erapaiva = 	Convert.ToDateTime(row["tilisiirron_erapaiva"]);
			Kustannukset = 	Convert.ToDouble(row["kustannukset"].ToString());
			Korvaus = 	Convert.ToDouble(row["korvaus"].ToString());
			Omavastuu = 	Convert.ToDouble(row["omavastuu"].ToString());
			Aikatunniste = 	Convert.ToDateTime(row["aikatunniste"]);
			Poistettu = 	Convert.ToInt32(row["poistettu"].ToString());
		}
		
        
        public override System.Data.DataRow annaDataRow ()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }
        
        /// <summary>
        /// The row is not added to taulu; all three dates use the "s" pattern, which drops
        /// fractions of a second.
        /// </summary>
        public override System.Data.DataRow annaDataRow (System.Data.DataTable taulu)
        {
            System.Data.DataRow row=taulu.NewRow();
			row["suorakorvausrivi_id"] = suorakorvausrivi_id;
			row["suorakorvaus_id"] = suorakorvaus_id;
			row["asiakas_id"] = asiakas_id;
			row["tapahtuma_id"] = tapahtuma_id;
			row["tyyppi"] = tyyppi;
			row["numero"] = numero;
			row["kateismaksu_paiva"] = kateismaksu_paiva.ToString("s");
			row["tilisiirron_erapaiva"] = tilisiirron_erapaiva.ToString("s");
			row["kustannukset"] = kustannukset;
			row["korvaus"] = korvaus;
			row["omavastuu"] = omavastuu;
			row["aikatunniste"] = aikatunniste.ToString("s");
			row["poistettu"] = poistettu;
			return row;
        }
        
        #endregion
    
        #region Synkronisaatio
        
		public override int annaId()
		{
			return Suorakorvausrivi_id;
		}
		
        /// <summary>
        /// Writes the key field directly, bypassing its setter.
        /// </summary>
        public override void asetaId (int uusiId)
		{
			suorakorvausrivi_id = uusiId;
		}
		
        public override string annaIdSarakkeenNimi ()
		{
			return "Suorakorvausrivi_id";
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
        /// Only a Suorakorvaus update matters. For example, a row with Suorakorvaus_id -5 and the
        /// call (Suorakorvaus, -5, 42) gets 42, while an Asiakas call changes nothing.
        /// </summary>
        public override void paivitaRiippuvuus(Type riippuvuusTyyppi, int lokaaliId, int nettiId)
        {
			if(riippuvuusTyyppi == typeof(Suorakorvaus))
			{
				if(Suorakorvaus_id == lokaaliId)
					Suorakorvaus_id = nettiId;
			}
			
        }

        /// <summary>
        /// A fresh list on each call, holding only Suorakorvaus.
        /// </summary>
        public override List<Type> annaRiippuvuudet()
        {
			List<Type> tyypit = new List<Type>();
			tyypit.Add(typeof(Suorakorvaus));
			return tyypit;
        }
        
		/// <summary>
		/// For example, Suorakorvaus_id -1 gives true and -2 gives false.
		/// </summary>
		public override bool onkoSynkronoitavissa()
		{
			return Suorakorvaus_id > -2;
		}

		#endregion
    
    
    	#region Getterit ja setterit
		public int Suorakorvausrivi_id
		{
			get{ return this.suorakorvausrivi_id; }
			set{ this.suorakorvausrivi_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Suorakorvaus_id
		{
			get{ return this.suorakorvaus_id; }
			set{ this.suorakorvaus_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Asiakas_id
		{
			get{ return this.asiakas_id; }
			set{ this.asiakas_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Tapahtuma_id
		{
			get{ return this.tapahtuma_id; }
			set{ this.tapahtuma_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Tyyppi
		{
			get{ return this.tyyppi; }
			set{ this.tyyppi =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Numero
		{
			get{ return this.numero; }
			set{ this.numero =  AppHelpers.NullSafeSetter(value); }
		}
		
        public DateTime Kateismaksu_paiva
		{
			get{ return this.kateismaksu_paiva; }
			set{ this.kateismaksu_paiva =  AppHelpers.NullSafeSetter(value); }
		}
		
        public DateTime Tilisiirron_erapaiva
		{
			get{ return this.tilisiirron_erapaiva; }
			set{ this.tilisiirron_erapaiva =  AppHelpers.NullSafeSetter(value); }
		}
		
        /// <summary>
        /// Summed together with Korvaus and Omavastuu by the total methods of Suorakorvaus.
        /// </summary>
        public double Kustannukset
		{
			get{ return this.kustannukset; }
			set{ this.kustannukset =  AppHelpers.NullSafeSetter(value); }
		}
		
        public double Korvaus
		{
			get{ return this.korvaus; }
			set{ this.korvaus =  AppHelpers.NullSafeSetter(value); }
		}
		
        public double Omavastuu
		{
			get{ return this.omavastuu; }
			set{ this.omavastuu =  AppHelpers.NullSafeSetter(value); }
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
		
        /// <summary>
        /// Stored directly, without NullSafeSetter; setting it does not change Asiakas_id.
        /// </summary>
        public Asiakas Asiakas
		{
			get{ return this.asiakas; }
			set{ this.asiakas =  value; }
		}
		#endregion
	}
}
