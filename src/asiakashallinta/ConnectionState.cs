namespace asiakashallinta
{
	/// <summary>
	/// Connection and access state that the order and offer forms and the local DAOs check.
	/// </summary>
	public static class ConnectionState
	{
		/// <summary>
		/// An install that may work online but is not connected now. A local-only install (no
		/// online licence) is not offline in this sense, the same test ReservationFormController
		/// makes with LicenseForm.AllowOnline.
		/// </summary>
		public static bool IsOffline
		{
			get { return LicenseForm.AllowOnline && !SessionManager.IsOnline; }
		}

		/// <summary>
		/// Whether the PDF and e-mail actions are licensed; the order and offer forms check
		/// LicenseForm.AllowsLegacyPayment for the same actions.
		/// </summary>
		public static bool HasAccess
		{
			get { return LicenseForm.AllowsLegacyPayment; }
		}
	}
}
