using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Services editor (Palvelut menu). Not the main window: that is SessionRecovery. A service is
/// offered in one branch or all (0), by one employee or all (0); with a service type its name,
/// duration, price, VAT and order come from the type. Deletion only sets Poistettu. After every
/// change the service cache is reloaded, so the booking and visit forms offer the new list.
/// </summary>
public class MainForm : CascadingForm
{
	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(MainForm));

	private ListBox lista_palvelut;
	private Label label_tyyppi;
	private ComboBox combo_tyyppi;
	private Label label_nimi;
	private TextBox text_nimi;
	private Label label_kesto;
	private ComboBox combo_kesto;
	private Label label_hinta;
	private TextBox text_hinta;
	private Label label_alv;
	private NumericUpDown numeric_alv;
	private Label label_jarjestys;
	private NumericUpDown numeric_jarjestys;
	private Label label_toimipiste;
	private ComboBox combo_toimipiste;
	private Label label_tyontekija;
	private ComboBox combo_tyontekija;
	private CheckBox check_ei_nettivaraus;
	private Button nappula_uusi;
	private Button nappula_tallenna;
	private Button nappula_poista;
	private Button nappula_tyypit;
	private Button nappula_sulje;

	public MainForm()
	{
		InitializeComponent();
		paivitaTekstit();

		// Durations are the first twelve multiples of the booking unit, as for service types.
		int kesto = 0;
		// With a unit of 15 the list is 15, 30, … up to 180.
		for (int i = 0; i < 12; i++) {
			kesto += AppSettings.BookingUnit;
			combo_kesto.Items.Add(kesto);
		}
		combo_kesto.SelectedIndex = 0;
		// The fields start with the values of a new service.
		text_hinta.Text = "0";
		numeric_alv.Value = AppSettings.ServiceVat;

		// Any load error is logged and shown, and the form still opens with whatever lists were
		// filled by then.
		try {
			Toimipiste kaikki = new Toimipiste();
			kaikki.Toimipiste_id = 0;
			kaikki.Nimi = Language.Translate("Palvelulomake", "kaikki_toimipisteet");
			combo_toimipiste.Items.Add(kaikki);
			foreach (Toimipiste toimipiste in SessionManager.GetBranchDao().annaKaikki(false)) {
				combo_toimipiste.Items.Add(toimipiste);
			}
			combo_toimipiste.SelectedIndex = 0;

			Tyontekija kaikille = new Tyontekija();
			kaikille.Tyontekija_id = 0;
			kaikille.Etunimi = Language.Translate("Palvelulomake", "kaikki_tyontekijat");
			kaikille.Sukunimi = "";
			combo_tyontekija.Items.Add(kaikille);
			foreach (Tyontekija tyontekija in SessionManager.annaTyontekijaDAO().annaKaikki(false)) {
				combo_tyontekija.Items.Add(tyontekija);
			}
			combo_tyontekija.SelectedIndex = 0;

			// The types are loaded before the services, because selecting the first service needs
			// the type list to find its type.
			paivitaPtyypit();

			foreach (Palvelu palvelu in SessionManager.annaPalveluDAO().annaKaikki(false)) {
				lista_palvelut.Items.Add(palvelu);
			}
			if (lista_palvelut.Items.Count > 0) {
				lista_palvelut.SelectedIndex = 0;
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void paivitaTekstit()
	{
		Text = Language.Translate("Palvelulomake", "form_otsikko");
		label_tyyppi.Text = Language.Translate("Palvelulomake", "label_tyyppi");
		label_nimi.Text = Language.Translate("Palvelulomake", "label_nimi");
		label_kesto.Text = Language.Translate("Palvelulomake", "label_kesto");
		label_hinta.Text = Language.Translate("Palvelulomake", "label_hinta");
		label_alv.Text = Language.Translate("Palvelulomake", "label_alv");
		label_jarjestys.Text = Language.Translate("Palvelulomake", "label_jarjestys");
		label_toimipiste.Text = Language.Translate("Palvelulomake", "label_toimipiste");
		label_tyontekija.Text = Language.Translate("Palvelulomake", "label_tyontekija");
		check_ei_nettivaraus.Text = Language.Translate("Palvelulomake", "check_ei_nettivaraus");
		nappula_uusi.Text = Language.Translate("Palvelulomake", "button_uusi");
		nappula_tallenna.Text = Language.Translate("Palvelulomake", "button_tallenna");
		nappula_poista.Text = Language.Translate("Palvelulomake", "button_poista");
		nappula_tyypit.Text = Language.Translate("Palvelulomake", "button_palvelutyypit");
		nappula_sulje.Text = Language.Translate("Palvelulomake", "button_sulje");
	}

	/// <summary>
	/// Fills the type list again from the shared service types (ServiceTypeForm calls this when
	/// it closes) and redraws the services, whose names may come from their types.
	/// </summary>
	public void paivitaPtyypit()
	{
		combo_tyyppi.Items.Clear();
		Palvelutyyppi eiTyyppia = new Palvelutyyppi();
		eiTyyppia.Nimi = Language.Translate("Palvelulomake", "ei_tyyppia");
		combo_tyyppi.Items.Add(eiTyyppia);
		foreach (Palvelutyyppi tyyppi in ServiceTypeForm.ServiceTypes) {
			if (tyyppi.Poistettu != 1) {
				combo_tyyppi.Items.Add(tyyppi);
			}
		}
		combo_tyyppi.SelectedIndex = 0;
		for (int i = 0; i < lista_palvelut.Items.Count; i++) {
			// Setting each item to itself makes the ListBox redraw its text, so names taken from a
			// changed type show up.
			lista_palvelut.Items[i] = lista_palvelut.Items[i];
		}
		// Called with nulls to refill the fields of the selected service. Setting index 0 above
		// dropped the type selection and unlocked the fields.
		Lista_palvelutSelectedIndexChanged(null, null);
	}

	private void Lista_palvelutSelectedIndexChanged(object sender, EventArgs e)
	{
		Palvelu palvelu = lista_palvelut.SelectedItem as Palvelu;
		if (palvelu == null) {
			return;
		}
		text_nimi.Text = palvelu.Nimi;
		valitseKesto(palvelu.Kesto);
		text_hinta.Text = palvelu.Hinta.ToString();
		numeric_alv.Value = palvelu.Alv;
		numeric_jarjestys.Value = palvelu.Jarjestys_id;
		check_ei_nettivaraus.Checked = palvelu.Ei_nettivaraus == 1;
		// Index 0 goes first, so a service whose branch is not in the list shows as all branches.
		// The same holds for the employee and type below.
		combo_toimipiste.SelectedIndex = 0;
		foreach (Toimipiste toimipiste in combo_toimipiste.Items) {
			if (toimipiste.Toimipiste_id == palvelu.Toimipiste_id) combo_toimipiste.SelectedItem = toimipiste;
		}
		combo_tyontekija.SelectedIndex = 0;
		foreach (Tyontekija tyontekija in combo_tyontekija.Items) {
			if (tyontekija.Tyontekija_id == palvelu.Tyontekija_id) combo_tyontekija.SelectedItem = tyontekija;
		}
		// The type goes last on purpose. Its change handler then overwrites the name, duration,
		// price, VAT and order with the type's values, and it locks those fields.
		combo_tyyppi.SelectedIndex = 0;
		foreach (Palvelutyyppi tyyppi in combo_tyyppi.Items) {
			if (tyyppi.Palvelutyyppi_id == palvelu.Palvelutyyppi_id) combo_tyyppi.SelectedItem = tyyppi;
		}
	}

	/// <summary>
	/// With a type the type's values are shown and cannot be edited here.
	/// </summary>
	private void Combo_tyyppiSelectedIndexChanged(object sender, EventArgs e)
	{
		Palvelutyyppi tyyppi = combo_tyyppi.SelectedItem as Palvelutyyppi;
		// Id 0 means the service keeps its own values and they stay editable.
		bool omat = tyyppi == null || tyyppi.Palvelutyyppi_id == 0;
		if (!omat) {
			text_nimi.Text = tyyppi.Nimi;
			valitseKesto(tyyppi.Kesto);
			text_hinta.Text = tyyppi.Hinta.ToString();
			numeric_alv.Value = tyyppi.Alv;
			numeric_jarjestys.Value = tyyppi.Jarjestys_id;
		}
		text_nimi.Enabled = omat;
		combo_kesto.Enabled = omat;
		text_hinta.Enabled = omat;
		numeric_alv.Enabled = omat;
		numeric_jarjestys.Enabled = omat;
	}

	/// <summary>
	/// A duration that is not a listed multiple of the booking unit is added to the list.
	/// </summary>
	private void valitseKesto(int kesto)
	{
		// A DropDownList cannot select a value it does not hold. A stored duration outside the
		// twelve multiples is therefore added, e.g. 50 with a unit of 15.
		if (!combo_kesto.Items.Contains(kesto)) {
			combo_kesto.Items.Add(kesto);
		}
		combo_kesto.SelectedItem = kesto;
	}

	/// <summary>
	/// Copies the fields into the service. An empty or non-numeric price shows a message and
	/// returns false.
	/// </summary>
	private bool lueKentat(Palvelu palvelu)
	{
		double hinta;
		try {
			// The text is parsed with the current culture, so the decimal separator follows the
			// system settings. An empty field also throws FormatException.
			hinta = Convert.ToDouble(text_hinta.Text);
		} catch (FormatException) {
			Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
			viesti.Caption = Language.Translate("Palvelulomake", "virhe_hinta_otsikko");
			viesti.Text = Language.Translate("Palvelulomake", "virhe_hinta");
			viesti.Show();
			return false;
		}
		// The first entry of the type, branch and employee lists has id 0, which is stored as no
		// type, all branches or all employees.
		palvelu.Palvelutyyppi_id = (combo_tyyppi.SelectedItem as Palvelutyyppi).Palvelutyyppi_id;
		palvelu.Nimi = text_nimi.Text.Trim();
		palvelu.Kesto = (int)combo_kesto.SelectedItem;
		palvelu.Hinta = hinta;
		palvelu.Alv = (int)numeric_alv.Value;
		palvelu.Jarjestys_id = (int)numeric_jarjestys.Value;
		palvelu.Toimipiste_id = (combo_toimipiste.SelectedItem as Toimipiste).Toimipiste_id;
		palvelu.Tyontekija_id = (combo_tyontekija.SelectedItem as Tyontekija).Tyontekija_id;
		palvelu.Ei_nettivaraus = check_ei_nettivaraus.Checked ? 1 : 0;
		return true;
	}

	/// <summary>
	/// Adds a new service from the fields.
	/// </summary>
	private void Nappula_uusiClick(object sender, EventArgs e)
	{
		Palvelu uusi = new Palvelu();
		if (!lueKentat(uusi)) {
			return;
		}
		// This check comes after lueKentat, because a name of only spaces is trimmed to empty
		// there.
		if (uusi.Nimi.Length == 0) {
			uusi.Nimi = Language.Translate("Palvelulomake", "uusi_palvelu");
		}
		try {
			SessionManager.annaPalveluDAO().tallenna(uusi);
			lista_palvelut.Items.Add(uusi);
			lista_palvelut.SelectedItem = uusi;
			// The cache is reloaded only after the store call succeeded, so a failed save leaves
			// the old list in the other forms.
			SessionManager.LoadServices(false, true);
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void Nappula_tallennaClick(object sender, EventArgs e)
	{
		Palvelu palvelu = lista_palvelut.SelectedItem as Palvelu;
		if (palvelu == null || !lueKentat(palvelu)) {
			return;
		}
		try {
			SessionManager.annaPalveluDAO().paivita(palvelu);
			// Reassigning the item redraws its name in the list.
			lista_palvelut.Items[lista_palvelut.SelectedIndex] = palvelu;
			SessionManager.LoadServices(false, true);
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void Nappula_poistaClick(object sender, EventArgs e)
	{
		Palvelu palvelu = lista_palvelut.SelectedItem as Palvelu;
		if (palvelu == null) {
			return;
		}
		Utils.MessageBoxExLib.MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
		kysymys.Caption = Language.Translate("Palvelulomake", "poiston_vahvistus_otsikko");
		kysymys.Text = Language.Translate("Palvelulomake", "poiston_vahvistus");
		// Only the answer "kylla" deletes. Any other way of closing the question cancels.
		if (kysymys.Show() != "kylla") {
			return;
		}
		try {
			palvelu.Poistettu = 1;
			SessionManager.annaPalveluDAO().paivita(palvelu);
			lista_palvelut.Items.Remove(palvelu);
			if (lista_palvelut.Items.Count > 0) {
				lista_palvelut.SelectedIndex = 0;
			}
			SessionManager.LoadServices(false, true);
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void Nappula_tyypitClick(object sender, EventArgs e)
	{
		ServiceTypeForm tyypit = new ServiceTypeForm(this);
		tyypit.MdiParent = MdiParent;
		tyypit.ShowCascaded();
	}

	private void Nappula_suljeClick(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		this.lista_palvelut = new ListBox();
		this.label_tyyppi = new Label();
		this.combo_tyyppi = new ComboBox();
		this.label_nimi = new Label();
		this.text_nimi = new TextBox();
		this.label_kesto = new Label();
		this.combo_kesto = new ComboBox();
		this.label_hinta = new Label();
		this.text_hinta = new TextBox();
		this.label_alv = new Label();
		this.numeric_alv = new NumericUpDown();
		this.label_jarjestys = new Label();
		this.numeric_jarjestys = new NumericUpDown();
		this.label_toimipiste = new Label();
		this.combo_toimipiste = new ComboBox();
		this.label_tyontekija = new Label();
		this.combo_tyontekija = new ComboBox();
		this.check_ei_nettivaraus = new CheckBox();
		this.nappula_uusi = new Button();
		this.nappula_tallenna = new Button();
		this.nappula_poista = new Button();
		this.nappula_tyypit = new Button();
		this.nappula_sulje = new Button();
		((System.ComponentModel.ISupportInitialize)(this.numeric_alv)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numeric_jarjestys)).BeginInit();
		this.SuspendLayout();
		// lista_palvelut
		this.lista_palvelut.Location = new Point(12, 12);
		this.lista_palvelut.Size = new Size(200, 264);
		this.lista_palvelut.SelectedIndexChanged += new EventHandler(this.Lista_palvelutSelectedIndexChanged);
		// the rows of label and field
		Label[] otsikot = { label_tyyppi, label_nimi, label_kesto, label_hinta, label_alv, label_jarjestys, label_toimipiste, label_tyontekija };
		Control[] kentat = { combo_tyyppi, text_nimi, combo_kesto, text_hinta, numeric_alv, numeric_jarjestys, combo_toimipiste, combo_tyontekija };
		for (int i = 0; i < otsikot.Length; i++) {
			otsikot[i].Location = new Point(224, 15 + i * 28);
			otsikot[i].Size = new Size(100, 20);
			kentat[i].Location = new Point(330, 12 + i * 28);
			kentat[i].Size = new Size(180, 20);
			this.Controls.Add(otsikot[i]);
			this.Controls.Add(kentat[i]);
		}
		this.combo_tyyppi.DropDownStyle = ComboBoxStyle.DropDownList;
		this.combo_tyyppi.SelectedIndexChanged += new EventHandler(this.Combo_tyyppiSelectedIndexChanged);
		this.text_nimi.MaxLength = 35;
		this.combo_kesto.DropDownStyle = ComboBoxStyle.DropDownList;
		this.numeric_jarjestys.Minimum = -200;
		this.numeric_jarjestys.Maximum = 200;
		this.combo_toimipiste.DropDownStyle = ComboBoxStyle.DropDownList;
		this.combo_tyontekija.DropDownStyle = ComboBoxStyle.DropDownList;
		// check_ei_nettivaraus
		this.check_ei_nettivaraus.Location = new Point(330, 236);
		this.check_ei_nettivaraus.Size = new Size(180, 20);
		// the buttons
		Button[] nappulat = { nappula_uusi, nappula_tallenna, nappula_poista, nappula_tyypit, nappula_sulje };
		for (int i = 0; i < nappulat.Length; i++) {
			nappulat[i].Location = new Point(12 + i * 100, 288);
			nappulat[i].Size = new Size(95, 25);
			this.Controls.Add(nappulat[i]);
		}
		this.nappula_uusi.Click += new EventHandler(this.Nappula_uusiClick);
		this.nappula_tallenna.Click += new EventHandler(this.Nappula_tallennaClick);
		this.nappula_poista.Click += new EventHandler(this.Nappula_poistaClick);
		this.nappula_tyypit.Click += new EventHandler(this.Nappula_tyypitClick);
		this.nappula_sulje.Click += new EventHandler(this.Nappula_suljeClick);
		// MainForm
		this.ClientSize = new Size(522, 325);
		this.Controls.Add(this.lista_palvelut);
		this.Controls.Add(this.check_ei_nettivaraus);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		((System.ComponentModel.ISupportInitialize)(this.numeric_alv)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numeric_jarjestys)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
