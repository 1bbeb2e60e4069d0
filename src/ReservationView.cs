/*
 * Searches bookings and shows them in a grid, from which the user can open a booking, jump to it
 * in the calendar, print the list or export it to CSV. A search packs the current control values
 * into an object array inside a Hakuluokka, runs it on a BackgroundWorker through the
 * ReservationSearcher, and the completion handler passes the returned DataTable and customer list
 * to asetaDataTableDataGridiin, which adds display columns and binds the grid. A click that
 * arrives while the worker is busy is remembered in suoritaSeuraavaHaku and started when the
 * running search completes. The static avattu holds the open instance from construction until
 * FormClosing. The print fields carry paging state from one PrintPage call to the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using asiakashallinta;
using Utils;
using Utils.MessageBoxExLib;
using System.Linq;

public partial class ReservationView : CascadingForm
{
	/// <summary>
	/// Shared by every instance; written to when a CSV export or a background search fails.
	/// </summary>
	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReservationView));
	
	/// <summary>
	/// Set by the constructor and cleared to null in HakulomakeFormClosing, so it is null whenever
	/// no search form is open.
	/// </summary>
	public static ReservationView Avattu {
		get {
			return avattu;
		}
		set {
			avattu = value;
		}
	}
	
	public ReservationView() {
		// Eight bookings per printed page; Button_tulostaClick and printDoc_PrintPage page by this
		// value.
		varauksiaPerSivu = 8;
		bgWorker = new BackgroundWorker();
		
        //The InitializeComponent() call is required for Windows Forms designer support.
        InitializeComponent();
        
        // Must follow InitializeComponent, because it writes to controls that the designer code
        // creates.
        paivitaTekstit();
        
        DataGridViewExtensions.SetDoubleBuffered(dataGrid_varaus, true);
        
        // Undone by AppState.Poista when the form closes.
        AppState.Valitse(this);
        
        avattu = this;
        kontrolleri = new ReservationSearcher(this);
        
        if (!LicenseForm.AllowsOldScheduling) {
        	button_tulosta.Visible = false;
        }
        
        if (!LicenseForm.Module2Enabled) {
        	check_poistetut.Visible = false;
        }
        
        // The designer code already attached Check_edistynytCheckedChanged, so setting Checked to
        // true here fires it, which writes the same value back and saves the settings.
        check_edistynyt.Checked = AppSettings.AdvancedBookingSearchForm;
        // No CheckedChanged event fires when the value stays false, so the group (visible by
        // default) has to be hidden here.
        if (!check_edistynyt.Checked) {
        	group_paallekkaiset.Visible = false;
        }
        
        // The range defaults to a week either side of now. This fires date_alku_ValueChanged, but
        // check_aikavali is still unchecked, so the past-bookings box is not ticked.
        date_alku.Value = DateTime.Now.AddDays(-7);
        date_loppu.Value = DateTime.Now.AddDays(7);
        
        // The active customer is used both for the radio label and as the controller's selected
        // customer; without one the radio button is hidden, so it cannot be checked.
        if (SessionManager.GetActiveCustomer() != null) {
        	radio_valittu_asiakas.Text = Language.Translate("Hakulomake", "radio_valittu_asiakas") + SessionManager.GetActiveCustomer().ToString();
        	kontrolleri.asetaValittuAsiakas(SessionManager.GetActiveCustomer());
        } else {
        	radio_valittu_asiakas.Visible = false;
        }
        
        // The worker handlers are attached last; no search can start before the form is shown.
        bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
		bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
	}
	
	/// <summary>
	/// Replaces the designer placeholder texts with translations. It appends the two overlap
	/// choices, so a second call would add a duplicate pair.
	/// </summary>
	private void paivitaTekstit() {
		this.Text = Language.Translate("Hakulomake", "form_otsikko");
		toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
		label_otsikko.Text = Language.Translate("Hakulomake", "label_otsikko");
		label_harmaat.Text = Language.Translate("Hakulomake", "label_harmaat");
		radio_asiakas.Text = Language.Translate("Hakulomake", "radio_asiakas");
		radio_tyontekija.Text = Language.Translate("Hakulomake", "radio_tyontekija");
		label2.Text = Language.Translate("Hakulomake", "label_jata_tyhjaksi");
		checkBox_menneet.Text = Language.Translate("Hakulomake", "check_menneet");
		check_edistynyt.Text = Language.Translate("Hakulomake", "check_edistynyt");
		nappula_avaa.Text = Language.Translate("Hakulomake", "button_avaa");
		nappula_hae.Text = Language.Translate("Hakulomake", "button_hae");
		nappula_mene_kohtaan.Text = Language.Translate("Hakulomake", "button_mene_kohtaan");
		nappula_peruuta.Text = Language.Translate("Hakulomake", "button_sulje");
		button_tulosta.Text = Language.Translate("Hakulomake", "button_tulosta");
		check_poistetut.Text = Language.Translate("Hakulomake", "check_poistetut");
		check_aikavali.Text = Language.Translate("Hakulomake", "check_aikavali");
		button_paallek.Text = Language.Translate("Hakulomake", "button_paallek");
		group_paallekkaiset.Text = Language.Translate("Hakulomake", "group_paallekkaiset");
		
		combo_paallek.Items.Add(Language.Translate("Hakulomake", "combo_paallek_0"));
		combo_paallek.Items.Add(Language.Translate("Hakulomake", "combo_paallek_1"));
		// Index 0 makes suoritaHakuPaallekkaiset pass true, and any other index passes false.
		combo_paallek.SelectedIndex = 0;
		
		toolTip1.SetToolTip(pictureCsv, Language.Translate("Hakulomake", "tooltip_csv"));
	}
	
	/// <summary>
	/// Turns on the busy indicators. Update repaints the status strip at once, because
	/// Nappula_mene_kohtaanClick calls this and then keeps the UI thread busy.
	/// </summary>
	public void tietoaHaetaan() {
		pictureHaku.Visible = true;
		toolStripProgressBar1.Visible = true;
		toolStripProgressBar1.Value = 50;
		toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
		this.statusStrip1.Update();
	}
	
	/// <summary>
	/// Clears the busy indicators and appends the row count to the status text, e.g. "… . 12"
	/// followed by the translated suffix; no count is added for an empty grid.
	/// </summary>
	public void tietoaEiHaeta() {
		pictureHaku.Visible = false;
		toolStripProgressBar1.Visible = false;
		toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_normaalitila");
		if (dataGrid_varaus.Rows.Count > 0) {
			toolStripStatusLabel1.Text += ". " + dataGrid_varaus.Rows.Count + Language.Translate("Hakulomake", "label_varausta_listattu");
		}
	}
	
	/// <summary>
	/// Puts the form in overlap-list mode by hiding the search inputs and switching the titles,
	/// then fills the grid with the given bookings.
	/// </summary>
	public void asetaPaallekkaiset(List<Varaus> lista) {
		check_aikavali.Visible = false;
		date_alku.Visible = false;
		date_loppu.Visible = false;
		label1.Visible = false;
		check_edistynyt.Visible = false;
		checkBox_menneet.Visible = false;
		check_poistetut.Visible = false;
		radio_asiakas.Visible = false;
		radio_tyontekija.Visible = false;
		boxi_hakuteksti.Visible = false;
		nappula_hae.Visible = false;
		label2.Visible = false;
		combo_paallek.Visible = false;
		this.Text = Language.Translate("Hakulomake", "form_otsikko_paallekkaiset");
		label_otsikko.Text = Language.Translate("Hakulomake", "label_otsikko_paallekkaiset");
		asetaVarausListaGridiin(lista);
	}
	
	/// <summary>
	/// Builds the table from the schema that SessionManager gives for Varaus, adds one row per
	/// booking, adds employee names, and binds it with no customer list, so each customer is looked
	/// up through SessionManager.
	/// </summary>
	private void asetaVarausListaGridiin(List<Varaus> lista) {
		DataTable taulukko = SessionManager.annaTaulu(typeof(Varaus));
		foreach (Varaus varaus in lista) {
			DataRow rivi = varaus.annaDataRow(taulukko);
			taulukko.Rows.Add(rivi);
		}
		taulukko = kontrolleri.AddEmployeeNames(taulukko);
		asetaDataTableDataGridiin(taulukko, null);
	}
	
	/// <summary>
	/// Binds a search result. A null table clears the grid and returns before any column work.
	/// Otherwise display columns are added and filled, every column is hidden, and only the chosen
	/// ones are shown with translated headers.
	/// </summary>
	public void asetaDataTableDataGridiin(DataTable taulukko, List<Asiakas> asiakkaat) {
		if (taulukko == null) {
			this.dataGridiin = taulukko;
			dataGrid_varaus.DataSource = dataGridiin;
			dataGrid_varaus.Refresh();
			return;
		}
		int toimipiste_id = -1, palvelu_id = -1, asiakas_id = -1;
		Toimipiste toimipiste = null;
		Palvelu palvelu = null;
		// DataColumnCollection.Add throws on a duplicate name, so each table can pass through here
		// only once.
		DataColumn sarake = new DataColumn("toimipiste");
		taulukko.Columns.Add(sarake);
		sarake = new DataColumn("asiakas");
		taulukko.Columns.Add(sarake);
		sarake = new DataColumn("palvelu");
		taulukko.Columns.Add(sarake);
		
		sarake = new DataColumn("asiakas_id_naytettava");
		taulukko.Columns.Add(sarake);
		sarake = new DataColumn("asiakas_puhelin");
		taulukko.Columns.Add(sarake);
		sarake = new DataColumn("asiakas_sahkoposti");
		taulukko.Columns.Add(sarake);
		sarake = new DataColumn("asiakas_osoite");
		taulukko.Columns.Add(sarake);
		sarake = new DataColumn("asiakas_htunnus");
		taulukko.Columns.Add(sarake);
		
		// Moves the customer columns ahead in the table; SetOrdinal shifts the other columns
		// along. The table must already contain tyontekijan_nimi, teksti2 and aikatunniste.
		if (AppSettings.UseNewCustomerView) {
			taulukko.Columns["asiakas"].SetOrdinal(2);
			taulukko.Columns["asiakas_htunnus"].SetOrdinal(3);
			taulukko.Columns["tyontekijan_nimi"].SetOrdinal(4);
			taulukko.Columns["teksti2"].SetOrdinal(5);
			taulukko.Columns["palvelu"].SetOrdinal(6);
			taulukko.Columns["aikatunniste"].SetOrdinal(7);
		}
		
		// A row whose toimipiste_id or palvelu_id does not convert is skipped by continue, leaving
		// its location, service and customer display cells empty. A bad palvelu_id also skips the
		// customer fill.
		foreach (DataRow rivi in taulukko.Rows) {
			try {
				toimipiste_id = Convert.ToInt32(rivi["toimipiste_id"].ToString());
			} catch (Exception) {
				continue;
			}
			toimipiste = SessionManager.annaToimipiste(toimipiste_id);
			rivi["toimipiste"] = toimipiste.ToString();
			
			try {
				palvelu_id = Convert.ToInt32(rivi["palvelu_id"].ToString());
			} catch (Exception) {
				continue;
			}
			palvelu = SessionManager.annaPalvelu(palvelu_id);
			// A booking without a service (Palvelu_id 0) finds none.
			rivi["palvelu"] = (palvelu == null) ? "" : palvelu.ToString();
			
			// The customer id conversion is not guarded, unlike the two ids above.
			asiakas_id = Convert.ToInt32(rivi["asiakas_id"].ToString());
			Asiakas asiakas = null;
			if (asiakkaat == null) {
				asiakas = SessionManager.annaAsiakas(asiakas_id);
			} else {
				// With a supplied list, the first customer whose id matches is used; if none
				// matches, asiakas stays null and the contact cells stay empty.
				foreach (Asiakas asiakas2 in asiakkaat) {
					if (asiakas2.Asiakas_id == asiakas_id) {
						asiakas = asiakas2;
						break;
					}
				}
			}
			// Only the sign is dropped for display, so an id of -15 shows as 15, while asiakas_id
			// itself keeps -15.
			rivi["asiakas_id_naytettava"] = Math.Abs(asiakas_id);
			rivi["asiakas"] = asiakas;
			if (asiakas != null) {
				rivi["asiakas_puhelin"] = asiakas.Puhelinnumero;
				rivi["asiakas_sahkoposti"] = asiakas.Sahkoposti;
				rivi["asiakas_osoite"] = asiakas.KokoOsoite;
				rivi["asiakas_htunnus"] = asiakas.Teksti5;
			}
		}
		
		// Binding makes the grid generate one column per table column, which is why all of them
		// are hidden first and then re-shown by name.
		this.dataGridiin = taulukko;
		dataGrid_varaus.DataSource = dataGridiin;
		foreach (DataGridViewColumn jaosarake in dataGrid_varaus.Columns) {
			jaosarake.Visible = false;
		}
		dataGrid_varaus.Columns["aika_alkaa"].Visible = true;
		dataGrid_varaus.Columns["aika_alkaa"].HeaderText = Language.Translate("Hakulomake", "column_aika_alkaa");
		dataGrid_varaus.Columns["aika_paattyy"].Visible = true;
		dataGrid_varaus.Columns["aika_paattyy"].HeaderText = Language.Translate("Hakulomake", "column_aika_paattyy");
		dataGrid_varaus.Columns["toimipiste"].Visible = true;
		dataGrid_varaus.Columns["toimipiste"].HeaderText = Language.Translate("Hakulomake", "column_toimipiste");
		dataGrid_varaus.Columns["tyontekijan_nimi"].Visible = true;
		dataGrid_varaus.Columns["tyontekijan_nimi"].HeaderText = Language.Translate("Hakulomake", "column_tyontekija");
		dataGrid_varaus.Columns["asiakas"].Visible = true;
		dataGrid_varaus.Columns["asiakas"].HeaderText = Language.Translate("Hakulomake", "column_asiakas");
		dataGrid_varaus.Columns["palvelu"].Visible = true;
		dataGrid_varaus.Columns["palvelu"].HeaderText = Language.Translate("Hakulomake", "column_palvelu");
		
		// Advanced mode also shows the time stamp, the customer id and contact columns, and
		// teksti2.
		if (check_edistynyt.Checked) {
			dataGrid_varaus.Columns["aikatunniste"].Visible = true;
			dataGrid_varaus.Columns["aikatunniste"].HeaderText = Language.Translate("Hakulomake", "column_aikatunniste");
			dataGrid_varaus.Columns["asiakas_id_naytettava"].Visible = true;
			dataGrid_varaus.Columns["asiakas_id_naytettava"].HeaderText = Language.Translate("Hakulomake", "column_asiakas_id");
			dataGrid_varaus.Columns["asiakas_puhelin"].Visible = true;
			dataGrid_varaus.Columns["asiakas_puhelin"].HeaderText = Language.Translate("Hakulomake", "column_asiakas_puhelin");
			dataGrid_varaus.Columns["asiakas_sahkoposti"].Visible = true;
			dataGrid_varaus.Columns["asiakas_sahkoposti"].HeaderText = Language.Translate("Hakulomake", "column_asiakas_sahkoposti");
			dataGrid_varaus.Columns["asiakas_osoite"].Visible = true;
			dataGrid_varaus.Columns["asiakas_osoite"].HeaderText = Language.Translate("Hakulomake", "column_asiakas_osoite");
			dataGrid_varaus.Columns["asiakas_htunnus"].Visible = true;
			dataGrid_varaus.Columns["asiakas_htunnus"].HeaderText = Language.Translate("Hakulomake", "column_asiakas_htunnus");
			dataGrid_varaus.Columns["teksti2"].Visible = true;
			dataGrid_varaus.Columns["teksti2"].HeaderText = Language.Translate("Hakulomake", "column_teksti2");
		}
		
		// Styles are applied after binding and again in dataGrid_varausSorted, because sorting
		// reorders the rows.
		AppHelpers.HighlightSpecialRows(dataGrid_varaus);
		muutaVahvistamattomatHarmaaksi();
		dataGrid_varaus.Refresh();
	}
	
	/// <summary>
	/// Rows whose poistettu value is "2" are drawn grey; other rows keep their current style.
	/// </summary>
	private void muutaVahvistamattomatHarmaaksi() {
		foreach (DataGridViewRow rivi in dataGrid_varaus.Rows) {
			if (rivi.Cells["poistettu"].Value.ToString().Equals("2")) {
				rivi.DefaultCellStyle.BackColor = Color.Gainsboro;
				rivi.DefaultCellStyle.ForeColor = Color.Gray;
			}
		}
	}
	
	/// <summary>
	/// DataRowCollection.Find needs a primary key on the table. The buttons are disabled because
	/// the removed row may have been the selection.
	/// </summary>
	public void poistaPoistettu(Varaus varaus) {
		DataRow rivi = dataGridiin.Rows.Find(varaus.Varaus_id);
		dataGridiin.Rows.Remove(rivi);
		nappula_avaa.Enabled = false;
		nappula_mene_kohtaan.Enabled = false;
	}
	
	/// <summary>
	/// Clearing avattu keeps Avattu from returning a closed form.
	/// </summary>
	private void HakulomakeFormClosing(object sender, FormClosingEventArgs e) {
		AppState.Poista(this);
		avattu = null;
	}
	
	/// <summary>
	/// If a row is selected, scans the table for its varaus_id (the last match wins), builds the
	/// Varaus, creates the booking form as an MDI child, builds the time table for the booking's
	/// date and location, and loads the booking. The search form closes only if the setting allows
	/// it and the caller passed true.
	/// </summary>
	private void avaaVarauslomake(bool salliLomakkeenSulkeminen) {
		int varaus_id = 0;
		// MultiSelect is off, so this means one row is selected; with none, the method does
		// nothing.
		if (dataGrid_varaus.SelectedRows.Count == 1) {
			varaus_id =  (int) dataGrid_varaus.SelectedRows[0].Cells["varaus_id"].Value;
			DataRow varausRivi = null;
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (varaus_id == (int) rivi["varaus_id"]) {
					varausRivi = rivi;
				}
			}
			Varaus varaus = new Varaus(varausRivi);
			BookingForm varauslomake = new BookingForm();
			varauslomake.MdiParent = SessionManager.GetMainForm();
			ReservationViewController varauskalenteri = new ReservationViewController();
			varauskalenteri.CreateTimeTable(varaus.Aika_alkaa.Date, varaus.Toimipiste_id);
			varauslomake.alustaVanha(varaus);
			if (AppSettings.CloseSearchFormOnBooking && salliLomakkeenSulkeminen) {
				Close();
			}
		}
	}
	
	private void Nappula_avaaClick(object sender, EventArgs e) {
		// The button may close this form, unlike a double-click.
		avaaVarauslomake(true);
	}
	
	/// <summary>
	/// While a search runs, the click is stored as pending code 1 and started after completion.
	/// Only one pending request is kept, so a later click of the overlap button replaces it with 2.
	/// </summary>
	void Nappula_haeClick(object sender, EventArgs e) {
		if (bgWorker.IsBusy) {
			suoritaSeuraavaHaku = 1;
		} else {
			suoritaHaku();
		}
	}
	
	/// <summary>
	/// Checks that the selected booking has an employee and a location, and that neither starts
	/// with "(", which gets the "removed" message. It then finds the row, shows the busy state
	/// while the open calendar moves to the booking, and may close the form. This work runs on the
	/// UI thread, not the worker.
	/// </summary>
	void Nappula_mene_kohtaanClick(object sender, EventArgs e) {
		int varaus_id = 0;
		if (dataGrid_varaus.SelectedRows.Count == 1) {
			string tyontekija = Convert.ToString(dataGrid_varaus.SelectedRows[0].Cells["tyontekijan_nimi"].Value);
			const string tyonteki_otsikko = "virhe_tyontekija_otsikko";
			const string toimip_otsikko = "virhe_toimipiste_otsikko";
			if (tyontekija.Length < 1) {
				MessageBox.Show(Language.Translate("Hakulomake", "virhe_ei_tyontekijaa"), Language.Translate("Hakulomake", tyonteki_otsikko), MessageBoxButtons.OK);
				return;
			} else if (tyontekija.Substring(0, 1).Equals("(")) {
				MessageBox.Show(Language.Translate("Hakulomake", "virhe_tyontekija_poistettu"), Language.Translate("Hakulomake", tyonteki_otsikko), MessageBoxButtons.OK);
				return;
			}
			string toimipiste = Convert.ToString(dataGrid_varaus.SelectedRows[0].Cells["Toimipiste"].Value);
			if (toimipiste.Length < 1) {
				MessageBox.Show(Language.Translate("Hakulomake", "virhe_ei_toimipistetta"), Language.Translate("Hakulomake", toimip_otsikko), MessageBoxButtons.OK);
				return;
			} else if (toimipiste.Substring(0, 1).Equals("(")) {
				MessageBox.Show(Language.Translate("Hakulomake", "virhe_toimipiste_poistettu"), Language.Translate("Hakulomake", toimip_otsikko), MessageBoxButtons.OK);
				return;
			}
			
			varaus_id =  (int) dataGrid_varaus.SelectedRows[0].Cells["varaus_id"].Value;
			DataRow varausRivi = null;
			foreach (DataRow rivi in dataGridiin.Rows) {
				if (varaus_id == (int) rivi["varaus_id"]) {
					varausRivi = rivi;
				}
			}
			Varaus varaus = new Varaus(varausRivi);
			tietoaHaetaan();
			// With no calendar open, nothing moves, but the form can still close below.
			if (AppContext.AvattuKalenteri != null) {
				AppContext.AvattuKalenteri.siirryVaraukseen(varaus);
			}
			tietoaEiHaeta();
			if (AppSettings.CloseSearchFormOnBooking) {
				Close();
			}
		}
	}
	
	private void Nappula_peruutaClick(object sender, EventArgs e) {
		Close();
	}
	
	private void DataGrid_varausRowEnter(object sender, DataGridViewCellEventArgs e) {
		// Any row entered counts as a selection, so both actions become available.
		nappula_avaa.Enabled = true;
		nappula_mene_kohtaan.Enabled = true;
	}
	private void DataGrid_varausRowLeave(object sender, DataGridViewCellEventArgs e) {
		// The buttons are disabled only when leaving the row leaves nothing selected.
		if (dataGrid_varaus.SelectedRows.Count == 0) {
			nappula_avaa.Enabled = false;
			nappula_mene_kohtaan.Enabled = false;
		}
	}
	private void DataGrid_varausDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
		// Hidden after every binding, including bindings that do not go through
		// asetaDataTableDataGridiin.
		dataGrid_varaus.Columns["poistettu"].Visible = false;
	}
	
	private void dataGrid_varausSorted(object sender, EventArgs e) {
		AppHelpers.HighlightSpecialRows(dataGrid_varaus);
		muutaVahvistamattomatHarmaaksi();
	}
	
	private void Button_tulostaClick(object sender, EventArgs e) {
		// An empty grid prints nothing, and no dialog is shown.
		if (dataGrid_varaus.Rows.Count == 0) {
			return;
		}
		
		PrintDocument printdoc1 = new PrintDocument();
		printdoc1.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
		printdoc1.DocumentName = "Varaukset";
		
		PrintDialog dlgSettings = new PrintDialog();
		dlgSettings.Document = printdoc1;
		if (dlgSettings.ShowDialog() == DialogResult.OK) {
			// The paging fields must be reset before Print, because PrintPage runs once per page
			// and continues from them. For example, 17 rows at 8 per page gives Ceiling(2.125) = 3
			// pages.
			tulostettujaYhteensa = 0;
			nykyinenSivu = 1;
			sivujaYhteensa = (int) Math.Ceiling ((double) dataGrid_varaus.Rows.Count / (double) varauksiaPerSivu);
			
			printdoc1.Print();
		}
		
	}
	
	/// <summary>
	/// Draws one page: a title, "page n / total", a rule, then up to varauksiaPerSivu bookings
	/// starting at tulostettujaYhteensa. Each visible field takes 20 units, plus a 20 gap per
	/// booking, so with all five fields, eight bookings end at 80 + 8 × 120 = 1040. HasMorePages
	/// makes the printer call this again.
	/// </summary>
	public void printDoc_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e) {
		Graphics graphics = e.Graphics;
		int y_position = 80;
		int y_offset = 20;
		Font fontin_printointi = new Font("Arial", 8, FontStyle.Bold);
		Font fontin_printointi2 = new Font("Arial", 12);
		Font fontin_printointi3 = new Font("Arial", 12);
		Pen kynan_printointi = new Pen(Color.Black, 1);
		
		if (Language.IsTextVisible("Hakulomake", "tulostus_otsikko")) {
			graphics.DrawString(string.Format(Language.Translate("Hakulomake", "tulostus_otsikko"), "CRM Reservations", LicenseForm.VuosiVersio), fontin_printointi, Brushes.Black, 20, 20);
		}
		if (Language.IsTextVisible("Hakulomake", "tulostus_sivu")) {
			graphics.DrawString(Language.Translate("Hakulomake", "tulostus_sivu") + nykyinenSivu + " / " + sivujaYhteensa, fontin_printointi, Brushes.Black, e.PageBounds.Width - 80, 20);
		}
		
		graphics.DrawLine(kynan_printointi, 10, 40, e.PageBounds.Width - 10, 40);
		
		// Incremented after the header is drawn, so the next page shows the next number.
		nykyinenSivu += 1;
		tulostettujaSivulle = 0;
		while (tulostettujaYhteensa < dataGrid_varaus.Rows.Count && tulostettujaSivulle < varauksiaPerSivu) {
			DateTime alkaaAika = (DateTime) dataGrid_varaus.Rows[tulostettujaYhteensa].Cells[dataGrid_varaus.Columns["aika_alkaa"].Index].Value;
			DateTime paattyyAika = (DateTime) dataGrid_varaus.Rows[tulostettujaYhteensa].Cells[dataGrid_varaus.Columns["aika_paattyy"].Index].Value;
			string toimipiste = Convert.ToString(dataGrid_varaus.Rows[tulostettujaYhteensa].Cells[dataGrid_varaus.Columns["toimipiste"].Index].Value);
			string tyontekija = Convert.ToString(dataGrid_varaus.Rows[tulostettujaYhteensa].Cells[dataGrid_varaus.Columns["tyontekijan_nimi"].Index].Value);
			string asiakas = Convert.ToString(dataGrid_varaus.Rows[tulostettujaYhteensa].Cells[dataGrid_varaus.Columns["asiakas"].Index].Value);
			string palvelu = Convert.ToString(dataGrid_varaus.Rows[tulostettujaYhteensa].Cells[dataGrid_varaus.Columns["palvelu"].Index].Value);
			
			string aika;
			// A booking that ends on its start day shows only the end clock time; otherwise the
			// full end date is shown too.
			if (alkaaAika.Date == paattyyAika.Date) {
				aika = alkaaAika.ToString("ddd dd.MM.yyyy HH:mm") + " - " + paattyyAika.ToString("HH:mm");
			} else {
				aika = alkaaAika.ToString("ddd dd.MM.yyyy HH:mm") + " - " + paattyyAika.ToString("ddd dd.MM.yyyy HH:mm");
			}
			
			if (Language.IsTextVisible("Hakulomake", "tulostus_paiva")) {
				graphics.DrawString(Language.Translate("Hakulomake", "tulostus_paiva"), fontin_printointi2, Brushes.Black, 40, y_position);
				graphics.DrawString(aika, fontin_printointi3, Brushes.Black, 200, y_position);
				y_position += y_offset;
			}
			if (Language.IsTextVisible("Hakulomake", "tulostus_asiakas")) {
				graphics.DrawString(Language.Translate("Hakulomake", "tulostus_asiakas"), fontin_printointi2, Brushes.Black, 40, y_position);
				graphics.DrawString(asiakas, fontin_printointi3, Brushes.Black, 200, y_position);
				y_position += y_offset;
			}
			if (Language.IsTextVisible("Hakulomake", "tulostus_tyontekija")) {
				graphics.DrawString(Language.Translate("Hakulomake", "tulostus_tyontekija"), fontin_printointi2, Brushes.Black, 40, y_position);
				graphics.DrawString(tyontekija, fontin_printointi3, Brushes.Black, 200, y_position);
				y_position += y_offset;
			}
			if (Language.IsTextVisible("Hakulomake", "tulostus_toimipiste")) {
				graphics.DrawString(Language.Translate("Hakulomake", "tulostus_toimipiste"), fontin_printointi2, Brushes.Black, 40, y_position);
				graphics.DrawString(toimipiste, fontin_printointi3, Brushes.Black, 200, y_position);
				y_position += y_offset;
			}
			if (Language.IsTextVisible("Hakulomake", "tulostus_palvelu")) {
				graphics.DrawString(Language.Translate("Hakulomake", "tulostus_palvelu"), fontin_printointi2, Brushes.Black, 40, y_position);
				graphics.DrawString(palvelu, fontin_printointi3, Brushes.Black, 200, y_position);
				y_position += y_offset;
			}
			
			y_position += y_offset;
			tulostettujaYhteensa += 1;
			tulostettujaSivulle += 1;
		}
		
		
		// The last page is the one on which the running total reaches the grid's row count.
		if (tulostettujaYhteensa == dataGrid_varaus.Rows.Count) {
			e.HasMorePages = false;
		} else {
			e.HasMorePages = true;
		}
	}

	/// <summary>
	/// Saves the setting on each change, including the change made by the constructor. Column
	/// visibility changes only at the next binding.
	/// </summary>
	private void Check_edistynytCheckedChanged(object sender, EventArgs e) {
		AppSettings.AdvancedBookingSearchForm = check_edistynyt.Checked;
		group_paallekkaiset.Visible = check_edistynyt.Checked;
		AppSettings.SaveSettings();
	}
	
	private void HakulomakeShown(object sender, EventArgs e) {
		boxi_hakuteksti.Focus();
	}
	
	private void Button_paallekClick(object sender, EventArgs e) {
		// Same queueing as Nappula_haeClick, with code 2 for the overlap search.
		if (bgWorker.IsBusy) {
			suoritaSeuraavaHaku = 2;
		} else {
			suoritaHakuPaallekkaiset();
		}
	}
	
	/// <summary>
	/// The single flag is true when the first combo entry is selected. Luku 2 sends bgWorker_DoWork
	/// to haePaallekkaiset.
	/// </summary>
	private void suoritaHakuPaallekkaiset() {
		object[] arvot = new object[] { (combo_paallek.SelectedIndex != 0 ? false : true) };
		Hakuluokka haku = new Hakuluokka {
			Olio = arvot,
			Luku = 2
		};
		tietoaHaetaan();
		bgWorker.RunWorkerAsync(haku);
	}
	
	/// <summary>
	/// Any exception while saving is logged and replaced by a generic translated message; a
	/// cancelled dialog does nothing.
	/// </summary>
	private void PictureCsvClick(object sender, EventArgs e) {
		try {
			SaveFileDialog tallennusikkuna = new SaveFileDialog();
			tallennusikkuna.RestoreDirectory = true;
			tallennusikkuna.Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
			if (tallennusikkuna.ShowDialog() == DialogResult.OK) {
				AppHelpers.DataGridViewCSVTiedostiin(dataGrid_varaus, tallennusikkuna.FileName, null);
				MessageBoxEx viesti = SessionManager.CreateMessageBox();
				viesti.Text = string.Format(Language.Translate("Hakulomake", "csv_onnistui"), tallennusikkuna.FileName);
				viesti.Caption = Language.Translate("Hakulomake", "csv_otsikko");
				viesti.Show();
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
			
			MessageBoxEx viesti = SessionManager.CreateMessageBox();
			viesti.Text = Language.Translate("Hakulomake", "csv_virhe");
			viesti.Caption = Language.Translate("Hakulomake", "csv_otsikko");
			viesti.Show();
		}
	}
	
	/// <summary>
	/// Only ever ticks checkBox_menneet and never clears it. With the default start seven days
	/// back, ticking check_aikavali ticks the past-bookings box.
	/// </summary>
	private void ruksaaHaeVanhemmat() {
		if (check_aikavali.Checked) {
			if (date_alku.Value.Date < DateTime.Now.Date) {
				checkBox_menneet.Checked = true;
			}
		}
	}
	
	private void check_aikavali_CheckedChanged(object sender, EventArgs e) {
		ruksaaHaeVanhemmat();
	}
	
	private void date_alku_ValueChanged(object sender, EventArgs e) {
		ruksaaHaeVanhemmat();
	}
	
	/// <summary>
	/// The array order must match the positional casts in bgWorker_DoWork. Values are read here on
	/// the UI thread because the worker must not touch controls. The end date becomes the midnight
	/// after the chosen day, so that whole day falls before it.
	/// </summary>
	private void suoritaHaku() {
		object[] arvot = new object[] {
			boxi_hakuteksti.Text.Trim(),
			checkBox_menneet.Checked,
			radio_tyontekija.Checked,
			check_poistetut.Checked,
			check_aikavali.Checked,
			date_alku.Value.Date,
			date_loppu.Value.AddDays(1).Date,
			radio_valittu_asiakas.Checked
		};
		Hakuluokka haku = new Hakuluokka {
			Olio = arvot,
			Luku = 1
		};
		tietoaHaetaan();
		bgWorker.RunWorkerAsync(haku);
	}
	
	/// <summary>
	/// The result is a Hakuluokka on success or the Exception caught in bgWorker_DoWork. A pending
	/// search starts right away and keeps the busy indicators on; otherwise they are cleared. The
	/// pending code is reset after either path.
	/// </summary>
	void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
		if (e.Result.GetType() == typeof(Hakuluokka)) {
			Hakuluokka paluu = (Hakuluokka) e.Result;
			object[] arvot = (object[]) paluu.Olio;
			// The result array holds the table at index 0 and the customer list at index 1.
			DataTable tulokset = (DataTable) arvot[0];
			List<Asiakas> asiakkaat = (List<Asiakas>) arvot[1];
			asetaDataTableDataGridiin(tulokset, asiakkaat);
			if (suoritaSeuraavaHaku == 1) {
				suoritaHaku();
			} else if (suoritaSeuraavaHaku == 2) {
				suoritaHakuPaallekkaiset();
			} else {
				tietoaEiHaeta();
			}
		} else {
			Exception poikkeus = (Exception) e.Result;
			log.Error(poikkeus.ToString());
			ErrorDialog virhe = new ErrorDialog(poikkeus);
			virhe.ShowDialog();
			tietoaEiHaeta();
		}
		suoritaSeuraavaHaku = 0;
	}
	
	/// <summary>
	/// Runs on the worker thread. Luku 1 calls hae with the eight search values and any other value
	/// calls haePaallekkaiset. Exceptions are returned as the result instead of thrown, so the
	/// completion handler can branch on the result's type.
	/// </summary>
	void bgWorker_DoWork(object sender, DoWorkEventArgs e) {
		Hakuluokka haku = (Hakuluokka) e.Argument;
		object[] arvot = (object[]) haku.Olio;
		try {
			Hakuluokka paluu;
			if (haku.Luku == 1) {
				paluu = kontrolleri.hae((string)arvot[0], (bool)arvot[1], (bool)arvot[2], (bool)arvot[3], (bool)arvot[4], (DateTime)arvot[5], (DateTime)arvot[6], (bool)arvot[7]);
			} else {
				paluu = kontrolleri.haePaallekkaiset((bool) arvot[0]);
			}
			e.Result = paluu;
		} catch (Exception ex) {
			e.Result = ex;
		}
	}
	void dataGrid_varaus_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		// A double-click opens the booking but keeps this form open.
		avaaVarauslomake(false);
	}
}
