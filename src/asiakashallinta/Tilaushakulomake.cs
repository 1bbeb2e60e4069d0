/*
 * Shows orders (Tilaus) in a grid, either the list handed to the constructor or the result of a
 * keyword search, optionally limited to a date range and filtered by sent and handled status. Each
 * bulk action (mark sent, print, delete, PDF, email, CSV) walks every grid row and acts on those
 * whose Column_valinta checkbox is ticked, reading the order object back from the hidden
 * Column_tarjous cell. The field rivit holds the ordered product rows loaded for the current
 * orders; row sums, printing and PDF creation all read it. Printing passes its queue and position
 * through tulostettavat and tulostettava, from the button handler to the PrintPage handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using log4net;
using Utils.MessageBoxExLib;
namespace asiakashallinta
{
	/// <summary>
	/// Toimii jo pohjimmiltaan hakulomakkeena, jonka jälkeen vasta näytetään tilausten tiedot,
	/// kun käyttäjä valitsee sen hakutuloslistalta tai muokkaa hakutulosten kanssa.
	/// </summary>
	public class Tilaushakulomake : CascadingForm
	{
		/// <summary>
		/// Index into tulostettavat of the order now being printed; tulostaTarjoukset advances it
		/// when an order has printed its last page.
		/// </summary>
		private int tulostettava;
		/// <summary>
		/// Ordered product rows of all orders loaded by the last search or by the Shown handler, in
		/// one mixed list; each consumer picks out the rows it needs.
		/// </summary>
		private List<TilattuTuote> rivit = new List<TilattuTuote>();
		/// <summary>
		/// Orders collected from ticked rows; cleared and rebuilt by both the print and the PDF
		/// actions.
		/// </summary>
		private List<Tilaus> tulostettavat = new List<Tilaus>();
		/// <summary>
		/// Orders given to the constructor, possibly null; when not null, the Shown handler
		/// displays them instead of running a search.
		/// </summary>
		private List<Tilaus> liitettavat;
		
		private static readonly ILog log = LogManager.GetLogger(typeof(Tilaushakulomake));
		
		/// <summary>
		/// The list may be null, in which case the form searches on first show with the default
		/// fields: an empty keyword over the last month.
		/// </summary>
		public Tilaushakulomake(List<Tilaus> lista)
		{
			liitettavat = lista;
			InitializeComponent();
			paivitaTekstit();
			date_alku.Value=DateTime.Now.AddMonths(-1);
			date_loppu.Value=DateTime.Now;
			
			//poistaminen on vain admin-käyttäjille sallittua
			if (!SessionManager.Onko_SuperUser)
				if (AppSettings.SecurityLevel!=1 || !AppSettings.SecChangeInvoicing) {
					button_lahetetyiksi.Enabled=false;
					button_poista.Enabled=false;
				}
		}
		
		/// <summary>
		/// Sets every visible text from the translation table by key, and fills both filter combos.
		/// It is called once, from the constructor, after InitializeComponent has created the
		/// controls.
		/// </summary>
		private void paivitaTekstit() {
			Text = Language.Translate("Tilaushakulomake","form_otsikko");
			label_haku_ohje.Text= Language.Translate("Tilaushakulomake","label_haku_ohje");
			group_haku.Text=Language.Translate("Tilaushakulomake","group_haku");
			group_muokkaa.Text=Language.Translate("Tilaushakulomake","group_muokkaa");
			checkAikavali.Text=Language.Translate("Tilaushakulomake","check_aikavali");
			check_lahetetyt.Text=Language.Translate("Tilaushakulomake","check_lahetetyt");
			check_tilatut.Text=Language.Translate("Tilaushakulomake", "check_kasitelty");
			button_hae.Text=Language.Translate("Tilaushakulomake","button_hae");
			button_lahetetyiksi.Text=Language.Translate("Tilaushakulomake","button_lahetetyiksi");
			button_tulosta.Text=Language.Translate("Tilaushakulomake","button_tulosta");
			button_poista.Text=Language.Translate("Tilaushakulomake","button_poista");
			button_nayta.Text=Language.Translate("Tilaushakulomake","button_nayta");
			button_sulje.Text=Language.Translate("Tilaushakulomake","button_sulje");
			button_valitse_kaikki.Text=Language.Translate("Tilaushakulomake","button_valitse_kaikki");
			buttonPoistaValinnat.Text=Language.Translate("Tilaushakulomake","button_poista_valinnat");
			button_yhteenveto.Text=Language.Translate("Tilaushakulomake","button_yhteenveto");
			buttonPdf.Text=Language.Translate("Tilaushakulomake","button_pdf");
			buttonMail.Text=Language.Translate("Tilaushakulomake","button_email");
			dataGridView1.Columns["Column_paiva"].HeaderText= Language.Translate("Tilaushakulomake","column_paiva");
			dataGridView1.Columns["Column_lasku_nro"].HeaderText= Language.Translate("Tilaushakulomake","column_laskun_nro");
			dataGridView1.Columns["Column_veroton"].HeaderText= Language.Translate("Tilaushakulomake","column_veroton");
			dataGridView1.Columns["Column_summa"].HeaderText= Language.Translate("Tilaushakulomake","column_summa");
			dataGridView1.Columns["Column_asiakas"].HeaderText= Language.Translate("Tilaushakulomake","column_asiakas");
			dataGridView1.Columns["Column_maksaja"].HeaderText= Language.Translate("Tilaushakulomake","column_maksaja");
			dataGridView1.Columns["Column_lahetystapa"].HeaderText= Language.Translate("Tilaushakulomake","column_lahetystapa");
			dataGridView1.Columns["Column_lahetetty"].HeaderText= Language.Translate("Tilaushakulomake","column_lahetetty");
			dataGridView1.Columns["Column_valinta"].HeaderText= Language.Translate("Tilaushakulomake","column_valinta");
			dataGridView1.Columns["tilattu"].HeaderText= Language.Translate("Tilaushakulomake","column_kasitelty");
			
			// Index 0 is always the "no" entry and index 1 the "yes" entry; suoritaHaku tests
			// SelectedIndex==0 as "no", so this order must be kept.
			comboLahetetyt.Items.Add(Language.Translate("Yleiset","ei"));
			comboLahetetyt.Items.Add(Language.Translate("Yleiset","kylla"));
			comboLahetetyt.SelectedIndex=0;
			
			comboTilatut.Items.Add(Language.Translate("Yleiset","ei"));
			comboTilatut.Items.Add(Language.Translate("Yleiset","kylla"));
			comboTilatut.SelectedIndex=0;
			
			toolTip1.SetToolTip(pictureCsv, Language.Translate("Tilaushakulomake","tooltip_csv"));
			toolTip1.SetToolTip(label_haku_ohje, Language.Translate("Tilaushakulomake","tooltip_haku_lisavalinnat"));
			toolTip1.SetToolTip(text_haku, Language.Translate("Tilaushakulomake","tooltip_haku_lisavalinnat"));
			// The menu item names the action a click would take: while address search is on it
			// offers to turn it off, otherwise to turn it on.
			if (AppSettings.Lomake_hae_myos_osoitteesta)
				haeosoitteestaToolStripMenuItem.Text=Language.Translate("Tilaushakulomake","ala_hae_osoitteesta");
			else
				haeosoitteestaToolStripMenuItem.Text=Language.Translate("Tilaushakulomake","hae_osoitteesta");
		}
		
		/// <summary>
		/// Queries orders through the DAO, loads their product rows, then clears the grid and adds
		/// only the orders that pass the filters below. If any DAO call throws, the error is logged
		/// and shown, and the grid is left unchanged.
		/// </summary>
		private void suoritaHaku() {
			List<Tilaus> loydetyt;
			try {
				ITilausDAO dao = SessionManager.annaTilausDAO();
				if (checkAikavali.Checked) {
					// The end date is taken at midnight and moved forward 23*60+59 = 1439 minutes,
					// so an end date at 00:00 becomes 23:59 of the same day and that day is
					// included.
					loydetyt=dao.annaValilta(text_haku.Text.Trim(),date_alku.Value.Date,date_loppu.Value.Date.AddMinutes(23*60+59));
				} else {
					loydetyt=dao.haeHakusanalla(text_haku.Text.Trim());
				}
				// The product query runs only when orders were found; with zero results rivit is
				// left as it was, and no rows are added to the grid.
				if (loydetyt.Count>0) {
					ITilattuTuoteDAO tuoteDAO = SessionManager.annaTilattuTuoteDAO();
					rivit=tuoteDAO.haeTilauksilla(loydetyt);
				}
			} catch (Exception tarjouksetException) {
				log.Error(tarjouksetException.ToString());
				ErrorDialog virhe = new ErrorDialog(tarjouksetException);
				virhe.ShowDialog();
				return;
			}
			dataGridView1.Rows.Clear();
			
			// Filtering is done here, after the query: orders with a nonzero Poistettu are always
			// skipped, and the two status filters apply only while their checkboxes are ticked.
			foreach (Tilaus tarjous in loydetyt) {
				if (tarjous.Poistettu!=0) continue;
				
				// Sent filter: combo index 0 keeps only orders with Lahetetty 0, and index 1 keeps
				// only those with a nonzero Lahetetty.
				if (check_lahetetyt.Checked) {
					if (comboLahetetyt.SelectedIndex==0 && tarjous.Lahetetty != 0) continue;
					if (comboLahetetyt.SelectedIndex!=0 && tarjous.Lahetetty == 0) continue;
				}

				// Handled filter treats Tila 2 as handled: index 0 keeps orders whose Tila is
				// anything but 2, and index 1 keeps only Tila 2.
				if (check_tilatut.Checked) {
					if (comboTilatut.SelectedIndex==0 && tarjous.Tila == 2) 
						continue;
					if (comboTilatut.SelectedIndex!=0 && tarjous.Tila != 2) 
						continue;
				}
				lisaaGridiin(tarjous);
			}
		}
		
		/// <summary>
		/// Appends one grid row for an order. The hidden Column_tarjous cell stores the Tilaus
		/// object itself, which every action later recovers with "as Tilaus".
		/// </summary>
		private void lisaaGridiin(Tilaus tarjous) {
			DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
			rivi.Cells["Column_tarjous"].Value=tarjous;
			rivi.Cells["Column_paiva"].Value=tarjous.Paivamaara;
			rivi.Cells["Column_lasku_nro"].Value=tarjous.annaNaytettavaId();
			// The whole rivit list is passed for both the tax-free and the total sum.
			double veroton = tarjous.kokonaisSummaVeroton(rivit);
			rivi.Cells["Column_veroton"].Value=veroton;
			double summa = tarjous.kokonaisSumma(rivit);
			rivi.Cells["Column_summa"].Value=summa;
			
			// Each added row makes one customer lookup, plus a second one when the order has a
			// payer.
			IAsiakasDAO dao = SessionManager.GetCustomerDao();
			Asiakas asiakas = dao.annaIdlla(tarjous.Asiakas_id);
			if (asiakas == null) {
				rivi.Cells["Column_asiakas"].Value="";
			} else {
				rivi.Cells["Column_asiakas"].Value=asiakas;
			}
			
			// A Maksaja_id of 0 or -1 both mean no payer: no lookup is made and the cell stays
			// blank.
			Asiakas maksaja = null;
			if (tarjous.Maksaja_id!=0 && tarjous.Maksaja_id!=-1)
				maksaja = dao.annaIdlla(tarjous.Maksaja_id);
			
			if (maksaja != null) {
				rivi.Cells["Column_maksaja"].Value=maksaja;
			} else {
				rivi.Cells["Column_maksaja"].Value="";
			}
			
			// The translation key is built from the number, so Lahetystapa 2 looks up
			// "lahetystapa_2" in the Laskulomake section.
			rivi.Cells["Column_lahetystapa"].Value=
				Language.Translate("Laskulomake","lahetystapa_"+tarjous.Lahetystapa);
			
			rivi.Cells["Column_lahetetty"].Value = tarjous.Lahetetty==0?Language.Translate("Yleiset","ei"):Language.Translate("Yleiset","kylla");
			// Shows "yes" only for Tila 2, the same test the handled filter uses.
			rivi.Cells["tilattu"].Value = tarjous.Tila != 2?Language.Translate("Yleiset","ei"):Language.Translate("Yleiset","kylla");
			// The checkbox cell starts as the string "False", which Convert.ToBoolean reads as
			// false when the actions scan for ticked rows.
			rivi.Cells["Column_valinta"].Value="False";
		}
		#region napit
		void Button_haeClick(object sender, EventArgs e)
		{
			suoritaHaku();
		}
		
		void Button_suljeClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void Button_naytaClick(object sender, EventArgs e)
		{
			// The grid has MultiSelect off, so at most one row is selected; nothing happens when
			// none is selected.
			if (dataGridView1.SelectedRows.Count==1) {
				Tilaus tarjous = dataGridView1.SelectedRows[0].Cells["Column_tarjous"].Value as Tilaus;
				if (tarjous != null) {
					Tilauslomake lomake = new Tilauslomake(tarjous);
					lomake.MdiParent=SessionManager.GetMainForm();
					lomake.ShowCascaded();
				}
			}
		}
		
		/// <summary>
		/// Sets Lahetetty to 1 on each ticked order and saves the orders one by one. The first save
		/// that throws ends the loop, so rows before it stay saved and updated and rows after it
		/// are not touched.
		/// </summary>
		void Button_lahetetyiksiClick(object sender, EventArgs e)
		{
			ITilausDAO dao = SessionManager.annaTilausDAO();
			foreach (DataGridViewRow rivi in dataGridView1.Rows) {
				if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value) ) {
					Tilaus tarjous=(rivi.Cells["Column_tarjous"].Value as Tilaus);
					if (tarjous!=null) {
						tarjous.Lahetetty=1;
						try {
							dao.paivita(tarjous);
						} catch (Exception tarjoustenPoistoException) {
							log.Error(tarjoustenPoistoException.ToString());
							ErrorDialog virhe = new ErrorDialog(tarjoustenPoistoException);
							virhe.ShowDialog();
							return;
						}
						rivi.Cells["Column_lahetetty"].Value=Language.Translate("Yleiset","kylla");
					}
				}
			}
		}
		
		/// <summary>
		/// Gathers the ticked orders into the print queue and does nothing if none are ticked.
		/// Printing starts only if the print dialog returns OK.
		/// </summary>
		void Button_tulostaClick(object sender, EventArgs e)
		{
			tulostettavat.Clear();
			foreach (DataGridViewRow rivi in dataGridView1.Rows) {
				if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value) ) {
					Tilaus tarjous=rivi.Cells["Column_tarjous"].Value as Tilaus;
					if (tarjous!=null) {
						tulostettavat.Add(tarjous);
					}
				}
			}
			if (tulostettavat.Count==0) return;
			tulostettava=0;
			// The first order's page counters are reset so that its own print code starts from its
			// first page.
			tulostettavat[tulostettava].TulostusSivu=0;
			tulostettavat[tulostettava].TapahtumiaTulostettu=0;
			PrintDocument printDoc = new PrintDocument();
			printDoc.PrintPage+= new PrintPageEventHandler(this.tulostaTarjoukset);
			PrintDialog printDlg = new PrintDialog();
			printDlg.Document=printDoc;
			if (printDlg.ShowDialog()==DialogResult.OK)
				printDoc.Print();
		}
		
		/// <summary>
		/// Runs once per printed page. Tilaus.tulostaTilaus draws the current order's page and sets
		/// HasMorePages while that order continues. When the order ends and more remain, the
		/// handler moves to the next order, resets its counters and forces another page. Example
		/// with three orders where the first needs two pages: calls 1 and 2 print order 0, call 3
		/// prints order 1, and call 4 prints order 2, after which HasMorePages stays false and the
		/// job ends.
		/// </summary>
		void tulostaTarjoukset(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
			Tilaus tarjous = tulostettavat[tulostettava];
			IAsiakasDAO dao = SessionManager.GetCustomerDao();
			Asiakas maksaja = null;
			if (tarjous.Maksaja_id!=0 && tarjous.Maksaja_id != -1) {
				maksaja = dao.annaIdlla(tarjous.Maksaja_id);
			}
			// A placeholder customer with a fixed name is used when the lookup finds nobody, so
			// the page still prints.
			Asiakas asiakas = dao.annaIdlla(tarjous.Asiakas_id);
			if (asiakas == null) {
				asiakas=new Asiakas();
				asiakas.Etunimi="EI LÖYDY";
				asiakas.Sukunimi="ASIAKASTA";
			}
			// Only this order's product rows are printed, and those with Poistettu 1 are left out.
			List<TilattuTuote> tuotteet = new List<TilattuTuote>();
			foreach (TilattuTuote rivi in rivit) {
				if (rivi.Poistettu==1) continue;
				if (rivi.Tilaus_id!=tarjous.Id) continue;
				tuotteet.Add(rivi);
			}
			tarjous.tulostaTilaus(e, asiakas, maksaja, tuotteet);
			
			if (!e.HasMorePages && tulostettava<tulostettavat.Count-1) {
				tulostettava++;
				tulostettavat[tulostettava].TulostusSivu=0;
				tulostettavat[tulostettava].TapahtumiaTulostettu=0;
				e.HasMorePages=true;
			}
		}
		
		/// <summary>
		/// A soft delete: it asks for confirmation showing the count, sets Poistettu to 1 on each
		/// order and saves it, then reruns the search, which skips deleted orders. A failed save
		/// stops the loop and skips the refresh.
		/// </summary>
		void Button_poistaClick(object sender, EventArgs e)
		{
			List<Tilaus> poistettavat = new List<Tilaus>();
			foreach (DataGridViewRow rivi in dataGridView1.Rows) {
				if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value) ) {
					Tilaus tarjous=rivi.Cells["Column_tarjous"].Value as Tilaus;
					if (tarjous!=null) {
						poistettavat.Add(tarjous);
					}
				}
			}
			if (poistettavat.Count==0) return;
			MessageBoxEx msgBox = SessionManager.CreateQuestionBox();
			msgBox.Caption=Language.Translate("Tilaushakulomake","poisto_otsikko");
			// The question text is poisto_1, then the number of selected orders, then poisto_2.
			msgBox.Text=Language.Translate("Tilaushakulomake","poisto_1")+poistettavat.Count+Language.Translate("Tilaushakulomake","poisto_2");
			// Show returns the chosen answer as a string; only "ei" cancels, and any other answer
			// goes on to delete.
			if (msgBox.Show()=="ei") {
				return;
			}
			ITilausDAO dao = SessionManager.annaTilausDAO();
			foreach (Tilaus tarjous in poistettavat) {
				try {
					tarjous.Poistettu=1;
					dao.paivita(tarjous);
				} catch (Exception tarjoustenPoistoException) {
					log.Error(tarjoustenPoistoException.ToString());
					ErrorDialog virhe = new ErrorDialog(tarjoustenPoistoException);
					virhe.ShowDialog();
					return;
				}
			}
			// The refresh uses the search fields, so a form opened with a given list shows search
			// results after a delete.
			suoritaHaku();
		}
		
		void DataGridView1CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A RowIndex of -1 is a header double-click and is ignored; otherwise this opens the
			// order like the show button does.
			if (e.RowIndex>=0 && e.RowIndex<dataGridView1.Rows.Count) {
				Tilaus tarjous = dataGridView1.Rows[e.RowIndex].Cells["Column_tarjous"].Value as Tilaus;
				if (tarjous != null) {
					Tilauslomake lomake = new Tilauslomake(tarjous);
					lomake.MdiParent=SessionManager.GetMainForm();
					lomake.ShowCascaded();
				}
			}
		}
		
		/// <summary>
		/// With a given list, it loads product rows for those orders and adds every one of them
		/// with no status or deleted filtering. With no list, it runs a normal search.
		/// </summary>
		void TilaushakulomakeShown(object sender, EventArgs e)
		{
			if (liitettavat != null) {
				try {
					if (liitettavat.Count>0) {
						ITilattuTuoteDAO dao = SessionManager.annaTilattuTuoteDAO();
						rivit=dao.haeTilauksilla(liitettavat);
					}
				} catch (Exception tarjouksetException) {
					log.Error(tarjouksetException.ToString());
					ErrorDialog virhe = new ErrorDialog(tarjouksetException);
					virhe.ShowDialog();
					return;
				}
				
				foreach (Tilaus tarjous in liitettavat) {
					lisaaGridiin(tarjous);
				}
			} else {
				suoritaHaku();
			}
		}

		void Button_valitse_kaikkiClick(object sender, EventArgs e)
		{
			foreach (DataGridViewRow rivi in dataGridView1.Rows) {
				rivi.Cells["Column_valinta"].Value=true;
			}
		}
		
		void Button_yhteenvetoClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Luo tilauksista, merkitsee lähetetyiksi ja päivittää gridissä lähetetyiksi merkityt.
		/// pdf
		/// </summary>
		/// <param name="postita">
		/// Jos true vaaditaan että kaikille on laitettu sähköpostiosoite.
		/// </param>
		/// <returns>
		/// null, jos yhtään tilausta ei ole valittu tai lähetys keskeytyi.
		/// </returns>
		string[,] luoXpsPdf(bool postita) {
			
			// Rebuilds the queue from the ticked rows, in grid order.
			tulostettavat.Clear();
			foreach (DataGridViewRow rivi in dataGridView1.Rows) {
				if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value) ) {
					Tilaus tarjous=rivi.Cells["Column_tarjous"].Value as Tilaus;
					tulostettavat.Add(tarjous);
				}
			}
			if (tulostettavat.Count==0) return null;
			// When sending by mail, every order needs an address containing '@'. The first order
			// without one shows a message with its id and ends the method before anything is
			// marked or saved.
			if (postita) {
				foreach (Tilaus tarjous in tulostettavat) {
					if (tarjous.annaSahkoposti().IndexOf('@')<0) {
						MessageBoxEx msgBox = SessionManager.CreateMessageBox();
						msgBox.Caption=Language.Translate("Tilaushakulomake","mail_ei_mailia_otsikko");
						msgBox.Text=Language.Translate("Tilaushakulomake","mail_ei_mailia_1")+tarjous.annaNaytettavaId()+Language.Translate("Tilaushakulomake","mail_ei_mailia_2");
						msgBox.Show();
						return null;
					}
				}
			}
			// All queued orders are marked sent and saved before the document is built, and the
			// sent cell of each ticked row is updated. A failure logs the error, shows it and
			// returns null.
			try {
				ITilausDAO dao = SessionManager.annaTilausDAO();
				foreach (Tilaus tarjous in tulostettavat) {
					tarjous.Lahetetty=1;
					dao.paivita(tarjous);
				}
				foreach (DataGridViewRow rivi in dataGridView1.Rows) {
					if (Convert.ToBoolean(rivi.Cells["Column_valinta"].Value) ) {
						rivi.Cells["Column_lahetetty"].Value=Language.Translate("Yleiset","kylla");
					}
				}
			} catch (Exception tarjoustenPoistoException) {
				log.Error(tarjoustenPoistoException.ToString());
				ErrorDialog virhe = new ErrorDialog(tarjoustenPoistoException);
				virhe.ShowDialog();
				return null;
			}
			// Passes the queue, the shared product rows and the mail flag to Tilaus.luoXpsPdf and
			// returns its result.
			return Tilaus.luoXpsPdf(tulostettavat, rivit,postita);
		}
		
		void ButtonPdfClick(object sender, EventArgs e)
		{
			// The access check comes first; without access a message is shown and nothing is
			// created or marked.
			if (!ConnectionState.HasAccess) {SessionManager.NaytaEiOikeuksiaMessageBox(); return;}
			luoXpsPdf(false);
		}
		
		void ButtonMailClick(object sender, EventArgs e)
		{
					if (!ConnectionState.HasAccess) {SessionManager.NaytaEiOikeuksiaMessageBox(); return;}
			// The email form opens only for a non-null result and gets the same MDI parent as this
			// form.
			string[,] arr =luoXpsPdf(true);
			if (arr!=null) {
				EmailSendForm lomake = new EmailSendForm(arr,EmailSendForm.Toiminnot.TilaustenLahetys);
				lomake.MdiParent=this.MdiParent;
				lomake.ShowCascaded();
			}
		}
		#endregion

		void ButtonPoistaValinnatClick(object sender, EventArgs e)
		{
			foreach (DataGridViewRow rivi in dataGridView1.Rows) {
				rivi.Cells["Column_valinta"].Value=false;
			}
		}
		
		void Check_lahetetytCheckedChanged(object sender, EventArgs e)
		{
			// The combo is usable only while its filter is ticked; both combos start disabled in
			// InitializeComponent.
			comboLahetetyt.Enabled=check_lahetetyt.Checked;
		}
		
		/// <summary>
		/// Exports only the ticked rows, passing their grid indices to
		/// AppHelpers.DataGridViewCSVTiedostiin. A row whose checkbox value cannot be converted is
		/// silently left out. Any exception from the dialog or the write shows a general CSV error
		/// message.
		/// </summary>
		void ButtonCsvClick(object sender, EventArgs e)
		{
			try {
				
				List<int> rows = new List<int>();
				
				for (int i = 0; i < dataGridView1.Rows.Count; ++i) {
					try {
						if (Convert.ToBoolean(dataGridView1.Rows[i].Cells["Column_valinta"].Value) ) {
							rows.Add(i);
						}
					} catch (Exception) {
						
					}
				}
				
				SaveFileDialog tallenna = new SaveFileDialog();
				tallenna.RestoreDirectory = true;
				tallenna.Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
				if (tallenna.ShowDialog()==DialogResult.OK) {
					AppHelpers.DataGridViewCSVTiedostiin(dataGridView1,tallenna.FileName,rows);
					MessageBoxEx msgBox = SessionManager.CreateMessageBox();
					msgBox.Text = string.Format(Language.Translate("Tilaushakulomake", "csv_onnistui"),tallenna.FileName);
					msgBox.Caption = Language.Translate("Tilaushakulomake","csv_otsikko");
					msgBox.Show();
				}
			} catch (Exception e2) {
				log.Error(e2.ToString());
				MessageBoxEx msgBox = SessionManager.CreateMessageBox();
				msgBox.Text = Language.Translate("Tilaushakulomake", "csv_virhe");
				msgBox.Caption = Language.Translate("Tilaushakulomake","csv_otsikko");
				msgBox.Show();
			}
		}
		
		void Check_tilatutCheckedChanged(object sender, EventArgs e)
		{
			comboTilatut.Enabled = check_tilatut.Checked;
		}
		
		void HaeosoitteestaToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Flips the address-search setting, saves it straight away, and relabels the menu item
			// to match the new value.
			AppSettings.Lomake_hae_myos_osoitteesta=!AppSettings.Lomake_hae_myos_osoitteesta;
			AppSettings.SaveSettings();
			if (AppSettings.Lomake_hae_myos_osoitteesta)
				haeosoitteestaToolStripMenuItem.Text=Language.Translate("Tilaushakulomake","ala_hae_osoitteesta");
			else
				haeosoitteestaToolStripMenuItem.Text=Language.Translate("Tilaushakulomake","hae_osoitteesta");
		}
		
		/// <summary>
		/// A checkbox cell keeps its new value in edit state until committed. Committing on every
		/// dirty change makes a tick visible in Value at once, so a button clicked right after
		/// ticking sees it.
		/// </summary>
		void DataGridView1CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (dataGridView1.CurrentCell != null && dataGridView1.CurrentCell.GetType() == typeof(DataGridViewCheckBoxCell))
        	{
				dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}
		
		/// <summary>
		/// Disposes the components container, which holds the context menu and tooltip, before the
		/// base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Tilaushakulomake));
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column_tarjous = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_paiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_lasku_nro = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_veroton = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_summa = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_asiakas = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_maksaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_lahetystapa = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_lahetetty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tilattu = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column_valinta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.group_haku = new System.Windows.Forms.GroupBox();
			this.comboTilatut = new System.Windows.Forms.ComboBox();
			this.check_tilatut = new System.Windows.Forms.CheckBox();
			this.comboLahetetyt = new System.Windows.Forms.ComboBox();
			this.label_haku_ohje = new System.Windows.Forms.Label();
			this.contextHakuValinnat = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.haeosoitteestaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkAikavali = new System.Windows.Forms.CheckBox();
			this.button_hae = new System.Windows.Forms.Button();
			this.check_lahetetyt = new System.Windows.Forms.CheckBox();
			this.label_vali = new System.Windows.Forms.Label();
			this.date_loppu = new System.Windows.Forms.DateTimePicker();
			this.date_alku = new System.Windows.Forms.DateTimePicker();
			this.text_haku = new System.Windows.Forms.TextBox();
			this.group_muokkaa = new System.Windows.Forms.GroupBox();
			this.pictureCsv = new System.Windows.Forms.PictureBox();
			this.buttonMail = new System.Windows.Forms.Button();
			this.button_yhteenveto = new System.Windows.Forms.Button();
			this.buttonPdf = new System.Windows.Forms.Button();
			this.button_lahetetyiksi = new System.Windows.Forms.Button();
			this.button_tulosta = new System.Windows.Forms.Button();
			this.button_poista = new System.Windows.Forms.Button();
			this.button_nayta = new System.Windows.Forms.Button();
			this.button_sulje = new System.Windows.Forms.Button();
			this.button_valitse_kaikki = new System.Windows.Forms.Button();
			this.buttonPoistaValinnat = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.group_haku.SuspendLayout();
			this.contextHakuValinnat.SuspendLayout();
			this.group_muokkaa.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).BeginInit();
			this.SuspendLayout();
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
									this.Column_tarjous,
									this.Column_paiva,
									this.Column_lasku_nro,
									this.Column_veroton,
									this.Column_summa,
									this.Column_asiakas,
									this.Column_maksaja,
									this.Column_lahetystapa,
									this.Column_lahetetty,
									this.tilattu,
									this.Column_valinta});
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(840, 276);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellDoubleClick);
			this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView1CurrentCellDirtyStateChanged);
			// 
			// Column_tarjous
			// 
			this.Column_tarjous.HeaderText = "Column1";
			this.Column_tarjous.Name = "Column_tarjous";
			this.Column_tarjous.ReadOnly = true;
			this.Column_tarjous.Visible = false;
			// 
			// Column_paiva
			// 
			dataGridViewCellStyle1.Format = "d";
			dataGridViewCellStyle1.NullValue = null;
			this.Column_paiva.DefaultCellStyle = dataGridViewCellStyle1;
			this.Column_paiva.FillWeight = 75F;
			this.Column_paiva.HeaderText = "paivamaara";
			this.Column_paiva.Name = "Column_paiva";
			this.Column_paiva.ReadOnly = true;
			// 
			// Column_lasku_nro
			// 
			this.Column_lasku_nro.HeaderText = "lasku nro";
			this.Column_lasku_nro.Name = "Column_lasku_nro";
			this.Column_lasku_nro.ReadOnly = true;
			// 
			// Column_veroton
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.Format = "N2";
			dataGridViewCellStyle2.NullValue = null;
			this.Column_veroton.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column_veroton.FillWeight = 75F;
			this.Column_veroton.HeaderText = "veroton";
			this.Column_veroton.Name = "Column_veroton";
			this.Column_veroton.ReadOnly = true;
			// 
			// Column_summa
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.Format = "N2";
			dataGridViewCellStyle3.NullValue = null;
			this.Column_summa.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column_summa.FillWeight = 75F;
			this.Column_summa.HeaderText = "summa";
			this.Column_summa.Name = "Column_summa";
			this.Column_summa.ReadOnly = true;
			// 
			// Column_asiakas
			// 
			this.Column_asiakas.HeaderText = "asiakas";
			this.Column_asiakas.Name = "Column_asiakas";
			this.Column_asiakas.ReadOnly = true;
			// 
			// Column_maksaja
			// 
			this.Column_maksaja.HeaderText = "maksaja";
			this.Column_maksaja.Name = "Column_maksaja";
			this.Column_maksaja.ReadOnly = true;
			// 
			// Column_lahetystapa
			// 
			this.Column_lahetystapa.HeaderText = "lahetystapa";
			this.Column_lahetystapa.Name = "Column_lahetystapa";
			this.Column_lahetystapa.ReadOnly = true;
			// 
			// Column_lahetetty
			// 
			this.Column_lahetetty.FillWeight = 75F;
			this.Column_lahetetty.HeaderText = "lahetetty";
			this.Column_lahetetty.Name = "Column_lahetetty";
			this.Column_lahetetty.ReadOnly = true;
			// 
			// tilattu
			// 
			this.tilattu.HeaderText = "tilattu";
			this.tilattu.Name = "tilattu";
			this.tilattu.ReadOnly = true;
			// 
			// Column_valinta
			// 
			this.Column_valinta.FillWeight = 75F;
			this.Column_valinta.HeaderText = "valinta";
			this.Column_valinta.Name = "Column_valinta";
			// 
			// group_haku
			// 
			this.group_haku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.group_haku.BackColor = System.Drawing.Color.Lavender;
			this.group_haku.Controls.Add(this.comboTilatut);
			this.group_haku.Controls.Add(this.check_tilatut);
			this.group_haku.Controls.Add(this.comboLahetetyt);
			this.group_haku.Controls.Add(this.label_haku_ohje);
			this.group_haku.Controls.Add(this.checkAikavali);
			this.group_haku.Controls.Add(this.button_hae);
			this.group_haku.Controls.Add(this.check_lahetetyt);
			this.group_haku.Controls.Add(this.label_vali);
			this.group_haku.Controls.Add(this.date_loppu);
			this.group_haku.Controls.Add(this.date_alku);
			this.group_haku.Controls.Add(this.text_haku);
			this.group_haku.Location = new System.Drawing.Point(12, 294);
			this.group_haku.Name = "group_haku";
			this.group_haku.Size = new System.Drawing.Size(479, 137);
			this.group_haku.TabIndex = 1;
			this.group_haku.TabStop = false;
			this.group_haku.Text = "haku";
			// 
			// comboTilatut
			// 
			this.comboTilatut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTilatut.Enabled = false;
			this.comboTilatut.FormattingEnabled = true;
			this.comboTilatut.Location = new System.Drawing.Point(314, 61);
			this.comboTilatut.Name = "comboTilatut";
			this.comboTilatut.Size = new System.Drawing.Size(54, 21);
			this.comboTilatut.TabIndex = 13;
			// 
			// check_tilatut
			// 
			this.check_tilatut.Location = new System.Drawing.Point(138, 61);
			this.check_tilatut.Name = "check_tilatut";
			this.check_tilatut.Size = new System.Drawing.Size(104, 20);
			this.check_tilatut.TabIndex = 12;
			this.check_tilatut.Text = "nayta tilatut";
			this.check_tilatut.UseVisualStyleBackColor = true;
			this.check_tilatut.CheckedChanged += new System.EventHandler(this.Check_tilatutCheckedChanged);
			// 
			// comboLahetetyt
			// 
			this.comboLahetetyt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLahetetyt.Enabled = false;
			this.comboLahetetyt.FormattingEnabled = true;
			this.comboLahetetyt.Location = new System.Drawing.Point(314, 39);
			this.comboLahetetyt.Name = "comboLahetetyt";
			this.comboLahetetyt.Size = new System.Drawing.Size(54, 21);
			this.comboLahetetyt.TabIndex = 11;
			// 
			// label_haku_ohje
			// 
			this.label_haku_ohje.ContextMenuStrip = this.contextHakuValinnat;
			this.label_haku_ohje.Location = new System.Drawing.Point(6, 43);
			this.label_haku_ohje.Name = "label_haku_ohje";
			this.label_haku_ohje.Size = new System.Drawing.Size(126, 79);
			this.label_haku_ohje.TabIndex = 9;
			this.label_haku_ohje.Text = "hakuohje";
			this.label_haku_ohje.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// contextHakuValinnat
			// 
			this.contextHakuValinnat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.haeosoitteestaToolStripMenuItem});
			this.contextHakuValinnat.Name = "contextHakuValinnat";
			this.contextHakuValinnat.Size = new System.Drawing.Size(156, 48);
			// 
			// haeosoitteestaToolStripMenuItem
			// 
			this.haeosoitteestaToolStripMenuItem.Name = "haeosoitteestaToolStripMenuItem";
			this.haeosoitteestaToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.haeosoitteestaToolStripMenuItem.Text = "hae_osoitteesta";
			this.haeosoitteestaToolStripMenuItem.Click += new System.EventHandler(this.HaeosoitteestaToolStripMenuItemClick);
			// 
			// checkAikavali
			// 
			this.checkAikavali.Checked = true;
			this.checkAikavali.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAikavali.Location = new System.Drawing.Point(6, 13);
			this.checkAikavali.Name = "checkAikavali";
			this.checkAikavali.Size = new System.Drawing.Size(126, 24);
			this.checkAikavali.TabIndex = 8;
			this.checkAikavali.Text = "hae aikavalilta";
			this.checkAikavali.UseVisualStyleBackColor = true;
			// 
			// button_hae
			// 
			this.button_hae.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.button_hae.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_hae.Location = new System.Drawing.Point(375, 97);
			this.button_hae.Name = "button_hae";
			this.button_hae.Size = new System.Drawing.Size(93, 31);
			this.button_hae.TabIndex = 6;
			this.button_hae.Text = "hae";
			this.button_hae.UseVisualStyleBackColor = false;
			this.button_hae.Click += new System.EventHandler(this.Button_haeClick);
			// 
			// check_lahetetyt
			// 
			this.check_lahetetyt.Location = new System.Drawing.Point(138, 40);
			this.check_lahetetyt.Name = "check_lahetetyt";
			this.check_lahetetyt.Size = new System.Drawing.Size(152, 20);
			this.check_lahetetyt.TabIndex = 6;
			this.check_lahetetyt.Text = "nayta lahetetyt";
			this.check_lahetetyt.UseVisualStyleBackColor = true;
			this.check_lahetetyt.CheckedChanged += new System.EventHandler(this.Check_lahetetytCheckedChanged);
			// 
			// label_vali
			// 
			this.label_vali.Location = new System.Drawing.Point(296, 14);
			this.label_vali.Name = "label_vali";
			this.label_vali.Size = new System.Drawing.Size(12, 23);
			this.label_vali.TabIndex = 5;
			this.label_vali.Text = "-";
			this.label_vali.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// date_loppu
			// 
			this.date_loppu.Location = new System.Drawing.Point(314, 15);
			this.date_loppu.Name = "date_loppu";
			this.date_loppu.Size = new System.Drawing.Size(152, 20);
			this.date_loppu.TabIndex = 4;
			// 
			// date_alku
			// 
			this.date_alku.Location = new System.Drawing.Point(138, 15);
			this.date_alku.Name = "date_alku";
			this.date_alku.Size = new System.Drawing.Size(152, 20);
			this.date_alku.TabIndex = 3;
			// 
			// text_haku
			// 
			this.text_haku.ContextMenuStrip = this.contextHakuValinnat;
			this.text_haku.Location = new System.Drawing.Point(139, 103);
			this.text_haku.Name = "text_haku";
			this.text_haku.Size = new System.Drawing.Size(229, 20);
			this.text_haku.TabIndex = 2;
			// 
			// group_muokkaa
			// 
			this.group_muokkaa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Bottom)));
			this.group_muokkaa.BackColor = System.Drawing.Color.Lavender;
			this.group_muokkaa.Controls.Add(this.pictureCsv);
			this.group_muokkaa.Controls.Add(this.buttonMail);
			this.group_muokkaa.Controls.Add(this.button_yhteenveto);
			this.group_muokkaa.Controls.Add(this.buttonPdf);
			this.group_muokkaa.Controls.Add(this.button_lahetetyiksi);
			this.group_muokkaa.Controls.Add(this.button_tulosta);
			this.group_muokkaa.Controls.Add(this.button_poista);
			this.group_muokkaa.Location = new System.Drawing.Point(501, 294);
			this.group_muokkaa.Name = "group_muokkaa";
			this.group_muokkaa.Size = new System.Drawing.Size(186, 137);
			this.group_muokkaa.TabIndex = 2;
			this.group_muokkaa.TabStop = false;
			this.group_muokkaa.Text = "muokkaa valittuja";
			// 
			// pictureCsv
			// 
			this.pictureCsv.Image = ((System.Drawing.Image)(resources.GetObject("pictureCsv.Image")));
			this.pictureCsv.Location = new System.Drawing.Point(15, 101);
			this.pictureCsv.Name = "pictureCsv";
			this.pictureCsv.Size = new System.Drawing.Size(24, 24);
			this.pictureCsv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureCsv.TabIndex = 9;
			this.pictureCsv.TabStop = false;
			this.pictureCsv.Click += new System.EventHandler(this.ButtonCsvClick);
			// 
			// buttonMail
			// 
			this.buttonMail.Location = new System.Drawing.Point(92, 44);
			this.buttonMail.Name = "buttonMail";
			this.buttonMail.Size = new System.Drawing.Size(78, 23);
			this.buttonMail.TabIndex = 5;
			this.buttonMail.Text = "mail";
			this.buttonMail.UseVisualStyleBackColor = true;
			this.buttonMail.Click += new System.EventHandler(this.ButtonMailClick);
			// 
			// button_yhteenveto
			// 
			this.button_yhteenveto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_yhteenveto.Location = new System.Drawing.Point(92, 101);
			this.button_yhteenveto.Name = "button_yhteenveto";
			this.button_yhteenveto.Size = new System.Drawing.Size(78, 27);
			this.button_yhteenveto.TabIndex = 5;
			this.button_yhteenveto.Text = "yhteenveto";
			this.button_yhteenveto.UseVisualStyleBackColor = true;
			this.button_yhteenveto.Visible = false;
			this.button_yhteenveto.Click += new System.EventHandler(this.Button_yhteenvetoClick);
			// 
			// buttonPdf
			// 
			this.buttonPdf.Location = new System.Drawing.Point(14, 43);
			this.buttonPdf.Name = "buttonPdf";
			this.buttonPdf.Size = new System.Drawing.Size(75, 23);
			this.buttonPdf.TabIndex = 4;
			this.buttonPdf.Text = "pdf";
			this.buttonPdf.UseVisualStyleBackColor = true;
			this.buttonPdf.Click += new System.EventHandler(this.ButtonPdfClick);
			// 
			// button_lahetetyiksi
			// 
			this.button_lahetetyiksi.Location = new System.Drawing.Point(14, 15);
			this.button_lahetetyiksi.Name = "button_lahetetyiksi";
			this.button_lahetetyiksi.Size = new System.Drawing.Size(156, 23);
			this.button_lahetetyiksi.TabIndex = 2;
			this.button_lahetetyiksi.Text = "merkitse lahetetyiksi";
			this.button_lahetetyiksi.UseVisualStyleBackColor = true;
			this.button_lahetetyiksi.Click += new System.EventHandler(this.Button_lahetetyiksiClick);
			// 
			// button_tulosta
			// 
			this.button_tulosta.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.button_tulosta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_tulosta.Location = new System.Drawing.Point(14, 71);
			this.button_tulosta.Name = "button_tulosta";
			this.button_tulosta.Size = new System.Drawing.Size(75, 23);
			this.button_tulosta.TabIndex = 1;
			this.button_tulosta.Text = "tulosta";
			this.button_tulosta.UseVisualStyleBackColor = false;
			this.button_tulosta.Click += new System.EventHandler(this.Button_tulostaClick);
			// 
			// button_poista
			// 
			this.button_poista.BackColor = System.Drawing.Color.Red;
			this.button_poista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_poista.Location = new System.Drawing.Point(92, 71);
			this.button_poista.Name = "button_poista";
			this.button_poista.Size = new System.Drawing.Size(78, 23);
			this.button_poista.TabIndex = 0;
			this.button_poista.Text = "poista";
			this.button_poista.UseVisualStyleBackColor = false;
			this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
			// 
			// button_nayta
			// 
			this.button_nayta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_nayta.BackColor = System.Drawing.Color.Lime;
			this.button_nayta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_nayta.Location = new System.Drawing.Point(693, 362);
			this.button_nayta.Name = "button_nayta";
			this.button_nayta.Size = new System.Drawing.Size(159, 34);
			this.button_nayta.TabIndex = 3;
			this.button_nayta.Text = "nayta";
			this.button_nayta.UseVisualStyleBackColor = false;
			this.button_nayta.Click += new System.EventHandler(this.Button_naytaClick);
			// 
			// button_sulje
			// 
			this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.button_sulje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_sulje.Location = new System.Drawing.Point(693, 398);
			this.button_sulje.Name = "button_sulje";
			this.button_sulje.Size = new System.Drawing.Size(159, 34);
			this.button_sulje.TabIndex = 4;
			this.button_sulje.Text = "sulje";
			this.button_sulje.UseVisualStyleBackColor = false;
			this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
			// 
			// button_valitse_kaikki
			// 
			this.button_valitse_kaikki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_valitse_kaikki.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.button_valitse_kaikki.Location = new System.Drawing.Point(777, 294);
			this.button_valitse_kaikki.Name = "button_valitse_kaikki";
			this.button_valitse_kaikki.Size = new System.Drawing.Size(75, 38);
			this.button_valitse_kaikki.TabIndex = 6;
			this.button_valitse_kaikki.Text = "valitse kaikki";
			this.button_valitse_kaikki.UseVisualStyleBackColor = true;
			this.button_valitse_kaikki.Click += new System.EventHandler(this.Button_valitse_kaikkiClick);
			// 
			// buttonPoistaValinnat
			// 
			this.buttonPoistaValinnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPoistaValinnat.Location = new System.Drawing.Point(693, 294);
			this.buttonPoistaValinnat.Name = "buttonPoistaValinnat";
			this.buttonPoistaValinnat.Size = new System.Drawing.Size(75, 38);
			this.buttonPoistaValinnat.TabIndex = 8;
			this.buttonPoistaValinnat.Text = "poista valinnat";
			this.buttonPoistaValinnat.UseVisualStyleBackColor = true;
			this.buttonPoistaValinnat.Click += new System.EventHandler(this.ButtonPoistaValinnatClick);
			// 
			// Tilaushakulomake
			// 
			this.AcceptButton = this.button_hae;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(864, 444);
			this.Controls.Add(this.buttonPoistaValinnat);
			this.Controls.Add(this.button_valitse_kaikki);
			this.Controls.Add(this.button_sulje);
			this.Controls.Add(this.button_nayta);
			this.Controls.Add(this.group_muokkaa);
			this.Controls.Add(this.group_haku);
			this.Controls.Add(this.dataGridView1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(880, 300);
			this.Name = "Tilaushakulomake";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Tilaushakulomake";
			this.Shown += new System.EventHandler(this.TilaushakulomakeShown);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.group_haku.ResumeLayout(false);
			this.group_haku.PerformLayout();
			this.contextHakuValinnat.ResumeLayout(false);
			this.group_muokkaa.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureCsv)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Container created in InitializeComponent for the context menu and tooltip; Dispose
		/// releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem haeosoitteestaToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextHakuValinnat;
		private System.Windows.Forms.DataGridViewTextBoxColumn tilattu;
		private System.Windows.Forms.CheckBox check_tilatut;
		private System.Windows.Forms.ComboBox comboTilatut;
		private System.Windows.Forms.PictureBox pictureCsv;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_lahetystapa;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_lasku_nro;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_veroton;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_maksaja;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_summa;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column_valinta;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_lahetetty;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_asiakas;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_paiva;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column_tarjous;
		private System.Windows.Forms.ComboBox comboLahetetyt;
		private System.Windows.Forms.TextBox text_haku;
		private System.Windows.Forms.Button buttonPoistaValinnat;
		private System.Windows.Forms.Label label_haku_ohje;
		private System.Windows.Forms.CheckBox checkAikavali;
		private System.Windows.Forms.Button buttonPdf;
		private System.Windows.Forms.Button buttonMail;
		private System.Windows.Forms.Button button_yhteenveto;
		private System.Windows.Forms.Button button_valitse_kaikki;
		private System.Windows.Forms.Button button_sulje;
		private System.Windows.Forms.Button button_nayta;
		private System.Windows.Forms.Button button_poista;
		private System.Windows.Forms.Button button_tulosta;
		private System.Windows.Forms.Button button_lahetetyiksi;
		private System.Windows.Forms.GroupBox group_muokkaa;
		private System.Windows.Forms.CheckBox check_lahetetyt;
		private System.Windows.Forms.DateTimePicker date_alku;
		private System.Windows.Forms.DateTimePicker date_loppu;
		private System.Windows.Forms.Label label_vali;
		private System.Windows.Forms.Button button_hae;
		private System.Windows.Forms.GroupBox group_haku;
		private System.Windows.Forms.DataGridView dataGridView1;
	}
}
