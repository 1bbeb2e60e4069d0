using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Data.SqlTypes;
using System.Windows.Documents;

/// <summary>
/// Builds the day or week grid of reservations for one branch and restores the user's selection and
/// scroll position after each rebuild.
/// </summary>
public class ReservationViewController
{
	private BookingMenuControl lomake;
	private AppContext paakontrolleri;
	private int toimipiste_id;
	private int indeksi;
	private TimeSpan varausyksikko;
	private bool vaakataso;

	public List<asiakashallinta.VarausKommentti> kommentit;
	
	public BookingMenuControl View
	{
		get { return lomake; }
	}

	public ReservationViewController(BookingMenuControl kontrolloitava, AppContext vllk, int id)
	{
		lomake = kontrolloitava;
		paakontrolleri = vllk;
		toimipiste_id = id;
		vaakataso = AppSettings.HorizontalView;
		paakontrolleri.RegisterViewController(this);
	}

	public ReservationViewController()
	{ }

	// päivittää lomakkeen näkymän
	public void RefreshView(List<asiakashallinta.Varaus> varaukset, List<asiakashallinta.Poissaolo> poissaolot, List<asiakashallinta.LaskutettuVaraus> laskutetut, List<asiakashallinta.LaskutettuVaraus> kayntivaraukset, List<asiakashallinta.VarausKommentti> kommentti_lista)
	{
        string lokimerkinta = "Debug: EnterFunc VarausnakymaKontrolleri.paivita";
        log.Info(lokimerkinta);

        kommentit = kommentti_lista;

		// The scroll position is read before the data source is replaced, because replacing it
		// resets the scroll.
		if (AppSettings.HorizontalView)
			indeksi = lomake.ReservationGrid.FirstDisplayedScrollingColumnIndex;
		else
			indeksi = lomake.ReservationGrid.FirstDisplayedScrollingRowIndex;

		// solumuutokset ladataan laskutetuista ja maksutavoista
		lomake.SetBilledAndVisitReservations(laskutetut, kayntivaraukset);

		// valitut solut
		List<int> valituttulokset_rivi = new List<int>();
		List<int> valituttulokset_sarake = new List<int>();
		// Selected cells are stored by index, so after the rebuild the same positions are
		// reselected even if different reservations now occupy them.
		foreach (System.Windows.Forms.DataGridViewCell omax in lomake.ReservationGrid.SelectedCells)
		{
			valituttulokset_rivi.Add(omax.RowIndex);
			valituttulokset_sarake.Add(omax.ColumnIndex);
		}

        DateTime aika = GetSelectedDate();
		
		// varaukset
		DataTable taulu = CreateTimeTable(aika, toimipiste_id);

		// A null table means the branch is closed on that day or on the whole week.
		if (taulu == null) {
			lomake.PoistaVarauksetGrideista();
			return;
		}

		DataTable taulu_tyontekijat = CreateEmployeeTable();
		// Day view has one row per visible employee. Week view has one row per weekday for the
		// employee selected in the list.
		if (!AppSettings.WeekView) // tässä on yksittäisen työntekijän näkymä
		{
			// työntekijöiden tiedot tähän
			List<asiakashallinta.Tyontekija> tyontekijat = new List<asiakashallinta.Tyontekija>();
			// Level 2 sees all employees, level 1 sees only itself, and level 0 gets an empty
			// grid.
			if (AccessControl2.GetAccessLevel(0) == 2)
				tyontekijat = SessionManager.GetEmployees();
			else if (AccessControl2.GetAccessLevel(0) == 1 && SessionManager.LoggedInEmployee != null)
				tyontekijat.Add(SessionManager.LoggedInEmployee);

			int indeksi_tyontekija = -1;
			foreach (var tyontekija in tyontekijat) {
				if (tyontekija.Toimipiste_id == toimipiste_id) {
					if (tyontekija.Poistettu == 0) {
						// Lisätään tyontekija dataTableen näkymittäin
						DataRow rivi_tyontekijat = taulu_tyontekijat.NewRow();
						rivi_tyontekijat["nimi"] = tyontekija;
						
						bool lisatty = false;
						// This counter is incremented even when the employee is skipped further
						// down, so it does not match the table index.
						indeksi_tyontekija++; // tieto työntekijätaulun indeksistä taulukossa

						// onko työntekijä poissa (oma taulu)
						rivi_tyontekijat["poissaolo"] = false;
						foreach (var poissaolo in poissaolot)
						{
							if (poissaolo.Tyontekija_id == tyontekija.Tyontekija_id)
							{
								rivi_tyontekijat["poissaolo"] = true;
								lisatty = true;
								break;
							}
						}

						// When absent employees are hidden, an employee is skipped if absent, or
						// if they have a shift group but no shift option ends at a non-midnight
						// time on that day.
						if (!AppSettings.AbsencesInDayView)
						{
							if (lisatty == true)
								continue;

							// tarkistetaan lisäksi, että työvuoro on asetettu
							List<asiakashallinta.Tyovuorovaihtoehto> vaihtoehdot = BookingMenuControl.GetShiftOptions(tyontekija, aika);
							bool pvm_onkototeutunut = false;
							// A group id of 0 or -1 means the employee has no shift group, and
							// such an employee is shown only if booking without a work group is
							// allowed.
							if (tyontekija.Tyovuororyhma_id == 0 || tyontekija.Tyovuororyhma_id == -1) // jos tyovuororyhma_id on 0 tai -1, tyontekijällä ei ole omaa työvuoroa
							{
								if (AppSettings.AllowBookingWithoutWorkgroup)
									pvm_onkototeutunut = true;
							}
							else
							{
								foreach (var vaihtoehto in vaihtoehdot)
								{
									DateTime lopetus = vaihtoehto.LoppuAika(aika);
									if (lopetus.Hour != 0 || lopetus.Minute != 0)
									{
										pvm_onkototeutunut = true;
										break;
									}
								}
							}

							if (pvm_onkototeutunut == false)
								continue;
						}
						taulu_tyontekijat.Rows.Add(rivi_tyontekijat); // luodaan taulu rivi, joka sisältää yhden työntekijän

						// varaukset (oma taulu)
						DataRow rivi = taulu.NewRow();

						// A reservation that spans several time columns is stored in each of them,
						// and SolujaGridissa counts those cells. Where reservations overlap in the
						// same cell, the last one in the list wins.
						foreach (DataColumn taulu_column in taulu.Columns) {
							foreach (var varaus in varaukset) {
								// The reservation currently cut to the clipboard is left out, so
								// it disappears from its old slot until it is pasted.
								if ((AppSettings.ShowDeletedBookings || varaus.Poistettu != 1) && (BookingMenuControl.CutReservation == null || BookingMenuControl.CutReservation.Varaus_id != varaus.Varaus_id) &&
									varaus.Tyontekija_id == tyontekija.Tyontekija_id &&
									varaus.onkoValilla(aika, taulu_column.ColumnName, varausyksikko)) {

										varaus.SolujaGridissa++;
										rivi[taulu_column.Ordinal] = varaus;											
								}
							}
						}
		
						taulu.Rows.Add(rivi);
					}
				}
			}
		}
		else
		{ // viikkonäkymä
			DateTime viikonalku = BookingMenuControl.WeekStart(aika);

			string[] nimet = new string[7] { Language.Translate("Yleiset", "maanantai"), Language.Translate("Yleiset", "tiistai"), Language.Translate("Yleiset", "keskiviikko"), Language.Translate("Yleiset", "torstai"), Language.Translate("Yleiset", "perjantai"), Language.Translate("Yleiset", "lauantai"), Language.Translate("Yleiset", "sunnuntai") };

			// Valitaan valitulta tyontekijalta kaikki poissaolot viikolta
			int valittu_tyontekija_id = 0;
			if (lomake.GetEmployeeList().SelectedIndex > -1)
				valittu_tyontekija_id = (lomake.GetEmployeeList().SelectedItem as asiakashallinta.Tyontekija).Tyontekija_id;

			log.Info("Debug: Lisää työntekijät");
			// Lisätään ensimmäinen rivi eli viikonpäivät taulukon aikapalkkiin
			for (int i = 0; i < 7; i++) {
				// Viittaus viikonpäivän DateTimeen
				DateTime kello = viikonalku.AddDays(i);

				// Asetetaan väliaikaisen työntekijän sukunimeksi viikonpäivä ja päivämäärä
				asiakashallinta.Tyontekija tmp_tyontekija = new asiakashallinta.Tyontekija();
				tmp_tyontekija.Tyontekija_id = 0;
				// Each weekday row uses a placeholder employee with id 0 whose surname shows the
				// day name and date, for example "maanantai 06.05".
				tmp_tyontekija.Sukunimi = nimet[i] + " " + kello.ToString("dd.MM");

				// Uusi rivi taulukossa
				DataRow rivi_tyontekijat = taulu_tyontekijat.NewRow();

				// Lisätään se
				rivi_tyontekijat["nimi"] = tmp_tyontekija;
				// Etsitään mahdollinen poissaolo
				rivi_tyontekijat["poissaolo"] = false;
				foreach (var poissaolo in poissaolot) {
					if (poissaolo.Alkaa.Date == kello.Date && valittu_tyontekija_id == poissaolo.Tyontekija_id) {
						// Poissaolo löydetty
						rivi_tyontekijat["poissaolo"] = true;
						break;
					}
				}
				taulu_tyontekijat.Rows.Add(rivi_tyontekijat);
			}

			log.Info("Debug: Lisää varaukset");
			// Lisätään viikonpäivän varaukset dataTableen
			for (int i = 0; i < 7; i++) {
				// Viittaus viikonpäivän DateTimeen
				DateTime kello = viikonalku.AddDays(i);

				// Luodaan uusi rivi taulukkoon
				DataRow rivi = taulu.NewRow();

				foreach (DataColumn column in taulu.Columns) {
					foreach (var varaus in varaukset) {
						if ((AppSettings.ShowDeletedBookings || varaus.Poistettu != 1) && varaus.Aika_alkaa.Date <= kello.Date && varaus.Aika_paattyy.Date >= kello.Date &&
							varaus.Tyontekija_id == valittu_tyontekija_id && (BookingMenuControl.CutReservation == null || BookingMenuControl.CutReservation.Varaus_id != varaus.Varaus_id) &&
							varaus.onkoValilla(kello, column.ColumnName, varausyksikko)) {

							varaus.SolujaGridissa++;
							rivi[column.Ordinal] = varaus;
						}
					}
				}

				taulu.Rows.Add(rivi);
			}
		}
		log.Info("Debug: Varaukset käsitelty");

		// Muokataan katselutilaa
		if (!AppSettings.HorizontalView) {
			log.Info("Debug: Käännetään taulut");
			taulu = kaannaVarausTaulu(taulu);
			taulu_tyontekijat = kaannaTyontekijaTaulu(taulu_tyontekijat);
		}

		// Jos katselutila on muuttunut päivitä kaikki sarakkeet
		if (AppSettings.HorizontalView != vaakataso) {
			vaakataso = AppSettings.HorizontalView;
			lomake.RefreshView();
		}

		// sijoitetaan nämä dataSourceen
		lomake.AsetaVarauksetGridiin(taulu);
		lomake.AsetaTyontekijatGridiin(taulu_tyontekijat);

		// lisätään aiemmin valitut solut ruudulle
		try {
			// Clears the default selection the grid makes after binding. An empty grid throws
			// here, and that exception is swallowed.
			lomake.ReservationGrid.Rows[0].Cells[0].Selected = false;
			for (int i = 0; i < valituttulokset_rivi.Count; i++) {
				// Indexes left over from the previous layout may be out of range after a date or
				// view change. The exception ends the restore loop, so the remaining selections
				// are skipped.
				lomake.ReservationGrid.Rows[valituttulokset_rivi[i]].Cells[valituttulokset_sarake[i]].Selected = true;
			}
		}
		catch (Exception e) { }

		try
		{
			// Setting the scroll index throws if it is past the new row or column count, and that
			// case is ignored.
			if (AppSettings.HorizontalView)
				lomake.ReservationGrid.FirstDisplayedScrollingColumnIndex = indeksi;
			else
				lomake.ReservationGrid.FirstDisplayedScrollingRowIndex = indeksi;
		}
		catch (Exception e) { }
        lokimerkinta = "Debug: ExitFunc VarausnakymaKontrolleri.paivita";
        log.Info(lokimerkinta);
	}
	/// <summary>
	/// Pyytää pääkontrolleria päivittämään näkymän.
	/// </summary>
	public void RequestRefresh()
	{
		paakontrolleri.Refresh();
	}
	/// <summary>
	/// Palauttaa varausnäkymän päivämäärän
	/// </summary>
	public DateTime GetSelectedDate()
	{
		return lomake.GetSelectedDate();
	}
	/// <summary>
	/// Muuttaa päivämäärän lomakkeella
	/// </summary>
	/// <param name="paiva"></param>
	public void NavigateToDate(DateTime paiva)
	{
		paakontrolleri.NavigateToDate(paiva);
	}
	/// <summary>
	/// Valitsee lomakkeen näkymäksi Tänään-päivän.
	/// </summary>
	public void ShowToday()
	{
		if (lomake.IsReady)
		{
			lomake.GoToTime(System.DateTime.Now);
		}
	}
	/// <summary>
	/// Välittää varauksen käsiteltäväksi.
	/// </summary>
	/// <param name="varaus"></param>
	public void OpenReservation(asiakashallinta.Varaus varaus)
	{
		if (AppContext.Current != null) { AppContext.Current.OpenReservation(varaus); }
	}
	/// <summary>
	/// Ilmoittaa varauksen muuttuneen.
	/// </summary>
	/// <param name="varaus"></param>
	public void ReservationChanged(asiakashallinta.Varaus varaus)
	{
		if (AppContext.Current != null) { AppContext.Current.ReservationChanged(varaus); }
	}
	/// <summary>
	/// Päivittää lomakkeen varausnäkymän
	/// </summary>
	/// <param name="paiva"></param>
	public void ShowDay(DateTime paiva)
	{
		lomake.AsetaPvm(paiva);
	}
	/// <summary>
	/// Palauttaa toimipisteen id:n
	/// </summary>
	public int BranchId
	{
		get { return toimipiste_id; }
	}

	/// <summary>
	/// Creates one column per booking interval from the earliest opening time to the latest closing
	/// time. A week uses the widest hours of any open day. Returns null when nothing is open.
	/// </summary>
	public DataTable CreateTimeTable(DateTime paiva, int toimipiste_id)
	{
		// haetaan varauksia ko päivältä
		var min = new TimeSpan(23, 59, 0); // ui-gridin sarakkeiden alkuaika
		var max = new TimeSpan(0, 0, 0); // ui-gridin loppuaika

		if (!AppSettings.WeekView) //yhden työntekijan näkymä
		{
			DateTime alkuaika = LoadingIndicator.GetOpeningTime(paiva, toimipiste_id);
			// An opening time dated FarFutureDate marks a closed day.
			if (alkuaika.Date == AppConstants2.FarFutureDate)
				return null;

			min = alkuaika.TimeOfDay;
			DateTime loppuaika = LoadingIndicator.GetClosingTime(paiva, toimipiste_id);
			max = loppuaika.TimeOfDay;
		}
		else
		{
			// viikkonäkymä
			// haetaan päivittäinen aukioloaika joka on varausnäkymän ainoa
			// rivimäärä ja joka on aikapalkin sarakkeiden määrä
			paiva = BookingMenuControl.WeekStart(paiva);
			bool ruudukko_paivitetty = false;
			for (int i = 0; i < 7; i++) {
				DateTime alkuaika = LoadingIndicator.GetOpeningTime(paiva, toimipiste_id);
				if (alkuaika.Date != AppConstants2.FarFutureDate) {
					if (alkuaika.TimeOfDay < min)
						min = alkuaika.TimeOfDay;

					alkuaika = LoadingIndicator.GetClosingTime(paiva, toimipiste_id);
					if (alkuaika.TimeOfDay > max)
						max = alkuaika.TimeOfDay;
					ruudukko_paivitetty = true;
				}
				paiva = paiva.AddDays(1);
			}
			if (!ruudukko_paivitetty)
				return null;
		}

		// haetaan varausaikayksikön pituus
		TimeSpan oletusvalilyonti = LoadingIndicator.GetBookingInterval();
		varausyksikko = oletusvalilyonti;

		DataTable taulu = new DataTable("varaustaulu");
		// puolenyön loppuaika käsitellään vuorokauden loppuna
		if (max.Hours == 23 && max.Minutes == 59 && max.Seconds == 59)
			max = new TimeSpan(1, 0, 0, 0);

		// The bound is inclusive, so the closing time itself gets a column.
		while (min.CompareTo(max) <= 0)
		{ // luodaan ensin taulu, jossa kaikki sarakkeet 
			DateTime aika = new DateTime(min.Ticks);
			// The slots are named with ':' (as "24:00" below), which the calendar reads back, also
			// where the culture separates the time with '.' (Finnish under Mono).
			string nimi = aika.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture);
			// DateTime formatting would print 00:00 for a full day, so that column is named
			// explicitly.
			if (min.Days == 1)
				nimi = "24:00";
			DataColumn dc = new DataColumn(nimi, typeof(asiakashallinta.Varaus));
			taulu.Columns.Add(dc);
			min = min.Add(oletusvalilyonti);
		}

		return taulu; // sarakkeet baseen, nyt taulukkoon tuloksia.
	}
	/// <summary>
	/// Luo työntekijän taulun
	/// </summary>
	public DataTable CreateEmployeeTable()
	{
		// haetaan työntekijät
		DataTable taulu = new DataTable("tyontekijat");
		DataColumn nimi = new DataColumn("nimi", typeof(asiakashallinta.Tyontekija));
		DataColumn poissaolo = new DataColumn("poissaolo", typeof(bool));

		taulu.Columns.Add(nimi);
		taulu.Columns.Add(poissaolo);
		return taulu;
	}
	/// <summary>
	/// Vie lomakkeen näkymän määränkohtaan
	/// </summary>
	/// <param name="aika_alkaa"></param>
	/// <param name="tyontekija_id"></param>
	public void SelectEmployeeSlot(DateTime aika_alkaa, int tyontekija_id)
	{
		if (AppSettings.WeekView)
		{
			lomake.SelectEmployee(tyontekija_id);
		}


		lomake.GoToTime(aika_alkaa);
	}

	/// <summary>
	/// Hakee listan asiakkaista
	/// </summary>
	/// <param name="etunimi"></param>
	/// <param name="sukunimi"></param>
	/// <param name="poistettu">onko poistettu vai ei</param>
	/// <param name="tyontekija_idt">työntekijät, joihin haku rajataan</param>
	public List<asiakashallinta.Asiakas> SearchCustomers(string etunimi, string sukunimi, int poistettu, List<int> tyontekija_idt)
	{
		// hakee asiakkaan sql kyselyllä
		string teksti = "etunimi like '%" + etunimi.Replace("'", "''") + "%' AND sukunimi like '%" + sukunimi.Replace("'", "''") + "%' AND poistettu=" + poistettu.ToString();
		// rajataan haku annettuihin työntekijöihin
		if (tyontekija_idt != null && tyontekija_idt.Count > 0)
		{
			teksti += " and ( ";
			for (int asid = 0; asid < tyontekija_idt.Count; asid++)
			{
				teksti += "tyontekija_id = " + tyontekija_idt[asid];
				if (asid < tyontekija_idt.Count - 1)
				{
					teksti += " or ";
				}
			}
			teksti += " ) ";
		}

		// Caps the result at 50 customers.
		teksti += " LIMIT 50"; // rajataan tulosten määrä

		SqliteTableAccess asiakastaulu = new SqliteTableAccess(typeof(asiakashallinta.Asiakas));
		DataTable tulos = asiakastaulu.Select(teksti);
		if (tulos == null)
			return null;

		return AppHelpers.ToAsiakasList(tulos);
	}
	/// <summary>
	/// Näyttää haun
	/// </summary>
	public void ShowSearch()
	{
		lomake.ShowSearch();
	}

	/// <summary>
	/// Näyttää yleisnäkymän
	/// </summary>
	public void ShowOverview()
	{
		lomake.ShowOverview();
	}

	/// <summary>
	/// Kääntää taulurakenteen uuteen muotoon:
	///  	varausSolu0, 3, 6, ...
	///		varausSolu1, 1, 2, ...
	/// </summary>
	/// <param name="kohde">Varatun kohteen taulu vanhassa muodossa</param>
	/// <returns>Varaustaulun käännettynä</returns>
	private DataTable kaannaVarausTaulu(DataTable kohde)
	{
		DataTable taulu = new DataTable("varaustaulu");

		// luodaan rivien määrää vastaava määrä sarakkeita
		int rivit = 0;
		foreach (DataRow row in kohde.Rows)
		{
			DataColumn taulu_column = new DataColumn(rivit + "", typeof(asiakashallinta.Varaus));
			taulu.Columns.Add(taulu_column);
			rivit++;
		}

		// lisätään aika sarake

		DataColumn ajankerros = new DataColumn("aika", typeof(string));
		taulu.Columns.Add(ajankerros);

		int solu = 0;
		foreach (DataColumn kohde_sarake in kohde.Columns)
		{
			// Rivin lisäys muunnettuun tauluun
			DataRow muunnettu_rivi = taulu.NewRow();
			
			muunnettu_rivi["aika"] = kohde_sarake.ColumnName;
			
			for (int i = 0; i < kohde.Rows.Count; i++)
			{
				// The position of the source column is used as the source field index, which
				// relies on the enumeration order of the Columns collection.
				muunnettu_rivi[i] = kohde.Rows[i][solu];
            }

			// Lopuksi Rivi lisätään taulukkoon
			taulu.Rows.Add(muunnettu_rivi);
			solu++;
		}
		return taulu;
	}

	/// <summary>
	/// Transposes the employee table into two rows, names first and absence flags second, with one
	/// column per employee.
	/// </summary>
	private DataTable kaannaTyontekijaTaulu(DataTable kohde)
	{
		DataTable taulu = new DataTable("tyontekijat");

		// luodaan rivien määrää vastaava määrä sarakkeita
		for (int i = 0; i < kohde.Rows.Count; i++)
		{
			DataColumn taulu_column = new DataColumn(i + "", typeof(object)); // object = mikä tahansa piirrettävä
			taulu.Columns.Add(taulu_column);
		}

		DataRow muunnettu_rivi = taulu.NewRow();
		for (int i = 0; i < kohde.Rows.Count; i++)
		{
			muunnettu_rivi[i] = kohde.Rows[i]["nimi"];
		}
		taulu.Rows.Add(muunnettu_rivi);

		muunnettu_rivi = taulu.NewRow();
		for (int i = 0; i < kohde.Rows.Count; i++)
		{
			muunnettu_rivi[i] = kohde.Rows[i]["poissaolo"];
		}
		taulu.Rows.Add(muunnettu_rivi);

		return taulu;
	}

	public asiakashallinta.Tyontekija SelectedEmployee {
		get
		{
			if (lomake == null) return null;

			return lomake.SelectedWorker;
		}
	}

	/// <summary>
	/// Flips free option number numero, saves it, and always refreshes the view, even when the save
	/// fails. The object in memory keeps the toggled value either way.
	/// </summary>
	public void ToggleFreeOption(int numero, asiakashallinta.Varaus varaus)
		{
			try
			{
				IVarausDAO dao_varaus = SessionManager.GetVarausDAO();
				varaus.AsetaVapaaValintainen(numero, !(varaus.VapaaValintainen(numero)));
				dao_varaus.paivita(varaus);
			}
			catch (Exception e)
			{
				log.Error(e.ToString());
				var virhe = new ErrorDialog(e);
				virhe.ShowDialog();
			}

			if (AppContext.Current != null) { AppContext.Current.Refresh(); }
		}

		/// <summary>
		/// A web booking waiting for confirmation (Poistettu 2) becomes an ordinary booking.
		/// </summary>
		public void ConfirmWebBooking(asiakashallinta.Varaus varaus)
		{
			try
			{
				varaus.Poistettu = 0;
				SessionManager.GetVarausDAO().paivita(varaus);
			}
			catch (Exception e)
			{
				log.Error(e.ToString());
				var virhe = new ErrorDialog(e);
				virhe.ShowDialog();
			}

			if (AppContext.Current != null) { AppContext.Current.Refresh(); }
		}

		/// <summary>
		/// Like the option toggle, the in-memory text stays changed and the view is refreshed even
		/// if the save fails.
		/// </summary>
		public void SetAdditionalInfo(string lisatiedot, asiakashallinta.Varaus varaus)
		{
			try
			{
				IVarausDAO dao_varaus = SessionManager.GetVarausDAO();
				varaus.Teksti2 = lisatiedot;
				dao_varaus.paivita(varaus);
			}
			catch (Exception e)
			{
				log.Error(e.ToString());
				var virhe = new ErrorDialog(e);
				virhe.ShowDialog();
			}

			if (AppContext.Current != null) { AppContext.Current.Refresh(); }
		}

	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReservationViewController));
}
