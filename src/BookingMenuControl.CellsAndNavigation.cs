/*
 * Handles the booking grid's events: pasting a cut booking into selected slots, building cell
 * tooltips, opening or creating bookings on double-click, quick booking from typed text,
 * recolouring every booking cell, and moving the shown date. Each grid cell holds either DBNull
 * for a free slot or a Varaus object. With AppSettings.HorizontalView, time slots run along the
 * columns and rows are workers or days; otherwise the axes swap. With AppSettings.WeekView, the
 * cross axis holds weekdays counted from Monday and the worker comes from
 * comboBox_Asiakaspalvelija; otherwise the worker comes from dataGridView_Tekijat at the same row
 * or column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utils.MessageBoxExLib;
using asiakashallinta;

public partial class BookingMenuControl : UserControl
{
	/// <summary>
	/// Pastes the cut booking leikattu at the earliest selected time slot. It does nothing when no
	/// booking has been cut. It rejects the paste with a message box when the booking would run
	/// past the grid or over an occupied slot. Otherwise it hands the start header, worker, length
	/// and weekday to liitaVaraus.
	/// </summary>
	private void Varausvalikko_liimaaClick(object sender, EventArgs e)
	{
		if (leikattu == null)
			return;
		DateTime now = this.dateTimePicker1.Value;
		// Sentinel larger than any slot index, so the first selected cell always lowers it. After
		// the loop b holds the smallest time-axis index in the selection.
		int b = 1000000;
		IEnumerator enumerator = this.dataGridView_Varaukset.SelectedCells.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				DataGridViewCell cell = (DataGridViewCell)enumerator.Current;

				if (AppSettings.HorizontalView)
				{
					if (cell.ColumnIndex < b)
						b = cell.ColumnIndex;
					if (AppSettings.WeekView)
					{
						// Every selected cell rewinds to Monday and then adds its own day index,
						// so the date that survives is the day of the last enumerated cell. For
						// example, Monday plus row 2 gives Wednesday.
						while (now.DayOfWeek != DayOfWeek.Monday)
							now = now.AddDays(-1d);
						now = now.AddDays((double)cell.RowIndex);
					}
				}
				else
				{
					if (cell.RowIndex < b)
						b = cell.RowIndex;
					if (AppSettings.WeekView)
					{
						while (now.DayOfWeek != DayOfWeek.Monday)
							now = now.AddDays(-1d);
						now = now.AddDays((double)cell.ColumnIndex);
					}
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
		// The cross-axis index (worker or day) is taken only from the first selected cell. The
		// paste runs along that single row or column.
		int s = -1;
		if (AppSettings.HorizontalView)
			s = this.dataGridView_Varaukset.SelectedCells[0].RowIndex;
		else
			s = this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex;
		TimeSpan ts = LoadingIndicator.GetBookingInterval();
		// Number of grid slots the cut booking covers at the current booking interval. For
		// example, with a 15-minute interval, a 60-minute booking covers 4 slots.
		int pituus = leikattu.laskeSolujenMaara(ts);
		// The booking must end before the last slot index. For example, b = 10 and pituus = 4 in a
		// grid of 14 columns gives 14 >= 14, so the paste is refused.
		if ((b + pituus >= this.dataGridView_Varaukset.Columns.Count && AppSettings.HorizontalView) || (b + pituus >= this.dataGridView_Varaukset.Rows.Count && !AppSettings.HorizontalView))
		{
			MessageBoxEx ボックス = SessionManager.CreateMessageBox();
			ボックス.Caption = Language.Translate("Yleiset", "virhe_otsikko");
			ボックス.Text = Language.Translate("Varausnakyma", "ei_tilaa");
			ボックス.Show();
			return;
		}
		// The start header is read before the occupancy loop because that loop advances b past the
		// booking's last slot.
		string aikaOtsike = this.varausOtsikko(b);
		int id = -1;
		if (!AppSettings.WeekView)
		{
			if (AppSettings.HorizontalView)
			{
				id = ((Tyontekija)this.dataGridView_Tekijat["nimi", this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Value).Tyontekija_id;
			}
			else
			{
				id = ((Tyontekija)this.dataGridView_Tekijat[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex, 0].Value).Tyontekija_id;
			}
		}
		else
		{
			id = (this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
		}
		// Checks each slot from the start index through pituus slots. Any slot not holding DBNull
		// aborts the whole paste, so a partial paste never happens.
		for (int i = 0; i < pituus; i++)
		{
			if (
				(AppSettings.HorizontalView && this.dataGridView_Varaukset.Rows[s].Cells[b].Value != DBNull.Value) 
				|| (!AppSettings.HorizontalView && this.dataGridView_Varaukset.Rows[b].Cells[s].Value != DBNull.Value)
			)
			{
				MessageBoxEx box = SessionManager.CreateMessageBox();
				box.Caption = Language.Translate("Yleiset", "virhe_otsikko");
				box.Text = Language.Translate("Varausnakyma", "ei_tilaa");
				box.Show();
				return;
			}
			b++;
		}
		// Converts DayOfWeek, where Sunday is 0, into a Monday-based index. Monday 1 gives 0,
		// Saturday 6 gives 5, and Sunday 0 gives -1, which is then mapped to 6.
		int num7 = ((int)now.DayOfWeek) - 1;
		if (num7 == -1)
			num7 = 6;
		this.liitaVaraus(aikaOtsike, id, pituus, ts, num7);
		// Refreshes the open customer card, if any, after the booking is added.
		if (AppContext.CustomerCard != null)
			AppContext.CustomerCard.UpdateCard();
	}

	/// <summary>
	/// Opens the first selected cell's booking in a BookingForm inside the main MDI window. A free
	/// slot does nothing.
	/// </summary>
	private void Varausvalikko_avaaClick(object sender, EventArgs e)
	{
		if (this.dataGridView_Varaukset.SelectedCells[0].Value != DBNull.Value)
		{
			BookingForm varauslomake = new BookingForm();
			varauslomake.MdiParent = (Form) SessionManager.GetMainForm();
			varauslomake.alustaVanha(this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
		}
	}

	/// <summary>
	/// Sets the grid tooltip for the cell under the mouse. A free slot shows its time header and
	/// worker. A booking shows its time range and then either its break type or its customer,
	/// service and notes. Any exception is swallowed, so a bad cell only leaves the previous
	/// tooltip in place.
	/// </summary>
	private void DataGridView_VarauksetCellMouseEnter(object sender, DataGridViewCellEventArgs e)
	{
		int i = e.RowIndex;
		int j = e.ColumnIndex;
		try
		{
			// Negative indices mean a header cell, which gets no tooltip.
			if ((i < 0) || (j < 0))
			{
				return;
			}
			else
			{
				string str = "";
				if (this.dataGridView_Varaukset.Rows[i].Cells[j].Value == DBNull.Value)
				{
					if (AppSettings.HorizontalView)
					{
						str = this.dataGridView_Varaukset.Columns[j].HeaderText;
					}
					else
					{
						str = this.dataGridView_Varaukset.Rows[i].HeaderCell.Value.ToString();
					}
					Tyontekija tyontekija;
					// The worker is looked up the same way as elsewhere in this control: from the
					// combo box in week view, otherwise from dataGridView_Tekijat at the hovered
					// row (horizontal) or column (vertical).
					if (AppSettings.WeekView)
					{
						tyontekija = this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija;
					}
					else if (AppSettings.HorizontalView)
					{
						tyontekija = this.dataGridView_Tekijat.Rows[i].Cells[0].Value as Tyontekija;
					}
					else
					{
						tyontekija = this.dataGridView_Tekijat.Rows[0].Cells[j].Value as Tyontekija;
					}
					if (tyontekija != null)
					{
						str = str + ", " + tyontekija.ToString();
					}
				}
				else
				{
					Varaus varaus = this.dataGridView_Varaukset.Rows[i].Cells[j].Value as Varaus;
					str = str + varaus.Aika_alkaa.ToString("HH:mm") + " - " + varaus.Aika_paattyy.ToString("HH:mm") + "\r\n";
					// Tauko values 1 to 4 are non-customer entries. 1 and 2 use translated break
					// labels, while 3 and 4 use the configurable texts AppSettings.Editable1Text
					// and Editable2Text. Only a non-empty Teksti2 adds an extra-info line.
					if (varaus.Tauko == 1)
					{
						str = str + Language.Translate("Yleiset", "ruokatauko");
						if (((varaus.Teksti2 != null) && (varaus.Teksti2.Length > 0)))
						{
							str = str + "\r\nLisätiedot: " + varaus.Teksti2;
						}
					}
					else if (varaus.Tauko == 2)
					{
						str = str + Language.Translate("Yleiset", "tauko");
						if (((varaus.Teksti2 != null) && (varaus.Teksti2.Length > 0)))
						{
							str = str + "\r\nLisätiedot: " + varaus.Teksti2;
						}
					}
					else if (varaus.Tauko == 3)
					{
						str = str + AppSettings.Editable1Text;
						if (((varaus.Teksti2 != null) && (varaus.Teksti2.Length > 0)))
						{
							str = str + "\r\nLisätiedot: " + varaus.Teksti2;
						}
					}
					else if (varaus.Tauko == 4)
					{
						str = str + AppSettings.Editable2Text;
						if (((varaus.Teksti2 != null) && (varaus.Teksti2.Length > 0)))
						{
							str = str + "\r\nLisätiedot: " + varaus.Teksti2;
						}
					}
					else
					{
						Asiakas asiakas = varaus.asiakas;
						Palvelu palvelu;
						if (asiakas == null)
						{
							asiakashallinta.Asiakas.haeLokaalista(varaus.Asiakas_id);
						}
						palvelu = SessionManager.annaPalvelu(varaus.Palvelu_id);
						string etunimi;
						if (asiakas == null) etunimi = "";
						else etunimi = asiakas.Etunimi;
						string sukunimi;
						if (asiakas == null) sukunimi = "";
						else sukunimi = asiakas.Sukunimi;
						str = str + "Asiakas: " + etunimi + " " + sukunimi + "\r\n";
						// The service line is skipped for Palvelu_id 0 and -1.
						if (((palvelu.Palvelu_id != 0) && (palvelu.Palvelu_id != -1)))
						{
							str = str + "Palvelu: " + palvelu.Nimi + "\r\n";
						}
						str = str + "Palvelun lisätiedot: " + varaus.Teksti1 + "\r\nVarauksen lisätiedot: " + varaus.Teksti2;
						// tooltip_lisat holds the marker lines that UpdateColors builds, such as
						// not arrived, invoiced or paid. The tooltip shows them only after a
						// colour pass has filled them.
						str = str + varaus.tooltip_lisat;
						if (asiakas != null)
						{
							// Poistettu 1 and 2 on the customer each add their own translated
							// note. Other values add nothing.
							if ( asiakas.Poistettu == 1)
							{
								str = str + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_asiakas_poistettu_1");
							}
							else if ( asiakas.Poistettu == 2)
							{
								str = str + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_asiakas_poistettu_2");
							}
						}
						// Toistuva_id values other than 0 and -1 mark the booking as part of a
						// recurring series.
						if (((varaus.Toistuva_id != 0) && (varaus.Toistuva_id != -1)))
						{
							str = str + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_toistuva_varaus");
						}
					}
				}
				this.toolTip1.Hide(this.dataGridView_Varaukset);
				this.toolTip1.SetToolTip(this.dataGridView_Varaukset, str);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// On a booked cell, opens the booking for editing, but only when it is a customer booking
	/// (Tauko 0). On a free cell, and only when double-click booking is allowed, it runs a series
	/// of checks and then opens a new BookingForm prefilled with default start and end times.
	/// valitseKaikkiCellit runs first so the selection matches the clicked cell.
	/// </summary>
	private void DataGridView_VarauksetCellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		// A header row or column was clicked.
		if ((e.ColumnIndex == -1) || (e.RowIndex == -1))
		{
			return;
		}
		this.valitseKaikkiCellit(e);
		if (this.dataGridView_Varaukset.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value)
		{
			Varaus varaus = this.dataGridView_Varaukset.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as Varaus;
			if (varaus.Tauko != 0)
			{
				return;
			}
			BookingForm varauslomake = new BookingForm();
			varauslomake.MdiParent = (Form)SessionManager.GetMainForm();
			varauslomake.alustaVanha(this.dataGridView_Varaukset.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as Varaus);
			return;
		}
		if (AppSettings.AllowDoubleClickBooking)
		{
			int num = -1;
			if (!AppSettings.WeekView)
			{
				if (AppSettings.HorizontalView)
				{
					num = ((Tyontekija)this.dataGridView_Tekijat["nimi", this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Value).Tyontekija_id;
				}
				else
				{
					num = ((Tyontekija)this.dataGridView_Tekijat[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex, 0].Value).Tyontekija_id;
				}
			}
			else
			{
				num = (this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
			}
			// A change level of 0 for the worker blocks creating a booking.
			if (AccessControl2.GetBookingChangeLevel(num) == 0)
			{
				return;
			}
			// The absence flag lives in tekijattaulu: in the "poissaolo" column of the worker's
			// row in horizontal layout, or in row 1 at the worker's column in vertical layout. The
			// same layout is read from dataGridView_Tekijat in UpdateColors.
			if (AppSettings.HorizontalView && ((bool)this.tekijattaulu.Rows[e.RowIndex]["poissaolo"])
				|| !AppSettings.HorizontalView && ((bool)this.tekijattaulu.Rows[1][e.ColumnIndex]))
			{
				return;
			}
			if (AppSettings.WeekView)
			{
				// ToimipisteAuki is always given the day index first and the slot index second, so
				// the arguments swap with the orientation.
				if (AppSettings.HorizontalView)
				{
					if (!this.ToimipisteAuki(e.RowIndex, e.ColumnIndex))
						return;
				}
				else if (!this.ToimipisteAuki(e.ColumnIndex, e.RowIndex))
						return;
			}
			// A result of 1 from OnkoTyoryhmanUlkopuolella means the slot is outside the worker's
			// workgroup, and no booking is created.
			if (this.OnkoTyoryhmanUlkopuolella(e.RowIndex, e.ColumnIndex) == 1)
			{
				return;
			}
			string aika1OtsikkoOletus = "";
			string aika2OtsikkoOletus = "";
			DateTime date = this.dateTimePicker1.Value.Date;
			if (AppSettings.HorizontalView)
			{
				aika1OtsikkoOletus = this.dataGridView_Varaukset.Columns[e.ColumnIndex].HeaderText;
				// The default end is two slots after the start when the next slot is free. It is
				// one slot when the next slot is occupied or the clicked slot is second to last.
				// For example, clicking column 5 with column 6 free ends at column 7's header.
				if ((e.ColumnIndex == (this.dataGridView_Varaukset.Columns.Count - 2)) || (this.dataGridView_Varaukset.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value != DBNull.Value))
				{
					aika2OtsikkoOletus = this.dataGridView_Varaukset.Columns[e.ColumnIndex + 1].HeaderText;
				}
				else
				{
					aika2OtsikkoOletus = this.dataGridView_Varaukset.Columns[e.ColumnIndex + 2].HeaderText;
				}
				// In week view the booking date is the Monday of the picker's week plus the
				// clicked day index.
				if (AppSettings.WeekView)
				{
					while (date.DayOfWeek != DayOfWeek.Monday)
					{
						date = date.AddDays(-1d);
					}
					date = date.AddDays((double)e.RowIndex);
				}
			}
			else
			{
				aika1OtsikkoOletus = this.dataGridView_Varaukset.Rows[e.RowIndex].HeaderCell.Value.ToString();
				if ((e.RowIndex == (this.dataGridView_Varaukset.Rows.Count - 2)) || (this.dataGridView_Varaukset.Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value != DBNull.Value))
				{
					aika2OtsikkoOletus = this.dataGridView_Varaukset.Rows[e.RowIndex + 1].HeaderCell.Value.ToString();
				}
				else
				{
					aika2OtsikkoOletus = this.dataGridView_Varaukset.Rows[e.RowIndex + 2].HeaderCell.Value.ToString();
				}
				if (AppSettings.WeekView)
				{
					while (date.DayOfWeek != DayOfWeek.Monday)
					{
						date = date.AddDays(-1d);
					}
					date = date.AddDays((double)e.ColumnIndex);
				}
			}
			BookingForm varauslomake2 = new BookingForm();
			varauslomake2.MdiParent = (Form)SessionManager.GetMainForm();
			varauslomake2.alustaUusi(aika1OtsikkoOletus, aika2OtsikkoOletus, date, num, this.toimipiste);
		}
	}

	/// <summary>
	/// Static, so every instance of this control shares one cut booking. The paste handler reads it
	/// through the same field, and while it is null, paste does nothing.
	/// </summary>
	public static Varaus CutReservation
	{
		get
		{
			return leikattu;
		}
		set
		{
			leikattu = value;
		}
	}

	/// <summary>
	/// Static clipboard shared by all instances of the control.
	/// </summary>
	public static BookingClipboard Clipboard
	{
		get
		{
			return leikepoyta;
		}
		set
		{
			leikepoyta = value;
		}
	}

	/// <summary>
	/// Periodic auto-scroll to the current time. It is skipped while the application reports being
	/// busy and when the auto-scroll box is unchecked.
	/// </summary>
	private void Timer1Tick(object sender, EventArgs e)
	{
		if (AppState.IsBusy())
		{
			return;
		}
		if (check_automaattivieritys.Checked)
		{
			this.PaivitaScrollaus(DateTime.Now);
		}
	}

	/// <summary>
	/// Scrolls at once when the box is checked instead of waiting for the next timer tick.
	/// </summary>
	private void Check_automaattivieritysCheckStateChanged(object sender, EventArgs e)
	{
		if (check_automaattivieritys.Checked)
		{
			this.PaivitaScrollaus(DateTime.Now);
		}
	}

	/// <summary>
	/// Opens the quick-booking menu when a key is typed on the grid. Arrow keys fall through so the
	/// grid can still navigate. A Control or Alt modifier on its own also falls through, so those
	/// shortcuts keep working. It needs the quick-booking setting, a valid selection according to
	/// tarkistaVaraaValittuihin, and a non-zero change level for the worker.
	/// </summary>
	private void nayta_pikavaraus_valikko(object sender, KeyEventArgs e)
	{
		if ((((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Up)) || (e.KeyCode == Keys.Right)) || ((e.KeyCode == Keys.Down)))
		{}
		else if ((e.Modifiers == Keys.Control) || (e.Modifiers == Keys.Alt))
		{}
		else if (AppSettings.QuickBooking)
		{
			string text = e.KeyData.ToString();
			if (!this.tarkistaVaraaValittuihin(true))
				return;
			int y = -1;
			if (!AppSettings.WeekView)
			{
				if (AppSettings.HorizontalView)
				{
					y = ((Tyontekija)this.dataGridView_Tekijat["nimi", this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Value).Tyontekija_id;
				}
				else
				{
					y = ((Tyontekija)this.dataGridView_Tekijat[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex, 0].Value).Tyontekija_id;
				}
			}
			else
			{
				y = (this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
			}
			if (AccessControl2.GetBookingChangeLevel(y) == 0)
			{
				return;
			}
			// The menu opens at the mouse cursor rather than at the selected cell.
			Point point = Cursor.Position;
			if (text != "")
			{
				this.pikaVarausValikko.Show(point);
				this.pikaVaraus.Focus();
				// Text longer than one character is cleared. A single leftover character is kept,
				// and the new key is appended after it.
				if (this.pikaVaraus.Text.Length > 1)
				{
					this.pikaVaraus.Text = "";
				}
				// Only keys whose name is one character long are appended. For example, Keys.A
				// gives "A", but Keys.D1 gives "D1" and is not appended.
				if (e.KeyData.ToString().Length == 1)
				{
					this.pikaVaraus.AppendText(text);
				}
			}
		}
	}

	/// <summary>
	/// Builds a booking from the quick-booking text and the current selection, then passes it with
	/// the typed names to the customer card. The text is split into at most three pieces: first
	/// name, last name, and the unsplit remainder, which becomes the service note when no service
	/// is chosen.
	/// </summary>
	private void VaraaPikavarausToolStripMenuItemClick(object sender, EventArgs e)
	{
		Varaus varaus = new Varaus();
		string asiakkaanEtunimi = "";
		string asiakkaanSukunimi = "";
		string str3 = "";
		string[] strArray = pikavarausRegExp.Split(this.pikaVaraus.Text, 3);
		asiakkaanEtunimi = strArray[0];
		if (strArray.Length >= 2)
		{
			asiakkaanSukunimi = strArray[1];
		}
		if (strArray.Length >= 3)
		{
			str3 = strArray[2];
		}
		// num and num2 track the smallest and largest selected slot index. The start time is the
		// header of the first selected slot, and the end time is the header of the slot after the
		// last one. For example, selected columns 4 to 6 run from column 4's header to column 7's
		// header.
		int num = 1000000;
		int num2 = -2;
		string aika1OtsikkoOletus = "";
		string aika2OtsikkoOletus = "";
		varaus.Tyontekija_id = -1;
		DataGridViewCell cell;
		DataGridViewCell cell2;
		DateTime time2;
		int num4;
		int num5;
		bool flag;
		if (AppSettings.HorizontalView)
		{
			if (!AppSettings.WeekView)
			{
				varaus.Tyontekija_id = ((Tyontekija)this.dataGridView_Tekijat["nimi", this.dataGridView_Varaukset.SelectedCells[0].RowIndex].Value).Tyontekija_id;
			}
			else
			{
				varaus.Tyontekija_id = (this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
			}
			System.Collections.IEnumerator enumerator3 = this.dataGridView_Varaukset.SelectedCells.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					cell2 = (DataGridViewCell)enumerator3.Current;
					if (cell2.ColumnIndex < num)
					{
						num = cell2.ColumnIndex;
						aika1OtsikkoOletus = this.dataGridView_Varaukset.Columns[num].HeaderText;
					}
					if (cell2.ColumnIndex > num2)
					{
						num2 = cell2.ColumnIndex;
						aika2OtsikkoOletus = this.dataGridView_Varaukset.Columns[num2 + 1].HeaderText;
					}
				}
			}
			finally
			{
				var disposable = enumerator3 as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}
		else
		{
			if (!AppSettings.WeekView)
			{
				varaus.Tyontekija_id = ((Tyontekija)this.dataGridView_Tekijat[this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex, 0].Value).Tyontekija_id;
			}
			else
			{
				varaus.Tyontekija_id = (this.comboBox_Asiakaspalvelija.SelectedItem as Tyontekija).Tyontekija_id;
			}
			System.Collections.IEnumerator enumerator2 = this.dataGridView_Varaukset.SelectedCells.GetEnumerator();
			try
			{		
				while (enumerator2.MoveNext())
				{
					cell = (DataGridViewCell)enumerator2.Current;
					if (cell.RowIndex < num)
					{
						num = cell.RowIndex;
						aika1OtsikkoOletus = this.dataGridView_Varaukset.Rows[num].HeaderCell.Value.ToString();
					}
					if (cell.RowIndex > num2)
					{
						num2 = cell.RowIndex;
						aika2OtsikkoOletus = this.dataGridView_Varaukset.Rows[num2 + 1].HeaderCell.Value.ToString();
					}
				}
			}
			finally
			{
				IDisposable disposable = enumerator2 as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}
		DateTime date = this.dateTimePicker1.Value.Date;
		time2 = this.dateTimePicker1.Value.Date;
		// Headers are read as "HH:mm": characters 0 and 1 are the hour, and characters 3 and 4 are
		// the minutes.
		num4 = Convert.ToInt32(aika1OtsikkoOletus.Substring(0, 2));
		num5 = Convert.ToInt32(aika1OtsikkoOletus.Substring(3, 2));
		date = new DateTime(date.Year, date.Month, date.Day, num4, num5, 0);
		num4 = Convert.ToInt32(aika2OtsikkoOletus.Substring(0, 2));
		num5 = Convert.ToInt32(aika2OtsikkoOletus.Substring(3, 2));
		// An end header of "24:00" cannot be built as a DateTime, so it becomes 00:00 on the
		// following day.
		if (num4 == 24)
		{
			time2 = time2.AddDays(1d);
			num4 = 0;
			num5 = 0;
		}
		time2 = new DateTime(time2.Year, time2.Month, time2.Day, num4, num5, 0);
		// In week view both times are moved to the selected day. flag remembers whether the end
		// had rolled into the next day. Both dates are then rewound to Monday, shifted by the
		// first selected cell's day index, and the end gets its extra day back. For example, a
		// Wednesday slot ending at 24:00 ends Thursday 00:00.
		if (AppSettings.WeekView)
		{
			flag = false;
			if (date.Day != time2.Day)
			{
				flag = true;
			}
			while (date.DayOfWeek != DayOfWeek.Monday)
			{
				date = date.AddDays(-1d);
			}
			while (time2.DayOfWeek != DayOfWeek.Monday)
			{
				time2 = time2.AddDays(-1d);
			}
			if (AppSettings.HorizontalView)
			{
				date = date.AddDays((double)this.dataGridView_Varaukset.SelectedCells[0].RowIndex);
				time2 = time2.AddDays((double)this.dataGridView_Varaukset.SelectedCells[0].RowIndex);
			}
			else
			{
				date = date.AddDays((double)this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex);
				time2 = time2.AddDays((double)this.dataGridView_Varaukset.SelectedCells[0].ColumnIndex);
			}
			if (flag)
			{
				time2 = time2.AddDays(1d);
			}
		}
		varaus.Aika_alkaa = date;
		varaus.Aika_paattyy = time2;
		varaus.Toimipiste_id = this.toimipiste;
		varaus.Luku1 = 0;
		// Customer id 0 here. The customer card receives the typed first and last names alongside
		// the booking.
		varaus.Asiakas_id = 0;

		// Only a selected index above 0 counts as a chosen service. Otherwise the third text piece
		// is stored as Teksti1.
		if (AppSettings.ServicesInQuickBooking && (this.pikavarausPalvelut.SelectedIndex > 0))
		{
			varaus.Palvelu_id = (this.pikavarausPalvelut.SelectedItem as Palvelu).Palvelu_id;
		}
		else
		{
			varaus.Teksti1 = str3;
		}

		// Combo index 0 requires an open customer card and passes false. Any other index passes
		// true, and only when a card is open. Without an open card the booking is dropped.
		if (this.boxi_liitetaanko_korttiin.SelectedIndex == 0)
		{
			if (AppContext.CustomerCard == null)
			{
				return;
			}
			AppContext.CustomerCard.SetQuickBooking(varaus, asiakkaanEtunimi, asiakkaanSukunimi, false);
		}
		else if (AppContext.CustomerCard != null)
		{
			AppContext.CustomerCard.SetQuickBooking(varaus, asiakkaanEtunimi, asiakkaanSukunimi, true);
		}
	}
			
	private void DataGridView_VarauksetCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
	{}

	/// <summary>
	/// Recomputes the colours and tooltip marker lines of every booking cell. Placement states win
	/// in order: closed office in week view, absent worker, outside workgroup, deleted customer or
	/// booking in red text, then break types 1 to 4. Otherwise the markers stack: not arrived,
	/// unconfirmed web booking, three free-choice flags, invoiced or paid, and visit. The first
	/// matching marker sets the main colours, later ones are appended to LisaVarit, and with none
	/// the default booking colours apply.
	/// </summary>
	public void UpdateColors()
	{
		for (int k = 0; k < dataGridView_Varaukset.Rows.Count; k++)
		{
			for (int l = 0; l < dataGridView_Varaukset.Rows[k].Cells.Count; l++)
			{
				DataGridViewCell cell = dataGridView_Varaukset.Rows[k].Cells[l];
				if (cell.Value != null && cell.Value != DBNull.Value)
				{
					Varaus varaus = cell.Value as Varaus;
					// Extra colours and tooltip markers are cleared first, so repeated passes do
					// not pile up duplicates.
					varaus.LisaVarit.Clear();
					varaus.tooltip_lisat = "";
					bool tyoryhmaTuntematon = false;
					bool toimipisteAuki = true;
					int tyoryhmanUlkopuolella = 0;
					// A missing or non-boolean absence cell throws, and the worker is then treated
					// as not absent.
					try
					{
						if (AppSettings.HorizontalView)
						{
							if ((bool)dataGridView_Tekijat.Rows[k].Cells[1].Value)
							{
								tyoryhmaTuntematon = true;
							}
						}
						else
						{
							if ((bool)dataGridView_Tekijat.Rows[1].Cells[l].Value)
							{
								tyoryhmaTuntematon = true;
							}
						}
					}
					catch (Exception)
					{}
					if (AppSettings.WeekView)
					{
						if (AppSettings.HorizontalView)
						{
							toimipisteAuki = ToimipisteAuki(k, l);
						}
						else
						{
							toimipisteAuki = ToimipisteAuki(l, k);
						}
					}
					// Called for every booking, but its result only matters once the closed and
					// absent checks have not already matched.
					tyoryhmanUlkopuolella = this.OnkoTyoryhmanUlkopuolella(k, l);
					Asiakas asiakas = varaus.asiakas;
					if (AppSettings.WeekView && !toimipisteAuki)
					{
						varaus.TaustanVari = AppSettings.ClosedBackColor;
						varaus.TekstinVari = AppSettings.BookingTextColor;
					}
					else if (tyoryhmaTuntematon)
					{
						varaus.TaustanVari = AppSettings.AbsenceBackColor;
						varaus.TekstinVari = AppSettings.AbsenceTextColor;
					}
					else if (tyoryhmanUlkopuolella == 1)
					{
						varaus.TaustanVari = AppSettings.WorkgroupBackColor;
						varaus.TekstinVari = AppSettings.WorkgroupTextColor;
					}
					else if (asiakas != null && asiakas.Poistettu == 1)
					{
						varaus.TaustanVari = AppSettings.BookingBackColor;
						varaus.TekstinVari = Color.Red; 
					}
					else if (varaus.Poistettu == 1)
					{
						varaus.TaustanVari = AppSettings.BookingBackColor;
						varaus.TekstinVari = Color.Red; 
					}
					else if (varaus.Tauko == 1)
					{
						varaus.TaustanVari = AppSettings.LunchBreakBackColor;
						varaus.TekstinVari = AppSettings.LunchBreakTextColor;
					}
					else if (varaus.Tauko == 2)
					{
						varaus.TaustanVari = AppSettings.BreakBackColor;
						varaus.TekstinVari = AppSettings.BreakTextColor;
					}
					else if (varaus.Tauko == 3)
					{
						varaus.TaustanVari = AppSettings.Editable1BackColor;
						varaus.TekstinVari = AppSettings.Editable1TextColor;
					}
					else if (varaus.Tauko == 4)
					{
						varaus.TaustanVari = AppSettings.Editable2BackColor;
						varaus.TekstinVari = AppSettings.Editable2TextColor;
					}
					else
					{
						bool värjätty = false;
						if (varaus.Eisaapunut == 1)
						{
							varaus.TaustanVari = AppSettings.NotArrivedBackColor;
							varaus.TekstinVari = AppSettings.NotArrivedTextColor;
							värjätty = true;
							varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_asiakas_ei_saapunut");
						}
						// Poistettu 2 on the booking is shown as an unconfirmed web booking.
						// Unlike Poistettu 1 earlier, it only adds a marker.
						if (varaus.Poistettu == 2)
						{
							if ( värjätty)
							{
								varaus.LisaVarit.Add(AppSettings.WebBookingBackColor);
							}
							else
							{
								varaus.TaustanVari = AppSettings.WebBookingBackColor;
								varaus.TekstinVari = AppSettings.WebBookingTextColor;
								värjätty = true;
							}
							varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_nettivaraus_vahvistamaton");
						}
						if (varaus.VapaaValintainen(0))
						{
							if (värjätty)
							{
								varaus.LisaVarit.Add(AppSettings.Free1BackColor);
							}
							else
							{
								varaus.TaustanVari = AppSettings.Free1BackColor;
								varaus.TekstinVari = AppSettings.Free1TextColor;
								värjätty = true;
							}
							varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + AppSettings.Free1On;
						}
						if (varaus.VapaaValintainen(1))
						{
							if (värjätty)
							{
								varaus.LisaVarit.Add(AppSettings.Free2BackColor);
							}
							else
							{
								varaus.TaustanVari = AppSettings.Free2BackColor;
								varaus.TekstinVari = AppSettings.Free2TextColor;
								värjätty = true;
							}
							varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + AppSettings.Free2On;
						}
						if (varaus.VapaaValintainen(2))
						{
							if (värjätty)
							{
								varaus.LisaVarit.Add(AppSettings.Free3BackColor);
							}
							else
							{
								varaus.TaustanVari = AppSettings.Free3BackColor;
								varaus.TekstinVari = AppSettings.Free3TextColor;
								värjätty = true;
							}
							varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + AppSettings.Free3On;
						}
						// Looks up the booking among the invoiced ones. Maksettu of 1 or more
						// counts as paid, and anything lower counts as invoiced. Only the first
						// entry with a matching id is used.
						foreach (LaskutettuVaraus item in this.laskutetut)
						{
							if (varaus.Varaus_id == item.Varaus_id)
							{
								if ( item.Maksettu >= 1)
								{
									if ( värjätty)
									{
										varaus.LisaVarit.Add(AppSettings.PaidBackColor);
									}
									else
									{
										varaus.TaustanVari = AppSettings.PaidBackColor;
										varaus.TekstinVari = AppSettings.PaidTextColor;
										värjätty = true;
									}
									varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_maksettu");
								}
								else
								{
									if ( värjätty)
									{
										varaus.LisaVarit.Add(AppSettings.InvoiceBackColor);
									}
									else
									{
										varaus.TaustanVari = AppSettings.InvoiceBackColor;
										varaus.TekstinVari = AppSettings.InvoiceTextColor;
										värjätty = true;
									}
									varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_laskutettu");
								}
								break;
							}
						}
						// A booking also found in kayntivaraukset gets the visit marker, checked
						// after the invoicing markers.
						foreach (LaskutettuVaraus varaus3 in this.kayntivaraukset)
						{
							if (varaus.Varaus_id == varaus3.Varaus_id)
							{
								if (värjätty)
								{
									varaus.LisaVarit.Add(AppSettings.VisitBackColor);
								}
								else
								{
									varaus.TaustanVari = AppSettings.VisitBackColor;
									varaus.TekstinVari = AppSettings.VisitTextColor;
									värjätty = true;
								}
								varaus.tooltip_lisat = varaus.tooltip_lisat + "\r\n* " + Language.Translate("Varausnakyma", "tooltip_varaus_kaynti");
								break;
							}
						}
						if (!värjätty)
						{
							varaus.TaustanVari = AppSettings.BookingBackColor;
							varaus.TekstinVari = AppSettings.BookingTextColor;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Passes the first selected cell's booking to kontrolleri.OpenReservation. A free slot is
	/// ignored.
	/// </summary>
	private void MerkitseEiSaapuneeksiToolStripMenuItemClick(object sender, EventArgs e)
	{
		if (this.dataGridView_Varaukset.SelectedCells[0].Value != DBNull.Value)
		{
			this.kontrolleri.OpenReservation(this.dataGridView_Varaukset.SelectedCells[0].Value as Varaus);
		}
	}

	/// <summary>
	/// Jumps to today and gives focus back to the grid so keyboard navigation continues.
	/// </summary>
	private void Nappula_vaihda_nykyhetkeenClick(object sender, EventArgs e)
	{
		this.dateTimePicker1.Value = DateTime.Now;
		this.dataGridView_Varaukset.Focus();
	}

	/// <summary>
	/// Day view moves forward one day and returns early, without refocusing the grid. Week view
	/// jumps to the day after WeekEnd of the current date.
	/// </summary>
	private void Nappula_eteenClick(object sender, EventArgs e)
	{
		DateTime now;
		if (!AppSettings.WeekView)
		{
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddDays(1);
			return;
		}
		else
		{
			now = this.dateTimePicker1.Value.Date;
			now = WeekEnd(now);
			now = now.AddDays(1);
			this.dateTimePicker1.Value = now;
		}
		this.dataGridView_Varaukset.Focus();
	}

	/// <summary>
	/// Day view moves back one day. Week view takes WeekStart, steps one day back into the previous
	/// week, and applies WeekStart again, landing at the start of the previous week.
	/// </summary>
	private void Nappula_taakseClick(object sender, EventArgs e)
	{
		DateTime now;
		if (!AppSettings.WeekView)
		{
			this.dateTimePicker1.Value = this.dateTimePicker1.Value.AddDays(-1);
			return;
		}
		else
		{
			now = this.dateTimePicker1.Value.Date;
			now = WeekStart(now);
			now = now.AddDays(-1);
			now = WeekStart(now);
			this.dateTimePicker1.Value = now;
		}
		this.dataGridView_Varaukset.Focus();
	}
}
