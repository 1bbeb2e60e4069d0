using System;
using asiakashallinta;

/// <summary>
/// The customer card's part in the booking calendar (AppContext.CustomerCard).
/// </summary>
public partial class CustomerForm : CascadingForm
{
	/// <summary>
	/// Loads the shown customer again, for example after one of the customer's bookings moved.
	/// </summary>
	public void UpdateCard()
	{
		if (asiakas != null && kontrolleri != null) {
			kontrolleri.LoadCustomer(asiakas);
		}
	}

	/// <summary>
	/// Quick booking for a typed name: a new customer with that name is saved together with the
	/// booking and shown on this card, so its details can be completed. A customer that is not
	/// regular (vakituinen false) is saved as a prefilled customer (Poistettu 2).
	/// </summary>
	public void SetQuickBooking(Varaus varaus, string etunimi, string sukunimi, bool vakituinen)
	{
		Asiakas uusi = new Asiakas();
		uusi.Etunimi = etunimi;
		uusi.Sukunimi = sukunimi;
		uusi.Poistettu = vakituinen ? 0 : 2;

		ReservationFormController tallentaja = new ReservationFormController();
		if (!tallentaja.SaveReservation(varaus, uusi, SessionManager.GetEmployee(varaus.Tyontekija_id), null, true)) {
			return;
		}
		uusi.Asiakas_id = varaus.Asiakas_id;
		kontrolleri = new CustomerFormController(this, uusi);
		Activate();
		if (AppContext.Current != null) {
			AppContext.Current.Refresh();
		}
	}
}
