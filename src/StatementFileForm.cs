/*
 * Lets the user pick a delimited text file, turns each row after the header into an
 * asiakashallinta.Pankkitapahtuma and opens StatementForm2 with them. The header row gives a field
 * name for each column. Each later row is split with the delimiter chosen in comboBoxEroitin, and
 * each non-empty cell is stored by its column's header name. ButtonValitseClick must set the path
 * and enable the read button before ButtonLueClick can run. When LicenseForm.Module3Unrestricted
 * is false, the file controls are hidden, so no file can be chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net;

public class StatementFileForm : CascadingForm  {
	private static readonly ILog log = LogManager.GetLogger(typeof(StatementFileForm));
	/// <summary>
	/// The order matches the three combo items added in paivitaTekstit, so SelectedIndex 0, 1 and 2
	/// pick ';', tab and ',' in turn.
	/// </summary>
	private static readonly Char[] sarakeEroitin = {';', '\t', ','};
	
	private System.ComponentModel.IContainer components;
	private Label labelOhje;
	private Label labelTiedosto;
	private Button buttonLue;
	private TextBox textBoxTiedosto;
	private ComboBox comboBoxEroitin;
	private Label labelEroitin;
	private Button buttonValitse;
	
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	private void InitializeComponent() {
		this.buttonValitse = new System.Windows.Forms.Button();
		this.labelEroitin = new System.Windows.Forms.Label();
		this.comboBoxEroitin = new System.Windows.Forms.ComboBox();
		this.textBoxTiedosto = new System.Windows.Forms.TextBox();
		this.buttonLue = new System.Windows.Forms.Button();
		this.labelTiedosto = new System.Windows.Forms.Label();
		this.labelOhje = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// buttonValitse
		// 
		this.buttonValitse.Location = new System.Drawing.Point(197, 129);
		this.buttonValitse.Name = "buttonValitse";
		this.buttonValitse.Size = new System.Drawing.Size(75, 23);
		this.buttonValitse.TabIndex = 0;
		this.buttonValitse.Text = "valitse";
		this.buttonValitse.UseVisualStyleBackColor = true;
		this.buttonValitse.Click += new System.EventHandler(this.ButtonValitseClick);
		// 
		// labelEroitin
		// 
		this.labelEroitin.Location = new System.Drawing.Point(12, 177);
		this.labelEroitin.Name = "labelEroitin";
		this.labelEroitin.Size = new System.Drawing.Size(260, 23);
		this.labelEroitin.TabIndex = 2;
		this.labelEroitin.Text = "eroitin";
		this.labelEroitin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// comboBoxEroitin
		// 
		this.comboBoxEroitin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBoxEroitin.FormattingEnabled = true;
		this.comboBoxEroitin.Location = new System.Drawing.Point(12, 203);
		this.comboBoxEroitin.Name = "comboBoxEroitin";
		this.comboBoxEroitin.Size = new System.Drawing.Size(107, 21);
		this.comboBoxEroitin.TabIndex = 3;
		// 
		// textBoxTiedosto
		// 
		this.textBoxTiedosto.Location = new System.Drawing.Point(12, 131);
		this.textBoxTiedosto.Name = "textBoxTiedosto";
		this.textBoxTiedosto.ReadOnly = true;
		this.textBoxTiedosto.Size = new System.Drawing.Size(179, 20);
		this.textBoxTiedosto.TabIndex = 4;
		// 
		// buttonLue
		// 
		this.buttonLue.Enabled = false;
		this.buttonLue.Location = new System.Drawing.Point(12, 251);
		this.buttonLue.Name = "buttonLue";
		this.buttonLue.Size = new System.Drawing.Size(260, 29);
		this.buttonLue.TabIndex = 5;
		this.buttonLue.Text = "lue";
		this.buttonLue.UseVisualStyleBackColor = true;
		this.buttonLue.Click += new System.EventHandler(this.ButtonLueClick);
		// 
		// labelTiedosto
		// 
		this.labelTiedosto.Location = new System.Drawing.Point(12, 105);
		this.labelTiedosto.Name = "labelTiedosto";
		this.labelTiedosto.Size = new System.Drawing.Size(260, 23);
		this.labelTiedosto.TabIndex = 6;
		this.labelTiedosto.Text = "tiedosto";
		this.labelTiedosto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// labelOhje
		// 
		this.labelOhje.Location = new System.Drawing.Point(12, 9);
		this.labelOhje.Name = "labelOhje";
		this.labelOhje.Size = new System.Drawing.Size(260, 96);
		this.labelOhje.TabIndex = 7;
		this.labelOhje.Text = "ohje";
		// 
		// KonekTiedostolomake
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(288, 292);
		this.Controls.Add(this.labelOhje);
		this.Controls.Add(this.buttonLue);
		this.Controls.Add(this.textBoxTiedosto);
		this.Controls.Add(this.comboBoxEroitin);
		this.Controls.Add(this.labelEroitin);
		this.Controls.Add(this.buttonValitse);
		this.Controls.Add(this.labelTiedosto);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "KonekTiedostolomake";
		this.Text = "KonekTiedostolomake";
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
	public StatementFileForm() {
		InitializeComponent();
		paivitaTekstit();
	}
	
	private void paivitaTekstit() {
		this.Text = Language.Translate("KonekTiedostolomake", "form_otsikko");
		labelTiedosto.Text = Language.Translate("KonekTiedostolomake", "label_tiedosto");
		labelEroitin.Text = Language.Translate("KonekTiedostolomake", "label_erotin");
		buttonValitse.Text = Language.Translate("KonekTiedostolomake", "button_valitse");
		buttonLue.Text = Language.Translate("KonekTiedostolomake", "button_lue");
		
		// With the module restricted, only the instruction label and the still-disabled read
		// button stay visible.
		if(!LicenseForm.Module3Unrestricted) {
			labelOhje.Text = Language.Translate("KonekTiedostolomake", "label_ohje_mainos");
			
			labelTiedosto.Visible = false;
			labelEroitin.Visible = false;
			textBoxTiedosto.Visible = false;
			buttonValitse.Visible = false;
			comboBoxEroitin.Visible = false;
		} else {
			labelOhje.Text = Language.Translate("KonekTiedostolomake", "label_ohje");
		}
		
		comboBoxEroitin.Items.Add(Language.Translate("KonekTiedostolomake", "erotin_puolipiste"));
		comboBoxEroitin.Items.Add(Language.Translate("KonekTiedostolomake", "erotin_sarkain"));
		comboBoxEroitin.Items.Add(Language.Translate("KonekTiedostolomake", "erotin_pilkku"));
		// Index 0 makes ';' the default delimiter.
		comboBoxEroitin.SelectedIndex = 0;
	}
	
	/// <summary>
	/// Opens the result form and closes this one only when no exception occurred and at least one
	/// row was kept; otherwise this form stays open.
	/// </summary>
	void ButtonLueClick(object sender, EventArgs e) {
		List<asiakashallinta.Pankkitapahtuma> list = new List<asiakashallinta.Pankkitapahtuma>();
		bool virhe = false;
		
		// rivilaskuri alkaa ykkösestä
		Int32 rivin_numero = 1;
		
		// -1: ei virhettä
		// 0: nimi
		// 1: paiva
		// 2: viite
		// 3: summa
		Int32 virheen_saraketyyppi = -1;
		
		try {
			using(TextReader tr = new StreamReader(textBoxTiedosto.Text)) {
				String rivi;
				String[] sarakkeet;
				String[] pv;
				
				rivi = tr.ReadLine();
				
				// An empty file is reported with row number 1 through the general message.
				if(rivi == null) {
					throw new Exception("Tyhjä tiedosto.");
				}
				
				// The header cells are compared exactly, without trimming, against the four field
				// names below.
				sarakkeet = rivi.Split(sarakeEroitin[comboBoxEroitin.SelectedIndex]);
				rivi = tr.ReadLine();
				
				while(rivi != null) {
					rivin_numero++;
					asiakashallinta.Pankkitapahtuma PT = new asiakashallinta.Pankkitapahtuma();
					// Cells are matched to header cells by position, so cell i always uses header
					// cell i.
					String[] rivin_sarakkeet = rivi.Split(sarakeEroitin[comboBoxEroitin.SelectedIndex]);
					for(Int32 i = 0; i < rivin_sarakkeet.Length; i++) {
						String s = rivin_sarakkeet[i].Trim();
						
						// This is reset for each cell, so the catch block reports the kind of cell
						// that failed; empty cells leave it at -1.
						virheen_saraketyyppi = -1;
						
						// Empty cells are skipped and their field keeps its default, but a
						// non-empty cell under an unknown header name stops the whole read.
						if(s.Length > 0 && sarakkeet[i].Length > 0) {
							if(sarakkeet[i] == "nimi") {
								virheen_saraketyyppi = 0;
								PT.Saaja_maksaja_nimi = s;
							} else if(sarakkeet[i] == "paiva") {
								virheen_saraketyyppi = 1;
								
								s = s.Replace(" ", "");
								// The parts are read as day, month and year in that order; fewer
								// than three parts or an invalid day throws and is reported with
								// the date message.
								pv = s.Split('.');
								
								DateTime dt = new DateTime(Convert.ToInt32(pv[2]), Convert.ToInt32(pv[1]),
									Convert.ToInt32(pv[0]));
								
								PT.Kirjauspaiva = dt;
								PT.Arvopaiva = dt;
								PT.Maksupaiva = dt;
							} else if(sarakkeet[i] == "viite") {
								virheen_saraketyyppi = 2;
								s = s.Replace(" ", "");
								
								PT.Viite = s;
							} else if(sarakkeet[i] == "summa") {
								virheen_saraketyyppi = 3;
								
								s = s.Replace(" ", "");
								
								PT.Tapahtuman_rahamaara = Convert.ToDouble(s);
							}
							else {
								throw new Exception(String.Format(Language.Translate("KonekTiedostolomake",
									"virhe_tuntematon"), sarakkeet[i]));
							}
						}
					}
					
					// Only rows with a positive amount are kept; rows with zero, negative or
					// missing amounts are dropped without a message.
					if(PT.Tapahtuman_rahamaara > 0.0) {
						list.Add(PT);
					}
					
					rivi = tr.ReadLine();
				}
			}
		}
		catch(Exception ex) {
			virhe = true;
			log.Error(ex.ToString());
			
			String viesti;
			
			// Only date and amount failures get their own messages. Every other failure uses the
			// general one, and all three include the row number and the exception text.
			if(virheen_saraketyyppi == 1) {
				viesti = String.Format(Language.Translate("KonekTiedostolomake", "virhe_paiva"),
					rivin_numero, ex.Message);
			} else if(virheen_saraketyyppi == 3) {
				viesti = String.Format(Language.Translate("KonekTiedostolomake", "virhe_summa"),
					rivin_numero, ex.Message);
			} else {
				viesti = String.Format(Language.Translate("KonekTiedostolomake", "virhe_yleinen"),
					rivin_numero, ex.Message);
			}
			
			MessageBox.Show(viesti);
		}
		
		if(!virhe) {
			// If parsing succeeded but no row had a positive amount, nothing is shown and the form
			// stays open.
			if(list.Count > 0) {
				var frm = new StatementForm2(list);
				frm.MdiParent = this.MdiParent;
				frm.ShowCascaded();
				Close();
				
				return;
			}
		}
	}
	
	void ButtonValitseClick(object sender, EventArgs e) {
		// The refresh timer is paused while the modal dialog is open and is resumed whether or not
		// a file was picked.
		SessionRecovery.Instance.SuspendRefreshTimer();
		var ofd = new OpenFileDialog();
		ofd.RestoreDirectory = true;
		ofd.Filter = "Csv-tiedostot (*.csv)|*.csv|Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
		
		if(ofd.ShowDialog() == DialogResult.OK) {
			textBoxTiedosto.Text = ofd.FileName;
			buttonLue.Enabled = true;
		}
		SessionRecovery.Instance.ResumeRefreshTimer();
	}
}
