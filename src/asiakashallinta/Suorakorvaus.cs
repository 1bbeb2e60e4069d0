/*
 * Holds one Suorakorvaus record with its text, bank and date fields, and converts it to and from a
 * DataRow. It exposes the id, timestamp and deletion flag used by synchronization. Its rows live
 * in Rivit, which neither lueDataRow nor annaDataRow touches, so they must be attached separately.
 * The three total methods sum the Kustannukset, Korvaus and Omavastuu of those rows. It overrides
 * none of the dependency methods that SuorakorvausRivi overrides.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace asiakashallinta
{
	public class Suorakorvaus : Tietotyyppi
	{
		#region Muuttujat
		/// <summary>
		/// Primary key; annaIdSarakkeenNimi reports its column name.
		/// </summary>
		private int suorakorvaus_id;
        
        /// <summary>
        /// The string fields have no initializer, so they stay null until set.
        /// </summary>
        private string antaja_nimi_puh;
        
        private string osoite;
        
        private string iban_tilinro;
        
        private string tunniste;
        
        private string laatija_nimi_puh;
        
        private string bic_pankkitunniste;
        
        private string viitenro;
        
        /// <summary>
        /// Starts at DateTime.MinValue, which annaDataRow writes as 0001-01-01T00:00:00 if it is
        /// never set.
        /// </summary>
        private DateTime paivamaara;
        
        private int lukittu;
        
        private DateTime aikatunniste;
        
        private int poistettu;
        
        /// <summary>
        /// Stays null until Rivit is assigned; the totals treat null as having no rows.
        /// </summary>
        private List< SuorakorvausRivi> rivit;

        #endregion
         #region Rakentajat
        public Suorakorvaus ()
		{
        }
        /// <summary>
        /// Loads the fields only; Rivit remains null.
        /// </summary>
        public Suorakorvaus (System.Data.DataRow row)
		{
			lueDataRow(row);
        }
        #endregion
    
 

        #region DataTableHandling
        /// <summary>
        /// Numeric cells are parsed from their string form. A column name missing from row makes
        /// the DataRow indexer throw an ArgumentException.
        /// </summary>
        public override void lueDataRow (System.Data.DataRow row)
		{
			Suorakorvaus_id = 	Convert.ToInt32(row["suorakorvaus_id"].ToString());
			Antaja_nimi_puh = row["antaja_nimi_puh"].ToString();
			Osoite = row["osoite"].ToString();
			Iban_tilinro = row["iban_tilinro"].ToString();
			Tunniste = row["tunniste"].ToString();
			Laatija_nimi_puh = row["laatija_nimi_puh"].ToString();
			Bic_pankkitunniste = row["bic_pankkitunniste"].ToString();
			Viitenro = row["viitenro"].ToString();
			Paivamaara = 	Convert.ToDateTime(row["paivamaara"]);
			Lukittu = 	Convert.ToInt32(row["lukittu"].ToString());
			Aikatunniste = 	Convert.ToDateTime(row["aikatunniste"]);
			Poistettu = 	Convert.ToInt32(row["poistettu"].ToString());
		}
		
        
        public override System.Data.DataRow annaDataRow ()
        {
            return annaDataRow(SessionManager.annaTaulu(GetType()));
        }
        
        /// <summary>
        /// The row is not added to taulu. Both dates are written in the "s" pattern, so fractions
        /// of a second are dropped.
        /// </summary>
        public override System.Data.DataRow annaDataRow (System.Data.DataTable taulu)
        {
            System.Data.DataRow row=taulu.NewRow();
			row["suorakorvaus_id"] = suorakorvaus_id;
			row["antaja_nimi_puh"] = antaja_nimi_puh;
			row["osoite"] = osoite;
			row["iban_tilinro"] = iban_tilinro;
			row["tunniste"] = tunniste;
			row["laatija_nimi_puh"] = laatija_nimi_puh;
			row["bic_pankkitunniste"] = bic_pankkitunniste;
			row["viitenro"] = viitenro;
			row["paivamaara"] = paivamaara.ToString("s");
			row["lukittu"] = lukittu;
			row["aikatunniste"] = aikatunniste.ToString("s");
			row["poistettu"] = poistettu;
			return row;
        }
        
        #endregion
    
        #region Synkronisaatio
        
		public override int annaId()
		{
			return Suorakorvaus_id;
		}
		
        /// <summary>
        /// Sets the key field directly, bypassing the Suorakorvaus_id setter.
        /// </summary>
        public override void asetaId (int uusiId)
		{
			suorakorvaus_id = uusiId;
		}
		
        /// <summary>
        /// Reports the key column name, matching the suorakorvaus_id field rather than an id
        /// column.
        /// </summary>
        public override string annaIdSarakkeenNimi ()
		{
			return "Suorakorvaus_id";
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
		
		#endregion
    
    
    	#region Apumetodit
    	
		/// <summary>
		/// Returns 0 for a null or empty Rivit; for example, rows with 120.0 and 30.5 give 150.5.
		/// </summary>
		public double kustannuksetYht()
		{
			double yht = 0;
			if (Rivit == null)
			return 0;
			foreach(SuorakorvausRivi r in Rivit)
				yht += r.Kustannukset;
			return yht;
		}
		
		/// <summary>
		/// Same summation over Korvaus, with the same 0 result for null or empty Rivit.
		/// </summary>
		public double korvausYht()
		{
			double yht = 0;
			if (Rivit == null)
			return 0;
			foreach(SuorakorvausRivi r in Rivit)
				yht += r.Korvaus;
			return yht;
		}
		
		/// <summary>
		/// Same summation over Omavastuu.
		/// </summary>
		public double omavastuuYht()
		{
			double yht = 0;
			if (Rivit == null)
			return 0;
			foreach(SuorakorvausRivi r in Rivit)
				yht += r.Omavastuu;
			return yht;
		}

		#endregion
    
        #region Getterit ja setterit
		public int Suorakorvaus_id
		{
			get{ return this.suorakorvaus_id; }
			set{ this.suorakorvaus_id =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Antaja_nimi_puh
		{
			get{ return this.antaja_nimi_puh; }
			set{ this.antaja_nimi_puh =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Osoite
		{
			get{ return this.osoite; }
			set{ this.osoite =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Iban_tilinro
		{
			get{ return this.iban_tilinro; }
			set{ this.iban_tilinro =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Tunniste
		{
			get{ return this.tunniste; }
			set{ this.tunniste =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Laatija_nimi_puh
		{
			get{ return this.laatija_nimi_puh; }
			set{ this.laatija_nimi_puh =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Bic_pankkitunniste
		{
			get{ return this.bic_pankkitunniste; }
			set{ this.bic_pankkitunniste =  AppHelpers.NullSafeSetter(value); }
		}
		
        public string Viitenro
		{
			get{ return this.viitenro; }
			set{ this.viitenro =  AppHelpers.NullSafeSetter(value); }
		}
		
        public DateTime Paivamaara
		{
			get{ return this.paivamaara; }
			set{ this.paivamaara =  AppHelpers.NullSafeSetter(value); }
		}
		
        public int Lukittu
		{
			get{ return this.lukittu; }
			set{ this.lukittu =  AppHelpers.NullSafeSetter(value); }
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
        /// Unlike the other properties, this setter skips NullSafeSetter and stores the list
        /// reference itself, so later changes to the caller's list show up in the totals.
        /// </summary>
        public List<SuorakorvausRivi> Rivit
		{
			get{ return rivit;}
			set{rivit = value;}
		}
		#endregion
	}
}
