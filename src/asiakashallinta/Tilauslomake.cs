/*
 * Provides a Windows Forms window for creating or editing an order (Tilaus), editing its product
 * rows in a grid, and saving, printing, exporting to PDF, emailing or soft-deleting it. Both
 * constructors run the shared setup, and TilauslomakeShown then loads an existing order, its
 * customer, payer, employee and rows. Each grid row carries its TilattuTuote object in a hidden
 * column. CellValueChanged recomputes a row's derived prices, with huomioi_muokkaukset stopping
 * the recursion caused by its own cell writes, and laskeYhteensa refreshes the totals.
 * tallennaTarjous copies the grid and controls back into tarjous and the row objects and writes
 * them through the DAOs; print, PDF and email each save silently first and stop if that save
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO.Compression;
using NHibernate;
using log4net;

namespace asiakashallinta
{
	/// <summary>
	/// Tarjouslomake. Tarjous on eräs Tilaus.
	/// </summary>
	public class Tilauslomake : CascadingForm
	{
		/// <summary>
		/// Shared by all instances; DAO and printing failures are logged here as full exception
		/// text.
		/// </summary>
		private static ILog log = LogManager.GetLogger(typeof(Tilauslomake));
		/// <summary>
		/// The order being edited. It is null on a new form until the first successful save creates
		/// it, and printing, deleting and the delete button's enabled state all check it.
		/// </summary>
		private Tilaus tarjous = null;
		/// <summary>
		/// Rebuilt from the grid on every save and then handed to printing, PDF and email, so
		/// between saves it can lag behind what the grid shows.
		/// </summary>
		private System.Collections.Generic.List<TilattuTuote> tarjousrivit = new System.Collections.Generic.List<TilattuTuote>();
		/// <summary>
		/// Already stored rows (Id other than 0 and -1) that were removed from the grid. The next
		/// save marks each one Poistettu = 1 and then empties the list; rows that were never saved
		/// are simply dropped.
		/// </summary>
		private System.Collections.Generic.List<TilattuTuote> poistettavat_rivit = new System.Collections.Generic.List<TilattuTuote>();
		private Asiakas maksaja = null;
		/// <summary>
		/// Guards DataGridView1CellValueChanged. It is false while code writes cells (lisaaRivi and
		/// the handler itself), so those writes do not trigger a recalculation. It starts false, so
		/// edits are ignored until the first lisaaRivi completes.
		/// </summary>
		private bool huomioi_muokkaukset = false;
		/// <summary>
		/// Set when a CustomerForm is opened from this form and blocks opening another one. It is
		/// public and is never reset in this class, so whoever closes the customer form must clear
		/// it.
		/// </summary>
		public bool asiakaslomake_avattu = false;
		/// <summary>
		/// Suggestion popup for the selite column. It is created on demand in the KeyUp handler and
		/// is hidden, disposed and set to null whenever it is closed, so a null value always means
		/// no popup is open.
		/// </summary>
		private SuggestionForm ehdottaja = null;
		/// <summary>
		/// Set by PreviewKeyDown when Enter, Up or Down drove the popup, so the KeyUp that follows
		/// the same key does not run a new suggestion search.
		/// </summary>
		private bool nappainKasitelty = false;
		
		
		/// <summary>
		/// Setup shared by both constructors. InitializeComponent must run before paivitaTekstit,
		/// because the texts and combo items are written onto the controls it creates. If loading
		/// the employees fails, the error is shown and the method returns before anything is added,
		/// which leaves combo_tyontekijat empty.
		/// </summary>
		private void yhteisetAlustukset()
		{
			InitializeComponent();
			paivitaTekstit();

			System.Collections.Generic.List<Tyontekija> tyontekijat = null;
			try {
				ITyontekijaDAO tyontekijaDao = SessionManager.annaTyontekijaDAO();
				tyontekijat = tyontekijaDao.annaKaikki();
				
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog virhe = new ErrorDialog(ex);
				virhe.ShowDialog();
				return;
			}
			
			// Employees appear sorted by Sukunimi, ascending.
			tyontekijat.Sort((t1, t2)=>{return t1.Sukunimi.CompareTo(t2.Sukunimi);});
			
			// Index 0 is always the "no employee" text. The save stores Tyontekija_id 0 for it,
			// and the employee lookups in TilauslomakeShown and tuoTiedotTarjouksesta start at
			// index 1 to skip it.
			combo_tyontekijat.Items.Add(Language.Translate("Tilauslomake", "ei_tyontekijaa"));
			foreach (Tyontekija tyont in tyontekijat) {
				// Only employees with Poistettu 0 and a Toimipiste_id other than 0 and -1 are
				// listed. An order whose employee is filtered out here gets that employee appended
				// in TilauslomakeShown.
				if (tyont.Poistettu == 0 && tyont.Toimipiste_id != 0 && tyont.Toimipiste_id != -1) {
					combo_tyontekijat.Items.Add(tyont);
				}
			}
			combo_tyontekijat.SelectedIndex = 0;
		}
		
		/// <summary>
		/// New order: most controls stay hidden behind the large instruction label until a customer
		/// is chosen, and paivitaAsiakas then reveals them. The date defaults to now.
		/// </summary>
		public Tilauslomake()
		{
			yhteisetAlustukset();
			
			this.label_otsikko.Text = Language.Translate("Tilauslomake","label_otsikko_uusi");
			
			this.date_paiva.Value = DateTime.Now;
			
			naytaOhje();
			
			text_asiakas_haku.Focus();
		}
		
		/// <summary>
		/// Existing order: the object is only stored here; its fields and rows are loaded in
		/// TilauslomakeShown, after the form has been shown.
		/// </summary>
		public Tilauslomake(Tilaus vanha)
		{
			yhteisetAlustukset();
			
			this.tarjous = vanha;
		}
		
		
		/// <summary>
		/// Hides everything except the customer group and shows the big instruction label.
		/// piilotaOhje reverses exactly this list, so a control added to one must be added to the
		/// other.
		/// </summary>
		private void naytaOhje()
		{
			this.group_maksaja.Visible = false;
			this.group_tyontekija.Visible = false;
			this.text_numero.Visible = false;
			this.date_paiva.Visible = false;
			this.combo_maksutapa.Visible = false;
			this.check_lahetetty.Visible = false;
			this.check_kasitelty.Visible = false;
			this.label_numero.Visible = false;
			this.label_paiva.Visible = false;
			this.label_maksutapa.Visible = false;
			this.picturePdf.Visible = false;
			this.pictureSahkoposti.Visible = false;
			this.combo_lahetystapa.Visible = false;
			this.label_lahetystapa.Visible = false;
			this.button_lisaa.Visible = false;
			tuoteHaku1.Visible = false;
			
			this.label_iso_ohje.Visible = true;
		}
		
		/// <summary>
		/// Exact inverse of naytaOhje. It is called once, from paivitaAsiakas, when the first
		/// customer is selected.
		/// </summary>
		private void piilotaOhje()
		{
			this.group_maksaja.Visible = true;
			this.group_tyontekija.Visible = true;
			this.text_numero.Visible = true;
			this.date_paiva.Visible = true;
			this.combo_maksutapa.Visible = true;
			this.check_lahetetty.Visible = true;
			this.check_kasitelty.Visible = true;
			this.label_numero.Visible = true;
			this.label_paiva.Visible = true;
			this.label_maksutapa.Visible = true;
			this.picturePdf.Visible = true;
			this.pictureSahkoposti.Visible = true;
			this.combo_lahetystapa.Visible = true;
			this.label_lahetystapa.Visible = true;
			this.button_lisaa.Visible = true;
			this.tuoteHaku1.Visible = true;
			
			this.label_iso_ohje.Visible = false;
		}
		
		/// <summary>
		/// The contact-person checkbox is shown only when the relevant party has a non-empty
		/// Teksti6. The payer takes precedence: if a payer is set but lacks Teksti6, the box stays
		/// hidden even when the selected customer has one.
		/// </summary>
		private void tarkastaNaytetaankoYhtHenkiloCheckbox() 
		{
			checkTulostaYhthenkilo.Visible = false;
			if (maksaja != null) {
				if ((maksaja.Teksti6 != null) && (maksaja.Teksti6.Length > 0)) {						
					checkTulostaYhthenkilo.Visible = true;
				}
			} else {
				if (combo_asiakas.SelectedIndex >= 0){
					// The cast holds because the code in this class only puts Asiakas objects into
					// combo_asiakas.
					Asiakas asiakas = (Asiakas)combo_asiakas.SelectedItem;
					if ((asiakas.Teksti6 != null) && (asiakas.Teksti6.Length > 0)) {						
						checkTulostaYhthenkilo.Visible = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Varaukselomake tutkii sitä varten luodun Eventin avulla asiakkaiden listasta 
		/// onko sieltä valittu asiakas. Tämä tehdään, jos asiakaslomake on avattu varauksen lomakkeelta.
		/// </summary>
		public void liitaAsiakas(Asiakas asiak) 
		{
			// Clearing the search text can fire the search handler, which refills the combo. The
			// next lines discard that result and leave the given customer as the only item.
			text_asiakas_haku.Text = "";
			combo_asiakas.Items.Clear();
			combo_asiakas.Items.Add(asiak);
			// After Items.Clear the index is -1, so this assignment fires SelectedIndexChanged and
			// paivitaAsiakas runs; the explicit call below then runs it a second time, which only
			// repeats the same settings.
			combo_asiakas.SelectedIndex = 0;
			paivitaAsiakas();
		}
		/// <summary>
		/// Valitaan maksaja asiakasluettelosta, kts. Asiakas."8
		/// </summary>
		public void liitaMaksaja(Asiakas maks)
		{
			// The payer is kept only in memory until the next save writes Maksaja_id. maks must
			// not be null, because ToString is called on it.
			maksaja = maks;
			text_maksaja.Text = maks.ToString();
			
			tarkastaNaytetaankoYhtHenkiloCheckbox();
		}
		
		/// <summary>
		/// Runs once per form, from yhteisetAlustukset. Besides translating texts, it fills the
		/// send-method and payment-method combos, so a second call would duplicate their items.
		/// </summary>
		private void paivitaTekstit()
		{
			this.Text = Language.Translate("Tilauslomake", "form_otsikko");
			tabEtusivu.Text = Language.Translate("Tilauslomake", "tab_perus");
			group_asiakas.Text = Language.Translate("Tilauslomake", "group_asiakas");
			group_tyontekija.Text = Language.Translate("Tilauslomake", "group_tyontekija");
			group_maksaja.Text = Language.Translate("Tilauslomake", "group_maksaja");
			label_asiakas_haku.Text = Language.Translate("Tilauslomake","label_asiakas_haku");
			label_asiakas_nimi.Text = Language.Translate("Tilauslomake","label_asiakas_nimi");
			label_asiakas_osoite.Text = Language.Translate("Tilauslomake","label_asiakas_osoite");
			label_asiakas_puhelin.Text = Language.Translate("Tilauslomake","label_asiakas_puhelin");
			label_numero.Text = Language.Translate("Tilauslomake","label_numero");
			label_paiva.Text = Language.Translate("Tilauslomake","label_paiva");
			// The help text key depends on the search mode, for example "label_haku_ohje_"
			// followed by the current AppSettings.NameSearchMode value.
			label_haku_ohje.Text = Language.Translate("Tilauslomake","label_haku_ohje_" + AppSettings.NameSearchMode);
			label_maksutapa.Text = Language.Translate("Tilauslomake","label_maksutapa");
			label_maksaja.Text = Language.Translate("Tilauslomake","label_maksaja");
			label_iso_ohje.Text = Language.Translate("Tilauslomake","label_iso_ohje");

			check_salli_muutokset.Text = Language.Translate("Tilauslomake","check_salli_muutokset");
			check_lahetetty.Text = Language.Translate("Tilauslomake","check_lahetetty");
			check_kasitelty.Text = Language.Translate("Tilauslomake","check_kasitelty");
			button_asiakas_valitse.Text = Language.Translate("Tilauslomake","button_asiakas_valitse_uusi");
			button_tulosta.Text = Language.Translate("Tilauslomake","button_tulosta");
			button_poista.Text = Language.Translate("Tilauslomake","button_poista");
			button_tallenna.Text = Language.Translate("Tilauslomake","button_tallenna");
			button_sulje.Text = Language.Translate("Tilauslomake","button_sulje");
			button_lisaa.Text = Language.Translate("Tilauslomake","button_lisaa");
			button_valitse_maksaja.Text = Language.Translate("Tilauslomake","button_valitse_maksaja");
			button_poista_maksaja.Text = Language.Translate("Tilauslomake","button_poista_maksaja");
			this.groupBoxLisatiedot1.Text = Language.Translate("Tilauslomake","group_lisatiedot1");
			this.groupBoxLisatiedot2.Text = Language.Translate("Tilauslomake","group_lisatiedot2");
			this.checkBoxLisatiedot1.Text = Language.Translate("Tilauslomake","check_lisatiedot1");
			this.checkBoxLisatiedot2.Text = Language.Translate("Tilauslomake","check_lisatiedot2");
			tabLisatiedot.Text = Language.Translate("Tilauslomake","tab_lisatiedot");
			checkTulostaYhthenkilo.Text = Language.Translate("Tilauslomake","check_tulosta_yht_henkilon_nimi");
			label_lahetystapa.Text = Language.Translate("Tilauslomake", "label_lahetystapa");
			
			// Headers are looked up by column Name, so these strings must match the names set in
			// InitializeComponent.
			dataGridView1.Columns["column_tuote"].HeaderText = Language.Translate("Tilauslomake", "sarake_3");
			dataGridView1.Columns["column_selite"].HeaderText = Language.Translate("Tilauslomake", "sarake_4");
			dataGridView1.Columns["column_veroton_kplhinta"].HeaderText = Language.Translate("Tilauslomake", "sarake_5");
			dataGridView1.Columns["column_verollinen_kplhinta"].HeaderText = Language.Translate("Tilauslomake", "sarake_6");
			dataGridView1.Columns["column_maara"].HeaderText = Language.Translate("Tilauslomake", "sarake_7");
			dataGridView1.Columns["column_alv"].HeaderText = Language.Translate("Tilauslomake", "sarake_8");
			dataGridView1.Columns["column_veroton_kokonaishinta"].HeaderText = Language.Translate("Tilauslomake", "sarake_9");
			dataGridView1.Columns["column_ale_prosentti"].HeaderText = Language.Translate("Tilauslomake", "sarake_10");
			dataGridView1.Columns["column_veroton_yht"].HeaderText = Language.Translate("Tilauslomake", "sarake_11");
			dataGridView1.Columns["column_verollinen_yht"].HeaderText = Language.Translate("Tilauslomake", "sarake_12");
			
			// Item positions matter: the selected index is saved as Lahetystapa and later assigned
			// back as SelectedIndex.
			combo_lahetystapa.Items.Add(Language.Translate("Tilauslomake", "lahetystapa_0"));
			combo_lahetystapa.Items.Add(Language.Translate("Tilauslomake", "lahetystapa_1"));
			combo_lahetystapa.SelectedIndex = 0;
			
			// Seven entries. The selected index, 0 to 6, is saved as Maksutapa, and
			// TilauslomakeShown and tuoTiedotTarjouksesta assign stored values back as the index,
			// so those values must lie in that range.
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_0"));
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_1"));
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_2"));
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_3"));
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_4"));
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_5"));
			combo_maksutapa.Items.Add(Language.Translate("Tilauslomake", "maksutapa_6"));
			combo_maksutapa.SelectedIndex = 0;
			
			toolTip1.SetToolTip(combo_asiakas, Language.Translate("Tilauslomake","tooltip_kaynnit_varaukset"));
			toolTip1.SetToolTip(picturePdf, Language.Translate("Tilauslomake", "tooltip_pdf_ikoni"));
			toolTip1.SetToolTip(pictureSahkoposti, Language.Translate("Tilauslomake", "tooltip_email_ikoni"));
			toolTip1.SetToolTip(checkCO, Language.Translate("Tilauslomake", "tooltip_check_co"));
			
		}
		
		/// <summary>
		/// With a customer selected, printing is always allowed but saving only while
		/// check_salli_muutokset is checked. Selecting the first customer also hides the
		/// instruction label and switches the select button to its non-"new" caption.
		/// </summary>
		private void paivitaAsiakas()
		{
			if (combo_asiakas.SelectedIndex < 0) {
				button_tallenna.Enabled = false;
				button_tulosta.Enabled = false;
			} else {
				Asiakas asiakas = (Asiakas)combo_asiakas.Items[combo_asiakas.SelectedIndex];
				button_tallenna.Enabled = check_salli_muutokset.Checked;
				button_tulosta.Enabled = true;
				text_asiakas_osoite.Text = asiakas.KokoOsoite;
				text_asiakas_puhelin.Text = asiakas.Puhelinnumero; 
				
				// This is true only on a new form that has not had a customer yet.
				if (label_iso_ohje.Visible == true) {
					piilotaOhje();
				}
				button_asiakas_valitse.Text = Language.Translate("Tilauslomake", "button_asiakas_valitse");
			}
			
			tarkastaNaytetaankoYhtHenkiloCheckbox();
		}
		
		/// <summary>
		/// Toggles every editing control together. Save and print follow the same customer rule as
		/// paivitaAsiakas, and delete additionally needs an existing order.
		/// </summary>
		private void salliMuutokset(bool arvo) 
		{
			button_asiakas_valitse.Enabled = arvo;
			combo_asiakas.Enabled = arvo;
			combo_tyontekijat.Enabled = arvo;
			date_paiva.Enabled = arvo;
			check_lahetetty.Enabled = arvo;
			check_kasitelty.Enabled = arvo;
			combo_maksutapa.Enabled = arvo;
			button_lisaa.Enabled = arvo;
			button_valitse_maksaja.Enabled = arvo;
			button_poista_maksaja.Enabled = arvo;
			checkTulostaYhthenkilo.Enabled = arvo;
			checkCO.Enabled = arvo;
			combo_lahetystapa.Enabled = arvo;
			checkBoxLisatiedot1.Enabled = arvo;
			checkBoxLisatiedot2.Enabled = arvo;
			textBoxLisatiedot1.Enabled = arvo;
			textBoxLisatiedot2.Enabled = arvo;
			dataGridView1.ReadOnly = !arvo;
			
			// A form with no customer can neither save nor print, whatever aro is.
			if (combo_asiakas.SelectedIndex < 0) {
				button_tallenna.Enabled = false;
				button_tulosta.Enabled = false;
			} else {
				button_tallenna.Enabled = arvo;
				button_tulosta.Enabled = true;
			}
			if (tarjous == null) {
				button_poista.Enabled = false;
			} else {
				button_poista.Enabled = arvo;
			}			
		}
		
		/// <summary>
		/// Superusers, and security level 1 users who have SecChangeInvoicing, get the box checked;
		/// the CheckedChanged handler then calls salliMuutokset(true). Everyone else gets a locked
		/// form and a disabled checkbox, so they cannot unlock it.
		/// </summary>
		private void tarkistaMuutokset()
		{
			if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing)) {
				check_salli_muutokset.Checked = true;	
			} else {
				salliMuutokset(false);
				check_salli_muutokset.Enabled = false;
			}
		}
		
		
		
		/// <summary>
		/// Keeps the control states in step with the checkbox, including checks that come from
		/// tarkistaMuutokset.
		/// </summary>
		void Check_salli_muutoksetCheckedChanged(object sender, EventArgs e)
		{
			salliMuutokset(check_salli_muutokset.Checked);
		}
		
		/// <summary>
		/// Opens a CustomerForm as an MDI child. It is initialised with the current customer when
		/// one is selected, and passes false where the payer button passes true.
		/// </summary>
		void Button_asiakas_valitseClick(object sender, EventArgs e)
		{
			if (asiakaslomake_avattu == true) return;
			
			CustomerForm form = new CustomerForm();
			form.MdiParent = SessionManager.GetMainForm();
			if (combo_asiakas.SelectedIndex < 0){
				form.alustaTilaus(this, false);
			} else {
				form.alustaVanhaTilaus(this, (combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas), false);
			}
			asiakaslomake_avattu = true;
		}
		
		/// <summary>
		/// Saves silently first, and a failed save aborts printing. The order's page counters are
		/// reset so each print starts over, and tulostaTarjous is attached as the PrintPage
		/// handler.
		/// </summary>
		private void tulosta()
		{
			if (tallennaTarjous(false) == false) return;							
			if (tarjous == null) return;										
			// TulostusSivu and TapahtumiaTulostettu are reset to 0 on every print; tulostaTilaus
			// receives the order and reads them during page printing.
			tarjous.TulostusSivu = 0;
			tarjous.TapahtumiaTulostettu = 0;							
			PrintDocument printDoc = new PrintDocument();
			printDoc.PrintPage += new PrintPageEventHandler(this.tulostaTarjous);												
			PrintDialog dlg = new PrintDialog();
			dlg.Document = printDoc;						
			try {
				if (dlg.ShowDialog() == DialogResult.OK) {														
					printDoc.Print();												
				}
			} catch (Exception ex) {
				log.Error("Tilauksen tulostus: " + ex.ToString());
				SessionManager.NaytaTulostusVirhe(ex.Message);		
			}
		}
		
		void Button_tulostaClick(object sender, EventArgs e)
		{
			tulosta();
		}
		
		/// <summary>
		/// Called by PrintDocument for each page. It relies on the save in tulosta having ensured a
		/// selected customer and refreshed tarjousrivit.
		/// </summary>
		void tulostaTarjous(object sender, PrintPageEventArgs e)
		{			
			tarjous.tulostaTilaus(e, combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas, maksaja, tarjousrivit);					
		}
		
		/// <summary>
		/// Soft delete: only the order is flagged Poistettu = 1, and its rows are not touched. The
		/// form closes afterwards even if the update threw.
		/// </summary>
		void Button_poistaClick(object sender, EventArgs e)
		{
			if (tarjous == null) return;
			
			Utils.MessageBoxExLib.MessageBoxEx msgBox = SessionManager.CreateQuestionBox();
			msgBox.Caption = Language.Translate("Tilauslomake","vahvista_poisto_otsikko");
			msgBox.Text = Language.Translate("Tilauslomake","vahvista_poisto");
			// Only the answer text "ei" cancels; any other result carries on with the deletion.
			if (msgBox.Show() == "ei") return;
			
			try {
				ITilausDAO tDao = SessionManager.annaTilausDAO();			
				tarjous.Poistettu = 1;
				tDao.paivita(tarjous);
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog virhe = new ErrorDialog(ex);
				virhe.ShowDialog();
			}
			this.Close();
		}
		
		/// <summary>
		/// Returns false, having written nothing, when no customer is selected or a row cannot be
		/// read. It returns false after showing an error dialog when a DAO call fails, and true
		/// otherwise. naytaMessageBox is true only for the save button, which gets a confirmation
		/// and an optional close. The wait form is hidden on every path after it may have been
		/// shown.
		/// </summary>
		private bool tallennaTarjous(bool naytaMessageBox) {		
			if (combo_asiakas.SelectedIndex < 0) return false;
			
			// The wait form is shown only for grids with more than 30 rows.
			if (this.dataGridView1.Rows.Count > 30) {
				SessionManager.NaytaOdotuslomake();
			}
			
			// Kerätään kaikki rivit
			tarjousrivit.Clear();							
			// Any conversion error aborts the whole save before anything is written, although
			// tarjousrivit may then hold only part of the rows.
			try {
				for (int i = 0 ; i < dataGridView1.Rows.Count ; i++) {
					DataGridViewRow dr = dataGridView1.Rows[i];
					// Each row's object from the hidden column is updated in place, so the same
					// instances are saved and then passed to printing.
					TilattuTuote tarRivi = (TilattuTuote)dr.Cells["tarjousrivi"].Value;
					tarRivi.Maara = AppHelpers.ConvertToDouble(dr.Cells["column_maara"].Value);
					// Hinta is stored as the row total including VAT, before any discount: unit
					// gross times quantity, e.g. 12.40 × 3 = 37.20. The discount is kept
					// separately in Ale_prosentti, and lisaaRivi recovers the unit price as Hinta
					// / Maara.
					tarRivi.Hinta = AppHelpers.ConvertToDouble(dr.Cells["column_verollinen_kplhinta"].Value)*tarRivi.Maara;
					tarRivi.Alv = AppHelpers.ConvertToInt(dr.Cells["column_alv"].Value);
					tarRivi.Lisatieto = Convert.ToString(dr.Cells["column_selite"].Value);
					tarRivi.Ale_prosentti = AppHelpers.ConvertToInt(dr.Cells["column_ale_prosentti"].Value);														
					tarjousrivit.Add(tarRivi);
				}
			} catch (Exception) {
				SessionManager.PiilotaOdotuslomake();
				Utils.MessageBoxExLib.MessageBoxEx msgBox = SessionManager.CreateMessageBox();
				msgBox.Caption = Language.Translate("Tilauslomake","virhe_otsikko");
				msgBox.Text = Language.Translate("Tilauslomake","virhe");
				msgBox.Show();
				return false;
			}
												
			// The order object is created lazily on the first save. If the database write below
			// then fails, tarjous stays non-null with its unsaved Id, and the next save inserts it
			// again.
			if (tarjous == null) {
				tarjous = new Tilaus();			
			} 
			tarjous.Asiakas_id = (combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas).Asiakas_id;
			// Index 0 is the "no employee" entry, stored as Tyontekija_id 0, as is an empty combo.
			if (combo_tyontekijat.SelectedIndex > 0) {
				tarjous.Tyontekija_id = (combo_tyontekijat.Items[combo_tyontekijat.SelectedIndex] as Tyontekija).Tyontekija_id;
			} else {
				tarjous.Tyontekija_id = 0;
			}
			if (maksaja == null) {
				tarjous.Maksaja_id = 0;
			} else {
				tarjous.Maksaja_id = maksaja.Asiakas_id;
			}			
			tarjous.Lahetystapa = combo_lahetystapa.SelectedIndex;
			tarjous.Paivamaara = date_paiva.Value;
			// Stored as 1 or 0.
			tarjous.Lahetetty = check_lahetetty.Checked ? 1 : 0;
			
			tarjous.Lisatiedot = textBoxLisatiedot1.Text;
			tarjous.Lisatiedot2 = textBoxLisatiedot2.Text;
			// Bit flags: 1 prints the first extra-info text and 2 the second, so both give 3.
			// TilauslomakeShown decodes them with & 1 and & 2.
			tarjous.Tulosta_lisatiedot = 0;
			if (checkBoxLisatiedot1.Checked) {
				tarjous.Tulosta_lisatiedot += 1;
			}
			if (checkBoxLisatiedot2.Checked) {
				tarjous.Tulosta_lisatiedot += 2;
			}
			
			// Checked sets Tila 2. Unchecking demotes only a Tila of 2 to 1; any other value is
			// left as it was.
			if (check_kasitelty.Checked == true) {
				tarjous.Tila = 2;
			} else {
				if (tarjous.Tila == 2) {
					// Tehty muutos aiempaan tilaan tallennettaessa
					tarjous.Tila = 1;
				} 
			}
			
			// The same flag scheme: 1 prints the contact person's name and 2 is the c/o option, so
			// both give 3.
			tarjous.Tulosta_yht_henkilon_nimi = 0;
			if (checkTulostaYhthenkilo.Checked == true) {
				tarjous.Tulosta_yht_henkilon_nimi += 1;
			}			
			if (checkCO.Checked == true) {
				tarjous.Tulosta_yht_henkilon_nimi += 2;            
			}
			
			// With the DropDownList style the index is normally 0 to 6; -1 falls back to 0.
			if (combo_maksutapa.SelectedIndex >= 0) {            	
         		tarjous.Maksutapa = combo_maksutapa.SelectedIndex;
			} else {
				tarjous.Maksutapa = 0;
			}
			
			// The order is written first, so its Id as it stands after tallenna can be copied into
			// each row's Tilaus_id.
			try {
				ITilausDAO tDao = SessionManager.annaTilausDAO();
				ITilattuTuoteDAO ttDao = SessionManager.annaTilattuTuoteDAO();
				// An Id of 0 or -1 means the object has not been stored yet, so it is inserted;
				// any other Id is updated. Rows follow the same rule below.
				if (tarjous.Id == 0 || tarjous.Id == -1) {
					tDao.tallenna(tarjous);					
				} else {
					tDao.paivita(tarjous);
				}
				foreach (TilattuTuote tr in tarjousrivit) {
					tr.Tilaus_id = tarjous.Id;					
					if (tr.Id == 0 || tr.Id == -1) {
						ttDao.tallenna(tr);
					} else {
						ttDao.paivita(tr);
					}
				}
				// Removed rows are soft-deleted. The list is cleared only after all writes have
				// succeeded, so after a failure they stay queued for the next save.
				foreach (TilattuTuote tr in poistettavat_rivit) {
					tr.Poistettu = 1;					
					ttDao.paivita(tr);
				}
				poistettavat_rivit.Clear();
			} catch (Exception ex) {
				// The error path also hides the wait form, which may have been shown above.
				SessionManager.PiilotaOdotuslomake();
				log.Error(ex.ToString());
				ErrorDialog virhe = new ErrorDialog(ex);
				virhe.ShowDialog();
				return false;
			}
			
			// After a save the form behaves as an existing order: it shows the displayed number,
			// the "existing" title and an enabled delete button.
			int numero = tarjous.annaNaytettavaId();
			text_numero.Text = numero.ToString();				
			label_otsikko.Text = Language.Translate("Tilauslomake","label_otsikko_vanha");
			button_poista.Enabled = true;
			SessionManager.PiilotaOdotuslomake();
			// Only an explicit save confirms to the user and may close the form. The silent saves
			// made by print, PDF and email leave it open so they can continue.
			if (naytaMessageBox) {
				Utils.MessageBoxExLib.MessageBoxEx msgBox = SessionManager.CreateMessageBox();
				msgBox.Caption = Language.Translate("Tilauslomake", "tallennus_otsikko");
				msgBox.Text = Language.Translate("Tilauslomake", "tallennus");
				msgBox.Show();
				if (AppSettings.Sulje_lomakkeet_tallennettaessa) {
					this.Close();				
				}			
			}
			return true;
		}
		
		void Button_tallennaClick(object sender, EventArgs e)
		{
			tallennaTarjous(true);
		}
		
		void Button_suljeClick(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// Adds a row for the product currently chosen in tuoteHaku1, with the price and VAT taken
		/// from that product. Nothing happens until a customer is selected.
		/// </summary>
		void Button_lisaaClick(object sender, EventArgs e)
		{
			if (combo_asiakas.SelectedIndex < 0) return;
						
			TilattuTuote tr = new TilattuTuote();			
			// ValittuTuote may be null, in which case lisaaRivi stores Tuote_id 0 and keeps the
			// row's own price fields.
			tr.tempTuote = tuoteHaku1.ValittuTuote;	
			lisaaRivi(tr, true);				
			laskeYhteensa();
		}
		
		/// <summary>
		/// Writes one TilattuTuote into a new grid row. hintaTuotteesta true takes the unit gross
		/// price and VAT from the product; false derives them from the stored row (Hinta / Maara).
		/// Example: gross 12.40, VAT 24, quantity 2, discount 10 gives net unit 12.40 / 1.24 =
		/// 10.00, net total 20.00, discounted net 0.9 × 20.00 = 18.00 and gross total 18.00 × 1.24
		/// = 22.32.
		/// </summary>
		private void lisaaRivi(TilattuTuote tr, bool hintaTuotteesta)
		{
			// Cell writes below would otherwise fire the recalculation handler once for every
			// cell.
			huomioi_muokkaukset = false;
			tr.Tuote_id = (tr.tempTuote != null ? tr.tempTuote.Tuote_id : 0);
			
			// AllowUserToAddRows is false, so rows only come from this method and Rows.Add returns
			// the new row's index.
			int addedRow = dataGridView1.Rows.Add();
			DataGridViewRow row = dataGridView1.Rows[addedRow];
				
			double maara = tr.Maara;
			// Veroton kappalehinta						
			double kplVerolliset = tr.Hinta/maara;
			// Stored VAT; it is replaced by the product's VAT only when the product price is used.
			int alv = tr.Alv;
			if (hintaTuotteesta && tr.tempTuote != null) {
				kplVerolliset = tr.tempTuote.A_hinta;
				alv = tr.tempTuote.Alv;
			}
			
			// The hidden column keeps the object itself; saving and deleting read it back from
			// here.
			row.Cells["tarjousrivi"].Value = tr;					
			
			// Caption of the delete button in column 0, which DataGridView1CellContentClick reacts
			// to.
			row.Cells["column_poista_nappi"].Value = (string)(Language.Translate("Tilauslomake","sarake_2"));
						
			row.Cells["column_tuote"].Value = tr.tempTuote;
			row.Cells["column_selite"].Value = tr.Lisatieto;
			// Veroton kappalehinta
			double kplVeroton = kplVerolliset / (1.0+((double)alv/100.0));
			// Prices are stored as "f2" strings in the current culture, which is why the change
			// handler normalises commas before parsing. Quantity and VAT are stored as numbers.
			row.Cells["column_veroton_kplhinta"].Value = ((double)kplVeroton).ToString("f2");
			row.Cells["column_verollinen_kplhinta"].Value = ((double)kplVerolliset).ToString("f2");
			// Määrä
			row.Cells["column_maara"].Value = maara;
			// ALV		
			row.Cells["column_alv"].Value = alv;
			// Kokonaishinta
			double tuoteVeroton = kplVeroton * maara;
			// Net total before discount: net unit times quantity.
			row.Cells["column_veroton_kokonaishinta"].Value = ((double)tuoteVeroton).ToString("f2");
			// Ale			
			row.Cells["column_ale_prosentti"].Value = tr.Ale_prosentti;
			// Veroton yhteensä			
			double veroton = (1.0 - (((double)tr.Ale_prosentti)/100.0))*tuoteVeroton;
			// Discount is applied to the net total: (1 − ale / 100) × net.
			row.Cells["column_veroton_yht"].Value = ((double)veroton).ToString("f2");
			// Verollinen yhteensä
			double verollinen = veroton * (1.0+((double)alv/100.0));
			// The gross total is derived from the discounted net, not from the gross unit price.
			row.Cells["column_verollinen_yht"].Value = ((double)verollinen).ToString("f2");
			// Grid edits are handled again only from here on, including the first time after the
			// form opens.
			huomioi_muokkaukset = true;
		}
		
		/// <summary>
		/// Recomputes one row after a user edit. Which unit price is the source depends on the
		/// edited column index, which follows the designer order (3 net unit, 4 gross unit, 5
		/// quantity, 6 VAT). Editing the net unit price or the VAT rebuilds the gross price;
		/// editing the gross price rebuilds the net price; any other column keeps both. Example:
		/// setting the gross price to 12.40 with VAT 24 gives a net price of 10.00.
		/// </summary>
		void DataGridView1CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (huomioi_muokkaukset == false) return;									
			DataGridViewRow	row = dataGridView1.Rows[e.RowIndex];
			TilattuTuote tarRivi = (TilattuTuote)row.Cells["tarjousrivi"].Value;					
			// Rows without an attached object are left alone.
			if (tarRivi == null) return;
			
			// The handler writes cells itself, so it blocks re-entry until it is done.
			huomioi_muokkaukset = false;
			try {
				// Commas are turned into dots before parsing with the invariant culture, so a value
				// typed with either separator is read the same whatever the current culture.
				double veroton = Convert.ToDouble(Convert.ToString(row.Cells["column_veroton_kplhinta"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
				// Parsed the same way as the net price; the unparsed cells are the integer VAT and
				// discount.
				double verollinen = Convert.ToDouble(Convert.ToString(row.Cells["column_verollinen_kplhinta"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
				double maara = Convert.ToDouble(Convert.ToString(row.Cells["column_maara"].Value).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
				int alv = Convert.ToInt32(row.Cells["column_alv"].Value);
				int ale = Convert.ToInt32(row.Cells["column_ale_prosentti"].Value);
					
				// Selite (2) and discount (8) fall through with no case, so both unit prices stay
				// as read.
				switch (e.ColumnIndex) {
					case 3: //column_veroton_kplhinta					
					case 6: //column_alv
						verollinen = veroton*(1.0 + ((double)alv/100.0));
						break;						
					case 4: //column_verollinen_kplhinta:
						veroton = verollinen / (1.0 + ((double)alv/100.0));
						break;					
					case 5: //column_maara
						break;					
				}
				
				// Every derived cell is rewritten, reformatted to "f2", even when only quantity or
				// discount changed.
				row.Cells["column_veroton_kplhinta"].Value = ((double)veroton).ToString("f2");
				row.Cells["column_verollinen_kplhinta"].Value = ((double)verollinen).ToString("f2");
				row.Cells["column_maara"].Value = maara;
				row.Cells["column_alv"].Value = alv;
					
				// kokonaishinta
			    row.Cells["column_veroton_kokonaishinta"].Value = ((double)(veroton*maara)).ToString("f2");
					
				// ale
				row.Cells["column_ale_prosentti"].Value = ale;
					
				// veroton yhteensä					
			    row.Cells["column_veroton_yht"].Value = ((double)((1.0-(((double)ale)/100.0))*veroton*maara)).ToString("f2");
					
				// verollinen yhteensä
			    row.Cells["column_verollinen_yht"].Value = ((double)((1.0-(((double)ale)/100.0))*verollinen*maara)).ToString("f2");
			} catch (Exception) {
						
			}
			// Restored after both success and a parse failure. A failed parse leaves the row
			// exactly as typed, and the totals below skip rows they cannot read.
			huomioi_muokkaukset = true;			
			laskeYhteensa();
		}
		
		/// <summary>
		/// A click on the column 0 button removes the row, but only while editing is allowed.
		/// Stored rows are queued for soft deletion at the next save, while unsaved rows just
		/// disappear.
		/// </summary>
		void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if ((e.ColumnIndex == 0)&&(check_salli_muutokset.Checked)) {
				// Button cells with no caption are ignored.
				if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null) return;
				TilattuTuote poistettava = dataGridView1.Rows[e.RowIndex].Cells["tarjousrivi"].Value as TilattuTuote;
				if (poistettava != null) {
					if (poistettava.Id != 0 && poistettava.Id != -1) {
						poistettavat_rivit.Add(poistettava);
					}
				}
				// The row is removed right away, before any save, so cancelling the form without
				// saving leaves the database unchanged.
				dataGridView1.Rows.RemoveAt(e.RowIndex);
				laskeYhteensa();
			}
		}
		
		/// <summary>
		/// Sums the two "f2" total columns over all rows using the current culture, the same
		/// culture that formatted them. Rows that cannot be read are skipped, and an empty grid
		/// shows 0.00 for both.
		/// </summary>
		private void laskeYhteensa()
		{
			double veroton = 0.0;
			double verollinen = 0.0;			
			foreach (DataGridViewRow row in dataGridView1.Rows) {
				try {
					veroton += Convert.ToDouble(row.Cells["column_veroton_yht"].Value);
					verollinen += Convert.ToDouble(row.Cells["column_verollinen_yht"].Value);
				} catch (Exception) {
				}
			}
			label_veroton_yht.Text = Language.Translate("Tilauslomake","label_veroton_yht") + ": " + veroton.ToString("f2");
			label_verollinen_yht.Text = Language.Translate("Tilauslomake","label_verollinen_yht") + ": " + verollinen.ToString("f2");
		}
		
		/// <summary>
		/// Searches customers on every keystroke and refills combo_asiakas. Active customers are
		/// listed first; passive ones are used only when no active customer matches. The current
		/// order's own customer is accepted whatever its state. The first hit is selected
		/// automatically.
		/// </summary>
		void Text_asiakas_hakuTextChanged(object sender, EventArgs e)
		{
			combo_asiakas.Items.Clear();
			// Commas are removed and the text is split on spaces, so "abc, def" becomes the tokens
			// "abc" and "def".
			String teksti = text_asiakas_haku.Text.Replace(",", "");
			CustomerDao2 adao = new CustomerDao2();
			char[] tokens = new char[] {' '};
			System.Collections.Generic.List<Asiakas> asiakkaat = adao.haeSanalla(teksti.Split(tokens), null, 50, null, false, HaeAsiakasTyypit.Kaikki);
			AppHelpers.SortCustomers(asiakkaat);
			// Visit and reservation counts are fetched only when the search returns 1 to 29
			// customers. They go into static fields shared through BookingMenuControl, and a
			// failure there is only logged.
			if ((asiakkaat.Count > 0) && (asiakkaat.Count < 30)) {
				try {
					BookingMenuControl.SharedVisitReservations = adao.haeKayntienMaara(AppHelpers.annaIdLista(asiakkaat));
					BookingMenuControl.SharedBilledReservations = adao.haeVaraustenMaara(AppHelpers.annaIdLista(asiakkaat));
				} catch (Exception ex) {
					log.Error(ex.ToString());										
				}
			}
			
			// naytaKaynnit is true only while a customer from a list of under 30 is added, and is
			// reset to false right after.
			foreach (Asiakas a in asiakkaat){
				if (asiakkaat.Count < 30) {
					a.naytaKaynnit = true;
				} else {
					a.naytaKaynnit = false;
				}
				if ((a.Poistettu == (int)Asiakas.PoistoTilat.Aktiivinen) || ((tarjous != null)&&(tarjous.Asiakas_id == a.Asiakas_id))) {						
					combo_asiakas.Items.Add(a);
				}
				a.naytaKaynnit = false;
			}
			// This second pass runs only when the first one added nothing.
			if (combo_asiakas.Items.Count == 0) {
				// Nyt hyväksytään myös passiiviset asiakkaat
				foreach (Asiakas a in asiakkaat){
					if (asiakkaat.Count < 30) {
						a.naytaKaynnit = true;
					} else {
						a.naytaKaynnit = false;
					}
					if ((a.Poistettu == (int)Asiakas.PoistoTilat.Passiivinen) || ((tarjous != null)&&(tarjous.Asiakas_id == a.Asiakas_id))) {						
						combo_asiakas.Items.Add(a);
					}
					a.naytaKaynnit = false;
				}
			}
						
			// Selecting the first hit fires SelectedIndexChanged and so updates the address, phone
			// and buttons. With no hits, only the address and phone boxes are cleared here.
			if (combo_asiakas.Items.Count > 0) {
		   		combo_asiakas.SelectedIndex = 0;
		   	} else {
		   		this.text_asiakas_osoite.Text = "";
		        this.text_asiakas_puhelin.Text = "";
		   	}
		}
		
		void Combo_asiakasSelectedIndexChanged(object sender, EventArgs e)
		{
			paivitaAsiakas();
		}
		
		/// <summary>
		/// Runs after the form is first shown. For an existing order it loads the rows, customer,
		/// payer and products, then the employee and the fields, and finally fills the grid. A load
		/// error shows a dialog and returns early. The final steps apply the permission rules and
		/// the totals, and on a new form preselect the session's active customer.
		/// </summary>
		void TilauslomakeShown(object sender, EventArgs e)
		{
			if (tarjous != null) {										

				System.Collections.Generic.List<TilattuTuote> tuotteet;				
				try {
					ITilattuTuoteDAO ttdao = SessionManager.annaTilattuTuoteDAO();
					ITuoteDao tdao = SessionManager.annaTuoteDAO();
					// Rows are fetched by order Id; the Id is cast to int for this call.
					tuotteet = ttdao.annaTilauksella((int)tarjous.Id);
					IAsiakasDAO adao = SessionManager.GetCustomerDao();
					// Both 0 and -1 mean that no customer (or, below, no payer) is set.
					if ((tarjous.Asiakas_id != 0)&&(tarjous.Asiakas_id != -1)) {
						Asiakas asia = adao.annaIdlla(tarjous.Asiakas_id);
						if (asia != null) {
							combo_asiakas.Items.Add(asia);
							combo_asiakas.SelectedIndex = 0;
						}
					} 						
					// The payer is assigned directly rather than through liitaMaksaja; the
					// contact-person checkbox is updated later by the paivitaAsiakas call at the
					// end.
					if ((tarjous.Maksaja_id != 0)&&(tarjous.Maksaja_id != -1)) {
						Asiakas asia = adao.annaIdlla(tarjous.Maksaja_id);
						if (asia != null) {
							maksaja = asia;
							text_maksaja.Text = asia.ToString();
						}
					}			
					// Product objects are loaded only for rows that are not deleted and have a
					// product Id.
					foreach (TilattuTuote tt in tuotteet) {
						if (tt.Poistettu != (int)TilattuTuote.PoistoTila.Poistettu && tt.Tuote_id != 0 && tt.Tuote_id != -1) {
							tt.tempTuote = tdao.annaIdlla(tt.Tuote_id);
						}
					}
				} catch (Exception ex) {
					log.Error(ex.ToString());
					ErrorDialog virhe = new ErrorDialog(ex);
					virhe.ShowDialog();
					return;
				}				
				
				// The title is set only once everything above has loaded.
				label_otsikko.Text = Language.Translate("Tilauslomake","label_otsikko_vanha");
				
				// Etsitään valittu työntekijä
				if (tarjous.Tyontekija_id != 0 && tarjous.Tyontekija_id != -1) {
					// The loop starts at 1 because index 0 holds the "no employee" text, not a
					// Tyontekija.
					for (int i = 1 ; i < combo_tyontekijat.Items.Count ; i++) {
						Tyontekija temp = combo_tyontekijat.Items[i] as Tyontekija;
						if (temp.Tyontekija_id == tarjous.Tyontekija_id) {
							combo_tyontekijat.SelectedIndex = i;
							break;
						}
					}
					// The stored employee was not in the filtered list, so they are fetched and
					// appended as the last item. The order then keeps the same employee when it is
					// saved again.
					if (combo_tyontekijat.SelectedIndex == 0) {
						// Työntekijää ei löytynyt!
						// Eli ei kuulu tälle toimipisteelle!
						try {
							ITyontekijaDAO tyontekijaDao = SessionManager.annaTyontekijaDAO();
							Tyontekija uusi = tyontekijaDao.annaTyontekija(tarjous.Tyontekija_id);
							if (uusi != null) {
								combo_tyontekijat.Items.Add(uusi);
								combo_tyontekijat.SelectedIndex = combo_tyontekijat.Items.Count - 1;
							}
							
						} catch (Exception ex) {
							log.Error(ex.ToString());
							ErrorDialog virhe = new ErrorDialog(ex);
							virhe.ShowDialog();
							return;
						}
					}
				}
				
				// The number shown is whatever annaNaytettavaId returns, not necessarily the raw
				// Id.
				int numero = tarjous.annaNaytettavaId();
				text_numero.Text = numero.ToString();
				date_paiva.Value = tarjous.Paivamaara;
				
				textBoxLisatiedot1.Text = tarjous.Lisatiedot;
				textBoxLisatiedot2.Text = tarjous.Lisatiedot2;
				// Decodes the bit flags written by tallennaTarjous.
				this.checkBoxLisatiedot1.Checked = ((tarjous.Tulosta_lisatiedot & 1) != 0 ? true : false);
				this.checkBoxLisatiedot2.Checked = ((tarjous.Tulosta_lisatiedot & 2) != 0 ? true : false);
				
				combo_lahetystapa.SelectedIndex = (int)tarjous.Lahetystapa;
				checkTulostaYhthenkilo.Checked = ((tarjous.Tulosta_yht_henkilon_nimi & 1) != 0 ? true : false);
				checkCO.Checked = ((tarjous.Tulosta_yht_henkilon_nimi & 2) != 0 ? true : false);
				// Checkboxes are only ever set to true here, because on a fresh form they start
				// unchecked.
				if (tarjous.Lahetetty != 0) {
					check_lahetetty.Checked = true;
				}
				if (tarjous.Tila == 2) {
					check_kasitelty.Checked = true;
				}
				// The stored payment method is used directly as the combo index.
				combo_maksutapa.SelectedIndex = tarjous.Maksutapa;
								
				// Rows are added with hintaTuotteesta false, so the stored prices are kept even if
				// the product's price has changed since.
				foreach (TilattuTuote tt in tuotteet) {
					if (tt.Poistettu != (int)TilattuTuote.PoistoTila.Poistettu) {
						lisaaRivi(tt, false);
					}
				}						
			}
			
			// This runs for new and existing orders alike, and only after the grid is filled, so
			// the totals and permissions cover the loaded rows.
			paivitaAsiakas();
			tarkistaMuutokset();
			laskeYhteensa();
			// Only a new order gets the session's active customer attached automatically.
			if (tarjous == null && SessionManager.GetActiveCustomer() != null) {
				liitaAsiakas(SessionManager.GetActiveCustomer());
			}
		}
		
		/// <summary>
		/// The payer is cleared in memory; the next save stores Maksaja_id 0.
		/// </summary>
		void Button_poista_maksajaClick(object sender, EventArgs e)
		{
			this.maksaja = null;
			this.text_maksaja.Text = "";
			tarkastaNaytetaankoYhtHenkiloCheckbox();			
		}
		
		/// <summary>
		/// Same flow as choosing the customer, but it passes true and starts from the current payer
		/// when one is set.
		/// </summary>
		void Button_valitse_maksajaClick(object sender, EventArgs e)
		{
			if (asiakaslomake_avattu == true) return;
			
			CustomerForm form = new CustomerForm();
			form.MdiParent = SessionManager.GetMainForm();
			if (maksaja == null) {
				form.alustaTilaus(this, true);	
			} else {
				form.alustaVanhaTilaus(this, maksaja, true);
			}
			asiakaslomake_avattu = true;
		}
		
		/// <summary>
		/// Disposes an open suggestion popup so it does not outlive the form.
		/// </summary>
		void TilauslomakeFormClosed(object sender, FormClosedEventArgs e)
		{
			if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
			
		}
		
		/// <summary>
		/// Drives the popup from the cell editor. Enter copies the selected suggestion into the
		/// editor and closes the popup; Up and Down move the selection. Any other key leaves the
		/// flag false, so KeyUp searches again.
		/// </summary>
		void DataGridView1EditingControlPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			nappainKasitelty = false;
			if (ehdottaja == null) return;
			if (e.KeyData == Keys.Return) {
				DataGridViewTextBoxEditingControl box = (DataGridViewTextBoxEditingControl)sender;
				box.Text = ehdottaja.annaValittu();
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
				nappainKasitelty = true;
			} else if (e.KeyData == Keys.Up) {
				ehdottaja.SelectPrevious();
				nappainKasitelty = true;
			} else if (e.KeyData == Keys.Down) {
				ehdottaja.SelectNext();
				nappainKasitelty = true;
			} 
		}
		
		/// <summary>
		/// After each key, shows suggestions for the text in the selite cell. The popup is closed
		/// when the text is empty or longer than 10 characters, when the selection is not exactly
		/// one cell, when the cell is in another column, or when the search returns nothing.
		/// </summary>
		void DataGridView1EditingControlKeyUp(object sender, KeyEventArgs e)
		{
			// Enter, Up and Down were already handled in PreviewKeyDown.
			if (nappainKasitelty) return;
			
			DataGridViewTextBoxEditingControl box = (DataGridViewTextBoxEditingControl)sender;					
			if (box.Text.Length == 0 || box.Text.Length > 10) {
				if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
				}
				return;
			}
			
			if (dataGridView1.SelectedCells.Count != 1) {
				if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
				}
				return;
			}
			DataGridViewCell cell = dataGridView1.SelectedCells[0];

			if (cell.ColumnIndex != dataGridView1.Columns["column_selite"].Index) {
				if (ehdottaja != null) {
					ehdottaja.Hide();
					ehdottaja.Dispose();
					ehdottaja = null;
				}
				return;
			}
						
			// Ehdotetaan siksi, että selite on tarjouksen seliteosassa
			try {
				// The popup is created on the first qualifying key and reused while it stays open.
				if (ehdottaja == null) {
					ehdottaja = new SuggestionForm();
					// It is made an MDI child only while this form is in the Normal window state.
					if (WindowState == FormWindowState.Normal) {
						ehdottaja.MdiParent = this.MdiParent;
					}
				
					// Subscribed once, at creation, so EhdotusValittu runs once per choice.
					ehdottaja.EhdottajaEvent += this.EhdotusValittu;
				}
				// Suggestions are fetched for the current text; an empty result closes the popup
				// below.
				TilattuTuoteLokaaliDAO dao = new TilattuTuoteLokaaliDAO();
				System.Collections.Generic.List<string> ehdotukset = dao.haeSeliteEhdotukset(box.Text);
				if (ehdotukset.Count > 0) {
					ehdottaja.SetSuggestions(ehdotukset);
					
					Rectangle rect = dataGridView1.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
					int x;
					int y;
					// Ikkuna on maksimoitu
					if (this.WindowState == FormWindowState.Maximized) {
						// The popup is placed below the cell using fixed pixel offsets, which
						// differ between the maximized and normal window states.
						x = this.Location.X + dataGridView1.Location.X + rect.X + 25;
						y = this.Location.Y + dataGridView1.Location.Y + rect.Y + 165;						
					} else {
						x = this.Location.X + dataGridView1.Location.X + rect.X + 23;
						y = this.Location.Y + dataGridView1.Location.Y + rect.Y + 80;
					}

		    		ehdottaja.Location = new Point(x, y);
		    		// Showing the popup takes focus, so the cell is made current again, put back
		    		// into edit mode and the editor refocused to keep typing uninterrupted.
		    		if (ehdottaja.Visible == false) {						
						ehdottaja.Show();
						dataGridView1.CurrentCell = cell;
			    		dataGridView1.BeginEdit(false);	
						box.Focus();		    		
		    		}
				} else {
					if (ehdottaja != null) {
						ehdottaja.Hide();
						ehdottaja.Dispose();
						ehdottaja = null;
					}
					
				}
			} catch (Exception ex) {
				log.Error(ex.ToString());
			}
		}
		
		/// <summary>
		/// The grid can hand out the same editor control again, so a fixed AccessibleName value
		/// marks an editor whose KeyUp and PreviewKeyDown handlers are already attached. Without
		/// it, every edit would add another subscription. The cast assumes a text box editor, which
		/// matches every editable column; column 0 holds buttons.
		/// </summary>
		void DataGridView1EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{			
			DataGridViewTextBoxEditingControl veebuc = (DataGridViewTextBoxEditingControl)e.Control;
			if (veebuc.AccessibleName != "Brivavik") {
				veebuc.AccessibleName = "Brivavik";
				veebuc.KeyUp += this.DataGridView1EditingControlKeyUp;
				veebuc.PreviewKeyDown += this.DataGridView1EditingControlPreviewKeyDown;
			}
		}
		
		/// <summary>
		/// Moving to another cell closes the popup.
		/// </summary>
		void DataGridView1SelectionChanged(object sender, EventArgs e)
		{
			if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
		}
		
		/// <summary>
		/// Handles a choice made in the popup itself: the text goes into the single selected cell,
		/// which in turn fires the change handler, and the popup is closed.
		/// </summary>
		void EhdotusValittu(object sender, TextEventArgs e)
		{
			if (dataGridView1.SelectedCells.Count == 1) {
				dataGridView1.SelectedCells[0].Value = e.Text;
			}
			
			if (ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
			dataGridView1.Focus();
		}
		
		/// <summary>
		/// Requires the AllowsLegacyPayment license flag, saves silently, and then builds the
		/// document for this one order from the refreshed tarjousrivit. It passes false where the
		/// email path passes true.
		/// </summary>
		private void luoPdf()
		{
			if (LicenseForm.AllowsLegacyPayment == false) {
				SessionManager.NaytaEiOikeuksiaMessageBox();
				return;
			}
			
			if (tallennaTarjous(false) == false) {
				return;
			}	
			if (tarjous != null) {
				System.Collections.Generic.List<Tilaus> tarjoukset = new System.Collections.Generic.List<Tilaus>();
				tarjoukset.Add(tarjous);
				Tilaus.luoXpsPdf(tarjoukset, tarjousrivit, false);				
			}
		}
	
		/// <summary>
		/// Requires the license flag and a customer. The address that must contain '@' is the
		/// payer's when a payer is set, otherwise the customer's.
		/// </summary>
		private void lahetaSahkopostiin()
		{
			if (LicenseForm.AllowsLegacyPayment == false) {
				SessionManager.NaytaEiOikeuksiaMessageBox();
				return;
			}
			
			if (combo_asiakas.SelectedIndex < 0) return;
			
			// Tarkistetaan sähköpostiosoitteen olemassaolo
			if ((maksaja != null && maksaja.Sahkoposti.IndexOf('@') < 0)
				|| (maksaja == null && ((Asiakas)combo_asiakas.SelectedItem).Sahkoposti.IndexOf('@') < 0)) {
				Utils.MessageBoxExLib.MessageBoxEx msgBox = SessionManager.CreateMessageBox();
				msgBox.Caption = Language.Translate("Tilauslomake", "mail_ei_mailia_otsikko");
				msgBox.Text = Language.Translate("Tilauslomake", "mail_ei_mailia");
				msgBox.Show();
				return;
			}
			
			// The sent flag is set before the save, so it is stored as sent even if the email form
			// is later cancelled.
			this.check_lahetetty.Checked = true;
			if (tallennaTarjous(false) == false) {
				return;
			}	
			if (tarjous != null) {
				System.Collections.Generic.List<Tilaus> tarjoukset = new System.Collections.Generic.List<Tilaus>();
				tarjoukset.Add(tarjous);
				// With true, luoXpsPdf returns a string table for EmailSendForm; when it returns
				// null, no email form is opened.
				string[,] mjono = Tilaus.luoXpsPdf(tarjoukset, tarjousrivit, true);
									
				if (mjono != null) {
					EmailSendForm sposti = new EmailSendForm(mjono, EmailSendForm.Toiminnot.TilaustenLahetys);
					sposti.MdiParent = this.MdiParent;
					sposti.ShowCascaded();	
				}
			}
		}
		
		/// <summary>
		/// Fills this form from a YleisTarjous without saving. tarjous stays unchanged, so on a new
		/// form the next save creates a new order.
		/// </summary>
		public void tuoTiedotTarjouksesta(YleisTarjous tarj, Asiakas aa, Asiakas mm, Tyontekija tekija, 
		                                  System.Collections.Generic.List<YleisTarjousRivi> rivit)
		{
			// The offer's Lahetystapa and Maksutapa are used as combo indexes below and must fit
			// their ranges.
			this.date_paiva.Value = tarj.Paivamaara;
			
			this.combo_lahetystapa.SelectedIndex = tarj.Lahetystapa;
			this.combo_maksutapa.SelectedIndex = tarj.Maksutapa;
			this.textBoxLisatiedot1.Text = tarj.Lisatiedot1;
			this.textBoxLisatiedot2.Text = tarj.Lisatiedot2;
			this.checkTulostaYhthenkilo.Checked = ((tarj.Tulosta_yht_henkilon_nimi & 1) != 0 ? true : false);
			this.checkCO.Checked = ((tarj.Tulosta_yht_henkilon_nimi & 2) != 0 ? true : false);
			this.checkBoxLisatiedot1.Checked = ((tarj.Tulosta_lisatiedot & 1) != 0 ? true : false);
			this.checkBoxLisatiedot2.Checked = ((tarj.Tulosta_lisatiedot & 2) != 0 ? true : false);
			// The customer is attached after the print flags; liitaAsiakas then refreshes the
			// contact-person checkbox from the new customer.
			liitaAsiakas(aa);
			if (mm != null) {
				liitaMaksaja(mm);				
			}
			// The employee is selected only if they are in the filtered list; otherwise the
			// selection is left as it was.
			if (tekija != null) {
				for (int i = 1 ; i < this.combo_tyontekijat.Items.Count ; i++) {
					if (tekija.Tyontekija_id == (this.combo_tyontekijat.Items[i] as Tyontekija).Tyontekija_id) {
						this.combo_tyontekijat.SelectedIndex = i;
						break;
					}
				}
			}
			
			// Rows keep the offer's prices, because hintaTuotteesta is false.
			foreach (YleisTarjousRivi r in rivit) {
				TilattuTuote ttuo = new TilattuTuote(r);
				lisaaRivi(ttuo, false);
			}
			laskeYhteensa();
		}
		
		/// <summary>
		/// The PDF and email icons start the two document paths.
		/// </summary>
		void PicturePdfClick(object sender, EventArgs e)
		{
			luoPdf();
		}
		void PictureSahkopostiClick(object sender, EventArgs e)
		{
			lahetaSahkopostiin();
		}
		
		/// <summary>
		/// Disposes the component container, which holds toolTip1, before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds and lays out the controls. The order of the grid columns in AddRange fixes the
		/// indexes that DataGridView1CellValueChanged and DataGridView1CellContentClick rely on.
		/// The instruction label and the contact-person checkbox start hidden, and the Shown and
		/// FormClosed handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tilauslomake));
			this.label_numero = new System.Windows.Forms.Label();
			this.text_numero = new System.Windows.Forms.TextBox();
			this.text_asiakas_haku = new System.Windows.Forms.TextBox();
			this.group_asiakas = new System.Windows.Forms.GroupBox();
			this.label_haku_ohje = new System.Windows.Forms.Label();
			this.label_asiakas_haku = new System.Windows.Forms.Label();
			this.combo_asiakas = new System.Windows.Forms.ComboBox();
			this.label_asiakas_puhelin = new System.Windows.Forms.Label();
			this.label_asiakas_osoite = new System.Windows.Forms.Label();
			this.text_asiakas_puhelin = new System.Windows.Forms.TextBox();
			this.text_asiakas_osoite = new System.Windows.Forms.TextBox();
			this.label_asiakas_nimi = new System.Windows.Forms.Label();
			this.button_asiakas_valitse = new System.Windows.Forms.Button();
			this.button_sulje = new System.Windows.Forms.Button();
			this.button_tallenna = new System.Windows.Forms.Button();
			this.date_paiva = new System.Windows.Forms.DateTimePicker();
			this.label_paiva = new System.Windows.Forms.Label();
			this.check_lahetetty = new System.Windows.Forms.CheckBox();
			this.button_tulosta = new System.Windows.Forms.Button();
			this.button_poista = new System.Windows.Forms.Button();
			this.check_salli_muutokset = new System.Windows.Forms.CheckBox();
			this.label_otsikko = new System.Windows.Forms.Label();
			this.group_tyontekija = new System.Windows.Forms.GroupBox();
			this.combo_tyontekijat = new System.Windows.Forms.ComboBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.column_poista_nappi = new System.Windows.Forms.DataGridViewButtonColumn();
			this.column_tuote = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_selite = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_veroton_kplhinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_verollinen_kplhinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_maara = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_alv = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_veroton_kokonaishinta = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_ale_prosentti = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_veroton_yht = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.column_verollinen_yht = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tarjousrivi = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.button_lisaa = new System.Windows.Forms.Button();
			this.label_veroton_yht = new System.Windows.Forms.Label();
			this.label_verollinen_yht = new System.Windows.Forms.Label();
			this.combo_maksutapa = new System.Windows.Forms.ComboBox();
			this.label_maksutapa = new System.Windows.Forms.Label();
			this.group_maksaja = new System.Windows.Forms.GroupBox();
			this.checkCO = new System.Windows.Forms.CheckBox();
			this.label_maksaja = new System.Windows.Forms.Label();
			this.button_valitse_maksaja = new System.Windows.Forms.Button();
			this.button_poista_maksaja = new System.Windows.Forms.Button();
			this.text_maksaja = new System.Windows.Forms.TextBox();
			this.label_iso_ohje = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabEtusivu = new System.Windows.Forms.TabPage();
			this.check_kasitelty = new System.Windows.Forms.CheckBox();
			this.tuoteHaku1 = new TuoteHaku();
			this.label_lahetystapa = new System.Windows.Forms.Label();
			this.combo_lahetystapa = new System.Windows.Forms.ComboBox();
			this.pictureSahkoposti = new System.Windows.Forms.PictureBox();
			this.picturePdf = new System.Windows.Forms.PictureBox();
			this.checkTulostaYhthenkilo = new System.Windows.Forms.CheckBox();
			this.tabLisatiedot = new System.Windows.Forms.TabPage();
			this.groupBoxLisatiedot2 = new System.Windows.Forms.GroupBox();
			this.textBoxLisatiedot2 = new System.Windows.Forms.TextBox();
			this.checkBoxLisatiedot2 = new System.Windows.Forms.CheckBox();
			this.groupBoxLisatiedot1 = new System.Windows.Forms.GroupBox();
			this.checkBoxLisatiedot1 = new System.Windows.Forms.CheckBox();
			this.textBoxLisatiedot1 = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.group_asiakas.SuspendLayout();
			this.group_tyontekija.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.group_maksaja.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabEtusivu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureSahkoposti)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picturePdf)).BeginInit();
			this.tabLisatiedot.SuspendLayout();
			this.groupBoxLisatiedot2.SuspendLayout();
			this.groupBoxLisatiedot1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_numero
			// 
			this.label_numero.Location = new System.Drawing.Point(782, 27);
			this.label_numero.Name = "label_numero";
			this.label_numero.Size = new System.Drawing.Size(101, 23);
			this.label_numero.TabIndex = 0;
			this.label_numero.Text = "numero";
			this.label_numero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// text_numero
			// 
			this.text_numero.Location = new System.Drawing.Point(590, 29);
			this.text_numero.Name = "text_numero";
			this.text_numero.ReadOnly = true;
			this.text_numero.Size = new System.Drawing.Size(186, 20);
			this.text_numero.TabIndex = 1;
			// 
			// text_asiakas_haku
			// 
			this.text_asiakas_haku.Location = new System.Drawing.Point(6, 19);
			this.text_asiakas_haku.Name = "text_asiakas_haku";
			this.text_asiakas_haku.Size = new System.Drawing.Size(211, 20);
			this.text_asiakas_haku.TabIndex = 1;
			this.text_asiakas_haku.TextChanged += new System.EventHandler(this.Text_asiakas_hakuTextChanged);
			// 
			// group_asiakas
			// 
			this.group_asiakas.BackColor = System.Drawing.Color.Lavender;
			this.group_asiakas.Controls.Add(this.label_haku_ohje);
			this.group_asiakas.Controls.Add(this.label_asiakas_haku);
			this.group_asiakas.Controls.Add(this.combo_asiakas);
			this.group_asiakas.Controls.Add(this.label_asiakas_puhelin);
			this.group_asiakas.Controls.Add(this.label_asiakas_osoite);
			this.group_asiakas.Controls.Add(this.text_asiakas_puhelin);
			this.group_asiakas.Controls.Add(this.text_asiakas_osoite);
			this.group_asiakas.Controls.Add(this.label_asiakas_nimi);
			this.group_asiakas.Controls.Add(this.button_asiakas_valitse);
			this.group_asiakas.Controls.Add(this.text_asiakas_haku);
			this.group_asiakas.Location = new System.Drawing.Point(6, 29);
			this.group_asiakas.Name = "group_asiakas";
			this.group_asiakas.Size = new System.Drawing.Size(281, 174);
			this.group_asiakas.TabIndex = 3;
			this.group_asiakas.TabStop = false;
			this.group_asiakas.Text = "asiakas";
			// 
			// label_haku_ohje
			// 
			this.label_haku_ohje.Location = new System.Drawing.Point(6, 42);
			this.label_haku_ohje.Name = "label_haku_ohje";
			this.label_haku_ohje.Size = new System.Drawing.Size(211, 23);
			this.label_haku_ohje.TabIndex = 35;
			this.label_haku_ohje.Text = "haku_ohje";
			this.label_haku_ohje.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_asiakas_haku
			// 
			this.label_asiakas_haku.Location = new System.Drawing.Point(223, 17);
			this.label_asiakas_haku.Name = "label_asiakas_haku";
			this.label_asiakas_haku.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_haku.TabIndex = 34;
			this.label_asiakas_haku.Text = "haku";
			this.label_asiakas_haku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// combo_asiakas
			// 
			this.combo_asiakas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_asiakas.FormattingEnabled = true;
			this.combo_asiakas.Location = new System.Drawing.Point(6, 68);
			this.combo_asiakas.Name = "combo_asiakas";
			this.combo_asiakas.Size = new System.Drawing.Size(211, 21);
			this.combo_asiakas.TabIndex = 11;
			this.combo_asiakas.SelectedIndexChanged += new System.EventHandler(this.Combo_asiakasSelectedIndexChanged);
			// 
			// label_asiakas_puhelin
			// 
			this.label_asiakas_puhelin.Location = new System.Drawing.Point(223, 119);
			this.label_asiakas_puhelin.Name = "label_asiakas_puhelin";
			this.label_asiakas_puhelin.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_puhelin.TabIndex = 10;
			this.label_asiakas_puhelin.Text = "puhelin";
			this.label_asiakas_puhelin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_asiakas_osoite
			// 
			this.label_asiakas_osoite.Location = new System.Drawing.Point(223, 93);
			this.label_asiakas_osoite.Name = "label_asiakas_osoite";
			this.label_asiakas_osoite.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_osoite.TabIndex = 9;
			this.label_asiakas_osoite.Text = "osoite";
			this.label_asiakas_osoite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// text_asiakas_puhelin
			// 
			this.text_asiakas_puhelin.Location = new System.Drawing.Point(6, 121);
			this.text_asiakas_puhelin.Name = "text_asiakas_puhelin";
			this.text_asiakas_puhelin.ReadOnly = true;
			this.text_asiakas_puhelin.Size = new System.Drawing.Size(211, 20);
			this.text_asiakas_puhelin.TabIndex = 8;
			// 
			// text_asiakas_osoite
			// 
			this.text_asiakas_osoite.Location = new System.Drawing.Point(6, 95);
			this.text_asiakas_osoite.Name = "text_asiakas_osoite";
			this.text_asiakas_osoite.ReadOnly = true;
			this.text_asiakas_osoite.Size = new System.Drawing.Size(211, 20);
			this.text_asiakas_osoite.TabIndex = 7;
			// 
			// label_asiakas_nimi
			// 
			this.label_asiakas_nimi.Location = new System.Drawing.Point(223, 66);
			this.label_asiakas_nimi.Name = "label_asiakas_nimi";
			this.label_asiakas_nimi.Size = new System.Drawing.Size(52, 23);
			this.label_asiakas_nimi.TabIndex = 6;
			this.label_asiakas_nimi.Text = "nimi";
			this.label_asiakas_nimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_asiakas_valitse
			// 
			this.button_asiakas_valitse.Location = new System.Drawing.Point(6, 145);
			this.button_asiakas_valitse.Name = "button_asiakas_valitse";
			this.button_asiakas_valitse.Size = new System.Drawing.Size(211, 23);
			this.button_asiakas_valitse.TabIndex = 4;
			this.button_asiakas_valitse.Text = "valitse";
			this.button_asiakas_valitse.UseVisualStyleBackColor = true;
			this.button_asiakas_valitse.Click += new System.EventHandler(this.Button_asiakas_valitseClick);
			// 
			// button_sulje
			// 
			this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.button_sulje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_sulje.Location = new System.Drawing.Point(864, 495);
			this.button_sulje.Name = "button_sulje";
			this.button_sulje.Size = new System.Drawing.Size(65, 38);
			this.button_sulje.TabIndex = 9;
			this.button_sulje.Text = "sulje";
			this.button_sulje.UseVisualStyleBackColor = false;
			this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
			// 
			// button_tallenna
			// 
			this.button_tallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_tallenna.BackColor = System.Drawing.Color.Lime;
			this.button_tallenna.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_tallenna.Location = new System.Drawing.Point(793, 495);
			this.button_tallenna.Name = "button_tallenna";
			this.button_tallenna.Size = new System.Drawing.Size(65, 38);
			this.button_tallenna.TabIndex = 10;
			this.button_tallenna.Text = "tallenna";
			this.button_tallenna.UseVisualStyleBackColor = false;
			this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);
			// 
			// date_paiva
			// 
			this.date_paiva.Location = new System.Drawing.Point(590, 55);
			this.date_paiva.Name = "date_paiva";
			this.date_paiva.Size = new System.Drawing.Size(187, 20);
			this.date_paiva.TabIndex = 11;
			// 
			// label_paiva
			// 
			this.label_paiva.Location = new System.Drawing.Point(783, 55);
			this.label_paiva.Name = "label_paiva";
			this.label_paiva.Size = new System.Drawing.Size(100, 20);
			this.label_paiva.TabIndex = 12;
			this.label_paiva.Text = "päivämäärä";
			this.label_paiva.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// check_lahetetty
			// 
			this.check_lahetetty.Location = new System.Drawing.Point(590, 135);
			this.check_lahetetty.Name = "check_lahetetty";
			this.check_lahetetty.Size = new System.Drawing.Size(187, 20);
			this.check_lahetetty.TabIndex = 18;
			this.check_lahetetty.Text = "lahetetty";
			this.check_lahetetty.UseVisualStyleBackColor = true;
			// 
			// button_tulosta
			// 
			this.button_tulosta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.button_tulosta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_tulosta.Location = new System.Drawing.Point(651, 495);
			this.button_tulosta.Name = "button_tulosta";
			this.button_tulosta.Size = new System.Drawing.Size(65, 38);
			this.button_tulosta.TabIndex = 20;
			this.button_tulosta.Text = "tulosta";
			this.button_tulosta.UseVisualStyleBackColor = false;
			this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
			// 
			// button_poista
			// 
			this.button_poista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_poista.BackColor = System.Drawing.Color.Red;
			this.button_poista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_poista.Location = new System.Drawing.Point(722, 495);
			this.button_poista.Name = "button_poista";
			this.button_poista.Size = new System.Drawing.Size(65, 38);
			this.button_poista.TabIndex = 23;
			this.button_poista.Text = "poista";
			this.button_poista.UseVisualStyleBackColor = false;
			this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
			// 
			// check_salli_muutokset
			// 
			this.check_salli_muutokset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.check_salli_muutokset.Location = new System.Drawing.Point(802, 2);
			this.check_salli_muutokset.Name = "check_salli_muutokset";
			this.check_salli_muutokset.Size = new System.Drawing.Size(102, 24);
			this.check_salli_muutokset.TabIndex = 24;
			this.check_salli_muutokset.Text = "salli muutokset";
			this.check_salli_muutokset.UseVisualStyleBackColor = true;
			this.check_salli_muutokset.CheckedChanged += new System.EventHandler(this.Check_salli_muutoksetCheckedChanged);
			// 
			// label_otsikko
			// 
			this.label_otsikko.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_otsikko.Location = new System.Drawing.Point(6, 5);
			this.label_otsikko.Name = "label_otsikko";
			this.label_otsikko.Size = new System.Drawing.Size(243, 23);
			this.label_otsikko.TabIndex = 25;
			this.label_otsikko.Text = "Uusi tarjous";
			this.label_otsikko.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// group_tyontekija
			// 
			this.group_tyontekija.BackColor = System.Drawing.Color.Lavender;
			this.group_tyontekija.Controls.Add(this.combo_tyontekijat);
			this.group_tyontekija.Location = new System.Drawing.Point(298, 163);
			this.group_tyontekija.Name = "group_tyontekija";
			this.group_tyontekija.Size = new System.Drawing.Size(281, 40);
			this.group_tyontekija.TabIndex = 26;
			this.group_tyontekija.TabStop = false;
			this.group_tyontekija.Text = "tyontekija";
			// 
			// combo_tyontekijat
			// 
			this.combo_tyontekijat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_tyontekijat.FormattingEnabled = true;
			this.combo_tyontekijat.Location = new System.Drawing.Point(10, 14);
			this.combo_tyontekijat.Name = "combo_tyontekijat";
			this.combo_tyontekijat.Size = new System.Drawing.Size(265, 21);
			this.combo_tyontekijat.TabIndex = 0;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.column_poista_nappi,
			this.column_tuote,
			this.column_selite,
			this.column_veroton_kplhinta,
			this.column_verollinen_kplhinta,
			this.column_maara,
			this.column_alv,
			this.column_veroton_kokonaishinta,
			this.column_ale_prosentti,
			this.column_veroton_yht,
			this.column_verollinen_yht,
			this.tarjousrivi});
			this.dataGridView1.Location = new System.Drawing.Point(6, 209);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.Size = new System.Drawing.Size(897, 174);
			this.dataGridView1.TabIndex = 27;
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
			this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellValueChanged);
			this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DataGridView1EditingControlShowing);
			this.dataGridView1.SelectionChanged += new System.EventHandler(this.DataGridView1SelectionChanged);
			// 
			// column_poista_nappi
			// 
			this.column_poista_nappi.FillWeight = 75F;
			this.column_poista_nappi.HeaderText = "";
			this.column_poista_nappi.Name = "column_poista_nappi";
			// 
			// column_tuote
			// 
			this.column_tuote.FillWeight = 150F;
			this.column_tuote.HeaderText = "Tapahtuma";
			this.column_tuote.Name = "column_tuote";
			this.column_tuote.ReadOnly = true;
			// 
			// column_selite
			// 
			this.column_selite.FillWeight = 150F;
			this.column_selite.HeaderText = "Selite";
			this.column_selite.Name = "column_selite";
			this.column_selite.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// column_veroton_kplhinta
			// 
			this.column_veroton_kplhinta.HeaderText = "Veroton kappalehinta";
			this.column_veroton_kplhinta.Name = "column_veroton_kplhinta";
			// 
			// column_verollinen_kplhinta
			// 
			this.column_verollinen_kplhinta.HeaderText = "Verollinen kappalehinta";
			this.column_verollinen_kplhinta.Name = "column_verollinen_kplhinta";
			// 
			// column_maara
			// 
			this.column_maara.FillWeight = 75F;
			this.column_maara.HeaderText = "Määrä";
			this.column_maara.Name = "column_maara";
			// 
			// column_alv
			// 
			this.column_alv.FillWeight = 50F;
			this.column_alv.HeaderText = "ALV %";
			this.column_alv.Name = "column_alv";
			this.column_alv.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			// 
			// column_veroton_kokonaishinta
			// 
			this.column_veroton_kokonaishinta.HeaderText = "Veroton kokonaishinta";
			this.column_veroton_kokonaishinta.Name = "column_veroton_kokonaishinta";
			this.column_veroton_kokonaishinta.ReadOnly = true;
			// 
			// column_ale_prosentti
			// 
			this.column_ale_prosentti.FillWeight = 75F;
			this.column_ale_prosentti.HeaderText = "Ale %";
			this.column_ale_prosentti.Name = "column_ale_prosentti";
			// 
			// column_veroton_yht
			// 
			this.column_veroton_yht.HeaderText = "Veroton yhteensä";
			this.column_veroton_yht.Name = "column_veroton_yht";
			this.column_veroton_yht.ReadOnly = true;
			// 
			// column_verollinen_yht
			// 
			this.column_verollinen_yht.HeaderText = "Verollinen yhteensä";
			this.column_verollinen_yht.Name = "column_verollinen_yht";
			this.column_verollinen_yht.ReadOnly = true;
			// 
			// tarjousrivi
			// 
			this.tarjousrivi.HeaderText = "tarjousrivi";
			this.tarjousrivi.Name = "tarjousrivi";
			this.tarjousrivi.Visible = false;
			// 
			// button_lisaa
			// 
			this.button_lisaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_lisaa.BackColor = System.Drawing.Color.Yellow;
			this.button_lisaa.Location = new System.Drawing.Point(340, 429);
			this.button_lisaa.Name = "button_lisaa";
			this.button_lisaa.Size = new System.Drawing.Size(75, 23);
			this.button_lisaa.TabIndex = 28;
			this.button_lisaa.Text = "lisää rivi";
			this.button_lisaa.UseVisualStyleBackColor = false;
			this.button_lisaa.Click += new System.EventHandler(this.Button_lisaaClick);
			// 
			// label_veroton_yht
			// 
			this.label_veroton_yht.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_veroton_yht.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_veroton_yht.Location = new System.Drawing.Point(12, 494);
			this.label_veroton_yht.Name = "label_veroton_yht";
			this.label_veroton_yht.Size = new System.Drawing.Size(227, 20);
			this.label_veroton_yht.TabIndex = 32;
			this.label_veroton_yht.Text = "veroton";
			this.label_veroton_yht.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label_verollinen_yht
			// 
			this.label_verollinen_yht.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_verollinen_yht.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label_verollinen_yht.Location = new System.Drawing.Point(12, 517);
			this.label_verollinen_yht.Name = "label_verollinen_yht";
			this.label_verollinen_yht.Size = new System.Drawing.Size(227, 20);
			this.label_verollinen_yht.TabIndex = 33;
			this.label_verollinen_yht.Text = "verollinen";
			this.label_verollinen_yht.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// combo_maksutapa
			// 
			this.combo_maksutapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_maksutapa.FormattingEnabled = true;
			this.combo_maksutapa.Location = new System.Drawing.Point(590, 81);
			this.combo_maksutapa.Name = "combo_maksutapa";
			this.combo_maksutapa.Size = new System.Drawing.Size(187, 21);
			this.combo_maksutapa.TabIndex = 34;
			// 
			// label_maksutapa
			// 
			this.label_maksutapa.Location = new System.Drawing.Point(783, 79);
			this.label_maksutapa.Name = "label_maksutapa";
			this.label_maksutapa.Size = new System.Drawing.Size(120, 23);
			this.label_maksutapa.TabIndex = 35;
			this.label_maksutapa.Text = "maksutapa";
			this.label_maksutapa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// group_maksaja
			// 
			this.group_maksaja.BackColor = System.Drawing.Color.Lavender;
			this.group_maksaja.Controls.Add(this.checkCO);
			this.group_maksaja.Controls.Add(this.label_maksaja);
			this.group_maksaja.Controls.Add(this.button_valitse_maksaja);
			this.group_maksaja.Controls.Add(this.button_poista_maksaja);
			this.group_maksaja.Controls.Add(this.text_maksaja);
			this.group_maksaja.Location = new System.Drawing.Point(298, 29);
			this.group_maksaja.Name = "group_maksaja";
			this.group_maksaja.Size = new System.Drawing.Size(281, 70);
			this.group_maksaja.TabIndex = 38;
			this.group_maksaja.TabStop = false;
			this.group_maksaja.Text = "maksaja";
			// 
			// checkCO
			// 
			this.checkCO.Location = new System.Drawing.Point(216, 44);
			this.checkCO.Name = "checkCO";
			this.checkCO.Size = new System.Drawing.Size(55, 20);
			this.checkCO.TabIndex = 4;
			this.checkCO.Text = "c/o";
			this.checkCO.UseVisualStyleBackColor = true;
			// 
			// label_maksaja
			// 
			this.label_maksaja.Location = new System.Drawing.Point(216, 19);
			this.label_maksaja.Name = "label_maksaja";
			this.label_maksaja.Size = new System.Drawing.Size(58, 23);
			this.label_maksaja.TabIndex = 3;
			this.label_maksaja.Text = "maksaja";
			// 
			// button_valitse_maksaja
			// 
			this.button_valitse_maksaja.Location = new System.Drawing.Point(135, 42);
			this.button_valitse_maksaja.Name = "button_valitse_maksaja";
			this.button_valitse_maksaja.Size = new System.Drawing.Size(75, 23);
			this.button_valitse_maksaja.TabIndex = 2;
			this.button_valitse_maksaja.Text = "valitse";
			this.button_valitse_maksaja.UseVisualStyleBackColor = true;
			this.button_valitse_maksaja.Click += new System.EventHandler(this.Button_valitse_maksajaClick);
			// 
			// button_poista_maksaja
			// 
			this.button_poista_maksaja.BackColor = System.Drawing.SystemColors.Control;
			this.button_poista_maksaja.Location = new System.Drawing.Point(6, 42);
			this.button_poista_maksaja.Name = "button_poista_maksaja";
			this.button_poista_maksaja.Size = new System.Drawing.Size(75, 23);
			this.button_poista_maksaja.TabIndex = 1;
			this.button_poista_maksaja.Text = "poista";
			this.button_poista_maksaja.UseVisualStyleBackColor = true;
			this.button_poista_maksaja.Click += new System.EventHandler(this.Button_poista_maksajaClick);
			// 
			// text_maksaja
			// 
			this.text_maksaja.Location = new System.Drawing.Point(6, 16);
			this.text_maksaja.Name = "text_maksaja";
			this.text_maksaja.ReadOnly = true;
			this.text_maksaja.Size = new System.Drawing.Size(204, 20);
			this.text_maksaja.TabIndex = 0;
			// 
			// label_iso_ohje
			// 
			this.label_iso_ohje.Location = new System.Drawing.Point(298, 28);
			this.label_iso_ohje.Name = "label_iso_ohje";
			this.label_iso_ohje.Size = new System.Drawing.Size(605, 175);
			this.label_iso_ohje.TabIndex = 39;
			this.label_iso_ohje.Text = "ohje";
			this.label_iso_ohje.Visible = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabEtusivu);
			this.tabControl1.Controls.Add(this.tabLisatiedot);
			this.tabControl1.Location = new System.Drawing.Point(12, 7);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(917, 486);
			this.tabControl1.TabIndex = 39;
			// 
			// tabEtusivu
			// 
			this.tabEtusivu.BackColor = System.Drawing.SystemColors.Control;
			this.tabEtusivu.Controls.Add(this.check_kasitelty);
			this.tabEtusivu.Controls.Add(this.tuoteHaku1);
			this.tabEtusivu.Controls.Add(this.label_lahetystapa);
			this.tabEtusivu.Controls.Add(this.combo_lahetystapa);
			this.tabEtusivu.Controls.Add(this.pictureSahkoposti);
			this.tabEtusivu.Controls.Add(this.picturePdf);
			this.tabEtusivu.Controls.Add(this.checkTulostaYhthenkilo);
			this.tabEtusivu.Controls.Add(this.label_otsikko);
			this.tabEtusivu.Controls.Add(this.group_maksaja);
			this.tabEtusivu.Controls.Add(this.label_numero);
			this.tabEtusivu.Controls.Add(this.text_numero);
			this.tabEtusivu.Controls.Add(this.button_lisaa);
			this.tabEtusivu.Controls.Add(this.dataGridView1);
			this.tabEtusivu.Controls.Add(this.group_asiakas);
			this.tabEtusivu.Controls.Add(this.label_maksutapa);
			this.tabEtusivu.Controls.Add(this.date_paiva);
			this.tabEtusivu.Controls.Add(this.combo_maksutapa);
			this.tabEtusivu.Controls.Add(this.label_paiva);
			this.tabEtusivu.Controls.Add(this.check_lahetetty);
			this.tabEtusivu.Controls.Add(this.group_tyontekija);
			this.tabEtusivu.Controls.Add(this.label_iso_ohje);
			this.tabEtusivu.Location = new System.Drawing.Point(4, 22);
			this.tabEtusivu.Name = "tabEtusivu";
			this.tabEtusivu.Padding = new System.Windows.Forms.Padding(3);
			this.tabEtusivu.Size = new System.Drawing.Size(909, 460);
			this.tabEtusivu.TabIndex = 0;
			this.tabEtusivu.Text = "etusivu";
			// 
			// check_kasitelty
			// 
			this.check_kasitelty.Location = new System.Drawing.Point(590, 156);
			this.check_kasitelty.Name = "check_kasitelty";
			this.check_kasitelty.Size = new System.Drawing.Size(104, 20);
			this.check_kasitelty.TabIndex = 47;
			this.check_kasitelty.Text = "kasitelty";
			this.check_kasitelty.UseVisualStyleBackColor = true;
			// 
			// tuoteHaku1
			// 
			this.tuoteHaku1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tuoteHaku1.Location = new System.Drawing.Point(6, 389);
			this.tuoteHaku1.Name = "tuoteHaku1";
			this.tuoteHaku1.Size = new System.Drawing.Size(328, 63);
			this.tuoteHaku1.TabIndex = 46;
			this.tuoteHaku1.ValittuIndeksi = 0;
			// 
			// label_lahetystapa
			// 
			this.label_lahetystapa.Location = new System.Drawing.Point(783, 106);
			this.label_lahetystapa.Name = "label_lahetystapa";
			this.label_lahetystapa.Size = new System.Drawing.Size(120, 49);
			this.label_lahetystapa.TabIndex = 45;
			this.label_lahetystapa.Text = "lahetystapa";
			// 
			// combo_lahetystapa
			// 
			this.combo_lahetystapa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_lahetystapa.FormattingEnabled = true;
			this.combo_lahetystapa.Location = new System.Drawing.Point(590, 108);
			this.combo_lahetystapa.Name = "combo_lahetystapa";
			this.combo_lahetystapa.Size = new System.Drawing.Size(187, 21);
			this.combo_lahetystapa.TabIndex = 44;
			// 
			// pictureSahkoposti
			// 
			this.pictureSahkoposti.Image = ((System.Drawing.Image)(resources.GetObject("pictureSahkoposti.Image")));
			this.pictureSahkoposti.Location = new System.Drawing.Point(618, 178);
			this.pictureSahkoposti.Name = "pictureSahkoposti";
			this.pictureSahkoposti.Size = new System.Drawing.Size(20, 20);
			this.pictureSahkoposti.TabIndex = 42;
			this.pictureSahkoposti.TabStop = false;
			this.pictureSahkoposti.Click += new System.EventHandler(this.PictureSahkopostiClick);
			// 
			// picturePdf
			// 
			this.picturePdf.Image = ((System.Drawing.Image)(resources.GetObject("picturePdf.Image")));
			this.picturePdf.Location = new System.Drawing.Point(590, 178);
			this.picturePdf.Name = "picturePdf";
			this.picturePdf.Size = new System.Drawing.Size(20, 20);
			this.picturePdf.TabIndex = 41;
			this.picturePdf.TabStop = false;
			this.picturePdf.Click += new System.EventHandler(this.PicturePdfClick);
			// 
			// checkTulostaYhthenkilo
			// 
			this.checkTulostaYhthenkilo.Location = new System.Drawing.Point(648, 182);
			this.checkTulostaYhthenkilo.Name = "checkTulostaYhthenkilo";
			this.checkTulostaYhthenkilo.Size = new System.Drawing.Size(185, 20);
			this.checkTulostaYhthenkilo.TabIndex = 40;
			this.checkTulostaYhthenkilo.Text = "tulosta yhthenkilon nimi";
			this.checkTulostaYhthenkilo.UseVisualStyleBackColor = true;
			this.checkTulostaYhthenkilo.Visible = false;
			// 
			// tabLisatiedot
			// 
			this.tabLisatiedot.BackColor = System.Drawing.SystemColors.Control;
			this.tabLisatiedot.Controls.Add(this.groupBoxLisatiedot2);
			this.tabLisatiedot.Controls.Add(this.groupBoxLisatiedot1);
			this.tabLisatiedot.Location = new System.Drawing.Point(4, 22);
			this.tabLisatiedot.Name = "tabLisatiedot";
			this.tabLisatiedot.Padding = new System.Windows.Forms.Padding(3);
			this.tabLisatiedot.Size = new System.Drawing.Size(909, 460);
			this.tabLisatiedot.TabIndex = 2;
			this.tabLisatiedot.Text = "lisatiedot";
			// 
			// groupBoxLisatiedot2
			// 
			this.groupBoxLisatiedot2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxLisatiedot2.Controls.Add(this.textBoxLisatiedot2);
			this.groupBoxLisatiedot2.Controls.Add(this.checkBoxLisatiedot2);
			this.groupBoxLisatiedot2.Location = new System.Drawing.Point(6, 242);
			this.groupBoxLisatiedot2.Name = "groupBoxLisatiedot2";
			this.groupBoxLisatiedot2.Size = new System.Drawing.Size(514, 212);
			this.groupBoxLisatiedot2.TabIndex = 3;
			this.groupBoxLisatiedot2.TabStop = false;
			this.groupBoxLisatiedot2.Text = "lisatiedot2";
			// 
			// textBoxLisatiedot2
			// 
			this.textBoxLisatiedot2.Location = new System.Drawing.Point(6, 49);
			this.textBoxLisatiedot2.Multiline = true;
			this.textBoxLisatiedot2.Name = "textBoxLisatiedot2";
			this.textBoxLisatiedot2.Size = new System.Drawing.Size(502, 157);
			this.textBoxLisatiedot2.TabIndex = 2;
			// 
			// checkBoxLisatiedot2
			// 
			this.checkBoxLisatiedot2.Location = new System.Drawing.Point(6, 19);
			this.checkBoxLisatiedot2.Name = "checkBoxLisatiedot2";
			this.checkBoxLisatiedot2.Size = new System.Drawing.Size(502, 24);
			this.checkBoxLisatiedot2.TabIndex = 0;
			this.checkBoxLisatiedot2.Text = "nayta lisatiedot2";
			this.checkBoxLisatiedot2.UseVisualStyleBackColor = true;
			// 
			// groupBoxLisatiedot1
			// 
			this.groupBoxLisatiedot1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxLisatiedot1.Controls.Add(this.checkBoxLisatiedot1);
			this.groupBoxLisatiedot1.Controls.Add(this.textBoxLisatiedot1);
			this.groupBoxLisatiedot1.Location = new System.Drawing.Point(6, 6);
			this.groupBoxLisatiedot1.Name = "groupBoxLisatiedot1";
			this.groupBoxLisatiedot1.Size = new System.Drawing.Size(514, 230);
			this.groupBoxLisatiedot1.TabIndex = 2;
			this.groupBoxLisatiedot1.TabStop = false;
			this.groupBoxLisatiedot1.Text = "lisatiedot1";
			// 
			// checkBoxLisatiedot1
			// 
			this.checkBoxLisatiedot1.Location = new System.Drawing.Point(6, 19);
			this.checkBoxLisatiedot1.Name = "checkBoxLisatiedot1";
			this.checkBoxLisatiedot1.Size = new System.Drawing.Size(502, 24);
			this.checkBoxLisatiedot1.TabIndex = 1;
			this.checkBoxLisatiedot1.Text = "nayta lisatiedot1";
			this.checkBoxLisatiedot1.UseVisualStyleBackColor = true;
			// 
			// textBoxLisatiedot1
			// 
			this.textBoxLisatiedot1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLisatiedot1.Location = new System.Drawing.Point(6, 49);
			this.textBoxLisatiedot1.Multiline = true;
			this.textBoxLisatiedot1.Name = "textBoxLisatiedot1";
			this.textBoxLisatiedot1.Size = new System.Drawing.Size(502, 175);
			this.textBoxLisatiedot1.TabIndex = 0;
			// 
			// Tilauslomake
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(942, 542);
			this.Controls.Add(this.check_salli_muutokset);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.label_verollinen_yht);
			this.Controls.Add(this.label_veroton_yht);
			this.Controls.Add(this.button_poista);
			this.Controls.Add(this.button_tulosta);
			this.Controls.Add(this.button_tallenna);
			this.Controls.Add(this.button_sulje);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(958, 580);
			this.Name = "Tilauslomake";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Tilauslomake";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TilauslomakeFormClosed);
			this.Shown += new System.EventHandler(this.TilauslomakeShown);
			this.group_asiakas.ResumeLayout(false);
			this.group_asiakas.PerformLayout();
			this.group_tyontekija.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.group_maksaja.ResumeLayout(false);
			this.group_maksaja.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabEtusivu.ResumeLayout(false);
			this.tabEtusivu.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureSahkoposti)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picturePdf)).EndInit();
			this.tabLisatiedot.ResumeLayout(false);
			this.groupBoxLisatiedot2.ResumeLayout(false);
			this.groupBoxLisatiedot2.PerformLayout();
			this.groupBoxLisatiedot1.ResumeLayout(false);
			this.groupBoxLisatiedot1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Owns toolTip1 and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox check_kasitelty;
		/// <summary>
		/// Product search control; its ValittuTuote is read when a row is added.
		/// </summary>
		private TuoteHaku tuoteHaku1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label_lahetystapa;
		private System.Windows.Forms.ComboBox combo_lahetystapa;
		private System.Windows.Forms.CheckBox checkCO;
		private System.Windows.Forms.TabPage tabEtusivu;
		private System.Windows.Forms.TabPage tabLisatiedot;
		private System.Windows.Forms.CheckBox checkTulostaYhthenkilo;
		private System.Windows.Forms.PictureBox picturePdf;
		private System.Windows.Forms.PictureBox pictureSahkoposti;
		/// <summary>
		/// Hidden column holding each row's TilattuTuote object.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn tarjousrivi;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_yht;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_verollinen_yht;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_ale_prosentti;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_kokonaishinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_alv;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_maara;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_verollinen_kplhinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_veroton_kplhinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_selite;
		private System.Windows.Forms.DataGridViewTextBoxColumn column_tuote;
		/// <summary>
		/// Column 0; the delete click handler checks this index.
		/// </summary>
		private System.Windows.Forms.DataGridViewButtonColumn column_poista_nappi;
		private System.Windows.Forms.TextBox textBoxLisatiedot2;
		private System.Windows.Forms.CheckBox checkBoxLisatiedot1;
		private System.Windows.Forms.TextBox textBoxLisatiedot1;
		private System.Windows.Forms.GroupBox groupBoxLisatiedot2;
		private System.Windows.Forms.CheckBox checkBoxLisatiedot2;
		private System.Windows.Forms.GroupBox groupBoxLisatiedot1;
		private System.Windows.Forms.Label label_iso_ohje;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TextBox text_maksaja;
		private System.Windows.Forms.Button button_poista_maksaja;
		private System.Windows.Forms.Button button_valitse_maksaja;
		private System.Windows.Forms.Label label_maksaja;
		private System.Windows.Forms.GroupBox group_maksaja;
		private System.Windows.Forms.Label label_maksutapa;
		private System.Windows.Forms.ComboBox combo_maksutapa;
		private System.Windows.Forms.Label label_haku_ohje;
		private System.Windows.Forms.TextBox text_asiakas_haku;
		/// <summary>
		/// Holds only Asiakas objects, filled by the search, liitaAsiakas or TilauslomakeShown.
		/// </summary>
		private System.Windows.Forms.ComboBox combo_asiakas;
		private System.Windows.Forms.Label label_asiakas_haku;
		private System.Windows.Forms.Label label_verollinen_yht;
		private System.Windows.Forms.Label label_veroton_yht;
		private System.Windows.Forms.Button button_lisaa;
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Index 0 is a text entry and every later item is a Tyontekija.
		/// </summary>
		private System.Windows.Forms.ComboBox combo_tyontekijat;
		private System.Windows.Forms.GroupBox group_tyontekija;
		private System.Windows.Forms.Label label_otsikko;
		private System.Windows.Forms.CheckBox check_salli_muutokset;
		private System.Windows.Forms.Button button_poista;
		private System.Windows.Forms.Button button_tulosta;
		private System.Windows.Forms.CheckBox check_lahetetty;
		private System.Windows.Forms.DateTimePicker date_paiva;
		private System.Windows.Forms.Label label_paiva;
		private System.Windows.Forms.Button button_tallenna;
		private System.Windows.Forms.Button button_sulje;
		private System.Windows.Forms.Label label_asiakas_nimi;
		private System.Windows.Forms.TextBox text_asiakas_osoite;
		private System.Windows.Forms.TextBox text_asiakas_puhelin;
		private System.Windows.Forms.Label label_asiakas_osoite;
		private System.Windows.Forms.Label label_asiakas_puhelin;
		private System.Windows.Forms.Button button_asiakas_valitse;
		private System.Windows.Forms.GroupBox group_asiakas;
		private System.Windows.Forms.TextBox text_numero;
		private System.Windows.Forms.Label label_numero;
	}
}
