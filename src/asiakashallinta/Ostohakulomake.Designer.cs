namespace asiakashallinta
{
	partial class Ostohakulomake
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.ColumnOlio = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnPaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnErapaiva = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnViitenro = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSumma = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnMaksettu = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnSaaja = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnValinta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.groupHaku = new System.Windows.Forms.GroupBox();
			this.textHaku = new System.Windows.Forms.TextBox();
			this.comboMaksettu = new System.Windows.Forms.ComboBox();
			this.checkMaksettu = new System.Windows.Forms.CheckBox();
			this.labelValiviiva = new System.Windows.Forms.Label();
			this.datePaattyen = new System.Windows.Forms.DateTimePicker();
			this.dateAlkaen = new System.Windows.Forms.DateTimePicker();
			this.radioErapaiva = new System.Windows.Forms.RadioButton();
			this.radioPaivamaara = new System.Windows.Forms.RadioButton();
			this.buttonHaku = new System.Windows.Forms.Button();
			this.checkAikavali = new System.Windows.Forms.CheckBox();
			this.buttonSulje = new System.Windows.Forms.Button();
			this.buttonNayta = new System.Windows.Forms.Button();
			this.groupValitut = new System.Windows.Forms.GroupBox();
			this.buttonPoista = new System.Windows.Forms.Button();
			this.buttonMaksetuksi = new System.Windows.Forms.Button();
			this.buttonValitseKaikki = new System.Windows.Forms.Button();
			this.buttonPoistaValinnat = new System.Windows.Forms.Button();
			this.labelMaksettavaaInfo = new System.Windows.Forms.Label();
			this.labelMaksettavaaArvo = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.groupHaku.SuspendLayout();
			this.groupValitut.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.ColumnOlio,
									this.ColumnPaiva,
									this.ColumnErapaiva,
									this.ColumnViitenro,
									this.ColumnSumma,
									this.ColumnMaksettu,
									this.ColumnSaaja,
									this.ColumnValinta});
			this.dataGridView1.Location = new System.Drawing.Point(12, 12);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(658, 276);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			// 
			// ColumnOlio
			// 
			this.ColumnOlio.HeaderText = "olio";
			this.ColumnOlio.Name = "ColumnOlio";
			this.ColumnOlio.Visible = false;
			// 
			// ColumnPaiva
			// 
			dataGridViewCellStyle1.Format = "d";
			this.ColumnPaiva.DefaultCellStyle = dataGridViewCellStyle1;
			this.ColumnPaiva.HeaderText = "paivamaara";
			this.ColumnPaiva.Name = "ColumnPaiva";
			this.ColumnPaiva.ReadOnly = true;
			// 
			// ColumnErapaiva
			// 
			dataGridViewCellStyle2.Format = "d";
			this.ColumnErapaiva.DefaultCellStyle = dataGridViewCellStyle2;
			this.ColumnErapaiva.HeaderText = "erapaiva";
			this.ColumnErapaiva.Name = "ColumnErapaiva";
			this.ColumnErapaiva.ReadOnly = true;
			// 
			// ColumnViitenro
			// 
			this.ColumnViitenro.HeaderText = "viitenumero";
			this.ColumnViitenro.Name = "ColumnViitenro";
			this.ColumnViitenro.ReadOnly = true;
			// 
			// ColumnSumma
			// 
			dataGridViewCellStyle3.Format = "N2";
			this.ColumnSumma.DefaultCellStyle = dataGridViewCellStyle3;
			this.ColumnSumma.HeaderText = "summa";
			this.ColumnSumma.Name = "ColumnSumma";
			this.ColumnSumma.ReadOnly = true;
			// 
			// ColumnMaksettu
			// 
			dataGridViewCellStyle4.Format = "N2";
			this.ColumnMaksettu.DefaultCellStyle = dataGridViewCellStyle4;
			this.ColumnMaksettu.HeaderText = "maksettu";
			this.ColumnMaksettu.Name = "ColumnMaksettu";
			this.ColumnMaksettu.ReadOnly = true;
			// 
			// ColumnSaaja
			// 
			this.ColumnSaaja.HeaderText = "saaja";
			this.ColumnSaaja.Name = "ColumnSaaja";
			this.ColumnSaaja.ReadOnly = true;
			// 
			// ColumnValinta
			// 
			this.ColumnValinta.HeaderText = "valinta";
			this.ColumnValinta.Name = "ColumnValinta";
			// 
			// groupHaku
			// 
			this.groupHaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupHaku.BackColor = System.Drawing.Color.Lavender;
			this.groupHaku.Controls.Add(this.textHaku);
			this.groupHaku.Controls.Add(this.comboMaksettu);
			this.groupHaku.Controls.Add(this.checkMaksettu);
			this.groupHaku.Controls.Add(this.labelValiviiva);
			this.groupHaku.Controls.Add(this.datePaattyen);
			this.groupHaku.Controls.Add(this.dateAlkaen);
			this.groupHaku.Controls.Add(this.radioErapaiva);
			this.groupHaku.Controls.Add(this.radioPaivamaara);
			this.groupHaku.Controls.Add(this.buttonHaku);
			this.groupHaku.Controls.Add(this.checkAikavali);
			this.groupHaku.Location = new System.Drawing.Point(12, 294);
			this.groupHaku.Name = "groupHaku";
			this.groupHaku.Size = new System.Drawing.Size(391, 136);
			this.groupHaku.TabIndex = 1;
			this.groupHaku.TabStop = false;
			this.groupHaku.Text = "haku";
			// 
			// textHaku
			// 
			this.textHaku.Location = new System.Drawing.Point(6, 109);
			this.textHaku.Name = "textHaku";
			this.textHaku.Size = new System.Drawing.Size(240, 20);
			this.textHaku.TabIndex = 9;
			// 
			// comboMaksettu
			// 
			this.comboMaksettu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboMaksettu.FormattingEnabled = true;
			this.comboMaksettu.Location = new System.Drawing.Point(136, 84);
			this.comboMaksettu.Name = "comboMaksettu";
			this.comboMaksettu.Size = new System.Drawing.Size(110, 21);
			this.comboMaksettu.TabIndex = 8;
			// 
			// checkMaksettu
			// 
			this.checkMaksettu.Checked = true;
			this.checkMaksettu.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkMaksettu.Location = new System.Drawing.Point(6, 87);
			this.checkMaksettu.Name = "checkMaksettu";
			this.checkMaksettu.Size = new System.Drawing.Size(124, 18);
			this.checkMaksettu.TabIndex = 7;
			this.checkMaksettu.Text = "maksettu";
			this.checkMaksettu.UseVisualStyleBackColor = true;
			this.checkMaksettu.CheckedChanged += new System.EventHandler(this.CheckMaksettuCheckedChanged);
			// 
			// labelValiviiva
			// 
			this.labelValiviiva.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelValiviiva.Location = new System.Drawing.Point(253, 18);
			this.labelValiviiva.Name = "labelValiviiva";
			this.labelValiviiva.Size = new System.Drawing.Size(12, 18);
			this.labelValiviiva.TabIndex = 6;
			this.labelValiviiva.Text = "-";
			this.labelValiviiva.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// datePaattyen
			// 
			this.datePaattyen.CustomFormat = "";
			this.datePaattyen.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePaattyen.Location = new System.Drawing.Point(272, 17);
			this.datePaattyen.Name = "datePaattyen";
			this.datePaattyen.Size = new System.Drawing.Size(110, 20);
			this.datePaattyen.TabIndex = 5;
			// 
			// dateAlkaen
			// 
			this.dateAlkaen.CustomFormat = "";
			this.dateAlkaen.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateAlkaen.Location = new System.Drawing.Point(136, 17);
			this.dateAlkaen.Name = "dateAlkaen";
			this.dateAlkaen.Size = new System.Drawing.Size(110, 20);
			this.dateAlkaen.TabIndex = 4;
			// 
			// radioErapaiva
			// 
			this.radioErapaiva.Checked = true;
			this.radioErapaiva.Location = new System.Drawing.Point(6, 63);
			this.radioErapaiva.Name = "radioErapaiva";
			this.radioErapaiva.Size = new System.Drawing.Size(124, 18);
			this.radioErapaiva.TabIndex = 3;
			this.radioErapaiva.TabStop = true;
			this.radioErapaiva.Text = "erapaiva";
			this.radioErapaiva.UseVisualStyleBackColor = true;
			// 
			// radioPaivamaara
			// 
			this.radioPaivamaara.Location = new System.Drawing.Point(6, 41);
			this.radioPaivamaara.Name = "radioPaivamaara";
			this.radioPaivamaara.Size = new System.Drawing.Size(124, 18);
			this.radioPaivamaara.TabIndex = 2;
			this.radioPaivamaara.Text = "paivamaara";
			this.radioPaivamaara.UseVisualStyleBackColor = true;
			// 
			// buttonHaku
			// 
			this.buttonHaku.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.buttonHaku.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonHaku.Location = new System.Drawing.Point(264, 92);
			this.buttonHaku.Name = "buttonHaku";
			this.buttonHaku.Size = new System.Drawing.Size(119, 36);
			this.buttonHaku.TabIndex = 1;
			this.buttonHaku.Text = "hae";
			this.buttonHaku.UseVisualStyleBackColor = false;
			this.buttonHaku.Click += new System.EventHandler(this.ButtonHakuClick);
			// 
			// checkAikavali
			// 
			this.checkAikavali.Location = new System.Drawing.Point(6, 19);
			this.checkAikavali.Name = "checkAikavali";
			this.checkAikavali.Size = new System.Drawing.Size(124, 18);
			this.checkAikavali.TabIndex = 0;
			this.checkAikavali.Text = "hae aikavalilta";
			this.checkAikavali.UseVisualStyleBackColor = true;
			// 
			// buttonSulje
			// 
			this.buttonSulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSulje.Location = new System.Drawing.Point(551, 394);
			this.buttonSulje.Name = "buttonSulje";
			this.buttonSulje.Size = new System.Drawing.Size(119, 36);
			this.buttonSulje.TabIndex = 2;
			this.buttonSulje.Text = "sulje";
			this.buttonSulje.UseVisualStyleBackColor = false;
			this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljeClick);
			// 
			// buttonNayta
			// 
			this.buttonNayta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNayta.BackColor = System.Drawing.Color.Lime;
			this.buttonNayta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonNayta.Location = new System.Drawing.Point(551, 352);
			this.buttonNayta.Name = "buttonNayta";
			this.buttonNayta.Size = new System.Drawing.Size(119, 36);
			this.buttonNayta.TabIndex = 3;
			this.buttonNayta.Text = "nayta";
			this.buttonNayta.UseVisualStyleBackColor = false;
			this.buttonNayta.Click += new System.EventHandler(this.ButtonNaytaClick);
			// 
			// groupValitut
			// 
			this.groupValitut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupValitut.BackColor = System.Drawing.Color.Lavender;
			this.groupValitut.Controls.Add(this.buttonPoista);
			this.groupValitut.Controls.Add(this.buttonMaksetuksi);
			this.groupValitut.Location = new System.Drawing.Point(409, 294);
			this.groupValitut.Name = "groupValitut";
			this.groupValitut.Size = new System.Drawing.Size(136, 81);
			this.groupValitut.TabIndex = 4;
			this.groupValitut.TabStop = false;
			this.groupValitut.Text = "toiminnot valituille";
			// 
			// buttonPoista
			// 
			this.buttonPoista.BackColor = System.Drawing.Color.Red;
			this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPoista.Location = new System.Drawing.Point(9, 48);
			this.buttonPoista.Name = "buttonPoista";
			this.buttonPoista.Size = new System.Drawing.Size(119, 23);
			this.buttonPoista.TabIndex = 1;
			this.buttonPoista.Text = "poista";
			this.buttonPoista.UseVisualStyleBackColor = false;
			this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaClick);
			// 
			// buttonMaksetuksi
			// 
			this.buttonMaksetuksi.Location = new System.Drawing.Point(9, 19);
			this.buttonMaksetuksi.Name = "buttonMaksetuksi";
			this.buttonMaksetuksi.Size = new System.Drawing.Size(119, 23);
			this.buttonMaksetuksi.TabIndex = 0;
			this.buttonMaksetuksi.Text = "merkitse maksetuksi";
			this.buttonMaksetuksi.UseVisualStyleBackColor = true;
			this.buttonMaksetuksi.Click += new System.EventHandler(this.ButtonMaksetuksiClick);
			// 
			// buttonValitseKaikki
			// 
			this.buttonValitseKaikki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonValitseKaikki.Location = new System.Drawing.Point(551, 294);
			this.buttonValitseKaikki.Name = "buttonValitseKaikki";
			this.buttonValitseKaikki.Size = new System.Drawing.Size(119, 23);
			this.buttonValitseKaikki.TabIndex = 5;
			this.buttonValitseKaikki.Text = "valitse kaikki";
			this.buttonValitseKaikki.UseVisualStyleBackColor = true;
			this.buttonValitseKaikki.Click += new System.EventHandler(this.ButtonValitseKaikkiClick);
			// 
			// buttonPoistaValinnat
			// 
			this.buttonPoistaValinnat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPoistaValinnat.Location = new System.Drawing.Point(551, 323);
			this.buttonPoistaValinnat.Name = "buttonPoistaValinnat";
			this.buttonPoistaValinnat.Size = new System.Drawing.Size(119, 23);
			this.buttonPoistaValinnat.TabIndex = 6;
			this.buttonPoistaValinnat.Text = "poista valinnat";
			this.buttonPoistaValinnat.UseVisualStyleBackColor = true;
			this.buttonPoistaValinnat.Click += new System.EventHandler(this.ButtonPoistaValinnatClick);
			// 
			// labelMaksettavaaInfo
			// 
			this.labelMaksettavaaInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelMaksettavaaInfo.Location = new System.Drawing.Point(409, 384);
			this.labelMaksettavaaInfo.Name = "labelMaksettavaaInfo";
			this.labelMaksettavaaInfo.Size = new System.Drawing.Size(136, 23);
			this.labelMaksettavaaInfo.TabIndex = 1;
			this.labelMaksettavaaInfo.Text = "maksettavaa";
			this.labelMaksettavaaInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMaksettavaaArvo
			// 
			this.labelMaksettavaaArvo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelMaksettavaaArvo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMaksettavaaArvo.Location = new System.Drawing.Point(409, 407);
			this.labelMaksettavaaArvo.Name = "labelMaksettavaaArvo";
			this.labelMaksettavaaArvo.Size = new System.Drawing.Size(136, 23);
			this.labelMaksettavaaArvo.TabIndex = 2;
			this.labelMaksettavaaArvo.Text = "0,00 €";
			this.labelMaksettavaaArvo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Ostohakulomake
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(682, 442);
			this.Controls.Add(this.labelMaksettavaaInfo);
			this.Controls.Add(this.labelMaksettavaaArvo);
			this.Controls.Add(this.buttonPoistaValinnat);
			this.Controls.Add(this.buttonValitseKaikki);
			this.Controls.Add(this.groupValitut);
			this.Controls.Add(this.buttonNayta);
			this.Controls.Add(this.buttonSulje);
			this.Controls.Add(this.groupHaku);
			this.Controls.Add(this.dataGridView1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(698, 360);
			this.Name = "Ostohakulomake";
			this.Text = "Ostohakulomake";
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.groupHaku.ResumeLayout(false);
			this.groupHaku.PerformLayout();
			this.groupValitut.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.Button buttonPoista;
		private System.Windows.Forms.DateTimePicker datePaattyen;
		private System.Windows.Forms.Label labelMaksettavaaInfo;
		private System.Windows.Forms.Label labelMaksettavaaArvo;
		private System.Windows.Forms.CheckBox checkMaksettu;
		private System.Windows.Forms.ComboBox comboMaksettu;
		private System.Windows.Forms.Label labelValiviiva;
		private System.Windows.Forms.DateTimePicker dateAlkaen;
		private System.Windows.Forms.RadioButton radioPaivamaara;
		private System.Windows.Forms.RadioButton radioErapaiva;
		private System.Windows.Forms.CheckBox checkAikavali;
		private System.Windows.Forms.Button buttonHaku;
		private System.Windows.Forms.Button buttonMaksetuksi;
		private System.Windows.Forms.GroupBox groupHaku;
		private System.Windows.Forms.Button buttonPoistaValinnat;
		private System.Windows.Forms.Button buttonValitseKaikki;
		private System.Windows.Forms.GroupBox groupValitut;
		private System.Windows.Forms.Button buttonNayta;
		private System.Windows.Forms.Button buttonSulje;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.TextBox textHaku;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOlio;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPaiva;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnErapaiva;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnViitenro;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSumma;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaksettu;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSaaja;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnValinta;
	}
}
