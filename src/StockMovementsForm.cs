/*
 * Shows stock movements within a date range and lets the user record a reversing movement for the
 * selected one. The constructor loads every movement, storage row, branch and product into lists
 * once. The search button filters the movement list by date and fills the grid, taking names from
 * those lists and fetching each row's customer from the database. The reversal finds the selected
 * row's hidden id in the cached list, records the negated change through StockOperations, then
 * reloads all lists and refills the grid. The grid is only as current as the last haeTietokannasta
 * call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

using log4net;

public class StockMovementsForm : CascadingForm {
	private static readonly ILog log = LogManager.GetLogger(typeof(StockMovementsForm));

	/// <summary>
	/// These cached lists are filled by haeTietokannasta; a list stays null if its loading failed,
	/// and later lookups iterate the lists directly.
	/// </summary>
	private List<Varastotapahtuma> vtapahtuma_lista;
	private List<Varasto> varasto_lista;
	private List<Toimipiste> tp_lista;
	private List<Tuote> tuote_lista;

	private System.ComponentModel.IContainer components;
	private Button button_vastak;
	private Button buttonSulje;
	private Label labelHae;
	private Button buttonHae;
	private DateTimePicker dateAlku;
	private DateTimePicker dateLoppu;
	private Label label2;
	private DataGridView dataGridView1;
	
	public StockMovementsForm() {
		InitializeComponent();
		// The ten columns must exist before paivitaTekstit names them by index and before
		// haeTapahtumat adds ten-cell rows.
		dataGridView1.ColumnCount = 10;
		paivitaTekstit();
		haeTietokannasta();
		
		// The range starts one month back by default; dateLoppu keeps its default of the current
		// date.
		dateAlku.Value = DateTime.Now.AddMonths(-1);
	}
	
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
		
	private void InitializeComponent() {
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.buttonSulje = new System.Windows.Forms.Button();
        this.labelHae = new System.Windows.Forms.Label();
        this.buttonHae = new System.Windows.Forms.Button();
        this.dateAlku = new System.Windows.Forms.DateTimePicker();
        this.label2 = new System.Windows.Forms.Label();
        this.dateLoppu = new System.Windows.Forms.DateTimePicker();
        this.button_vastak = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Location = new System.Drawing.Point(12, 12);
        this.dataGridView1.MultiSelect = false;
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.ReadOnly = true;
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridView1.Size = new System.Drawing.Size(908, 340);
        this.dataGridView1.TabIndex = 1;
        // 
        // buttonSulje
        // 
        this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonSulje.Location = new System.Drawing.Point(820, 366);
        this.buttonSulje.Name = "buttonSulje";
        this.buttonSulje.Size = new System.Drawing.Size(100, 30);
        this.buttonSulje.TabIndex = 5;
        this.buttonSulje.Text = "sulje";
        this.buttonSulje.UseVisualStyleBackColor = false;
        this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljePainettu);
        // 
        // labelHae
        // 
        this.labelHae.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelHae.Location = new System.Drawing.Point(12, 375);
        this.labelHae.Name = "labelHae";
        this.labelHae.Size = new System.Drawing.Size(108, 23);
        this.labelHae.TabIndex = 2;
        this.labelHae.Text = "Hae aikavalilta:";
        // 
        // buttonHae
        // 
        this.buttonHae.BackColor = System.Drawing.Color.Lime;
        this.buttonHae.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonHae.Location = new System.Drawing.Point(518, 366);
        this.buttonHae.Name = "buttonHae";
        this.buttonHae.Size = new System.Drawing.Size(100, 30);
        this.buttonHae.TabIndex = 4;
        this.buttonHae.Text = "hae";
        this.buttonHae.UseVisualStyleBackColor = false;
        this.buttonHae.Click += new System.EventHandler(this.ButtonHaePainettu);
        // 
        // dateAlku
        // 
        this.dateAlku.Location = new System.Drawing.Point(126, 371);
        this.dateAlku.Name = "dateAlku";
        this.dateAlku.Size = new System.Drawing.Size(170, 20);
        this.dateAlku.TabIndex = 2;
        // 
        // label2
        // 
        this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(302, 375);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(15, 23);
        this.label2.TabIndex = 5;
        this.label2.Text = "-";
        this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        // dateLoppu
        // 
        this.dateLoppu.Location = new System.Drawing.Point(323, 371);
        this.dateLoppu.Name = "dateLoppu";
        this.dateLoppu.Size = new System.Drawing.Size(170, 20);
        this.dateLoppu.TabIndex = 3;
        // 
        // button_vastak
        // 
        this.button_vastak.BackColor = System.Drawing.Color.Red;
        this.button_vastak.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_vastak.Location = new System.Drawing.Point(646, 366);
        this.button_vastak.Name = "button_vastak";
        this.button_vastak.Size = new System.Drawing.Size(148, 30);
        this.button_vastak.TabIndex = 6;
        this.button_vastak.Text = "tee vastakirjaus";
        this.button_vastak.UseVisualStyleBackColor = false;
        this.button_vastak.Click += new System.EventHandler(this.Button_vastakClick);
        // 
        // VTapahtumalomake
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(932, 408);
        this.Controls.Add(this.button_vastak);
        this.Controls.Add(this.dateLoppu);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.dateAlku);
        this.Controls.Add(this.buttonHae);
        this.Controls.Add(this.labelHae);
        this.Controls.Add(this.buttonSulje);
        this.Controls.Add(this.dataGridView1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "VTapahtumalomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "varastotapahtumat";
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);

	}
	
	private void paivitaTekstit() {
		this.Text = Language.Translate("VTapahtumalomake", "form_otsikko");
		buttonSulje.Text = Language.Translate("VTapahtumalomake", "button_sulje");
		labelHae.Text = Language.Translate("VTapahtumalomake", "label_aikavali");
		buttonHae.Text = Language.Translate("VTapahtumalomake", "button_hae");
		button_vastak.Text = Language.Translate("VTapahtumalomake", "button_vastak");
		
		// Column 0 holds the movement id. It is hidden, but teeVastakirjaus reads it back to find
		// the selected movement.
		dataGridView1.Columns[0].Visible = false;
		dataGridView1.Columns[1].Name = Language.Translate("VTapahtumalomake", "taulu_paivamaara");
		dataGridView1.Columns[2].Name = Language.Translate("VTapahtumalomake", "taulu_toimipiste");
		dataGridView1.Columns[3].Name = Language.Translate("VTapahtumalomake", "taulu_tuote");
		dataGridView1.Columns[4].Name = Language.Translate("VTapahtumalomake", "taulu_muutos");
		dataGridView1.Columns[5].Name = Language.Translate("VTapahtumalomake", "taulu_nykytilanne");
		dataGridView1.Columns[6].Name = Language.Translate("VTapahtumalomake", "taulu_kokonaishinta");
		dataGridView1.Columns[7].Name = Language.Translate("VTapahtumalomake", "taulu_kappalehinta");
		dataGridView1.Columns[8].Name = Language.Translate("VTapahtumalomake", "taulu_asiakas");
		dataGridView1.Columns[9].Name = Language.Translate("VTapahtumalomake", "taulu_selite");
	}
	
	/// <summary>
	/// Replaces all four cached lists. On an error the message is shown, and any lists already
	/// replaced keep their new contents.
	/// </summary>
	private void haeTietokannasta() {
		try {
			IVarastotapahtumaDAO daoVT = SessionManager.annaVarastotapahtumaDAO();
			StockDao daoVARASTO = SessionManager.annaVarastoDAO();
            BranchDao2 daoTOIMIPISTE = SessionManager.GetBranchDao();
            ITuoteDao daoTUOTE = SessionManager.annaTuoteDAO();
            
            vtapahtuma_lista = daoVT.annaKaikki();
			varasto_lista = daoVARASTO.annaKaikki();
			tp_lista = daoTOIMIPISTE.annaKaikki();
			tuote_lista = daoTUOTE.annaKaikki();
		}
		catch(Exception e) {
			StockOperations.ShowError(e);
		}
	}
	
	private List<Varastotapahtuma> haeAikavalilta() {
		List<Varastotapahtuma> palautettavat = new List<Varastotapahtuma>();
		DateTime pv_alku = dateAlku.Value;
		DateTime pv_loppu = dateLoppu.Value;
		
		foreach(Varastotapahtuma VT in vtapahtuma_lista) {
			// Only the date parts are compared, so both ends of the range are inclusive whatever
			// time the pickers hold.
			if(VT.Paivamaara.Date >= pv_alku.Date
				&& VT.Paivamaara.Date <= pv_loppu.Date )
			{
				palautettavat.Add(VT);
			}
		}
		
		return palautettavat;
	}
	
	private void haeTapahtumat() {
		// The grid is cleared before refilling so that repeated searches do not duplicate rows.
		dataGridView1.Rows.Clear();
		
		List<Varastotapahtuma> lista_subset = haeAikavalilta();
		// Comparing vt2 with vt1 sorts the newest movements first.
		lista_subset.Sort( delegate(Varastotapahtuma vt1, Varastotapahtuma vt2) {
			return vt2.Paivamaara.CompareTo(vt1.Paivamaara);
		});
		
		foreach(Varastotapahtuma VT in lista_subset) {
			Toimipiste TPISTE = Toimipiste.haeToimipiste(VT.Toimipiste_id, tp_lista);
			Tuote TUOTE = Tuote.haeTuote(VT.Tuote_id, tuote_lista);
			String asiakasteksti = "";
			String tpisteteksti;
			String tuoteteksti;
			String nykyinenkpl;
			Double yksikkohinta;
			
			// Both -1 and 0 mean no customer; any other id triggers a database lookup for that
			// row.
			if((VT.Asiakas_id != -1) && (VT.Asiakas_id != 0))
			{
				Asiakas ASIAKAS = null;
				
				try {
					var daoASIAKAS = new CustomerDao2();
					ASIAKAS = daoASIAKAS.annaIdlla(VT.Asiakas_id);
				}
				catch(Exception e) {
					StockOperations.ShowError(e);
					// A failed customer lookup shows the error and stops filling, so rows added
					// before it stay in the grid.
					return;
				}
				
				asiakasteksti = ( ASIAKAS != null ? ASIAKAS.ToString()
					: VT.Asiakas_id.ToString() );
			}
						
			// A branch or product missing from the cached lists is shown by its raw id instead.
			tpisteteksti = ( TPISTE != null ? TPISTE.Nimi : VT.Toimipiste_id.ToString() );
			tuoteteksti = ( TUOTE != null ? TUOTE.Nimi : VT.Tuote_id.ToString() );
			nykyinenkpl = "";
			
			if(TPISTE != null && TUOTE != null) {
				// Every non-deleted storage row for the branch and product pair is checked. If
				// several match, the last one's quantity is shown; if none match, the cell stays
				// empty.
				foreach(Varasto V in varasto_lista) {
					if( V.Poistettu != 1 &&
						V.Toimipiste_id == TPISTE.Toimipiste_id &&
						V.Tuote_id == TUOTE.Tuote_id )
					{
						nykyinenkpl = V.Varastossa.ToString();
					}
				}
			}
			
			// The unit price is the total price divided by the absolute change. For example, price
			// 30 and change -3 give 10.00, so both issues and receipts show a positive unit price.
			yksikkohinta = VT.Hinta / Math.Abs(VT.Muutos);
			
			String[] sarakkeet = new String[] {
				VT.Varastotapa_id.ToString(),
				VT.Paivamaara.ToString(),
				tpisteteksti,
				tuoteteksti,
				VT.Muutos.ToString(),
				nykyinenkpl,
				VT.Hinta.ToString("f2"),
				yksikkohinta.ToString("f2"),
				asiakasteksti,
				VT.Selite
			};
			
			dataGridView1.Rows.Add(sarakkeet);
		}
	}
	
	/// <summary>
	/// Returns true only when RecordStockChange returns 0. If the movement, its branch or its
	/// product cannot be found, it returns false without recording anything.
	/// </summary>
	private Boolean teeVastakirjaus() {
		Varastotapahtuma vt = null;
		Toimipiste TPISTE = null;
		Tuote TUOTE = null;
		Kaynti kaynti = null;
		Tyontekija TYONTEKIJA = null;
		Asiakas asiakas = null;
		List<Kaynti> kayntilista;
		List<Asiakas> asiakaslista;
		
		// All visits and customers are loaded up front so that the movement's references can be
		// resolved by searching these lists.
		try {
			var daoKAYNTI = new VisitRepository();
			kayntilista = daoKAYNTI.annaKaikki();
			
			var daoASIAKAS = new CustomerDao2();
			asiakaslista = daoASIAKAS.annaKaikki();
		}
		catch(Exception e) {
			StockOperations.ShowError(e);
			return false;
		}
		
		if(dataGridView1.SelectedRows.Count > 0) {
			int vtid = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value);
			
			foreach(Varastotapahtuma VT in vtapahtuma_lista) {
				if(VT.Varastotapa_id == vtid) {
					vt = VT;
					break;
				}
			}
			
			if(vt == null) {
				return false;
			}
			
			// The branch is fetched through SessionManager, while the product comes from the
			// cached tuote_lista.
			TPISTE = SessionManager.annaToimipiste(vt.Toimipiste_id);
			
			if(TPISTE == null) {
				return false;
			}
			
			foreach(Tuote TUOTE2 in tuote_lista) {
				if(TUOTE2.Tuote_id == vt.Tuote_id) {
					TUOTE = TUOTE2;
					break;
				}
			}
			
			if(TUOTE == null) {
				return false;
			}
			
			// Visit, customer and employee are optional; ids 0 and -1 mean none, and an id with no
			// match in the list also leaves the value null.
			if(vt.Kaynti_id != 0 && vt.Kaynti_id != -1) {
				foreach(Kaynti K in kayntilista) {
					if(K.Kaynti_id == vt.Kaynti_id) {
						kaynti = K;
						break;
					}
				}
			}
			
			if(vt.Asiakas_id != 0 && vt.Asiakas_id != -1) {
				foreach(Asiakas A in asiakaslista) {
					if(A.Asiakas_id == vt.Asiakas_id) {
						asiakas = A;
						break;
					}
				}
			}
			
			if(vt.Tyontekija_id != 0 && vt.Tyontekija_id != -1) {
				TYONTEKIJA = SessionManager.GetEmployee(vt.Tyontekija_id);
				
				if(TYONTEKIJA.Tyontekija_id == 0 || TYONTEKIJA.Tyontekija_id == -1) {
					TYONTEKIJA = null;
				}
			}
			
			// The change is negated, so a movement of +5 is recorded as -5. The same total price
			// and the original movement's id are passed along with it.
			Int32 varaston_tila = StockOperations.RecordStockChange(
                TUOTE, TPISTE, asiakas, null,
				kaynti, TYONTEKIJA,
				-vt.Muutos,Language.Translate("VTapahtumalomake", "selite_vastakirjaus"),
				vt.Hinta, vt.Varastotapa_id
			);
			
			if(varaston_tila == 0) {
				return true;
			}
		}
		
		return false;
	}

	void ButtonSuljePainettu(object sender, EventArgs e)	{
		Close();
	}
	
	void ButtonHaePainettu(object sender, EventArgs e)	{
		haeTapahtumat();
	}
	
	void Button_vastakClick(object sender, EventArgs e)	{
		if(dataGridView1.SelectedRows.Count == 0) {
			return;
		}
		
		var mbeVarmistus = SessionManager.CreateQuestionBox();
		mbeVarmistus.Caption = Language.Translate("VTapahtumalomake", "vahvista_vastak_otsikko");
		mbeVarmistus.Text = Language.Translate("VTapahtumalomake", "vahvista_vastak");
		
		// Any answer other than "ei" goes ahead with the reversal.
		if(mbeVarmistus.Show() == "ei") {
			return;
		}
		
		// After a successful reversal the caches are reloaded before the grid is refilled, so the
		// new movement and the updated stock counts appear.
		if(teeVastakirjaus()) {
			haeTietokannasta();
			haeTapahtumat();
		}
		else {
			var virhe = SessionManager.CreateMessageBox();
			virhe.Caption = Language.Translate("VTapahtumalomake", "vastak_epaonnistui_otsikko");
			virhe.Text = Language.Translate("VTapahtumalomake", "vastak_epaonnistui");
			virhe.Show();
		}
	}
}
