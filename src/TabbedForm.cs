using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Opening hours, one tab per branch; OpeningPresenter loads and saves them. The tabs open locked:
/// Edit unlocks them, Save stores every tab and locks them again.
/// </summary>
public class TabbedForm : CascadingForm
{
	private OpeningPresenter esittaja;
	private TabControl valilehdet;
	private Button nappula_muokkaa;
	private Button nappula_tallenna;
	private Button nappula_sulje;

	public TabbedForm()
	{
		InitializeComponent();
		Text = Language.Translate("Aukiolotlomake", "form_otsikko");
		nappula_muokkaa.Text = Language.Translate("Aukiolotlomake", "button_muokkaa");
		nappula_tallenna.Text = Language.Translate("Aukiolotlomake", "button_tallenna");
		nappula_sulje.Text = Language.Translate("Aukiolotlomake", "button_sulje");

		// The presenter is created after InitializeComponent because it fills and locks the tab
		// control made there.
		esittaja = new OpeningPresenter(this);
		esittaja.LoadTabs();
		// Tabs are loaded before locking, so every tab exists when DisableTabs runs.
		muokkausPois();
	}

	/// <summary>
	/// Adds a tab for every branch in use with its opening hours in force, if it has any.
	/// </summary>
	public List<OpeningTab> lisaaValilehdet(List<Aukiolo> aukiolot)
	{
		List<OpeningTab> lisatyt = new List<OpeningTab>();
		foreach (Toimipiste toimipiste in SessionManager.GetBranchDao().annaKaikki(false)) {
			Aukiolo voimassa = null;
			// If several non-deleted rows match a branch, the last one in the list wins. A branch
			// with none still gets a tab, with null hours.
			foreach (Aukiolo aukiolo in aukiolot) {
				if (aukiolo.Poistettu != 1 && aukiolo.Toimipiste_id == toimipiste.Toimipiste_id) {
					voimassa = aukiolo;
				}
			}
			OpeningTab valilehti = new OpeningTab(toimipiste, voimassa);
			valilehdet.TabPages.Add(valilehti);
			lisatyt.Add(valilehti);
		}
		return lisatyt;
	}

	public void tietoaHaetaan()
	{
		Cursor = Cursors.WaitCursor;
		// The whole form is disabled while data is fetched, so no button can start a second fetch
		// or save.
		Enabled = false;
	}

	public void tietoaEiHaeta()
	{
		Cursor = Cursors.Default;
		Enabled = true;
	}

	/// <summary>
	/// Locks the tabs; saving needs Edit again.
	/// </summary>
	public void muokkausPois()
	{
		esittaja.DisableTabs();
		nappula_tallenna.Enabled = false;
		nappula_muokkaa.Enabled = true;
	}

	private void Nappula_muokkaaClick(object sender, EventArgs e)
	{
		esittaja.EnableTabs();
		nappula_tallenna.Enabled = true;
		nappula_muokkaa.Enabled = false;
	}

	private void Nappula_tallennaClick(object sender, EventArgs e)
	{
		esittaja.SaveOpenings();
	}

	private void Nappula_suljeClick(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		this.valilehdet = new TabControl();
		this.nappula_muokkaa = new Button();
		this.nappula_tallenna = new Button();
		this.nappula_sulje = new Button();
		this.SuspendLayout();
		// valilehdet
		this.valilehdet.Location = new Point(12, 12);
		this.valilehdet.Size = new Size(360, 250);
		// nappula_muokkaa
		this.nappula_muokkaa.Location = new Point(12, 272);
		this.nappula_muokkaa.Size = new Size(100, 25);
		this.nappula_muokkaa.Click += new EventHandler(this.Nappula_muokkaaClick);
		// nappula_tallenna
		this.nappula_tallenna.Location = new Point(118, 272);
		this.nappula_tallenna.Size = new Size(100, 25);
		this.nappula_tallenna.Click += new EventHandler(this.Nappula_tallennaClick);
		// nappula_sulje
		this.nappula_sulje.Location = new Point(272, 272);
		this.nappula_sulje.Size = new Size(100, 25);
		this.nappula_sulje.Click += new EventHandler(this.Nappula_suljeClick);
		// TabbedForm
		this.ClientSize = new Size(384, 309);
		this.Controls.Add(this.valilehdet);
		this.Controls.Add(this.nappula_muokkaa);
		this.Controls.Add(this.nappula_tallenna);
		this.Controls.Add(this.nappula_sulje);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.ResumeLayout(false);
	}
}
