using System;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Branches (toimipisteet): add, rename and delete. Adding stops at the licence's branch count,
/// as the booking calendar does when it makes the branch tabs; deletion only sets Poistettu. After
/// every change the branch cache and the calendar's branch tabs are reloaded.
/// </summary>
public class toimipisteet : CascadingForm
{
	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(toimipisteet));

	private ListBox lista_toimipisteet;
	private Label label_nimi;
	private Label label_osoite;
	private TextBox text_nimi;
	private TextBox text_osoite;
	private Button nappula_lisaa;
	private Button nappula_tallenna;
	private Button nappula_poista;
	private Button nappula_sulje;

	public toimipisteet()
	{
		InitializeComponent();
		Text = Language.Translate("Toimipistelomake", "form_otsikko");
		label_nimi.Text = Language.Translate("Toimipistelomake", "label_nimi");
		label_osoite.Text = Language.Translate("Toimipistelomake", "label_osoite");
		nappula_lisaa.Text = Language.Translate("Toimipistelomake", "button_lisaa");
		nappula_tallenna.Text = Language.Translate("Toimipistelomake", "button_tallenna");
		nappula_poista.Text = Language.Translate("Toimipistelomake", "button_poista");
		nappula_sulje.Text = Language.Translate("Toimipistelomake", "button_sulje");

		try {
			foreach (Toimipiste toimipiste in SessionManager.GetBranchDao().annaKaikki(false)) {
				lista_toimipisteet.Items.Add(toimipiste);
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
		// Selecting the first branch fills the fields through SelectedIndexChanged. With no
		// branches the fields stay empty.
		if (lista_toimipisteet.Items.Count > 0) {
			lista_toimipisteet.SelectedIndex = 0;
		}
	}

	private void Lista_toimipisteetSelectedIndexChanged(object sender, EventArgs e)
	{
		Toimipiste toimipiste = lista_toimipisteet.SelectedItem as Toimipiste;
		if (toimipiste == null) {
			return;
		}
		text_nimi.Text = toimipiste.Nimi;
		text_osoite.Text = toimipiste.Osoite;
	}

	/// <summary>
	/// Adds a branch with the name and address in the fields. Below nine the licence's branch
	/// count is the most branches in use.
	/// </summary>
	private void Nappula_lisaaClick(object sender, EventArgs e)
	{
		// A licence count of nine or more sets no limit, and restricted mode skips the check. The
		// list holds the branches loaded at opening, plus those added and minus those deleted
		// here. Example: a count of 3 with three branches listed shows the message and saves
		// nothing.
		if (LicenseForm.BranchCount < 9 && lista_toimipisteet.Items.Count >= LicenseForm.BranchCount && !AppSettings.IsRestricted()) {
			Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
			viesti.Caption = Language.Translate("Toimipistelomake", "liikaa_toimipisteita_otsikko");
			viesti.Text = Language.Translate("Toimipistelomake", "liikaa_toimipisteita");
			viesti.Show();
			return;
		}
		Toimipiste uusi = new Toimipiste();
		uusi.Nimi = text_nimi.Text.Trim();
		// An empty or all-blank name gets the translated default name.
		if (uusi.Nimi.Length == 0) {
			uusi.Nimi = Language.Translate("Toimipistelomake", "uusi_toimipiste");
		}
		uusi.Osoite = text_osoite.Text.Trim();
		try {
			// The branch joins the list only after it is saved, so a failed save leaves the list
			// unchanged.
			SessionManager.GetBranchDao().tallenna(uusi);
			lista_toimipisteet.Items.Add(uusi);
			// Selecting the new item refills the fields from the saved branch.
			lista_toimipisteet.SelectedItem = uusi;
			paivitaKalenteri();
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void Nappula_tallennaClick(object sender, EventArgs e)
	{
		Toimipiste toimipiste = lista_toimipisteet.SelectedItem as Toimipiste;
		if (toimipiste == null) {
			return;
		}
		toimipiste.Nimi = text_nimi.Text.Trim();
		toimipiste.Osoite = text_osoite.Text.Trim();
		try {
			SessionManager.GetBranchDao().paivita(toimipiste);
			// Reassigning the item redraws its name in the list.
			lista_toimipisteet.Items[lista_toimipisteet.SelectedIndex] = toimipiste;
			paivitaKalenteri();
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	/// <summary>
	/// Marks the selected branch deleted after a confirmation; its employees show under "other
	/// employees" in the employee form.
	/// </summary>
	private void Nappula_poistaClick(object sender, EventArgs e)
	{
		Toimipiste toimipiste = lista_toimipisteet.SelectedItem as Toimipiste;
		if (toimipiste == null) {
			return;
		}
		Utils.MessageBoxExLib.MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
		kysymys.Caption = Language.Translate("Toimipistelomake", "poisto_otsikko");
		kysymys.Text = Language.Translate("Toimipistelomake", "poisto") + toimipiste.Nimi + "?";
		// Show returns "kylla" for the yes button, and any other answer cancels.
		if (kysymys.Show() != "kylla") {
			return;
		}
		try {
			// The branch stays in the store and is saved with Poistettu set to 1.
			toimipiste.Poistettu = 1;
			SessionManager.GetBranchDao().paivita(toimipiste);
			lista_toimipisteet.Items.Remove(toimipiste);
			// Removing the selected item leaves nothing selected, so the first branch is selected.
			// With none left, the fields are cleared by hand because no item fills them.
			if (lista_toimipisteet.Items.Count > 0) {
				lista_toimipisteet.SelectedIndex = 0;
			} else {
				text_nimi.Text = "";
				text_osoite.Text = "";
			}
			paivitaKalenteri();
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void Nappula_suljeClick(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// The branch cache and the calendar's branch tabs follow the change.
	/// </summary>
	private void paivitaKalenteri()
	{
		SessionManager.LoadBranches(false);
		// When DataView is null, only the branch cache is reloaded.
		if (AppContext.DataView != null) {
			AppContext.DataView.ReloadOffices();
		}
	}

	private void InitializeComponent()
	{
		this.lista_toimipisteet = new ListBox();
		this.label_nimi = new Label();
		this.label_osoite = new Label();
		this.text_nimi = new TextBox();
		this.text_osoite = new TextBox();
		this.nappula_lisaa = new Button();
		this.nappula_tallenna = new Button();
		this.nappula_poista = new Button();
		this.nappula_sulje = new Button();
		this.SuspendLayout();
		// lista_toimipisteet
		this.lista_toimipisteet.Location = new Point(12, 12);
		this.lista_toimipisteet.Size = new Size(180, 186);
		this.lista_toimipisteet.SelectedIndexChanged += new EventHandler(this.Lista_toimipisteetSelectedIndexChanged);
		// label_nimi
		this.label_nimi.Location = new Point(204, 12);
		this.label_nimi.Size = new Size(170, 18);
		// text_nimi
		this.text_nimi.Location = new Point(204, 32);
		this.text_nimi.MaxLength = 45;
		this.text_nimi.Size = new Size(170, 20);
		// label_osoite
		this.label_osoite.Location = new Point(204, 60);
		this.label_osoite.Size = new Size(170, 18);
		// text_osoite
		this.text_osoite.Location = new Point(204, 80);
		this.text_osoite.Size = new Size(170, 20);
		// nappula_lisaa
		this.nappula_lisaa.Location = new Point(12, 210);
		this.nappula_lisaa.Size = new Size(85, 25);
		this.nappula_lisaa.Click += new EventHandler(this.Nappula_lisaaClick);
		// nappula_tallenna
		this.nappula_tallenna.Location = new Point(103, 210);
		this.nappula_tallenna.Size = new Size(85, 25);
		this.nappula_tallenna.Click += new EventHandler(this.Nappula_tallennaClick);
		// nappula_poista
		this.nappula_poista.Location = new Point(194, 210);
		this.nappula_poista.Size = new Size(85, 25);
		this.nappula_poista.Click += new EventHandler(this.Nappula_poistaClick);
		// nappula_sulje
		this.nappula_sulje.Location = new Point(289, 210);
		this.nappula_sulje.Size = new Size(85, 25);
		this.nappula_sulje.Click += new EventHandler(this.Nappula_suljeClick);
		// toimipisteet
		this.ClientSize = new Size(386, 247);
		this.Controls.Add(this.lista_toimipisteet);
		this.Controls.Add(this.label_nimi);
		this.Controls.Add(this.text_nimi);
		this.Controls.Add(this.label_osoite);
		this.Controls.Add(this.text_osoite);
		this.Controls.Add(this.nappula_lisaa);
		this.Controls.Add(this.nappula_tallenna);
		this.Controls.Add(this.nappula_poista);
		this.Controls.Add(this.nappula_sulje);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
