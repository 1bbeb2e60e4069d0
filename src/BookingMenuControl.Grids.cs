/*
 * Loads booking data into two grids: reservations by time slot and workers. The reservation table
 * is either bound directly, with times as columns, or rebuilt cell by cell with ReservationColumn
 * and ReservationCell, with times as row headers. With HighlightNow, the slot holding the current
 * time gets a thicker divider. Selection checks look at the selected cells, varauksettaulu and
 * tekijattaulu before a booking, a break or a paste goes ahead, and a click selects every cell of
 * one reservation. Date changes go from the picker to kontrolleri.NavigateToDate.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;

using log4net;
using log4net.Config;

public partial class BookingMenuControl : System.Windows.Forms.UserControl {

	public void AsetaVarauksetGridiin( DataTable asetettava ) {

		log.Info("Debug: EnterFunc Varausnakyma.asetaVarauksetGridiin");
		// An empty table, a table with at most one column, or week view with an empty
		// comboBox_Asiakaspalvelija clears the grid and returns. In that case label_eiauki and
		// varauksettaulu are left as they were.
		if ((asetettava.Rows.Count == 0) || (asetettava.Columns.Count <= 1) || (AppSettings.WeekView && (comboBox_Asiakaspalvelija.Items.Count == 0))) {
			this.dataGridView_Varaukset.DataSource = null;
			this.dataGridView_Varaukset.Rows.Clear();
			this.dataGridView_Varaukset.Columns.Clear();
			return;
		}
		label_eiauki.Visible = false;
		// PaivitaScrollaus returns early while this is null, so scrolling works only after a table
		// has been stored here.
		this.varauksettaulu = asetettava;

		if (AppSettings.HorizontalView) {
			dataGridView_Varaukset.DataSource = null;
			dataGridView_Varaukset.DataSource = asetettava;

			if (AppSettings.HighlightNow) {
				foreach (DataGridViewColumn curColumn in dataGridView_Varaukset.Columns) {
					try {
						// The header must read "HH:mm": hours come from characters 0-1 and minutes
						// from 3-4. A header that does not parse throws, and the empty catch skips
						// that column.
						string time = Convert.ToString(curColumn.HeaderCell.Value);
						int tunti = Convert.ToInt32(time.Substring(0, 2));
						int minuutit = Convert.ToInt32(time.Substring(3, 2));
						TimeSpan sarakkeenAikaSpan = new TimeSpan(tunti, minuutit, 0);
						TimeSpan kohta = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
						TimeSpan lisattava = new TimeSpan(0, AppSettings.BookingUnit, 0);

						// Rounds the current time down to the start of its booking unit. With
						// BookingUnit 15 and a time of 10:37, it steps down to 10:30. The column
						// time is then tested with AppHelpers.IsInRange against the span from that
						// time to one unit later.
						while ((kohta.Minutes % AppSettings.BookingUnit) != 0) {
							kohta = kohta.Subtract(new TimeSpan(0, 1, 0));
						}

						if (AppHelpers.IsInRange(sarakkeenAikaSpan, kohta, sarakkeenAikaSpan.Add(lisattava))) {
							curColumn.DividerWidth = 2;
						}
					} catch (Exception) {
					}
				}
			}
		} else {
			// Keeps the width of the old first column so the rebuilt columns can get the same
			// width after the grid is cleared.
			int leveys = 0;
			if (dataGridView_Varaukset.Columns.Count > 0) {
				leveys = dataGridView_Varaukset.Columns[0].Width;
			}
			dataGridView_Varaukset.DataSource = null;
			dataGridView_Varaukset.Rows.Clear();
			dataGridView_Varaukset.Columns.Clear();
			// Every data column except "aika" becomes a grid column. The "aika" values become the
			// row headers.
			foreach (DataColumn curColumn in asetettava.Columns) {
				if (!curColumn.ColumnName.Equals("aika")) {
					ReservationColumn curGridColumn = new ReservationColumn();
					curGridColumn.Name = curColumn.ColumnName;
					curGridColumn.HeaderText = curColumn.Caption;
					dataGridView_Varaukset.Columns.Add(curGridColumn);
				}
			}
			foreach (DataRow curRow in asetettava.Rows) {
				DataGridViewRow row = new DataGridViewRow();
				// Copies the first ItemArray.Length - 1 values by position and leaves out the last
				// one. This matches the grid columns only when "aika" is the table's last column.
				for (int i = 0; i < curRow.ItemArray.Length - 1; i++) {
					ReservationCell curCell = new ReservationCell(this.dataGridView_Varaukset, i);
					curCell.Value = curRow[i];
					row.Cells.Add(curCell);
				}
				DataGridViewRowHeaderCell headercell = new DataGridViewRowHeaderCell();
				String aika = curRow["aika"].ToString();
				headercell.Value = aika;

				// Uses the same rounding as the horizontal branch, but marks a row with
				// DividerHeight 2 instead of a column.
				if (AppSettings.HighlightNow) {
					try {
						int tunti = Convert.ToInt32(aika.Substring(0, 2));
						int minuutit = Convert.ToInt32(aika.Substring(3, 2));
						TimeSpan sarakkeenAikaSpan = new TimeSpan(tunti, minuutit, 0);
						TimeSpan kohta = new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, 0);
						TimeSpan lisattava = new TimeSpan(0, AppSettings.BookingUnit, 0);

						while ((kohta.Minutes % AppSettings.BookingUnit) != 0)
						{
							kohta = kohta.Subtract(new TimeSpan(0, 1, 0));
						}

						if (AppHelpers.IsInRange(sarakkeenAikaSpan, kohta, sarakkeenAikaSpan.Add(lisattava))) {
							row.DividerHeight = 2;
						}
					} catch (Exception) {
					}
				}
				row.HeaderCell = headercell;
				dataGridView_Varaukset.Rows.Add(row);
			}
			// Fixed header width for the "HH:mm" time labels.
			dataGridView_Varaukset.RowHeadersWidth = 71;
			if (leveys > 0) {
				foreach (DataGridViewColumn curColumn in dataGridView_Varaukset.Columns) {
					if (curColumn.Width != leveys) {
						curColumn.Width = leveys;
					}
				}
			}
			dataGridView_Varaukset.RowHeadersVisible = true;
		}  // if-else AppSettings.HorizontalView

		log.Info( "Debug: ExitFunc Varausnakyma.asetaVarauksetGridiin" );
	}

	public void AsetaTyontekijatGridiin( DataTable tekijat ) {
		
		log.Info("Debug: EnterFunc Varausnakyma.asetaTyontekijatGridiin");
		
		// The worker grid is always cleared first, so an empty table leaves it blank. tekijattaulu
		// keeps its previous value in that case.
		this.dataGridView_Tekijat.DataSource = null;
		this.dataGridView_Tekijat.Rows.Clear();
		this.dataGridView_Tekijat.Columns.Clear();

		if ((tekijat.Rows.Count == 0) || (tekijat.Columns.Count == 0)) {
			nappula_paivita.Enabled = true;
			return;
		}
		
		// Appends a row with a null name and poissaolo false to the caller's own table. The worker
		// grid then has one more row than there are workers.
		if ((AppSettings.HorizontalView == true) && (AppSettings.Korjaa_varausnakyman_scrollaus == true) && (AppSettings.VelbeVo != true)) {
			DataRow curRow = tekijat.NewRow();
			curRow["nimi"] = null;
			curRow["poissaolo"] = false;
			tekijat.Rows.Add(curRow);
		}
		
		tekijattaulu = tekijat;
		
		dataGridView_Tekijat.DataSource = tekijat;
		
		// In vertical view, every worker column takes the width of the first reservation column.
		if ((AppSettings.HorizontalView == false) && (dataGridView_Varaukset.Columns.Count > 0)) {
			foreach (DataGridViewColumn curColumn in dataGridView_Tekijat.Columns)	{
				curColumn.Width = dataGridView_Varaukset.Columns[0].Width;
			}
		}
		// Re-enables the button that Nappula_paivitaClick disabled when it asked for the refresh.
		nappula_paivita.Enabled = true;
		
		log.Info("Debug: ExitFunc Varausnakyma.asetaTyontekijatGridiin");
	}
	
	public void AsetaPvm( DateTime paiva ) {

		paivitaPaivaLabel(paiva);
		
		// Sets the picker only when the date differs. Setting it can raise ValueChanged, which
		// DateTimePicker1ValueChanged handles.
		if (dateTimePicker1.Value.Date != paiva) {
			dateTimePicker1.Value = paiva;
		}
	}
	
	private void paivitaPaivaLabel(DateTime paiva) {
		if (AppSettings.WeekView == false) {
			// viikonpaivat is indexed by DayOfWeek, where Sunday is 0. Day view shows "( week N )
			// weekday dd.MM", and week view shows the week number with its start and end dates.
			label_paiva.Text = "( " + Language.Translate("Yleiset", "viikko") + " " + AnnaViikko(paiva) + " ) " + viikonpaivat[Convert.ToInt32(paiva.DayOfWeek)] + " " + paiva.ToString("dd.MM");
		} else {
			label_paiva.Text = Language.Translate("Yleiset", "viikko") + " " + AnnaViikko(paiva) + " ( " + WeekStart(paiva).ToString("d") + " - " + WeekEnd(paiva).ToString("d") + " )"; 
		}
	}
	
	public void PaivitaScrollaus( DateTime kohta ) {				
		// Times are zero-padded "HH:mm" strings, so a string comparison orders them correctly; for
		// example, "09:45" sorts before "10:00".
		String aika = kohta.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);
		if ((this.varauksettaulu == null) || (this.varauksettaulu.Columns.Count == 0)) {
			return;
		}
		try {
			// Every visible header at or before the given time sets the scroll position in turn,
			// so the last match wins. With headers 08:00, 08:30 and 09:00 and a time of 08:40, the
			// grid scrolls to 08:30.
			if (AppSettings.HorizontalView) {
				foreach (DataGridViewColumn col in this.dataGridView_Varaukset.Columns) {
					if ((col.HeaderText.CompareTo(aika) <= 0) && (col.Visible == true)) {
						this.dataGridView_Varaukset.FirstDisplayedScrollingColumnIndex = col.Index;
					}
				}
			} else {
				foreach (DataGridViewRow row in this.dataGridView_Varaukset.Rows) {
					if ((row.HeaderCell.Value.ToString().CompareTo(aika) <= 0) && (row.Visible == true)) {
						this.dataGridView_Varaukset.FirstDisplayedScrollingRowIndex = row.Index;
					}
				}
			}
		} catch (Exception ex) {
			log.Error("paivitaScrollaus: " + ex.ToString());
		}
	}
	
	public void PoistaVarauksetGrideista() {
		
		// Dropping the table disables PaivitaScrollaus until new data arrives. label_eiauki stays
		// visible until AsetaVarauksetGridiin hides it.
		this.varauksettaulu = null;
		this.dataGridView_Varaukset.DataSource = null;
		this.dataGridView_Tekijat.DataSource = null;
		label_eiauki.Visible = true;
		dataGridView_Varaukset.Rows.Clear();
		dataGridView_Varaukset.Columns.Clear();
		
		nappula_paivita.Enabled = true;
	}
	
	/// <summary>
	/// Returns true only if every selected cell is empty (DBNull), the location is open in week
	/// view, and no cell is refused by OnkoTyoryhmanUlkopuolella. When tarkistaIndeksi is set, all
	/// cells must also share one worker index: the row in horizontal view, the column in vertical
	/// view. ekaIndeksi starts at -2, meaning no cell has been seen yet.
	/// </summary>
	private bool tarkistaVaraaValittuihin( bool tarkistaIndeksi ) { 
		if ( (dataGridView_Varaukset.SelectedCells == null) || (dataGridView_Varaukset.SelectedCells.Count == 0) ) {
			return false;
		}
		int ekaIndeksi = -2;
		int currentIndeksi = -1;
		foreach (DataGridViewCell curCell in dataGridView_Varaukset.SelectedCells) {
			if (AppSettings.HorizontalView) {
				currentIndeksi = curCell.RowIndex;
				if (AppSettings.WeekView && !ToimipisteAuki(curCell.RowIndex, curCell.ColumnIndex)) {
					return false;
				}
			} else {
				currentIndeksi = curCell.ColumnIndex;
				if (AppSettings.WeekView && !ToimipisteAuki(curCell.ColumnIndex, curCell.RowIndex)) {
					return false;
				}
			}
			if (OnkoTyoryhmanUlkopuolella(curCell.RowIndex, curCell.ColumnIndex) == (int) enumTyoryhmaTarkistus.jatetaan) {
				return false;
			}
			if (ekaIndeksi == -2) {
				ekaIndeksi = currentIndeksi;
			}
			if ((tarkistaIndeksi == true) && (ekaIndeksi != currentIndeksi)) {
				return false;
			}
			if (curCell.Value != System.DBNull.Value) {
				return false;
			}
		}
		
		if (AppSettings.HorizontalView) {
			// Absence is read only for the first cell's worker. Horizontal view reads that
			// worker's "poissaolo" row value, and vertical view reads row 1 of tekijattaulu at the
			// worker's column.
			if (Convert.ToBoolean(tekijattaulu.Rows[ekaIndeksi]["poissaolo"])) {
				return false;
			}
		} else {
			if (Convert.ToBoolean(tekijattaulu.Rows[1][ekaIndeksi])) {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// True only when every selected cell holds the same Varaus instance. The casts to Object make
	/// this a reference comparison. Any empty cell makes it false.
	/// </summary>
	private bool tarkistaKuuluukoCellitVaraukseen() {
		if ( (dataGridView_Varaukset.SelectedCells == null) || (dataGridView_Varaukset.SelectedCells.Count == 0) ) {
			return false;
		}
		
		asiakashallinta.Varaus varaus = null;
		
		foreach (DataGridViewCell curCell in dataGridView_Varaukset.SelectedCells) {
			if (curCell.Value == System.DBNull.Value) {
				return false;
			}
			if (varaus == null) {
				varaus = curCell.Value as asiakashallinta.Varaus;
			}
			// http://stackoverflow.com/questions/20635317/object-reference-equals-not-working-as-expected-need-object-compare-method-for
			if ((Object) varaus != (Object) (curCell.Value as asiakashallinta.Varaus)) {
				return false;
			}
		}
		return true;
	}
	
	private void valitseKaikkiCellit( DataGridViewCellEventArgs e ) {
		// Header clicks carry index -1 and are ignored.
		if ((e.ColumnIndex == -1) || (e.RowIndex == -1)) {
			return;
		}
		if (dataGridView_Varaukset.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != System.DBNull.Value) {
			// Selects every cell whose Varaus_id matches the clicked one, so a reservation
			// spanning several slots is selected as a whole.
			int varaus_id = (dataGridView_Varaukset.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as asiakashallinta.Varaus).Varaus_id;
			foreach (DataGridViewRow curRow in dataGridView_Varaukset.Rows) {
				foreach (DataGridViewCell curCell in curRow.Cells) {
					if ((curCell.Value != System.DBNull.Value) && ((curCell.Value as asiakashallinta.Varaus).Varaus_id == varaus_id)) {
						curCell.Selected = true;
					}
				}
			}
		}
	}
	
	private void liitaVaraus( String alkaa, int tekija_id, int maara, TimeSpan yksikko, int viikonpaiva ) {
		// Copies the cut reservation field by field. The location, start, end and worker are then
		// overwritten for the paste target.
		asiakashallinta.Varaus curVaraus = new asiakashallinta.Varaus();
		curVaraus.Aika_alkaa = leikattu.Aika_alkaa;
		curVaraus.Aika_paattyy = leikattu.Aika_paattyy;
		curVaraus.Aikatunniste = leikattu.Aikatunniste;
		curVaraus.Asiakas_id = leikattu.Asiakas_id;
		curVaraus.Teksti1 = leikattu.Teksti1;
		curVaraus.Teksti2 = leikattu.Teksti2;
		curVaraus.Poistettu = leikattu.Poistettu;
		curVaraus.Toimipiste_id = leikattu.Toimipiste_id;
		curVaraus.Luku1 = leikattu.Luku1;
		curVaraus.Tyontekija_id = leikattu.Tyontekija_id;
		curVaraus.Varaus_id = leikattu.Varaus_id;
		curVaraus.Eisaapunut = leikattu.Eisaapunut;
		curVaraus.Tauko = leikattu.Tauko;
		curVaraus.Palvelu_id = leikattu.Palvelu_id;
		
		// alkaa is "HH:mm".
		int tunnit = Convert.ToInt32(alkaa.Substring(0, 2));
		int minuutit = Convert.ToInt32(alkaa.Substring(3, 2));
		DateTime alkaa_datetime;
		if (AppSettings.WeekView == false) {
			alkaa_datetime = new DateTime(dateTimePicker1.Value.Year, dateTimePicker1.Value.Month, dateTimePicker1.Value.Day, tunnit, minuutit, 0);
		} else {
			// Week view steps back to Monday and then adds viikonpaiva, so 0 means Monday. With
			// the picker on a Thursday and viikonpaiva 2, the date becomes that week's Wednesday.
			alkaa_datetime = this.dateTimePicker1.Value;
			while (alkaa_datetime.DayOfWeek != DayOfWeek.Monday) {
				alkaa_datetime = alkaa_datetime.AddDays(-1);
			}
			alkaa_datetime = alkaa_datetime.AddDays(viikonpaiva);
			alkaa_datetime = new DateTime(alkaa_datetime.Year, alkaa_datetime.Month, alkaa_datetime.Day, tunnit, minuutit, 0);
		}
		DateTime paattyy_datetime = alkaa_datetime;
		// The end is the start plus maara units. A start of 10:00, maara 3 and a 15-minute yksikko
		// give 10:45; maara 0 gives zero length.
		for (int i = 0; i < maara; i++) {
			paattyy_datetime = paattyy_datetime.Add(yksikko);
		}
		curVaraus.Toimipiste_id = this.toimipiste;
		curVaraus.Aika_alkaa = alkaa_datetime;
		curVaraus.Aika_paattyy = paattyy_datetime;
		curVaraus.Tyontekija_id = tekija_id;
		// With no active view the copy is built but not passed on.
		if (AppContext.ActiveView != null) {
			AppContext.ActiveView.PasteReservation(curVaraus);
		}
		Clipboard.Close();
	}
	
	private bool tarkistaVoidaankoVarataRuokatauko() {
		if ( dataGridView_Varaukset.SelectedCells.Count == 0 ) {
			return false;
		}
		// Each selected cell must be empty, and its worker must have a false value in column 1
		// (horizontal view) or row 1 (vertical view) of tekijattaulu. Unlike
		// tarkistaVaraaValittuihin, this checks the worker of every cell, not only the first.
		foreach (DataGridViewCell curCell in dataGridView_Varaukset.SelectedCells) {
			
			if (AppSettings.HorizontalView) {
				if ((bool) tekijattaulu.Rows[curCell.RowIndex][1]) {
					return false;
				}
			} else {
				if ((bool) tekijattaulu.Rows[1][curCell.ColumnIndex]) {
					return false;
				}
			}
			if (curCell.Value != System.DBNull.Value) {
				return false;
			}
		}
		return true;
	}
	
	
	
	void DateTimePicker1ValueChanged(object sender, EventArgs e)
	{
		// The navigation buttons stay disabled and the wait cursor shows while navigation runs,
		// then both are restored.
		nappula_eteen.Enabled = false;
		nappula_taakse.Enabled = false;
		nappula_vaihda_nykyhetkeen.Enabled = false;
		this.Cursor = Cursors.WaitCursor;
		
		// Navigates only when the picker's date differs from the active view's date. This way, a
		// picker change made by AsetaPvm to mirror the view does not reload it.
		if (AppContext.ActiveView.SelectedDate.Date != this.dateTimePicker1.Value.Date) {
			this.kontrolleri.NavigateToDate(dateTimePicker1.Value.Date);
		}
		nappula_eteen.Enabled = true;
		nappula_taakse.Enabled = true;
		nappula_vaihda_nykyhetkeen.Enabled = true;
		this.Cursor = Cursors.Default;
	}
	
	void Nappula_paivitaClick(object sender, EventArgs e)
	{
		// Stays disabled until AsetaTyontekijatGridiin or PoistaVarauksetGrideista enables it
		// again.
		nappula_paivita.Enabled = false;
		kontrolleri.RequestRefresh();
	}
	
	void DataGridView_VarauksetCellClick(object sender, DataGridViewCellEventArgs e)
	{
		valitseKaikkiCellit(e);
	}
}
