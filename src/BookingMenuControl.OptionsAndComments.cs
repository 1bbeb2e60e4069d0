/*
 * Handles the booking grid's menu actions and its time-stamped comments: toggling free options,
 * saving additional info, making a quick booking for the active customer, printing, making a
 * booking's customer the active one, and creating, filtering and soft-deleting comments. Most
 * handlers read the first selected cell of dataGridView_Varaukset as a Varaus, skip cells holding
 * DBNull, and pass the booking to kontrolleri. Comment creation turns the selected cells into day
 * offsets (week view) or employee ids (other views). It saves one comment per distinct target
 * through the comment DAO and then asks the time-view controller to redisplay. annaKommentit
 * filters kontrolleri.kommentit by day, employee and time span, and annaTyontekija maps a grid
 * position to its employee.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using asiakashallinta;
using log4net;
using Utils.MessageBoxExLib;

    public partial class BookingMenuControl : UserControl
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not from a finalizer; the
            // base class is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Valikon linkit ja toiminnallisuus
        void Vapaa2ToolStripMenuItemClick(object sender, EventArgs e)
        {
            // An empty grid cell holds DBNull.Value, so this reference check is what keeps empty
            // slots from reaching kontrolleri.
            if (dataGridView_Varaukset.SelectedCells [0].Value != (object)DBNull.Value) {
                // This item passes option index 1, and the Vapaa3 item passes 2.
                kontrolleri.ToggleFreeOption (1 , dataGridView_Varaukset.SelectedCells[0].Value as Varaus) ;
            }
        }
         #region VaraaValitullePikaToolStripMenuItemClick()

        void Vapaa3ToolStripMenuItemClick(object sender, EventArgs e) {
            if (dataGridView_Varaukset.SelectedCells [0].Value != (object)DBNull.Value) {
                kontrolleri.ToggleFreeOption (2 , dataGridView_Varaukset.SelectedCells[0].Value as Varaus) ;
            }
		}
		/// <summary>
		/// Tallenna varaukselle lisätiedot.
		/// </summary>
		void ToolStripMenuItem_tallenna_lisatClick(object sender, EventArgs e) {
            if (dataGridView_Varaukset.SelectedCells [0].Value != (object)DBNull.Value) {
                // Saves the text box contents as the selected booking's additional info under the
                // same empty-cell guard, leaving the menu open.
                kontrolleri.SetAdditionalInfo (toolStripTextBox_varauksen_lisatiedot.Text, dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
			}
		}
        /// <summary>
        /// Tallenna varaukselle lisätiedot.
        /// </summary>
        void ToolStripTextBox_varauksen_lisatiedotKeyPress(object sender, KeyPressEventArgs e) {
            // The empty-cell guard runs on every keypress, before the key itself is checked.
            if (dataGridView_Varaukset.SelectedCells[0].Value != (object)DBNull.Value)
            {
                // Only Enter commits; other keys are left to normal typing in the text box.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    kontrolleri.SetAdditionalInfo(toolStripTextBox_varauksen_lisatiedot.Text, dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
                    // Unlike the save menu item, this path closes Varausvalikko after saving.
                    Varausvalikko.Close();
                }
            }
        }
        /// <summary>
        /// varaa valittu päivä valittu nakymästä valitulle henkilölle
        /// </summary>
        void VaraaValitullePikaToolStripMenuItemClick(object sender, EventArgs e)
        {
            Asiakas asiakas = SessionManager.GetActiveCustomer();

            // With no active customer the click silently does nothing.
            if (asiakas == null)
            {
                return;
            }
            luoPikavarausVanhalle(asiakas, null, null);      
        }
        #endregion
		void DataGridView_VarauksetSelectionChanged(object sender, EventArgs e)
		{
		}
        void TulostaVarauksetToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Both tyontekijaSolu and poissaoloTyontekija must be set, although only the column
            // index of tyontekijaSolu is passed on.
            if (tyontekijaSolu == null || poissaoloTyontekija == null)
            {
                return;
            }
            tulosta_vnakyma(tyontekijaSolu.ColumnIndex);
        }
        void ValitseAsiakasToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (dataGridView_Varaukset.SelectedCells.Count > 0)
            {
                if (dataGridView_Varaukset.SelectedCells[0].Value != (object)DBNull.Value)
                {
                    Varaus varaus = dataGridView_Varaukset.SelectedCells[0].Value as Varaus;

                    // Bookings with a nonzero Tauko never change the active customer.
                    if (varaus.Tauko != 0) {
                        return;
                    }

                    // An already loaded customer object is used directly; otherwise the customer
                    // is fetched by Asiakas_id.
                    if (varaus.asiakas != null)
                    {
                        SessionManager.SetActiveCustomer(varaus.asiakas);
                        return;
                    }
                    else
                    {
                        try
                        {
                            IAsiakasDAO sm = SessionManager.GetCustomerDao();
                            Asiakas asiakas = sm.annaIdlla(varaus.Asiakas_id);

                            // A failed lookup that returns null leaves the active customer
                            // unchanged, with no message.
                            if (asiakas != null)
                            {
                                SessionManager.SetActiveCustomer(asiakas);
                            }
                        }
                        catch(Exception ex)
                        {
                            // Lookup errors are logged and shown in an ErrorDialog instead of
                            // propagating out of the handler.
                            log.Error(ex.ToString());
                            ErrorDialog exbox = new ErrorDialog(ex);
                            exbox.ShowDialog();
                        }
                    }
                }
            }
        }
        #region KommentitLuoClick() annetulle päivälle yhden tai useamman hlön yhden tai useamman kommentin

        ///<summary>
        /// luo valituille työntekijöille tai päiville kommentin annettuun kellonaikaan.
        /// </summary>
        void KommentitLuoClick(object sender, EventArgs e)
        {
            if (dataGridView_Varaukset.SelectedCells.Count < 1)
            {
                return;
            }
            // Creating comments requires the VarausnakymanKommentit license flag, and this check
            // comes before any input is validated.
            if (!LicenseForm.VarausnakymanKommentit)
            {
                SessionManager.NaytaEiOikeuksiaMessageBox();
                return;
            }

            // Null means the typed time was rejected. Otherwise aika[0] is used as the hour and
            // aika[1] as the minute of every comment created below.
            int[] aika = AppHelpers.validiKellonAika(kommentitTextAika.Text);
            if (aika == null)
            {
                MessageBoxEx mb = SessionManager.CreateMessageBox();
                mb.Caption = Language.Translate("Varausnakyma", "virheellinen_aika_otsikko");
                mb.Text = Language.Translate("Varausnakyma", "virheellinen_aika");
                mb.Show();
				return;
			}

            // The text is trimmed first, so whitespace-only input counts as empty.
            string teksti = kommentitTekstiText.Text.Trim();

            if (teksti.Length == 0)
            {
                MessageBoxEx mb = SessionManager.CreateMessageBox();
                mb.Caption = Language.Translate("Varausnakyma", "virheellinen_ei_tekstia_otsikko");
                mb.Text = Language.Translate("Varausnakyma", "virheellinen_ei_tekstia");
                mb.Show();
                return;
            }

            try
            {
                IVarausKommenttiDAO kommentti_dao = SessionManager.annaVarausKommenttiDAO();

                //loopataan työntekijät kokoeassa.
                List<int> tyontekijat = new List<int>();

          
                // In week view every column (or row, when horizontal) is a day and all comments go
                // to the employee chosen in comboBox_Asiakaspalvelija. The list here therefore
                // holds day offsets, not employee ids.
                if(AppSettings.WeekView)
                {
                    int asaika = (comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;


                    IEnumerator valitut = dataGridView_Varaukset.SelectedCells.GetEnumerator();
                    while (valitut.MoveNext()) {
                        DataGridViewCell solu = (DataGridViewCell)valitut.Current;
                        // Duplicates are dropped, so selecting several cells on the same day still
                        // yields one comment for that day.
                        int id = AppSettings.HorizontalView ? solu.RowIndex : solu.ColumnIndex;
                        if (!tyontekijat.Contains(id)) {
                            tyontekijat.Add (id);
                        }
                    }

                    // Each offset is added to the week's start. For example, if WeekStart returns
                    // a Monday, an index of 2 gives that week's Wednesday at the chosen hour and
                    // minute.
                    DateTime paiva = WeekStart(GetSelectedDate());
                    foreach (int tid in tyontekijat)
                    {
                        VarausKommentti kommentti = new VarausKommentti();

                        kommentti.Toimipiste_id = toimipiste;
                        kommentti.Tyontekija_id = asaika;
                        DateTime ajanPaiva = paiva.AddDays(tid);

                        kommentti.Paivamaara = new DateTime(ajanPaiva.Year, ajanPaiva.Month, ajanPaiva.Day, aika[0], aika[1], 0);
                        kommentti.Teksti = teksti;
                        kommentti_dao.tallenna(kommentti);
                    }

                }
                else
                {

                    // Outside week view, each cell is mapped to its employee: through the row's
                    // "nimi" cell when horizontal, otherwise through row 0 of its column in
                    // dataGridView_Tekijat.
                    IEnumerator valitut = dataGridView_Varaukset.SelectedCells.GetEnumerator();
                    while (valitut.MoveNext()) {
                        DataGridViewCell solu = (DataGridViewCell)valitut.Current;
                        int id;
                        if (AppSettings.HorizontalView) {
                            id = ((Tyontekija)dataGridView_Tekijat["nimi", solu.RowIndex].Value).Tyontekija_id;
                        } else {
                            id = ((Tyontekija)dataGridView_Tekijat[solu.ColumnIndex, 0].Value).Tyontekija_id;
                        }
                        // Deduplicating by employee id means several selected times for one
                        // employee still produce a single comment.
                        if (!tyontekijat.Contains(id)) {
                            tyontekijat.Add (id);
                        }
                    }



                    foreach (int tid in tyontekijat)
                    {
                        VarausKommentti kommentti = new VarausKommentti();

                        kommentti.Toimipiste_id = toimipiste;
                        kommentti.Tyontekija_id = tid;
                    // Every comment in this view gets the date from dateTimePicker1 combined with
                    // the entered time.
                    DateTime paiva = dateTimePicker1.Value;
                        kommentti.Paivamaara = new DateTime(paiva.Year,paiva.Month,paiva.Day, aika[0], aika[1], 0);
                        kommentti.Teksti = teksti;
                        kommentti_dao.tallenna(kommentti);
                    }
                }
 
            }
            catch (Exception ex)
            {
                // Comments saved by earlier tallenna calls are not undone here; the error is
                // logged and shown, and the success message and refresh are skipped.
                log.Error(ex.ToString());
                ErrorDialog exbox = new ErrorDialog(ex);
                exbox.ShowDialog();
                return;
            }

            // The time view is redrawn only when its controller exists.
            if (AppContext.AikanakymanKontrolleri != null)
            {
                AppContext.AikanakymanKontrolleri.naytaAikanakymaIkkuna();
            }

            MessageBoxEx mb2 = SessionManager.CreateMessageBox();
            mb2.Caption = Language.Translate("Varausnakyma", "onnistunut_otsikko");
            mb2.Text = Language.Translate("Varausnakyma", "onnistunut");
            mb2.Show();

        }

        #endregion
        /// <summary>
        /// Returns false for both a null and an empty comment list.
        /// </summary>
        public bool sisaltaaKommentteja()
        {
            if (kontrolleri.kommentit == null || kontrolleri.kommentit.Count == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// annetun headerin nuumeron mukaan palautetaan työntekijä
        /// tarvitaan kommentteja piirrettäessä työntekijälistan sarakkeiden määrää ja työntekijöitä
        /// 
        /// </summary>
        public Tyontekija annaTyontekija (int sarake, int rivi)
        {
            // In week view one employee owns the whole grid, so sarake and rivi are ignored.
            if( AppSettings.WeekView)
            {
                return (Tyontekija)comboBox_Asiakaspalvelija.SelectedItem;
            }
            else if (AppSettings.HorizontalView)
            {
                return (Tyontekija)dataGridView_Tekijat["nimi",rivi].Value;
            }
            else
            {
                return (Tyontekija)dataGridView_Tekijat[sarake, 0].Value;
            }
          
        }

        /// <summary>
        /// päivän kommentit annetulta ajalta, null mikäli kommentteja ei ole
        /// </summary>
        public List<VarausKommentti> annaKommentit (int tyontekija_id, DateTime paiva, int alku_h, int alku_m, int loppu_h, int loppu_m)
        {
            // Null comes back only when no comment list is loaded. When comments exist but none
            // match, the result is an empty list.
            if (kontrolleri.kommentit == null)
            {
                return null;
            }

            List<VarausKommentti> palautus = new List<VarausKommentti>();

            foreach (VarausKommentti kommentti in kontrolleri.kommentit)
            {
                // Only the date parts are compared here; the time window is checked afterwards by
                // onValilla with the start and end hour and minute.
                if (paiva.Date == kommentti.Paivamaara.Date)
                {
                    if (kommentti.Tyontekija_id == tyontekija_id)
                    {
                        if (kommentti.onValilla(alku_h, alku_m, loppu_h, loppu_m))
                        {
                            palautus.Add(kommentti);
                        }
                    }
                }

            }

            return palautus;
        }
        /// <summary>
        /// poistetaan valittu kommentti, valinta tehty tooltipetextissä
        /// kommentin id:n avulla voidaan poistaa
        /// 
        /// </summary>
        void PoistaKommenttiToolStripMenuItemClick(object sender, EventArgs e)
        {
            // With nothing chosen in comboKommentit the click does nothing.
            if (comboKommentit.SelectedIndex < 0) {
                return;
            }

            VarausKommentti poista_kommentti = comboKommentit.SelectedItem as VarausKommentti;

            try {
                IVarausKommenttiDAO kommentti_dao = SessionManager.annaVarausKommenttiDAO();
                // Deletion is soft: the comment gets Poistettu = 1 and is written back with
                // paivita rather than being removed.
                poista_kommentti.Poistettu = 1;
                kommentti_dao.paivita(poista_kommentti);
			} catch (Exception ex) {
				log.Error(ex.ToString());
				ErrorDialog exbox = new ErrorDialog(ex);
				exbox.ShowDialog();
				return;
			}


			// After a successful update the time view is redrawn, if its controller exists, so the
			// deleted comment disappears.
			if (AppContext.AikanakymanKontrolleri != null) {
				AppContext.AikanakymanKontrolleri.naytaAikanakymaIkkuna();
			}
		}
        #endregion
	}
