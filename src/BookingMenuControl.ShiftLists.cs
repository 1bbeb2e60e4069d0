/*
 * Turns a range of selected time slots in the booking grid into start and end times for one
 * weekday of a Tyovuorovaihtoehto, links that option to a Tyovuorolista of a group, and
 * soft-deletes the Tyovuorolista records that cover a date. It also holds a few view toggles and
 * menu handlers of the booking control. Both asetaPikavuoroRyhmalle and poistaListat take the
 * target date from dateTimePicker1 and, in week view, from the first selected cell. They read
 * every record through the DAOs from SessionManager and filter in memory by group, validity range
 * and Poistettu flag. New records go through tallenna and changed ones through paivita; deletion
 * only sets Poistettu to 1. A new list's validity period comes from tyovuoronAlkuPaiva and
 * tyovuoronLoppuPaiva, and its name from FormatWeekRange and IndexToLetter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utils.MessageBoxExLib;

using asiakashallinta;

using log4net;


public partial class BookingMenuControl : UserControl
{
	/// <summary>
	/// Writes the time range of the selected cells as one weekday's start and end on a
	/// Tyovuorovaihtoehto and links that option to a Tyovuorolista of the group chosen in
	/// comboTyoryhmat, creating either record when needed. A caller may pass an option in tvehto;
	/// when it is null, one is looked up or built. The choice dialog may change ei_nv, and when it
	/// is true, each option inserted with tallenna here gets Vain_nettivaraus 2, while one updated
	/// with paivita does not.
	/// </summary>
	private void asetaPikavuoroRyhmalle(Tyovuorovaihtoehto tvehto, bool ei_nv)
	{
		DateTime		aika;
		DateTime		paiva = dateTimePicker1.Value;
		// The defaults cover the whole day, 00:00 to one day, and they stay so only when no cell
		// is selected.
		TimeSpan		alku = new TimeSpan(0, 0, 0), loppu = new TimeSpan(1,0,0,0);
		bool			lukittu_vaihtoehto = false;
		
		if (comboTyoryhmat.SelectedIndex < 0)
			return;
		Tyoryhma		tryhma = comboTyoryhmat.SelectedItem as Tyoryhma;

		// In week view the date is the week start plus the index of the first selected cell: its
		// row in horizontal view, its column otherwise. In day view the picker date is used as is.
		if (AppSettings.WeekView)
		{
			paiva = WeekStart(paiva);
			if (AppSettings.HorizontalView)
				paiva = paiva.AddDays(dataGridView_Varaukset.SelectedCells[0].RowIndex);
			else
				paiva = paiva.AddDays(dataGridView_Varaukset.SelectedCells[0].ColumnIndex);
		}
		
		// Tracks the lowest and highest selected slot index. In horizontal view slots are columns
		// whose header text holds the time, otherwise rows whose header cell value holds it. alku
		// gets the earliest slot's time and loppu the start time of the latest slot.
		int min_index = 100000, max_index = -100;
		foreach (DataGridViewCell cell in dataGridView_Varaukset.SelectedCells)
		{
			if (AppSettings.HorizontalView)
			{
				if (cell.ColumnIndex < min_index)
				{
					min_index = cell.ColumnIndex;
					aika = AppHelpers.ParseTime(dataGridView_Varaukset.Columns[min_index].HeaderText);
					alku =  new TimeSpan(aika.Hour, aika.Minute, 0);
				}
				if (cell.ColumnIndex > max_index)
				{
					max_index = cell.ColumnIndex;
					aika = AppHelpers.ParseTime(dataGridView_Varaukset.Columns[max_index].HeaderText);
					loppu =  new TimeSpan(aika.Hour, aika.Minute, 0);
				}
			}
			else
			{
				if (cell.RowIndex < min_index)
				{
					min_index = cell.RowIndex;
					aika = AppHelpers.ParseTime(dataGridView_Varaukset.Rows[min_index].HeaderCell.Value.ToString());
					alku =  new TimeSpan(aika.Hour, aika.Minute, 0);
				}
				if (cell.RowIndex > max_index)
				{
					max_index = cell.RowIndex;
					aika = AppHelpers.ParseTime(dataGridView_Varaukset.Rows[max_index].HeaderCell.Value.ToString());
					loppu =  new TimeSpan(aika.Hour, aika.Minute, 0);
				}
			}
		}
		// loppu is still the start of the last selected slot, so one BookingUnit of minutes is
		// added to reach its end. For example, slots 08:00, 08:30 and 09:00 with a unit of 30 give
		// 08:00 to 09:30.
		loppu = loppu.Add(new TimeSpan(0, AppSettings.BookingUnit, 0));
		
		try
		{
			SessionManager.getTyoryhmaDAO();
			IShiftListDao			tplistadao = SessionManager.getTyovuorolistaDAO();
			IShiftOptionDao		tplistaotdao = SessionManager.getTyovuorovaihtoehtoDAO();
			
			List<Tyovuorolista> 	lista = tplistadao.annaKaikki();
			List<Tyovuorovaihtoehto>		listaot = tplistaotdao.annaKaikki();

            // Drops soft-deleted records in place. The index only advances when nothing was
            // removed, because RemoveAt shifts the next item into the current position.
            int i = 0;
            while (i < lista.Count)
            {
                if (lista[i].Poistettu == 1)
                {
                    lista.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            i = 0;
            while (i < listaot.Count)
            {
                if (listaot[i].Poistettu == 1)
                {
                    listaot.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            // tplista stays null unless the user picks an existing list, and null means a new list
            // is created below.
            Tyovuorolista			tplista = null;

            // tlkm counts the group's lists whose validity equals exactly the period computed for
            // paiva. It becomes the letter suffix of a new list's name, with 0 giving 'a' and 1
            // giving 'b'.
            int tlkm = 0;

            List<Tyovuorolista> tplistat = new List<Tyovuorolista>();

			// Candidates are the group's lists whose validity range, compared by date only,
			// includes paiva.
			foreach (Tyovuorolista rivi in lista)
            {
                if (rivi.Ryhma_id == tryhma.Ryhma_id)
                { 
                    if (rivi.Voimassaolo_alkaa.Date <= paiva.Date
                        && rivi.Voimassaolo_paattyy.Date >= paiva.Date)
                    {
                        tplistat.Add(rivi);

                        if (rivi.Voimassaolo_alkaa.Date == tyovuoronAlkuPaiva(paiva).Date && rivi.Voimassaolo_paattyy.Date == tyovuoronLoppuPaiva(paiva).Date)
                        {
                            tlkm++;
                        }
                    }
                }
            }

            // The dialog's chosen list and ei_nv flag are read before Dispose. Cancel aborts, No
            // reuses the chosen list, and any other result leaves tplista null so that a new list
            // is made.
            if (tplistat.Count > 0)
            {
                ShiftChoiceDialog pv_dialogi = new ShiftChoiceDialog(tplistat, tyovuoronAlkuPaiva(paiva), tyovuoronLoppuPaiva(paiva), ei_nv, tvehto);
                DialogResult v = pv_dialogi.ShowDialog();
                Tyovuorolista vanha_lista = pv_dialogi.PaatettyTyovuorolista();
                ei_nv = pv_dialogi.EiNv();
                pv_dialogi.Dispose();
                if (v == DialogResult.Cancel)
                    return;
                if (v == DialogResult.No)
                {
                    tplista = vanha_lista;
                }
            }

            // A new list covers tyovuoronAlkuPaiva to tyovuoronLoppuPaiva. The question shows that
            // range with its week numbers, and the answer "ei" returns without changes.
            if (tplista == null)
            {
                MessageBoxEx q = SessionManager.CreateQuestionBox();
                q.Caption = Language.Translate("Varausnakyma", "uusi_tyovuorolista_otsikko");
                q.Text = Language.Translate("Varausnakyma", "uusi_tyovuorolista") + tyovuoronAlkuPaiva(paiva).ToShortDateString() + " - " + tyovuoronLoppuPaiva(paiva).ToShortDateString() + ", " + tulostaViikonNumero(tyovuoronAlkuPaiva(paiva), tyovuoronLoppuPaiva(paiva)) + ".";
                string vast = q.Show();

                if (vast == "ei")
                    return;

				// Without a passed option, a new one is built for the selection. A passed option
				// whose Vaihtoehto_id is 0 or -1 gets the group name prefixed and is inserted. One
				// with any other id is linked as it stands, without its times being changed.
				if (tvehto == null)
				{
					tvehto = luoTyovuoroVaihtoehto(paiva, alku, loppu, tryhma.Ryhma_nimi);
					
					if (ei_nv)
						tvehto.Vain_nettivaraus = 2;
					
					tplistaotdao.tallenna(tvehto);
				}
				else if (tvehto.Vaihtoehto_id == 0 || tvehto.Vaihtoehto_id == -1)
				{
					tvehto.Nimi = tryhma.Ryhma_nimi + ", " + tvehto.Nimi;
					if (ei_nv)
						tvehto.Vain_nettivaraus = 2;
					tplistaotdao.tallenna(tvehto);
				}

				// The option is saved before its Vaihtoehto_id is copied here. The name joins the
				// translated week word, the week range and the tlkm letter, so weeks 12 to 13 with
				// one exact match give "12-13b" after the word.
				tplista = new Tyovuorolista();
				tplista.Ryhma_id = tryhma.Ryhma_id;
				tplista.Vaihtoehto_id = tvehto.Vaihtoehto_id;
				tplista.Voimassaolo_alkaa = tyovuoronAlkuPaiva(paiva);
				tplista.Voimassaolo_paattyy = tyovuoronLoppuPaiva(paiva);
				tplista.Nimi = Language.Translate("Yleiset", "viikko") + " " + FormatWeekRange(tplista.Voimassaolo_alkaa, tplista.Voimassaolo_paattyy) + IndexToLetter(tlkm);

				tplistadao.tallenna(tplista);
            }
            else
            {
                // An existing list was chosen. After confirmation, its option is looked up or
                // built, and the selected day's times are written into it.
                MessageBoxEx q = SessionManager.CreateQuestionBox();
                q.Caption = Language.Translate("Varausnakyma", "vanha_tyovuorolista_otsikko");
                q.Text = Language.Translate("Varausnakyma", "vanha_tyovuorolista") + tplista.Voimassaolo_alkaa.ToShortDateString() + " - " + tplista.Voimassaolo_paattyy.ToShortDateString() + ", " + tulostaViikonNumero(tplista.Voimassaolo_alkaa, tplista.Voimassaolo_paattyy) + ".";
                string vast = q.Show();

                if (vast == "ei")
                    return;

                // With no option passed, the list's own option is searched among the non-deleted
                // ones. Ids 0 and -1 are not searched, so such a list gets a new option.
                if (tvehto == null)
                {
                    if (tplista.Vaihtoehto_id != 0 && tplista.Vaihtoehto_id != -1)
                    {
                        foreach (Tyovuorovaihtoehto vaihtoehto in listaot)
                        {
                            if (vaihtoehto.Vaihtoehto_id == tplista.Vaihtoehto_id)
                            {
                                tvehto = vaihtoehto;
                                break;
                            }
                        }
                    }
                    if (tvehto == null)
                    {
                        tvehto = luoTyovuoroVaihtoehto(paiva, alku, loppu, tryhma.Ryhma_nimi);

                        if (ei_nv)
                            tvehto.Vain_nettivaraus = 2;

                        tplistaotdao.tallenna(tvehto);
                    }
                    else
                    {
                        // A locked option is not edited itself. A copy made with the copy
                        // constructor gets the translated suffix on its name, and
                        // lukittu_vaihtoehto makes a notice appear at the end.
                        if (tvehto.Lukittu == 1)
                        {
                            tvehto = new Tyovuorovaihtoehto(tvehto);
                            tvehto.Nimi = tvehto.Nimi + Language.Translate("Varausnakyma", "vaihtoehdon_kopio");
                            lukittu_vaihtoehto = true;
                        }
                        // A selection ending at midnight leaves loppu at one day, whose Hours is
                        // 0, so the end would become 00:00. It is clamped to 23:59 so that it
                        // stays after the start.
                        if (loppu.Days == 1)
                            loppu = new TimeSpan(23, 59, 0);
                        // Only the fields for the weekday of paiva change. The date part is the
                        // same constant in every field, so only hours and minutes differ.
                        switch (paiva.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:
                                tvehto.Su_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.Su_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                            case DayOfWeek.Monday:
                                tvehto.Ma_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.Ma_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                            case DayOfWeek.Tuesday:
                                tvehto.Ti_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.Ti_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                            case DayOfWeek.Wednesday:
                                tvehto.Ke_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.Ke_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                            case DayOfWeek.Thursday:
                                tvehto.To_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.To_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                            case DayOfWeek.Friday:
                                tvehto.Pe_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.Pe_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                            case DayOfWeek.Saturday:
                                tvehto.La_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
                                tvehto.La_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
                                break;
                        }
                        // An option with no stored id (0 or -1) is inserted with tallenna, and any
                        // other is updated with paivita.
                        if (tvehto.Vaihtoehto_id == 0 || tvehto.Vaihtoehto_id == -1)
                        {
                            if (ei_nv)
                                tvehto.Vain_nettivaraus = 2;
                            tplistaotdao.tallenna(tvehto);
                        }
                        else
                        {
                            tplistaotdao.paivita(tvehto);
                        }
                    }
                }
                else
                {
                    // A passed option is used as given, except that an unsaved one gets the group
                    // name prefixed and is inserted.
                    if (tvehto.Vaihtoehto_id == 0 || tvehto.Vaihtoehto_id == -1)
                    {
                        tvehto.Nimi = tryhma.Ryhma_nimi + ", " + tvehto.Nimi;
                        if (ei_nv)
                            tvehto.Vain_nettivaraus = 2;
                        tplistaotdao.tallenna(tvehto);
                    }
                }
				// The list is rewritten only when it must now point to a different option, such as
				// a newly created one.
				if (tplista.Vaihtoehto_id != tvehto.Vaihtoehto_id)
				{
					tplista.Vaihtoehto_id = tvehto.Vaihtoehto_id;
					tplistadao.paivita(tplista);
				}
				
				if (lukittu_vaihtoehto)
				{
					MessageBoxEx z;
					z = SessionManager.CreateMessageBox();
                    z.Caption = Language.Translate("Varausnakyma", "vanha_tyovuorolista_vehto_kopio_otsikko");
                    z.Text = Language.Translate("Varausnakyma", "vanha_tyovuorolista_vehto_kopio");
                    z.Show();
				}
            }
		}
		catch (Exception ex)
		{
            // A failure from the DAOs or dialogs is logged and shown, and the method then goes on
            // to the calendar refresh.
            log.Error(ex.ToString());
            ErrorDialog i = new ErrorDialog(ex);
            i.ShowDialog();
		}
		// Reached after success or a caught error, but not after the early returns inside the try.
		if (AppContext.kalenteri != null)
			AppContext.kalenteri.paivitaKalenteri();
	}

    /// <summary>
    /// Returns true only when at least one cell is selected and all selected cells share one row in
    /// horizontal view, or one column otherwise. -1 works as the unset marker because cell indices
    /// are never negative.
    /// </summary>
    bool voidaankoAsettaaTyovuorot()
    {
        if (dataGridView_Varaukset.SelectedCells.Count == 0)
            return false;
        int sarake_tai_rivi = -1;

        foreach (DataGridViewCell cell in dataGridView_Varaukset.SelectedCells)
        {
            if (AppSettings.HorizontalView)
            {
                if (sarake_tai_rivi == -1)
                {
                    sarake_tai_rivi = cell.RowIndex;
                    continue;
                }
                if (sarake_tai_rivi == cell.RowIndex)
                    continue;
                else
                    return false;
            }
            else
            {
                if (sarake_tai_rivi == -1)
                {
                    sarake_tai_rivi = cell.ColumnIndex;
                    continue;
                }
                if (sarake_tai_rivi == cell.ColumnIndex)
                    continue;
                else
                    return false;
            }
        }
        return true;
    }
	
	/// <summary>
	/// Steps back day by day to Monday but stops at January 1 rather than entering the previous
	/// year, and the time of day is kept. For example, if January 1 is a Wednesday, any of January
	/// 1 to 5 yields January 1.
	/// </summary>
	private DateTime tyovuoronAlkuPaiva(DateTime paiva)
	{
		while (paiva.AddDays(-1).Year == paiva.Year && paiva.DayOfWeek != DayOfWeek.Monday)
			paiva = paiva.AddDays(-1);
		return paiva;
	}
	
	/// <summary>
	/// Walks forward to a Sunday AppSettings.ShiftListDuration times, stepping one day past each
	/// Sunday except the last. With a duration of 2 and a Wednesday, it ends on the following
	/// week's Sunday. Each walk stops at December 31, though the step between weeks can enter the
	/// next year, and a duration of 0 or less returns paiva unchanged.
	/// </summary>
	private DateTime tyovuoronLoppuPaiva(DateTime paiva)
	{
		for (int i = 0; i < AppSettings.ShiftListDuration; i++)
		{
			while (paiva.AddDays(1).Year == paiva.Year && paiva.DayOfWeek != DayOfWeek.Sunday)
				paiva = paiva.AddDays(1);
			if (i < AppSettings.ShiftListDuration - 1)
				paiva = paiva.AddDays(1);
		}
		return paiva;
	}
	
	/// <summary>
	/// Builds an unsaved option named after the group and the week of paiva. Every weekday's start
	/// and end is set to 00:00, except the weekday of paiva, which gets alku to loppu.
	/// </summary>
	private Tyovuorovaihtoehto luoTyovuoroVaihtoehto(DateTime paiva, TimeSpan alku, TimeSpan loppu, string ryhmaNimi)
	{
		Tyovuorovaihtoehto tvehto = new Tyovuorovaihtoehto();
		tvehto.Nimi = ryhmaNimi + ", " + Language.Translate("Yleiset", "viikko") + " " + AnnaViikko(paiva);
		tvehto.Ma_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Ma_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Ti_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Ti_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Ke_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Ke_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.To_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.To_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Pe_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Pe_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.La_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.La_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Su_alkaa = new DateTime(2000, 1, 1, 0, 0, 0);
		tvehto.Su_loppuu = new DateTime(2000, 1, 1, 0, 0, 0);
		
		// This is the same midnight clamp as in asetaPikavuoroRyhmalle: a one-day loppu has Hours
		// 0 and would give an end of 00:00.
		if (loppu.Days == 1)
			loppu = new TimeSpan(23, 59, 0);
			
		switch (paiva.DayOfWeek)
		{
			case DayOfWeek.Sunday:
				tvehto.Su_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.Su_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
			case DayOfWeek.Monday:
				tvehto.Ma_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.Ma_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
			case DayOfWeek.Tuesday:
				tvehto.Ti_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.Ti_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
			case DayOfWeek.Wednesday:
				tvehto.Ke_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.Ke_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
			case DayOfWeek.Thursday:
				tvehto.To_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.To_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
			case DayOfWeek.Friday:
				tvehto.Pe_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.Pe_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
			case DayOfWeek.Saturday:
				tvehto.La_alkaa = new DateTime(2000, 1, 1, alku.Hours, alku.Minutes, 0);
				tvehto.La_loppuu = new DateTime(2000, 1, 1, loppu.Hours, loppu.Minutes, 0);
				break;
		}
		return tvehto;
	}
	
	/// <summary>
	/// Switches between week and day view, saves the setting and redraws, and shows the worker
	/// combo only in week view. The button is disabled and a wait cursor shown while this runs.
	/// </summary>
	void Button_nakymaClick(object sender, EventArgs e)
	{
		button_nakyma.Enabled = false;
		Cursor = Cursors.WaitCursor;
		AppSettings.WeekView = !AppSettings.WeekView;
		AppSettings.SaveSettings();
		paivitaTekstit();
		paivitaPaivaLabel(dateTimePicker1.Value);
		if (AppSettings.WeekView)
		{
			comboBox_Asiakaspalvelija.Visible = true;
		}
		else
		{
			comboBox_Asiakaspalvelija.Visible = false;
		}
		if (AppContext.kalenteri != null)
			AppContext.kalenteri.paivitaKalenteri();
		button_nakyma.Enabled = true;
		Cursor = Cursors.Default;
	}
	
	/// <summary>
	/// Maps 0 to 'a', 1 to 'b' and so on by character arithmetic, and values above 25 give
	/// characters past 'z'.
	/// </summary>
	public char IndexToLetter(int num)
	{
		char a = 'a';
		return Convert.ToChar(a + num);
	}
	
	/// <summary>
	/// Gives a single week number such as "12" when AnnaViikko returns the same week for both
	/// dates, otherwise a range such as "12-13".
	/// </summary>
	public string FormatWeekRange(DateTime alkuPaiva, DateTime loppuPaiva)
	{
		int vko1 = AnnaViikko(alkuPaiva), vko2 = AnnaViikko(loppuPaiva);
		if (vko1 == vko2)
			return vko1.ToString();
		return vko1 + "-" + vko2;
	}
	
	public bool AutoScrollEnabled {
		get { return check_automaattivieritys.Checked; }
	}
	
	/// <summary>
	/// Null when nothing, or an item that is not a Tyontekija, is selected in the combo.
	/// </summary>
	public Tyontekija SelectedWorker
	{
		get { return comboBox_Asiakaspalvelija.SelectedItem as Tyontekija; }
	}
	
	/// <summary>
	/// Finds the worker for the selection. In week view it comes from the combo; in horizontal view
	/// from the first cell of the dataGridView_Tekijat row matching the selected row; otherwise
	/// from the first row's cell in the selected column. It returns silently when no worker is
	/// found or its Tyovuororyhma_id is 0 or -1, and outside week view SelectedCells[0] must exist.
	/// </summary>
	void PoistaTekijanListatToolStripMenuItemClick(object sender, EventArgs e)
	{
		Tyontekija 		tekija = null;
		if (AppSettings.WeekView)
		{
			tekija = comboBox_Asiakaspalvelija.SelectedItem as Tyontekija;
		}
		else if (AppSettings.HorizontalView)
		{
			tekija = dataGridView_Tekijat.Rows[dataGridView_Varaukset.SelectedCells[0].RowIndex].Cells[0].Value as Tyontekija;
		}
		else
		{
			tekija = dataGridView_Tekijat.Rows[0].Cells[dataGridView_Varaukset.SelectedCells[0].ColumnIndex].Value as Tyontekija;
		}
		if (tekija == null || tekija.Tyovuororyhma_id == 0 || tekija.Tyovuororyhma_id == -1)
			return;
		Tyoryhma		tryhma = null;
		try
		{
			IWorkGroupDao 	tryhmadao = SessionManager.getTyoryhmaDAO();
			List<Tyoryhma> 	lista = tryhmadao.annaKaikki();
			// Takes a non-deleted group with the worker's group id, and if several match, the last
			// one wins.
			foreach (Tyoryhma rivi in lista)
			{
				if (rivi.Poistettu == 0 && rivi.Ryhma_id == tekija.Tyovuororyhma_id)
					tryhma = rivi;
			}
		}
		catch (Exception ex)
		{
            log.Error(ex.ToString());
            ErrorDialog i = new ErrorDialog(ex);
            i.ShowDialog();
		}
		// Also reached when the lookup threw, since tryhma then stays null.
		if (tryhma == null)
		{
			MessageBoxEx tp_listat = SessionManager.CreateMessageBox();
			tp_listat.Caption = Language.Translate("Varausnakyma", "ei_vanhoja_listoja_otsikko");
			tp_listat.Text = Language.Translate("Varausnakyma", "ei_vanhoja_listoja");
			tp_listat.Show();
			return;
		}
		
		poistaListat(tryhma);
	}
	
	/// <summary>
	/// Deletes the lists of the group chosen in comboTyoryhmat, and nothing happens when none is
	/// chosen.
	/// </summary>
	void PoistaRyhmanListatToolStripMenuItemClick(object sender, EventArgs e)
	{
		if (comboTyoryhmat.SelectedIndex < 0)
			return;
			
		Tyoryhma		tryhma = comboTyoryhmat.SelectedItem as Tyoryhma;
		poistaListat(tryhma);
	}
	
	/// <summary>
	/// Soft-deletes every non-deleted Tyovuorolista of tryhma whose validity covers the derived
	/// date. It asks two questions first: one to confirm, and one on whether their options go too.
	/// Locked options are kept, and a notice is shown for each one met.
	/// </summary>
	private void poistaListat(Tyoryhma tryhma)
	{
		DateTime		paiva = dateTimePicker1.Value;

		if (AppSettings.WeekView)
		{
			// The date is derived as in asetaPikavuoroRyhmalle: the week start plus the first
			// selected cell's row or column.
			paiva = WeekStart(paiva);
			if (AppSettings.HorizontalView)
				paiva = paiva.AddDays(dataGridView_Varaukset.SelectedCells[0].RowIndex);
			else
				paiva = paiva.AddDays(dataGridView_Varaukset.SelectedCells[0].ColumnIndex);
		}

        // These DAO calls are outside the try, so a failure here is not handled by this method's
        // catch.
        SessionManager.getTyoryhmaDAO();
        IShiftListDao listadao = SessionManager.getTyovuorolistaDAO();
        IShiftOptionDao listaotdao = SessionManager.getTyovuorovaihtoehtoDAO();
		
		List<Tyovuorolista>		tplistat = null;
        List<Tyovuorovaihtoehto> listaot = null;
		try
		{
            tplistat = listadao.annaKaikki();
			listaot = listaotdao.annaKaikki();
            List<Tyovuorolista> 	poistettavat = new List<Tyovuorolista>();
            bool 					all_default;

			foreach (Tyovuorolista rivi in tplistat)
            {
                if (rivi.Poistettu != 0 || rivi.Ryhma_id != tryhma.Ryhma_id)
                    continue;

                if (rivi.Voimassaolo_alkaa.Date > paiva.Date ||
                    rivi.Voimassaolo_paattyy.Date < paiva.Date)
                    continue;

                // Both branches add the row exactly once, so every matching list is collected
                // whether or not its option is found.
                all_default = false;
                foreach (Tyovuorovaihtoehto vaihtoehto in listaot)
                {
                    if (rivi.Vaihtoehto_id == vaihtoehto.Vaihtoehto_id)
                    {
                        poistettavat.Add(rivi);
                        all_default = true;
                        break;
                    }
                }
                if (!all_default)
                {
                    poistettavat.Add(rivi);
                }
            }

			if (poistettavat.Count == 0)
			{
				MessageBoxEx tp_listat = SessionManager.CreateMessageBox();
				tp_listat.Caption = Language.Translate("Varausnakyma", "ei_vanhoja_listoja_otsikko");
				tp_listat.Text = Language.Translate("Varausnakyma", "ei_vanhoja_listoja");
				tp_listat.Show();
			}
			else
			{
                MessageBoxEx otsikko = SessionManager.CreateQuestionBox();
                otsikko.Caption = Language.Translate("Varausnakyma", "vahvista_listojen_poisto_otsikko");
                otsikko.Text = Language.Translate("Varausnakyma", "vahvista_listojen_poisto");
                string v = otsikko.Show();

                // Returning here from inside the try also skips the calendar refresh at the end.
                if (v == "ei")
                    return;
				
				bool poista_vaihtoehdot = true;
                MessageBoxEx q = SessionManager.CreateQuestionBox();
                q.Caption = Language.Translate("Varausnakyma", "vahvista_vehtojen_poisto_otsikko");
                q.Text = Language.Translate("Varausnakyma", "vahvista_vehtojen_poisto");
                string vast = q.Show();
                if (vast == "ei")
                    poista_vaihtoehdot = false;

                // Lists are marked Poistettu = 1 and written back with paivita rather than
                // removed.
                foreach (Tyovuorolista tplista in poistettavat)
                {
                    tplista.Poistettu = 1;
                    listadao.paivita(tplista);

                    if (poista_vaihtoehdot)
                    {
                        // listaot is unfiltered, so deleted options are skipped here. An option
                        // shared by several lists is marked only once, since later passes see its
                        // Poistettu already set in memory. A locked option shows its notice for
                        // each list that refers to it.
                        foreach (Tyovuorovaihtoehto vehto in listaot)
                        {
                            if (vehto.Poistettu != 0 || tplista.Vaihtoehto_id != vehto.Vaihtoehto_id)
                                continue;
                            if (vehto.Lukittu == 0)
                            {
                                vehto.Poistettu = 1;
                                listaotdao.paivita(vehto);
                            }
                            else
                            {
                                MessageBoxEx z = SessionManager.CreateMessageBox();
                                z.Caption = Language.Translate("Varausnakyma", "listojen_poisto_lukittu_vehto_otsikko");
                                z.Text = Language.Translate("Varausnakyma", "listojen_poisto_lukittu_vehto");
                                z.Show();
                            }
                        }
                    }
                }

                MessageBoxEx poistettu = SessionManager.CreateMessageBox();
                poistettu.Caption = Language.Translate("Varausnakyma", "listojen_poisto_onnistui_otsikko");
                poistettu.Text = Language.Translate("Varausnakyma", "listojen_poisto_onnistui");
                poistettu.Show();
			}

		}
		catch (Exception ex)
		{
            log.Error(ex.ToString());
            ErrorDialog i = new ErrorDialog(ex);
            i.ShowDialog();
		}
		if (AppContext.kalenteri != null)
			AppContext.kalenteri.paivitaKalenteri();
	}
	
	/// <summary>
	/// Puts the week numbers in parentheses after the translated week word, as one number or as "a
	/// - b" with spaces, unlike FormatWeekRange.
	/// </summary>
	private string tulostaViikonNumero(DateTime alku, DateTime loppu)
	{
		int a = AnnaViikko(alku), b = AnnaViikko(loppu);
		if (a == b)
			return "(" + Language.Translate("Yleiset", "viikko") + " " + a + ")";
		return "(" + Language.Translate("Yleiset", "viikko") + " " + a + " - " + b + ")";
	}
	
	/// <summary>
	/// In vertical view, while paivitaSolunKoko is set, resizing a worker column changes
	/// solunLeveys by the difference between the new width and solunLeveys, divided by the column
	/// index plus one. This uses integer division and a floor of 30. For example, solunLeveys 60
	/// and the column at index 2 now 90 wide give 30 / 3 = 10, so 70.
	/// </summary>
	void DataGridView_TekijatColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
	{
		if (!AppSettings.HorizontalView && paivitaSolunKoko)
		{
			int oldcellX = solunLeveys;
			int dif = (e.Column.Width - oldcellX);
			solunLeveys = oldcellX + dif / (e.Column.Index + 1);
			if (solunLeveys < 30)
				solunLeveys = 30;
			AppContext.kalenteri.piirraKalenteri();
		}
	}

	/// <summary>
	/// Keeps references to both lists as given, without copying them.
	/// </summary>
	public void SetBilledAndVisitReservations(List<LaskutettuVaraus> lista, List<LaskutettuVaraus> lista2)
	{
		laskutetut = lista;
		kayntivaraukset = lista2;
	}
	
	/// <summary>
	/// Acts only on the first selected cell, and a value that is not a Varaus reaches the
	/// controller as null.
	/// </summary>
	void Vapaa1ToolStripMenuItemClick(object sender, EventArgs e)
	{
		if (dataGridView_Varaukset.SelectedCells[0].Value != DBNull.Value)
			kontrolleri.ToggleFreeOption(0, dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
	}

	/// <summary>
	/// Like the handler above, uses only the first selected cell and passes null when its value is
	/// not a Varaus.
	/// </summary>
	void Varausvalikko_vahvistaNettivarausClick(object sender, EventArgs e)
	{
		if (dataGridView_Varaukset.SelectedCells[0].Value != DBNull.Value)
			kontrolleri.ConfirmWebBooking(dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
	}
}
