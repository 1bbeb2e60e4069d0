using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using asiakashallinta;
using log4net;

public partial class BookingMenuControl : UserControl
{
	private static readonly ILog log = LogManager.GetLogger(typeof(BookingMenuControl));

	/// <summary>
	/// Splits the quick booking text at runs of white space: first name, last name, the rest.
	/// </summary>
	private static Regex pikavarausRegExp = new Regex(@"\s+");

	/// <summary>
	/// Results of OnkoTyoryhmanUlkopuolella for one cell.
	/// </summary>
	private enum enumTyoryhmaTarkistus { sallitaan = 0, jatetaan = 1, eiNettivarausta = 2 }

	private static bool lataaUudelleen = false;

	// Shift lists and options read once per calendar refresh; OnkoTyoryhmanUlkopuolella asks for
	// them cell by cell.
	private static List<Tyovuorolista> tyovuorolistat = null;
	private static List<Tyovuorovaihtoehto> tyovuorovaihtoehdot = null;

	/// <summary>
	/// The calendar controller, whose Suljettu tells that the initial loading is over.
	/// </summary>
	private static AppContext cv
	{
		get { return AppContext.Current; }
	}

	/// <summary>
	/// Width of a staff column in vertical view, kept in the settings.
	/// </summary>
	private int solunLeveys
	{
		get { return AppSettings.CellWidth; }
		set { AppSettings.CellWidth = value; }
	}

	#region Customer counts shown in name lists

	/// <summary>
	/// Visit counts per customer (Varaus_id = customer id, Toimipiste_id = count) for name lists.
	/// </summary>
	public static List<LaskutettuVaraus> laskuttamattomat
	{
		get { return SharedVisitReservations; }
		set { SharedVisitReservations = value; }
	}

	public static List<LaskutettuVaraus> kayntienMaarat
	{
		get { return SharedVisitReservations; }
		set { SharedVisitReservations = value; }
	}

	/// <summary>
	/// Booking counts per customer, in the same form as the visit counts.
	/// </summary>
	public static List<LaskutettuVaraus> laskutetaan
	{
		get { return SharedBilledReservations; }
		set { SharedBilledReservations = value; }
	}

	public static List<LaskutettuVaraus> varaustenMaarat
	{
		get { return SharedBilledReservations; }
		set { SharedBilledReservations = value; }
	}

	#endregion

	#region Week and shift helpers

	/// <summary>
	/// Monday of the week of the given day, at midnight.
	/// </summary>
	public static DateTime WeekStart(DateTime paiva)
	{
		int paivia = ((int)paiva.DayOfWeek + 6) % 7;
		return paiva.Date.AddDays(-paivia);
	}

	/// <summary>
	/// Sunday of the week of the given day, at midnight.
	/// </summary>
	public static DateTime WeekEnd(DateTime paiva)
	{
		return WeekStart(paiva).AddDays(6);
	}

	/// <summary>
	/// ISO week number: weeks start on Monday and week 1 holds the year's first Thursday.
	/// </summary>
	public static int AnnaViikko(DateTime paiva)
	{
		DayOfWeek viikonpaiva = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(paiva);
		if (viikonpaiva >= DayOfWeek.Monday && viikonpaiva <= DayOfWeek.Wednesday) {
			paiva = paiva.AddDays(3);
		}
		return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(paiva, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
	}

	/// <summary>
	/// The shift options in force for the employee on the day: the options of the employee's work
	/// group's shift lists that are valid on that day.
	/// </summary>
	public static List<Tyovuorovaihtoehto> GetShiftOptions(Tyontekija tyontekija, DateTime paiva)
	{
		if (tyovuorolistat == null || tyovuorovaihtoehdot == null) {
			tyovuorolistat = SessionManager.getTyovuorolistaDAO().annaKaikki();
			tyovuorovaihtoehdot = SessionManager.getTyovuorovaihtoehtoDAO().annaKaikki();
		}
		List<Tyovuorovaihtoehto> tulos = new List<Tyovuorovaihtoehto>();
		foreach (Tyovuorolista lista in tyovuorolistat) {
			if (lista.Poistettu == 1 || lista.Ryhma_id != tyontekija.Tyovuororyhma_id) continue;
			if (lista.Voimassaolo_alkaa.Date > paiva.Date || lista.Voimassaolo_paattyy.Date < paiva.Date) continue;
			foreach (Tyovuorovaihtoehto vaihtoehto in tyovuorovaihtoehdot) {
				if (vaihtoehto.Poistettu != 1 && vaihtoehto.Vaihtoehto_id == lista.Vaihtoehto_id) {
					tulos.Add(vaihtoehto);
				}
			}
		}
		return tulos;
	}

	/// <summary>
	/// Makes GetShiftOptions read the shift lists again.
	/// </summary>
	public static void ClearShiftCache()
	{
		tyovuorolistat = null;
		tyovuorovaihtoehdot = null;
	}

	#endregion

	/// <summary>
	/// Asks the next calendar refresh (AppContext.RefreshAll) to reload the staff lists.
	/// </summary>
	public static void SetReloadNeeded(bool tarvitaan)
	{
		lataaUudelleen = tarvitaan;
	}

	public static bool ReloadNeeded
	{
		get { return lataaUudelleen; }
	}

	/// <summary>
	/// Time header of the slot with the given index: a column header in horizontal view, a row
	/// header in vertical view.
	/// </summary>
	private string varausOtsikko(int indeksi)
	{
		if (AppSettings.HorizontalView) {
			return dataGridView_Varaukset.Columns[indeksi].HeaderText;
		}
		return Convert.ToString(dataGridView_Varaukset.Rows[indeksi].HeaderCell.Value);
	}

	/// <summary>
	/// "HH:mm" as a time of day; "24:00" gives one full day.
	/// </summary>
	private static TimeSpan otsikonAika(string otsikko)
	{
		return new TimeSpan(Convert.ToInt32(otsikko.Substring(0, 2)), Convert.ToInt32(otsikko.Substring(3, 2)), 0);
	}

	/// <summary>
	/// In week view: is the branch open on the day with index paivaIndeksi (0 = Monday) at the slot
	/// with index aikaIndeksi.
	/// </summary>
	private bool ToimipisteAuki(int paivaIndeksi, int aikaIndeksi)
	{
		DateTime paiva = WeekStart(dateTimePicker1.Value).AddDays(paivaIndeksi);
		DateTime aukeaa = LoadingIndicator.GetOpeningTime(paiva, toimipiste);
		if (aukeaa.Date == AppConstants2.FarFutureDate) {
			return false;
		}
		TimeSpan sulkeutuu = LoadingIndicator.GetClosingTime(paiva, toimipiste).TimeOfDay;
		// A closing time of 23:59:59 means midnight.
		if (sulkeutuu == new TimeSpan(23, 59, 59)) {
			sulkeutuu = new TimeSpan(1, 0, 0, 0);
		}
		TimeSpan aika = otsikonAika(varausOtsikko(aikaIndeksi));
		return aukeaa.TimeOfDay <= aika && aika < sulkeutuu;
	}

	/// <summary>
	/// Week view: paints the cells of the hours when the branch is closed.
	/// </summary>
	private void TarkistaAukiolot()
	{
		foreach (DataGridViewRow rivi in dataGridView_Varaukset.Rows) {
			foreach (DataGridViewCell solu in rivi.Cells) {
				bool auki;
				if (AppSettings.HorizontalView) {
					auki = ToimipisteAuki(solu.RowIndex, solu.ColumnIndex);
				} else {
					auki = ToimipisteAuki(solu.ColumnIndex, solu.RowIndex);
				}
				if (!auki) {
					solu.Style.BackColor = AppSettings.ClosedBackColor;
				}
			}
		}
	}

	/// <summary>
	/// Booking cells of the horizontal view are plain text cells, so the booking colours go to the
	/// cell style; the grid is then repainted with the colours UpdateColors set.
	/// </summary>
	private void LisaaUutenaVarausribatVaraukset()
	{
		if (AppSettings.HorizontalView) {
			foreach (DataGridViewRow rivi in dataGridView_Varaukset.Rows) {
				foreach (DataGridViewCell solu in rivi.Cells) {
					Varaus varaus = solu.Value as Varaus;
					if (varaus != null) {
						solu.Style.BackColor = varaus.TaustanVari;
						solu.Style.ForeColor = varaus.TekstinVari;
					}
				}
			}
		}
		dataGridView_Varaukset.Invalidate();
	}

	#region Layout

	/// <summary>
	/// Horizontal view: the staff grid becomes a name column on the left, and the booking grid to
	/// its right shows the times as column headers.
	/// </summary>
	private void alustaVaakanakyma()
	{
		int nimenLeveys = 150;
		dataGridView_Tekijat.Location = new Point(dataGridView_Varaukset.Left, dataGridView_Varaukset.Top);
		dataGridView_Tekijat.Size = new Size(nimenLeveys, dataGridView_Varaukset.Height);
		dataGridView_Tekijat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		dataGridView_Tekijat.ColumnHeadersVisible = true;
		dataGridView_Tekijat.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		dataGridView_Tekijat.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		dataGridView_Tekijat.RowTemplate.Height = AppSettings.CellHeight;

		dataGridView_Varaukset.Location = new Point(dataGridView_Varaukset.Left + nimenLeveys, dataGridView_Varaukset.Top);
		dataGridView_Varaukset.Width = dataGridView_Varaukset.Width - nimenLeveys;
		dataGridView_Varaukset.ColumnHeadersVisible = true;
		dataGridView_Varaukset.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		// Both grids have equal header and row heights, so a staff row stays beside its bookings.
		dataGridView_Varaukset.ColumnHeadersHeight = dataGridView_Tekijat.ColumnHeadersHeight;
		dataGridView_Varaukset.RowHeadersVisible = false;
		dataGridView_Varaukset.RowTemplate.Height = AppSettings.CellHeight;
	}

	/// <summary>
	/// Week view: one employee is chosen from the staff list.
	/// </summary>
	private void alustaViikkonakyma()
	{
		comboBox_Asiakaspalvelija.Visible = true;
	}

	/// <summary>
	/// Removes and disposes every control and component before RefreshView builds them again.
	/// </summary>
	private void VapautaKaikki()
	{
		for (int i = Controls.Count - 1; i >= 0; i--) {
			Control c = Controls[i];
			Controls.RemoveAt(i);
			c.Dispose();
		}
		if (components != null) {
			components.Dispose();
		}
	}

	/// <summary>
	/// Vertical view: gives every staff and booking column the width of the settings.
	/// </summary>
	public void AsetaSolujenKoko()
	{
		if (AppSettings.HorizontalView) return;
		// The width handlers must not take these changes as the user's.
		paivitaSolunKoko = false;
		foreach (DataGridViewColumn sarake in dataGridView_Varaukset.Columns) {
			sarake.Width = solunLeveys;
		}
		foreach (DataGridViewColumn sarake in dataGridView_Tekijat.Columns) {
			sarake.Width = solunLeveys;
		}
		paivitaSolunKoko = true;
	}

	#endregion

	#region Members used by ReservationViewController

	public ComboBox GetEmployeeList()
	{
		return comboBox_Asiakaspalvelija;
	}

	/// <summary>
	/// Shows the day of the given time and scrolls to the time.
	/// </summary>
	public void GoToTime(DateTime aika)
	{
		AsetaPvm(aika.Date);
		PaivitaScrollaus(aika);
	}

	/// <summary>
	/// Chooses the employee in the staff list of the week view.
	/// </summary>
	public void SelectEmployee(int tyontekija_id)
	{
		for (int i = 0; i < comboBox_Asiakaspalvelija.Items.Count; i++) {
			Tyontekija t = comboBox_Asiakaspalvelija.Items[i] as Tyontekija;
			if (t != null && t.Tyontekija_id == tyontekija_id) {
				comboBox_Asiakaspalvelija.SelectedIndex = i;
				break;
			}
		}
	}

	/// <summary>
	/// Opens the booking search, or brings it to front when it is open.
	/// </summary>
	public void ShowSearch()
	{
		if (ReservationView.Avattu == null) {
			ReservationView v = new ReservationView();
			v.MdiParent = (Form)SessionManager.GetMainForm();
			v.ShowCascaded();
		} else {
			ReservationView.Avattu.ShowCascaded();
			ReservationView.Avattu.Activate();
		}
	}

	/// <summary>
	/// Hides the other windows so the whole calendar shows.
	/// </summary>
	public void ShowOverview()
	{
		if (AppState.TabsForm != null && AppState.TabsForm.HiddenForms.Count == 0) {
			AppState.TabsForm.ToggleHiddenForms();
		}
	}

	#endregion

	#region Quick booking

	/// <summary>
	/// Books the selected free cells for an existing customer without opening the booking form.
	/// </summary>
	private void luoPikavarausVanhalle(Asiakas asiakas, Palvelu palvelu, string lisatieto)
	{
		if (!tarkistaVaraaValittuihin(true)) {
			return;
		}
		int ensimmainen = int.MaxValue;
		int viimeinen = -1;
		foreach (DataGridViewCell solu in dataGridView_Varaukset.SelectedCells) {
			int indeksi = AppSettings.HorizontalView ? solu.ColumnIndex : solu.RowIndex;
			if (indeksi < ensimmainen) ensimmainen = indeksi;
			if (indeksi > viimeinen) viimeinen = indeksi;
		}
		DataGridViewCell eka = dataGridView_Varaukset.SelectedCells[0];
		DateTime paiva = dateTimePicker1.Value.Date;
		if (AppSettings.WeekView) {
			paiva = WeekStart(paiva).AddDays(AppSettings.HorizontalView ? eka.RowIndex : eka.ColumnIndex);
		}
		Tyontekija tekija = annaTyontekija(eka.ColumnIndex, eka.RowIndex);

		Varaus varaus = new Varaus();
		// The end is the header of the slot after the last selected one.
		varaus.Aika_alkaa = paiva.Add(otsikonAika(varausOtsikko(ensimmainen)));
		varaus.Aika_paattyy = paiva.Add(otsikonAika(varausOtsikko(viimeinen + 1)));
		varaus.Tyontekija_id = tekija.Tyontekija_id;
		varaus.Toimipiste_id = toimipiste;
		varaus.Asiakas_id = asiakas.Asiakas_id;
		varaus.Luku1 = 0;
		if (palvelu != null) {
			varaus.Palvelu_id = palvelu.Palvelu_id;
		}
		if (lisatieto != null) {
			varaus.Teksti1 = lisatieto;
		}

		ReservationFormController tallentaja = new ReservationFormController();
		if (tallentaja.SaveReservation(varaus, asiakas, tekija, null, true) && AppContext.Current != null) {
			AppContext.Current.Refresh();
		}
	}

	/// <summary>
	/// Fills the suggestion list with customers whose names match the text being typed.
	/// </summary>
	private void paivita_ennusteet(object sender, KeyPressEventArgs e)
	{
		// KeyPress comes before the text changes, so the pressed key is applied here.
		string teksti = pikaVaraus.Text;
		if (e.KeyChar == '\b') {
			if (teksti.Length > 0) teksti = teksti.Substring(0, teksti.Length - 1);
		} else if (!char.IsControl(e.KeyChar)) {
			teksti = teksti + e.KeyChar;
		}

		ennusteBoxi.Items.Clear();
		nappula_pikavaraus_vanha.Enabled = false;
		string[] osat = pikavarausRegExp.Split(teksti.Trim(), 3);
		if (osat[0].Length == 0) {
			return;
		}
		string[] hakusanat = (osat.Length >= 2) ? new string[] { osat[0], osat[1] } : new string[] { osat[0] };

		try {
			CustomerDao2 dao = new CustomerDao2();
			List<Asiakas> loydyt = dao.haeSanalla(hakusanat, null, 50, null, false, HaeAsiakasTyypit.Kaikki);
			AppHelpers.SortCustomers(loydyt);
			// Visit and booking counts are shown only for short lists.
			if (loydyt.Count > 0 && loydyt.Count < 30) {
				SharedVisitReservations = dao.haeKayntienMaara(AppHelpers.annaIdLista(loydyt));
				SharedBilledReservations = dao.haeVaraustenMaara(AppHelpers.annaIdLista(loydyt));
			}
			foreach (Asiakas a in loydyt) {
				if (a.Poistettu == 1) continue;
				a.naytaKaynnit = (loydyt.Count < 30);
				ennusteBoxi.Items.Add(a);
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
		}
		if (ennusteBoxi.Items.Count > 0) {
			ennusteBoxi.SelectedIndex = 0;
		}
	}

	private void pikavaraus_teksti_muuttui(object sender, EventArgs e)
	{
		varaaPikavarausToolStripMenuItem.Enabled = (pikaVaraus.Text.Trim().Length > 0);
	}

	private void valittu_ennuste_muuttui(object sender, EventArgs e)
	{
		nappula_pikavaraus_vanha.Enabled = (ennusteBoxi.SelectedItem is Asiakas);
	}

	/// <summary>
	/// Books the selected cells for the suggested customer; with no service chosen, the text after
	/// the name goes to the booking as in a quick booking.
	/// </summary>
	private void pikavaraus_valittiin_vanha_asiakas(object sender, EventArgs e)
	{
		Asiakas asiakas = ennusteBoxi.SelectedItem as Asiakas;
		if (asiakas == null) {
			return;
		}
		Palvelu palvelu = null;
		string lisatieto = null;
		if (AppSettings.ServicesInQuickBooking && pikavarausPalvelut.SelectedIndex > 0) {
			palvelu = pikavarausPalvelut.SelectedItem as Palvelu;
		} else {
			string[] osat = pikavarausRegExp.Split(pikaVaraus.Text, 3);
			if (osat.Length >= 3) lisatieto = osat[2];
		}
		pikaVarausValikko.Close();
		luoPikavarausVanhalle(asiakas, palvelu, lisatieto);
	}

	#endregion

	#region Designer-wired handlers

	private void Varausvalikko_varaa_taukoClick(object sender, EventArgs e)
	{
		varaaTauko(2);
	}

	private void Varausvalikko_varaa_ruokataukoClick(object sender, EventArgs e)
	{
		varaaTauko(1);
	}

	/// <summary>
	/// In week view the chosen employee's bookings are shown.
	/// </summary>
	private void ComboBox_AsiakaspalvelijaSelectedIndexChanged(object sender, EventArgs e)
	{
		if (AppSettings.WeekView && kontrolleri != null) {
			kontrolleri.RequestRefresh();
		}
	}

	/// <summary>
	/// Selects every booking cell of the employee (or day) whose name was double-clicked.
	/// </summary>
	private void DataGridView_TekijatCellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex < 0 || e.ColumnIndex < 0) {
			return;
		}
		dataGridView_Varaukset.ClearSelection();
		if (AppSettings.HorizontalView) {
			if (e.RowIndex < dataGridView_Varaukset.Rows.Count) {
				foreach (DataGridViewCell solu in dataGridView_Varaukset.Rows[e.RowIndex].Cells) {
					if (solu.Visible) solu.Selected = true;
				}
			}
		} else if (e.ColumnIndex < dataGridView_Varaukset.Columns.Count) {
			foreach (DataGridViewRow rivi in dataGridView_Varaukset.Rows) {
				if (rivi.Visible) rivi.Cells[e.ColumnIndex].Selected = true;
			}
		}
	}

	/// <summary>
	/// Vertical view: the staff column above keeps the width of the booking column.
	/// </summary>
	private void DataGridView_VarauksetColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
	{
		if (!AppSettings.HorizontalView && e.Column.Index < dataGridView_Tekijat.Columns.Count) {
			bool paivita = paivitaSolunKoko;
			paivitaSolunKoko = false;
			dataGridView_Tekijat.Columns[e.Column.Index].Width = e.Column.Width;
			paivitaSolunKoko = paivita;
		}
	}

	/// <summary>
	/// The horizontal view binds the bookings as a data source; the cell sizes are applied then.
	/// </summary>
	private void DataGridView_VarauksetDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
	{
		if (!AppSettings.HorizontalView) return;
		foreach (DataGridViewRow rivi in dataGridView_Varaukset.Rows) {
			rivi.Height = AppSettings.CellHeight;
		}
	}

	/// <summary>
	/// Horizontal view: the name row beside the booking row keeps the same height.
	/// </summary>
	private void DataGridView_VarauksetRowHeightChanged(object sender, DataGridViewRowEventArgs e)
	{
		if (AppSettings.HorizontalView && e.Row.Index < dataGridView_Tekijat.Rows.Count) {
			dataGridView_Tekijat.Rows[e.Row.Index].Height = e.Row.Height;
		}
	}

	/// <summary>
	/// The staff grid has no scroll bars of its own; it follows the booking grid.
	/// </summary>
	private void varauksetGridScroll(object sender, ScrollEventArgs e)
	{
		try {
			if (AppSettings.HorizontalView) {
				if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && dataGridView_Tekijat.Rows.Count > 0) {
					dataGridView_Tekijat.FirstDisplayedScrollingRowIndex = dataGridView_Varaukset.FirstDisplayedScrollingRowIndex;
				}
			} else if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) {
				dataGridView_Tekijat.HorizontalScrollingOffset = dataGridView_Varaukset.HorizontalScrollingOffset;
			}
		} catch (Exception ex) {
			log.Error("varauksetGridScroll: " + ex.ToString());
		}
	}

	#endregion
}
