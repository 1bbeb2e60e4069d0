using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using asiakashallinta;

/// <summary>
/// Booking form: a new booking from the calendar cells (alustaUusi) or an existing one
/// (alustaVanha). ReservationFormController searches and loads the customer, saves and deletes the
/// booking; this form adds the recurring copies, the add-on services and their charges.
/// </summary>
public partial class BookingForm : CascadingForm
{
	private static ILog log = LogManager.GetLogger(typeof(BookingForm));

	/// <summary>
	/// Lisapalvelu.Tapahtuma_tyyppi of an add-on attached to a booking (1 is a visit).
	/// </summary>
	private const int LISAPALVELU_VARAUS = 2;

	private ReservationFormController kontrolleri;
	/// <summary>
	/// The stored booking opened on the form; null for a new one.
	/// </summary>
	private Varaus vanha;
	/// <summary>
	/// The customer on the form: found in the register, or new (Asiakas_id -1) from the remote
	/// control. Null when the name boxes describe a new customer or no customer at all.
	/// </summary>
	private Asiakas asiakas;
	private Asiakas maksaja;
	/// <summary>
	/// Add-ons stored for the opened booking.
	/// </summary>
	private List<Lisapalvelu> lisapalvelut = new List<Lisapalvelu>();

	public BookingForm()
	{
		InitializeComponent();
		paivitaTekstit();
		kontrolleri = new ReservationFormController(this);

		foreach (Toimipiste toimipiste in SessionManager.GetBranchDao().annaKaikki(false)) {
			combo_toimipiste.Items.Add(toimipiste);
		}
		foreach (Tyontekija tyontekija in SessionManager.GetEmployees()) {
			if (tyontekija.Poistettu == 0) combo_tyontekija.Items.Add(tyontekija);
		}
		// The first item stands for no service (Palvelu_id 0).
		combo_palvelu.Items.Add(Language.Translate("Varauslomake", "ei_palvelua"));
		foreach (Palvelu palvelu in SessionManager.annaPalvelut(false)) {
			combo_palvelu.Items.Add(palvelu);
			list_lisapalvelut.Items.Add(palvelu);
		}
		combo_palvelu.SelectedIndex = 0;
		// The index is stored as Toistuva_jakso: 0 days, 1 weeks, 2 months.
		combo_jakso.Items.Add(Language.Translate("Varauslomake", "jakso_paiva"));
		combo_jakso.Items.Add(Language.Translate("Varauslomake", "jakso_viikko"));
		combo_jakso.Items.Add(Language.Translate("Varauslomake", "jakso_kuukausi"));
		combo_jakso.SelectedIndex = 1;

		check_laskutapahtuma.Checked = AppSettings.Luo_oletuksena_laskutapahtumat;
		combo_tyontekija.Enabled = !AppSettings.DisableEmployeeFieldInBooking;
		combo_toimipiste.Enabled = !AppSettings.DisableEmployeeFieldInBooking;
		liitaMaksaja(null);
		tietoaEiHaeta();
	}

	private void paivitaTekstit()
	{
		Text = Language.Translate("Varauslomake", "form_otsikko");
		group_asiakas.Text = Language.Translate("Varauslomake", "group_asiakas");
		label_etunimi.Text = Language.Translate("Varauslomake", "label_etunimi");
		label_sukunimi.Text = Language.Translate("Varauslomake", "label_sukunimi");
		label_puhelin.Text = Language.Translate("Varauslomake", "label_puhelin");
		label_sahkoposti.Text = Language.Translate("Varauslomake", "label_sahkoposti");
		nappula_hae_asiakas.Text = Language.Translate("Varauslomake", "button_hae");
		nappula_uusi_asiakas.Text = Language.Translate("Varauslomake", "button_uusi_asiakas");
		label_maksaja_otsikko.Text = Language.Translate("Varauslomake", "label_maksaja");
		nappula_maksaja.Text = Language.Translate("Varauslomake", "button_valitse_maksaja");
		nappula_poista_maksaja.Text = Language.Translate("Varauslomake", "button_poista_maksaja");
		group_varaus.Text = Language.Translate("Varauslomake", "group_varaus");
		label_toimipiste.Text = Language.Translate("Varauslomake", "label_toimipiste");
		label_tyontekija.Text = Language.Translate("Varauslomake", "label_tyontekija");
		label_paiva.Text = Language.Translate("Varauslomake", "label_paiva");
		label_aika.Text = Language.Translate("Varauslomake", "label_aika");
		label_palvelu.Text = Language.Translate("Varauslomake", "label_palvelu");
		label_palvelun_lisatiedot.Text = Language.Translate("Varauslomake", "label_palvelun_lisatiedot");
		label_lisatiedot.Text = Language.Translate("Varauslomake", "label_lisatiedot");
		label_lisapalvelut.Text = Language.Translate("Varauslomake", "label_lisapalvelut");
		check_laskutapahtuma.Text = Language.Translate("Varauslomake", "check_laskutapahtuma");
		group_toistuva.Text = Language.Translate("Varauslomake", "group_toistuva");
		check_toistuva.Text = Language.Translate("Varauslomake", "check_toistuva");
		label_kerrat.Text = Language.Translate("Varauslomake", "label_kerrat");
		nappula_tallenna.Text = Language.Translate("Varauslomake", "button_tallenna");
		nappula_poista.Text = Language.Translate("Varauslomake", "button_poista");
		nappula_peruuta.Text = Language.Translate("Varauslomake", "button_peruuta");
	}

	/// <summary>
	/// New booking for a customer sent by the remote control. A customer found by identity number
	/// is loaded from the register; otherwise the sent details make a new customer. The time is the
	/// next full hour today.
	/// </summary>
	public void alustaUusi(bool henkilotunnuksella, Asiakas asiakas)
	{
		DateTime alku = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
		Tyontekija tekija = SessionManager.LoggedInEmployee;
		alustaUusi(alku.ToString("HH:mm"), alku.AddHours(1).ToString("HH:mm"), alku.Date,
			tekija == null ? -1 : tekija.Tyontekija_id, tekija == null ? -1 : tekija.Toimipiste_id);
		if (henkilotunnuksella) {
			kontrolleri.LoadCustomer(asiakas.Asiakas_id);
		} else {
			asetaLomakkeelleAnnettuAsiakas(asiakas);
		}
	}

	/// <summary>
	/// New booking from the calendar: the times are the slot headers ("HH:mm", "24:00" for
	/// midnight) of the selected cells.
	/// </summary>
	public void alustaUusi(string aika_alkaa, string aika_paattyy, DateTime paiva, int tyontekija_id, int toimipiste_id)
	{
		date_paiva.Value = paiva.Date;
		time_alkaa.Value = paiva.Date.Add(annaKellonaika(aika_alkaa));
		time_paattyy.Value = paiva.Date.Add(annaKellonaika(aika_paattyy));
		valitseToimipiste(toimipiste_id);
		valitseTyontekija(tyontekija_id);
		ShowCascaded();
	}

	public void alustaUusi(string aika_alkaa, string aika_paattyy, DateTime paiva, int tyontekija_id, int toimipiste_id, Asiakas asiakas)
	{
		alustaUusi(aika_alkaa, aika_paattyy, paiva, tyontekija_id, toimipiste_id);
		if (asiakas != null) {
			asetaLomakkeelleAnnettuAsiakas(asiakas);
		}
	}

	/// <summary>
	/// Opens a stored booking. The form edits a copy, so the calendar's object stays as stored until
	/// the save.
	/// </summary>
	public void alustaVanha(Varaus varaus)
	{
		vanha = varaus;
		date_paiva.Value = varaus.Aika_alkaa.Date;
		time_alkaa.Value = varaus.Aika_alkaa;
		time_paattyy.Value = varaus.Aika_paattyy;
		valitseToimipiste(varaus.Toimipiste_id);
		valitseTyontekija(varaus.Tyontekija_id);
		if (varaus.Palvelu_id != 0 && varaus.Palvelu_id != -1) {
			Palvelu palvelu = SessionManager.annaPalvelu(varaus.Palvelu_id);
			// A deleted service is not in the list, but the booking still shows it.
			if (palvelu != null && !combo_palvelu.Items.Contains(palvelu)) {
				combo_palvelu.Items.Add(palvelu);
			}
			combo_palvelu.SelectedItem = palvelu;
		}
		text_palvelun_lisatiedot.Text = varaus.Teksti1;
		text_lisatiedot.Text = varaus.Teksti2;

		try {
			foreach (Lisapalvelu lisapalvelu in SessionManager.annaLisapalveluDAO().annaKaikki(false)) {
				if (lisapalvelu.Tapahtuma_tyyppi == LISAPALVELU_VARAUS && lisapalvelu.Tapahtuma_id == varaus.Varaus_id) {
					lisapalvelut.Add(lisapalvelu);
					for (int i = 0; i < list_lisapalvelut.Items.Count; i++) {
						if (((Palvelu)list_lisapalvelut.Items[i]).Palvelu_id == lisapalvelu.Palvelu_id) {
							list_lisapalvelut.SetItemChecked(i, true);
						}
					}
				}
			}
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
		}

		// Ids 0 and -1 mean no customer or payer.
		if (varaus.Maksaja_id != 0 && varaus.Maksaja_id != -1) {
			liitaMaksaja(SessionManager.annaAsiakas(varaus.Maksaja_id));
		}
		// Recurrence and charges are made only with a new booking.
		group_toistuva.Enabled = false;
		check_laskutapahtuma.Visible = false;
		nappula_poista.Visible = true;
		ShowCascaded();
		if (varaus.Asiakas_id != 0 && varaus.Asiakas_id != -1) {
			kontrolleri.LoadCustomer(varaus.Asiakas_id);
		}
	}

	/// <summary>
	/// Shows the customer on the form; the booking is saved for it.
	/// </summary>
	public void asetaLomakkeelleAnnettuAsiakas(Asiakas asiakas)
	{
		this.asiakas = asiakas;
		text_etunimi.Text = asiakas.Etunimi;
		text_sukunimi.Text = asiakas.Sukunimi;
		text_puhelin.Text = asiakas.Puhelinnumero;
		text_sahkoposti.Text = asiakas.Sahkoposti;
	}

	/// <summary>
	/// Sets the payer chosen in the customer form; null removes it.
	/// </summary>
	public void liitaMaksaja(Asiakas maksaja)
	{
		this.maksaja = maksaja;
		if (maksaja == null) {
			label_maksaja.Text = Language.Translate("Varauslomake", "ei_maksajaa");
		} else {
			label_maksaja.Text = maksaja.ToString();
		}
	}

	public void tietoaHaetaan()
	{
		Cursor = Cursors.WaitCursor;
		toolStripProgressBar1.Visible = true;
		// The bar is a fixed busy indicator, not real progress.
		toolStripProgressBar1.Value = 50;
		toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
		statusStrip1.Update();
	}

	public void tietoaEiHaeta()
	{
		Cursor = Cursors.Default;
		toolStripProgressBar1.Visible = false;
		toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
	}

	/// <summary>
	/// "24:00" is the end of the day: 00:00, which the save moves to the next day.
	/// </summary>
	private static TimeSpan annaKellonaika(string otsikko)
	{
		if (otsikko == "24:00") {
			return TimeSpan.Zero;
		}
		return AppHelpers.ParseTime(otsikko).TimeOfDay;
	}

	private void valitseToimipiste(int toimipiste_id)
	{
		foreach (Toimipiste toimipiste in combo_toimipiste.Items) {
			if (toimipiste.Toimipiste_id == toimipiste_id) {
				combo_toimipiste.SelectedItem = toimipiste;
				return;
			}
		}
		if (combo_toimipiste.Items.Count > 0) {
			combo_toimipiste.SelectedIndex = 0;
		}
	}

	private void valitseTyontekija(int tyontekija_id)
	{
		foreach (Tyontekija tyontekija in combo_tyontekija.Items) {
			if (tyontekija.Tyontekija_id == tyontekija_id) {
				combo_tyontekija.SelectedItem = tyontekija;
				return;
			}
		}
		if (combo_tyontekija.Items.Count > 0) {
			combo_tyontekija.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// Writes the form's fields into the booking. An end at 00:00 is midnight after the day.
	/// </summary>
	private void lueLomakkeelta(Varaus varaus)
	{
		DateTime paiva = date_paiva.Value.Date;
		varaus.Aika_alkaa = paiva.Add(new TimeSpan(time_alkaa.Value.Hour, time_alkaa.Value.Minute, 0));
		varaus.Aika_paattyy = paiva.Add(new TimeSpan(time_paattyy.Value.Hour, time_paattyy.Value.Minute, 0));
		if (varaus.Aika_paattyy.TimeOfDay == TimeSpan.Zero) {
			varaus.Aika_paattyy = varaus.Aika_paattyy.AddDays(1);
		}
		Toimipiste toimipiste = combo_toimipiste.SelectedItem as Toimipiste;
		varaus.Toimipiste_id = (toimipiste == null) ? 0 : toimipiste.Toimipiste_id;
		Tyontekija tyontekija = combo_tyontekija.SelectedItem as Tyontekija;
		varaus.Tyontekija_id = (tyontekija == null) ? 0 : tyontekija.Tyontekija_id;
		Palvelu palvelu = combo_palvelu.SelectedItem as Palvelu;
		varaus.Palvelu_id = (palvelu == null) ? 0 : palvelu.Palvelu_id;
		varaus.Maksaja_id = (maksaja == null) ? 0 : maksaja.Asiakas_id;
		varaus.Teksti1 = text_palvelun_lisatiedot.Text;
		varaus.Teksti2 = text_lisatiedot.Text;
	}

	/// <summary>
	/// The customer the booking is saved for. Names typed without a chosen customer make a new one
	/// (Asiakas_id -1, stored by the save); no names and no customer give null, and the booking keeps
	/// no customer. Changes to a registered customer are written to its card only when the settings
	/// allow it.
	/// </summary>
	private Asiakas annaAsiakas()
	{
		string etunimi = text_etunimi.Text.Trim();
		string sukunimi = text_sukunimi.Text.Trim();
		if (asiakas == null) {
			if (etunimi.Length == 0 && sukunimi.Length == 0) {
				return null;
			}
			asiakas = new Asiakas();
		}
		bool muuttunut = asiakas.Etunimi != etunimi || asiakas.Sukunimi != sukunimi ||
			asiakas.Puhelinnumero != text_puhelin.Text.Trim() || asiakas.Sahkoposti != text_sahkoposti.Text.Trim();
		if (muuttunut && (asiakas.Asiakas_id == -1 || AppSettings.CustomerCardChangesFromBooking)) {
			asiakas.Etunimi = etunimi;
			asiakas.Sukunimi = sukunimi;
			asiakas.Puhelinnumero = text_puhelin.Text.Trim();
			asiakas.Sahkoposti = text_sahkoposti.Text.Trim();
			asiakas.tietojaMuokattu = true;
		}
		return asiakas;
	}

	private void Nappula_tallennaClick(object sender, EventArgs e)
	{
		Varaus varaus = (vanha == null) ? new Varaus() : new Varaus(vanha);
		lueLomakkeelta(varaus);
		Asiakas tallennettava = annaAsiakas();
		Tyontekija tekija = combo_tyontekija.SelectedItem as Tyontekija;
		// The form closes when the booking is saved, so everything is read from it first.
		bool uusi = (vanha == null);
		bool toistuva = uusi && check_toistuva.Checked;
		int kerrat = toistuva ? (int)numeric_kerrat.Value : 1;
		bool laskutapahtumat = uusi && check_laskutapahtuma.Checked;
		List<Palvelu> valitut = new List<Palvelu>();
		foreach (Palvelu palvelu in list_lisapalvelut.CheckedItems) {
			valitut.Add(palvelu);
		}
		List<Lisapalvelu> tallennetut = lisapalvelut;
		if (toistuva) {
			varaus.Toistuva_jakso = combo_jakso.SelectedIndex;
			varaus.Toistuva_vali = (int)numeric_vali.Value;
		}

		if (!kontrolleri.SaveReservation(varaus, tallennettava, tekija, vanha, true)) {
			return;
		}

		try {
			tallennaLisapalvelut(varaus, valitut, tallennetut);
			if (laskutapahtumat) {
				luoLaskutapahtumat(varaus, valitut);
			}
			// A series is linked by the id of its first booking. A repeat that clashes with
			// another booking is not saved; the save says so and the others are still made.
			if (toistuva) {
				varaus.Toistuva_id = varaus.Varaus_id;
				SessionManager.GetVarausDAO().paivita(varaus);
				ReservationFormController tallentaja = new ReservationFormController();
				for (int i = 1; i < kerrat; i++) {
					Varaus toisto = annaToisto(varaus, i);
					if (tallentaja.SaveReservation(toisto, null, tekija, null, false)) {
						tallennaLisapalvelut(toisto, valitut, new List<Lisapalvelu>());
						if (laskutapahtumat && AppSettings.Luo_toistuvista_laskutapahtumat) {
							luoLaskutapahtumat(toisto, valitut);
						}
					}
				}
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virhe = new ErrorDialog(ex);
			virhe.ShowDialog();
		}

		if (AppContext.Current != null) {
			AppContext.Current.Refresh();
		}
	}

	/// <summary>
	/// The n:th repeat of the series: the same booking moved by n times the interval of its period
	/// (Toistuva_jakso 0 days, 1 weeks, 2 months).
	/// </summary>
	private static Varaus annaToisto(Varaus ensimmainen, int n)
	{
		Varaus toisto = new Varaus(ensimmainen);
		toisto.Varaus_id = -1;
		int vali = ensimmainen.Toistuva_vali * n;
		if (ensimmainen.Toistuva_jakso == 0) {
			toisto.Aika_alkaa = ensimmainen.Aika_alkaa.AddDays(vali);
		} else if (ensimmainen.Toistuva_jakso == 1) {
			toisto.Aika_alkaa = ensimmainen.Aika_alkaa.AddDays(7 * vali);
		} else {
			toisto.Aika_alkaa = ensimmainen.Aika_alkaa.AddMonths(vali);
		}
		toisto.Aika_paattyy = toisto.Aika_alkaa.Add(ensimmainen.Aika_paattyy - ensimmainen.Aika_alkaa);
		return toisto;
	}

	/// <summary>
	/// Stores the checked add-ons for the booking and marks the unchecked stored ones deleted.
	/// </summary>
	private static void tallennaLisapalvelut(Varaus varaus, List<Palvelu> valitut, List<Lisapalvelu> tallennetut)
	{
		ILisapalveluDAO dao = SessionManager.annaLisapalveluDAO();
		foreach (Palvelu palvelu in valitut) {
			if (tallennetut.Exists(l => l.Palvelu_id == palvelu.Palvelu_id)) continue;
			Lisapalvelu lisapalvelu = new Lisapalvelu();
			lisapalvelu.Tapahtuma_id = varaus.Varaus_id;
			lisapalvelu.Tapahtuma_tyyppi = LISAPALVELU_VARAUS;
			lisapalvelu.Palvelu_id = palvelu.Palvelu_id;
			lisapalvelu.Hinta = palvelu.Hinta;
			dao.tallenna(lisapalvelu);
		}
		foreach (Lisapalvelu lisapalvelu in tallennetut) {
			if (valitut.Exists(p => p.Palvelu_id == lisapalvelu.Palvelu_id)) continue;
			lisapalvelu.Poistettu = 1;
			dao.paivita(lisapalvelu);
		}
	}

	/// <summary>
	/// Uninvoiced charges (booking rows, Lasku_id 0) for the service and each add-on.
	/// </summary>
	private static void luoLaskutapahtumat(Varaus varaus, List<Palvelu> lisapalvelut)
	{
		List<Palvelu> veloitettavat = new List<Palvelu>();
		Palvelu palvelu = SessionManager.annaPalvelu(varaus.Palvelu_id);
		if (palvelu != null) {
			veloitettavat.Add(palvelu);
		}
		veloitettavat.AddRange(lisapalvelut);
		ILaskutapahtumaDAO dao = SessionManager.annaLaskutapahtumaDAO();
		foreach (Palvelu veloitettava in veloitettavat) {
			Laskutapahtuma tapahtuma = new Laskutapahtuma();
			tapahtuma.Tyyppi = Laskutapahtuma.MOVE_VARAUS;
			tapahtuma.Lasku_id = 0;
			tapahtuma.Tapahtuma_id = varaus.Varaus_id;
			tapahtuma.Asiakas_id = varaus.Asiakas_id;
			tapahtuma.Maksaja_id = varaus.Maksaja_id;
			tapahtuma.MaaraYht = 1;
			tapahtuma.Selite = (veloitettava == palvelu) ? "" : veloitettava.Nimi;
			tapahtuma.Paivamaara = varaus.Aika_alkaa;
			tapahtuma.Hinta = veloitettava.Hinta;
			tapahtuma.Alv = veloitettava.Alv;
			dao.tallenna(tapahtuma);
		}
	}

	private void Nappula_poistaClick(object sender, EventArgs e)
	{
		kontrolleri.DeleteReservation(vanha);
	}

	private void Nappula_peruutaClick(object sender, EventArgs e)
	{
		Close();
	}

	private void Nappula_hae_asiakasClick(object sender, EventArgs e)
	{
		list_asiakkaat.Items.Clear();
		tietoaHaetaan();
		try {
			foreach (Asiakas loydetty in kontrolleri.SearchCustomers(text_etunimi.Text.Trim(), text_sukunimi.Text.Trim(), 0)) {
				list_asiakkaat.Items.Add(loydetty);
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virhe = new ErrorDialog(ex);
			virhe.ShowDialog();
		}
		tietoaEiHaeta();
	}

	/// <summary>
	/// Enter in a name box searches.
	/// </summary>
	private void Text_nimiKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter) {
			Nappula_hae_asiakasClick(sender, e);
		}
	}

	private void List_asiakkaatSelectedIndexChanged(object sender, EventArgs e)
	{
		Asiakas valittu = list_asiakkaat.SelectedItem as Asiakas;
		if (valittu != null) {
			kontrolleri.LoadCustomer(valittu.Asiakas_id);
		}
	}

	/// <summary>
	/// Clears the customer: the names typed next make a new customer.
	/// </summary>
	private void Nappula_uusi_asiakasClick(object sender, EventArgs e)
	{
		asiakas = null;
		list_asiakkaat.Items.Clear();
		text_etunimi.Text = "";
		text_sukunimi.Text = "";
		text_puhelin.Text = "";
		text_sahkoposti.Text = "";
		text_etunimi.Focus();
	}

	/// <summary>
	/// The customer form picks the payer and hands it back through liitaMaksaja.
	/// </summary>
	private void Nappula_maksajaClick(object sender, EventArgs e)
	{
		CustomerForm asiakasvalinta = new CustomerForm();
		asiakasvalinta.MdiParent = this.MdiParent;
		if (maksaja == null) {
			asiakasvalinta.InitReservationForm(this);
		} else {
			asiakasvalinta.InitExistingReservationForm(this, maksaja);
		}
	}

	private void Nappula_poista_maksajaClick(object sender, EventArgs e)
	{
		liitaMaksaja(null);
	}
}
