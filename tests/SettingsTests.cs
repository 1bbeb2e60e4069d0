using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using asiakashallinta;
using Xunit;
using static Ohjelma;

/// <summary>
/// Settings and master data: the general settings form, the bottom-bar menu, branches, services
/// with their types, employees and their absences, and the rules they rest on (settings survive a
/// reload, the licence's branch count, deleted branches and employees leave the lists, an
/// absence on a booked day is reported). The program runs as a demo on its local database.
/// </summary>
public class SettingsTests
{
	private static Toimipiste toimipiste;
	private static Tyoryhma ryhma;

	/// <summary>
	/// xUnit makes a new instance for every test. The static fields mean the branch and the work
	/// group are saved only once per run, and every test then shares them.
	/// </summary>
	public SettingsTests()
	{
		Ohjelma.Alusta();
		if (toimipiste != null)
			return;
		Ohjelma.Aja(() =>
		{
			toimipiste = new Toimipiste { Nimi = "Asetuspiste", Osoite = "" };
			SessionManager.GetBranchDao().tallenna(toimipiste);
			ryhma = new Tyoryhma { Ryhma_nimi = "Aamuvuoro" };
			SessionManager.getTyoryhmaDAO().tallenna(ryhma);
		});
	}

	/// <summary>
	/// A click on the button: its Click handlers run (forms in the hidden main window are not
	/// visible, so PerformClick would do nothing).
	/// </summary>
	private static void Klikkaa(object lomake, string nappi)
	{
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Kentta<Control>(lomake, nappi), new object[] { EventArgs.Empty });
	}

	private static string Tekstit(Control c)
	{
		// This gives the control's own text and the texts of all nested controls in one string, so
		// an assertion can find a word anywhere in a message.
		return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(Tekstit));
	}

	private static void Nayta(CascadingForm lomake)
	{
		lomake.MdiParent = Ohjelma.Alusta();
		lomake.ShowCascaded();
	}

	/// <summary>
	/// The editor beside the label of a setting in the general settings form.
	/// </summary>
	private static Control Asetus(lomake_asetukset2 lomake, string sarake)
	{
		foreach (TabPage sivu in Kentta<TabControl>(lomake, "valilehdet").TabPages)
		{
			Control otsikko = sivu.Controls.Cast<Control>().FirstOrDefault(c => c is Label && c.Text == sarake);
			if (otsikko != null)
				return sivu.Controls[sivu.Controls.IndexOf(otsikko) + 1];
		}
		return null;
	}

	/// <summary>
	/// The employee form as it opens from the menu, with the test branch chosen.
	/// </summary>
	private static EmployeeForm Tyontekijalomake()
	{
		EmployeeForm lomake = new EmployeeForm();
		Nayta(lomake);
		// If showing the hidden form left no presenter, the shown handler is called directly to
		// build it.
		if (Kentta<EmployeeFormPresenter>(lomake, "kontrolleri") == null)
			lomake.GetType().GetMethod("lomakeNaytetty", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lomake, new object[] { lomake, EventArgs.Empty });
		ComboBox pisteet = Kentta<ComboBox>(lomake, "boxi_toimipisteet");
		// Single throws unless the test branch is in the list exactly once.
		pisteet.SelectedItem = pisteet.Items.Cast<Toimipiste>().Single(t => t.Toimipiste_id == toimipiste.Toimipiste_id);
		Kentta<CheckBox>(lomake, "checkBox1").Checked = true;
		return lomake;
	}

	private static Tyontekija UusiTyontekija(string etunimi, string sukunimi)
	{
		Tyontekija t = new Tyontekija { Etunimi = etunimi, Sukunimi = sukunimi, Kayttajatunnus = "", Salasana = "", Toimipiste_id = toimipiste.Toimipiste_id };
		SessionManager.annaTyontekijaDAO().tallenna(t);
		return t;
	}

	[Fact]
	public void GeneralSettingsAreSavedAndSurviveAReload()
	{
		SessionRecovery paaikkuna = Ohjelma.Alusta();
		// The originals are put back in the finally block, so the settings file keeps no test
		// values.
		string ytunnus = AppSettings.CompanyBusinessId;
		string tili = AppSettings.Account4Number;
		float korko = AppSettings.LatePaymentRate;
		bool nayta = AppSettings.ShowEditable2;
		try
		{
			Ohjelma.Aja(() =>
			{
				lomake_asetukset2 lomake = new lomake_asetukset2(paaikkuna);
				Nayta(lomake);
				Asetus(lomake, "yrityksen_ytunnus").Text = "1234567-8";
				Asetus(lomake, "tili4_numero").Text = "FI21 1234 5600 0007 85";
				((NumericUpDown)Asetus(lomake, "viivastyskorko")).Value = 7.5m;
				((CheckBox)Asetus(lomake, "nayta_muokattava2")).Checked = !nayta;
				Klikkaa(lomake, "nappula_tallenna");
			});
			Assert.Equal("1234567-8", AppSettings.CompanyBusinessId);

			// A new start reads the settings file.
			AppSettings.CompanyBusinessId = "";
			AppSettings.Account4Number = "";
			AppSettings.LatePaymentRate = 0;
			// This is the old value, so only the reload can bring back the flipped one.
			AppSettings.ShowEditable2 = nayta;
			Assert.True(AppSettings.LoadSettings());
			Assert.Equal("1234567-8", AppSettings.CompanyBusinessId);
			Assert.Equal("FI21 1234 5600 0007 85", AppSettings.Account4Number);
			// 7.5 is exact in a float, so the decimal 7.5m typed into the form compares equal.
			Assert.Equal(7.5f, AppSettings.LatePaymentRate);
			Assert.Equal(!nayta, AppSettings.ShowEditable2);
		}
		finally
		{
			AppSettings.CompanyBusinessId = ytunnus;
			AppSettings.Account4Number = tili;
			AppSettings.LatePaymentRate = korko;
			AppSettings.ShowEditable2 = nayta;
			AppSettings.SaveSettings();
		}
	}

	[Fact]
	public void BottomBarMenuShowsAButtonAndTheChoiceIsKept()
	{
		SessionRecovery paaikkuna = Ohjelma.Alusta();
		try
		{
			Ohjelma.Aja(() =>
			{
				// It is removed first, so the click turns the button on whatever the settings held
				// before.
				AppSettings.AlapalkkiNapit.Remove("hae_varaus");
				ToolStripMenuItem valinta = Kentta<ToolStripMenuItem>(paaikkuna, "alapalkkihaevarausToolStripMenuItem");
				valinta.PerformClick();
				Assert.Equal("alapalkki_piilota" + "alapalkki_hae_varausta", valinta.Text);
			});
			// A reload finds the button only if the click also saved the settings.
			Assert.True(AppSettings.LoadSettings());
			Assert.Contains("hae_varaus", AppSettings.AlapalkkiNapit);
		}
		finally
		{
			// The settings are saved again without the button, so the next run starts from the
			// same state.
			AppSettings.AlapalkkiNapit.Remove("hae_varaus");
			AppSettings.SaveSettings();
		}
	}

	[Fact]
	public void BranchIsAddedRenamedAndDeletedInTheBranchForm()
	{
		// The demo licence allows one branch: the others are put aside while this test adds one.
		BranchDao2 dao = SessionManager.GetBranchDao();
		// The constructor's branch is among these, so it too stays marked deleted until the
		// finally block puts it back.
		List<Toimipiste> muut = dao.annaKaikki(false);
		foreach (Toimipiste t in muut) { t.Poistettu = 1; dao.paivita(t); }
		Toimipiste uusi = null;
		var viestit = new List<string>();
		try
		{
			Ohjelma.Aja(() =>
			{
				toimipisteet lomake = new toimipisteet();
				Nayta(lomake);
				Kentta<TextBox>(lomake, "text_nimi").Text = "Sivupiste";
				Kentta<TextBox>(lomake, "text_osoite").Text = "Kauppakatu 1";
				Klikkaa(lomake, "nappula_lisaa");
				ListBox lista = Kentta<ListBox>(lomake, "lista_toimipisteet");
				uusi = (Toimipiste)lista.SelectedItem;
				Assert.Contains(dao.annaKaikki(false), t => t.Toimipiste_id == uusi.Toimipiste_id && t.Osoite == "Kauppakatu 1");

				Kentta<TextBox>(lomake, "text_nimi").Text = "Sivupiste 2";
				Klikkaa(lomake, "nappula_tallenna");
				Assert.Equal("Sivupiste 2", dao.annaIdlla(uusi.Toimipiste_id).Nimi);

				Klikkaa(lomake, "nappula_poista");
				Assert.DoesNotContain(uusi, lista.Items.Cast<Toimipiste>());
				lomake.Close();
			}, f => { viestit.Add(Tekstit(f)); return false; });
			// The deletion message names the branch by its new name, not the one it was added
			// with.
			Assert.Contains(viestit, v => v.Contains("poisto") && v.Contains("Sivupiste 2"));
			Assert.DoesNotContain(dao.annaKaikki(false), t => t.Toimipiste_id == uusi.Toimipiste_id);
			// Deletion only sets Poistettu to 1. The row can still be read by its id.
			Assert.Equal(1, SessionManager.annaToimipiste(uusi.Toimipiste_id).Poistettu);
		}
		finally
		{
			foreach (Toimipiste t in muut) { t.Poistettu = 0; dao.paivita(t); }
			// The branch cache is reloaded so later tests see the restored branches.
			SessionManager.LoadBranches(true);
		}
	}

	[Fact]
	public void BranchCountOfTheLicenceStopsAdding()
	{
		Assert.True(LicenseForm.IsDemo);
		// The constructor's branch already uses the one allowed branch, so adding another must be
		// refused.
		Assert.Equal(1, LicenseForm.BranchCount);
		int ennen = SessionManager.GetBranchDao().annaKaikki(false).Count;
		var viestit = new List<string>();
		Ohjelma.Aja(() =>
		{
			toimipisteet lomake = new toimipisteet();
			Nayta(lomake);
			Kentta<TextBox>(lomake, "text_nimi").Text = "Liikapiste";
			Klikkaa(lomake, "nappula_lisaa");
			lomake.Close();
		}, f => { viestit.Add(Tekstit(f)); return false; });
		Assert.Contains(viestit, v => v.Contains("liikaa_toimipisteita"));
		Assert.Equal(ennen, SessionManager.GetBranchDao().annaKaikki(false).Count);
	}

	[Fact]
	public void ServiceWithATypeIsAddedInTheServicesEditor()
	{
		Palvelu palvelu = null;
		Palvelutyyppi tyyppi = null;
		Ohjelma.Aja(() =>
		{
			MainForm lomake = new MainForm();
			Nayta(lomake);
			Klikkaa(lomake, "nappula_tyypit");
			// The newest types form is taken in case earlier ones are still open.
			ServiceTypeForm tyypit = Ohjelma.Alusta().MdiChildren.OfType<ServiceTypeForm>().Last();
			Klikkaa(tyypit, "button_uusi");
			Kentta<TextBox>(tyypit, "text_nimi").Text = "Jäsenkorjaus";
			Kentta<TextBox>(tyypit, "text_hinta").Text = "65";
			Klikkaa(tyypit, "button_tallenna");
			// Its window closes (children of the hidden main window get no handle, so Close alone
			// would not raise FormClosed).
			tyypit.GetType().GetMethod("PalvelutyypitlomakeFormClosed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tyypit, new object[] { tyypit, new FormClosedEventArgs(CloseReason.UserClosing) });
			tyypit.Close();

			ComboBox tyyppilista = Kentta<ComboBox>(lomake, "combo_tyyppi");
			// Single fails if the new type is missing or listed twice.
			tyyppi = tyyppilista.Items.Cast<Palvelutyyppi>().Single(t => t.Nimi == "Jäsenkorjaus");
			tyyppilista.SelectedItem = tyyppi;
			ComboBox pisteet = Kentta<ComboBox>(lomake, "combo_toimipiste");
			pisteet.SelectedItem = pisteet.Items.Cast<Toimipiste>().Single(t => t.Toimipiste_id == toimipiste.Toimipiste_id);
			Klikkaa(lomake, "nappula_uusi");
			palvelu = (Palvelu)Kentta<ListBox>(lomake, "lista_palvelut").SelectedItem;
			lomake.Close();
		});

		Palvelu tallennettu = SessionManager.annaPalveluDAO().annaIdlla(palvelu.Palvelu_id);
		Assert.Equal(tyyppi.Palvelutyyppi_id, tallennettu.Palvelutyyppi_id);
		Assert.Equal(toimipiste.Toimipiste_id, tallennettu.Toimipiste_id);
		Assert.Equal("Jäsenkorjaus", tallennettu.Nimi);
		Assert.Equal(65, tallennettu.Hinta);
		// The booking and visit forms take their services from the cache.
		Assert.NotNull(SessionManager.annaPalvelu(palvelu.Palvelu_id));
	}

	[Fact]
	public void EmployeeIsAddedWithPasswordBranchAndWorkGroup()
	{
		Tyontekija uusi = null;
		Ohjelma.Aja(() =>
		{
			EmployeeForm lomake = Tyontekijalomake();
			Kentta<TextBox>(lomake, "boxi_etunimi").Text = "Ville";
			Kentta<TextBox>(lomake, "boxi_sukunimi").Text = "Vuorolainen";
			Kentta<TextBox>(lomake, "text_kayttajatunnus").Text = "ville";
			Kentta<TextBox>(lomake, "text_salasana_1").Text = "salainen";
			Kentta<TextBox>(lomake, "text_salasana_2").Text = "salainen";
			Klikkaa(lomake, "nappula_lisaaUusi");
			uusi = (Tyontekija)Kentta<ListBox>(lomake, "lista_tyontekijat").SelectedItem;

			ComboBox ryhmat = Kentta<ComboBox>(lomake, "combo_ryhma");
			ryhmat.SelectedItem = ryhmat.Items.Cast<Tyoryhma>().Single(r => r.Ryhma_id == ryhma.Ryhma_id);
			// The work group is stored by a separate save after the add.
			Klikkaa(lomake, "nappula_tallenna");
			lomake.Close();
		});

		Tyontekija tallennettu = SessionManager.annaTyontekijaDAO().annaIdlla(uusi.Tyontekija_id);
		Assert.Equal("Vuorolainen", tallennettu.Sukunimi);
		Assert.Equal(toimipiste.Toimipiste_id, tallennettu.Toimipiste_id);
		Assert.Equal(ryhma.Ryhma_id, tallennettu.Tyovuororyhma_id);
		// The employee logs in with the password given in the form.
		Assert.Equal(uusi.Tyontekija_id, SessionManager.annaTyontekijaDAO().kirjauduSisaan("ville", AppHelpers.Sha1Hash("salainen")).Tyontekija_id);
	}

	[Fact]
	public void DeletedEmployeeLeavesTheLists()
	{
		Tyontekija poistuva = UusiTyontekija("Pertti", "Poistuva");
		Ohjelma.Aja(() =>
		{
			EmployeeForm lomake = Tyontekijalomake();
			ListBox lista = Kentta<ListBox>(lomake, "lista_tyontekijat");
			lista.SelectedItem = lista.Items.Cast<Tyontekija>().Single(t => t.Tyontekija_id == poistuva.Tyontekija_id);
			Klikkaa(lomake, "nappula_poista");
			Assert.DoesNotContain(lista.Items.Cast<Tyontekija>(), t => t.Tyontekija_id == poistuva.Tyontekija_id);
			lomake.Close();

			// A freshly opened form must not list the employee either, so the deletion is more
			// than a removal from the open list.
			EmployeeForm uudelleen = Tyontekijalomake();
			Assert.DoesNotContain(Kentta<ListBox>(uudelleen, "lista_tyontekijat").Items.Cast<Tyontekija>(), t => t.Tyontekija_id == poistuva.Tyontekija_id);
			uudelleen.Close();
		});
		// Passing false gives the list without deleted employees.
		Assert.DoesNotContain(SessionManager.annaTyontekijaDAO().annaKaikki(false), t => t.Tyontekija_id == poistuva.Tyontekija_id);
	}

	[Fact]
	public void AbsenceDaysAreAddedFromTheEmployeeForm()
	{
		Tyontekija tekija = UusiTyontekija("Aino", "Lomalainen");
		DateTime alku = DateTime.Today.AddDays(20);
		Ohjelma.Aja(() =>
		{
			EmployeeForm lomake = Tyontekijalomake();
			ListBox lista = Kentta<ListBox>(lomake, "lista_tyontekijat");
			lista.SelectedItem = lista.Items.Cast<Tyontekija>().Single(t => t.Tyontekija_id == tekija.Tyontekija_id);
			Klikkaa(lomake, "nappula_poissaolot");
			AbsenceForm poissaolot = SessionManager.GetMainForm().MdiChildren.OfType<AbsenceForm>().Last();
			// Both the start and end days count. Going from alku to alku + 2 gives three absences,
			// one row per day.
			Kentta<DateTimePicker>(poissaolot, "paiva_alku").Value = alku;
			Kentta<DateTimePicker>(poissaolot, "paiva_loppu").Value = alku.AddDays(2);
			Kentta<TextBox>(poissaolot, "text_lisatiedot").Text = "loma";
			Klikkaa(poissaolot, "nappula_lisaa");
			Assert.Equal(3, Kentta<ListBox>(poissaolot, "lista_poissaolot").Items.Count);
			// The employee form's absence box must show the last of the three days.
			Assert.Contains(alku.AddDays(2).ToShortDateString(), Kentta<TextBox>(lomake, "boxi_poissaolopaivat").Text);
			poissaolot.Close();
			lomake.Close();
		});
		List<Poissaolo> tallennetut = SessionManager.annaPoissaoloDAO().haeTekijalla(tekija.Tyontekija_id);
		Assert.Equal(new[] { alku, alku.AddDays(1), alku.AddDays(2) }, tallennetut.Select(p => p.Alkaa).OrderBy(d => d));
		Assert.All(tallennetut, p => Assert.Equal("loma", p.Lisatietoja));
	}

	[Fact]
	public void AbsenceOnABookedDayIsReported()
	{
		Tyontekija tekija = UusiTyontekija("Kalle", "Kiireinen");
		// This is thirty days ahead, away from the days used in the other absence test.
		DateTime paiva = DateTime.Today.AddDays(30);
		Varaus varaus = new Varaus { Aika_alkaa = paiva.AddHours(10), Aika_paattyy = paiva.AddHours(11), Tyontekija_id = tekija.Tyontekija_id, Toimipiste_id = toimipiste.Toimipiste_id };
		SessionManager.GetVarausDAO().tallenna(varaus);
		var viestit = new List<string>();
		Ohjelma.Aja(() =>
		{
			AbsenceForm lomake = new AbsenceForm(tekija, new List<Poissaolo>(), new EmployeeForm());
			Nayta(lomake);
			// The absence covers the day before the booking and the booked day. Only the booked
			// day may appear in the report.
			Kentta<DateTimePicker>(lomake, "paiva_alku").Value = paiva.AddDays(-1);
			Kentta<DateTimePicker>(lomake, "paiva_loppu").Value = paiva;
			Klikkaa(lomake, "nappula_lisaa");
			lomake.Close();
		}, f => { viestit.Add(Tekstit(f)); return false; });
		// The overlap must be reported in exactly one message.
		string ilmoitus = Assert.Single(viestit, v => v.Contains("paallekkaisia_varauksia"));
		Assert.Contains(paiva.ToShortDateString(), ilmoitus);
		Assert.DoesNotContain(paiva.AddDays(-1).ToShortDateString(), ilmoitus);
		// The absence is kept and so is the booking.
		Assert.Equal(2, SessionManager.annaPoissaoloDAO().haeTekijalla(tekija.Tyontekija_id).Count);
		Assert.Equal(0, SessionManager.GetVarausDAO().annaIdlla(varaus.Varaus_id).Poistettu);
	}
}
