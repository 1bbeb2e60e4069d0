using System;
using System.Collections.Generic;
using asiakashallinta;

/// <summary>
/// Keeps the opening hours (Aukiolo) of the branches in memory for the booking calendar and gives
/// the length of one booking slot.
/// </summary>
public static class LoadingIndicator
{
	private static List<Aukiolo> aukiolot = null;

	/// <summary>
	/// Loads the opening hours of all branches, from the local database when lokaalista is set.
	/// Deleted rows are kept when poistetut is set; the lookups below skip them.
	/// </summary>
	public static void LoadAll(bool lokaalista, bool poistetut)
	{
		IOpeningHoursDao dao = lokaalista ? new LocalOpeningHoursDao() : SessionManager.GetOpeningHoursDao();
		aukiolot = dao.annaKaikki(poistetut);
	}

	/// <summary>
	/// Loads the opening hours again and redraws an open calendar with them.
	/// </summary>
	public static void Reload(bool lokaalista, bool poistetut)
	{
		LoadAll(lokaalista, poistetut);
		if (AppContext.Current != null) {
			AppContext.Current.Refresh();
		}
	}

	/// <summary>
	/// The branch's opening hours in force, or null when it has none.
	/// </summary>
	private static Aukiolo annaAukiolo(int toimipiste_id)
	{
		if (aukiolot == null) {
			LoadAll(!SessionManager.IsOnline, false);
		}
		foreach (Aukiolo a in aukiolot) {
			if (a.Poistettu != 1 && a.Toimipiste_id == toimipiste_id) return a;
		}
		return null;
	}

	/// <summary>
	/// Opening time of the branch on the day. A closed day (no opening hours for the branch, or
	/// opening not before closing) gives AppConstants2.FarFutureDate.
	/// </summary>
	public static DateTime GetOpeningTime(DateTime paiva, int toimipiste_id)
	{
		Aukiolo a = annaAukiolo(toimipiste_id);
		if (a == null || a.annaAlku(paiva).TimeOfDay >= a.annaLoppu(paiva).TimeOfDay) {
			return AppConstants2.FarFutureDate;
		}
		return paiva.Date.Add(a.annaAlku(paiva).TimeOfDay);
	}

	/// <summary>
	/// Closing time of the branch on the day, with the same closed-day rule as GetOpeningTime. A
	/// closing time of 23:59:59 stands for midnight.
	/// </summary>
	public static DateTime GetClosingTime(DateTime paiva, int toimipiste_id)
	{
		Aukiolo a = annaAukiolo(toimipiste_id);
		if (a == null || a.annaAlku(paiva).TimeOfDay >= a.annaLoppu(paiva).TimeOfDay) {
			return AppConstants2.FarFutureDate;
		}
		return paiva.Date.Add(a.annaLoppu(paiva).TimeOfDay);
	}

	/// <summary>
	/// Length of one column or row of the calendar, the booking unit of the settings.
	/// </summary>
	public static TimeSpan GetBookingInterval()
	{
		return new TimeSpan(0, AppSettings.BookingUnit, 0);
	}
}
