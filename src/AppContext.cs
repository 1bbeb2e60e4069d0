using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using asiakashallinta;

/// <summary>
/// Controller of the booking calendar: owns the branch tabs of one BookingTabsForm, loads the
/// bookings of the shown day or week and hands them to every ReservationViewController. The open
/// calendar is reachable through the static properties, which are null while no calendar exists.
/// </summary>
public class AppContext
{
	private static readonly ILog log = LogManager.GetLogger(typeof(AppContext));

	private static AppContext avattu = null;
	private static SessionRecovery paaikkuna = null;

	private BookingTabsForm valilehdet;
	private SessionRecovery mainformi;
	private List<ReservationViewController> kontrollerit = new List<ReservationViewController>();
	private DateTime valittuPaiva = DateTime.Today;
	private bool suljettu = false;

	public AppContext(BookingTabsForm tabs, SessionRecovery mainform)
	{
		valilehdet = tabs;
		mainformi = mainform;
		paaikkuna = mainform;
		avattu = this;
		// The static references are cleared when the tab form goes, so no caller reaches a closed
		// calendar.
		valilehdet.FormClosed += new FormClosedEventHandler(valilehdetSuljettu);
	}

	private void valilehdetSuljettu(object sender, FormClosedEventArgs e)
	{
		if (avattu == this) avattu = null;
	}

	#region Open calendar

	public static AppContext Current { get { return avattu; } }
	public static AppContext Avattu { get { return avattu; } }
	public static AppContext ActiveView { get { return avattu; } }
	public static AppContext AvattuKalenteri { get { return avattu; } }
	public static AppContext kalenteri { get { return avattu; } }
	public static AppContext MainView { get { return avattu; } }
	public static AppContext seuraavat { get { return avattu; } }
	public static AppContext varausikkuna { get { return avattu; } }
	public static AppContext varauksenkontrolleri { get { return avattu; } }
	public static AppContext AikanakymanKontrolleri { get { return avattu; } }
	public static AppContext LaskutapahtumaValintaDialog { get { return avattu; } }
	public static AppContext DataView { get { return avattu; } }
	public static AppContext CurrentMenuForm { get { return avattu; } }
	public static AppContext MainWindow { get { return avattu; } }
	public static AppContext virheUI { get { return avattu; } }

	/// <summary>
	/// The main window that opened the calendar; null until a calendar has been created.
	/// </summary>
	public static SessionRecovery MainForm { get { return paaikkuna; } }

	/// <summary>
	/// The most recently opened customer card that is still open, or null.
	/// </summary>
	public static CustomerForm CustomerCard
	{
		get
		{
			for (int i = CustomerForm.OpenCustomerForms.Count - 1; i >= 0; i--) {
				if (!CustomerForm.OpenCustomerForms[i].IsDisposed) return CustomerForm.OpenCustomerForms[i];
			}
			return null;
		}
	}

	#endregion

	public List<ReservationViewController> Controllers { get { return kontrollerit; } }
	public BookingTabsForm Tabs { get { return valilehdet; } }
	public BookingTabsForm Workspace { get { return valilehdet; } }
	public BookingTabsForm FormStack { get { return valilehdet; } }
	public BookingTabsForm MisalioasiakasMainWindow { get { return valilehdet; } }

	/// <summary>
	/// The day every view shows; in week view the week is the one containing it.
	/// </summary>
	public DateTime SelectedDate { get { return valittuPaiva; } }

	/// <summary>
	/// True once Start has finished, that is, once the initial loading of the calendar is over.
	/// </summary>
	public bool Suljettu { get { return suljettu; } }

	/// <summary>
	/// Adds one tab per branch and shows today's bookings in them.
	/// </summary>
	public void Start()
	{
		valittuPaiva = DateTime.Today;
		valilehdet.LoadBranchTabs(annaToimipisteet());
		Refresh();
		suljettu = true;
	}

	private List<Toimipiste> annaToimipisteet()
	{
		try {
			return SessionManager.GetBranchDao().annaKaikki();
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
			return new List<Toimipiste>();
		}
	}

	public void RegisterViewController(ReservationViewController kontrolleri)
	{
		kontrollerit.Add(kontrolleri);
	}

	public void RemoveBranch(int toimipiste_id)
	{
		kontrollerit.RemoveAll(delegate(ReservationViewController k) { return k.BranchId == toimipiste_id; });
	}

	/// <summary>
	/// Moves every view to the given day and reloads them.
	/// </summary>
	public void NavigateToDate(DateTime paiva)
	{
		valittuPaiva = paiva.Date;
		// The pickers are set before the reload; their change events see the new date already and
		// do not navigate again.
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			k.ShowDay(valittuPaiva);
		}
		Refresh();
	}

	/// <summary>
	/// Reloads the bookings, absences, invoicing marks and comments of the shown day (or week) and
	/// redraws every view.
	/// </summary>
	public void Refresh()
	{
		DateTime alku = valittuPaiva.Date;
		DateTime loppu = alku.AddDays(1);
		if (AppSettings.WeekView) {
			alku = BookingMenuControl.WeekStart(alku);
			loppu = alku.AddDays(7);
		}
		BookingMenuControl.ClearShiftCache();

		List<Varaus> varaukset;
		List<Poissaolo> poissaolot;
		List<LaskutettuVaraus> laskutetut;
		List<LaskutettuVaraus> kayntivaraukset;
		List<VarausKommentti> kommentit;
		try {
			IVarausDAO varausDao = SessionManager.GetVarausDAO();
			IPoissaoloDAO poissaoloDao = SessionManager.annaPoissaoloDAO();
			varaukset = varausDao.haeSanalla(new string[] { "" }, alku, loppu, false, AppSettings.ShowDeletedBookings, null);
			if (AppSettings.WeekView) {
				poissaolot = poissaoloDao.haeViikonPoissaolot(alku, loppu);
			} else {
				poissaolot = poissaoloDao.haePaivanPoissaolot(alku);
			}
			laskutetut = varausDao.haeLaskutetutVaraukset(alku, loppu);
			kayntivaraukset = varausDao.haeKayntiVaraukset(alku, loppu);
			kommentit = haeKommentit(alku, loppu);
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
			return;
		}

		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			List<Varaus> toimipisteen = new List<Varaus>();
			foreach (Varaus v in varaukset) {
				if (v.Toimipiste_id == k.BranchId) toimipisteen.Add(v);
			}
			k.RefreshView(toimipisteen, poissaolot, laskutetut, kayntivaraukset, toimipisteenKommentit(kommentit, k.BranchId));
		}
	}

	private List<VarausKommentti> haeKommentit(DateTime alku, DateTime loppu)
	{
		List<VarausKommentti> kommentit = new List<VarausKommentti>();
		foreach (VarausKommentti vk in SessionManager.annaVarausKommenttiDAO().haeValilta(alku, loppu)) {
			if (vk.Poistettu != 1) kommentit.Add(vk);
		}
		return kommentit;
	}

	private static List<VarausKommentti> toimipisteenKommentit(List<VarausKommentti> kommentit, int toimipiste_id)
	{
		List<VarausKommentti> tulos = new List<VarausKommentti>();
		foreach (VarausKommentti vk in kommentit) {
			if (vk.Toimipiste_id == toimipiste_id) tulos.Add(vk);
		}
		return tulos;
	}

	public void RefreshViews()
	{
		Refresh();
	}

	/// <summary>
	/// Reloads only the comments of the shown day (or week) into the views and repaints them.
	/// </summary>
	public void RefreshNotifications()
	{
		DateTime alku = valittuPaiva.Date;
		DateTime loppu = alku.AddDays(1);
		if (AppSettings.WeekView) {
			alku = BookingMenuControl.WeekStart(alku);
			loppu = alku.AddDays(7);
		}
		List<VarausKommentti> kommentit;
		try {
			kommentit = haeKommentit(alku, loppu);
		} catch (Exception e) {
			log.Error(e.ToString());
			return;
		}
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			k.kommentit = toimipisteenKommentit(kommentit, k.BranchId);
			k.View.ReservationGrid.Invalidate();
		}
	}

	/// <summary>
	/// Reloads the staff lists first when BookingMenuControl.SetReloadNeeded asked for it.
	/// </summary>
	public void RefreshAll()
	{
		if (BookingMenuControl.ReloadNeeded) {
			BookingMenuControl.SetReloadNeeded(false);
			foreach (ReservationViewController k in kontrollerit.ToArray()) {
				k.View.RefreshStaffCombo();
			}
		}
		Refresh();
	}

	/// <summary>
	/// Builds every view again for changed layout settings (vertical or horizontal, day or week)
	/// and reloads them.
	/// </summary>
	public void RebuildViews()
	{
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			k.View.RefreshView();
		}
		Refresh();
	}

	public void RefreshView() { Refresh(); }
	public void paivita() { Refresh(); }
	public void paivitaKalenteri() { Refresh(); }
	public void PaivitaNakyma() { Refresh(); }
	public void naytaAikanakymaIkkuna() { Refresh(); }

	/// <summary>
	/// A cut booking is left out of the views, so they are redrawn once one is on the clipboard.
	/// </summary>
	public void tarkistaOnkoLeikepoytaa() { Refresh(); }

	/// <summary>
	/// Applies the cell sizes of the settings to every view without reloading data.
	/// </summary>
	public void piirraKalenteri()
	{
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			k.View.AsetaSolujenKoko();
		}
	}

	/// <summary>
	/// Marks the booking as not arrived.
	/// </summary>
	public void OpenReservation(Varaus varaus)
	{
		try {
			varaus.Eisaapunut = 1;
			SessionManager.GetVarausDAO().paivita(varaus);
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
		}
		Refresh();
	}

	public void ReservationChanged(Varaus varaus)
	{
		Refresh();
	}

	/// <summary>
	/// Moves the cut booking to the place and time of the given copy and saves it; the other
	/// fields of the cut booking are kept.
	/// </summary>
	public void PasteReservation(Varaus varaus)
	{
		Varaus tallennettava = varaus;
		Varaus leikattu = BookingMenuControl.CutReservation;
		if (leikattu != null && leikattu.Varaus_id == varaus.Varaus_id) {
			leikattu.Aika_alkaa = varaus.Aika_alkaa;
			leikattu.Aika_paattyy = varaus.Aika_paattyy;
			leikattu.Tyontekija_id = varaus.Tyontekija_id;
			leikattu.Toimipiste_id = varaus.Toimipiste_id;
			tallennettava = leikattu;
		}
		try {
			SessionManager.GetVarausDAO().paivita(tallennettava);
			BookingMenuControl.CutReservation = null;
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
		}
		Refresh();
	}

	/// <summary>
	/// Saves breaks and other entries made in the calendar, each as its own booking.
	/// </summary>
	public void LisaaVaraukset(List<Varaus> varaukset)
	{
		ReservationFormController tallentaja = new ReservationFormController();
		foreach (Varaus v in varaukset) {
			if (!tallentaja.SaveReservation(v, null, null, null, false)) break;
		}
		Refresh();
	}

	/// <summary>
	/// Asks for confirmation and deletes the booking; the deletion refreshes the views.
	/// </summary>
	public void poistaVaraus(Varaus varaus)
	{
		ReservationFormController poistaja = new ReservationFormController();
		poistaja.DeleteReservation(varaus);
	}

	/// <summary>
	/// Shows the booking's branch tab, day and employee and scrolls to its start.
	/// </summary>
	public void siirryVaraukseen(Varaus varaus)
	{
		Toimipiste toimipiste = SessionManager.annaToimipiste(varaus.Toimipiste_id);
		if (toimipiste != null) {
			valilehdet.SelectBranchTab(toimipiste.Nimi);
		}
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			if (k.BranchId == varaus.Toimipiste_id) {
				k.SelectEmployeeSlot(varaus.Aika_alkaa, varaus.Tyontekija_id);
				break;
			}
		}
	}

	/// <summary>
	/// Rebuilds the branch tabs, for example after branches were edited.
	/// </summary>
	public void ReloadOffices()
	{
		valilehdet.ClearTabs();
		kontrollerit.Clear();
		valilehdet.LoadBranchTabs(annaToimipisteet());
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			k.ShowDay(valittuPaiva);
		}
		Refresh();
	}

	public void ReloadEmployees()
	{
		foreach (ReservationViewController k in kontrollerit.ToArray()) {
			k.View.RefreshStaffCombo();
		}
		Refresh();
	}
}
