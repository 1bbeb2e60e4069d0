/*
 * Lays out a customer's printout page by page and handles the customer form's buttons, lists,
 * radio buttons, tabs and window events. The PrintPage handler prints the customer block and an
 * optional selected appraisal once per job, then the filtered visit list. It keeps its progress in
 * the fields sivuNumero, alkuTulostettu and kayntejaTulostettu, and none of them is reset here.
 * The Shown handler loads employees, customer groups and extra-info keys first, then the
 * per-customer lists. Most buttons open a child form with MdiParent set to the session's main
 * form, passing this form so the child can call back, as the statement callbacks do to reload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Drawing.Printing;
using asiakashallinta;
using Utils.MessageBoxExLib;

public partial class CustomerForm : CascadingForm {

	/// <summary>
	/// Called by the print document once per page until HasMorePages stays false. The first call
	/// draws the customer block and the selected appraisal, and each call draws as many remaining
	/// visits as fit. All text goes in two columns, labels at x 50 and values at x 250, under a
	/// header that is repeated on every page.
	/// </summary>
	public void Asiakaslomake_TulostaSivu(object sender, PrintPageEventArgs e) {

		// A field rather than a local, so the count carries across page calls and the page number
		// at the bottom right goes 1, 2, 3 within one job.
		sivuNumero += 1;
		// Assumed to be the last page; only the visit loop sets this to true, when it runs out of
		// room.
		e.HasMorePages = false;
		Graphics g = e.Graphics;
		
		int pageHeight = e.PageBounds.Height;
		int pageWidth = e.PageBounds.Width;

		Font printFont = new Font("Arial", 12);
		Font miniPrintFont = new Font("Arial", 8);
		Font leipaFont = new Font("Arial", 10);
		Font leipaFont_bold = new Font("Arial", 10, FontStyle.Bold);
		Font leipaFont_italic = new Font("Arial", 10);
		Font leipaFont_italic_bold = new Font("Arial", 10, FontStyle.Bold);

		Pen pen = new Pen(Color.Black, 1);

		g.DrawString(Language.Translate("AsiakasTulostus", "otsikko"), printFont, Brushes.Black, 50, 30);
		g.DrawString("Brivavik 2008", miniPrintFont, Brushes.Black, pageWidth - 110, 20);
		g.DrawLine(pen, 50, 50, pageWidth - 50, 50);
		g.DrawString(DateTime.Now.ToShortDateString(), miniPrintFont, Brushes.Black, pageWidth - 115, 34);
		
		// vali is the vertical drawing cursor in page units and vali2 is the height of one line.
		// Each printed line moves it down by 20, so the second customer line sits at y 100.
		int vali = 80;
		int vali2 = 20;
		
		// Set only when the appraisal section below is printed, and it then limits the visit list
		// to that appraisal's period.
		Arvio annettuArvio = null;
		
		// sivunumero
		g.DrawString(sivuNumero.ToString(), miniPrintFont, Brushes.Black, pageWidth - 30, pageHeight - 30);
		
		
		// The flag is set before drawing, so the customer and appraisal blocks print on the first
		// page only and later page calls skip straight to visits.
		if (!alkuTulostettu) {
			alkuTulostettu = true;
			
			///////////////////////
			// ASIAKAS
			///////////////////////
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_nimi"), leipaFont, Brushes.Black, 50, vali);
			// Name is printed surname first, then first name.
			g.DrawString(asiakas.Sukunimi + " " + asiakas.Etunimi, leipaFont_italic_bold, Brushes.Black, 250, vali);
			vali += vali2;
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_syntymav"), leipaFont, Brushes.Black, 50, vali);
			g.DrawString(asiakas.Teksti5, leipaFont_italic_bold, Brushes.Black, 250, vali);
			vali += vali2;
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_osoite1"), leipaFont, Brushes.Black, 50, vali);
			g.DrawString(asiakas.Lahiosoite, leipaFont_italic, Brushes.Black, 250, vali);
			vali += vali2;
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_osoite2"), leipaFont, Brushes.Black, 50, vali);
			g.DrawString(asiakas.Postinumero + ", " + asiakas.Postipaikka, leipaFont_italic, Brushes.Black, 250, vali);
			vali += vali2;
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_puhelin"), leipaFont, Brushes.Black, 50, vali);
			g.DrawString(asiakas.Puhelinnumero, leipaFont_italic, Brushes.Black, 250, vali);
			vali += vali2;
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_sahkoposti"), leipaFont, Brushes.Black, 50, vali);
			g.DrawString(asiakas.Sahkoposti, leipaFont_italic, Brushes.Black, 250, vali);
			vali += vali2;
			g.DrawString(Language.Translate("AsiakasTulostus", "yleis_ammatti"), leipaFont, Brushes.Black, 50, vali);
			g.DrawString(asiakas.Teksti1, leipaFont_italic, Brushes.Black, 250, vali);
			vali += vali2;
			// The second increment leaves an empty line between sections.
			vali += vali2;
			
			if (check_tulosta_lisatiedot.Checked) {

				g.DrawString(Language.Translate("AsiakasTulostus", "yleis_lisatiedot1"), leipaFont, Brushes.Black, 50, vali);
				// Each extra-info text is wrapped to 550 units as measured with the value font on
				// this Graphics. Every wrapped line moves the cursor down one line, so a text that
				// wraps into 3 lines advances vali by 60.
				String[] lisatiedotTekstit = AppHelpers.WrapTextMeasured(asiakas.Teksti2,
					550, g, leipaFont_italic);
				foreach (String teksti in lisatiedotTekstit) {
					
					g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}

				g.DrawString(Language.Translate("AsiakasTulostus", "yleis_lisatiedot2"), leipaFont, Brushes.Black, 50, vali);
				lisatiedotTekstit = AppHelpers.WrapTextMeasured(asiakas.Teksti3,
					550, g, leipaFont_italic);
				foreach (String teksti in lisatiedotTekstit) {

					g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}

				// The third extra-info field prints only when LicenseForm.Industry is above 0.
				if (LicenseForm.Industry > 0) {
					g.DrawString(Language.Translate("AsiakasTulostus", "yleis_lisatiedot3"), leipaFont, Brushes.Black, 50, vali);
					lisatiedotTekstit = AppHelpers.WrapTextMeasured(asiakas.Teksti4,
						550, g, leipaFont_italic);
					foreach (String teksti in lisatiedotTekstit) {

						g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
						vali += vali2;
					}
				}


				if (LicenseForm.HasStandardIndustry) {
					g.DrawString(Language.Translate("AsiakasTulostus", "yleis_luku1"), leipaFont, Brushes.Black, 50, vali);

					String string_luku1;
					// Any non-zero Luku1 prints as the translated yes, and 0 prints as no.
					if (asiakas.Luku1 != 0) 
						string_luku1 = Language.Translate("Globals", "button_kylla");
					else
						string_luku1 = Language.Translate("Globals", "button_ei");

					g.DrawString(string_luku1, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}

				vali += vali2;
			} // end if lisatiedot
			
			
			///////////////////////
			// ARVIO
			///////////////////////

			if (check_tulosta_arvio.Checked && list_arviot2.SelectedIndex >= 0) {

				// The selected index of list_arviot2 is used directly as an index into
				// asiakasarviot, so the list box must hold the appraisals in the same order.
				annettuArvio = asiakasarviot[list_arviot2.SelectedIndex];


				LocalEmployeeDao tyontekijaDAO = new LocalEmployeeDao();
				// When the employee lookup returns null, the employee line is left out and nothing
				// below moves up to fill it.
				Tyontekija hoitaja = tyontekijaDAO.annaTyontekija(annettuArvio.Tyontekija_id);

				g.DrawString(Language.Translate("AsiakasTulostus", "arvio_otsikko"), leipaFont_bold, Brushes.Black, 50, vali);
				vali += vali2;
				g.DrawLine(pen, 50, vali, pageWidth - 50, vali);
				vali += vali2;
				g.DrawString(Language.Translate("AsiakasTulostus", "arvio_paiva"), leipaFont, Brushes.Black, 50, vali);
				g.DrawString(annettuArvio.Paivamaara.ToShortDateString(), leipaFont_italic, Brushes.Black, 250, vali);
				vali += vali2;
				
				if (hoitaja != null) {
					g.DrawString(Language.Translate("AsiakasTulostus", "arvio_hoitaja"), leipaFont, Brushes.Black, 50, vali);
					g.DrawString(hoitaja.Sukunimi + " " + hoitaja.Etunimi, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}
				
				vali += vali2;

				g.DrawString(Language.Translate("AsiakasTulostus", "arvio_teksti1"), leipaFont, Brushes.Black, 50, vali);
				String[] echoTekstit = AppHelpers.WrapTextMeasured(annettuArvio.Teksti1,
					550, g, leipaFont_italic);
				foreach (String teksti in echoTekstit) {
					g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}
				
				vali += vali2;
				
				g.DrawString(Language.Translate("AsiakasTulostus", "arvio_teksti2"), leipaFont, Brushes.Black, 50, vali);

				echoTekstit = AppHelpers.WrapTextMeasured(annettuArvio.Teksti2, 550, g, leipaFont_italic);
				foreach (String teksti in echoTekstit) {
					g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}

				
				vali += vali2;
				g.DrawString(Language.Translate("AsiakasTulostus", "arvio_teksti3"), leipaFont, Brushes.Black, 50, vali);
				echoTekstit = AppHelpers.WrapTextMeasured(annettuArvio.Teksti3, 550, g, leipaFont_italic);
				foreach (String teksti in echoTekstit) {
					g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}

				
				vali += vali2;
				g.DrawString(Language.Translate("AsiakasTulostus", "arvio_teksti4"), leipaFont, Brushes.Black, 50, vali);
				echoTekstit = AppHelpers.WrapTextMeasured(annettuArvio.Teksti4,550, g, leipaFont_italic);
				foreach (String teksti in echoTekstit) {
					g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}
				
				vali += vali2;
				
			} // end if arvio
			
		} // end if alkutietoja tulostettu
		
		
		// On every page call all visits are fetched again and filtered in memory. The filter keeps
		// this customer's undeleted visits, optionally those inside the selected appraisal's
		// period and the chosen date range, and the list is then sorted by date descending.
		if (check_tulosta_kaynnit.Checked) {
			VisitRepository kaynti = new VisitRepository();
			List <Kaynti> kaynnit = kaynti.annaKaikki();
			List <Kaynti> naytettavatKaynnit = new List<Kaynti>();

			// Far-future sentinel that means no later appraisal. The loop picks the earliest
			// appraisal date strictly after the selected one. Example: selected on the 5th with
			// others on the 1st, 10th and 20th gives the 10th, so visits dated the 5th to the 9th
			// are kept.
			DateTime seuraava_arvioaika = new DateTime(3000, 1, 1);
			if (annettuArvio != null) {
				foreach (Arvio arvio in asiakasarviot) {
					if (arvio.Paivamaara.Date > annettuArvio.Paivamaara.Date &&
						arvio.Paivamaara.Date < seuraava_arvioaika) {

						seuraava_arvioaika = arvio.Paivamaara.Date;
					}
				}
			}

			// tehdään uudestani lista joka sisältää vain valitut kävijät niin mennään ne läpi
			foreach (Kaynti k in kaynnit) {
				// Visits of other customers and visits with Poistettu set to 1 are skipped.
				if (k.Asiakas_id != asiakas.Asiakas_id || k.Poistettu == 1) {
					continue; // mikään mitä pitäisi tulostaa, hyppää vain ylös looppiin
				}

				// jos valittu arvio
				if (annettuArvio != null) {
					//sitten verrataan päiväyksiä ja jätetään ottamatta mukaan
					// jos ennen
					if (k.Paivamaara.Date < annettuArvio.Paivamaara.Date) {
						continue; // lopeta kierron suoritus
					}

					// jos myöhemmin kuin seuraava arvio
					if (k.Paivamaara.Date >= seuraava_arvioaika) {
						continue;
					}
				}

				// tulostetaan myös valityt aikavälit 
				if (check_aikavali.Checked) {
					// Both range ends are inclusive, and only the date parts are compared.
					if (k.Paivamaara.Date < date_tulostus_alku.Value.Date) {
						continue;
					}
					if (k.Paivamaara.Date > date_tulostus_loppu.Value.Date) {
						continue;
					}
				}


				// lisää lista järkevintä näytettävistä käynneistä
				naytettavatKaynnit.Add(k);
			}


			// sort listalle
			naytettavatKaynnit.Sort(CompareKayntiByDateDesc);


			// tulostetaan yksitellen naytettavat käynnit sille tulostuspinnalle.
			// lopetetaan kun pinta täynnä ja jatketaan seuraavasta
			if (vali <= pageHeight - 300 - vali2 - vali2) {
				// The visit heading is drawn only while the cursor is at most pageHeight minus
				// 340, which is the 300-unit reserve plus two lines. On a page 1100 units high it
				// is drawn when vali is 760 or less, so it repeats at the top of each continuation
				// page.
				g.DrawString(Language.Translate("AsiakasTulostus", "kaynti_otsikko"), leipaFont_bold, Brushes.Black, 50, vali);
				vali += vali2;
				g.DrawLine(pen, 50, vali, pageWidth - 50, vali);
				vali += vali2;
			}


			// Resumes from the number of visits already printed on earlier pages. A visit is
			// started only while vali is at most pageHeight minus 300, which leaves 300 units for
			// its block. Otherwise another page is requested, and the same index is retried on the
			// next call.
			for (int i = kayntejaTulostettu; i < naytettavatKaynnit.Count; i++) {
				Kaynti uusi_kaynti = naytettavatKaynnit[i];
				if (vali > pageHeight - 300) {
					e.HasMorePages = true;
					break;
				}

				g.DrawString(Language.Translate("AsiakasTulostus", "kaynti_paiva"), leipaFont, Brushes.Black, 50, vali);
				g.DrawString(uusi_kaynti.Paivamaara.ToShortDateString(), leipaFont_italic, Brushes.Black, 250, vali);
				vali += vali2;

				LocalEmployeeDao tDao = new LocalEmployeeDao();
				Tyontekija tyontekija = tDao.annaTyontekija(uusi_kaynti.Tyontekija_id);
				if (tyontekija != null) {
					g.DrawString(Language.Translate("AsiakasTulostus", "kaynti_tyontekija"), leipaFont, Brushes.Black, 50, vali);
					g.DrawString(tyontekija.Sukunimi + " " + tyontekija.Etunimi, leipaFont_italic, Brushes.Black, 250, vali);
					vali += vali2;
				}


				if (check_tulosta_palvelu.Checked) {
					LocalServiceDao palveluDAO = new LocalServiceDao();
					List<Palvelu> palvelut = palveluDAO.annaKaikki();
					// Services are matched by id through a linear scan of all services, and only
					// the first match is printed.
					foreach (Palvelu palvelu in palvelut) {
						if (palvelu.Palvelu_id == uusi_kaynti.Palvelu_id) {
							g.DrawString(Language.Translate("AsiakasTulostus", "kaynti_palvelu"), leipaFont, Brushes.Black, 50, vali);
							g.DrawString(palvelu.Nimi, leipaFont_italic, Brushes.Black, 250, vali);
							vali += vali2;
							break; // lopeta looppi 
						}
					}
				}

				vali += vali2;

				if (check_kaynti_lisatiedot1.Checked 
				    && uusi_kaynti.Teksti1.Length > 0) {
					g.DrawString(Language.Translate("AsiakasTulostus", "kaynti_lisatiedot1"), leipaFont, Brushes.Black, 50, vali);
					// With a licensed industry the text starts two lines below its label instead
					// of beside it.
					if (LicenseForm.Industry > 0) {
						vali += vali2;
						vali += vali2;
					}
					String[] echoTekstit = AppHelpers.WrapTextMeasured(uusi_kaynti.Teksti1,550, g, leipaFont_italic);
					foreach (String teksti in echoTekstit) {
						g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
						vali += vali2;
					}
					vali += vali2;
				}

				if (check_kaynti_lisatiedot2.Checked 
					&& uusi_kaynti.Teksti2.Length > 0) {
					g.DrawString(Language.Translate("AsiakasTulostus", "kaynti_lisatiedot2"), leipaFont, Brushes.Black, 50, vali);

					if (LicenseForm.Industry > 0) {
						vali += vali2;
						vali += vali2;
					}

					String[] echoTekstit = AppHelpers.WrapTextMeasured(uusi_kaynti.Teksti2,550, g, leipaFont_italic);
					foreach (String teksti in echoTekstit) {
						g.DrawString(teksti, leipaFont_italic, Brushes.Black, 250, vali);
						vali += vali2;
					}

					vali += vali2;
				}

				// Counted only after the whole visit is drawn, so a visit is never split across
				// pages.
				kayntejaTulostettu++;
				
			} // end for kaynnit

		} // end if kaynnit

	}






	void Button_nayta_arvioClick(object sender, EventArgs e) {
		
		if (list_arviot.SelectedIndex >= 0) {

			// The employee and group lists passed here are the ones loaded and filtered in the
			// Shown handler.
			RatingForm lomak_arvio = new RatingForm(this, asiakasarviot[list_arviot.SelectedIndex], tyontekijalista, asiakasryhmalista);
			lomak_arvio.MdiParent = (Form)SessionManager.GetMainForm();
			lomak_arvio.ShowCascaded();
		}
	}
	


	void Button_lisaa_arvioClick(object sender, EventArgs e) {
		Arvio annettuArvio = new Arvio();
		// A new appraisal starts with Tila set to 2 before the rating form edits it.
		annettuArvio.Tila = 2;
		
		RatingForm lomak_arvio = new RatingForm(this, annettuArvio, tyontekijalista, asiakasryhmalista);
		lomak_arvio.MdiParent = (Form)SessionManager.GetMainForm();
		lomak_arvio.ShowCascaded();

	}
	

	
	/// <summary>
	/// Index-based lookups in the print handler and the open-appraisal button read this list, so a
	/// replacement must match the order of the list boxes.
	/// </summary>
	public List<Arvio> Ratings { // päivitetään asiakkaan arviolista
		get {
			return asiakasarviot; 
		}
		set {
			asiakasarviot = value;
		}
	}
	
	
	public Asiakas CurrentCustomer { // asiakaslomakkeella asiakaskohtainen data
		get {
			return asiakas;
		}
	}
	
	
	public Tallennustyyli Tallennustyyli {
		get {
			return tallennustyyli;
		} set {
			tallennustyyli = value;
			
			// teksti riippuu lomakkeen tallennustyylista.
			// jos ollaan tulossa lomakkeelle jossa valitaan
			// vanha asiakas niin tekstin pitää olla eri kuin
			// jos asiakkaalla ei vielä ole nimeä
			
			if (tallennustyyli != asiakashallinta.Tallennustyyli.Tallenna
					&& tallennustyyli != asiakashallinta.Tallennustyyli.TallennaJaIlmoita) {
				nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_liita");
			} else {
				nappula_tallenna.Text = Language.Translate("Asiakaslomake", "button_tallenna");
			}

		}
	}
	
	void List_arviotSelectedIndexChanged(object sender, EventArgs e) {
		
		naytaArvio();
	}
	
	void Button_xlsmClick(object sender, EventArgs e) {

		if (asiakas != null) {
			// Builds a table with only the current customer's row and writes it under a name made
			// from first name, underscore, last name and ".xlsm". The message then shows that file
			// name.
			DataTable nettoX = SessionManager.annaTaulu(typeof(Asiakas));
			
			DataRow asiakasrivi = asiakas.annaDataRow(nettoX);
			nettoX.Rows.Add(asiakasrivi);

			String filename = asiakas.Etunimi + "_" + asiakas.Sukunimi + ".xlsm";

			SessionManager.produceExcelSheet(nettoX, filename);


			MessageBoxEx msgbox = SessionManager.CreateMessageBox();
			msgbox.Caption = Language.Translate("Asiakaslomake", "xlsm_otsikko");
			msgbox.Text = Language.Translate("Asiakaslomake", "xlsm") + filename + ".";
			msgbox.Show();


		}

	}
	
	
	void Button_lausunto_avaaClick(object sender, EventArgs e) {
		
		if (list_lausunnot.SelectedIndex < 0 || asiakas == null) {
			return;
		}
		
		// The statement list box index is used directly as an index into asiakaslausunnot.
		Lausunto lausunto = asiakaslausunnot[list_lausunnot.SelectedIndex];

		StatementForm lomakausunto = new StatementForm(this, asiakas, lausunto);
		lomakausunto.MdiParent = (Form)SessionManager.GetMainForm();
		lomakausunto.ShowCascaded();
	}
	
	void Button_lausunto_uusiClick(object sender, EventArgs e) {
		
		// Client must have at least a name	
		if (asiakas == null) {
			MessageBoxEx msgbox = SessionManager.CreateMessageBox();
			msgbox.Text = Language.Translate("Asiakaslomake", "lausunto_uusi");
			msgbox.Caption = Language.Translate("Asiakaslomake", "lausunto_uusi_otsikko");
			msgbox.Show();
			return;
		}
		
		StatementForm lomakausunto = new StatementForm(this, asiakas);
		lomakausunto.MdiParent = (Form)SessionManager.GetMainForm();
		lomakausunto.ShowCascaded();
	}



	void List_lausunnotSelectedIndexChanged(object sender, EventArgs e) {
		naytaLausunto();
	}
	
	/// <summary>
	/// Both statement callbacks ignore their argument and reload the whole statement list.
	/// </summary>
	public void lausuntoTallennettu(Lausunto lausunto) {
		LoadStatements();
	}
	
	public void lausuntoPoistettu(Lausunto lausunto) {
		LoadStatements();
	}
	
	void Boxi_kaynnitSelectedIndexChanged(object sender, EventArgs e) {
		
		naytaKaynti();
	}
	
	void Button_avaa_kayntiClick(object sender, EventArgs e) {
		
		int indeksi = boxi_kaynnit.SelectedIndex;
		
		// Checks the selection against kayntilista's bounds, and a visit whose Kaynti_id is 0 is
		// not opened.
		if (indeksi >= 0 && indeksi < kayntilista.Count) {
			
			if (kayntilista[indeksi].Kaynti_id != 0) {
				VisitForm lomake = new VisitForm();
				lomake.MdiParent = (Form)SessionManager.GetMainForm();
				lomake.setKaynti(kayntilista[indeksi]);
			}
		}

	}
	
	/// <summary>
	/// Type 2 shows the company name and id fields and hides gender. Type 3 hides the relations
	/// grid and shows the owner fields. For type 3 the postcode is hidden and the place box widens
	/// from x 121, width 113 to x 6, width 228, so its right edge stays at 234. The quick search's
	/// customer type is switched to match.
	/// </summary>
	void Radio_TyyppiCheckedChanged(object sender, EventArgs e) {
		
		// Show/hide text fields according to the Type radio buttons
		
		if (radio_tyyppi_2.Checked) {
			label_ynimi.Visible = true;
			label_ytunnus.Visible = true;
			text_ynimi.Visible = true;
			text_ytunnus.Visible = true;
			labelSukupuoli.Visible = false;
			radioSukupuoli_0.Visible = false;
			radioSukupuoli_1.Visible = false;
			radioSukupuoli_2.Visible = false;
		} else {
			label_ynimi.Visible = false;
			label_ytunnus.Visible = false;
			text_ynimi.Visible = false;
			text_ytunnus.Visible = false;
			labelSukupuoli.Visible = true;
			radioSukupuoli_0.Visible = true;
			radioSukupuoli_1.Visible = true;
			radioSukupuoli_2.Visible = true;
		}		

		if (radio_tyyppi_3.Checked) {
			dataGridViewRelaatiot.Visible = false;
			label_relaatiot_grid.Visible = false;
			buttonUusiElain.Visible = false;
			label_relaatiot_valittu_o.Visible = true;
			textValittuOmistaja.Visible = true;
			pictureNollaaOmistaja.Visible = true;
			buttonNaytaOmistaja.Visible = true;
			
			// change toimipaikka
			text_pnumero.Visible = false;
			label_pnumero.Visible = false;
			text_ppaikka.Location = new Point(6, text_ppaikka.Location.Y);
			text_ppaikka.Size = new Size(228, text_ppaikka.Size.Height);
			pikaAsiakasHaku1.haettavanAsiakkaanTyyppi = HaeAsiakasTyypit.MaarittelemattomatJaHenkilot;

		} else {
			dataGridViewRelaatiot.Visible = true;
			label_relaatiot_grid.Visible = true;
			buttonUusiElain.Visible = true;
			label_relaatiot_valittu_o.Visible = false;
			textValittuOmistaja.Visible = false;
			pictureNollaaOmistaja.Visible = false;
			buttonNaytaOmistaja.Visible = false;

			text_pnumero.Visible = true;
			label_pnumero.Visible = true;
			text_ppaikka.Location = new Point(121, text_ppaikka.Location.Y);
			text_ppaikka.Size = new Size(113, text_ppaikka.Size.Height);
			pikaAsiakasHaku1.haettavanAsiakkaanTyyppi = HaeAsiakasTyypit.MaarittelemattomatJaElaimet;
			
		}
		
		paivitaMuuttuvatTekstit();
	}
	
	void Button_nayta_laheteClick(object sender, EventArgs e) {
		
		if (asiakas == null || list_lahetteet.SelectedItem == null) {
			return;
		}
		
		// The as cast yields null when the selected item is not a Lahete.
		Lahete lahete = list_lahetteet.SelectedItem as Lahete;
		
		DeliveryForm lomake = new DeliveryForm(asiakas, lahete);
		lomake.MdiParent = (Form)SessionManager.GetMainForm();
		lomake.KutsuvaLomake = this;
		lomake.ShowCascaded();
	}
	
	void Button_uusi_laheteClick(object sender, EventArgs e) {
		
		if (asiakas == null) {
			MessageBoxEx msgbox = SessionManager.CreateMessageBox();
			msgbox.Caption = Language.Translate("Asiakaslomake", "lahete_uusi_otsikko");
			msgbox.Text = Language.Translate("Asiakaslomake", "lahete_uusi");
			msgbox.Show();
			return;
		}
		
		DeliveryForm lomake = new DeliveryForm(asiakas);
		lomake.MdiParent = (Form)SessionManager.GetMainForm();
		lomake.KutsuvaLomake = this;
		lomake.ShowCascaded();
	}
	
	void List_lahetteetSelectedIndexChanged(object sender, EventArgs e) {
		
		naytaLahete();
	}

	
	// load data in when the form's displayed
	void AsiakaslomakeShown(object sender, EventArgs e) {
		
		// When loading employees, groups or info keys throws, the error is logged and shown, and
		// the rest of the handler is skipped. The per-customer lists, the group combo and
		// FormShown are then never set up.
		try {

			ITyontekijaDAO tyontekijaDao = SessionManager.annaTyontekijaDAO();
			tyontekijalista = ((IGeneerinenDAO<Tyontekija>)tyontekijaDao).annaKaikki();
			// Filter out those fired or removed
			int i = 0;
			// In-place removal: the index advances only when an entry is kept, so two deleted
			// entries in a row are both removed. Example: flags [1,1,0] become [0] after three
			// passes.
			while (i < tyontekijalista.Count) {
				if (tyontekijalista[i].Poistettu == 1) {
					tyontekijalista.RemoveAt(i);
				} else {
					i++;
				}
			}

			CustomerGroupDao asiakasryhmaDao = SessionManager.GetCustomerGroupDao();
			asiakasryhmalista = ((IGeneerinenDAO<Asiakasryhma>)asiakasryhmaDao).annaKaikki();

			// Filter out deleted
			int j = 0;
			while (j < asiakasryhmalista.Count) {
				if (asiakasryhmalista[j].Poistettu == 1) {
					asiakasryhmalista.RemoveAt(j);
				} else {
					j++;
				}
			}
			IAsiakkaanLisatiedotAvainDAO asiakkaanLisatiedotAvainDAO = SessionManager.annaAsiakkaanLisatiedotAvainDAO();
			
			List<AsiakkaanLisatiedotAvain> lisatiedonAvaimet = ((IGeneerinenDAO<AsiakkaanLisatiedotAvain>)asiakkaanLisatiedotAvainDAO).annaKaikki();
			foreach (AsiakkaanLisatiedotAvain avain in lisatiedonAvaimet) {
				
				// Deleted keys are left out of the combo, and the first remaining key is selected
				// when there is any.
				if (avain.Poistettu == 1) {
					continue;
				}
				comboVakioKentat.Items.Add(avain);
			}

			if (comboVakioKentat.Items.Count > 0) {
				comboVakioKentat.SelectedIndex = 0;
			}
		
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog ed = new ErrorDialog(ex);
			ed.ShowDialog();
			return;
		}
		
		LoadAppraisals();
		
		// Per-customer lists load only for an existing customer, each behind its license flag;
		// Industry 7 also loads the related animals and owner.
		if (asiakas != null) {
			
			if (LicenseForm.AllowsNewIndustry) {
				LoadStatements();
			}
			
			if (LicenseForm.Feature2Enabled) {
				LoadReferrals();
			}
			
			BuildVisitList();
			
			if (LicenseForm.Industry == 7) {
				haeAsiakkaanElaimet();
				haeElaimenOmistaja();
			}
			
			
		}
		
		
			
		// combo asiakasryhma. lisää xml:stä tietoa ja yritä valita
		// oikea lisättyäsi tyhjän.
		
		lisaaLisatiedot();
		
		
		// Placeholder group with id 0 goes in at index 0. valitseAsiakasryhma selects it first, so
		// it remains selected when no real group id matches Luku2.
		Asiakasryhma tyhja = new Asiakasryhma();
		tyhja.Asiakasryhma_id = 0;
		tyhja.Nimi = Language.Translate("Asiakaslomake", "ei_asiakasryhmaa");
		combo_asiakasryhma.Items.Add(tyhja);
		
		foreach (Asiakasryhma ryhma in asiakasryhmalista) {
			combo_asiakasryhma.Items.Add(ryhma);
		}
		valitseAsiakasryhma(asiakas);

		FormShown = true;
		
		// set asiakaslomakkeelle default focus boxin eka tekstille
		boxi_etunimi.Focus();
	}

	/// <summary>
	/// Selects the customer's group in the group combo: index 0 (no group), then the group whose id
	/// matches Luku2.
	/// </summary>
	private void valitseAsiakasryhma(Asiakas asiakas)
	{
		if (combo_asiakasryhma.Items.Count > 0)
			combo_asiakasryhma.SelectedIndex = 0;
		if (asiakas == null)
			return;
		// Every combo item is cast to Asiakasryhma, and the placeholder is one of them, so a
		// customer whose Luku2 is 0 also ends up on it.
		foreach (Asiakasryhma ryhma in combo_asiakasryhma.Items) {
			if (ryhma.Asiakasryhma_id == asiakas.Luku2) {
				combo_asiakasryhma.SelectedItem = ryhma;
				break;
			}
		}
	}

	public static Asiakas haeValittuAsiakasGlobaalista() { // get client stored in the session
		return SessionManager.GetActiveCustomer();
	}
	
	public static void asetaValittuAsiakasGlobaaliin(Asiakas annettuAsiakas) {
		// Keeps the previous session customer in a static field before replacing it.
		vanhaValittuAsiakas = SessionManager.GetActiveCustomer();
		SessionManager.SetActiveCustomer(annettuAsiakas);
	}
	
	
	/// <summary>
	/// Form size changed, fix asiakastiedot redraw to support all labels
	/// </summary>
	void AsiakaslomakeSizeChanged(object sender, EventArgs e)
	{
		// Skipped while minimized, so a minimized size is never stored as the previous height. The
		// controls are scaled against edellinen_korkeus, and the new size is then stored for the
		// next change.
		if (WindowState != FormWindowState.Minimized) {
			List<Control> MuutettavatBoxit = new List<Control>();
			List<Control> MuutettavatLabelit = new List<Control>();
			
			MuutettavatBoxit.Add(boxi_teksti2);
			MuutettavatBoxit.Add(boxi_teksti3);
			MuutettavatBoxit.Add(boxi_teksti4);
			
			MuutettavatLabelit.Add(label_teksti2);
			MuutettavatLabelit.Add(label_teksti3);
			MuutettavatLabelit.Add(label_teksti4);
			
			AppHelpers.ScaleControlsVertically(this, MuutettavatBoxit, edellinen_korkeus);
			AppHelpers.ScaleControlsVertically(this, MuutettavatLabelit, edellinen_korkeus);

			edellinen_korkeus = Size.Height;
			edellinen_leveys = Size.Width;
		}
	}
	
	void Button_tulosta_varauksetClick(object sender, EventArgs e)
	{
		if (asiakas != null) {			
			// Reservations print only for a customer whose id is neither 0 nor -1.
			if (asiakas.Asiakas_id != 0 && asiakas.Asiakas_id != -1) {
				asiakas.TulostaVaraukset();
			}
		}
	}
	
	void TabControl1SelectedIndexChanged(object sender, EventArgs e) {
		if (tabControl1.SelectedIndex == 0) {
			return;
		}
		// Tab 0 is always allowed, and access level 2 allows every tab. Level 1 without a customer
		// is allowed. Otherwise the other tabs open only when the logged-in employee's id equals
		// the customer's Tyontekija_id. If not, the selection snaps back to tab 0 and a notice is
		// shown.
		if (AccessControl2.GetCustomerTabsLevel(0) != 2) {
			if (AccessControl2.GetCustomerTabsLevel(0) != 1 || asiakas != null) {
				Tyontekija sessioTyontekija = SessionManager.LoggedInEmployee;
				if (sessioTyontekija != null && asiakas != null && sessioTyontekija.Tyontekija_id == asiakas.Tyontekija_id) {
					return;
				}
				tabControl1.SelectedIndex = 0;
				
				MessageBoxEx historiaEsto = SessionManager.CreateMessageBox();
				historiaEsto.Caption = Language.Translate("Asiakaslomake", "historia_estetty_otsikko");
				historiaEsto.Text = Language.Translate("Asiakaslomake", "historia_estetty");
				historiaEsto.Show();
			}
		}
	}

	void Label_maksamattomiaClick(object sender, EventArgs e)
	{
		if (label_maksamattomia.Visible == true) {
			
			// Runs only while the unpaid label is visible, and asiakas is dereferenced here
			// without a null check.
			LedgerForm pinta = new LedgerForm(asiakas.onkoMaksamattomiaLaskuja());
			pinta.MdiParent = this.MdiParent;
			pinta.ShowCascaded();
		}
	}
	
	void PicturePiilotaClick(object sender, EventArgs e) {
		// The form is hidden and recorded in the workspace's hidden list only when a current menu
		// form exists, and otherwise the click does nothing.
		if (AppContext.CurrentMenuForm != null) {
			this.Hide();
			AppContext.CurrentMenuForm.Workspace.HiddenForms.Add(this);
		}
	}
	
	
}
