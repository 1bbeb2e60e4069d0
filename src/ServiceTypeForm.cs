/*
 * A Windows Forms dialog that lists, creates, edits and soft-deletes service type records through
 * the DAO from SessionManager. The constructor builds the duration choices from the booking unit,
 * then loads every record not marked deleted into the list box. Selecting an item copies its
 * fields into the editors, and saving writes the editors back into that same object before
 * updating it through the DAO. On close, the static ServiceTypes list is reloaded and the main
 * form is asked to refresh. DAO failures are logged and shown in an ErrorDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using asiakashallinta;

public class ServiceTypeForm : CascadingForm
{
	/// <summary>
	/// Shared list that LoadServiceTypes replaces as a whole, with no filtering, so it also holds
	/// records whose Poistettu flag is set.
	/// </summary>
	public static List<Palvelutyyppi> ServiceTypes = new List<Palvelutyyppi>();
	
	private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ServiceTypeForm));
	
	private MainForm plomake;
	
	private IContainer components;
	private Label label_ohje;
	private Button button_poista;
	private Button button_uusi;
	private Button button_sulje;
	private Button button_tallenna;
	private Label label_vanhat;
	private Label label_nimi;
	private Label label_jarjestys;
	private Label label_alv;
	private NumericUpDown numeric_jarjestys;
	private NumericUpDown numeric_alv;
	private Label label_hinta;
	private TextBox text_hinta;
	private ComboBox combo_kesto;
	private Label label_kesto;
	private TextBox text_nimi;
	private ListBox listBox1;
	
	/// <summary>
	/// lokaalista picks the local DAO instead of the session one. If annaKaikki throws, the
	/// assignment never runs and the previous list stays in place.
	/// </summary>
	public static void LoadServiceTypes(bool lokaalista)
	{
		try {
			IPalvelutyyppiDAO ptyyppiDao;
			if (lokaalista) {
				ptyyppiDao = new PalvelutyyppiLokaaliDAO();
			} else {
				ptyyppiDao = SessionManager.GetServiceTypeDao();
			}
			ServiceTypes = ptyyppiDao.annaKaikki();
			
		} catch (Exception ex) {
			log.Error(ex.ToString());
			
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}
	
	public ServiceTypeForm(MainForm lom)
	{
		plomake = lom;
		
		InitializeComponent();
		
		paivitaTekstit();
		
		int minutti = AppSettings.BookingUnit;
		int kesto = 0;
		// Twelve multiples of the booking unit: with a unit of 15 the choices are 15, 30, … 180.
		for (int i = 0; i < 12; i++) {
			kesto += minutti;
			combo_kesto.Items.Add(kesto);
		}
		
		combo_kesto.SelectedIndex = 0;
		
		try {
			
			IPalvelutyyppiDAO ptyyppiDao = SessionManager.GetServiceTypeDao();
			List<Palvelutyyppi> tyypit = ptyyppiDao.annaKaikki();
			foreach (Palvelutyyppi ptyyppi in tyypit) {
				// A Poistettu value of 1 marks a soft-deleted record, which is hidden from the
				// list.
				if (ptyyppi.Poistettu != 1) {
					listBox1.Items.Add(ptyyppi);
				}
			}
			if (listBox1.Items.Count > 0) {
				// Setting the index raises SelectedIndexChanged, which fills the editors from the
				// first record.
				listBox1.SelectedIndex = 0;
			}
			
		} catch (Exception ex) {
			log.Error(ex.ToString());
			
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}
	
	private void paivitaTekstit()
	{
		Text = Language.Translate("Palvelutyypitlomake", "form_otsikko");
		label_ohje.Text = Language.Translate("Palvelutyypitlomake", "label_ohje");
		
		label_nimi.Text = Language.Translate("Palvelutyypitlomake", "label_nimi");
		label_kesto.Text = Language.Translate("Palvelutyypitlomake", "label_kesto");
		label_hinta.Text = Language.Translate("Palvelutyypitlomake", "label_hinta");
		label_alv.Text = Language.Translate("Palvelutyypitlomake", "label_alv");
		label_jarjestys.Text = Language.Translate("Palvelutyypitlomake", "label_jarjestys");
		
		label_vanhat.Text = Language.Translate("Palvelutyypitlomake", "label_vanhat");
		
		button_poista.Text = Language.Translate("Palvelutyypitlomake", "button_poista");
		button_sulje.Text = Language.Translate("Palvelutyypitlomake", "button_sulje");
		button_tallenna.Text = Language.Translate("Palvelutyypitlomake", "button_tallenna");
		button_uusi.Text = Language.Translate("Palvelutyypitlomake", "button_uusi");
	}
	
	void ListBox1SelectedIndexChanged(object sender, EventArgs e)
	{
		// The index is -1 when nothing is selected, for example after the last item is removed.
		if (listBox1.SelectedIndex < 0) {
			return;
		}
		
		Palvelutyyppi ptyyppi = (listBox1.SelectedItem as Palvelutyyppi);
		
		text_nimi.Text = ptyyppi.Nimi;
		text_hinta.Text = ptyyppi.Hinta.ToString();
		// Setting Value outside the control's Minimum–Maximum range throws
		// ArgumentOutOfRangeException.
		numeric_alv.Value = ptyyppi.Alv;
		numeric_jarjestys.Value = ptyyppi.Jarjestys_id;
		
		// If the stored duration matches none of the twelve choices, the previous selection stays
		// shown, and a later save writes that shown value.
		for (int i = 0; i < combo_kesto.Items.Count; i++) {
			if (ptyyppi.Kesto == (int)combo_kesto.Items[i]) {
				combo_kesto.SelectedIndex = i;
				break;
			}
		}
	}
	void Button_poistaClick(object sender, EventArgs e)
	{
		if (listBox1.SelectedIndex < 0) {
			return;
		}
		
		Palvelutyyppi ptyyppi = (listBox1.SelectedItem as Palvelutyyppi);
		
		Utils.MessageBoxExLib.MessageBoxEx mbox = SessionManager.CreateQuestionBox();
		
		mbox.Caption = Language.Translate("Palvelutyypitlomake", "poiston_vahvistus_otsikko");
		mbox.Text = Language.Translate("Palvelutyypitlomake", "poiston_vahvistus");
		
		if (mbox.Show() == "kylla") {
			try {
				
				IPalvelutyyppiDAO ptyyppiDao = SessionManager.GetServiceTypeDao();
				
				// The record is kept in storage with the flag set, and the constructor's filter
				// hides it from then on.
				ptyyppi.Poistettu = 1;
				
				ptyyppiDao.paivita(ptyyppi);
				listBox1.Items.Remove(ptyyppi);
				
				// Selects the last remaining item, or sets -1 when the list is now empty, which
				// the selection handler ignores.
				listBox1.SelectedIndex = listBox1.Items.Count - 1;
				
			} catch (Exception ex) {
				log.Error(ex.ToString());
				
				ErrorDialog virheLomake = new ErrorDialog(ex);
				virheLomake.ShowDialog();
			}
		}
	}
	void Button_suljeClick(object sender, EventArgs e)
	{
		Close();
	}
	void Button_uusiClick(object sender, EventArgs e)
	{
		Palvelutyyppi ptyyppi = new Palvelutyyppi();
		
		ptyyppi.Nimi = Language.Translate("Palvelutyypitlomake", "uusi_ptyyppi");
		
		try {
			
			IPalvelutyyppiDAO ptyyppiDao = SessionManager.GetServiceTypeDao();
			// The record is stored before it appears in the list, so it exists even if it is never
			// edited.
			ptyyppiDao.tallenna(ptyyppi);
			
			listBox1.Items.Add(ptyyppi);
			
			listBox1.SelectedIndex = listBox1.Items.Count - 1;
			
		} catch (Exception ex) {
			log.Error(ex.ToString());
			
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}
	void Button_tallennaClick(object sender, EventArgs e)
	{
		if (listBox1.SelectedIndex < 0) {
			return;
		}
		double apu = 0.0;
		try {
			apu = Convert.ToDouble(text_hinta.Text);
		} catch (FormatException) {
			Utils.MessageBoxExLib.MessageBoxEx mbox = SessionManager.CreateMessageBox();
			mbox.Caption = Language.Translate("Palvelutyypitlomake", "virhe_hinta_otsikko");
			mbox.Text = Language.Translate("Palvelutyypitlomake", "virhe_hinta");
			mbox.Show();
			return;
		}
		
		int minutti = AppSettings.BookingUnit;
		// Falls back to one booking unit when no duration is selected.
		if (combo_kesto.SelectedIndex >= 0) {
			minutti = (int)combo_kesto.SelectedItem;
		}
		
		// The list item itself is modified here, before the DAO update is attempted.
		Palvelutyyppi ptyyppi = (listBox1.SelectedItem as Palvelutyyppi);
		
		ptyyppi.Nimi = text_nimi.Text;
		ptyyppi.Kesto = minutti;
		ptyyppi.Hinta = apu;
		ptyyppi.Jarjestys_id = (int)numeric_jarjestys.Value;
		ptyyppi.Alv = (int)numeric_alv.Value;
		
		try {
			
			IPalvelutyyppiDAO ptyyppiDao = SessionManager.GetServiceTypeDao();
			ptyyppiDao.paivita(ptyyppi);
			
			// Reassigning the item refreshes the list box so it shows the edited values.
			listBox1.Items[listBox1.SelectedIndex] = ptyyppi;
			
		} catch (Exception ex) {
			log.Error(ex.ToString());
			
			ErrorDialog virheLomake = new ErrorDialog(ex);
			virheLomake.ShowDialog();
		}
	}
	void PalvelutyypitlomakeFormClosed(object sender, FormClosedEventArgs e)
	{
		// Reloads from the session DAO first, so the shared list is current before the main form
		// is asked to refresh.
		LoadServiceTypes(false);
		plomake.paivitaPtyypit();
	}
	
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	private void InitializeComponent()
	{
		this.label_nimi = new System.Windows.Forms.Label();
		this.text_nimi = new System.Windows.Forms.TextBox();
		this.label_kesto = new System.Windows.Forms.Label();
		this.combo_kesto = new System.Windows.Forms.ComboBox();
		this.text_hinta = new System.Windows.Forms.TextBox();
		this.label_hinta = new System.Windows.Forms.Label();
		this.numeric_alv = new System.Windows.Forms.NumericUpDown();
		this.numeric_jarjestys = new System.Windows.Forms.NumericUpDown();
		this.label_alv = new System.Windows.Forms.Label();
		this.label_jarjestys = new System.Windows.Forms.Label();
		this.listBox1 = new System.Windows.Forms.ListBox();
		this.label_vanhat = new System.Windows.Forms.Label();
		this.button_tallenna = new System.Windows.Forms.Button();
		this.button_sulje = new System.Windows.Forms.Button();
		this.button_uusi = new System.Windows.Forms.Button();
		this.button_poista = new System.Windows.Forms.Button();
		this.label_ohje = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.numeric_alv)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numeric_jarjestys)).BeginInit();
		this.SuspendLayout();
		// 
		// label_nimi
		// 
		this.label_nimi.Location = new System.Drawing.Point(11, 74);
		this.label_nimi.Name = "label_nimi";
		this.label_nimi.Size = new System.Drawing.Size(98, 23);
		this.label_nimi.TabIndex = 0;
		this.label_nimi.Text = "nimi";
		this.label_nimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// text_nimi
		// 
		this.text_nimi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.text_nimi.Location = new System.Drawing.Point(11, 100);
		this.text_nimi.MaxLength = 35;
		this.text_nimi.Name = "text_nimi";
		this.text_nimi.Size = new System.Drawing.Size(118, 20);
		this.text_nimi.TabIndex = 1;
		// 
		// label_kesto
		// 
		this.label_kesto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_kesto.Location = new System.Drawing.Point(135, 73);
		this.label_kesto.Name = "label_kesto";
		this.label_kesto.Size = new System.Drawing.Size(75, 23);
		this.label_kesto.TabIndex = 2;
		this.label_kesto.Text = "kesto";
		this.label_kesto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// combo_kesto
		// 
		this.combo_kesto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.combo_kesto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_kesto.FormattingEnabled = true;
		this.combo_kesto.Location = new System.Drawing.Point(135, 99);
		this.combo_kesto.Name = "combo_kesto";
		this.combo_kesto.Size = new System.Drawing.Size(75, 21);
		this.combo_kesto.TabIndex = 3;
		// 
		// text_hinta
		// 
		this.text_hinta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.text_hinta.Location = new System.Drawing.Point(216, 99);
		this.text_hinta.Name = "text_hinta";
		this.text_hinta.Size = new System.Drawing.Size(75, 20);
		this.text_hinta.TabIndex = 4;
		// 
		// label_hinta
		// 
		this.label_hinta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_hinta.Location = new System.Drawing.Point(216, 73);
		this.label_hinta.Name = "label_hinta";
		this.label_hinta.Size = new System.Drawing.Size(75, 23);
		this.label_hinta.TabIndex = 5;
		this.label_hinta.Text = "hinta";
		this.label_hinta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// numeric_alv
		// 
		this.numeric_alv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.numeric_alv.Location = new System.Drawing.Point(297, 99);
		this.numeric_alv.Name = "numeric_alv";
		this.numeric_alv.Size = new System.Drawing.Size(75, 20);
		this.numeric_alv.TabIndex = 6;
		// 
		// numeric_jarjestys
		// 
		this.numeric_jarjestys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.numeric_jarjestys.Location = new System.Drawing.Point(297, 148);
		this.numeric_jarjestys.Maximum = new decimal(new int[] {
			200,
			0,
			0,
			0});
		this.numeric_jarjestys.Minimum = new decimal(new int[] {
			200,
			0,
			0,
			-2147483648});
		this.numeric_jarjestys.Name = "numeric_jarjestys";
		this.numeric_jarjestys.Size = new System.Drawing.Size(75, 20);
		this.numeric_jarjestys.TabIndex = 7;
		// 
		// label_alv
		// 
		this.label_alv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_alv.Location = new System.Drawing.Point(297, 73);
		this.label_alv.Name = "label_alv";
		this.label_alv.Size = new System.Drawing.Size(75, 23);
		this.label_alv.TabIndex = 8;
		this.label_alv.Text = "alv";
		this.label_alv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label_jarjestys
		// 
		this.label_jarjestys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.label_jarjestys.Location = new System.Drawing.Point(297, 122);
		this.label_jarjestys.Name = "label_jarjestys";
		this.label_jarjestys.Size = new System.Drawing.Size(75, 23);
		this.label_jarjestys.TabIndex = 9;
		this.label_jarjestys.Text = "jarjestys";
		this.label_jarjestys.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// listBox1
		// 
		this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
		| System.Windows.Forms.AnchorStyles.Left) 
		| System.Windows.Forms.AnchorStyles.Right)));
		this.listBox1.FormattingEnabled = true;
		this.listBox1.Location = new System.Drawing.Point(11, 191);
		this.listBox1.Name = "listBox1";
		this.listBox1.Size = new System.Drawing.Size(361, 121);
		this.listBox1.TabIndex = 10;
		this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1SelectedIndexChanged);
		// 
		// label_vanhat
		// 
		this.label_vanhat.Location = new System.Drawing.Point(11, 165);
		this.label_vanhat.Name = "label_vanhat";
		this.label_vanhat.Size = new System.Drawing.Size(280, 23);
		this.label_vanhat.TabIndex = 11;
		this.label_vanhat.Text = "vanhat";
		this.label_vanhat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// button_tallenna
		// 
		this.button_tallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.button_tallenna.BackColor = System.Drawing.Color.Lime;
		this.button_tallenna.Location = new System.Drawing.Point(11, 327);
		this.button_tallenna.Name = "button_tallenna";
		this.button_tallenna.Size = new System.Drawing.Size(134, 23);
		this.button_tallenna.TabIndex = 12;
		this.button_tallenna.Text = "tallenna";
		this.button_tallenna.UseVisualStyleBackColor = false;
		this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);
		// 
		// button_sulje
		// 
		this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
		this.button_sulje.Location = new System.Drawing.Point(11, 356);
		this.button_sulje.Name = "button_sulje";
		this.button_sulje.Size = new System.Drawing.Size(134, 23);
		this.button_sulje.TabIndex = 13;
		this.button_sulje.Text = "sulje";
		this.button_sulje.UseVisualStyleBackColor = false;
		this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
		// 
		// button_uusi
		// 
		this.button_uusi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.button_uusi.BackColor = System.Drawing.Color.Yellow;
		this.button_uusi.Location = new System.Drawing.Point(238, 327);
		this.button_uusi.Name = "button_uusi";
		this.button_uusi.Size = new System.Drawing.Size(134, 23);
		this.button_uusi.TabIndex = 14;
		this.button_uusi.Text = "uusi";
		this.button_uusi.UseVisualStyleBackColor = false;
		this.button_uusi.Click += new System.EventHandler(this.Button_uusiClick);
		// 
		// button_poista
		// 
		this.button_poista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.button_poista.BackColor = System.Drawing.Color.Red;
		this.button_poista.Location = new System.Drawing.Point(238, 356);
		this.button_poista.Name = "button_poista";
		this.button_poista.Size = new System.Drawing.Size(134, 23);
		this.button_poista.TabIndex = 15;
		this.button_poista.Text = "poista";
		this.button_poista.UseVisualStyleBackColor = false;
		this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
		// 
		// label_ohje
		// 
		this.label_ohje.Location = new System.Drawing.Point(12, 9);
		this.label_ohje.Name = "label_ohje";
		this.label_ohje.Size = new System.Drawing.Size(360, 64);
		this.label_ohje.TabIndex = 16;
		this.label_ohje.Text = "ohje";
		// 
		// ServiceTypeForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.Lavender;
		this.ClientSize = new System.Drawing.Size(384, 391);
		this.Controls.Add(this.label_ohje);
		this.Controls.Add(this.button_poista);
		this.Controls.Add(this.button_uusi);
		this.Controls.Add(this.button_sulje);
		this.Controls.Add(this.button_tallenna);
		this.Controls.Add(this.label_vanhat);
		this.Controls.Add(this.listBox1);
		this.Controls.Add(this.label_jarjestys);
		this.Controls.Add(this.label_alv);
		this.Controls.Add(this.numeric_jarjestys);
		this.Controls.Add(this.numeric_alv);
		this.Controls.Add(this.label_hinta);
		this.Controls.Add(this.text_hinta);
		this.Controls.Add(this.combo_kesto);
		this.Controls.Add(this.label_kesto);
		this.Controls.Add(this.text_nimi);
		this.Controls.Add(this.label_nimi);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(400, 429);
		this.Name = "Palvelutyypitlomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Palvelutyypitlomake";
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PalvelutyypitlomakeFormClosed);
		((System.ComponentModel.ISupportInitialize)(this.numeric_alv)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numeric_jarjestys)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
