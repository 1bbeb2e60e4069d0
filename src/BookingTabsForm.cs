/*
 * Borderless window that shows booking views in tabs, one tab per listed branch, each view built
 * with the shared AppContext, plus footer controls for auto-refresh, the refresh interval and
 * reservation comments. The constructor copies saved settings into the controls, whose change
 * handlers write them back, then creates and starts the AppContext. A timer refreshes views and
 * notifications through that context. The form also hides and re-shows CascadingForm windows
 * through HiddenForms, and a static instance lets naytaKommentit report the comments choice from
 * anywhere.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utils;
using log4net;
using asiakashallinta;

	public class BookingTabsForm : BaseForm {
		private static readonly ILog log = LogManager.GetLogger(typeof(BookingTabsForm));

        /// <summary>
        /// Set by the constructor, so the most recently built form wins; while it is still null,
        /// CheckKommentitCheckedChanged does nothing and naytaKommentit returns false.
        /// </summary>
        private static BookingTabsForm instanssi = null;
        /// <summary>
        /// Forms hidden by nayta_vnakyma, waiting to be shown again by nayta_lomakkeet;
        /// PendingForms returns this same list.
        /// </summary>
        public List<CascadingForm> HiddenForms = new List<CascadingForm>();
        
		/// <summary>
		/// Created in the constructor; the tab views, the timer refresh and RemoveBranchTab all go
		/// through it.
		/// </summary>
		private AppContext kontrolleri;
		private SessionRecovery mainformi;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkKommentit;
		private System.Windows.Forms.PictureBox picture_nayta_vnakyma;
		private System.Windows.Forms.PictureBox picture_nayta_lomakkeet;
		private System.Windows.Forms.Label label_paivitys_vali;
		private System.Windows.Forms.ComboBox combo_paivitys_vali;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox check_automaattipaivitys;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Button nappula_minimoi;
		private System.Windows.Forms.TabControl tabControl1;
		
		public BookingTabsForm(SessionRecovery mainform) {
			InitializeComponent();
			// This fires CheckKommentitCheckedChanged before instanssi is set on the next lines,
			// so that handler returns early and nothing is saved or refreshed during construction.
			checkKommentit.Checked = AppSettings.Lomake_varauskommentit;
			mainformi = mainform;
            BookingTabsForm.instanssi = this;
			
			paivitaTekstit();
			
			AppState.TabsForm = this;
			// Refresh intervals in seconds; the change handler multiplies the chosen one by 1000
			// for the timer.
			combo_paivitys_vali.Items.Add(5);
			combo_paivitys_vali.Items.Add(15);
			combo_paivitys_vali.Items.Add(30);
			combo_paivitys_vali.Items.Add(60);
			combo_paivitys_vali.Items.Add(150);
			combo_paivitys_vali.Items.Add(300);
			
			check_automaattipaivitys.Checked = AppSettings.RefreshBookingView;
			
			Boolean loytyi = false;
			for (int i = 0; i < combo_paivitys_vali.Items.Count; i++) {
				if (AppSettings.RefreshBookingViewDelay == (int)combo_paivitys_vali.Items[i]) {
					// Setting the index raises Combo_paivitys_valiSelectedIndexChanged, which sets
					// the timer interval and saves the value again.
					combo_paivitys_vali.SelectedIndex = i;
					loytyi = true;
					break;
				}
			}
			// An unlisted saved delay, say 45, falls back to index 3, which is 60 seconds and
			// matches the designer's 60000 ms timer.
			if (!loytyi) combo_paivitys_vali.SelectedIndex = 3;
			
			// It is given this form, and the tab methods below need it, so it must exist before
			// any branch tabs are loaded.
			kontrolleri = new AppContext(this, mainform);
			kontrolleri.Start();
			
			if (!SessionManager.IsOnline) {
				// Offline the user can't change the choice, but the saved Checked value stays and
				// the timer still reads it.
				check_automaattipaivitys.Enabled = false;
			}

            if (! LicenseForm.VarausnakymanKommentit) {
                checkKommentit.Visible = false;
            }
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		
		/// <summary>
		/// The timer starts enabled at 60000 ms here; the constructor then replaces the interval
		/// with the saved one.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookingTabsForm));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.nappula_minimoi = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.check_automaattipaivitys = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.combo_paivitys_vali = new System.Windows.Forms.ComboBox();
			this.label_paivitys_vali = new System.Windows.Forms.Label();
			this.picture_nayta_vnakyma = new System.Windows.Forms.PictureBox();
			this.picture_nayta_lomakkeet = new System.Windows.Forms.PictureBox();
			this.checkKommentit = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.picture_nayta_vnakyma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_nayta_lomakkeet)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Location = new System.Drawing.Point(5, 5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(696, 295);
			this.tabControl1.TabIndex = 0;
			// 
			// nappula_minimoi
			// 
			this.nappula_minimoi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.nappula_minimoi.BackColor = System.Drawing.Color.CornflowerBlue;
			this.nappula_minimoi.Location = new System.Drawing.Point(678, 7);
			this.nappula_minimoi.Name = "nappula_minimoi";
			this.nappula_minimoi.Size = new System.Drawing.Size(21, 20);
			this.nappula_minimoi.TabIndex = 1;
			this.nappula_minimoi.Text = "_";
			this.nappula_minimoi.UseVisualStyleBackColor = false;
			this.nappula_minimoi.Click += new System.EventHandler(this.Nappula_minimoiClick);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 60000;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// check_automaattipaivitys
			// 
			this.check_automaattipaivitys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.check_automaattipaivitys.Location = new System.Drawing.Point(49, 304);
			this.check_automaattipaivitys.Name = "check_automaattipaivitys";
			this.check_automaattipaivitys.Size = new System.Drawing.Size(224, 17);
			this.check_automaattipaivitys.TabIndex = 5;
			this.check_automaattipaivitys.Text = "_Automaattinen varausnäkymien päivitys";
			this.toolTip1.SetToolTip(this.check_automaattipaivitys, "Valittuna päivittää varausnäkymät automaattisesti minuutin välein.");
			this.check_automaattipaivitys.UseVisualStyleBackColor = true;
			this.check_automaattipaivitys.CheckedChanged += new System.EventHandler(this.Check_automaattipaivitysCheckedChanged);
			// 
			// combo_paivitys_vali
			// 
			this.combo_paivitys_vali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.combo_paivitys_vali.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_paivitys_vali.FormattingEnabled = true;
			this.combo_paivitys_vali.Location = new System.Drawing.Point(283, 302);
			this.combo_paivitys_vali.Name = "combo_paivitys_vali";
			this.combo_paivitys_vali.Size = new System.Drawing.Size(71, 21);
			this.combo_paivitys_vali.TabIndex = 6;
			this.combo_paivitys_vali.SelectedIndexChanged += new System.EventHandler(this.Combo_paivitys_valiSelectedIndexChanged);
			// 
			// label_paivitys_vali
			// 
			this.label_paivitys_vali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_paivitys_vali.Location = new System.Drawing.Point(360, 303);
			this.label_paivitys_vali.Name = "label_paivitys_vali";
			this.label_paivitys_vali.Size = new System.Drawing.Size(95, 17);
			this.label_paivitys_vali.TabIndex = 7;
			this.label_paivitys_vali.Text = "sekunnin valein";
			this.label_paivitys_vali.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picture_nayta_vnakyma
			// 
			this.picture_nayta_vnakyma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.picture_nayta_vnakyma.Image = ((System.Drawing.Image)(resources.GetObject("picture_nayta_vnakyma.Image")));
			this.picture_nayta_vnakyma.Location = new System.Drawing.Point(5, 303);
			this.picture_nayta_vnakyma.Name = "picture_nayta_vnakyma";
			this.picture_nayta_vnakyma.Size = new System.Drawing.Size(16, 16);
			this.picture_nayta_vnakyma.TabIndex = 8;
			this.picture_nayta_vnakyma.TabStop = false;
			this.picture_nayta_vnakyma.Click += new System.EventHandler(this.Picture_nayta_vnakymaClick);
			// 
			// picture_nayta_lomakkeet
			// 
			this.picture_nayta_lomakkeet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.picture_nayta_lomakkeet.Image = ((System.Drawing.Image)(resources.GetObject("picture_nayta_lomakkeet.Image")));
			this.picture_nayta_lomakkeet.Location = new System.Drawing.Point(27, 303);
			this.picture_nayta_lomakkeet.Name = "picture_nayta_lomakkeet";
			this.picture_nayta_lomakkeet.Size = new System.Drawing.Size(16, 16);
			this.picture_nayta_lomakkeet.TabIndex = 9;
			this.picture_nayta_lomakkeet.TabStop = false;
			this.picture_nayta_lomakkeet.Click += new System.EventHandler(this.Picture_nayta_lomakkeetClick);
			// 
			// checkKommentit
			// 
			this.checkKommentit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkKommentit.Location = new System.Drawing.Point(461, 302);
			this.checkKommentit.Name = "checkKommentit";
			this.checkKommentit.Size = new System.Drawing.Size(181, 20);
			this.checkKommentit.TabIndex = 10;
			this.checkKommentit.Text = "kommentit";
			this.checkKommentit.UseVisualStyleBackColor = true;
			this.checkKommentit.CheckedChanged += new System.EventHandler(this.CheckKommentitCheckedChanged);
			// 
			// BookingTabsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(706, 325);
			this.Controls.Add(this.checkKommentit);
			this.Controls.Add(this.picture_nayta_lomakkeet);
			this.Controls.Add(this.picture_nayta_vnakyma);
			this.Controls.Add(this.label_paivitys_vali);
			this.Controls.Add(this.combo_paivitys_vali);
			this.Controls.Add(this.check_automaattipaivitys);
			this.Controls.Add(this.nappula_minimoi);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.Name = "Valilehdetlomake";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Välilehdet";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ValilehdetlomakeFormClosing);
			this.Shown += new System.EventHandler(this.ValilehdetlomakeShown);
			this.Enter += new System.EventHandler(this.ValilehdetlomakeEnter);
			this.Resize += new System.EventHandler(this.ValilehdetlomakeResize);
			((System.ComponentModel.ISupportInitialize)(this.picture_nayta_vnakyma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_nayta_lomakkeet)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
		
		#region paivitysfunktiot
		
		/// <summary>
		/// Replaces the designer's fixed texts with translations, using MainForm keys for the two
		/// icon tooltips.
		/// </summary>
		private void paivitaTekstit() {
			check_automaattipaivitys.Text = Language.Translate("Valilehdetlomake", "check_automaattipaivitys");
			toolTip1.SetToolTip(check_automaattipaivitys, Language.Translate("Valilehdetlomake","tooltip_automaattipaivitys"));
			
			label_paivitys_vali.Text = Language.Translate("Valilehdetlomake", "label_paivitys_vali");
			checkKommentit.Text = Language.Translate("Valilehdetlomake", "check_nayta_kommentit");
			
			toolTip1.SetToolTip(picture_nayta_lomakkeet, Language.Translate("MainForm","tooltip_nayta_lomakkeet"));
			toolTip1.SetToolTip(picture_nayta_vnakyma, Language.Translate("MainForm","tooltip_nayta_vnakyma"));
		}
		
		#endregion
		
		/// <summary>
		/// Deleted branches (Poistettu == 1) are skipped. With a license count below 9 the rest are
		/// capped: for a count of 2, the third visible branch shows the warning and stops the loop,
		/// leaving two tabs. A count of 9 or more, or a restricted setup, adds every branch.
		/// </summary>
		public void LoadBranchTabs(List<Toimipiste> paikat) {
			int max_tabs = LicenseForm.BranchCount;
			
			int nakyvia = 0;
			foreach (Toimipiste paikka in paikat) {
				if (paikka.Poistettu == 1) continue;

				nakyvia++;
				
				if (max_tabs < 9 && nakyvia > max_tabs && !AppSettings.IsRestricted()) {
					Utils.MessageBoxExLib.MessageBoxEx message = SessionManager.CreateMessageBox();
					message.Caption = Language.Translate("Valilehdetlomake", "liikaa_toimipisteita_otsikko");
					message.Text = Language.Translate("Valilehdetlomake", "liikaa_toimipisteita");
					message.Show();
					break;
				}
				
				BookingMenuControl uusi_tab = new BookingMenuControl(paikka.Toimipiste_id, kontrolleri);
				TabPage tp = new TabPage(paikka.Nimi);
				// The page gets its size in the tab control first: under Mono a view docked into
				// a smaller page keeps the anchor distances it had there.
				tp.Bounds = tabControl1.DisplayRectangle;
				tp.Controls.Add(uusi_tab);
				
				tabControl1.TabPages.Add(tp);
			}
			
			// An empty list, or one with only deleted branches, still gets a placeholder tab.
			if (nakyvia == 0) { // lisätään vähintään yksi
				NoBranchPanel uusi = new NoBranchPanel();
				TabPage tp = new TabPage(uusi.Text);
				tp.Controls.Add(uusi);
				tabControl1.TabPages.Add(tp);
			}
		}
		
		public void ClearTabs() {
			tabControl1.TabPages.Clear();
		}
		
		public void RemoveBranchTab(Toimipiste t) {
			// poistetaan sopiva välilehti
			for (int i = 0; i < tabControl1.TabPages.Count; i++) {
				// Tabs are matched by their title, the branch name, not by id.
				if (tabControl1.TabPages[i].Text == t.Nimi) {
					// Moving the selection to the first tab avoids leaving the removed page
					// selected.
					if (tabControl1.SelectedIndex == i) tabControl1.SelectedIndex = 0;
					TabPage ttt = tabControl1.TabPages[i];
					ttt.Controls.Clear();
					tabControl1.TabPages.RemoveAt(i);
					// The context drops the branch's view by id after its page is gone.
					kontrolleri.RemoveBranch(t.Toimipiste_id);
				}
			}
		}
		
		public void SelectBranchTab(String toimipiste_nimi) {
			for (int i = 0; i < tabControl1.TabPages.Count; i++) {
				// No break, so if several titles match, the last matching tab stays selected.
				if (tabControl1.TabPages[i].Text == toimipiste_nimi) {
					tabControl1.SelectedIndex = i;
				}
			}
		}
		
		#region UI Handlers
		
		/**
		 * Piilotetaan lomake tavallisesti jos se suljetaan 
		 * @param sender sender - param
		 * @param e FormClosingEventArgs - sulkemisen tiedot
		 */
		void ValilehdetlomakeFormClosing(object sender, FormClosingEventArgs e)
		{
			// A close from the window's own close command only minimises the form; other close
			// reasons, such as application exit, go ahead.
			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				this.WindowState = FormWindowState.Minimized;
			}
		}
		
		/**
		 * Minimoidaan lomake window boxin tilaan
		 * @param sender sender - param
		 * @param e EventArgs - Vastaanotettu EventArgs - parameter
		 */
		void Nappula_minimoiClick(object sender, EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
			// The fixed border gives the minimised form a caption; ValilehdetlomakeResize takes it
			// away again once the form is restored.
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
		}
		
		/**
		 * Asetetaan lomakkeeen border takaisin normaaliksi
		 * @param sender sender - param
		 * @param e EventArgs - Vastaanotettu EventArgs - parameter
		 */
		void ValilehdetlomakeResize(object sender, EventArgs e)
		{
			// Restores the borderless look that the minimise button replaced with a fixed border.
			// Mono resizes the form on every set, even of the same style, so only a change is set.
			if (this.WindowState != FormWindowState.Minimized && this.FormBorderStyle != FormBorderStyle.None)
				this.FormBorderStyle = FormBorderStyle.None;
		}
		
		/**
		 * Asetetaan lomake oikeaksi päin päivittyessä
		 * @param sender sender - param
		 * @param e EventArgs - Vastaanotettu EventArgs - parameter
		 */
		void ValilehdetlomakeShown(object sender, EventArgs e)
		{
			// Once shown, the form fills and follows its container and can no longer be moved.
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					 | System.Windows.Forms.AnchorStyles.Left)
					 | System.Windows.Forms.AnchorStyles.Right));
			
			Movable = false;
			this.MaximizeBox = false;
			this.Dock = DockStyle.Fill;
		}
		
		void Timer1Tick(object sender, EventArgs e)
		{
			// No refresh while the application reports it is busy; the tick is skipped, not
			// queued.
			if( AppState.IsBusy() ) return;
			
			if (check_automaattipaivitys.Checked) {
				kontrolleri.RefreshViews();
				kontrolleri.RefreshNotifications();
			}
		}
		/**
		 * Otetaan tämä ikkuna back-foolle
		 * @param sender
		 * @param e 
		 */
		void ValilehdetlomakeEnter(object sender, System.EventArgs e) {
			// Keeps this window behind the other forms whenever it gets focus.
			this.SendToBack();
		}
		
		/**
		 * Päivitysvalinnat
		 * @param sender
		 * @param e 
		 */
		void Combo_paivitys_valiSelectedIndexChanged(object sender, EventArgs e)
		{
			if (combo_paivitys_vali.SelectedIndex >= 0) {
				int i = (int)combo_paivitys_vali.SelectedItem;
				// For example 150 gives 150000 ms; the choice is saved at once.
				timer1.Interval = i * 1000;
				AppSettings.RefreshBookingViewDelay = i;
				AppSettings.SaveSettings();
			}
		}
		/**
		 * Otetaan käyttöön automaattinen päivitys
		 * @param sender
		 * @param e 
		 */
		void Check_automaattipaivitysCheckedChanged(object sender, EventArgs e)
		{
			AppSettings.RefreshBookingView = check_automaattipaivitys.Checked;
			AppSettings.SaveSettings();
		}
		
		/**
		 * Anna tabcontrol indexi (valitun varausnäkymän indexi)
		 * @return varausnäkymän indexi
		 */
		public int GetSelectedTabIndex() {
			// This is -1 when the control has no tabs.
			return tabControl1.SelectedIndex;
		}

		#endregion

		/**
		 * Näytetään lomakkeet
		 */
		private void nayta_lomakkeet()
		{
			foreach (System.Windows.Forms.Form f in this.HiddenForms) {
				try {
					// An exception from one form is swallowed so the rest are still shown; the
					// list is cleared afterwards either way.
					f.Show();
				} catch (Exception) {
				}
			}
			this.HiddenForms.Clear();
		}
		
		/**
		 * Näytetään v-näkymä
		 */
		private void nayta_vnakyma()
		{
            List<CascadingForm> piilotettavat = new List<CascadingForm>();
			foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms) {
                // Only forms whose direct base class is CascadingForm match; a class derived
                // further down is not picked up.
                if (f.GetType().BaseType == typeof(CascadingForm)) {
                    piilotettavat.Add((CascadingForm)f);
				}
			}
			// Forms are collected in a first pass and hidden in a second, so no form is hidden
			// while Application.OpenForms is being enumerated.
			foreach (CascadingForm f in piilotettavat) {
				f.Hide();
				this.HiddenForms.Add(f);
			}
		}
		
		/**
		 * Meneillään olevien tilanteiden mukaisesti näytetään joko v-näkymä tai lomakkeita
		 */
		public void ToggleHiddenForms() {
			// Any held form means the last action hid forms, so they are shown again; otherwise
			// the open ones are hidden.
			if (this.HiddenForms.Count > 0) {
				nayta_lomakkeet();
			} else {
				nayta_vnakyma();
			}
		}

		void Picture_nayta_lomakkeetClick(object sender, EventArgs e)
		{
			nayta_lomakkeet();
		}
		
		void Picture_nayta_vnakymaClick(object sender, EventArgs e)
		{
			nayta_vnakyma();
		}
        
        /// <summary>
        /// Forms hidden to wait behind the calendar; the show-forms icon brings them back.
        /// </summary>
        public List<CascadingForm> PendingForms {
            get { return this.HiddenForms; }
        }

        /// <summary>
        /// Ctrl+D: opens the error report form, where the user can describe a problem.
        /// </summary>
        public void lisaaVirhe() {
            // The exception only carries the translated message for the dialog; the call blocks
            // until the dialog closes.
            ErrorDialog ilmoitus = new ErrorDialog(new Exception(Language.Translate("Huomiolomake", "kayttajan_ilmoitus")));
            ilmoitus.ShowDialog();
        }

        public PictureBox IkoniPiilotaLomakkeet {
            // The icon whose click hides the forms and shows the booking view.
            get { return this.picture_nayta_vnakyma; }
        }
        public PictureBox IkoniNaytaLomakkeet {
            get { return this.picture_nayta_lomakkeet; }
        }

		void CheckKommentitCheckedChanged(object sender, EventArgs e)
		{
            if (BookingTabsForm.instanssi == null) return;

			AppSettings.Lomake_varauskommentit = checkKommentit.Checked;
            AppSettings.SaveSettings();
			
			if (AppContext.Current != null) {
				AppContext.Current.RefreshViews();
			}
		}
        public bool naytaVarausKommentit() {
            return checkKommentit.Checked;
        }
        public static bool naytaKommentit() {
            // Hiding the box under the license keeps its Checked value from the settings, so this
            // can still return true.
            if (BookingTabsForm.instanssi == null || !BookingTabsForm.instanssi.naytaVarausKommentit()) {
                return false;
            }
            return true;
        }
	}
