using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Absence days of one employee; AbsencePresenter drives it. The days are chosen as a first and a
/// last day (one absence per day); adding them checks the employee's bookings on those days
/// and reports the ones that overlap, which stay as they are. The employee form's absence summary
/// and the booking calendar follow every change.
/// </summary>
public class AbsenceForm : CascadingForm
{
	private AbsencePresenter esittaja;
	private Tyontekija tyontekija;
	private EmployeeForm tyontekijalomake;
	/// <summary>
	/// Set only by alustaPoissaOlot, which the constructor does not call itself; the add and delete
	/// handlers need it set before they run.
	/// </summary>
	private List<Poissaolo> poissaolot;

	private Label label_tyontekija;
	private Label label_alku;
	private DateTimePicker paiva_alku;
	private Label label_loppu;
	private DateTimePicker paiva_loppu;
	private Label label_lisatiedot;
	private TextBox text_lisatiedot;
	private Label label_poissaolot;
	private ListBox lista_poissaolot;
	private Button nappula_lisaa;
	private Button nappula_poista;
	private Button nappula_sulje;
	private StatusStrip statusStrip1;
	private ToolStripStatusLabel statusTeksti;
	private ToolStripProgressBar statusPalkki;

	public AbsenceForm(Tyontekija tyontekija, List<Poissaolo> poissaolot, EmployeeForm tyontekijalomake)
	{
		this.tyontekija = tyontekija;
		this.tyontekijalomake = tyontekijalomake;
		InitializeComponent();
		Text = Language.Translate("Poissaololomake", "form_otsikko");
		label_tyontekija.Text = tyontekija.ToString();
		label_alku.Text = Language.Translate("Poissaololomake", "label_alku");
		label_loppu.Text = Language.Translate("Poissaololomake", "label_loppu");
		label_lisatiedot.Text = Language.Translate("Poissaololomake", "label_lisatiedot");
		label_poissaolot.Text = Language.Translate("Poissaololomake", "label_poissaolot");
		nappula_lisaa.Text = Language.Translate("Poissaololomake", "button_lisaa");
		nappula_poista.Text = Language.Translate("Poissaololomake", "button_poista");
		nappula_sulje.Text = Language.Translate("Poissaololomake", "button_sulje");
		statusTeksti.Text = Language.Translate("Yleiset", "status_normaalitila");

		// The presenter is created last, after InitializeComponent, so every control exists before
		// it gets the list.
		esittaja = new AbsencePresenter(this, poissaolot);
	}

	/// <summary>
	/// Lists the absence days in date order.
	/// </summary>
	public void alustaPoissaOlot(List<Poissaolo> poissaolot)
	{
		this.poissaolot = poissaolot;
		// Sorts the caller's list in place by start day, so the field and the caller share one
		// ordered list.
		poissaolot.Sort(delegate(Poissaolo a, Poissaolo b) { return a.Alkaa.CompareTo(b.Alkaa); });
		lista_poissaolot.Items.Clear();
		foreach (Poissaolo poissaolo in poissaolot) {
			lista_poissaolot.Items.Add(poissaolo);
		}
	}

	public void suoritetaanToimintoa(int edistyminen, string tila)
	{
		statusTeksti.Text = tila;
		// Must lie within the bar's Minimum and Maximum (0 to 100 unless changed), or setting
		// Value throws.
		statusPalkki.Value = edistyminen;
		statusStrip1.Update();
		// The wait cursor stays until toimintoSuoritettu puts back the default one.
		Cursor = Cursors.WaitCursor;
	}

	public void toimintoSuoritettu(string tila)
	{
		statusTeksti.Text = tila;
		statusPalkki.Value = 0;
		statusStrip1.Update();
		Cursor = Cursors.Default;
	}

	/// <summary>
	/// Tells which bookings of the employee fall on the new absence days.
	/// </summary>
	public void tulostaPaallekkaisyysIlmoitus(List<Varaus> varaukset)
	{
		string teksti = Language.Translate("Poissaololomake", "paallekkaisia_varauksia");
		foreach (Varaus varaus in varaukset) {
			// One line per booking: its start date, then the booking's own text.
			teksti += Environment.NewLine + varaus.Aika_alkaa.ToShortDateString() + " " + varaus.ToString();
		}
		Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
		viesti.Caption = Language.Translate("Poissaololomake", "paallekkaisia_varauksia_otsikko");
		viesti.Text = teksti;
		viesti.Show();
	}

	/// <summary>
	/// Adds an absence for every day from the first to the last that has none yet, then checks them against the
	/// employee's bookings.
	/// </summary>
	private void Nappula_lisaaClick(object sender, EventArgs e)
	{
		List<Poissaolo> uudet = new List<Poissaolo>();
		try {
			// Both ends are inclusive and compared as dates, so the pickers' time of day does not
			// matter. If the last day is before the first, nothing is added.
			for (DateTime paiva = paiva_alku.Value.Date; paiva <= paiva_loppu.Value.Date; paiva = paiva.AddDays(1)) {
				// A day that already has an absence is skipped and keeps its own additional info.
				if (poissaolot.Exists(delegate(Poissaolo p) { return p.Alkaa.Date == paiva; })) {
					continue;
				}
				Poissaolo poissaolo = new Poissaolo();
				poissaolo.Tyontekija_id = tyontekija.Tyontekija_id;
				poissaolo.Alkaa = paiva;
				// As the calendar's own absence days: only the start day is used.
				poissaolo.Paattyy = new DateTime(2000, 1, 1);
				poissaolo.Lisatietoja = text_lisatiedot.Text;
				// Each day is saved on its own. A failure jumps to the catch before AddRange, so
				// days saved before it are not added to the list.
				poissaolo.Poissaolo_id = esittaja.SaveAbsence(poissaolo);
				uudet.Add(poissaolo);
			}
			poissaolot.AddRange(uudet);
			muutettiin();
			// Only the days added now are checked, after the list and views are refreshed.
			esittaja.CheckOverlappingAbsences(uudet, tyontekija);
		} catch (Exception ex) {
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void Nappula_poistaClick(object sender, EventArgs e)
	{
		Poissaolo poissaolo = lista_poissaolot.SelectedItem as Poissaolo;
		if (poissaolo == null) {
			return;
		}
		try {
			esittaja.DeleteAbsence(poissaolo);
			// Removed from the list only after the delete succeeds.
			poissaolot.Remove(poissaolo);
			muutettiin();
		} catch (Exception ex) {
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}

	private void muutettiin()
	{
		alustaPoissaOlot(poissaolot);
		tyontekijalomake.lisattiinPoissaolo(poissaolot);
		// The calendar is refreshed only while an application context exists.
		if (AppContext.Current != null) {
			AppContext.Current.RefreshView();
		}
	}

	private void Nappula_suljeClick(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		this.label_tyontekija = new Label();
		this.label_alku = new Label();
		this.paiva_alku = new DateTimePicker();
		this.label_loppu = new Label();
		this.paiva_loppu = new DateTimePicker();
		this.label_lisatiedot = new Label();
		this.text_lisatiedot = new TextBox();
		this.label_poissaolot = new Label();
		this.lista_poissaolot = new ListBox();
		this.nappula_lisaa = new Button();
		this.nappula_poista = new Button();
		this.nappula_sulje = new Button();
		this.statusStrip1 = new StatusStrip();
		this.statusTeksti = new ToolStripStatusLabel();
		this.statusPalkki = new ToolStripProgressBar();
		this.statusStrip1.SuspendLayout();
		this.SuspendLayout();
		// label_tyontekija
		this.label_tyontekija.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
		this.label_tyontekija.Location = new Point(12, 9);
		this.label_tyontekija.Size = new Size(380, 20);
		// label_alku
		this.label_alku.Location = new Point(12, 36);
		this.label_alku.Size = new Size(200, 18);
		// paiva_alku
		this.paiva_alku.Format = DateTimePickerFormat.Short;
		this.paiva_alku.Location = new Point(12, 56);
		this.paiva_alku.Size = new Size(200, 20);
		// label_loppu
		this.label_loppu.Location = new Point(12, 86);
		this.label_loppu.Size = new Size(200, 18);
		// paiva_loppu
		this.paiva_loppu.Format = DateTimePickerFormat.Short;
		this.paiva_loppu.Location = new Point(12, 106);
		this.paiva_loppu.Size = new Size(200, 20);
		// label_lisatiedot
		this.label_lisatiedot.Location = new Point(12, 136);
		this.label_lisatiedot.Size = new Size(200, 18);
		// text_lisatiedot
		this.text_lisatiedot.Location = new Point(12, 156);
		this.text_lisatiedot.Size = new Size(200, 20);
		// label_poissaolot
		this.label_poissaolot.Location = new Point(240, 36);
		this.label_poissaolot.Size = new Size(150, 18);
		// lista_poissaolot
		this.lista_poissaolot.Location = new Point(240, 56);
		this.lista_poissaolot.Size = new Size(150, 186);
		// nappula_lisaa
		this.nappula_lisaa.Location = new Point(12, 258);
		this.nappula_lisaa.Size = new Size(100, 25);
		this.nappula_lisaa.Click += new EventHandler(this.Nappula_lisaaClick);
		// nappula_poista
		this.nappula_poista.Location = new Point(240, 258);
		this.nappula_poista.Size = new Size(72, 25);
		this.nappula_poista.Click += new EventHandler(this.Nappula_poistaClick);
		// nappula_sulje
		this.nappula_sulje.Location = new Point(318, 258);
		this.nappula_sulje.Size = new Size(72, 25);
		this.nappula_sulje.Click += new EventHandler(this.Nappula_suljeClick);
		// statusStrip1
		this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.statusTeksti, this.statusPalkki });
		this.statusPalkki.Size = new Size(100, 16);
		// AbsenceForm
		this.ClientSize = new Size(402, 318);
		this.Controls.Add(this.label_tyontekija);
		this.Controls.Add(this.label_alku);
		this.Controls.Add(this.paiva_alku);
		this.Controls.Add(this.label_loppu);
		this.Controls.Add(this.paiva_loppu);
		this.Controls.Add(this.label_lisatiedot);
		this.Controls.Add(this.text_lisatiedot);
		this.Controls.Add(this.label_poissaolot);
		this.Controls.Add(this.lista_poissaolot);
		this.Controls.Add(this.nappula_lisaa);
		this.Controls.Add(this.nappula_poista);
		this.Controls.Add(this.nappula_sulje);
		this.Controls.Add(this.statusStrip1);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.statusStrip1.ResumeLayout(false);
		this.statusStrip1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
