/*
 * Checks whether booking-grid cells and booking time spans fall outside an employee's work shifts,
 * and colors the grid cells to match. It also handles the booking context-menu actions: opening a
 * visit, billing a booking, and marking it paid by building the invoice transaction, the invoice
 * and the payment. The absence menu depends on shared fields. DataGridView_TekijatMouseEnter
 * clears them, the cell-enter handler fills in the employee and date, TekijaValikkoOpening looks
 * up any existing absence, and the click handler uses that result and then clears the fields
 * again. Printing sets MyPrintDocument and MyDataGridViewPrinter before Print, and the PrintPage
 * handler draws from them page by page.
 */
using System;
using Utils;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using log4net;
using MessageBox=System.Windows.Forms.MessageBox;
using Label=System.Windows.Forms.Label;
using System.Windows.Forms;
using Message=System.Windows.Forms.Message;

public partial class BookingMenuControl : UserControl
{
	/// <summary>
	/// Returns 0 when the cell is inside a shift, the feature is off or no employee is found. It
	/// returns 1 when the cell is outside every shift, or when the employee has no workgroup and
	/// that is not allowed. It returns 2 when the cell is covered only by shifts with
	/// Vain_nettivaraus 2. In week view the employee comes from the combo box; otherwise it comes
	/// from the row (horizontal) or column (vertical) of dataGridView_Tekijat.
	/// </summary>
	public int OnkoTyoryhmanUlkopuolella(int row, int col)
	{
		if (LicenseForm.Feature1Enabled == false)
		{
			return 0;
		}
		
		asiakashallinta.Tyontekija valittuTyontekija;
				
		if (AppSettings.WeekView)
		{
			valittuTyontekija = comboBox_Asiakaspalvelija.SelectedItem as asiakashallinta.Tyontekija;
		}
		else
		{
			if (AppSettings.HorizontalView)
			{
				valittuTyontekija = dataGridView_Tekijat.Rows[row].Cells[0].Value as asiakashallinta.Tyontekija;
			}
			else
			{
				valittuTyontekija = dataGridView_Tekijat.Rows[0].Cells[col].Value as asiakashallinta.Tyontekija;	
			}	
		}
		
		if (valittuTyontekija == null)
		{
			return 0;
		}
		
		if (valittuTyontekija.Tyovuororyhma_id == 0)
		{
			// tyontekija toimii, vaikka ei olisi kuulunut tyoryhmaan
			if (AppSettings.AllowBookingWithoutWorkgroup == false)
			{
				return 1;
			}
			
			return 0;
		}
		
		DateTime paiva;
		
		// In week view the grid index gives the day offset: horizontal week view, row 2 gives
		// WeekStart plus two days. In day view the picker's date is used for every cell.
		if (AppSettings.WeekView)
		{
			paiva = WeekStart(dateTimePicker1.Value);
			paiva = paiva.Date;
			
			if (AppSettings.HorizontalView)
			{
				paiva = paiva.AddDays(row);
			}
			else
			{
				paiva = paiva.AddDays(col);
			}	
		}
		else
		{
				paiva = dateTimePicker1.Value;
				paiva = paiva.Date;
		}
		
		
		List<asiakashallinta.Tyovuorovaihtoehto> tyovuorot = GetShiftOptions(valittuTyontekija, paiva);
		
		string[] aikaosat;
		// Slot times sit in column headers in horizontal view and in row headers otherwise. The
		// header must be "hours:minutes", so "08:30" gives 8 h 30 min; a header without a colon
		// makes aikaosat[1] fail.
		if (AppSettings.HorizontalView)
		{
			aikaosat = dataGridView_Varaukset.Columns[col].HeaderCell.Value.ToString().Split(':');
		}
		else
		{
			aikaosat = dataGridView_Varaukset.Rows[row].HeaderCell.Value.ToString().Split(':');	
		}
		
		TimeSpan soluAika = new TimeSpan(Convert.ToInt32(aikaosat[0]),Convert.ToInt32(aikaosat[1]), 0);

		
		// The first pass counts every shift. The second pass drops shifts with Vain_nettivaraus 2,
		// so code 2 means only those shifts cover the cell.
		if (tyoajanSisalla(tyovuorot, paiva, soluAika, false) == false)
		{
			return 1;
		}
		
		if (tyoajanSisalla(tyovuorot, paiva, soluAika, true) == false)
		{
			return 2;
		}

		return 0;
	}
	
	/// <summary>
	/// Returns true as soon as one shift contains the slot start in the half-open range [start,
	/// end). Seconds of the shift times are dropped when they are built.
	/// </summary>
	private bool tyoajanSisalla(List<asiakashallinta.Tyovuorovaihtoehto> tyoajat, DateTime paiva, TimeSpan soluAika, bool nettivaraus)
	{
		foreach(asiakashallinta.Tyovuorovaihtoehto tyo in tyoajat)
		{	
			// A shift whose end time is 00:00 is skipped and never covers a cell.
			if (tyo.LoppuAika(paiva).Hour == 0 && tyo.LoppuAika(paiva).Minute == 0)
	  		continue;
			
			// With nettivaraus true, shifts marked Vain_nettivaraus 2 are ignored.
			if (nettivaraus == false || tyo.Vain_nettivaraus != 2)
			{
				TimeSpan tyoAlkaa = new TimeSpan(tyo.AlkuAika(paiva).Hour, tyo.AlkuAika(paiva).Minute, 0);
				TimeSpan tyoLoppuu = new TimeSpan(tyo.LoppuAika(paiva).Hour, tyo.LoppuAika(paiva).Minute, 0);
				
				if (tyoLoppuu.Hours == 23 && tyoLoppuu.Minutes == 59 && tyoLoppuu.Seconds == 59)
					tyoLoppuu = new TimeSpan(1, 0, 0, 0);	// gridissa 00:00-00:00 viimeinen sarake
		
					
				// Shift 08:00–16:00: slot 15:45 is inside, while slot 16:00 is not, because the
				// end is exclusive.
				if (tyoAlkaa <= soluAika && soluAika < tyoLoppuu)
				{
					return true;
				}
			}
		}
		return false;
	}
	

	/// <summary>
	/// Checks a booking span day by day and returns 1 if, on any day, no single shift wholly
	/// contains that day's part of the span; otherwise it returns 0. Example: Mon 22:00 to Tue
	/// 02:00 needs a Monday shift covering 22:00–24:00 and a Tuesday shift covering 00:00–02:00.
	/// </summary>
	public static int OnkoTyoryhmanUlkopuolella(asiakashallinta.Tyontekija tt, DateTime alku, DateTime loppu)
	{
		if (LicenseForm.Feature1Enabled == false)
		{
			return 0;
		}
		
		if (tt == null)
		{
			return 0;
		}
				
		if (tt.Tyovuororyhma_id == 0)
		{
			// tyontekija toimii, vaikka ei olisi kuulunut tyoryhmaan
			if (AppSettings.AllowBookingWithoutWorkgroup == false)
			{
				return 1;
			}
			
			return 0;
		}
		
		TimeSpan alkuAika;
		TimeSpan loppuAika;
		
		bool loytyi = true;

		// The loop covers both end dates. If loppu is on an earlier date than alku, no day is
		// checked and the result is 0.
		for (DateTime t = alku.Date; t <= loppu.Date; t = t.AddDays(1))
		{
			List<asiakashallinta.Tyovuorovaihtoehto> tyovuorot = GetShiftOptions(tt, t);
						

			// Same-day spans use both clock times. The first day runs to 24:00, the last day
			// starts at 00:00, and the days between need the whole day.
			if (alku.Date == loppu.Date)
			{
				alkuAika = new TimeSpan(alku.Hour, alku.Minute, 0);
				loppuAika = new TimeSpan(loppu.Hour, loppu.Minute, 0);
			}
			else if (t.Date == alku.Date)
			{
				alkuAika = new TimeSpan(alku.Hour, alku.Minute, 0);
				loppuAika = new TimeSpan(1, 0, 0, 0); // paivan lopputunti
			}
			else if (t.Date == loppu.Date)
			{
				alkuAika = new TimeSpan(0, 0, 0);
				loppuAika = new TimeSpan(loppu.Hour, loppu.Minute, 0);;
			}
			else
			{
				// if this is a between day
				alkuAika = new TimeSpan(0, 0, 0);
				loppuAika = new TimeSpan(1, 0, 0, 0); // paivan lopputunti
			}
			
			
			// jos aika loytyy yhdesta tyoajasta niin ok
			bool ajattyo = false;
			// One shift must hold the whole part, so two back-to-back shifts (08–12 and 12–16) do
			// not together cover 10–14.
			foreach(asiakashallinta.Tyovuorovaihtoehto tyoa in tyovuorot)
			{
				if (tyoa.LoppuAika(t).Hour == 0 && tyoa.LoppuAika(t).Minute == 0)
		  		continue;
				
				// Seconds are kept here, so a shift ending 23:59:59 becomes 24:00 below and can
				// cover a part that runs to the end of the day.
				TimeSpan tyoAlkaa = new TimeSpan(tyoa.AlkuAika(t).Hour, tyoa.AlkuAika(t).Minute, tyoa.AlkuAika(t).Second);
				TimeSpan tyoLoppuu = new TimeSpan(tyoa.LoppuAika(t).Hour, tyoa.LoppuAika(t).Minute, tyoa.LoppuAika(t).Second);
				
				if (tyoLoppuu.Hours == 23 && tyoLoppuu.Minutes == 59 && tyoLoppuu.Seconds == 59)
					tyoLoppuu = new TimeSpan(1, 0, 0, 0);	// gridissa 00:00-00:00 viimeinen sarake
				
				// Both bounds are inclusive: shift 08:00–16:00 covers 09:00–16:00.
				if (tyoAlkaa <= alkuAika && loppuAika <= tyoLoppuu)
				{
					ajattyo = true;
					break;
				}
			}
			
			if (ajattyo == false)
			{
				loytyi = false;
			}
		}

		if (loytyi == false)
		{
			return 1;
		}
		
		return 0;
	}

	/// <summary>
	/// Recomputes the code for every cell of the booking grid. Cells with code 0 keep whatever
	/// style they already have.
	/// </summary>
	public void UpdateReservationColors()
	{
		for (int i = 0; i < dataGridView_Varaukset.Rows.Count; ++i)
		{
			for (int j = 0; j < dataGridView_Varaukset.Columns.Count; ++j)
			{
				int ovta = OnkoTyoryhmanUlkopuolella(i, j);
				if (ovta == 1)
				{
					dataGridView_Varaukset.Rows[i].Cells[j].Style.BackColor = AppSettings.WorkgroupBackColor;
					dataGridView_Varaukset.Rows[i].Cells[j].Style.ForeColor = AppSettings.WorkgroupTextColor;
				}
				else if (ovta == 2)
				{
					dataGridView_Varaukset.Rows[i].Cells[j].Style.BackColor = AppSettings.Tausta_tyoryhma_ei_nv;
					dataGridView_Varaukset.Rows[i].Cells[j].Style.ForeColor = AppSettings.Teksti_tyoryhma_ei_nv;
				}
			}
		}
	}
	
	void LuoKayntiToolStripMenuItemClick(object sender, EventArgs e)
	{
		// Needs a selected cell that holds a value; an empty slot (DBNull) opens nothing.
		if (dataGridView_Varaukset.SelectedCells.Count == 0)
		{
			return;
		}
   			
		if (dataGridView_Varaukset.SelectedCells[0].Value == System.DBNull.Value)
		{
			return;
		}
			
		asiakashallinta.Varaus va = dataGridView_Varaukset.SelectedCells[0].Value as asiakashallinta.Varaus;
		// A booking without a service (Palvelu_id 0) takes service 0 at price and VAT 0.
	   asiakashallinta.Palvelu pl = SessionManager.annaPalvelu(va.Palvelu_id) ?? new asiakashallinta.Palvelu { Alv = 0 };
			
		
		VisitForm lasku = new VisitForm();
   		lasku.MdiParent = SessionManager.GetMainForm(); 
   		lasku.seuraava_2_kertaa();
   				
		// Tells the visit form whether this booking's id is already in the laskutetut list.
		bool vaInTheList = false;
			
		foreach (asiakashallinta.LaskutettuVaraus lava in laskutetut)
		{
			if (lava.Varaus_id == va.Varaus_id)
			{
				vaInTheList = true;
				break;
			}
		}
			
		lasku.FamViewVaraus(va.Asiakas_id, va.Maksaja_id, va.Tyontekija_id, va.Toimipiste_id, pl.Palvelu_id, va.Varaus_id, va.Aika_alkaa, pl.Hinta, vaInTheList);
		
		// Saving is enabled only after the form has been filled with the booking's data.
		lasku.AllowSave = true;
	}
	
	/// <summary>
	/// Looks for an undeleted type-3 transaction whose Tapahtuma_id is this booking. If that
	/// transaction is already on an undeleted invoice, the invoice opens read-only and the method
	/// stops. Otherwise the transaction found, or a new one that is stored first, is shown in a new
	/// invoice form with the booking's customer and worker.
	/// </summary>
	void LaskutaVarausToolStripMenuItemClick(object sender, EventArgs e)
	{
		if (dataGridView_Varaukset.SelectedCells.Count == 0)
		{
			return;
		}
   			
		asiakashallinta.Varaus va = dataGridView_Varaukset.SelectedCells[0].Value as asiakashallinta.Varaus;
	   asiakashallinta.Palvelu pl = SessionManager.annaPalvelu(va.Palvelu_id) ?? new asiakashallinta.Palvelu { Alv = 0 };

	   try
	   {
		   ILaskutapahtumaDAO ltDAO = SessionManager.annaLaskutapahtumaDAO();	
		   ILaskuDAO lDAO = SessionManager.annaLaskuDAO();
		   List<asiakashallinta.Lasku> laskut = lDAO.annaKaikki();
		   List<asiakashallinta.Laskutapahtuma> laskutapahtumat = ltDAO.annaKaikki();
				
			bool bStoreNewLaskurivi = true;
				
			asiakashallinta.Laskutapahtuma ltmuokattava = null;
			
			foreach (asiakashallinta.Laskutapahtuma ltapahtuma in laskutapahtumat)
			{
				if (ltapahtuma.Poistettu == 0)
				{
					if (ltapahtuma.Tyyppi == 3)
					{
						// tyyppi = 3 varaus
						if (ltapahtuma.Tapahtuma_id == va.Varaus_id)
						{
							ltmuokattava = ltapahtuma;
							bStoreNewLaskurivi = false;
							
							// Lasku_id 0 means the row is not on any invoice yet, so it is reused
							// as it is.
							if (ltmuokattava.Lasku_id == 0)
							{
								break;
							}
							
							// laskurivi on jo laskulla -> avataan vanha lasku
							foreach (asiakashallinta.Lasku l in laskut)
							{
								if (l.Poistettu == 0 && l.Lasku_id == ltapahtuma.Lasku_id)
								{
									InvoiceForm vanhaLasku = new InvoiceForm(l);
									vanhaLasku.IsReadOnly = true;
									vanhaLasku.MdiParent = SessionManager.GetMainForm();
									vanhaLasku.ShowCascaded();
									return;
								}
							}
							// If the invoice it points to is deleted or missing, the existing
							// transaction still goes to the new invoice form below, and no new row
							// is stored.
							break;
						}
					}
				}
			}
			
		   if (bStoreNewLaskurivi == true)
		   {
				// Luodaan uusi laskurivi
				ltmuokattava = new asiakashallinta.Laskutapahtuma();
				ltmuokattava.Tyyppi = 3; // laskutetaan varaus
				ltmuokattava.Lasku_id = 0;
				ltmuokattava.Tapahtuma_id = va.Varaus_id;
				ltmuokattava.Asiakas_id = va.Asiakas_id;
				ltmuokattava.MaaraYht = 1;
				ltmuokattava.Selite = "";
				ltmuokattava.Paivamaara = va.Aika_alkaa;
				ltmuokattava.Hinta = pl.Hinta;
				ltmuokattava.Alv = pl.Alv;
					
				// Storing the row before the form opens means it already exists in the database
				// when the form gets it.
				ltDAO.tallenna(ltmuokattava);
		   }
				
		   // luo uusi lasku
		   asiakashallinta.Tyontekija tyontekija = SessionManager.GetEmployee(va.Tyontekija_id);
		   asiakashallinta.Asiakas asiakas = SessionManager.annaAsiakas(va.Asiakas_id);
		   
		   InvoiceForm lasku = new InvoiceForm();
		   lasku.IsReadOnly = true;
	   		lasku.MdiParent = SessionManager.GetMainForm(); 
		   lasku.Customer = asiakas;
		   lasku.Worker = tyontekija;
			lasku.SelectedTransaction = ltmuokattava;
			lasku.ShowCascaded();
	   }
	   catch (Exception ex)
	   {
	   		log.Error(ex.ToString());
	   		ErrorDialog vr = new ErrorDialog(ex);
			vr.ShowDialog();
	   }
  	}
	
	/// <summary>
	/// Finds or builds the booking's type-3 transaction, finds its undeleted invoice or creates
	/// one, puts the transaction on it when needed, and records a payment for the amount still
	/// open.
	/// </summary>
	void MerkitseMaksetuksiToolStripMenuItemClick(object sender, EventArgs e)
	{
		if (dataGridView_Varaukset.SelectedCells.Count == 0)
		{
			return;
		}
   			
		asiakashallinta.Varaus va = dataGridView_Varaukset.SelectedCells[0].Value as asiakashallinta.Varaus;
	   asiakashallinta.Palvelu pl = SessionManager.annaPalvelu(va.Palvelu_id) ?? new asiakashallinta.Palvelu { Alv = 0 };

	   try
	   {   
		   ILaskutapahtumaDAO ltDAO = SessionManager.annaLaskutapahtumaDAO();
		   ILaskuDAO lDAO = SessionManager.annaLaskuDAO();
		   IMaksusuoritusDAO msDAO = SessionManager.annaMaksusuoritusDAO();
		   List<asiakashallinta.Lasku> laskut = lDAO.annaKaikki();
		   List<asiakashallinta.Laskutapahtuma> laskutapahtumat = ltDAO.annaKaikki();
			
		   // Luodaan uusi lasku ja laskurisu
		  asiakashallinta.Laskutapahtuma ltapahtuma = null;
			
			foreach (asiakashallinta.Laskutapahtuma lt in laskutapahtumat)
			{
				if (lt.Poistettu == 0)
				{
					if (lt.Tyyppi == 3)
					{
						// tyyppi = 3 varaus
						if (lt.Tapahtuma_id == va.Varaus_id)
						{
							ltapahtuma = lt;
							break;
						}
					}
				}
			}
			
			if (ltapahtuma == null)
			{
				ltapahtuma = new asiakashallinta.Laskutapahtuma();
				ltapahtuma.Tyyppi = 3; // laskutetaan varaus
				ltapahtuma.Lasku_id = 0;
				ltapahtuma.Tapahtuma_id = va.Varaus_id;
				ltapahtuma.Asiakas_id = va.Asiakas_id;
				ltapahtuma.MaaraYht = 1;
				ltapahtuma.Selite = "";
				ltapahtuma.Paivamaara = va.Aika_alkaa;
				ltapahtuma.Hinta = pl.Hinta;
				ltapahtuma.Alv = pl.Alv;
			}
			
			asiakashallinta.Lasku lask = null;
			// A transaction not yet on an invoice, or one whose invoice is deleted, leads to a new
			// invoice below.
			if (ltapahtuma.Lasku_id != 0)
			{ 
				foreach (asiakashallinta.Lasku l in laskut)
				{
					if (l.Poistettu == 0)
					{
						if (l.Lasku_id == ltapahtuma.Lasku_id)
						{
							lask = l;
							break;
						}
					}
				}
			}
			 
			// New invoices take the payee and account from settings, with the due date
			// InvoicePaymentDays from now; with 14 days, an invoice made today falls due in two
			// weeks.
			if (lask == null)
			{
		  		lask = new asiakashallinta.Lasku();
				lask.Asiakas_id = va.Asiakas_id;
				lask.Tyontekija_id = va.Tyontekija_id;
				lask.Summa = 0;
				lask.Saaja = AppSettings.CompanyName;
				lask.Tilinumero = AppSettings.Account1Number;
				lask.Paivamaara = DateTime.Now;
				lask.Erapaiva = DateTime.Now.AddDays(AppSettings.InvoicePaymentDays); 
				lask.Poistettu = 0;
				lask.Lahetetty = 0;
				lask.Viitenumero = "";
				// The invoice is inserted first; lisaaViitenumero then runs on the stored invoice,
				// and paivita saves the result.
				lDAO.tallenna(lask);
				
				lask.lisaaViitenumero(); // lisataan viitenumero DB:seen
				lDAO.paivita(lask);
			}
			
			// Laskutapahtuma_id 0 means the transaction is not stored yet. A stored transaction on
			// no invoice goes on this one; one already on an invoice keeps its Lasku_id.
			if (ltapahtuma.Laskutapahtuma_id == 0)
			{
				ltapahtuma.Lasku_id = lask.Lasku_id;
				ltDAO.tallenna(ltapahtuma);
				// The new row counts in the invoice's total below.
				laskutapahtumat.Add(ltapahtuma);
			}
			else if (ltapahtuma.Lasku_id == 0)
			{
				ltapahtuma.Lasku_id = lask.Lasku_id;
				ltDAO.paivita(ltapahtuma);
			}
			
			// Existing payments on this invoice are loaded so the new payment covers only what is
			// still owed.
			List<asiakashallinta.Maksusuoritus> maksut = msDAO.haeLaskulla(lask.Lasku_id);
			
			// luodaan maksusuoritus
			asiakashallinta.Maksusuoritus ms = new asiakashallinta.Maksusuoritus();
			ms.Lasku_id = lask.Lasku_id;
			ms.Kirjaus_paiva = DateTime.Now.Date;
			ms.Maksu_paiva = DateTime.Now.Date;
			ms.Selite = "";
			ms.Arkistointitunnus = "";
			
			// Example: total 50.00 with 20.00 already paid gives a payment of 30.00. A fully paid
			// invoice gets a 0 payment row.
			ms.Summa = lask.kokonaisSumma(laskutapahtumat) - lask.maksettuYhteensa(laskutapahtumat, maksut);
			
			msDAO.tallenna(ms);
	   }
	   catch (Exception ex)
	   {
	   		log.Error(ex.ToString());
	   		ErrorDialog vr = new ErrorDialog(ex);
			vr.ShowDialog();
	   }
	   
	   // The view refresh runs whether or not the steps above threw.
	   if (AppContext.seuraavat != null)
	   {
			AppContext.seuraavat.paivita();
	   }
			
	}
		
	/// <summary>
	/// Only the vertical layout is printed; horizontal view shows a message and prints nothing.
	/// </summary>
	private void tulosta_vnakyma(int sarake) // tulostaa sarakkeen 'sarake', kaikki sarakkeet jos sarake < 0
	{
		if (AppSettings.HorizontalView)
		{
			Utils.MessageBoxExLib.MessageBoxEx msgBox = SessionManager.CreateMessageBox();
			msgBox.Caption = Language.Translate("Varausnakyma", "vaakatulostus_otsikko");
			msgBox.Text = Language.Translate("Varausnakyma", "vaakatulostus");
			msgBox.Show();
			return;
		}
		
		// Asetetaan data Gridin sarakkeiden header -teksteiksi
		if (!AppSettings.HorizontalView)
		{
			// Column headers get the employee names from row 0 of dataGridView_Tekijat. The cast
			// throws if a cell there holds no Tyontekija.
			for(int i = 0; i < dataGridView_Varaukset.Columns.Count;++i)
			{
				dataGridView_Varaukset.Columns[i].HeaderText=((asiakashallinta.Tyontekija) dataGridView_Tekijat.Rows[0].Cells[i].Value).ToString();
			}
		}
		else
		{
			for(int i = 0; i < dataGridView_Varaukset.Rows.Count;++i)
			{
				dataGridView_Varaukset.Rows[i].HeaderCell.Value=((asiakashallinta.Tyontekija) dataGridView_Tekijat.Rows[i].Cells[0].Value).ToString();
			}
		}
		
		// The title is the location name, then, in week view, the selected employee and "Viikko N
		// (start - end)"; in day view it is the weekday name and date.
		string tmpOtsikko = "";
		
		asiakashallinta.Toimipiste toimipist = SessionManager.annaToimipiste(toimipiste);
		if (toimipist != null)
		{
			tmpOtsikko += toimipist.Nimi + ", ";
		}
		
		// Gettaa otsikot
		if (AppSettings.WeekView)
		{
			asiakashallinta.Tyontekija asiakaspalvelija = comboBox_Asiakaspalvelija.SelectedItem as asiakashallinta.Tyontekija;
			if (asiakaspalvelija != null)
			{
				tmpOtsikko += asiakaspalvelija.ToString() + ", ";
			}	
			tmpOtsikko = tmpOtsikko + "Viikko " + AnnaViikko(dateTimePicker1.Value) + " (" + WeekStart(dateTimePicker1.Value).ToShortDateString() + " - " + WeekEnd(dateTimePicker1.Value).ToShortDateString() + ")";		
		}
		else
		{
			// DayOfWeek is used as the index, so viikonpaivat must start with Sunday at 0.
			tmpOtsikko = tmpOtsikko + viikonpaivat[(int)dateTimePicker1.Value.DayOfWeek] + " " + dateTimePicker1.Value.ToShortDateString();	
		}

		Font gridFont = new Font("Arial", 12);
		
		// Luodaan tulostusdokumentti
		MyPrintDocument = new PrintDocument();
		
		
		// Lisataan sivun tulostus eventti dokumenttiin
		MyPrintDocument.PrintPage += new PrintPageEventHandler(MyPrintDocument_PrintPage);
		
		// Asetetaan tulostussivun marginaalit 50:ksi
		PageSettings mpagesettings = new PageSettings();
		// Margins are left, right, top and bottom in hundredths of an inch: no side margins and
		// half an inch at the top and bottom.
		mpagesettings.Margins = new Margins(0, 0, 50, 50);
		MyPrintDocument.DefaultPageSettings=mpagesettings;
		
		// Avataan printdialog
		PrintDialog pd = new PrintDialog();
		pd.Document=MyPrintDocument;
		
		if(pd.ShowDialog()==DialogResult.OK)
		{	
			// This is the on-screen grid itself, so the column removal below changes the visible
			// view until the refresh after printing.
			DataGridView dataToPrint = dataGridView_Varaukset;
		
			// A negative sarake keeps every column.
			if (sarake >= 0 && sarake < dataToPrint.Columns.Count)
			{
				DataGridViewColumn colToKeep = dataToPrint.Columns[sarake];
				// j advances only past the kept column, because RemoveAt shifts later columns
				// left. Example: four columns with sarake 2 removes 0 and 1, keeps the original
				// column 2 (now at index 0), then removes the last.
				for (int j = 0; j < dataToPrint.Columns.Count; )
				{
					if (dataToPrint.Columns[j] == colToKeep)
					{
						++j;
					}
					else
					{
						dataToPrint.Columns.RemoveAt(j);
					}
				}
			}
			
			// Asetetaan DataGridViewPrinter:n parametrit.
			dataToPrint.RowHeadersVisible = dataGridView_Varaukset.RowHeadersVisible;
			dataToPrint.RowHeadersWidth = dataGridView_Varaukset.RowHeadersWidth;
			dataToPrint.RowHeadersWidthSizeMode = dataGridView_Varaukset.RowHeadersWidthSizeMode;
			
			// The printer must exist before Print, because the PrintPage handler reads
			// MyDataGridViewPrinter.
			MyDataGridViewPrinter=new GridPrinter(dataToPrint,MyPrintDocument,true,true,tmpOtsikko, gridFont, Color.Black, false);
			MyPrintDocument.Print();
			
			// varausten väri palautetaan
			if (AppContext.seuraavat != null)
			{
		  		AppContext.seuraavat.paivita();
			}
		}
	}
	
	void Button_tulostaClick(object sender, EventArgs e)
	{
		tulosta_vnakyma(-1);
	}
	
	void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
	{
		// PrintPage is raised again for each further page as long as DrawDocument returns true.
		e.HasMorePages = MyDataGridViewPrinter.DrawDocument(e.Graphics);
	}
	
	/// <summary>
	/// The tooltip key is built from the name-search mode. The service list is filled only when
	/// services are enabled for quick booking.
	/// </summary>
	void PikaVarausValikkoOpening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		pikaVaraus.ToolTipText = Language.Translate("Varausnakyma", "tooltip_haku_"+AppSettings.NameSearchMode);
		
		if (AppSettings.ServicesInQuickBooking)
		{
			pikavarausPalvelut.Visible = true;
		}
		else
		{
			pikavarausPalvelut.Visible = false;
			return;
		}
		
		asiakashallinta.Tyontekija valittuAP = null;
		
		if (AppSettings.WeekView == true)
		{
			valittuAP = comboBox_Asiakaspalvelija.SelectedItem as asiakashallinta.Tyontekija;
		}
		else
		{
			if (AppSettings.HorizontalView)
			{
				// Outside week view this reads SelectedCells[0], so a cell must be selected when
				// the menu opens.
				valittuAP = dataGridView_Tekijat.Rows[dataGridView_Varaukset.SelectedCells[0].RowIndex].Cells[0].Value as asiakashallinta.Tyontekija;
			}
			else
			{
				valittuAP = dataGridView_Tekijat.Rows[0].Cells[dataGridView_Varaukset.SelectedCells[0].ColumnIndex].Value as asiakashallinta.Tyontekija;	
			}	
		}
		
		pikavarausPalvelut.Items.Clear();
		
		
		System.Collections.Generic.List<asiakashallinta.Palvelu> palvelut = SessionManager.annaPalvelut(false);
		
		AppHelpers.SortServices(palvelut);
		
		// A blank Palvelu with the "no service" name is the first item and the default choice.
		asiakashallinta.Palvelu eiMitaan = new asiakashallinta.Palvelu();
		eiMitaan.Nimi = Language.Translate("Varausnakyma", "ei_palvelua");
		pikavarausPalvelut.Items.Add(eiMitaan);
		
		foreach (asiakashallinta.Palvelu pl in palvelut)
		{
			if (pl.Poistettu == 0)
			{
				// A service is listed when it is undeleted, belongs to location 0, location -1 or
				// the current location, and to employee 0, employee -1, any employee if none is
				// known, or the selected employee.
				if (pl.Toimipiste_id == 0 || pl.Toimipiste_id == -1 || pl.Toimipiste_id == toimipiste)
				{
					if (pl.Tyontekija_id == 0 || pl.Tyontekija_id == -1 || valittuAP == null || pl.Tyontekija_id == valittuAP.Tyontekija_id)
					{
						pikavarausPalvelut.Items.Add(pl);
					}
				}
			}
		}
		
		pikavarausPalvelut.SelectedIndex = 0;
	}
	
	/// <summary>
	/// Remembers the hovered employee cell and the employee and date the absence menu will act on.
	/// In week view the employee comes from the combo box, and the date is the week start plus the
	/// row or column index.
	/// </summary>
	void DataGridView_TekijatCellMouseEnter(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
		{
			tyontekijaSolu = dataGridView_Tekijat.Rows[e.RowIndex].Cells[e.ColumnIndex];
		
			if (tyontekijaSolu == null)
			{
				return;
			}
				
			if (AppSettings.WeekView == true)
			{
				poissaoloTyontekija = comboBox_Asiakaspalvelija.SelectedItem as asiakashallinta.Tyontekija;
				poissaoloPaiva = WeekStart(dateTimePicker1.Value);
				if (AppSettings.HorizontalView)
				{
					poissaoloPaiva = poissaoloPaiva.AddDays(tyontekijaSolu.RowIndex);
				}
				else
				{
					poissaoloPaiva = poissaoloPaiva.AddDays(tyontekijaSolu.ColumnIndex);	
				}
			}
			else
			{
				// In day view the cell holds the employee itself, and the date is the picker's
				// value.
				poissaoloTyontekija = dataGridView_Tekijat.Rows[tyontekijaSolu.RowIndex].Cells[tyontekijaSolu.ColumnIndex].Value as asiakashallinta.Tyontekija;
				poissaoloPaiva = dateTimePicker1.Value;	
			}
		}
	}
	
	/// <summary>
	/// Clears the absence state when the pointer enters the grid, so no earlier cell is used until
	/// a cell is entered.
	/// </summary>
	void DataGridView_TekijatMouseEnter(object sender, EventArgs e)
	{
		tyontekijaSolu = null;
		poissaoloTyontekija = null; // nollataan muuttujat
		poissaoloPaiva = DateTime.Today;
		vanhaPoissaolo = null;
	}
	
	/// <summary>
	/// Toggles an absence for the remembered employee and day. Without a known absence, a new one
	/// is stored. Otherwise the existing one is marked deleted, and the shared state is then
	/// cleared.
	/// </summary>
	void MerkitsePoissaolevaksiToolStripMenuItemClick(object sender, EventArgs e)
	{
		if (tyontekijaSolu == null || poissaoloTyontekija == null)
		{
			return;
		}
		
		try
		{
			IPoissaoloDAO ppdao = SessionManager.annaPoissaoloDAO();
				
			if (vanhaPoissaolo == null)
			{
				asiakashallinta.Poissaolo poiss = new asiakashallinta.Poissaolo();
				poiss.Tyontekija_id = poissaoloTyontekija.Tyontekija_id;
				// Only the date part is kept as the absence start.
				poiss.Alkaa = new DateTime(poissaoloPaiva.Year, poissaoloPaiva.Month, poissaoloPaiva.Day);
				poiss.Paattyy = new DateTime(2000, 1, 1);
				poiss.Lisatietoja = "";
				ppdao.tallenna(poiss);
			}
			else
			{
				// on jo poissaolo paiva -> poistetaan tama paiva
				vanhaPoissaolo.Poistettu = 1;
			  	ppdao.paivita(vanhaPoissaolo);
			}
		}
		catch (Exception ex)
	   {
	   		log.Error(ex.ToString());
	   		ErrorDialog vr = new ErrorDialog(ex);
			vr.ShowDialog();
	   }
		
		// The reset also runs after an error, so the next click needs a new hover and menu
		// opening.
		tyontekijaSolu = null;
		poissaoloTyontekija = null;
		poissaoloPaiva = DateTime.Today; // nollataan muuttujat
		vanhaPoissaolo = null;
		
		if (AppContext.seuraavat != null)
		{
	  		AppContext.seuraavat.paivita();
		}
	}
	
	/// <summary>
	/// Both items start disabled. Printing needs only a known cell and employee, while the absence
	/// item also needs an access level above 0 for that employee.
	/// </summary>
	void TekijaValikkoOpening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		merkitsePoissaolevaksiToolStripMenuItem.Enabled = false;
		tulostaVarauksetToolStripMenuItem.Enabled = false;
		
		if (tyontekijaSolu == null || poissaoloTyontekija == null)
		{
			return;
		}
		
		// on pakko olla nakymassa, jotta voi tehda toimintoja
		tulostaVarauksetToolStripMenuItem.Enabled = true;
			
		if (AccessControl2.GetAccessLevel(poissaoloTyontekija.Tyontekija_id) > 0)
		{
			merkitsePoissaolevaksiToolStripMenuItem.Enabled = true;
		}
		else
		{
			return;
		}
		
		try
		{
			IPoissaoloDAO ppdao = SessionManager.annaPoissaoloDAO();
			List<asiakashallinta.Poissaolo> poissat = ppdao.annaKaikki();
			// The first undeleted absence of this employee starting on the chosen date is kept for
			// the click handler and decides the item's text.
			vanhaPoissaolo = null;
			foreach(asiakashallinta.Poissaolo p in poissat)
			{
				if (p.Poistettu == 0)
				{
					if (p.Tyontekija_id == poissaoloTyontekija.Tyontekija_id)
					{
						if (p.Alkaa.Date == poissaoloPaiva.Date)
						{
							vanhaPoissaolo = p;
							break;
						}
					}
				}
			}
		}
		catch (Exception ex)
	   {
	   		log.Error(ex.ToString());
	   		ErrorDialog vr = new ErrorDialog(ex);
			vr.ShowDialog();
	   }
		
		if (vanhaPoissaolo == null)
		{
			merkitsePoissaolevaksiToolStripMenuItem.Text = Language.Translate("Varausnakyma", "merkitse_poissaolevaksi");
		}
		else
		{
			merkitsePoissaolevaksiToolStripMenuItem.Text = Language.Translate("Varausnakyma", "poista_poissaolo");
		}
	}
	
	void Valikko_muokattava1Click(object sender, EventArgs e)
	{
		// Both menu items call varaaTauko and differ only in the argument passed.
		varaaTauko(3);
	}
	void Valikko_muokattava2Click(object sender, EventArgs e)
	{
		varaaTauko(4);
	}
}
