using System;
using asiakashallinta;

/// <summary>
/// The user's rights per area as a level: 2 = everything, 1 = only the logged-in employee's own
/// data, 0 = nothing. Security level 0 and the admin have every right. At security level 1 a
/// general right (AppSettings.Sec*) gives level 2, and the employee right (AppSettings.SecEmployee*)
/// gives a logged-in employee level 1. Security level 2 allows only the admin.
/// tyontekija_id 0 asks for the level in general; another id asks about that employee's data,
/// which level 1 reaches only for the employee's own id.
/// </summary>
public static class AccessControl2
{
    /// <summary>
    /// Viewing the reservation calendar and reservations.
    /// </summary>
    public static int GetAccessLevel(int tyontekija_id) {
        return taso(AppSettings.SecViewBooking, AppSettings.SecEmployeeViewBooking, tyontekija_id);
    }

    /// <summary>
    /// Making and changing reservations.
    /// </summary>
    public static int GetBookingChangeLevel(int tyontekija_id) {
        return taso(AppSettings.SecChangeBooking, AppSettings.SecEmployeeChangeBooking, tyontekija_id);
    }

    /// <summary>
    /// Searching and viewing customers and visits.
    /// </summary>
    public static int GetCustomerViewLevel(int tyontekija_id) {
        return taso(AppSettings.SecViewCustomerRegister, AppSettings.SecEmployeeViewCustomerRegister, tyontekija_id);
    }

    /// <summary>
    /// Adding, changing and deleting customers, visits and their documents.
    /// </summary>
    public static int GetCustomerChangeLevel(int tyontekija_id) {
        return taso(AppSettings.SecChangeCustomerRegister, AppSettings.SecEmployeeChangeCustomerRegister, tyontekija_id);
    }

    /// <summary>
    /// The history tabs of the customer form.
    /// </summary>
    public static int GetCustomerTabsLevel(int tyontekija_id) {
        return taso(AppSettings.SecCustomerTabs, AppSettings.SecEmployeeCustomerTabs, tyontekija_id);
    }

    private static int taso(bool yleinenOikeus, bool tyontekijanOikeus, int tyontekija_id) {
        if (AppSettings.SecurityLevel == 0 || SessionManager.Onko_SuperUser) return 2;
        if (AppSettings.SecurityLevel != 1) return 0;
        if (yleinenOikeus) return 2;
        Tyontekija kirjautunut = SessionManager.LoggedInEmployee;
        if (tyontekijanOikeus && AppSettings.SecEmployeeLogin && kirjautunut != null) {
            if (tyontekija_id == 0 || tyontekija_id == kirjautunut.Tyontekija_id) return 1;
        }
        return 0;
    }
}
