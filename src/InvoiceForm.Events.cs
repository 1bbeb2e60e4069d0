/*
 * Event handlers for an invoice form. When the form is shown, LaskulomakeShown loads the invoice's
 * transactions, payments, reminders and bookkeeping rows and fills the two grids through lisaaRivi
 * and lisaaMaksusuoritus. It then calls laskeYhteensa, which sums both grids into the total
 * labels; grid edits call it again later. The muutoksiaSuorituksiin flag records payment edits so
 * that closing the form can offer to save them. The description column's suggestion popup lives in
 * the shared ehdottaja field, and nappainKasitelty tells KeyUp whether PreviewKeyDown has already
 * handled the key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using asiakashallinta;
using Utils;
using Utils.MessageBoxExLib;

public partial class InvoiceForm : CascadingForm
{
	
	/// <summary>
	/// Index 0 of combo_tapahtumat is never deleted, because the check uses &lt;= 0. A stored item
	/// is saved with Poistettu = 1 rather than removed from storage.
	/// </summary>
	void Button_poista_ltClick(object sender, EventArgs e) {
		
		if(combo_asiakas.SelectedIndex < 0 || combo_tapahtumat.SelectedIndex <= 0) {
			return;
		}
		
		MessageBoxEx m = SessionManager.CreateQuestionBox();
		m.Caption = Language.Translate("Laskulomake","poisto_otsikko");
		m.Text = Language.Translate("Laskulomake","lt_poisto_varmistus");
		
		// Only the "ei" answer cancels; any other return value goes on with the delete.
		if(m.Show() == "ei") {
			return;
		}
		
		Laskutapahtuma lt = combo_tapahtumat.Items[combo_tapahtumat.SelectedIndex] as Laskutapahtuma;
		lt.Poistettu = 1;
		combo_tapahtumat.Items.Remove(lt);
		
		// Id 0 means the transaction was never stored, so dropping it from the combo is enough.
		if(lt.Laskutapahtuma_id != 0) {
			ILaskutapahtumaDAO ltd = SessionManager.annaLaskutapahtumaDAO();
			ltd.paivita(lt);
		}
		
	}
	
	/// <summary>
	/// Recomputes the labels from what the grids show now, not from the loaded objects. A cell that
	/// fails to convert ends the additions for that row only, because the catch sits inside the
	/// loop.
	/// </summary>
	void laskeYhteensa() {
		
		double veroton_yht = 0;
		double verollinen_yht = 0;
		double maksettu_yht = 0;
		double kelakor_yht = 0;
		
		foreach (DataGridViewRow rivi in dataGridView1.Rows) {
			
			try {
				
				veroton_yht += Convert.ToDouble(rivi.Cells["column_veroton_yht"].Value);
				verollinen_yht += Convert.ToDouble(rivi.Cells["column_verollinen_yht"].Value);
				Laskutapahtuma lt = rivi.Cells["laskutapahtuma"].Value as Laskutapahtuma;
				
				// Type 6 rows are summed by their taxed total apart from the rest, and they also
				// stay in verollinen_yht. If such a row holds -40, the compensation label shows
				// 40.00 because the sum is negated.
				if(lt != null && lt.Tyyppi==6) {
					kelakor_yht += Convert.ToDouble(rivi.Cells["column_verollinen_yht"].Value);
				}
				
			} catch (Exception) {
			}
			
		} // foreach
		
		foreach (DataGridViewRow rivi in dataGridView2.Rows) {
			
			try {
				
				maksettu_yht += Convert.ToDouble(rivi.Cells["column_ms_summa"].Value);
				
			} catch (Exception) {
			}
		}
		
		label_veroton_yht.Text = Language.Translate("Laskulomake","label_veroton_yht") + ": " + veroton_yht.ToString("f2");
		label_verollinen_yht.Text = Language.Translate("Laskulomake","label_verollinen_yht") + ": " + verollinen_yht.ToString("f2");
		label_maksettu_yht.Text = Language.Translate("Laskulomake","label_maksettu_yht") + ": " + maksettu_yht.ToString("f2");
		label_kelakorvaus_yht.Text = Language.Translate("Laskulomake","label_kelakorvaus_yht") + ": " + (-kelakor_yht).ToString("f2");
		
		// The second argument is the tax amount. For example, a taxed total of 124 and a tax-free
		// total of 100 pass 24.
		if(LicenseForm.Kirjanpito && checkPaivitakirjanpito.Checked) {
			luoKirjanpitoRivit(verollinen_yht, (verollinen_yht-veroton_yht));
		}
		
	}
	
	/// <summary>
	/// Runs on every keystroke. Commas are stripped, and the text is split on spaces into search
	/// words. Customers with Poistettu 0, plus the invoice's own customer, are listed first.
	/// Poistettu 2 customers are tried only if that gives nothing.
	/// </summary>
	void Text_asiakas_hakuTextChanged(object sender, EventArgs e)
	{
		combo_asiakas.Items.Clear();
		string teksti = text_asiakas_haku.Text.Replace(",", "");
		
		CustomerDao2 ad = new CustomerDao2();
		char[] jako = new char[1];
		jako[0] = ' ';
		List<Asiakas> lista = ad.haeSanalla(teksti.Split(jako), null, 50, null, false, HaeAsiakasTyypit.Kaikki);
		
		AppHelpers.SortCustomers(lista);
		
		// Visit and booking counts go into static fields on BookingMenuControl and are fetched
		// only for 1 to 29 hits. A failure is logged and the list is still filled.
		if(lista.Count > 0 && lista.Count < 30) {
			try {
				
				BookingMenuControl.kayntienMaarat = ad.haeKayntienMaara( AppHelpers.annaIdLista(lista) );
				BookingMenuControl.varaustenMaarat = ad.haeVaraustenMaara( AppHelpers.annaIdLista(lista) );
			} catch (Exception ex) {
				log.Error(ex.ToString());
			}
		}
		
		foreach (Asiakas a in lista) {
			// naytaKaynnit is set only around the Add call and cleared right after, so no customer
			// in the list keeps it set.
			if(lista.Count < 30) {
				a.naytaKaynnit = true;
			} else {
				a.naytaKaynnit = false;
			}
			if(a.Poistettu == 0 || (lasku != null && lasku.Asiakas_id == a.Asiakas_id)) {
				combo_asiakas.Items.Add(a);
			}
			a.naytaKaynnit = false;
		}
		if(combo_asiakas.Items.Count == 0) {
			foreach (Asiakas a in lista) {
				if(lista.Count < 30) {
					a.naytaKaynnit = true;
				} else {
					a.naytaKaynnit = false;
				}
				if(a.Poistettu == 2 || (lasku != null && lasku.Asiakas_id == a.Asiakas_id)) {
					combo_asiakas.Items.Add(a);
				}
				a.naytaKaynnit = false;
			}
		}
		// Setting index 0 raises Combo_asiakasSelectedIndexChanged, which runs paivitaAsiakas.
		// With no hits, the address, phone and transaction fields are cleared instead.
		if(combo_asiakas.Items.Count > 0) {
			combo_asiakas.SelectedIndex = 0;
		} else {
			text_asiakas_osoite.Text = "";
			text_asiakas_puhelin.Text = "";
			combo_tapahtumat.Items.Clear();
		}
		
	}
	
	void Combo_asiakasSelectedIndexChanged(object sender, EventArgs e) {
		paivitaAsiakas();
	}
	
	/// <summary>
	/// Any exception while fetching data is logged and shown, and the rest of the load is skipped.
	/// lista collects the non-deleted transactions in fetch order for building rows.
	/// laskutapahtumat is filtered in place and then sorted.
	/// </summary>
	void LaskulomakeShown(object sender, EventArgs e)
	{
		List<Laskutapahtuma> lista = new List<Laskutapahtuma>();
		try {
			
			tyontekijat = SessionManager.GetEmployees();
			if(lasku != null) {
				
				ILaskutapahtumaDAO ltd = SessionManager.annaLaskutapahtumaDAO();
				laskutapahtumat = ltd.haeLaskulla(lasku.Lasku_id);
				// i moves on only when nothing is removed, since RemoveAt shifts the next item
				// into position i.
				for(int i=0;i<laskutapahtumat.Count;) {
					if(laskutapahtumat[i].Poistettu == 1) {
						laskutapahtumat.RemoveAt(i);
					} else {
						lista.Add(laskutapahtumat[i]);
						i++;
					}
				}
				AppHelpers.SortTransactions(laskutapahtumat);
				
				IMaksusuoritusDAO msd = SessionManager.annaMaksusuoritusDAO();
				suoritukset = msd.haeLaskulla(lasku.Lasku_id);
				for(int i=0;i<suoritukset.Count;) {
					if(suoritukset[i].Poistettu == 1) {
						suoritukset.RemoveAt(i);
					} else {
						i++;
					}
				}
				
				
				// haetaan laskuun liittyvat maksuhuomautukset ja asetetaan ne huomautuksissa listaan näkyviin
				IMaksuhuomautusDAO mhd = SessionManager.annaMaksuhuomautusDAO();
				List<Maksuhuomautus> huomautukset = mhd.annaLaskulla(lasku.Lasku_id);
				foreach(Maksuhuomautus mh in huomautukset) {
					if(mh.Poistettu != 1){
						listHuomautukset.Items.Add(mh);
					}
				}
				
				// Only the first direct-compensation row returned is kept.
				if(LicenseForm.IsIndustryFour) {
					ISuorakorvausRiviDAO skd = SessionManager.GetSuorakorvausRiviDAO();
					List<SuorakorvausRivi> srivit = skd.haeTapahtumalla(4, lasku.Lasku_id);
					if(srivit.Count > 0) {
						suorakorvaus = srivit[0];
					}
				}
				
				if(LicenseForm.Kirjanpito) {
					haeVanhatKirjanpitorivit();
					if(kp_rivit != null) kpGrid1.AsetaRivit(AppHelpers.ListaTarkkailtavaksi(kp_rivit));
				}
				
			} else {
				suoritukset = new List<Maksusuoritus>();
			}
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog eb = new ErrorDialog(ex);
			eb.ShowDialog();
			return;
		}
		
		// Item 0 of combo_tyontekijat is always the "no employee" entry. Only employees with
		// Poistettu 0 and a Toimipiste_id other than 0 or -1 are listed after it.
		tyontekijat.Sort(delegate(Tyontekija a, Tyontekija b) { return a.Sukunimi.CompareTo(b.Sukunimi); });
		
		combo_tyontekijat.Items.Add(Language.Translate("Laskulomake","ei_tyontekijaa"));
		foreach(Tyontekija t in tyontekijat) {
			if(t.Poistettu == 0 && t.Toimipiste_id != 0 && t.Toimipiste_id != -1) {
				combo_tyontekijat.Items.Add(t);
			}
		}
		
		combo_tyontekijat.SelectedIndex = 0;
		
		if(lasku != null) {
			IAsiakasDAO ad = SessionManager.GetCustomerDao();
			
			// haetaan mahdolliset liitetyt asiakkaat laskun tietojen perusteella
			if(lasku.Asiakas_id != 0 && lasku.Asiakas_id != -1) {
				Asiakas a = ad.annaIdlla(lasku.Asiakas_id);
				if(a != null) {
					combo_asiakas.Items.Add(a);
					combo_asiakas.SelectedIndex = 0;
				}
			}
			
			if(lasku.Maksaja_id != 0 && lasku.Maksaja_id != -1) {
				Asiakas m = ad.annaIdlla(lasku.Maksaja_id);
				if(m != null) {
					maksaja = m;
					text_maksaja.Text = m.ToString();
				}
			}
			
			label_otsikko.Text = Language.Translate("Laskulomake","label_otsikko_vanha");
			
			// The loop starts at 1 to skip the placeholder string.
			if(lasku.Tyontekija_id != 0 && lasku.Tyontekija_id != -1) {
				for(int i=1;i<combo_tyontekijat.Items.Count;i++) {
					Tyontekija t = combo_tyontekijat.Items[i] as Tyontekija;
					if(t.Tyontekija_id == lasku.Tyontekija_id) {
						combo_tyontekijat.SelectedIndex = i;
						break;
					}
				}
				// SelectedIndex still 0 means the invoice's employee was filtered out, for example
				// as deleted. It is appended from the full list so the invoice still shows it.
				if(combo_tyontekijat.SelectedIndex == 0) {
					foreach (Tyontekija t in tyontekijat) {
						if(t.Tyontekija_id == lasku.Tyontekija_id) {
							combo_tyontekijat.Items.Add(t);
							combo_tyontekijat.SelectedIndex = combo_tyontekijat.Items.Count-1;
							break;
						}
					}
				}
			}
			
			int lasku_id = lasku.annaNaytettavaLaskuId();
			text_numero.Text = lasku_id.ToString();
			text_viitenro.Text = lasku.tulostaViitenumero();
			
			text_saaja.Text = lasku.Saaja;
			date_paiva.Value = lasku.Paivamaara;
			date_erapaiva.Value = lasku.Erapaiva;
			textBoxLisatiedot1.Text = lasku.Lisatiedot1;
			textBoxLisatiedot2.Text = lasku.Lisatiedot2;
			// Tulosta_lisatiedot is a bit set: 1 prints the first extra text and 2 the second, so
			// 3 checks both boxes.
			checkBoxLisatiedot1.Checked = ((lasku.Tulosta_lisatiedot & 1) == 0) ? false : true;
			checkBoxLisatiedot2.Checked = ((lasku.Tulosta_lisatiedot & 2) == 0) ? false : true;
			// Stored integers are used directly as indexes, so the stored values must match the
			// item order of combo_lahetystapa and combo_maksutapa.
			combo_lahetystapa.SelectedIndex = lasku.Laskun_lahetys_tapa;
			checkPerinta.Checked = (lasku.Perinnassa == 0) ? false : true;
			// Tulosta_yht_henkilon_nimi uses bit 1 for the contact name and bit 2 for checkCO.
			checkTulostaYhthenkilo.Checked = ((lasku.Tulosta_yht_henkilon_nimi & 1) == 0) ? false : true;
			checkCO.Checked = ((lasku.Tulosta_yht_henkilon_nimi & 2) == 0) ? false : true;
			if(lasku.Lahetetty != 0) {
				check_lahetetty.Checked = true;
			}
			combo_maksutapa.SelectedIndex = lasku.Maksutapa_id;
			
			// tilinumeron valinta
			bool tilinro_loytyi = false;
			// The account number is matched as text. An unknown number is appended and selected so
			// the stored value is kept.
			for(int i=0;i<combo_tilinro.Items.Count;i++) {
				if(Convert.ToString(combo_tilinro.Items[i]) == lasku.Tilinumero) {
					combo_tilinro.SelectedIndex = i;
					tilinro_loytyi = true;
					break;
				}
			}
			if(!tilinro_loytyi) {
				combo_tilinro.Items.Add(lasku.Tilinumero);
				combo_tilinro.SelectedIndex = combo_tilinro.Items.Count-1;
			}
			
			
			// These are set after the account is selected because that selection raises
			// Combo_tilinroSelectedIndexChanged, which may load bank details from settings. The
			// invoice's stored bank name and BIC must win.
			label_pankin_nimi_arvo.Text = lasku.Pankin_nimi;
			label_bic_arvo.Text = lasku.Bic;
			
			double maksamaton_summa = 0;
			
			// Visits, bookings and stock transactions for all rows are fetched in bulk into
			// Staattiset before the rows are built. On failure they are cleared, and they are
			// cleared again once the rows exist.
			try {
				IKayntiDAO kd = SessionManager.annaKayntiDAO();
				IVarausDAO vd = SessionManager.GetVarausDAO();
				IVarastotapahtumaDAO vtd = SessionManager.annaVarastotapahtumaDAO();
				
				Staattiset.kayntiLista = kd.annaIdListalla(AppHelpers.annaKayntiIdLista(lista));
				Staattiset.varausLista = vd.annaIdListalla(AppHelpers.annaVarausIdLista(lista));
				Staattiset.varastotapahtumaLista = vtd.annaIdListalla(AppHelpers.annaVarastotapahtumaIdLista(lista));
				
			} catch (Exception ex ) {
				log.Error(ex.ToString());
				Staattiset.nollaaKaikki();
			}
			
			// rivien lisäys
			foreach (Laskutapahtuma lt in lista) {
				// Type 7 transactions get no grid row and are left out of the unpaid sum.
				if(lt.Tyyppi != 7) {
					lisaaRivi(lt);
					lisaaPalvelunToimenpiteetKaynninLaskutapahtumalta(lt);
					// Price times the share left after discount: Hinta 50 with Ale_prosentti 20
					// gives 50 × 0.8 = 40.
					maksamaton_summa += lt.Hinta * ( (100-lt.Ale_prosentti)/100d );
				}
			}
			
			Staattiset.nollaaKaikki();
			
			foreach (Maksusuoritus ms in suoritukset) {
				lisaaMaksusuoritus(ms);
			}
			
			// An invoice marked paid that has no payment records gets one payment dated on the
			// invoice date. Its amount is MaksettuSumma, or the computed row total when that is 0.
			if(lasku.Maksettu > 0 && suoritukset.Count == 0) {
				Maksusuoritus ms = new Maksusuoritus();
				ms.Kirjaus_paiva = lasku.Paivamaara;
				ms.Maksu_paiva = lasku.Paivamaara;
				if(lasku.MaksettuSumma != 0) {
					ms.Summa = lasku.MaksettuSumma;
				} else {
					ms.Summa = maksamaton_summa;
				}
				ms.Selite = "";
				ms.Arkistointitunnus = "";
				ms.Maksutapa_id = lasku.Maksutapa_id;
				lisaaMaksusuoritus(ms);
				
			}
		}
		
		
		// With no customer selected, the selection event never fired, so paivitaAsiakas is run
		// here once.
		if(combo_asiakas.SelectedIndex < 0) {
			paivitaAsiakas();
		}
		
		tarkistaMuutokset();
		
		laskeYhteensa();
		
		// Customer, payer, worker and transactions handed to the form are applied after the
		// totals. The session's active customer is used only for a new invoice.
		if(Customer != null) {
			SetCustomer(Customer);
		} else if(lasku == null && SessionManager.GetActiveCustomer() != null) {
			SetCustomer(SessionManager.GetActiveCustomer());
		}
		
		// maksaja on saatu
		if(temp_maksaja != null) {
			SetPayer(temp_maksaja);
		}
		
		if(Worker != null) {
			SelectWorker(Worker);
		}
		
		if(SelectedTransaction != null) {
			AddTransaction(SelectedTransaction);
		}
		
		if(TransactionList != null) {
			AddTransactions(TransactionList);
		}
		
		// Cleared last so that payments added while loading do not set off the save prompt on
		// close.
		muutoksiaSuorituksiin = false;
		
	}
	
	void Button_poista_maksajaClick(object sender, EventArgs e)
	{
		maksaja = null;
		text_maksaja.Text = "";
		tarkastaNaytetaankoYhtHenkiloCheckbox();
	}
	
	/// <summary>
	/// Returns at once while AllowEdits is true and sets it to true after opening the payer picker,
	/// so later clicks do nothing until something clears it.
	/// </summary>
	void Button_valitse_maksajaClick(object sender, EventArgs e)
	{
		if(AllowEdits) {
			return;
		}
		CustomerForm av = new CustomerForm();
		av.MdiParent = (Form) SessionManager.GetMainForm();
		if(maksaja == null) {
			av.asetaMaksaja(this,true);
		} else {
			av.asetaMaksaja(this, maksaja,true);
		}
		AllowEdits = true;
	}
	
	/// <summary>
	/// Adds one payment for the unpaid remainder and saves the invoice. For example, rows totalling
	/// 250 with 100 already paid give a payment of 150 dated today. If the payments already cover
	/// the total, only a message is shown.
	/// </summary>
	void Button_maksettuClick(object sender, EventArgs e)
	{
		double summa_yht = 0;
		
		foreach (DataGridViewRow rivi in dataGridView1.Rows) {
			summa_yht += Convert.ToDouble(rivi.Cells["column_verollinen_yht"].Value);
		}
		
		double maksettu_jo_yht = 0;
		foreach (DataGridViewRow rivi in dataGridView2.Rows) {
			
			try {
				
				maksettu_jo_yht += Convert.ToDouble(rivi.Cells["column_ms_summa"].Value);
				
			} catch (Exception) {
			}
		}
		
		if(maksettu_jo_yht < summa_yht) {
			
			Maksusuoritus ms = new Maksusuoritus();
			ms.Kirjaus_paiva = DateTime.Now.Date;
			ms.Maksu_paiva = DateTime.Now.Date;
			ms.Summa = summa_yht - maksettu_jo_yht;
			ms.Selite = "";
			ms.Arkistointitunnus = "";
			// The payment method is the combo index, matching the ids stored in Maksutapa_id.
			ms.Maksutapa_id = combo_maksutapa.SelectedIndex;
			
			if(LicenseForm.Kirjanpito) {
				ms.kp_rivit = luoMaksuKirjanpitoRivit(Convert.ToDecimal(ms.Summa));
			}
			
			lisaaMaksusuoritus(ms);
			Button_tallennaClick(null,null);
		} else {
			
			MessageBoxEx m = SessionManager.CreateMessageBox();
			m.Caption = Language.Translate("Laskulomake","maksettu_ennestaan_otsikko");
			m.Text = Language.Translate("Laskulomake","maksettu_ennestaan");
			m.Show();
		}
	}
	
	
	void Button_lisaa_msClick(object sender, EventArgs e)
	{
		muutoksiaSuorituksiin = true;
		lisaaMaksusuoritus(null);
	}
	
	/// <summary>
	/// Removes every checked payment row. Ids of stored payments, meaning any value other than 0 or
	/// -1, are collected in poistettavatSuoritukset. i moves on only when the row at i stays.
	/// </summary>
	void Button_poista_msClick(object sender, EventArgs e)
	{
		for(int i=0; i<dataGridView2.Rows.Count; ) {
			if(Convert.ToBoolean(dataGridView2.Rows[i].Cells["column_ms_valinta"].Value) ) {
				
				int ms_id = Convert.ToInt32(dataGridView2.Rows[i].Cells["column_ms_id"].Value);
				
				
				if(ms_id != 0 && ms_id != -1) {
					
					poistettavatSuoritukset.Add(ms_id);
				}
				
				
				dataGridView2.Rows.RemoveAt(i);
				muutoksiaSuorituksiin = true;
			} else {
				i++;
			}
		}
	}
	
	/// <summary>
	/// Only while huomioi_suoritusten_muutokset is set does a cell edit mark the payments as
	/// changed and refresh the totals.
	/// </summary>
	void DataGridView2CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
		if(huomioi_suoritusten_muutokset) {
			muutoksiaSuorituksiin = true;
			laskeYhteensa();
		}
	}
	
	void PictureBox1Click(object sender, EventArgs e)
	{
		Help.ShowHelp(this, "Asiakashallinta.chm", HelpNavigator.Topic, "Laskulomake.htm");
	}
	
	/// <summary>
	/// Closes the suggestion popup. A read-only form also refreshes the shared transaction
	/// selection dialog.
	/// </summary>
	void LaskulomakeFormClosed(object sender, FormClosedEventArgs e)
	{
		
		if(ehdottaja != null) {
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
		}
		
		if(IsReadOnly && AppContext.LaskutapahtumaValintaDialog != null) {
			AppContext.LaskutapahtumaValintaDialog.paivita();
		}
	}
	
	/// <summary>
	/// With unsaved payment edits there are three outcomes: "kylla" saves and closes, "peruuta"
	/// cancels the close, and "ei" or any other value closes without saving.
	/// </summary>
	void LaskulomakeFormClosing(object sender, FormClosingEventArgs e)
	{
		if(muutoksiaSuorituksiin) {
			MessageBoxEx m = MessageBoxExManager.CreateMessageBox(null);
			m.PlayAlsertSound = false;
			m.Font = new Font("Tahoma",9);
			m.Caption = Language.Translate("Laskulomake","suorituksia_muokattu_otsikko");
			m.Text = Language.Translate("Laskulomake","suorituksia_muokattu");

			MessageBoxExButton kylla_btn = new MessageBoxExButton();
			kylla_btn.Text = Language.Translate("Laskulomake","suorituksia_muokattu_kylla");
			kylla_btn.Value = "kylla";
			MessageBoxExButton ei_btn = new MessageBoxExButton();
			ei_btn.Text = Language.Translate("Laskulomake","suorituksia_muokattu_ei");
			ei_btn.Value = "ei";
			MessageBoxExButton peruuta_btn = new MessageBoxExButton();
			peruuta_btn.Text = Language.Translate("Laskulomake","suorituksia_muokattu_peruuta");
			peruuta_btn.Value = "peruuta";
			m.AddButton(kylla_btn);
			m.AddButton(ei_btn);
			m.AddButton(peruuta_btn);

			String retValue = m.Show();
			
			if(retValue == "kylla") {
				Button_tallennaClick(null,null);
			} else if(retValue == "peruuta"){
				e.Cancel = true;
			}
		}
	}
	
	/// <summary>
	/// Indexes 0 to 2 map to the configured accounts 1 to 3, but only when that account number is
	/// set. Any other selection leaves the bank labels unchanged.
	/// </summary>
	void Combo_tilinroSelectedIndexChanged(object sender, EventArgs e)
	{
		if(combo_tilinro.SelectedIndex == 0 && AppSettings.Account1Number.Length > 0) {
			label_pankin_nimi_arvo.Text = AppSettings.Account1Bank;
			label_bic_arvo.Text = AppSettings.Account1Bic;
		} else if(combo_tilinro.SelectedIndex == 1 && AppSettings.Account2Number.Length > 0) {
			label_pankin_nimi_arvo.Text = AppSettings.Account2Bank;
			label_bic_arvo.Text = AppSettings.Account2Bic;
		} else if(combo_tilinro.SelectedIndex == 2 && AppSettings.Account3Number.Length > 0) {
			label_pankin_nimi_arvo.Text = AppSettings.Account3Bank;
			label_bic_arvo.Text = AppSettings.Account3Bic;
		}
	}
	
	/// <summary>
	/// Index 0 is ignored. Otherwise the second extra-info text is overwritten with the referral's
	/// date, damage number and insurance number, followed by the selected customer's name and
	/// Teksti5.
	/// </summary>
	void ComboLahetteetSelectedIndexChanged(object sender, EventArgs e)
	{
		if(comboLahetteet.SelectedIndex > 0) {
			Lahete l = comboLahetteet.SelectedItem as Lahete;
			
			String lisatiedot = "";
			
			lisatiedot += Language.Translate("Laskulomake","lisatiedot2_vahinkopaiva")+l.Maksu_paiva.ToShortDateString() + "\r\n";
			lisatiedot += Language.Translate("Laskulomake","lisatiedot2_vahinkonumero")+l.Vahinko_nro + "\r\n";
			lisatiedot += Language.Translate("Laskulomake","lisatiedot2_vakuutusnumero")+l.Vakuutus_nro + "\r\n";
			
			
			Asiakas a = combo_asiakas.SelectedItem as Asiakas;
			if(a != null) {
				lisatiedot += Language.Translate("Laskulomake","lisatiedot2_asiakas_nimi")+a.ToString() + "\r\n";
				lisatiedot += Language.Translate("Laskulomake","lisatiedot2_sostunnus")+a.Teksti5;
				
			}
			
			
			textBoxLisatiedot2.Text = lisatiedot;
			
			
		}
	}
	
	/// <summary>
	/// PreviewKeyDown runs before KeyUp. Return copies the popup's choice into the cell editor and
	/// closes the popup, while Up and Down move the choice. Setting nappainKasitelty makes KeyUp
	/// skip a new lookup for the same key.
	/// </summary>
	void DataGridView1EditingControlPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		nappainKasitelty = false;
		
		if(ehdottaja == null) {
			return;
		}
		
		if(e.KeyData == Keys.Return) {
			DataGridViewTextBoxEditingControl control = ((DataGridViewTextBoxEditingControl)sender);
			control.Text = ehdottaja.annaValittu();
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
			nappainKasitelty = true;
		} else if(e.KeyData == Keys.Up) {
			ehdottaja.SelectPrevious();
			nappainKasitelty = true;
		} else if(e.KeyData == Keys.Down) {
			ehdottaja.SelectNext();
			nappainKasitelty = true;
		}
	}
	
	/// <summary>
	/// The popup appears only while a single cell in column_selite is being edited with 1 to 10
	/// characters; in any other case it is closed. Suggestions are looked up for the text typed so
	/// far.
	/// </summary>
	void DataGridView1EditingControlKeyUp(object sender, KeyEventArgs e)
	{
		if(nappainKasitelty) {
			return;
		}
		
		DataGridViewTextBoxEditingControl control = ((DataGridViewTextBoxEditingControl)sender);
		
		if(control.Text.Length == 0 || control.Text.Length > 10) {
			if(ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
			return;
		}
		
		
		if(dataGridView1.SelectedCells.Count != 1) {
			if(ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
			return;
		}
		
		DataGridViewCell cell = dataGridView1.SelectedCells[0];
		
		if(cell.ColumnIndex != dataGridView1.Columns["column_selite"].Index) {
			if(ehdottaja != null) {
				ehdottaja.Hide();
				ehdottaja.Dispose();
				ehdottaja = null;
			}
			return;
		}
		
		try {
			// The popup is created lazily, and EhdotusValittu is subscribed once per instance. It
			// is parented to the MDI parent only when this form is not minimized.
			if(ehdottaja == null) {
				ehdottaja = new SuggestionForm();
				if(WindowState != FormWindowState.Minimized) {
					ehdottaja.MdiParent = this.MdiParent;
				}
				
				ehdottaja.EhdottajaEvent += new SuggestionForm.SuggestionSelectedHandler(EhdotusValittu);
			}
			
			TransactionDao d = new TransactionDao();
			List<String> lista = d.haeSeliteEhdotukset(control.Text);
			if(lista.Count > 0) {
				ehdottaja.SetSuggestions(lista);
				
				Rectangle rect = dataGridView1.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
				
				int x,y;
				// Screen position is the form origin plus the grid and cell offsets plus a fixed
				// margin. For example, form X 100, grid X 10 and cell X 50 give x = 183 when not
				// maximized.
				if(WindowState == FormWindowState.Maximized) {
					x = this.Location.X+dataGridView1.Location.X+rect.X+25;
					y = this.Location.Y+dataGridView1.Location.Y+rect.Y+165;
				} else {
					x = this.Location.X+dataGridView1.Location.X+rect.X+23;
					y = this.Location.Y+dataGridView1.Location.Y+rect.Y+80;
				}
				
				ehdottaja.Location = new Point(x,y);
				
				// Showing the popup takes focus, so the cell is put back into edit and the editor
				// refocused to let typing continue.
				if(ehdottaja.Visible == false) {
					ehdottaja.Show();
					dataGridView1.CurrentCell = cell;
					dataGridView1.BeginEdit(false);
					control.Focus();
				}
			} else {
				if(ehdottaja != null) {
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
	/// The grid reuses its editing control, so AccessibleName serves as a marker to attach the key
	/// handlers only once. The cast expects a text box editor.
	/// </summary>
	void DataGridView1EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
	{
		DataGridViewTextBoxEditingControl control = ((DataGridViewTextBoxEditingControl)e.Control);
		if(control.AccessibleName != "Brivavik") {
			control.AccessibleName = "Brivavik";
			control.KeyUp+=new KeyEventHandler(DataGridView1EditingControlKeyUp);
			control.PreviewKeyDown += new PreviewKeyDownEventHandler(DataGridView1EditingControlPreviewKeyDown);
		}
	}
	
	/// <summary>
	/// Any change of selection closes the popup, because its position and target cell would no
	/// longer match.
	/// </summary>
	void DataGridView1SelectionChanged(object sender, EventArgs e)
	{
		if(ehdottaja != null) {
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
		}
	}
	
	/// <summary>
	/// Runs when a suggestion is picked from the popup itself. The text goes to the single selected
	/// cell, the popup is closed and focus returns to the grid.
	/// </summary>
	void EhdotusValittu(object sender, TextEventArgs e) {
		
		if(dataGridView1.SelectedCells.Count == 1) {
			dataGridView1.SelectedCells[0].Value = e.Text;
		}
		if(ehdottaja != null) {
			ehdottaja.Hide();
			ehdottaja.Dispose();
			ehdottaja = null;
		}
		dataGridView1.Focus();
	}
	
	

}
