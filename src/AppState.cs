using System;
using System.Collections.Generic;

/// <summary>
/// Application-wide state of the booking calendar: the tab form, and the open forms during which
/// the calendar must not refresh or scroll by itself.
/// </summary>
public static class AppState
{
	private static List<EmployeeForm> tyontekijalomakkeet = new List<EmployeeForm>();
	private static ReservationView varaushaku = null;

	public static BookingTabsForm TabsForm { get; set; }

	/// <summary>
	/// True while an employee form or the booking search is open: staff may change under the
	/// calendar, or the search has moved the calendar to a booking.
	/// </summary>
	public static bool IsBusy()
	{
		return tyontekijalomakkeet.Count > 0 || varaushaku != null;
	}

	public static void RegisterForm(EmployeeForm lomake)
	{
		if (!tyontekijalomakkeet.Contains(lomake)) tyontekijalomakkeet.Add(lomake);
	}

	public static void UnregisterForm(EmployeeForm lomake)
	{
		tyontekijalomakkeet.Remove(lomake);
	}

	public static void Valitse(ReservationView haku)
	{
		varaushaku = haku;
	}

	public static void Poista(ReservationView haku)
	{
		if (varaushaku == haku) varaushaku = null;
	}
}
