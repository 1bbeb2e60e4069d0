/*
 * A form for maintaining customer extra-info keys: the constructor fills a type drop-down with
 * eight numbered entries and lists every key from the DAO that isn't marked deleted. Picking a key
 * in the list copies its name and type into the edit fields. The add, save and delete buttons
 * write through the same DAO and then update the list in place rather than reloading it. Deletion
 * only sets the key's Poistettu flag to 1, which is also the flag the constructor uses to hide
 * keys.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace asiakashallinta {
	/// <summary>
	/// lomakkeen avulla voi lisata/poistaa/muokata asiakkaan lisatieto-avaimia
	/// </summary>
	public partial class AsiakkaanLisatietoAvaimetLomake : CascadingForm {
		private static readonly ILog log = LogManager.GetLogger(typeof(AsiakkaanLisatietoAvaimetLomake));
		
		public AsiakkaanLisatietoAvaimetLomake() {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			paivitaTekstit();
			
			// The designer sets comboTyyppi to Sorted, so these entries are ordered by their
			// display text, not by number; position 0 need not hold type 1.
			comboTyyppi.Items.Add(new ApuLuokka(1, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_1")));
			comboTyyppi.Items.Add(new ApuLuokka(2, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_2")));
			comboTyyppi.Items.Add(new ApuLuokka(3, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_3")));
			comboTyyppi.Items.Add(new ApuLuokka(4, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_4")));
			comboTyyppi.Items.Add(new ApuLuokka(5, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_5")));
			comboTyyppi.Items.Add(new ApuLuokka(6, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_6")));
			comboTyyppi.Items.Add(new ApuLuokka(7, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_7")));
			comboTyyppi.Items.Add(new ApuLuokka(8, Language.Translate("AsiakkaanLisatietoAvaimetLomake", "tyyppi_8")));
			comboTyyppi.SelectedIndex = 0;
			
			// If loading fails, the error is logged and shown, but the form still opens with
			// whatever keys were added before the failure.
			try {
				IAsiakkaanLisatiedotAvainDAO luokka = SessionManager.annaAsiakkaanLisatiedotAvainDAO();
				List<AsiakkaanLisatiedotAvain> kaikki = luokka.annaKaikki();
				foreach (AsiakkaanLisatiedotAvain al in kaikki) {
					// Keys deleted through ButtonPoistaClick are marked with 1 and stay out of the
					// list.
					if (al.Poistettu != 1) {
						listBox1.Items.Add(al);
					}
				}
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog uv = new ErrorDialog(ex);
				uv.ShowDialog();
			}
		}
		
		/// <summary>
		/// Replaces the designer's placeholder captions with translations looked up under this
		/// form's key.
		/// </summary>
		void paivitaTekstit() {
			Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "form_otsikko");
			labelNimi.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "label_nimi");
			radioYleinen.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "radio_yleis");
			radioErikois.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "radio_erikois");
			buttonLisaa.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "button_uusi");
			buttonPoista.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "button_poista");
			buttonSulje.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "button_sulje");
			buttonTallenna.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "button_tallenna");
		}

		/// <summary>
		/// A name that is blank after trimming is ignored silently; otherwise a new key is saved
		/// and then selected.
		/// </summary>
		void ButtonLisaaClick(object sender, EventArgs e) {
			if (textNimi.Text.Trim().Length == 0) {
				return;
			}
			try {
				IAsiakkaanLisatiedotAvainDAO luokka = SessionManager.annaAsiakkaanLisatiedotAvainDAO();
				AsiakkaanLisatiedotAvain lisa = new AsiakkaanLisatiedotAvain();
				lisa.Nimi = textNimi.Text.Trim();
				// When the general option is chosen, the drop-down value is ignored and the key is
				// always stored as Yleinen.
				if (radioErikois.Checked) {
					lisa.Tyyppi = (AvainTyypit)((ApuLuokka)comboTyyppi.SelectedItem).Luku;
				} else {
					lisa.Tyyppi = AvainTyypit.Yleinen;
				}
				luokka.tallenna(lisa);
				listBox1.Items.Add(lisa);
				// listBox1 is sorted, so the new item can land anywhere; it is found again by
				// matching Id.
				for (int i=0;i<listBox1.Items.Count;i++) {
					if (((AsiakkaanLisatiedotAvain)listBox1.Items[i]).Id == lisa.Id) {
						listBox1.SelectedIndex = i;
						break;
					}
				}
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog uv = new ErrorDialog(ex);
				uv.ShowDialog();
			}
		}

		void ButtonPoistaClick(object sender, EventArgs e) {
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			Utils.MessageBoxExLib.MessageBoxEx rkysymys = SessionManager.CreateQuestionBox();
			rkysymys.Caption = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "vahvista_poisto_otsikko");
			rkysymys.Text = Language.Translate("AsiakkaanLisatietoAvaimetLomake", "vahvista_poisto");
			// Only the answer "ei" cancels; any other result goes on with the deletion.
			if (rkysymys.Show() == "ei") {
				return;
			}
			try {
				IAsiakkaanLisatiedotAvainDAO luokka = SessionManager.annaAsiakkaanLisatiedotAvainDAO();
				AsiakkaanLisatiedotAvain aval = listBox1.SelectedItem as AsiakkaanLisatiedotAvain;
				// A soft delete: the record is updated with the flag rather than removed, so the
				// constructor skips it from now on.
				aval.Poistettu = 1;
				luokka.paivita(aval);
				listBox1.Items.Remove(aval);
				if (listBox1.Items.Count > 0) {
					listBox1.SelectedIndex = 0;
				}
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog uv = new ErrorDialog(ex);
				uv.ShowDialog();
			}
			
		}

		void ButtonTallennaClick(object sender, EventArgs e) {
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			try {
				IAsiakkaanLisatiedotAvainDAO luokka = SessionManager.annaAsiakkaanLisatiedotAvainDAO();
				AsiakkaanLisatiedotAvain aval = listBox1.SelectedItem as AsiakkaanLisatiedotAvain;
				aval.Nimi = textNimi.Text.Trim();
				if (radioErikois.Checked) {
					aval.Tyyppi = (AvainTyypit)((ApuLuokka)comboTyyppi.SelectedItem).Luku;
				} else {
					aval.Tyyppi = AvainTyypit.Yleinen;
				}
				luokka.paivita(aval);
				// Stores the same object back at its own index so the list box reads its text
				// again after the name change.
				listBox1.Items[listBox1.Items.IndexOf(aval)] = aval;
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog uv = new ErrorDialog(ex);
				uv.ShowDialog();
			}
		}

		void ButtonSuljeClick(object sender, EventArgs e) {
			Close();
		}
		
		void ListBox1SelectedIndexChanged(object sender, EventArgs e) {
			// Resets both controls to their defaults first, so a general key or an empty selection
			// never keeps the previous key's special type.
			comboTyyppi.SelectedIndex = 0;
			radioYleinen.Checked = true;
			if (listBox1.SelectedIndex < 0) {
				textNimi.Text = "";
				return;
			}
			AsiakkaanLisatiedotAvain aval = listBox1.SelectedItem as AsiakkaanLisatiedotAvain;
			textNimi.Text = aval.Nimi;
			if (aval.Tyyppi != AvainTyypit.Yleinen) {
				// Checking this radio raises RadioErikoisCheckedChanged, which turns the drop-down
				// on.
				radioErikois.Checked = true;
				// Because the drop-down is sorted, the entry is found by its number; e.g. type 3
				// may sit at any index.
				for (int i=0;i<comboTyyppi.Items.Count;i++) {
					if (((ApuLuokka)comboTyyppi.Items[i]).Luku == (int)aval.Tyyppi) {
						comboTyyppi.SelectedIndex = i;
						break;
					}
				}
			}
		}

		void RadioErikoisCheckedChanged(object sender, EventArgs e) {
			// The drop-down can only be used while the special option is checked; the designer
			// starts it disabled to match the general default.
			comboTyyppi.Enabled = radioErikois.Checked;
		}
		
	}
}
