using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// General settings: one tab per group of settings, one row per setting that AppSettings keeps
/// in the settings file. Save writes the rows back to AppSettings, saves the file and applies the
/// settings to the open windows. The bottom-bar buttons are chosen from the bar's own menu.
/// </summary>
public class lomake_asetukset2 : CascadingForm
{
	/// <summary>
	/// Each group starts with its tab text id, then the settings as pairs: the column name in the
	/// settings file (also the text id of the row) and the AppSettings property.
	/// </summary>
	private static readonly string[][] ryhmat = new string[][] {
		new string[] { "tab_yhteys",
			"serveri", "DbServer",
			"kanta", "DbName",
			"tunnus", "DbUser",
			"salasana", "DbPassword",
			"tietokanta_saie", "DbThreadEnabled",
			"tietokanta_saie_viive", "DbThreadDelay",
			"esta_offline_muutokset", "Esta_offline_muutokset",
			"paivitykset", "AutoUpdates",
			"update_hae_beta_versiot", "CheckBetaUpdates",
			"aktivointipalvelin", "Aktivointipalvelin" },
		new string[] { "tab_yritys",
			"yrityksen_nimi", "CompanyName",
			"yrityksen_osoite", "CompanyAddress",
			"yrityksen_pnumero", "CompanyPostalCode",
			"yrityksen_ppaikka", "CompanyCity",
			"yrityksen_puhelin", "CompanyPhone",
			"yrityksen_fax", "CompanyFax",
			"yrityksen_www", "CompanyWebsite",
			"yrityksen_email", "CompanyEmail",
			"yrityksen_ytunnus", "CompanyBusinessId",
			"tili1_pankki", "Account1Bank",
			"tili1_numero", "Account1Number",
			"tili1_bic", "Account1Bic",
			"tili2_pankki", "Account2Bank",
			"tili2_numero", "Account2Number",
			"tili2_bic", "Account2Bic",
			"tili3_pankki", "Account3Bank",
			"tili3_numero", "Account3Number",
			"tili3_bic", "Account3Bic",
			"tili4_pankki", "Account4Bank",
			"tili4_numero", "Account4Number",
			"tili4_bic", "Account4Bic" },
		new string[] { "tab_ajanvaraus",
			"varausyksikko", "BookingUnit",
			"pikavaraus", "QuickBooking",
			"vaakataso", "HorizontalView",
			"viikkonakyma", "WeekView",
			"solunleveys", "CellWidth",
			"solunkorkeus", "CellHeight",
			"varausfontti", "BookingFont",
			"varausPikkuFontti", "VarausPikkuFontti",
			"korosta_nykyhetki", "HighlightNow",
			"salli_tyoryhmaton_varaus", "AllowBookingWithoutWorkgroup",
			"nimien_naytto", "NameDisplayMode",
			"nimien_haku", "NameSearchMode",
			"nayta_varauksen_lisatiedot", "ShowBookingDetails",
			"nayta_muokattava1", "ShowEditable1",
			"nayta_muokattava2", "ShowEditable2",
			"muokattava1", "Editable1Text",
			"muokattava2", "Editable2Text",
			"poissaolot_paivanakymassa", "AbsencesInDayView",
			"nayta_htunnus", "ShowHNumber",
			"tyovuorolistojen_kesto", "ShiftListDuration",
			"varita_varaus_valikko", "ColorBookingMenu",
			"varausnakyman_paivitys", "RefreshBookingView",
			"varausnakyman_paivitys_viive", "RefreshBookingViewDelay",
			"tyontekijoiden_jarjestys", "EmployeeOrder",
			"nayta_tekijan_tyoryhma", "ShowEmployeeWorkgroup",
			"salli_pikavuorot", "AllowQuickShifts",
			"nopeuta_vnakyman_varitysta", "FastWeekColoring",
			"poistettu_kaksi_suluissa", "ShowDeletedInBrackets",
			"poistettu_sulut_vnakyma", "ShowDeletedBracketsWeekView",
			"muokkaa_rivin_korkeutta_vaakanakymassa", "AdjustRowHeightHorizontal",
			"palvelut_pikavarauksessa", "ServicesInQuickBooking",
			"piilota_tekija_toissa", "HideEmployeeInFront",
			"varausnakyma_poistetut", "ShowDeletedBookings",
			"nayta_solujen_lisavarit", "ShowCellColors",
			"nayta_taukojen_lisatiedot", "ShowBreakDetails",
			"salli_ajanvaraus_kaksoisklikkauksella", "AllowDoubleClickBooking",
			"disabloi_tekija_tpiste_varauslomakkeelta", "DisableEmployeeFieldInBooking",
			"nayta_palvelu_varausnakymassa", "Nayta_palvelu_varausnakymassa",
			"nayta_palvelun_lisatiedot_vnakymassa", "Nayta_palvelun_lisatiedot_vnakymassa",
			"nayta_katkoviivat_varausnakymassa", "Nayta_katkoviivat_varausnakymassa",
			"nayta_aika_varausnakymassa", "Nayta_aika_varausnakymassa",
			"nayta_aika_tyhjissa_soluissa", "Nayta_aika_tyhjissa_soluissa",
			"varauksen_lisatiedot_samalla_rivilla", "Varauksen_lisatiedot_samalla_rivilla",
			"korjaa_varausnakyman_scrollaus", "Korjaa_varausnakyman_scrollaus",
			"vapaa1_kaytossa", "Free1Enabled",
			"vapaa1_on", "Free1On",
			"vapaa1_ei", "Free1Off",
			"vapaa2_kaytossa", "Free2Enabled",
			"vapaa2_on", "Free2On",
			"vapaa2_ei", "Free2Off",
			"vapaa3_kaytossa", "Free3Enabled",
			"vapaa3_on", "Free3On",
			"vapaa3_ei", "Free3Off" },
		new string[] { "tab_varit",
			"tausta_varaus", "BookingBackColor",
			"tausta_nettivaraus", "WebBookingBackColor",
			"tausta_ei_saapunut", "NotArrivedBackColor",
			"tausta_tauko", "BreakBackColor",
			"tausta_ruokatauko", "LunchBreakBackColor",
			"tausta_poissaolo", "AbsenceBackColor",
			"tausta_tyoryhma", "WorkgroupBackColor",
			"tausta_kiinni", "ClosedBackColor",
			"tausta_tausta", "BackgroundColor",
			"tausta_tyhja", "EmptyBackColor",
			"tausta_valinta", "SelectionBackColor",
			"tausta_reunat", "BorderBackColor",
			"tausta_lasku", "InvoiceBackColor",
			"tausta_maksettu", "PaidBackColor",
			"tausta_muokattava1", "Editable1BackColor",
			"tausta_muokattava2", "Editable2BackColor",
			"tausta_kaynti", "VisitBackColor",
			"tausta_vapaa1", "Free1BackColor",
			"tausta_vapaa2", "Free2BackColor",
			"tausta_vapaa3", "Free3BackColor",
			"tausta_tyoryhma_ei_nv", "Tausta_tyoryhma_ei_nv",
			"teksti_varaus", "BookingTextColor",
			"teksti_nettivaraus", "WebBookingTextColor",
			"teksti_ei_saapunut", "NotArrivedTextColor",
			"teksti_tauko", "BreakTextColor",
			"teksti_ruokatauko", "LunchBreakTextColor",
			"teksti_poissaolo", "AbsenceTextColor",
			"teksti_tyoryhma", "WorkgroupTextColor",
			"teksti_valinta", "SelectionTextColor",
			"teksti_lasku", "InvoiceTextColor",
			"teksti_maksettu", "PaidTextColor",
			"teksti_muokattava1", "Editable1TextColor",
			"teksti_muokattava2", "Editable2TextColor",
			"teksti_kaynti", "VisitTextColor",
			"teksti_vapaa1", "Free1TextColor",
			"teksti_vapaa2", "Free2TextColor",
			"teksti_vapaa3", "Free3TextColor",
			"teksti_tyoryhma_ei_nv", "Teksti_tyoryhma_ei_nv",
			"kommentti_teksti", "Kommentti_teksti",
			"kommentti_piste", "Kommentti_piste",
			"kommentti_tausta", "Kommentti_tausta" },
		new string[] { "tab_laskutus",
			"tuote_alv", "ProductVat",
			"palvelu_alv", "ServiceVat",
			"viivastyskorko", "LatePaymentRate",
			"laskun_maksuaika", "InvoicePaymentDays",
			"nayta_laskulla_0alv", "ShowZeroVatOnInvoice",
			"laskun_teksti_0alv", "ZeroVatInvoiceText",
			"laskun_tulostuksen_fonttikoko", "InvoicePrintFontSize",
			"maksuhuomautus_viesti", "ReminderMessage",
			"maksuhuomautuslisa", "Maksuhuomautuslisa",
			"lasku_selite_ehdotukset_kk", "Lasku_selite_ehdotukset_kk",
			"luo_toistuvista_laskutapahtumat", "Luo_toistuvista_laskutapahtumat",
			"ala_tulosta_yrityksen_tietoja_laskulle", "Ala_tulosta_yrityksen_tietoja_laskulle",
			"tasaa_laskun_summat_oikealle", "Tasaa_laskun_summat_oikealle",
			"kuitti_kapealle_paperille", "Kuitti_kapealle_paperille",
			"tulosta_tuotteen_lisatiedot_laskulle", "Tulosta_tuotteen_lisatiedot_laskulle",
			"luo_oletuksena_laskutapahtumat", "Luo_oletuksena_laskutapahtumat",
			"laskutuspalvelu", "Laskutuspalvelu",
			"laskutuspalvelu_kayttajatunnus", "Laskutuspalvelu_kayttajatunnus",
			"laskutuspalvelu_salasana", "Laskutuspalvelu_salasana",
			"laskutuspalvelu_debug", "Laskutuspalvelu_debug",
			"laskutuspalvelu_osoite", "Laskutuspalvelu_osoite" },
		new string[] { "tab_pankki",
			"pankki_kaytossa", "BankInUse",
			"pankki_client_cert_serial", "BankClientCertSerial",
			"pankki_server_cert_serial", "BankServerCertSerial",
			"pankki_asiakasnumero", "BankCustomerNumber",
			"pankki_aineistoryhma", "BankFileGroup",
			"pankki_portti", "BankPort",
			"pankki_debug", "BankDebug",
			"emvAgentPolku", "EmvAgentPolku" },
		new string[] { "tab_kela",
			"voimassaolo", "ValidityPeriod",
			"omavastuu", "Deductible",
			"korvausprosentti", "ReimbursementRate" },
		new string[] { "tab_sahkoposti",
			"mail_palvelin", "MailServer",
			"mail_portti", "MailPort",
			"mail_kayttaja", "MailUser",
			"mail_salasana", "MailPassword",
			"mail_lahettaja", "MailSender",
			"mail_hakemisto", "MailFolder" },
		new string[] { "tab_lomakkeet",
			"kieli", "Language",
			"nayta_ikonipalkki", "ShowIconBar",
			"nayta_help_painike", "ShowHelpButton",
			"sulje_hakulomake_varausta_avattaessa", "CloseSearchFormOnBooking",
			"sulje_hakulomake_asiakasta_avattaessa", "CloseSearchFormOnCustomer",
			"asiakaslomake_uusi_nakyma", "UseNewCustomerView",
			"sulje_asiakaskortit_uutta_avattaessa", "CloseCustomerCardsOnNew",
			"asiakaskortin_muutokset_varauslomakkeelta", "CustomerCardChangesFromBooking",
			"sulje_lomakkeet_tallennettaessa", "Sulje_lomakkeet_tallennettaessa",
			"asiakaskorttien_yhdistaminen", "Asiakaskorttien_yhdistaminen",
			"valittu_asiakas_autom_valinta", "Valittu_asiakas_autom_valinta",
			"asiakkaan_pikavalinta_listBox", "Asiakkaan_pikavalinta_listBox",
			"tarkasta_admin_oikeudet", "CheckAdminRights",
			"lomake_palvelut_kehittynyt", "AdvancedServicesForm",
			"lomake_asiakashaku_kehittynyt", "AdvancedCustomerSearchForm",
			"lomake_varaushaku_kehittynyt", "AdvancedBookingSearchForm",
			"lomake_tilastot_kehittynyt", "AdvancedStatisticsForm",
			"lomake_kayntihaku_kehittynyt", "AdvancedVisitSearchForm",
			"lomake_laskuhaku_kehittynyt", "Lomake_laskuhaku_kehittynyt",
			"lomake_pikaasiakashaku_esikatselu", "Lomake_pikaasiakashaku_esikatselu",
			"lomake_hae_myos_osoitteesta", "Lomake_hae_myos_osoitteesta",
			"lomake_varauskommentit", "Lomake_varauskommentit" },
		new string[] { "tab_viestit",
			"pikaviestin", "InstantMessagingEnabled",
			"muistio", "NotepadEnabled",
			"nayta_pikaviestit", "ShowInstantMessages",
			"viestin_nimi", "MessageName",
			"viestin_viive", "MessageDelay",
			"etahallinta_yhteys", "RemoteControlEnabled",
			"etahallinta_portti", "RemoteControlPort",
			"etahallinta_piilota_alomake", "RemoteControlHideSubform" },
		new string[] { "tab_turvallisuus",
			"k_tunnus", "AdminUser",
			"k_salasana", "AdminPassword",
			"suojaustaso", "SecurityLevel",
			"turv_muutokset_ajanvaraus", "SecChangeBooking",
			"turv_muutokset_asetukset", "SecChangeSettings",
			"turv_muutokset_asiakaskortisto", "SecChangeCustomerRegister",
			"turv_muutokset_laskutus", "SecChangeInvoicing",
			"turv_poista_tekija", "SecDeleteEmployee",
			"turv_poista_toimipiste", "SecDeleteBranch",
			"turv_kryptaa_tietokanta", "SecEncryptDatabase",
			"turv_tyovuorot", "SecShifts",
			"turv_tyovuorot_lom", "SecShiftsVacation",
			"turv_asiakas_valilehdet", "SecCustomerTabs",
			"turv_tyontekijan_kirjautuminen", "SecEmployeeLogin",
			"turv_katselu_ajanvaraus", "SecViewBooking",
			"turv_katselu_asiakaskortisto", "SecViewCustomerRegister",
			"turv_tilastot", "Turv_tilastot",
			"turv_tyontekijan_muutokset_ajanvaraus", "SecEmployeeChangeBooking",
			"turv_tyontekijan_muutokset_asiakaskortisto", "SecEmployeeChangeCustomerRegister",
			"turv_tyontekijan_muutokset_laskutus", "SecEmployeeChangeInvoicing",
			"turv_tyontekijan_poista_tekija", "SecEmployeeDeleteEmployee",
			"turv_tyontekijan_poista_toimipiste", "SecEmployeeDeleteBranch",
			"turv_tyontekijan_tyovuorot", "SecEmployeeShifts",
			"turv_tyontekijan_tyovuorot_lom", "SecEmployeeShiftsVacation",
			"turv_tyontekijan_asiakas_valilehdet", "SecEmployeeCustomerTabs",
			"turv_tyontekijan_katselu_ajanvaraus", "SecEmployeeViewBooking",
			"turv_tyontekijan_katselu_asiakaskortisto", "SecEmployeeViewCustomerRegister",
			"turv_tyontekijan_tilastot", "Turv_tyontekijan_tilastot" }
	};

	private SessionRecovery paaikkuna;
	private TabControl valilehdet;
	private Button nappula_tallenna;
	private Button nappula_peruuta;
	private Dictionary<PropertyInfo, Control> kentat = new Dictionary<PropertyInfo, Control>();

	public lomake_asetukset2(SessionRecovery paaikkuna)
	{
		this.paaikkuna = paaikkuna;
		// This must run first, because it creates valilehdet and the two buttons used below.
		InitializeComponent();
		Text = Language.Translate("Asetuslomake", "form_otsikko");
		nappula_tallenna.Text = Language.Translate("Asetuslomake", "button_tallenna");
		nappula_peruuta.Text = Language.Translate("Asetuslomake", "button_peruuta");

		foreach (string[] ryhma in ryhmat) {
			TabPage sivu = new TabPage(Language.Translate("Asetuslomake", ryhma[0]));
			sivu.AutoScroll = true;
			// Rows are 26 pixels apart starting at y 8, so the fifth row sits at 8 + 4 × 26 = 112.
			// The label sits 3 lower to line up with the field's text. AutoScroll lets the long
			// groups scroll.
			int y = 8;
			for (int i = 1; i < ryhma.Length; i += 2) {
				// Each group must have odd length, the tab id plus pairs, or ryhma[i + 1] runs
				// past the end. The name must be a public static property of AppSettings.
				// GetProperty returns null for an unknown name, and luoKentta then throws
				// NullReferenceException.
				PropertyInfo asetus = typeof(AppSettings).GetProperty(ryhma[i + 1]);
				Label otsikko = new Label();
				otsikko.Text = Language.Translate("Asetuslomake", ryhma[i]);
				otsikko.Location = new Point(8, y + 3);
				otsikko.Size = new Size(290, 20);
				Control kentta = luoKentta(asetus, ryhma[i]);
				kentta.Location = new Point(300, y);
				kentta.Width = 230;
				sivu.Controls.Add(otsikko);
				sivu.Controls.Add(kentta);
				// A property listed twice throws ArgumentException here, because kentat is keyed
				// by the property.
				kentat.Add(asetus, kentta);
				y += 26;
			}
			valilehdet.TabPages.Add(sivu);
		}
	}

	/// <summary>
	/// The editor of one setting, by the type of its value: a check box, a number, a choice, a
	/// colour or font button, or a text box (hidden characters for passwords).
	/// </summary>
	private Control luoKentta(PropertyInfo asetus, string sarake)
	{
		object arvo = asetus.GetValue(null, null);
		Type tyyppi = asetus.PropertyType;
		if (tyyppi == typeof(bool)) {
			CheckBox valinta = new CheckBox();
			valinta.Checked = (bool)arvo;
			return valinta;
		}
		// The name checks come before the number check because these settings hold ints and would
		// otherwise get a NumericUpDown.
		if (sarake == "kieli") {
			ComboBox kielet = new ComboBox();
			kielet.DropDownStyle = ComboBoxStyle.DropDownList;
			kielet.DisplayMember = "NativeName";
			foreach (Language kieli in Language.Languages) {
				// Only languages with BranchId 0 are offered. If the stored language is not among
				// them, nothing is selected and annaArvo keeps the stored value.
				if (kieli.BranchId != 0) continue;
				kielet.Items.Add(kieli);
				if (kieli.LanguageId == (int)arvo) kielet.SelectedItem = kieli;
			}
			return kielet;
		}
		if (sarake == "suojaustaso" || sarake == "laskutuspalvelu" || sarake == "pankki_kaytossa") {
			// The value is the index of the choice.
			ComboBox valinnat = new ComboBox();
			valinnat.DropDownStyle = ComboBoxStyle.DropDownList;
			if (sarake == "suojaustaso") {
				for (int i = 0; i < 3; i++) valinnat.Items.Add(Language.Translate("Asetuslomake", "suojaustaso_" + i));
			} else if (sarake == "laskutuspalvelu") {
				valinnat.Items.AddRange(AppSettings.Laskutuspalvelut);
			} else {
				foreach (string[] pankki in AppSettings.BankServices) valinnat.Items.Add(pankki[0]);
			}
			// An index at or past the end leaves nothing selected, which annaArvo reads as keeping
			// the stored value. A -1 clears the selection, and anything lower throws
			// ArgumentOutOfRangeException.
			if ((int)arvo < valinnat.Items.Count) valinnat.SelectedIndex = (int)arvo;
			return valinnat;
		}
		if (tyyppi == typeof(int) || tyyppi == typeof(float) || tyyppi == typeof(decimal)) {
			NumericUpDown luku = new NumericUpDown();
			// Minimum stays at 0, so a negative stored value, or one above int.MaxValue, makes the
			// Value assignment throw ArgumentOutOfRangeException.
			luku.Maximum = int.MaxValue;
			// Float and decimal settings show two decimals; ints show none.
			if (tyyppi != typeof(int)) luku.DecimalPlaces = 2;
			luku.Value = Convert.ToDecimal(arvo);
			return luku;
		}
		if (tyyppi == typeof(Color)) {
			Button vari = new Button();
			// The colour is kept in BackColor, which annaArvo reads back.
			vari.BackColor = (Color)arvo;
			vari.Click += new EventHandler(variaKlikattu);
			return vari;
		}
		if (tyyppi == typeof(Font)) {
			Button fontti = new Button();
			// The font is kept in Tag because Text holds its description; annaArvo returns the
			// Tag.
			fontti.Tag = arvo;
			fontti.Text = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(arvo);
			fontti.Click += new EventHandler(fonttiaKlikattu);
			return fontti;
		}
		TextBox teksti = new TextBox();
		// Every type not handled above must be string, or this cast throws InvalidCastException.
		teksti.Text = (string)arvo;
		// This hides the text of salasana, k_salasana, mail_salasana and laskutuspalvelu_salasana.
		teksti.UseSystemPasswordChar = sarake.Contains("salasana");
		return teksti;
	}

	private void variaKlikattu(object sender, EventArgs e)
	{
		Button vari = (Button)sender;
		ColorDialog valitsin = new ColorDialog();
		valitsin.Color = vari.BackColor;
		// Cancelling the dialog leaves the colour as it was.
		if (valitsin.ShowDialog(this) == DialogResult.OK) vari.BackColor = valitsin.Color;
	}

	private void fonttiaKlikattu(object sender, EventArgs e)
	{
		Button fontti = (Button)sender;
		FontDialog valitsin = new FontDialog();
		valitsin.Font = (Font)fontti.Tag;
		// Cancelling the dialog leaves Tag and the text as they were.
		if (valitsin.ShowDialog(this) == DialogResult.OK) {
			fontti.Tag = valitsin.Font;
			fontti.Text = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(valitsin.Font);
		}
	}

	/// <summary>
	/// The value an editor holds, in the type of its setting.
	/// </summary>
	private static object annaArvo(PropertyInfo asetus, Control kentta)
	{
		Type tyyppi = asetus.PropertyType;
		// Check boxes, combo boxes and number boxes are told apart by control. Colour and font are
		// told apart by property type, because both are buttons. Both checks come before the text
		// fallback, which would return the button caption.
		if (kentta is CheckBox) return ((CheckBox)kentta).Checked;
		if (kentta is ComboBox) {
			ComboBox valinnat = (ComboBox)kentta;
			// The language is tested before the index because the language list stores the id, not
			// the position.
			if (valinnat.SelectedItem is Language) return ((Language)valinnat.SelectedItem).LanguageId;
			// With no selection the setting keeps its current value.
			if (valinnat.SelectedIndex < 0) return asetus.GetValue(null, null);
			return valinnat.SelectedIndex;
		}
		// Convert.ChangeType turns the decimal into the setting's type. For an int it rounds half
		// to even, so 2.5 becomes 2.
		if (kentta is NumericUpDown) return Convert.ChangeType(((NumericUpDown)kentta).Value, tyyppi);
		if (tyyppi == typeof(Color)) return kentta.BackColor;
		if (tyyppi == typeof(Font)) return kentta.Tag;
		return kentta.Text;
	}

	/// <summary>
	/// Stores every row in AppSettings, saves the settings file and applies the settings: the
	/// language of the windows opened from now on, the menus and rights (security level), the
	/// icon bar and the booking views.
	/// </summary>
	private void Nappula_tallennaClick(object sender, EventArgs e)
	{
		foreach (KeyValuePair<PropertyInfo, Control> kentta in kentat) {
			// Every row is written, changed or not. If a setter throws, the earlier ones stay
			// changed in AppSettings and the file is not saved.
			kentta.Key.SetValue(null, annaArvo(kentta.Key, kentta.Value), null);
		}
		// Saving after all values are set gives the file the whole new set.
		AppSettings.SaveSettings();

		// This runs after the save, so it picks up the language just stored.
		Language.SelectActiveLanguage(AppSettings.Language);
		paaikkuna.RefreshMenuState();
		paaikkuna.ApplyIconBar();
		// Views are rebuilt only when AppContext.Current exists.
		if (AppContext.Current != null) AppContext.Current.RebuildViews();
		Close();
	}

	private void Nappula_peruutaClick(object sender, EventArgs e)
	{
		// Closes without touching AppSettings; values are written only by Nappula_tallennaClick.
		Close();
	}

	/// <summary>
	/// The tab control stretches with the form and both buttons stay at the bottom right. Multiline
	/// wraps the eleven tabs into rows.
	/// </summary>
	private void InitializeComponent()
	{
		this.valilehdet = new TabControl();
		this.nappula_tallenna = new Button();
		this.nappula_peruuta = new Button();
		this.SuspendLayout();
		// valilehdet
		this.valilehdet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.valilehdet.Location = new Point(12, 12);
		this.valilehdet.Multiline = true;
		this.valilehdet.Size = new Size(570, 286);
		// nappula_tallenna
		this.nappula_tallenna.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.nappula_tallenna.Location = new Point(376, 306);
		this.nappula_tallenna.Size = new Size(100, 25);
		this.nappula_tallenna.Click += new EventHandler(this.Nappula_tallennaClick);
		// nappula_peruuta
		this.nappula_peruuta.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.nappula_peruuta.Location = new Point(482, 306);
		this.nappula_peruuta.Size = new Size(100, 25);
		this.nappula_peruuta.Click += new EventHandler(this.Nappula_peruutaClick);
		// lomake_asetukset2
		this.ClientSize = new Size(594, 343);
		this.Controls.Add(this.valilehdet);
		this.Controls.Add(this.nappula_tallenna);
		this.Controls.Add(this.nappula_peruuta);
		this.MinimumSize = new Size(450, 300);
		this.ResumeLayout(false);
	}
}
