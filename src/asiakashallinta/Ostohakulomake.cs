/*
 * Searches purchase invoices, shows them in the grid and totals what is still owed. A search looks
 * up invoices by the trimmed search text, within a date range if one is chosen. It then loads the
 * payments for those invoices, leaves out deleted ones and can filter on paid status. Each row
 * keeps its invoice object in a hidden column. The checkbox column picks rows for bulk actions:
 * paying the remaining balance or marking invoices deleted. After each action the search runs
 * again. The payments loaded by the last search are kept in a field that later actions read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Utils.MessageBoxExLib;

namespace asiakashallinta
{
	public partial class Ostohakulomake : CascadingForm
	{
		/// <summary>
		/// The order matters: paivitaTekstit fills the paid combo and sets its index before the
		/// first search reads it. The default range runs from 14 days before today to 14 days
		/// after.
		/// </summary>
		public Ostohakulomake()
		{
			InitializeComponent();
			paivitaTekstit();
			dateAlkaen.Value = DateTime.Now.AddDays(-14);
			datePaattyen.Value = DateTime.Now.AddDays(14);
			suoritaHaku();
		}
		
		private void paivitaTekstit()
		{
			this.Text = Language.Translate("Ostohakulomake","form_otsikko");
			groupHaku.Text = Language.Translate("Ostohakulomake","group_haku");
			groupValitut.Text = Language.Translate("Ostohakulomake","group_valitut");
			buttonHaku.Text = Language.Translate("Ostohakulomake","button_haku");
			buttonMaksetuksi.Text = Language.Translate("Ostohakulomake","button_maksetuksi");
			buttonNayta.Text = Language.Translate("Ostohakulomake","button_nayta");
			buttonPoistaValinnat.Text = Language.Translate("Ostohakulomake","button_poista_valinnat");
			buttonSulje.Text = Language.Translate("Ostohakulomake","button_sulje");
			buttonValitseKaikki.Text = Language.Translate("Ostohakulomake","button_valitse_kaikki");
			buttonPoista.Text = Language.Translate("Ostohakulomake","button_poista");
			labelMaksettavaaInfo.Text = Language.Translate("Ostohakulomake","label_maksettavaa");
			checkAikavali.Text = Language.Translate("Ostohakulomake","check_aikavali");
			checkMaksettu.Text = Language.Translate("Ostohakulomake","check_maksettu");
			radioErapaiva.Text = Language.Translate("Ostohakulomake","radio_erapaiva");
			radioPaivamaara.Text = Language.Translate("Ostohakulomake","radio_paivamaara");
			// Index 0 is the "no" entry and index 1 the "yes" entry, and suoritaHaku reads index 0
			// as "unpaid only". Items are appended, so calling this method twice would duplicate
			// them.
			comboMaksettu.Items.Add(Language.Translate("Yleiset","ei"));
			comboMaksettu.Items.Add(Language.Translate("Yleiset","kylla"));
			comboMaksettu.SelectedIndex = 0;
			ColumnPaiva.HeaderText = Language.Translate("Ostohakulomake","column_paivamaara");
			ColumnErapaiva.HeaderText = Language.Translate("Ostohakulomake","column_erapaiva");
			ColumnViitenro.HeaderText = Language.Translate("Ostohakulomake","column_viitenumero");
			ColumnSumma.HeaderText = Language.Translate("Ostohakulomake","column_summa");
			ColumnMaksettu.HeaderText = Language.Translate("Ostohakulomake","column_maksettu");
			ColumnSaaja.HeaderText = Language.Translate("Ostohakulomake","column_saaja");
			ColumnValinta.HeaderText = Language.Translate("Ostohakulomake","column_valinta");
		}
		
		private void lisaaGridiin(Ostolasku lasku, List<Ostomaksutapahtuma> maksut)
		{
			// The hidden ColumnOlio holds the invoice object itself, so handlers can get it back
			// from a row. ColumnValinta starts as false because the bulk handlers cast it straight
			// to bool.
			DataGridViewRow rivi = dataGridView1.Rows[dataGridView1.Rows.Add()];
			rivi.Cells["ColumnOlio"].Value = lasku;
			rivi.Cells["ColumnPaiva"].Value = lasku.Paivamaara;
			rivi.Cells["ColumnErapaiva"].Value = lasku.Erapaiva;
			rivi.Cells["ColumnViitenro"].Value = lasku.Viitenumero;
			rivi.Cells["ColumnSumma"].Value = lasku.Summa;
			rivi.Cells["ColumnMaksettu"].Value = lasku.maksettuSumma(maksut);
			rivi.Cells["ColumnSaaja"].Value = lasku.Saaja;
			rivi.Cells["ColumnValinta"].Value = false;
		}
		
		private void suoritaHaku()
		{
			// The grid is cleared before the query, so a failed search leaves it empty rather than
			// showing stale rows.
			dataGridView1.Rows.Clear();
			try
			{
				IOstolaskuDAO OstolaskuDAO = SessionManager.annaOstolaskuDAO();
				List<Ostolasku> laskut;
				if(checkAikavali.Checked)
				{
					// Adding 1439 minutes moves the end to 23:59 of the last day, so invoices
					// dated that day still match. For example, an end date of 10.3. becomes 10.3.
					// 23:59. radioErapaiva decides whether the range applies to the due date or
					// the invoice date.
					laskut = OstolaskuDAO.annaValilta(textHaku.Text.Trim(),dateAlkaen.Value.Date,
					                                  datePaattyen.Value.Date.AddMinutes(1439),
					                                  radioErapaiva.Checked);
				}
				else
				{
					laskut = OstolaskuDAO.haeHakusanalla(textHaku.Text.Trim());
				}
				decimal summa = 0;
				// Payments are fetched only when invoices were found, so with no results maksut
				// keeps whatever the previous search loaded.
				if(laskut.Count > 0)
				{
					IOstomaksutapahtumaDAO OstomaksutapahtumaDAO = SessionManager.annaOstomaksutapahtumaDAO();
					maksut = OstomaksutapahtumaDAO.haeOstolaskuilla(laskut);
					foreach(Ostolasku lasku in laskut) {
						if(lasku.Poistettu == 0)
						{
							// && binds tighter than ||. So the whole filter reads: filter off, or
							// "no" chosen and not fully paid, or "yes" chosen and fully paid.
							if(!checkMaksettu.Checked || // kaikki laskut etsittäessä
							   comboMaksettu.SelectedIndex == 0 && !lasku.maksettuKokonaan(maksut) || // maksamattomat
							   comboMaksettu.SelectedIndex != 0 && lasku.maksettuKokonaan(maksut)) // maksetut
							{
								lisaaGridiin(lasku,maksut);
								// Only the unpaid remainder of each shown row is added. For
								// example, Summa 100 with 40 paid adds 60.
								if(!lasku.maksettuKokonaan(maksut))
								      summa += lasku.Summa-lasku.maksettuSumma(maksut);
							}
						}
					}
				}
				// "f2" formats with the current culture's decimal separator.
				labelMaksettavaaArvo.Text = summa.ToString("f2") + " €";
			}
			catch(Exception e)
			{
				log.Error(e.ToString());
				new ErrorDialog(e).ShowDialog();
			}
		}
		
		private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Ostohakulomake));
		/// <summary>
		/// Payments for the invoices of the last non-empty search, used by both bulk actions.
		/// </summary>
		private List<Ostomaksutapahtuma> maksut;
		
		private void naytaValittu()
		{
			if(dataGridView1.SelectedRows.Count == 0)
				return;
			// MultiSelect is off, so the first selected row is the only one.
			Ostolasku ostolasku = (dataGridView1.SelectedRows[0].Cells["ColumnOlio"].Value as Ostolasku);
			Ostolaskulomake ostolaskulomake = new Ostolaskulomake(ostolasku);
			ostolaskulomake.MdiParent = this.MdiParent;
			ostolaskulomake.ShowCascaded();
		}
		
		void CheckMaksettuCheckedChanged(object sender, EventArgs e)
		{
			comboMaksettu.Enabled = checkMaksettu.Checked;
		}
		
		void ButtonHakuClick(object sender, EventArgs e)
		{
			suoritaHaku();
		}
		
		void ButtonMaksetuksiClick(object sender, EventArgs e)
		{
			List<Ostolasku> valitut = new List<Ostolasku>();
			foreach(DataGridViewRow rivi in dataGridView1.Rows)
			{
				// Paying only covers invoices not yet fully paid, per the maksut list of the last
				// search. Each one gets a payment for its remaining balance.
				if((bool)rivi.Cells["ColumnValinta"].Value)
				{
					valitut.Add((Ostolasku)rivi.Cells["ColumnOlio"].Value);
				}
			}
			if(valitut.Count == 0)
				return;
			MessageBoxEx dz = SessionManager.CreateQuestionBox();
			dz.Caption = Language.Translate("Ostohakulomake","merkitse_maksetuksi_otsikko");
			dz.Text = String.Format(Language.Translate("Ostohakulomake","merkitse_maksetuksi"),valitut.Count);
			// Only the "ei" answer cancels; any other result goes ahead.
			if(dz.Show() == "ei")
				return;
			try
			{
				IOstomaksutapahtumaDAO OstomaksutapahtumaDAO = SessionManager.annaOstomaksutapahtumaDAO();
				foreach(Ostolasku lasku in valitut)
				{
					if(!lasku.maksettuKokonaan(maksut)) {
						decimal summa = lasku.Summa-lasku.maksettuSumma(maksut);
						Ostomaksutapahtuma maksutapahtuma = new Ostomaksutapahtuma()
						{
							Ostolasku_id = lasku.Id,
							Summa = summa
						};
						OstomaksutapahtumaDAO.tallenna(maksutapahtuma);
					}
				}
			}
			catch(Exception ex)
			{
				log.Error(ex.ToString());
				new ErrorDialog(ex).ShowDialog();
			}
			// The search runs again even after an error, so the grid and maksut match what was
			// saved.
			suoritaHaku();
		}
		
		void ButtonPoistaClick(object sender, EventArgs e)
		{
			List<Ostolasku> valitut = new List<Ostolasku>();
			foreach(DataGridViewRow rivi in dataGridView1.Rows)
			{
				if((bool)rivi.Cells["ColumnValinta"].Value)
				{
					valitut.Add((Ostolasku)rivi.Cells["ColumnOlio"].Value);
				}
			}
			// The action also stops when maksut is null, which means no search has yet found any
			// invoices.
			if(valitut.Count == 0 || maksut == null)
				return;
			MessageBoxEx dz = SessionManager.CreateQuestionBox();
			dz.Caption = Language.Translate("Ostohakulomake","vahvista_poisto_otsikko");
			dz.Text = String.Format(Language.Translate("Ostohakulomake","vahvista_poisto"),valitut.Count);
			if(dz.Show() == "ei")
				return;
			try
			{
				IOstolaskuDAO OstolaskuDAO = SessionManager.annaOstolaskuDAO();
				foreach(Ostolasku lasku in valitut)
				{
					// Deletion only sets the flag and saves the invoice. The search that follows
					// hides it, because rows with Poistettu other than 0 are skipped.
					lasku.Poistettu = 1;
					OstolaskuDAO.paivita(lasku);
				}
			}
			catch(Exception ex)
			{
				log.Error(ex.ToString());
				new ErrorDialog(ex).ShowDialog();
			}
			suoritaHaku();
		}
		
		void ButtonValitseKaikkiClick(object sender, EventArgs e)
		{
			foreach(DataGridViewRow rivi in dataGridView1.Rows)
			{
				rivi.Cells["ColumnValinta"].Value = true;
			}
		}
		
		void ButtonPoistaValinnatClick(object sender, EventArgs e)
		{
			foreach(DataGridViewRow rivi in dataGridView1.Rows)
			{
				rivi.Cells["ColumnValinta"].Value = false;
			}
		}
		
		void ButtonNaytaClick(object sender, EventArgs e)
		{
			naytaValittu();
		}
		
		void ButtonSuljeClick(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// The whole row is selected, so a double-click opens the same invoice as the show button.
		/// </summary>
		void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			naytaValittu();
		}
	}
}
