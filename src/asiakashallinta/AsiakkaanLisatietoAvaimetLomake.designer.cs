namespace asiakashallinta
{
	partial class AsiakkaanLisatietoAvaimetLomake
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.TextBox textNimi;
		private System.Windows.Forms.Label labelNimi;
		private System.Windows.Forms.ComboBox comboTyyppi;
		private System.Windows.Forms.Button buttonLisaa;
		private System.Windows.Forms.Button buttonTallenna;
		private System.Windows.Forms.Button buttonSulje;
		private System.Windows.Forms.Button buttonPoista;
		private System.Windows.Forms.RadioButton radioYleinen;
		private System.Windows.Forms.RadioButton radioErikois;
		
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
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.textNimi = new System.Windows.Forms.TextBox();
			this.labelNimi = new System.Windows.Forms.Label();
			this.comboTyyppi = new System.Windows.Forms.ComboBox();
			this.buttonLisaa = new System.Windows.Forms.Button();
			this.buttonTallenna = new System.Windows.Forms.Button();
			this.buttonSulje = new System.Windows.Forms.Button();
			this.buttonPoista = new System.Windows.Forms.Button();
			this.radioYleinen = new System.Windows.Forms.RadioButton();
			this.radioErikois = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			            | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right));
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(12, 12);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(204, 238);
			this.listBox1.Sorted = true;
			this.listBox1.TabIndex = 0;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1SelectedIndexChanged);
			// 
			// textNimi
			// 
			this.textNimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textNimi.Location = new System.Drawing.Point(222, 38);
			this.textNimi.Name = "textNimi";
			this.textNimi.Size = new System.Drawing.Size(192, 20);
			this.textNimi.TabIndex = 1;
			// 
			// labelNimi
			// 
			this.labelNimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelNimi.Location = new System.Drawing.Point(222, 12);
			this.labelNimi.Name = "labelNimi";
			this.labelNimi.Size = new System.Drawing.Size(192, 23);
			this.labelNimi.TabIndex = 2;
			this.labelNimi.Text = "nimi";
			this.labelNimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboTyyppi
			// 
			this.comboTyyppi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboTyyppi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTyyppi.Enabled = false;
			this.comboTyyppi.FormattingEnabled = true;
			this.comboTyyppi.Location = new System.Drawing.Point(222, 116);
			this.comboTyyppi.Name = "comboTyyppi";
			this.comboTyyppi.Size = new System.Drawing.Size(192, 21);
			this.comboTyyppi.Sorted = true;
			this.comboTyyppi.TabIndex = 4;
			// 
			// buttonLisaa
			// 
			this.buttonLisaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLisaa.BackColor = System.Drawing.Color.Yellow;
			this.buttonLisaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonLisaa.Location = new System.Drawing.Point(284, 228);
			this.buttonLisaa.Name = "buttonLisaa";
			this.buttonLisaa.Size = new System.Drawing.Size(130, 35);
			this.buttonLisaa.TabIndex = 5;
			this.buttonLisaa.Text = "lisaa uutena";
			this.buttonLisaa.UseVisualStyleBackColor = false;
			this.buttonLisaa.Click += new System.EventHandler(this.ButtonLisaaClick);
			// 
			// buttonTallenna
			// 
			this.buttonTallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
			this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonTallenna.Location = new System.Drawing.Point(148, 269);
			this.buttonTallenna.Name = "buttonTallenna";
			this.buttonTallenna.Size = new System.Drawing.Size(130, 35);
			this.buttonTallenna.TabIndex = 6;
			this.buttonTallenna.Text = "tallenna";
			this.buttonTallenna.UseVisualStyleBackColor = false;
			this.buttonTallenna.Click += new System.EventHandler(this.ButtonTallennaClick);
			// 
			// buttonSulje
			// 
			this.buttonSulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
			this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSulje.Location = new System.Drawing.Point(284, 269);
			this.buttonSulje.Name = "buttonSulje";
			this.buttonSulje.Size = new System.Drawing.Size(130, 35);
			this.buttonSulje.TabIndex = 7;
			this.buttonSulje.Text = "sulje";
			this.buttonSulje.UseVisualStyleBackColor = false;
			this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljeClick);
			// 
			// buttonPoista
			// 
			this.buttonPoista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPoista.BackColor = System.Drawing.Color.Red;
			this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPoista.Location = new System.Drawing.Point(12, 269);
			this.buttonPoista.Name = "buttonPoista";
			this.buttonPoista.Size = new System.Drawing.Size(130, 35);
			this.buttonPoista.TabIndex = 8;
			this.buttonPoista.Text = "poista";
			this.buttonPoista.UseVisualStyleBackColor = false;
			this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaClick);
			// 
			// radioYleinen
			// 
			this.radioYleinen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioYleinen.Checked = true;
			this.radioYleinen.Location = new System.Drawing.Point(222, 64);
			this.radioYleinen.Name = "radioYleinen";
			this.radioYleinen.Size = new System.Drawing.Size(192, 20);
			this.radioYleinen.TabIndex = 9;
			this.radioYleinen.TabStop = true;
			this.radioYleinen.Text = "yleinen";
			this.radioYleinen.UseVisualStyleBackColor = true;
			// 
			// radioErikois
			// 
			this.radioErikois.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioErikois.Location = new System.Drawing.Point(222, 90);
			this.radioErikois.Name = "radioErikois";
			this.radioErikois.Size = new System.Drawing.Size(192, 20);
			this.radioErikois.TabIndex = 10;
			this.radioErikois.Text = "erikois";
			this.radioErikois.UseVisualStyleBackColor = true;
			this.radioErikois.CheckedChanged += new System.EventHandler(this.RadioErikoisCheckedChanged);
			// 
			// AsiakkaanLisatietoAvaimetLomake
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(426, 316);
			this.Controls.Add(this.radioErikois);
			this.Controls.Add(this.radioYleinen);
			this.Controls.Add(this.buttonPoista);
			this.Controls.Add(this.buttonSulje);
			this.Controls.Add(this.buttonTallenna);
			this.Controls.Add(this.buttonLisaa);
			this.Controls.Add(this.comboTyyppi);
			this.Controls.Add(this.labelNimi);
			this.Controls.Add(this.textNimi);
			this.Controls.Add(this.listBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(442, 354);
			this.Name = "AsiakkaanLisatietoAvaimetLomake";
			this.Text = "AsiakkaanLisatietoAvaimetLomake";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
