/*
 * Aukiolo keeps a start and end DateTime for each of the seven weekdays, tied to a Toimipiste id,
 * with a Poistettu flag and an Aikatunniste timestamp. lueDataRow fills the object from a
 * System.Data.DataRow by column name, parsing every value from its string form. annaDataRow does
 * the reverse: it writes each field into a new row of a given DataTable, or of the table
 * SessionManager returns for this type, with dates as sortable strings. annaAlku and annaLoppu
 * pick the stored time for a date's weekday. The remaining Tietotyyppi overrides expose the id,
 * timestamp, deleted flag and Toimipiste dependency, and paivitaRiippuvuus swaps a local
 * Toimipiste id for a network one.
 */
namespace asiakashallinta {
	public class Aukiolo : Tietotyyppi {
		//Uuden aukiolon luonti
		public Aukiolo() {
			// A new object starts with id -1; the DataRow constructor takes its id from the data
			// instead.
			aukiolo_id = -1;
		}

		//Suoraan tietokannasta haetun olion luonti, ei edellyttäne että data
		//on oikeassa järjestyksessä
		public Aukiolo(System.Data.DataRow rivi) {
			lueDataRow(rivi);
		}


		public override void lueDataRow(System.Data.DataRow rivi) {
			// Each cell goes through ToString before Convert, so a DBNull cell becomes an empty
			// string and Convert.ToInt32 or Convert.ToDateTime throws FormatException; a missing
			// column makes the DataRow indexer throw.
			Aukiolo_id = System.Convert.ToInt32(rivi["aukiolo_id"].ToString());
			Toimipiste_id = System.Convert.ToInt32(rivi["toimipiste_id"].ToString());
			Ma_alkaa = System.Convert.ToDateTime(rivi["ma_alkaa"].ToString());
			Ma_loppuu = System.Convert.ToDateTime(rivi["ma_loppuu"].ToString());
			Ti_alkaa = System.Convert.ToDateTime(rivi["ti_alkaa"].ToString());
			Ti_loppuu = System.Convert.ToDateTime(rivi["ti_loppuu"].ToString());
			Ke_alkaa = System.Convert.ToDateTime(rivi["ke_alkaa"].ToString());
			Ke_loppuu = System.Convert.ToDateTime(rivi["ke_loppuu"].ToString());
			To_alkaa = System.Convert.ToDateTime(rivi["to_alkaa"].ToString());
			To_loppuu = System.Convert.ToDateTime(rivi["to_loppuu"].ToString());
			Pe_alkaa = System.Convert.ToDateTime(rivi["pe_alkaa"].ToString());
			Pe_loppuu = System.Convert.ToDateTime(rivi["pe_loppuu"].ToString());
			La_alkaa = System.Convert.ToDateTime(rivi["la_alkaa"].ToString());
			La_loppuu = System.Convert.ToDateTime(rivi["la_loppuu"].ToString());
			Su_alkaa = System.Convert.ToDateTime(rivi["su_alkaa"].ToString());
			Su_loppuu = System.Convert.ToDateTime(rivi["su_loppuu"].ToString());
			Poistettu = System.Convert.ToInt32(rivi["poistettu"].ToString());
			Aikatunniste = System.Convert.ToDateTime(rivi["aikatunniste"].ToString());
		}

		public override System.Data.DataRow annaDataRow() {
			// The table comes from SessionManager keyed by the runtime type, so the new row has
			// the columns that table defines.
			return annaDataRow(SessionManager.annaTaulu(this.GetType()));
		}

		public override System.Data.DataRow annaDataRow(System.Data.DataTable taulu) {
			// NewRow returns a detached row with the table's schema; it is not added to the table
			// here.
			var dr = taulu.NewRow();

			dr["aukiolo_id"] = this.aukiolo_id;
			dr["toimipiste_id"] = this.toimipiste_id;
			//Tarkkuuden pakottamisella sekunteihin saadaan MySQL:n kaatuminen pois käytöstä, kun päivämäärä annetaan parametrisoituna
			dr["ma_alkaa"] = this.ma_alkaa.ToString("s");
			dr["ma_loppuu"] = this.ma_loppuu.ToString("s");
			dr["ti_alkaa"] = this.ti_alkaa.ToString("s");
			dr["ti_loppuu"] = this.ti_loppuu.ToString("s");
			dr["ke_alkaa"] = this.ke_alkaa.ToString("s");
			dr["ke_loppuu"] = this.ke_loppuu.ToString("s");
			dr["to_alkaa"] = this.to_alkaa.ToString("s");
			dr["to_loppuu"] = this.to_loppuu.ToString("s");
			dr["pe_alkaa"] = this.pe_alkaa.ToString("s");
			dr["pe_loppuu"] = this.pe_loppuu.ToString("s");
			dr["la_alkaa"] = this.la_alkaa.ToString("s");
			dr["la_loppuu"] = this.la_loppuu.ToString("s");
			dr["su_alkaa"] = this.su_alkaa.ToString("s");
			dr["su_loppuu"] = this.su_loppuu.ToString("s");
			dr["poistettu"] = this.poistettu;
			// The timestamp is also cut to whole seconds, so the row holds e.g.
			// 2024-03-05T14:07:09 even if aikatunniste in memory has a fractional part; an unset
			// timestamp is written as 0001-01-01T00:00:00.
			dr["aikatunniste"] = this.aikatunniste.ToString("s");

			return dr;
		}

		//Annetaan varauksen tekemistä varten päivän aukiolon alkamisajankohta
		public System.DateTime annaAlku(System.DateTime paiva) {
			// Only the weekday of paiva is used; the returned value keeps its own stored date, so
			// for a Tuesday with default fields the result is 2000-01-01 08:00.
			switch(paiva.DayOfWeek) {
				case System.DayOfWeek.Sunday: return this.su_alkaa;
				case System.DayOfWeek.Monday: return this.ma_alkaa;
				case System.DayOfWeek.Tuesday: return this.ti_alkaa;
				case System.DayOfWeek.Wednesday: return this.ke_alkaa;
				case System.DayOfWeek.Thursday: return this.to_alkaa;
				case System.DayOfWeek.Friday: return this.pe_alkaa;
				case System.DayOfWeek.Saturday: return this.la_alkaa;
				// DayOfWeek from a DateTime is always one of the seven cases, so this fallback,
				// matching the weekday default start, is not reached for valid dates.
				default: return new System.DateTime(2000, 01, 01, 8, 0, 0);
			} //switch
		} //annaAlku

		//Annetaan varauksen tekemistä varten päivän aukiolon loppumisajankohta
		public System.DateTime annaLoppu(System.DateTime paiva) {
			switch(paiva.DayOfWeek) {
				case System.DayOfWeek.Sunday: return this.su_loppuu;
				case System.DayOfWeek.Monday: return this.ma_loppuu;
				case System.DayOfWeek.Tuesday: return this.ti_loppuu;
				case System.DayOfWeek.Wednesday: return this.ke_loppuu;
				case System.DayOfWeek.Thursday: return this.to_loppuu;
				case System.DayOfWeek.Friday: return this.pe_loppuu;
				case System.DayOfWeek.Saturday: return this.la_loppuu;
				// Fallback end time of 16:00 mirrors the default weekday closing time; like
				// annaAlku it is not reached for a DateTime's own DayOfWeek.
				default: return new System.DateTime(2000, 01, 01, 16, 0, 0);
			} //switch
		} //annaLoppu

		public override int annaId() {
			return aukiolo_id;
		}

		public override void asetaId(int uusiId) {
			this.aukiolo_id = uusiId;
		}

		public override string annaIdSarakkeenNimi() {
			return "Aukiolo_id";
		}

		public override System.DateTime annaAikatunniste() {
			return aikatunniste;
		}

		public override int annaPoistettu() {
			return poistettu;
		}

		public override void asetaAikatunniste(System.DateTime uusiAikatunniste) {
			aikatunniste = uusiAikatunniste;
		}

		public override void paivitaRiippuvuus(System.Type tyyppi, int lokaaliId, int nettiId) {
			// Only a Toimipiste dependency with a matching id is rewritten: with Toimipiste_id 5,
			// lokaaliId 5 and nettiId 120 the field becomes 120; any other type or id leaves it
			// unchanged.
			if (tyyppi == typeof(Toimipiste) && this.Toimipiste_id == lokaaliId) {
				this.Toimipiste_id = nettiId;
			} //if
		} //paivitaRiippuvuus

		//Palautetaan tyypin riippuvuudet
		public override System.Collections.Generic.List<System.Type> annaRiippuvuudet() {
			// A new list is built on each call and holds just the single Toimipiste type.
			var lista = new System.Collections.Generic.List<System.Type>();

			lista.Add(typeof(Toimipiste));

			return lista;
		} //annaRiippuvuudet

		public override bool onkoSynkronoitavissa() {
			// Returns true for a Toimipiste_id of -1 or more; e.g. a fresh object with
			// toimipiste_id 0 gives true, while -2 gives false.
			return this.Toimipiste_id > -2;
		}


		//Propertyt
		public System.DateTime Su_loppuu {
			get { return su_loppuu; }
			// Every property setter in this class passes the value through
			// AppHelpers.NullSafeSetter before storing it in its field.
			set { su_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Su_alkaa {
			get { return su_alkaa; }
			set { su_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime La_loppuu {
			get { return la_loppuu; }
			set { la_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime La_alkaa {
			get { return la_alkaa; }
			set { la_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Pe_loppuu {
			get { return pe_loppuu; }
			set { pe_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Pe_alkaa {
			get { return pe_alkaa; }
			set { pe_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime To_loppuu {
			get { return to_loppuu; }
			set { to_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime To_alkaa {
			get { return to_alkaa; }
			set { to_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Ke_loppuu {
			get { return ke_loppuu; }
			set { ke_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Ke_alkaa {
			get { return ke_alkaa; }
			set { ke_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Ti_loppuu {
			get { return ti_loppuu; }
			set { ti_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Ti_alkaa {
			get { return ti_alkaa; }
			set { ti_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Ma_loppuu {
			get { return ma_loppuu; }
			set { ma_loppuu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Ma_alkaa {
			get { return ma_alkaa; }
			set { ma_alkaa = AppHelpers.NullSafeSetter(value); }
		}

		public int Toimipiste_id {
			get { return toimipiste_id; }
			set { toimipiste_id = AppHelpers.NullSafeSetter(value); }
		}

		public int Aukiolo_id {
			get { return aukiolo_id; }
			set { aukiolo_id = AppHelpers.NullSafeSetter(value); }
		}

		public int Poistettu {
			get { return poistettu; }
			set { poistettu = AppHelpers.NullSafeSetter(value); }
		}

		public System.DateTime Aikatunniste {
			get { return aikatunniste; }
			set { aikatunniste = AppHelpers.NullSafeSetter(value); }
		}


		//Jäsenmuuttujat
		int aukiolo_id;
		/// <summary>
		/// Stays 0 until set through Toimipiste_id or read from a row.
		/// </summary>
		int toimipiste_id;
		/// <summary>
		/// Monday to Friday default to 08:00 start and 16:00 end, both on 2000-01-01.
		/// </summary>
		System.DateTime ma_alkaa = new System.DateTime(2000, 01, 01, 8, 0, 0);
		System.DateTime ma_loppuu = new System.DateTime(2000, 01, 01, 16, 0, 0);
		System.DateTime ti_alkaa = new System.DateTime(2000, 01, 01, 8, 0, 0);
		System.DateTime ti_loppuu = new System.DateTime(2000, 01, 01, 16, 0, 0);
		System.DateTime ke_alkaa = new System.DateTime(2000, 01, 01, 8, 0, 0);
		System.DateTime ke_loppuu = new System.DateTime(2000, 01, 01, 16, 0, 0);
		System.DateTime to_alkaa = new System.DateTime(2000, 01, 01, 8, 0, 0);
		System.DateTime to_loppuu = new System.DateTime(2000, 01, 01, 16, 0, 0);
		System.DateTime pe_alkaa = new System.DateTime(2000, 01, 01, 8, 0, 0);
		System.DateTime pe_loppuu = new System.DateTime(2000, 01, 01, 16, 0, 0);
		/// <summary>
		/// Saturday and Sunday default both start and end to AppConstants2.FarFutureDate instead of
		/// the weekday hours.
		/// </summary>
		System.DateTime la_alkaa = AppConstants2.FarFutureDate;
		System.DateTime la_loppuu = AppConstants2.FarFutureDate;
		System.DateTime su_alkaa = AppConstants2.FarFutureDate;
		System.DateTime su_loppuu = AppConstants2.FarFutureDate;
		/// <summary>
		/// Defaults to 0 and is written to the poistettu column as an integer.
		/// </summary>
		int poistettu;
		/// <summary>
		/// Defaults to DateTime.MinValue until set from a row or through asetaAikatunniste.
		/// </summary>
		System.DateTime aikatunniste;
	} //Aukiolo
} //asiakashallinta
