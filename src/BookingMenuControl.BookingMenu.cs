/*
 * Sets up the booking grid's context menu each time it opens, prepares the worker and booking
 * grids after data binding, and handles the commands to book the selected slots, delete a booking
 * and cut one. The opening handler first puts every item back to a baseline: colours, disabled,
 * and texts reset. It then enables items by what the selection holds. Empty slots enable the
 * booking commands. Cells of an existing Varaus enable the booking commands and load invoice
 * state. Licence flags, AppSettings and the AccessControl2 change levels gate both paths. The
 * grids stay index-aligned: in horizontal view a booking row matches a worker row, otherwise a
 * booking column matches a worker column. The cut handler sets leikattu, and a later opening reads
 * it to enable paste.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

public partial class BookingMenuControl : UserControl
{
	/// <summary>
	/// Runs on every opening and rebuilds the whole menu state, so nothing enabled for the previous
	/// selection carries over to this one.
	/// </summary>
	private void VarausvalikkoOpening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		kommentitTekstiText.Text = "";
		
		// Custom colours need both the licence flag and the setting; otherwise every item is
		// painted with system defaults, so turning the setting off restores the plain look on the
		// next opening.
		if (LicenseForm.AllowsOldStock && AppSettings.ColorBookingMenu) {
			this.Varausvalikko_varaa_valittuihin.BackColor = AppSettings.BookingBackColor;
			this.Varausvalikko_varaa_valittuihin.ForeColor = AppSettings.BookingTextColor;
			
			this.Varausvalikko_varaa_tauko.BackColor = AppSettings.BreakBackColor;
			this.Varausvalikko_varaa_tauko.ForeColor = AppSettings.BreakTextColor;
			
			this.varausvalikko_varaa_ruokatauko.BackColor = AppSettings.LunchBreakBackColor;
			this.varausvalikko_varaa_ruokatauko.ForeColor = AppSettings.LunchBreakTextColor;
			
			this.varaaValitulleToolStripMenuItem.BackColor = AppSettings.BookingBackColor;
			this.varaaValitulleToolStripMenuItem.ForeColor = AppSettings.BookingTextColor;
			
			this.varaaValitullePikaToolStripMenuItem.BackColor = AppSettings.BookingBackColor;
			this.varaaValitullePikaToolStripMenuItem.ForeColor = AppSettings.BookingTextColor;
			
			this.valikko_muokattava1.BackColor = AppSettings.Editable1BackColor;
			this.valikko_muokattava1.ForeColor = AppSettings.Editable1TextColor;
			
			this.valikko_muokattava2.BackColor = AppSettings.Editable2BackColor;
			this.valikko_muokattava2.ForeColor = AppSettings.Editable2TextColor;
			
			this.varausvalikko_eisaapunut.BackColor = AppSettings.NotArrivedBackColor;
			this.varausvalikko_eisaapunut.ForeColor = AppSettings.NotArrivedTextColor;
			
			this.luoKayntiToolStripMenuItem.BackColor = AppSettings.VisitBackColor;
			this.luoKayntiToolStripMenuItem.ForeColor = AppSettings.VisitTextColor;
			
			this.laskutaVarausToolStripMenuItem.BackColor = AppSettings.InvoiceBackColor;
			this.laskutaVarausToolStripMenuItem.ForeColor = AppSettings.InvoiceTextColor;
			
			this.merkitseMaksetuksiToolStripMenuItem.BackColor = AppSettings.PaidBackColor;
			this.merkitseMaksetuksiToolStripMenuItem.ForeColor = AppSettings.PaidTextColor;
		}
		else {
			this.Varausvalikko_varaa_valittuihin.BackColor = SystemColors.Control;
			this.Varausvalikko_varaa_valittuihin.ForeColor = Color.Black;
			
			this.Varausvalikko_varaa_tauko.BackColor = SystemColors.Control;
			this.Varausvalikko_varaa_tauko.ForeColor = Color.Black;
			
			this.varausvalikko_varaa_ruokatauko.BackColor = SystemColors.Control;
			this.varausvalikko_varaa_ruokatauko.ForeColor = Color.Black;
			
			this.varaaValitulleToolStripMenuItem.BackColor = SystemColors.Control;
			this.varaaValitulleToolStripMenuItem.ForeColor = Color.Black;
			
			this.varaaValitullePikaToolStripMenuItem.BackColor = SystemColors.Control;
			this.varaaValitullePikaToolStripMenuItem.ForeColor = Color.Black;
			
			this.valikko_muokattava1.BackColor = SystemColors.Control;
			this.valikko_muokattava1.ForeColor = Color.Black;
			
			this.valikko_muokattava2.BackColor = SystemColors.Control;
			this.valikko_muokattava2.ForeColor = Color.Black;
			
			this.varausvalikko_eisaapunut.BackColor = SystemColors.Control;
			this.varausvalikko_eisaapunut.ForeColor = Color.Black;
			
			this.luoKayntiToolStripMenuItem.BackColor = SystemColors.Control;
			this.luoKayntiToolStripMenuItem.ForeColor = Color.Black;
			
			this.laskutaVarausToolStripMenuItem.BackColor = SystemColors.Control;
			this.laskutaVarausToolStripMenuItem.ForeColor = Color.Black;
			
			this.merkitseMaksetuksiToolStripMenuItem.BackColor = SystemColors.Control;
			this.merkitseMaksetuksiToolStripMenuItem.ForeColor = Color.Black;
		}
		
		// Extra-action entries start hidden and are shown only further down, when there is an
		// active customer or an existing booking is selected.
		lisatoiminnotToolStripMenuItem.Visible = false;
		varaaValitulleToolStripMenuItem.Visible = false;
		varaaValitullePikaToolStripMenuItem.Visible = false;
		valitseAsiakasToolStripMenuItem.Visible = false;
		
		// Everything starts disabled; the selection branches below enable only what applies.
		this.Varausvalikko_varaa_valittuihin.Enabled=false;
		this.Varausvalikko_varaa_tauko.Enabled=false;
		this.varausvalikko_varaa_ruokatauko.Enabled=false;
		this.Varausvalikko_avaa.Enabled=false;
		this.Varausvalikko_poista.Enabled=false;
		this.Varausvalikko_leikkaa.Enabled=false;
		this.Varausvalikko_liimaa.Enabled=false;
		this.varausvalikko_eisaapunut.Enabled=false;
		this.varausvalikko_vahvistaNettivaraus.Enabled=false;
		
		this.luoKayntiToolStripMenuItem.Enabled=false;
		this.laskutaVarausToolStripMenuItem.Enabled=false;
		this.merkitseMaksetuksiToolStripMenuItem.Enabled=false;
		
		this.valikko_muokattava1.Enabled=false;
		this.valikko_muokattava2.Enabled=false;
		
		this.asetaTyovuoroToolStripMenuItem.Enabled=false;
		this.asetaRyhmaVuoroToolStripMenuItem.Enabled=false;
		this.asetaVaihtoehtoToolStripMenuItem.Enabled=false;
		this.asetaVehtoRyhmalleToolStripMenuItem.Enabled=false;
		this.kopioiVehtoTekijalleToolStripMenuItem.Enabled=false;
		this.kopioiVehtoRyhmalleToolStripMenuItem.Enabled=false;
		this.asetaTyovuoroYksinkToolStripMenuItem.Enabled=false;
		this.poistaRyhmanListatToolStripMenuItem.Enabled=false;
		this.poistaTekijanListatToolStripMenuItem.Enabled=false;
		
		this.vapaa1ToolStripMenuItem.Enabled=false;
		this.vapaa2ToolStripMenuItem.Enabled=false;
		this.vapaa3ToolStripMenuItem.Enabled=false;
		
		// Visibility is reset to true first and then hidden by the licence and setting checks
		// below, so a changed setting takes effect on the next opening.
		this.valikko_muokattava1.Visible=true;
		this.valikko_muokattava2.Visible=true;
		this.toolStripSeparator6.Visible=true;
		this.vapaa1ToolStripMenuItem.Visible=true;
		this.vapaa2ToolStripMenuItem.Visible=true;
		this.vapaa3ToolStripMenuItem.Visible=true;
		
		this.toolStripMenuItem_tallenna_lisat.Enabled=false;
		// The extra-info box stays read-only and empty unless the booking branch below allows
		// editing.
		this.toolStripTextBox_varauksen_lisatiedot.ReadOnly=true;
		this.toolStripTextBox_varauksen_lisatiedot.Text = "";
		
		// Generic texts are restored here because the active-customer branch may have appended a
		// customer name on an earlier opening.
		varaaValitulleToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_varaa_valitulle");
		varaaValitullePikaToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_varaa_valitulle_pika");
		
		if (!LicenseForm.AllowsOldWorkflow || !AppSettings.ShowEditable1) {
			this.valikko_muokattava1.Visible = false;
		}
		if (!LicenseForm.AllowsOldWorkflow || !AppSettings.ShowEditable2) {
			this.valikko_muokattava2.Visible = false;
		}
		// The separator goes away when the licence lacks the old workflow or neither editable item
		// is shown.
		if (!LicenseForm.AllowsOldWorkflow || (!AppSettings.ShowEditable1 && !AppSettings.ShowEditable2)) {
			this.toolStripSeparator6.Visible = false;
		}
		if (!LicenseForm.AllowsOldWorkflow || !AppSettings.Free1Enabled) {
			this.vapaa1ToolStripMenuItem.Visible = false;
		}
		if (!LicenseForm.AllowsOldWorkflow || !AppSettings.Free2Enabled) {
			this.vapaa2ToolStripMenuItem.Visible = false;
		}
		if (!LicenseForm.AllowsOldWorkflow || !AppSettings.Free3Enabled) {
			this.vapaa3ToolStripMenuItem.Visible = false;
		}
		
		// For a booking selection, open is enabled only for non-break entries (Tauko 0), while the
		// extra-info text is filled for any booking.
		if (this.tarkistaKuuluukoCellitVaraukseen()) {
			if (this.dataGridView_Varaukset.SelectedCells.Count != 0 && 
			    (this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).Tauko==0) {
				this.Varausvalikko_avaa.Enabled=true;
			}
			this.toolStripTextBox_varauksen_lisatiedot.Text = (this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).Teksti2;
		}

		// The quick-shift items need the licence flag and setting, plus either a super user or
		// security level 1 with SecShifts.
		if (LicenseForm.AllowsFeature1Legacy && AppSettings.AllowQuickShifts) {
			if (SessionManager.Onko_SuperUser || 
			    (AppSettings.SecurityLevel == 1 && AppSettings.SecShifts)) {
				this.poistaRyhmanListatToolStripMenuItem.Enabled = true;
				this.poistaTekijanListatToolStripMenuItem.Enabled = true;						
		
				if (voidaankoAsettaaTyovuorot()) {
					this.asetaTyovuoroToolStripMenuItem.Enabled=true;
					this.asetaTyovuoroYksinkToolStripMenuItem.Enabled=true;
					
					// The worker comes from the combo box in week view; otherwise it is the
					// worker-grid entry on the selected cell's row (horizontal) or in row 0 of its
					// column (vertical). It stays null with no selection.
					Tyontekija t = null;
					if (AppSettings.WeekView) {
						t = this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija;
					}
					else {
						if (this.dataGridView_Varaukset.SelectedCells.Count > 0) {							
							if (AppSettings.HorizontalView) {
								t = this.dataGridView_Tekijat.Rows[this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Cells[0].Value as Tyontekija;
							} 
							else {
								t = this.dataGridView_Tekijat.Rows[0].Cells[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex].Value as Tyontekija;
							}
						}
					}
					
					// Deleted groups (Poistettu 1) are removed in place; i advances only when
					// nothing was removed, so adjacent deleted entries are not skipped. For
					// example [A deleted, B deleted, C] removes at index 0 twice and leaves [C].
					comboTyoryhmat.Items.Clear();
					WorkGroupDao thk = new WorkGroupDao();
					List<Tyoryhma> ryhmalista = thk.annaKaikki();
					
					int i = 0;
					while(i < ryhmalista.Count) {
						if (ryhmalista[i].Poistettu == 1) {
							ryhmalista.RemoveAt(i);
						}
						else
							i++;
					}
					
					AppHelpers.SortWorkGroups(ryhmalista);
					
					foreach(Tyoryhma tr in ryhmalista) {
						comboTyoryhmat.Items.Add(tr);
					}
					
					// Preselects the group whose Ryhma_id equals the worker's Tyovuororyhma_id and
					// falls back to index 0. The group item is enabled whenever at least one group
					// exists.
					Tyoryhma valittu = null;
					if (comboTyoryhmat.Items.Count > 0) {
						if (t != null) {
							for (int j = 0; j < comboTyoryhmat.Items.Count; j++) {
								Tyoryhma tyry = comboTyoryhmat.Items[j] as Tyoryhma;
								if (tyry.Ryhma_id == t.Tyovuororyhma_id) {
									comboTyoryhmat.SelectedIndex = j;
									valittu = tyry;
									break;
								}
							}
						}
						if (valittu == null) {
							comboTyoryhmat.SelectedIndex = 0;								
						}
						this.asetaRyhmaVuoroToolStripMenuItem.Enabled=true;
					}
					
					// Options and lists lose their deleted entries, and the lists are sorted by
					// Viikonpaiva. AppHelpers.OrderShiftOptions then picks the options for the
					// matched group and the picker date. valittu is null when no group matched the
					// worker.
					combo_vaihtoehto.Items.Clear();
					ShiftOptionDao tvkhk = new ShiftOptionDao();
					List<Tyovuorovaihtoehto> vaihtoehtolista = tvkhk.annaKaikki();
					
					ShiftListDao tvlhk = new ShiftListDao();
					List<Tyovuorolista> tvllista = tvlhk.annaKaikki();
					
					i = 0;
					while(i < vaihtoehtolista.Count) {
						if (vaihtoehtolista[i].Poistettu == 1) {
							vaihtoehtolista.RemoveAt(i);
						}
						else
							i++;
					}

					i = 0;
					while(i < tvllista.Count) {
						if (tvllista[i].Poistettu == 1) {
							tvllista.RemoveAt(i);
						}
						else
							i++;
					}
					
					tvllista.Sort(delegate(Tyovuorolista v1, Tyovuorolista v2) {
						return v1.Viikonpaiva.CompareTo(v2.Viikonpaiva);
					});
					
					List<Tyovuorovaihtoehto> valitutVaihtoehdot = AppHelpers.OrderShiftOptions(vaihtoehtolista, tvllista, valittu, dateTimePicker1.Value);
										
					// The returned options are filtered on Poistettu once more before they are
					// listed.
					foreach(Tyovuorovaihtoehto tvo in valitutVaihtoehdot) {
						if (tvo.Poistettu == 0)
							combo_vaihtoehto.Items.Add(tvo);
					}
					// Option items need at least one option; the group variants also need a
					// selected group.
					if (combo_vaihtoehto.Items.Count > 0) {
						combo_vaihtoehto.SelectedIndex = 0;
						this.asetaVaihtoehtoToolStripMenuItem.Enabled=true;
						this.kopioiVehtoTekijalleToolStripMenuItem.Enabled=true;
						if (comboTyoryhmat.SelectedIndex >= 0) {
							this.asetaVehtoRyhmalleToolStripMenuItem.Enabled = true;
							this.kopioiVehtoRyhmalleToolStripMenuItem.Enabled = true;
						}
					}
				}
			}
		}
		// Empty-slot branch: the worker is resolved the same way as above. A change level of 0
		// returns at once, which also skips the comment section at the end of this method.
		if (this.tarkistaVaraaValittuihin(false)) {
			int tyontekija_id = -1;
			if (AppSettings.WeekView == false) {
				if (AppSettings.HorizontalView) {
					tyontekija_id = ((Tyontekija)dataGridView_Tekijat["nimi", this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Value).Tyontekija_id;
				}
				else {
					tyontekija_id = ((Tyontekija)dataGridView_Tekijat[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex, 0].Value).Tyontekija_id;
				}
			}
			else {
				tyontekija_id = (this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
			}
			
			if (AccessControl2.GetBookingChangeLevel(tyontekija_id) == 0)
				return;

			
			this.Varausvalikko_varaa_tauko.Enabled = true;
			this.varausvalikko_varaa_ruokatauko.Enabled = true;						
			this.valikko_muokattava1.Enabled = true;
			this.valikko_muokattava2.Enabled = true;
			
			// With an active customer, both booking texts get the customer's name appended. Each
			// item, and the extra-actions entry, is shown only if Language.IsTextVisible allows
			// that text.
			if (SessionManager.GetActiveCustomer() != null) {
				varaaValitulleToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_varaa_valitulle_asiakas") + " " + SessionManager.GetActiveCustomer().Etunimi + " " + SessionManager.GetActiveCustomer().Sukunimi;
				varaaValitullePikaToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_varaa_valitulle_pika_asiakas") + " " + SessionManager.GetActiveCustomer().Etunimi + " " + SessionManager.GetActiveCustomer().Sukunimi;
				
				if (Language.IsTextVisible("Varausnakyma", "valikko_varaa_valitulle")) {
					varaaValitulleToolStripMenuItem.Visible = true;
					lisatoiminnotToolStripMenuItem.Visible = true;
				}
				
				if (Language.IsTextVisible("Varausnakyma", "valikko_varaa_valitulle_pika")) {
					varaaValitullePikaToolStripMenuItem.Visible = true;
					lisatoiminnotToolStripMenuItem.Visible = true;
				}
			}
			
			// The stricter check (true) gates booking into the selected slots; paste also needs a
			// booking left in leikattu by the cut handler.
			if (tarkistaVaraaValittuihin (true)) {
				this.Varausvalikko_varaa_valittuihin.Enabled = true;
				if (leikattu != null)
					this.Varausvalikko_liimaa.Enabled = true;
			}				
		}
		else
		if (this.tarkistaKuuluukoCellitVaraukseen()) {
			// Defaults to 0 when the selected cell holds DBNull, and that 0 is then passed to the
			// change-level check.
			int tyontekija_id = 0;
			if (this.dataGridView_Varaukset.SelectedCells.Count > 0 &&
			    this.dataGridView_Varaukset.SelectedCells[0].Value != System.DBNull.Value) {
				tyontekija_id = (this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).Tyontekija_id;
			}
			if (AccessControl2.GetBookingChangeLevel(tyontekija_id) == 0)
				return;

							
			// Delete and cut need only change rights; editing the extra info also needs the
			// old-workflow licence.
			this.Varausvalikko_poista.Enabled=true;			
			this.Varausvalikko_leikkaa.Enabled=true;
			
			if (LicenseForm.AllowsOldWorkflow) {
				this.toolStripTextBox_varauksen_lisatiedot.ReadOnly = false;
				this.toolStripMenuItem_tallenna_lisat.Enabled = true;
			}
			
			// For non-break bookings, open is enabled; not-arrived is enabled only while
			// Eisaapunut is still 0.
			if (this.dataGridView_Varaukset.SelectedCells.Count != 0 && 
			    (this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).Tauko==0) {
				this.Varausvalikko_avaa.Enabled=true;
				if (this.dataGridView_Varaukset.SelectedCells.Count != 0 && 
				    (this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).Eisaapunut==0) {
					this.varausvalikko_eisaapunut.Enabled=true;
				}
				
				// Each item's text toggles on the booking's flag: VapaaValintainen(n) true shows
				// the Off text, false the On text. Indexes 0, 1 and 2 map to items 1, 2 and 3.
				if (LicenseForm.AllowsOldWorkflow) {
					this.vapaa1ToolStripMenuItem.Enabled=true;
					this.vapaa2ToolStripMenuItem.Enabled=true;
					this.vapaa3ToolStripMenuItem.Enabled=true;
					
					if ((this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).VapaaValintainen(0)) {
						vapaa1ToolStripMenuItem.Text = AppSettings.Free1Off;
					}
					else {
						vapaa1ToolStripMenuItem.Text = AppSettings.Free1On;
					}
					if ((this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).VapaaValintainen(1)) {
						vapaa2ToolStripMenuItem.Text = AppSettings.Free2Off;
					}
					else {
						vapaa2ToolStripMenuItem.Text = AppSettings.Free2On;
					}
					if ((this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).VapaaValintainen(2)) {
						vapaa3ToolStripMenuItem.Text = AppSettings.Free3Off;
					}
					else {
						vapaa3ToolStripMenuItem.Text = AppSettings.Free3On;
					}						
				}
				
				Varaus v =  this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus;
				// Visit creation depends on the customer change level for id 0, not on this
				// booking's customer.
				if (AccessControl2.GetCustomerChangeLevel(0) > 0) {
					luoKayntiToolStripMenuItem.Enabled = true;
				}

				laskutaVarausToolStripMenuItem.Enabled = true; 
				merkitseMaksetuksiToolStripMenuItem.Enabled = true;
				// The invoice text is reset to its default; the loop below switches it when a live
				// invoice is found.
				laskutaVarausToolStripMenuItem.Text = Language.Translate("Varausnakyma","valikko_laskuta_varaus");					
			
				valitseAsiakasToolStripMenuItem.Visible = true;
				lisatoiminnotToolStripMenuItem.Visible = true;
			
				// Scans the booking's transactions for a non-deleted one that points to an invoice
				// that exists and is not deleted. Mark-paid is disabled and the scan stops at the
				// first such invoice that is paid in full; an unpaid invoice lets the scan
				// continue. A failure is logged and shown, and the menu opens with the state
				// reached so far.
				try {
					InvoiceDao2 lhk = new InvoiceDao2();						
					TransactionDao lkhk = new TransactionDao();
					PaymentDao mhk = new PaymentDao();
					
					List<Laskutapahtuma> varaustenlaskutiedotlista = lkhk.haeVarauksella(v.Varaus_id);
					foreach(Laskutapahtuma vl in varaustenlaskutiedotlista) {
						if (vl.Poistettu == 0 && vl.Lasku_id != 0) {
							Lasku ll = lhk.annaIdlla(vl.Lasku_id);
							if (ll != null && ll.Poistettu != 1) {
								laskutaVarausToolStripMenuItem.Text = Language.Translate("Varausnakyma","valikko_laskuta_varaus_nayta");
								List<Maksusuoritus> maksulista = mhk.haeLaskulla(ll.Lasku_id);
								if (ll.maksettuKokonaan(maksulista, varaustenlaskutiedotlista)) {
									this.merkitseMaksetuksiToolStripMenuItem.Enabled=false;
									break;
								}
							}								
						}
					}
				}
				catch(Exception e2) {
					log.Error(e2.ToString());			
					ErrorDialog v2 = new ErrorDialog(e2);
					v2.ShowDialog();												
				}
			}
			
			// Confirmation is enabled only for bookings whose Poistettu is 2.
			if (this.dataGridView_Varaukset.SelectedCells.Count != 0 && 
			    (this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus).Poistettu == 2) {
				varausvalikko_vahvistaNettivaraus.Enabled=true;
			}
		}
		
		
		//taulukko kommenteille
        if (dataGridView_Varaukset.SelectedCells.Count == 0) {
            // No selection means there is no row time to attach a comment to.
            kommentitLuo.Enabled = false;
        }
		else {
			// The comment time is taken from the selected row's header; Convert.ToString turns a
			// null header into an empty string.
			kommentitLuo.Enabled = true;
			DataGridViewRow row = dataGridView_Varaukset.SelectedCells[0].OwningRow;
			kommentitTextAika.Text = Convert.ToString(row.HeaderCell.Value);				
		}
		
		// The comment combo is refilled from kontrolleri.kommentit on every opening, and the first
		// entry is selected.
		comboKommentit.Items.Clear();
		foreach(VarausKommentti vko in this.kontrolleri.kommentit) {
			comboKommentit.Items.Add(vko);
		}
		if (comboKommentit.Items.Count > 0) {
			comboKommentit.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// Sets enabled states that hold only while the menu is closed; the lunch-break item is the one
	/// turned off. VarausvalikkoOpening resets all of these before the menu is shown again.
	/// </summary>
	void VarausvalikkoClosing(object sender, ToolStripDropDownClosingEventArgs e)
	{			
		this.Varausvalikko_varaa_valittuihin.Enabled=true;
		this.Varausvalikko_varaa_tauko.Enabled=true;
		this.Varausvalikko_avaa.Enabled=true;
		this.Varausvalikko_poista.Enabled=true;
		this.Varausvalikko_leikkaa.Enabled=true;
		this.Varausvalikko_liimaa.Enabled=true;
		this.varausvalikko_eisaapunut.Enabled=true;
		this.varausvalikko_varaa_ruokatauko.Enabled=false;
	}
			
	/// <summary>
	/// Alkulataus counts binding-complete events. While cv.Suljettu is false, the early ones are
	/// ignored: &amp;&amp; binds tighter than ||, so horizontal view returns while the count is
	/// below 4 and vertical view below 5. For example, the third horizontal call (count 3) returns
	/// and the fourth proceeds. Once cv.Suljettu is true, every call proceeds.
	/// </summary>
	void DataGridView_TekijatDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
	{				
		Alkulataus++;
		if (!cv.Suljettu)
			if (AppSettings.HorizontalView == true && Alkulataus < 4 || 
			    AppSettings.HorizontalView == false && Alkulataus < 5)
				return;
		
		// Horizontal view hides the poissaolo column and the last booking column. Vertical view
		// hides worker row 1, which holds the absence flags read below, and the last booking row.
		if (AppSettings.HorizontalView) {
			this.dataGridView_Tekijat.Columns["poissaolo"].Visible = false;
			if (this.dataGridView_Varaukset.Columns.Count > 0) {
				this.dataGridView_Varaukset.Columns[this.dataGridView_Varaukset.Columns.Count - 1].Visible = false;
			}
			
			if (AppSettings.WeekView == true) {
				if (this.dataGridView_Tekijat.Columns.Count > 0)
					this.dataGridView_Tekijat.Columns[0].HeaderText = Language.Translate("Yleiset", "viikonpaiva");
			}
		}
		else {
			if (this.dataGridView_Tekijat.Rows.Count > 1) {				
				this.dataGridView_Tekijat.Rows[1].Visible = false ;
			}
			if (this.dataGridView_Varaukset.Rows.Count > 0) {
				this.dataGridView_Varaukset.Rows[this.dataGridView_Varaukset.Rows.Count-1].Visible = false;
			}
		}
		
		// Sorting is turned off in both grids because the code elsewhere maps a booking cell to a
		// worker by index, and sorting either grid would break that mapping.
		foreach(DataGridViewColumn column in this.dataGridView_Tekijat.Columns) {
			column.SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		foreach(DataGridViewColumn column in this.dataGridView_Varaukset.Columns) {
			column.SortMode = DataGridViewColumnSortMode.NotSortable;				
		}
		
		UpdateReservationColors();
		
		// rid starts at -1 and is incremented before use, so the first worker row maps to booking
		// row 0. A row with poissaolo true has every booking cell painted with the absence colour.
		int rid = -1;
		
		if (AppSettings.HorizontalView) {
			foreach(DataRow dr in this.tekijattaulu.Rows) {
				rid++;
				
				if ((bool)dr["poissaolo"])
				if (this.dataGridView_Varaukset.Rows.Count > rid)
				foreach(DataGridViewCell cell in this.dataGridView_Varaukset.Rows[rid].Cells) {
					cell.Style.BackColor = AppSettings.AbsenceBackColor;
				}
			}
		}
		else {
			// Vertical layout keeps the absence flags in tekijattaulu row 1, one per column, and
			// casts each to bool. A set flag paints the whole matching booking column.
			for (int i = 0; i < this.tekijattaulu.Columns.Count; i++) {
				if ((bool)this.tekijattaulu.Rows[1][i])
					if (this.dataGridView_Varaukset.Columns.Count > i)
						foreach(DataGridViewRow row in this.dataGridView_Varaukset.Rows)
							row.Cells[i].Style.BackColor = AppSettings.AbsenceBackColor;
			}
		}			
					
		// mahdollisia aukiolotietoja tarkistetaan
		if (AppSettings.WeekView)
			this.TarkistaAukiolot();
		
		// The general colour pass and adding bookings as new entries run last, after the absence
		// painting.
		UpdateColors();
		LisaaUutenaVarausribatVaraukset();
	}
	

	void Varausvalikko_varaa_valittuihinClick(object sender, EventArgs e)
	{		
		// Passing null books without a preselected customer.
		varaaValittuihin(null);
	}
	
	/// <summary>
	/// Finds the span of selected cells: columns in horizontal view, rows otherwise. The sentinels
	/// 1000000 and -2 make the first cell set both ends. The end header comes from the slot after
	/// the last one, so selected columns 3 to 5 give the headers of 3 and 6.
	/// </summary>
	void varaaValittuihin(Asiakas ask) {
		int min_col = 1000000;
		string min_otsikko = "";
		int max_col = -2;
		string max_otsikko = "";
		
		DateTime pvm = dateTimePicker1.Value;
		DateTime uusi = pvm.Date;
		
		foreach(DataGridViewCell cell in this.dataGridView_Varaukset.SelectedCells) {
			if (AppSettings.HorizontalView) {
				if (cell.ColumnIndex < min_col) {
					min_col = cell.ColumnIndex;
					min_otsikko = varausOtsikko(min_col);
				}
				if (cell.ColumnIndex > max_col) {
					max_col = cell.ColumnIndex;
					max_otsikko = varausOtsikko(max_col+1);
				}
				
				// Each cell rewinds uusi to its week's Monday and adds the cell's index, so the
				// date follows the last cell enumerated. For example, a Thursday in the picker
				// with index 2 gives that week's Wednesday.
				if (AppSettings.WeekView == true) {
					while (uusi.DayOfWeek != DayOfWeek.Monday) {
						uusi = uusi.AddDays(-1);
					}											
					uusi = uusi.AddDays(cell.RowIndex);
				}
			}
			else {
				if (cell.RowIndex < min_col) {
					min_col = cell.RowIndex;
					min_otsikko = varausOtsikko(min_col);
				}
				if (cell.RowIndex > max_col) {
					max_col = cell.RowIndex;
					max_otsikko = varausOtsikko(max_col+1);
				}
				
				if (AppSettings.WeekView == true) {
					while (uusi.DayOfWeek != DayOfWeek.Monday) {
						uusi = uusi.AddDays(-1);
					}											
					uusi = uusi.AddDays(cell.ColumnIndex);
				}
			}
		}
		
		// Resolved like the empty-slot branch of the opening handler: from the grid by the first
		// selected cell, or from the combo box in week view.
		int tekija_id = -1;
		if (AppSettings.WeekView == false) {
			if (AppSettings.HorizontalView) {
				tekija_id = ((Tyontekija)this.dataGridView_Tekijat["nimi", this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Value).Tyontekija_id;
			}
			else {
				tekija_id = ((Tyontekija)this.dataGridView_Tekijat[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex, 0].Value).Tyontekija_id;
			}
		}
		else {
			tekija_id =(this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
		}

		// BookingForm opens as an MDI child of the main form, prefilled with the header range,
		// date, worker, toimipiste and the optional customer.
		BookingForm v = new BookingForm();			
		v.MdiParent = (Form)SessionManager.GetMainForm();			
		v.alustaUusi(min_otsikko, max_otsikko, uusi, tekija_id, toimipiste, ask);
	}
	
	void Varausvalikko_poistaClick(object sender, EventArgs e)
	{
		// Nothing happens for an empty cell or when no booking controller exists.
		if (this.dataGridView_Varaukset.SelectedCells[0].Value != System.DBNull.Value) {
			if (AppContext.varauksenkontrolleri != null) {
				AppContext.varauksenkontrolleri.poistaVaraus(this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
			}
		}
	}
	
	void Varausvalikko_leikkaaClick(object sender, EventArgs e)
	{
		// Cutting paints the selected cells with the empty colour and keeps the booking in
		// leikattu, which enables paste on the next opening. It also opens a BookingClipboard
		// window as an MDI child of SessionRecovery.Instance, keeps it in leikepoyta, and asks the
		// controller to recheck the clipboard.
		if (this.dataGridView_Varaukset.SelectedCells[0].Value != System.DBNull.Value) {
			foreach(DataGridViewCell cls in this.dataGridView_Varaukset.SelectedCells) {
				cls.Style.BackColor = AppSettings.EmptyBackColor;					
			}
			leikattu = this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus;
			BookingClipboard vlk = new BookingClipboard(leikattu); 
			vlk.MdiParent = (Form)SessionRecovery.Instance;
			vlk.ShowCascaded();
			leikepoyta = vlk;
			
			if (AppContext.varauksenkontrolleri != null) {
				AppContext.varauksenkontrolleri.tarkistaOnkoLeikepoytaa();
			}
		}
	}
}
