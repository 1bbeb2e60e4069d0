/*
 * Refreshes the invoice form for the selected customer, switches its controls between editable and
 * read-only, computes the direct-compensation row, and prints or deletes the invoice.
 * paivitaAsiakas filters the form's laskutapahtumat list down to the events this customer may bill
 * and groups them by type into combo_tapahtumat. Both it and tulosta fill the shared Staattiset
 * lookup lists from the DAOs just before the step that follows, and reset them afterwards or when
 * a step fails. tulosta saves the invoice before printing, and each printed page goes through
 * tulostaLasku. Button_poistaClick marks the invoice deleted and then deletes or releases its
 * events and payments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using asiakashallinta;
using Utils;
using Utils.MessageBoxExLib;
using System.Drawing.Printing;
using log4net;

public partial class InvoiceForm : CascadingForm
	{
		/**
		 * Tarkistetaan, onko asiakas valittuna, jos on niin ladataan kaikki sen tapahtumat laskulistalta.
		 */
		private void paivitaAsiakas()
		{		
			// Candidate events are gathered here first, so they can be sorted and grouped by type
			// before any reaches the combo.
			List<Laskutapahtuma> uudet_tapahtumat = new List<Laskutapahtuma>();
			combo_tapahtumat.Items.Clear();
			
			// With no customer selected, saving and printing are disabled, and for industries 3
			// and 4 the referral combo is cut back to its prompt item.
			if (combo_asiakas.SelectedIndex < 0)
			{
				button_tallenna.Enabled = false;
				button_tulosta.Enabled = false;
				if (LicenseForm.Industry == 3 || LicenseForm.Industry == 4)
				{
					this.paivitaLahetteet(null);
				}
			}
			else
			{
				Asiakas asiakas = combo_asiakas.Items[combo_asiakas.SelectedIndex] as Asiakas;
				button_tallenna.Enabled = true;
				button_tulosta.Enabled = true;
				
				text_asiakas_osoite.Text = asiakas.KokoOsoite;
				text_asiakas_puhelin.Text = asiakas.Puhelinnumero;
				
				// The loop below reads the laskutapahtumat field after this call for the selected
				// customer.
				this.haeAsiakkaanLaskutapahtumat(asiakas.Asiakas_id);
				foreach (Laskutapahtuma lt in laskutapahtumat)
				{
					if (lt.Poistettu == 1) { continue; }
					// An event is kept when it belongs to this customer and has no other payer
					// (Maksaja_id 0 or the customer itself), or when this customer is its payer.
					// For example, an event with Asiakas_id 5 and Maksaja_id 9 appears only under
					// customer 9.
					if ((lt.Asiakas_id == asiakas.Asiakas_id && (lt.Maksaja_id == 0 || lt.Maksaja_id == asiakas.Asiakas_id))
					    || lt.Maksaja_id == asiakas.Asiakas_id)
					{
						// Only events not yet on any invoice, or already on the open invoice,
						// qualify. While lasku is null, only unbilled events pass.
						if ((lt.Lasku_id == 0)	// Ei laskulla
						    || (lasku != null && lt.Lasku_id == lasku.Lasku_id)) // Laskun omat
						{
							if (!(lt.Tyyppi == 6 || lt.Tyyppi == 7)) // Kesken -tapahtumia ei voi olla vielä laskulla, varmuudeksi tarkastetaan silti
							{
								uudet_tapahtumat.Add(lt);
							}
						}
					}
				}
				// The order set here is kept inside each type group added below.
				uudet_tapahtumat.Sort(CompareInvoiceEventsByDateDesc);

				// The translated "other event" entry is always item 0, and it is the one selected
				// at the end.
				combo_tapahtumat.Items.Add(Language.Translate("Laskulomake", "muu_tapahtuma"));
				// Lookup lists are fetched in one batch per kind. On failure the error is logged,
				// the lists are reset and the combo is still filled.
				try
				{
					IVarausDAO varau_dao = SessionManager.GetVarausDAO();
					IKayntiDAO kaynti_dao = SessionManager.annaKayntiDAO();
					IVarastotapahtumaDAO vas_dao = SessionManager.annaVarastotapahtumaDAO();
					Staattiset.kayntiLista = kaynti_dao.annaIdListalla(AppHelpers.annaKayntiIdLista(uudet_tapahtumat));
					Staattiset.varausLista = varau_dao.annaIdListalla(AppHelpers.annaVarausIdLista(uudet_tapahtumat));
					Staattiset.varastotapahtumaLista = vas_dao.annaIdListalla(AppHelpers.annaVarastotapahtumaIdLista(uudet_tapahtumat));
				}
				catch (Exception exc)
				{
					log.Error(exc.ToString());
					Staattiset.nollaaKaikki();
				}
				
				// Four passes add the events grouped by type: type 1, then type 3, then type 2,
				// then type 0 and types 4 and up. Events already in the grid are skipped. Types 6
				// and 7 never get this far because of the earlier filter.
				foreach (Laskutapahtuma lt in uudet_tapahtumat)
				{
					if (lt.Tyyppi == 1 && !onkoGridissa(lt.Laskutapahtuma_id))
					{
						combo_tapahtumat.Items.Add(lt);
					}
				}
				foreach (Laskutapahtuma lt in uudet_tapahtumat)
				{
					if (lt.Tyyppi == 3 && !onkoGridissa(lt.Laskutapahtuma_id))
					{
						combo_tapahtumat.Items.Add(lt);
					}
				}
				foreach (Laskutapahtuma lt in uudet_tapahtumat)
				{
					if (lt.Tyyppi == 2 && !onkoGridissa(lt.Laskutapahtuma_id))
					{
						combo_tapahtumat.Items.Add(lt);
					}
				}
				foreach (Laskutapahtuma lt in uudet_tapahtumat)
				{
					if (lt.Tyyppi == 0 || lt.Tyyppi >= 4)
					{
						if (!onkoGridissa(lt.Laskutapahtuma_id))
						{
							combo_tapahtumat.Items.Add(lt);
						}
					}
				}
				
				combo_tapahtumat.SelectedIndex = 0;
				// The lookup lists are reset here, so they only hold data while the combo is being
				// filled.
				Staattiset.nollaaKaikki();
				
				if (label_iso_ohje.Visible)
				{
					this.piilotaOhje();
				}
				
				button_asiakas_valitse.Text = Language.Translate("Laskulomake", "button_asiakas_valitse");

				if (LicenseForm.Industry == 3 || LicenseForm.Industry == 4)
				{
					this.paivitaLahetteet(asiakas);
				}
			}
			// This runs whether or not a customer is selected.
			this.tarkastaNaytetaankoYhtHenkiloCheckbox();
		}
		
		private void paivitaLahetteet(Asiakas asiakas)
		{
			// The prompt item stays at index 0. Only referrals that are not deleted are appended.
			// Any exception from loading is ignored, which leaves only the prompt.
			this.comboLahetteet.Items.Clear();
			this.comboLahetteet.Items.Add(Language.Translate("Laskulomake", "valitse_lahete"));
			this.comboLahetteet.SelectedIndex = 0;
			
			if (asiakas != null)
			{
				try
				{
					ReferralDao lahete_dao = new ReferralDao();
					List<Lahete> lahetteet = lahete_dao.haeAsiakkaanLahetteet(asiakas.Asiakas_id);
					lahetteet.Sort(CompareShipmentsByDateDesc);
					foreach (Lahete l in lahetteet)
					{
						if (l.Poistettu != 1)
						{
							this.comboLahetteet.Items.Add(l);
						}
					}
					
				}
				catch (Exception) {}
			}
		}

		/// <summary>
		/// arvo turns most input controls on or off together.
		/// </summary>
		private void salliMuutokset(bool arvo)
		{
			this.button_asiakas_valitse.Enabled = arvo;
			this.combo_asiakas.Enabled = arvo;
			this.combo_tyontekijat.Enabled = arvo;
			this.text_saaja.ReadOnly = !arvo;
			this.combo_tilinro.Enabled = arvo;
			this.date_paiva.Enabled = arvo;
			this.date_erapaiva.Enabled = arvo;
			this.check_lahetetty.Enabled = arvo;
			this.combo_maksutapa.Enabled = arvo;
			this.combo_tapahtumat.Enabled = arvo;
			this.button_lisaa.Enabled = arvo;
			this.button_kaikki.Enabled = arvo;
			this.button_poista_lt.Enabled = arvo;
			this.button_valitse_maksaja.Enabled = arvo;
			this.button_poista_maksaja.Enabled = arvo;
			this.checkPerinta.Enabled = arvo;
			this.checkTulostaYhthenkilo.Enabled = arvo;
			this.checkCO.Enabled = arvo;
			this.combo_lahetystapa.Enabled = arvo;
			this.button_lisaa_ms.Enabled = arvo;
			this.button_poista_ms.Enabled = arvo;
			this.dateTimePicker_maksusuoritus.Enabled = arvo;
			this.textBox_maksusuoritus_summa.Enabled = arvo;
			this.checkBoxLisatiedot1.Enabled = arvo;
			this.checkBoxLisatiedot2.Enabled = arvo;
			this.textBoxLisatiedot1.Enabled = arvo;
			this.textBoxLisatiedot2.Enabled = arvo;
			this.comboLahetteet.Enabled = arvo;
			this.textHuomautusViesti.Enabled = arvo;
			this.listHuomautukset.Enabled = arvo;
			this.buttonHuomautusUusi.Enabled = arvo;
			this.buttonHuomautusPoista.Enabled = arvo;
			// Save and print depend on a customer being selected. Once one is selected, print
			// stays enabled even when edits are switched off.
			if (this.combo_asiakas.SelectedIndex < 0)
			{
				this.button_tallenna.Enabled = false;
				this.button_tulosta.Enabled = false;
			}
			else
			{
				this.button_tallenna.Enabled = arvo;
				this.button_tulosta.Enabled = true;	
			}
			
			// Ei voi poistaa laskua, jota ei ole vielä tallennettu.
			if (this.lasku == null)
			{
				this.button_poista.Enabled = false;
			}
			else
			{
				this.button_poista.Enabled = arvo;	
			}
			
			this.date_tapahtumat_asti.Enabled = arvo;
		}
		
		/// <summary>
		/// Tarkistaa salli muutokset loginin tarkastusten ja valinnan mukaan
		/// </summary>
		private void tarkistaMuutokset()
		{
			// A superuser, or security level 1 with SecChangeInvoicing, gets the box checked, and
			// its CheckedChanged handler then calls salliMuutokset. Everyone else gets the form
			// locked and the checkbox disabled, so they cannot unlock it.
			if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing))
			{
				this.check_salli_muutokset.Checked = true;
			}
			else
			{
				this.salliMuutokset(false);
				this.check_salli_muutokset.Enabled = false;
			}	
		}

		private void tallennaSuorakorvaus(List<Laskutapahtuma> lista)
		{
			// Applies only when IsIndustryFour is set. Index 0 of the laskunLoppusumma result is
			// the total used as the cost.
			if (!LicenseForm.IsIndustryFour) { return; }
			
			double[] kustannukset = lasku.laskunLoppusumma(lista);
			Laskutapahtuma tasakoro = null;
			// The first type 6 event in the list is used. If there is none, suorakorvaus is left
			// unchanged.
			foreach (Laskutapahtuma lt in lista)
			{
				if (lt.Tyyppi == 6)
				{
					tasakoro = lt;
					break;
				}
			}
			if (tasakoro != null)
			{
				// Worked example: a total of 200 after this subtraction and a type 6 price of -80
				// give Korvaus = min(200, 80) = 80 and Omavastuu = 200 - 80 = 120. If the cost is
				// below the compensation, Korvaus is capped at the cost and Omavastuu becomes 0.
				kustannukset[0] -= tasakoro.Hinta;

				if (suorakorvaus == null) { suorakorvaus = new SuorakorvausRivi();}
				suorakorvaus.Asiakas_id = lasku.Asiakas_id;
				suorakorvaus.Kustannukset = kustannukset[0];
				suorakorvaus.Korvaus = Math.Min(suorakorvaus.Kustannukset, -tasakoro.Hinta);
				suorakorvaus.Omavastuu = suorakorvaus.Kustannukset - suorakorvaus.Korvaus;
				suorakorvaus.Tyyppi = 4;
				suorakorvaus.Kateismaksu_paiva = lasku.Paivamaara;
				suorakorvaus.Tilisiirron_erapaiva = lasku.Erapaiva;
			}
		}

		/**
		 * Muutetaan ikkunan tilaa: Sallitaanko muutokset vai ei.
		 */
		void Check_salli_muutoksetCheckedChanged(object sender, EventArgs e)
		{
			this.salliMuutokset(check_salli_muutokset.Checked);
		}

		/**
		 * Valitaan asiakas.
		 */
		void Button_asiakas_valitseClick(object sender, EventArgs e)
		{
			// Returns at once when AllowEdits is already true. It is set to true after the
			// customer form opens, so further clicks do nothing until something else clears it.
			if (AllowEdits) { return; }
				
			CustomerForm a = new CustomerForm();
			a.MdiParent = (Form)SessionManager.GetMainForm();
			
			// With no customer selected the form opens for picking one; otherwise it opens on the
			// current customer.
			if (this.combo_asiakas.SelectedIndex < 0)
			{
				a.OpenForSelection(this, false);
			}
			else
			{
				a.OpenWithCustomer(this, this.combo_asiakas.Items[this.combo_asiakas.SelectedIndex] as Asiakas, false);
			}
			AllowEdits = true;
		}
		
		/**
		 * Tallennetaan laskun tiedot ja tulostetaan lasku.
		 */
		private void tulosta(Maksuhuomautus huomautus, bool kuitti)
		{
			// Printing happens only after a successful save that leaves an invoice. Both page
			// counters are reset so that the page handler starts from the first page.
			if (!this.tallennalasku(false)) { return; }
			if (this.lasku == null) { return; }
			
			lasku.maksuhuomautus = huomautus;
			lasku.Kuitti = kuitti;
			
			lasku.TulostusSivu = 0;
			lasku.TapahtumiaTulostettu = 0;
			
			// Tiedon tulostus
			PrintDocument pd = new PrintDocument();
			pd.PrintPage += this.tulostaLasku;
			PrintDialog pdialog = new PrintDialog();
			pdialog.Document = pd;
			try
			{
				if(pdialog.ShowDialog() == DialogResult.OK)
				{
					// The events to print are those in laskutapahtumat that are currently in the
					// grid.
					tulostettavat_tapahtumat.Clear();
					foreach (Laskutapahtuma lt in laskutapahtumat)
					{
						if (this.onkoGridissa(lt.Laskutapahtuma_id))
						{
							tulostettavat_tapahtumat.Add(lt);
						}
					}
					
					IVarausDAO varau_dao = SessionManager.GetVarausDAO();
					IKayntiDAO kaynti_dao = SessionManager.annaKayntiDAO();
					IVarastotapahtumaDAO vas_dao = SessionManager.annaVarastotapahtumaDAO();
					IAsiakasDAO asiakas_dao = SessionManager.GetCustomerDao();
					
					Staattiset.kayntiLista = kaynti_dao.annaIdListalla(AppHelpers.annaKayntiIdLista(tulostettavat_tapahtumat));
					Staattiset.varausLista = varau_dao.annaIdListalla(AppHelpers.annaVarausIdLista(tulostettavat_tapahtumat));
					Staattiset.varastotapahtumaLista = vas_dao.annaIdListalla(AppHelpers.annaVarastotapahtumaIdLista(tulostettavat_tapahtumat));
					// Only industry 7 also loads the customer lookup list for the printed events.
					if (LicenseForm.Industry == 7)
					{
						Staattiset.asiakasLista = asiakas_dao.annaIdListalla(AppHelpers.annaAsiakasIdLista(tulostettavat_tapahtumat));
					}
					
					// Print raises PrintPage for each page while Staattiset still holds the lookup
					// lists. The lists are reset when it returns or when the dialog or printing
					// throws.
					pd.Print();
					Staattiset.nollaaKaikki();
				}
			}
			catch
			{
				log.Error("Laskun tulostaminen epäonnistui!");
				Staattiset.nollaaKaikki();
			}
		}

		/// <summary>
		/// Tulostetaan lasku.
		/// </summary>
		void Button_tulostaClick(object sender, EventArgs e)
		{
			this.tulosta(null, false);
		}
		
		private void tulostaLasku(object sender, PrintPageEventArgs e)
		{
			// Each page is drawn by the invoice itself, using the selected customer, the payer,
			// the events chosen in tulosta and the payments.
			this.lasku.tulostaLasku(e, this.combo_asiakas.Items[this.combo_asiakas.SelectedIndex] as Asiakas,
			                        this.maksaja, this.tulostettavat_tapahtumat, this.suoritukset);
		}

		/**
		 * Poistetaan lasku ja sen maksusuoritukset, ja käyttäjän valinnan mukaan joko poistetaan tai vapautetaan laskun tapahtumat.
		 */
		void Button_poistaClick(object sender, EventArgs e)
		{
			// Jos laskua ei ole vielä tallennettu, mitään ei tehdä.
			if (this.lasku == null) { return; }
			
			// Three-button dialog whose result is the Value string of the button clicked.
			// "peruuta" leaves everything unchanged.
			Utils.MessageBoxExLib.MessageBoxEx messageBox = MessageBoxExManager.CreateMessageBox(null);
			messageBox.PlayAlsertSound = false;
			messageBox.Font = new Font("Tahoma", 9.0f);
			messageBox.Caption = Language.Translate("Laskulomake", "vapauta_laskutapahtumat_otsikko");
			messageBox.Text = Language.Translate("Laskulomake", "vapauta_laskutapahtumat");
			MessageBoxExButton poistabutton = new MessageBoxExButton();
			poistabutton.Text = Language.Translate("Laskulomake", "vapauta_laskutapahtumat_poista");
			poistabutton.Value = "poista";
			MessageBoxExButton vapautabutton = new MessageBoxExButton();
			vapautabutton.Text = Language.Translate("Laskulomake", "vapauta_laskutapahtumat_vapauta");
			vapautabutton.Value = "vapauta";
			MessageBoxExButton peruutabutton = new MessageBoxExButton();
			peruutabutton.Text = Language.Translate("Laskulomake", "vapauta_laskutapahtumat_peruuta");
			peruutabutton.Value = "peruuta";
			messageBox.AddButton(vapautabutton);
			messageBox.AddButton(poistabutton);
			messageBox.AddButton(peruutabutton);
			string vastaus = messageBox.Show();
			
			if (vastaus == "peruuta") { return; }
			
			try
			{
				ILaskuDAO lasku_dao = SessionManager.annaLaskuDAO();
				// The invoice is marked deleted before its events are handled.
				lasku.Poistettu = 1;
				lasku_dao.paivita(lasku);
				
				List<Lasku> lista = new List<Lasku>();
				lista.Add(lasku);
				ILaskutapahtumaDAO lta_dao = SessionManager.annaLaskutapahtumaDAO();
				List<Laskutapahtuma> ltat = lta_dao.haeLaskuilla(lista);
				foreach (Laskutapahtuma lt in ltat)
				{
					// The result is checked again so that only events of this invoice are changed.
					if (lt.Lasku_id == lasku.Lasku_id)
					{
						// "poista" marks the event deleted. Otherwise it is released with Lasku_id
						// 0, and when it has no customer (0 or -1) it takes the invoice's
						// customer, so paivitaAsiakas lists it again as unbilled for that
						// customer.
						if (vastaus == "poista") { lt.Poistettu = 1; }
						else
						{
							lt.Lasku_id = 0;
							if (lt.Asiakas_id == 0 || lt.Asiakas_id == -1)
							{
								lt.Asiakas_id = lasku.Asiakas_id;
							}
						}
						lta_dao.paivita(lt);
					}
				}
				
				// The invoice's payments are marked deleted rather than removed.
				IMaksusuoritusDAO maksusuoritus_dao = SessionManager.annaMaksusuoritusDAO();
				List<Maksusuoritus> maksusuoritukset = maksusuoritus_dao.haeLaskulla(lasku.Lasku_id);
				foreach (Maksusuoritus msus in maksusuoritukset)
				{
					if (msus.Lasku_id == lasku.Lasku_id)
					{
						msus.Poistettu = 1;
						maksusuoritus_dao.paivita(msus);
					}
				}
			}
			catch (Exception exc)
			{
				// The error is logged and shown, and the form still closes afterwards.
				log.Error(exc.ToString());
				ErrorDialog logexc = new ErrorDialog(exc);
				logexc.ShowDialog();
			}
			
			this.Close();
		}
	}
