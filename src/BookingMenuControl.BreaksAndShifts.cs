/*
 * Turns a selection of slots in the booking grid into break bookings or into weekly shift settings
 * for an employee. varaaTauko groups the selected cells into lanes and builds one Varaus per lane.
 * It hands the whole list to AppContext.varausikkuna. The menu handlers choose a shift option and
 * a dialog mode, then call asetaPikavuoroTekijalle or asetaPikavuoroRyhmalle.
 * asetaPikavuoroTekijalle takes the time span of the selection and finds or creates a personal
 * work group, a shift list covering the day and a shift option holding that day's times, then
 * refreshes the booking window. Both paths read AppSettings.HorizontalView and WeekView to decide
 * which grid axis is time and which is the day or the employee.
 */
using System;
using System.Collections.Generic;
using asiakashallinta;
using System.Windows.Forms;

public partial class BookingMenuControl : System.Windows.Forms.UserControl
{
	//-----------------------------------------------------------------
	// varaaTauko
	//-----------------------------------------------------------------
	private void varaaTauko(int tyyppi)
	{
		// lisatyt holds the lanes already handled, so each lane yields exactly one booking however
		// many of its cells are selected.
		List<int> lisatyt = new List<int>();
		List<Varaus> maaratyt_varaukset = new List<Varaus>();
		
		foreach(DataGridViewCell c in dataGridView_Varaukset.SelectedCells)
		{
			// In horizontal view a lane is a grid row and time runs along the columns; in vertical
			// view the axes swap. In week view the lane index is the day offset from Monday,
			// otherwise it points at an employee in dataGridView_Tekijat.
			int rivi = -1;
			if(AppSettings.HorizontalView == true)
			{
				rivi = c.RowIndex;
			}
			else
			{
				rivi = c.ColumnIndex;
			}
			
			
			bool uusi_rivi = true;
			foreach(int x in lisatyt)
			{
				if(x == rivi)
				{
					uusi_rivi = false;
					break;
				}
			}
			
			if(uusi_rivi == true)
			{
				lisatyt.Add(rivi);
				
				// Sentinel values that the first selected cell of the lane always replaces.
				int min_aika = 1000000;
				int max_aika = -2;
				
				string min_aika_str = "";
				string max_aika_str = "";
				
				int tyontekija = -1;
				
				if(AppSettings.HorizontalView == true)
				{
					// Only selected cells of this lane count. The start is the header of the first
					// selected slot, and the end is the header of the slot after the last selected
					// one. Selecting the 08:00 and 08:30 slots with 30-minute slots gives
					// 08:00–09:00.
					foreach(DataGridViewCell solu in dataGridView_Varaukset.Rows[rivi].Cells)
					{
						if(solu.Selected == false)
							continue;
						
						if(solu.ColumnIndex < min_aika)
						{
							min_aika = solu.ColumnIndex;
							min_aika_str = dataGridView_Varaukset.Columns[min_aika].HeaderText;
						}
						if(solu.ColumnIndex > max_aika)
						{
							max_aika = solu.ColumnIndex;
							max_aika_str = dataGridView_Varaukset.Columns[max_aika+1].HeaderText;
						}
					}
					
					if(AppSettings.WeekView == false)
					{
						// Day view: the employee object sits in the "nimi" column of the same row
						// of the employee grid.
						tyontekija = ((Tyontekija)dataGridView_Tekijat["nimi",rivi].Value).Tyontekija_id;
					}
					else
					{
						// Week view: every lane belongs to the employee chosen in the combo box.
						tyontekija = (comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
					}
					
				}
				else
				{
					foreach(DataGridViewRow row in dataGridView_Varaukset.Rows)
					{
						DataGridViewCell solu = row.Cells[rivi];
						if(solu.Selected == false)
							continue;
						
						if(solu.RowIndex < min_aika)
						{
							min_aika = solu.RowIndex;
							min_aika_str = dataGridView_Varaukset.Rows[min_aika].HeaderCell.Value.ToString();
						}
						if(solu.RowIndex > max_aika)
						{
							max_aika = solu.RowIndex;
							max_aika_str = dataGridView_Varaukset.Rows[max_aika+1].HeaderCell.Value.ToString();
						}
					}
					
					if(AppSettings.WeekView == false)
					{
						// Vertical day view lays the employees out across the columns of the
						// employee grid's first row.
						tyontekija = ((Tyontekija)dataGridView_Tekijat[rivi,0].Value).Tyontekija_id;
					}
					else
					{
						tyontekija = (comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
					}

				}
				
				DateTime alku = dateTimePicker1.Value.Date;
				DateTime loppu = dateTimePicker1.Value.Date;
				
				// Headers are read as "HH:MM": the first two characters give the hour and
				// characters four and five give the minutes. Both times start from the picker's
				// date part.
				int tunti = Convert.ToInt32(min_aika_str.Substring(0,2));
				int minuutti = Convert.ToInt32(min_aika_str.Substring(3,2));
				
				alku = new DateTime(alku.Year,alku.Month,alku.Day,tunti, minuutti, 0);
				
				tunti = Convert.ToInt32(max_aika_str.Substring(0,2));
				minuutti = Convert.ToInt32(max_aika_str.Substring(3,2));
				
				// A 24:00 header cannot be built as a DateTime, so it becomes 00:00 on the next
				// day.
				if(tunti == 24)
				{
					loppu = loppu.AddDays(1);
					tunti = 0;
					minuutti = 0;
				}
				
				loppu = new DateTime(loppu.Year,loppu.Month,loppu.Day,tunti, minuutti, 0);
				
				if(AppSettings.WeekView == true)
				{
					// Rebuilding loppu from Monday below keeps only its time of day. This flag
					// remembers that the end rolled past midnight, so the lost day can be added
					// back.
					bool muunnetaanko_lauantai = false;
					if(alku.Day != loppu.Day)
						muunnetaanko_lauantai = true;
					
					// Example: picker on a Wednesday, lane 2, 08:00–24:00. loppu first becomes
					// Thursday 00:00 and the flag is set. alku moves to Monday 08:00 and loppu to
					// Monday 00:00. Adding 2 days gives Wednesday 08:00 and Wednesday 00:00, and
					// the flag moves the end to Thursday 00:00.
					while(alku.DayOfWeek != DayOfWeek.Monday)
					{
						alku = alku.AddDays(-1);
					}
					
					loppu = alku.Date.Add(loppu.TimeOfDay);
					
					// Both branches are the same because rivi is already resolved to the day lane
					// for either orientation.
					if(AppSettings.HorizontalView == true)
					{
						alku = alku.AddDays(rivi);
						loppu = loppu.AddDays(rivi);
					}
					else
					{
						alku = alku.AddDays(rivi);
						loppu = loppu.AddDays(rivi);
					}
					
					if(muunnetaanko_lauantai == true)
					{
						loppu = loppu.AddDays(1);
					}
				}

				Varaus uusi = new Varaus();
				uusi.Aika_alkaa = alku;
				uusi.Aika_paattyy = loppu;
				uusi.Tyontekija_id = tyontekija;
				uusi.Toimipiste_id = toimipiste;
				
				// tyyppi 1 and 2 give translated break labels, and 3 and 4 give the user-editable
				// texts. Any other value leaves Teksti1 as the constructor set it. Tauko stores
				// tyyppi unchanged.
				switch(tyyppi)
				{
					case 1:
						uusi.Teksti1 = Language.Translate("Varausnakyma", "ruokatauko");
						break;
					case 2:
						uusi.Teksti1 = Language.Translate("Varausnakyma", "tauko");
						break;
					case 3:
						uusi.Teksti1 = AppSettings.Editable1Text;
						break;
					case 4:
						uusi.Teksti1 = AppSettings.Editable2Text;
						break;
				}
				
				uusi.Teksti2 = "";
				uusi.Luku1 = 0;
				uusi.Tauko = tyyppi;
				maaratyt_varaukset.Add(uusi);
			}
		}
		
		// The bookings are passed on only while the booking window exists; otherwise the built
		// list is dropped.
		if(AppContext.varausikkuna != null)
		{
			AppContext.varausikkuna.LisaaVaraukset(maaratyt_varaukset);
		}
	}
	
	//-----------------------------------------------------------------
	// VaraaValitulleToolStripMenuItem_Click
	//-----------------------------------------------------------------
	private void VaraaValitulleToolStripMenuItemClick(object sender, EventArgs e)
	{
		// Books the selected cells for the customer currently active in the session.
		varaaValittuihin(SessionManager.GetActiveCustomer());
	}
	
	//-----------------------------------------------------------------
	// AsetaTyovuoroToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void AsetaTyovuoroToolStripMenuItemClick(object sender, EventArgs e)
	{
		// Mode 0 opens the shift list choice dialog whenever an existing group is reused, even
		// when no list matches the day.
		asetaPikavuoroTekijalle(null, 0, false);
	}
	
	//-----------------------------------------------------------------
	// AsetaTyovuoroYksinkToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void AsetaTyovuoroYksinkToolStripMenuItemClick(object sender, EventArgs e)
	{
		// Mode 2 opens the dialog only when two or more lists match; a single match is taken
		// directly.
		asetaPikavuoroTekijalle(null, 2, false);
	}
			
	//-----------------------------------------------------------------
	// AsetaRyhmaVuoroToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void AsetaRyhmaVuoroToolStripMenuItemClick(object sender, EventArgs e)
	{
		asetaPikavuoroRyhmalle(null, false);
	}
	
	//-----------------------------------------------------------------
	// AsetaVaihtoehtoToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void AsetaVaihtoehtoToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyovuorovaihtoehto tvehto = (combo_vaihtoehto.SelectedItem as Tyovuorovaihtoehto);
		if(tvehto != null)
		{
			// The selected option is passed as is. The downstream code renames and saves an option
			// only when its Vaihtoehto_id is 0 or -1. Mode 1 shows the dialog when at least one
			// list matches.
			asetaPikavuoroTekijalle(tvehto,1, false);
		}
	}
	
	//-----------------------------------------------------------------
	// AsetaVehtoRyhmalleToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void AsetaVehtoRyhmalleToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyovuorovaihtoehto tvehto = (combo_vaihtoehto.SelectedItem as Tyovuorovaihtoehto);
		if(tvehto != null)
		{
			asetaPikavuoroRyhmalle(tvehto, false);
		}
	}

	//-----------------------------------------------------------------
	// KopioiVehtoTekijalleToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void KopioiVehtoTekijalleToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyovuorovaihtoehto tvehto = (combo_vaihtoehto.SelectedItem as Tyovuorovaihtoehto);
		if(tvehto != null)
		{
			// The copy variants build a new option from the selected one. Downstream it is saved
			// as a new option, prefixed with the group name, when its Vaihtoehto_id is 0 or -1.
			Tyovuorovaihtoehto uusi_tvehto = new Tyovuorovaihtoehto(tvehto);
			asetaPikavuoroTekijalle(uusi_tvehto, 1, false);
		}
	}
	
	//-----------------------------------------------------------------
	// KopioiVehtoRyhmalleToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void KopioiVehtoRyhmalleToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyovuorovaihtoehto tvehto = (combo_vaihtoehto.SelectedItem as Tyovuorovaihtoehto);
		if(tvehto != null)
		{
			Tyovuorovaihtoehto uusi_tvehto = new Tyovuorovaihtoehto(tvehto);
			asetaPikavuoroRyhmalle(uusi_tvehto, false);
		}
	}

	//-----------------------------------------------------------------
	// KopioiVehtoTekijalleEiNvToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void KopioiVehtoTekijalleEiNvToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyovuorovaihtoehto tvehto = (combo_vaihtoehto.SelectedItem as Tyovuorovaihtoehto);
		if(tvehto != null)
		{
			Tyovuorovaihtoehto uusi_tvehto = new Tyovuorovaihtoehto(tvehto);
			// true makes any option saved downstream get Vain_nettivaraus = 2, and it is also the
			// dialog's starting choice.
			asetaPikavuoroTekijalle(uusi_tvehto, 1, true);
		}
	}

	//-----------------------------------------------------------------
	// KopioiVehtoRyhmalleEiNvToolStripMenuItemClick
	//-----------------------------------------------------------------
	private void KopioiVehtoRyhmalleEiNvToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyovuorovaihtoehto tvehto = (combo_vaihtoehto.SelectedItem as Tyovuorovaihtoehto);
		if(tvehto != null)
		{
			Tyovuorovaihtoehto uusi_tvehto = new Tyovuorovaihtoehto(tvehto);
			asetaPikavuoroRyhmalle(uusi_tvehto, true);
		}
	}

    /// <summary>
    /// Sets the selected time span as one employee's shift on the chosen day. It finds or creates,
    /// in order, a work group used only by this employee, a shift list whose validity covers the
    /// day, and a shift option. It writes the day's start and end into the option and saves every
    /// new or changed record through the DAOs. naytaLomake decides when the list choice dialog
    /// appears. ei_nv marks newly saved options with Vain_nettivaraus = 2, and the dialog can
    /// change it.
    /// </summary>
    private void asetaPikavuoroTekijalle(Tyovuorovaihtoehto tvehto, int naytaLomake, bool ei_nv)
    {
    	Tyontekija tyontekija = null;
    	DateTime paivamaara = dateTimePicker1.Value;
    	// Defaults cover the whole day; the selected cells replace them once any are read.
    	TimeSpan	min_aika = new TimeSpan(0,0,0);
		TimeSpan max_aika = new TimeSpan(1, 0, 0, 0);
		
		bool korvataan_vaihtoehto = false;
		if(AppSettings.WeekView == true)
		{
			tyontekija = (comboBox_Asiakaspalvelija.SelectedItem as Tyontekija);
			// In week view the day comes from WeekStart plus the first selected cell's lane. Only
			// SelectedCells[0] decides the day and the employee.
			paivamaara = WeekStart(paivamaara);
			if(AppSettings.HorizontalView == true)
			{
				paivamaara = paivamaara.AddDays(dataGridView_Varaukset.SelectedCells[0].RowIndex);
			}
			else
			{
				paivamaara = paivamaara.AddDays(dataGridView_Varaukset.SelectedCells[0].ColumnIndex);
			}
		}
		else
		{
			if(AppSettings.HorizontalView == true)
			{
				tyontekija =  dataGridView_Tekijat.Rows[dataGridView_Varaukset.SelectedCells[0].RowIndex].Cells[0].Value as Tyontekija;
			}
			else
			{
				tyontekija = dataGridView_Tekijat.Rows[0].Cells[dataGridView_Varaukset.SelectedCells[0].ColumnIndex].Value as Tyontekija;
			}
		}

		if(tyontekija == null)
			return;
		
		int min_aika_id = 100000;
		int max_aika_id = -100;

		// Unlike varaaTauko, the span is taken over all selected cells across lanes. The max
		// header is the start of the last slot, not its end.
		foreach(DataGridViewCell solu in dataGridView_Varaukset.SelectedCells)
		{
			if(AppSettings.HorizontalView == true)
			{
				if(solu.ColumnIndex < min_aika_id)
				{
					min_aika_id = solu.ColumnIndex;
					DateTime attr = AppHelpers.ParseTime(
						dataGridView_Varaukset.Columns[min_aika_id].HeaderText);
					min_aika = new TimeSpan(attr.Hour, attr.Minute,0);
				}
				if(solu.ColumnIndex > max_aika_id)
				{
					max_aika_id = solu.ColumnIndex;
					DateTime attr = AppHelpers.ParseTime(
						dataGridView_Varaukset.Columns[max_aika_id].HeaderText);
					max_aika = new TimeSpan(attr.Hour, attr.Minute,0);
				}
			}
			else
			{
				if(solu.RowIndex < min_aika_id)
				{
					min_aika_id = solu.RowIndex;
					DateTime attr = AppHelpers.ParseTime(
						dataGridView_Varaukset.Rows[min_aika_id].HeaderCell.Value.ToString());
					min_aika = new TimeSpan(attr.Hour, attr.Minute,0);
				}
				if(solu.RowIndex > max_aika_id)
				{
					max_aika_id = solu.RowIndex;
					DateTime attr = AppHelpers.ParseTime(
						dataGridView_Varaukset.Rows[max_aika_id].HeaderCell.Value.ToString());
					max_aika = new TimeSpan(attr.Hour, attr.Minute,0);
				}
			}
		}

		// One booking unit is added to reach the end of the last slot: slots 08:00 to 09:30 with a
		// 30-minute unit give 08:00–10:00.
		max_aika = max_aika.Add(new TimeSpan(0, AppSettings.BookingUnit, 0));

		try
		{
			IWorkGroupDao tyovuoro_dao = SessionManager.getTyoryhmaDAO();
			IShiftListDao lista_dao = SessionManager.getTyovuorolistaDAO();
			IShiftOptionDao vaihtoehto_dao = SessionManager.getTyovuorovaihtoehtoDAO();
			ITyontekijaDAO tyontekija_dao = SessionManager.annaTyontekijaDAO();

			List<Tyoryhma> ryhmat = tyovuoro_dao.annaKaikki();
			List<Tyovuorolista> listat = lista_dao.annaKaikki();
			List<Tyovuorovaihtoehto> vaihtoehdot = vaihtoehto_dao.annaKaikki();
			List<Tyontekija> tyontekijat = tyontekija_dao.annaKaikki();

			// Deleted rows are dropped. i steps back after RemoveAt so that the element shifted
			// into position i is also checked.
			for(int i=0; i<ryhmat.Count; i++)
			{
				if(ryhmat[i].Poistettu == 1)
				{
					ryhmat.RemoveAt(i);
					i = i-1;
				}
			}

			for(int i=0; i<listat.Count; i++)
			{
				if(listat[i].Poistettu == 1)
				{
					listat.RemoveAt(i);
					i = i-1;
				}
			}
			
			for(int i=0; i<vaihtoehdot.Count; i++)
			{
				if(vaihtoehdot[i].Poistettu == 1)
				{
					vaihtoehdot.RemoveAt(i);
					i = i-1;
				}
			}
			
			for(int i=0; i<tyontekijat.Count; i++)
			{
				if(tyontekijat[i].Poistettu == 1)
				{
					tyontekijat.RemoveAt(i);
					i = i-1;
				}
			}

			Tyoryhma tyoryhma = null;
			Tyovuorolista tyovuorolista = null;

			int vaihtoehdon_numero = 0;
			// 0 and -1 mean no group. A group is reused only when no other non-deleted employee
			// belongs to it. A shared or missing group leaves tyoryhma null, and a new personal
			// group is made.
			if((tyontekija.Tyovuororyhma_id != 0) && (tyontekija.Tyovuororyhma_id != -1))
			{
				foreach(Tyoryhma ryhma in ryhmat)
				{
					if(ryhma.Ryhma_id == tyontekija.Tyovuororyhma_id)
					{
						tyoryhma = ryhma;
						break;
					}
				}

				if(tyoryhma != null)
				{
					foreach(Tyontekija tyontekija_ryhmassa in tyontekijat)
					{
						if((tyontekija_ryhmassa.Tyontekija_id != tyontekija.Tyontekija_id) &&
						   (tyontekija_ryhmassa.Tyovuororyhma_id == tyoryhma.Ryhma_id))
						{
							tyoryhma = null;
							break;
						}
					}
				}
			}

			if(tyoryhma == null)
			{
				Utils.MessageBoxExLib.MessageBoxEx msgbox = SessionManager.CreateQuestionBox();
				msgbox.Caption = Language.Translate("Varausnakyma", "uusi_tyoryhma_otsikko");
				msgbox.Text = Language.Translate("Varausnakyma", "uusi_tyoryhma") +
					tyovuoronAlkuPaiva(paivamaara).ToShortDateString() + " - " +
					tyovuoronLoppuPaiva(paivamaara).ToShortDateString()+", "+
						tulostaViikonNumero(tyovuoronAlkuPaiva(paivamaara), tyovuoronLoppuPaiva(paivamaara))+".";

				// Answering "ei" stops before anything is saved, and it also skips the view
				// refresh at the end.
				if (msgbox.Show() == "ei")
					return;
				
				string ryhma_nimi = tyontekija.ToString();
				// With no option given, one is built from the selected span. An unsaved option
				// gets the group name prefixed and is saved. An already saved option is used
				// unchanged.
				if(tvehto == null)
				{
					tvehto = luoTyovuoroVaihtoehto(paivamaara, min_aika, max_aika, ryhma_nimi);
					if(ei_nv == true)
					{
						tvehto.Vain_nettivaraus = 2;
					}
					vaihtoehto_dao.tallenna(tvehto);
				}
				else if((tvehto.Vaihtoehto_id == 0) || (tvehto.Vaihtoehto_id == -1))
				{
					tvehto.Nimi = ryhma_nimi + ", "+tvehto.Nimi;
					if(ei_nv == true)
					{
						tvehto.Vain_nettivaraus = 2;
					}
					vaihtoehto_dao.tallenna(tvehto);
				}

				// The group is saved before its Ryhma_id is copied into the list and the employee.
				// The option is saved before its Vaihtoehto_id is copied into the list.
				tyoryhma = new Tyoryhma();
				tyoryhma.Ryhma_nimi = ryhma_nimi;
				tyovuoro_dao.tallenna(tyoryhma);

				tyovuorolista = new Tyovuorolista();
				tyovuorolista.Ryhma_id = tyoryhma.Ryhma_id;
				tyovuorolista.Vaihtoehto_id = tvehto.Vaihtoehto_id;
				// The validity period is the one shown in the question above, both derived from
				// paivamaara.
				tyovuorolista.Voimassaolo_alkaa = tyovuoronAlkuPaiva(paivamaara);
				tyovuorolista.Voimassaolo_paattyy = tyovuoronLoppuPaiva(paivamaara);
				tyovuorolista.Nimi = Language.Translate("Yleiset", "viikko") + " " +
					FormatWeekRange(tyovuorolista.Voimassaolo_alkaa, tyovuorolista.Voimassaolo_paattyy);

				lista_dao.tallenna(tyovuorolista);
					
				tyontekija.Tyovuororyhma_id = tyoryhma.Ryhma_id;
				tyontekija_dao.paivita(tyontekija);
				
			}
			else
			{
				// Lists of this group whose validity includes the day count as matches. Both ends
				// are inclusive and only dates are compared.
				List<Tyovuorolista> tyovuorolistat = new List<Tyovuorolista>();
				foreach(Tyovuorolista tarkasteltava in listat)
				{
					if(tarkasteltava.Ryhma_id == tyoryhma.Ryhma_id)
					{
						if(tarkasteltava.Voimassaolo_alkaa.Date <= paivamaara.Date)
							if(tarkasteltava.Voimassaolo_paattyy.Date >= paivamaara.Date)
							{
								tyovuorolistat.Add(tarkasteltava);
							}
					}
				}
				
				// Mode 0 always shows the dialog, and mode 1 shows it when there is at least one
				// match. With mode 2, only two or more matches show it, and exactly one match is
				// taken by the branch below. No match leaves tyovuorolista null.
				if((tyovuorolistat.Count >= naytaLomake) || (tyovuorolistat.Count >= 2))
				{
					ShiftChoiceDialog valinta = new ShiftChoiceDialog(
						tyovuorolistat, tyovuoronAlkuPaiva(paivamaara), tyovuoronLoppuPaiva(paivamaara),
						ei_nv, tvehto);
					
					DialogResult val = valinta.ShowDialog();
					// Results are read before Dispose. Cancel aborts. No takes the chosen list.
					// Any other result leaves tyovuorolista null, so a new list is created below.
					Tyovuorolista lista_tmp = valinta.Lista();
					ei_nv = valinta.EiNv();
					valinta.Dispose();

					if (val == DialogResult.Cancel)
						return;
					
					if(val == DialogResult.No)
					{
						tyovuorolista = lista_tmp;
					}
				}
				else if(tyovuorolistat.Count >= 1)
				{
					tyovuorolista = tyovuorolistat[0];
				}
				

				if(tyovuorolista == null)
				{
					Utils.MessageBoxExLib.MessageBoxEx msgbox = SessionManager.CreateQuestionBox();
					msgbox.Caption = Language.Translate("Varausnakyma", "uusi_tyovuorolista_otsikko");
					msgbox.Text = Language.Translate("Varausnakyma", "uusi_tyovuorolista") +
						tyovuoronAlkuPaiva(paivamaara).ToShortDateString() + " - " +
						tyovuoronLoppuPaiva(paivamaara).ToShortDateString()+", "+
						tulostaViikonNumero(tyovuoronAlkuPaiva(paivamaara), tyovuoronLoppuPaiva(paivamaara))+".";
					
					if (msgbox.Show() == "ei")
						return;
					
					if(tvehto == null)
					{
						tvehto = luoTyovuoroVaihtoehto(paivamaara, min_aika, max_aika,
							tyoryhma.Ryhma_nimi);
						if(ei_nv == true)
						{
							tvehto.Vain_nettivaraus = 2;
						}
						vaihtoehto_dao.tallenna(tvehto);
					}
					else if((tvehto.Vaihtoehto_id == 0) || (tvehto.Vaihtoehto_id == -1))
					{
						tvehto.Nimi = tyoryhma.Ryhma_nimi + ", "+tvehto.Nimi;
						if(ei_nv == true)
						{
							tvehto.Vain_nettivaraus = 2;
						}
						vaihtoehto_dao.tallenna(tvehto);
					}
					
					tyovuorolista = new Tyovuorolista();
					tyovuorolista.Ryhma_id = tyoryhma.Ryhma_id;
					tyovuorolista.Vaihtoehto_id = tvehto.Vaihtoehto_id;
					tyovuorolista.Voimassaolo_alkaa = tyovuoronAlkuPaiva(paivamaara);
					tyovuorolista.Voimassaolo_paattyy = tyovuoronLoppuPaiva(paivamaara);
					tyovuorolista.Nimi = Language.Translate("Yleiset", "viikko") + " " +
						FormatWeekRange(tyovuorolista.Voimassaolo_alkaa, tyovuorolista.Voimassaolo_paattyy) +
						IndexToLetter(vaihtoehdon_numero);
					
					lista_dao.tallenna(tyovuorolista);
				}
				else
				{
					Utils.MessageBoxExLib.MessageBoxEx msgbox = SessionManager.CreateQuestionBox();
					msgbox.Caption = Language.Translate("Varausnakyma", "vanha_tyovuorolista_otsikko");
					msgbox.Text = Language.Translate("Varausnakyma", "vanha_tyovuorolista") +
						tyovuorolista.Voimassaolo_alkaa.ToShortDateString() + " - " +
						tyovuorolista.Voimassaolo_paattyy.ToShortDateString()+", "+
						tulostaViikonNumero(tyovuorolista.Voimassaolo_alkaa, tyovuorolista.Voimassaolo_paattyy)+".";
					
					if (msgbox.Show() == "ei")
						return;
					
					if(tvehto == null)
					{
						// The list's current option is looked up among non-deleted options. If it
						// is unset or deleted, a new option is built from the span and saved.
						if(tyovuorolista.Vaihtoehto_id != 0 && tyovuorolista.Vaihtoehto_id != -1)
						{
							foreach(Tyovuorovaihtoehto tarkasteltava_vaihtoehto in vaihtoehdot)
							{
								if(tarkasteltava_vaihtoehto.Vaihtoehto_id == tyovuorolista.Vaihtoehto_id)
								{
									tvehto = tarkasteltava_vaihtoehto;
									break;
								}
							}
						}
						
						
						if(tvehto == null)
						{
							tvehto = luoTyovuoroVaihtoehto(paivamaara, min_aika, max_aika,
															 tyoryhma.Ryhma_nimi);
							if(ei_nv == true)
							{
								tvehto.Vain_nettivaraus = 2;
							}
							vaihtoehto_dao.tallenna(tvehto);
						}
						else
						{
							// A locked option is not edited. A copy with a suffixed name is edited
							// instead, and the list is repointed to it below. The flag triggers a
							// notice to the user.
							if(tvehto.Lukittu == 1)
							{
								tvehto = new Tyovuorovaihtoehto(tvehto);
								tvehto.Nimi = tvehto.Nimi + Language.Translate("Varausnakyma", "vaihtoehdon_kopio");
								korvataan_vaihtoehto = true;
							}
							// Only the selected weekday's start and end change. The date part is
							// fixed, and only hour and minute come from the span. A max_aika of
							// exactly one day has Hours 0, so a span ending at 24:00 is stored as
							// 00:00.
							switch(paivamaara.DayOfWeek)
							{
								case DayOfWeek.Sunday:
								{
									tvehto.Su_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.Su_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
								case DayOfWeek.Monday:
								{
									tvehto.Ma_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.Ma_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
								case DayOfWeek.Tuesday:
								{
									tvehto.Ti_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.Ti_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
								case DayOfWeek.Wednesday:
								{
									tvehto.Ke_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.Ke_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
								case DayOfWeek.Thursday:
								{
									tvehto.To_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.To_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
								case DayOfWeek.Friday:
								{
									tvehto.Pe_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.Pe_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
								case DayOfWeek.Saturday:
								{
									tvehto.La_alkaa = new DateTime(2000, 1, 1, min_aika.Hours, min_aika.Minutes, 0);
									tvehto.La_loppuu = new DateTime(2000, 1, 1, max_aika.Hours, max_aika.Minutes, 0);
									break;
								}
							}
							
							// An option built as a copy is saved as new, while an existing one is
							// updated in place.
							if((tvehto.Vaihtoehto_id == 0) || (tvehto.Vaihtoehto_id == -1))
							{
								if(ei_nv == true)
								{
									tvehto.Vain_nettivaraus = 2;
								}
								vaihtoehto_dao.tallenna(tvehto);
							}
							else
							{
								vaihtoehto_dao.paivita(tvehto);
							}
						}
					}
					else if((tvehto.Vaihtoehto_id == 0) || (tvehto.Vaihtoehto_id == -1))
					{
						tvehto.Nimi = tyoryhma.Ryhma_nimi + ", "+tvehto.Nimi;
						if(ei_nv == true)
						{
							tvehto.Vain_nettivaraus = 2;
						}
						vaihtoehto_dao.tallenna(tvehto);
					}

					// The list is updated only when its option changed, for example to a new
					// option or a copy.
					if(tyovuorolista.Vaihtoehto_id != tvehto.Vaihtoehto_id)
					{
						tyovuorolista.Vaihtoehto_id = tvehto.Vaihtoehto_id;
						lista_dao.paivita(tyovuorolista);
					}

					if(korvataan_vaihtoehto == true)
					{
						Utils.MessageBoxExLib.MessageBoxEx msgbox2 = SessionManager.CreateMessageBox();
						msgbox2.Caption = Language.Translate("Varausnakyma", "vanha_tyovuorolista_vehto_kopio_otsikko");
						msgbox2.Text = Language.Translate("Varausnakyma", "vanha_tyovuorolista_vehto_kopio");
						msgbox2.Show();
					}

				}
			}
		} 
		catch(Exception et)
		{
			// Any exception raised while loading or saving is logged and shown in a dialog.
			// Control then falls through to the view refresh.
			log.Error(""+et);
			
			ErrorDialog virheikkuna = new ErrorDialog(et);
			virheikkuna.ShowDialog();
		}
	
		// The booking window is refreshed after success or after a handled error. The early
		// returns from a "ei" answer or a cancelled dialog skip this.
		if(AppContext.varausikkuna != null)
		{
			AppContext.varausikkuna.PaivitaNakyma();
		}
	}
}
