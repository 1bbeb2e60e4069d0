using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Stock levels of the given branches: one row per product kept in stock, one column per branch
/// and their total. A delivery (a positive amount) or a correction (a negative one) of the selected
/// product at a branch is booked as a stock event through StockOperations.RecordStockChange.
/// </summary>
public class VarastonHallintaLomake : CascadingForm
{
	private List<Toimipiste> toimipisteet;
	private List<Tuote> tuotteet = new List<Tuote>();
	private List<Varasto> varastot = new List<Varasto>();

	private DataGridView dataGridView1;
	private GroupBox groupKirjaus;
	private Label labelToimipiste;
	private ComboBox comboToimipiste;
	private Label labelMaara;
	private NumericUpDown numericMaara;
	private Label labelHinta;
	private TextBox textHinta;
	private Label labelSelite;
	private TextBox textSelite;
	private Button buttonKirjaa;
	private Button buttonSulje;

	public VarastonHallintaLomake(List<Toimipiste> toimipisteet)
	{
		this.toimipisteet = toimipisteet;
		InitializeComponent();
		// Column 0 holds the product id, 1 its name, then one column per branch and the total.
		dataGridView1.ColumnCount = toimipisteet.Count + 3;
		// Column names are set by index, so ColumnCount must already be set above.
		paivitaTekstit();
		foreach (Toimipiste tp in toimipisteet)
		{
			comboToimipiste.Items.Add(tp);
		}
		// The caller opens the form only with at least one branch.
		comboToimipiste.SelectedIndex = 0;
		haeTietokannasta();
		naytaVarastot();
	}

	private void InitializeComponent()
	{
		this.dataGridView1 = new System.Windows.Forms.DataGridView();
		this.groupKirjaus = new System.Windows.Forms.GroupBox();
		this.labelToimipiste = new System.Windows.Forms.Label();
		this.comboToimipiste = new System.Windows.Forms.ComboBox();
		this.labelMaara = new System.Windows.Forms.Label();
		this.numericMaara = new System.Windows.Forms.NumericUpDown();
		this.labelHinta = new System.Windows.Forms.Label();
		this.textHinta = new System.Windows.Forms.TextBox();
		this.labelSelite = new System.Windows.Forms.Label();
		this.textSelite = new System.Windows.Forms.TextBox();
		this.buttonKirjaa = new System.Windows.Forms.Button();
		this.buttonSulje = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.numericMaara)).BeginInit();
		this.groupKirjaus.SuspendLayout();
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
		this.dataGridView1.Size = new System.Drawing.Size(600, 300);
		this.dataGridView1.TabIndex = 1;
		// 
		// groupKirjaus
		// 
		this.groupKirjaus.Controls.Add(this.labelToimipiste);
		this.groupKirjaus.Controls.Add(this.comboToimipiste);
		this.groupKirjaus.Controls.Add(this.labelMaara);
		this.groupKirjaus.Controls.Add(this.numericMaara);
		this.groupKirjaus.Controls.Add(this.labelHinta);
		this.groupKirjaus.Controls.Add(this.textHinta);
		this.groupKirjaus.Controls.Add(this.labelSelite);
		this.groupKirjaus.Controls.Add(this.textSelite);
		this.groupKirjaus.Controls.Add(this.buttonKirjaa);
		this.groupKirjaus.Location = new System.Drawing.Point(12, 318);
		this.groupKirjaus.Name = "groupKirjaus";
		this.groupKirjaus.Size = new System.Drawing.Size(600, 100);
		this.groupKirjaus.TabIndex = 2;
		this.groupKirjaus.TabStop = false;
		this.groupKirjaus.Text = "kirjaus";
		// 
		// labelToimipiste
		// 
		this.labelToimipiste.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelToimipiste.Location = new System.Drawing.Point(6, 22);
		this.labelToimipiste.Name = "labelToimipiste";
		this.labelToimipiste.Size = new System.Drawing.Size(100, 23);
		this.labelToimipiste.Text = "toimipiste";
		// 
		// comboToimipiste
		// 
		this.comboToimipiste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboToimipiste.Location = new System.Drawing.Point(112, 19);
		this.comboToimipiste.Name = "comboToimipiste";
		this.comboToimipiste.Size = new System.Drawing.Size(180, 21);
		this.comboToimipiste.TabIndex = 3;
		// 
		// labelMaara
		// 
		this.labelMaara.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelMaara.Location = new System.Drawing.Point(6, 48);
		this.labelMaara.Name = "labelMaara";
		this.labelMaara.Size = new System.Drawing.Size(100, 23);
		this.labelMaara.Text = "maara";
		// 
		// numericMaara
		// 
		this.numericMaara.Location = new System.Drawing.Point(112, 46);
		this.numericMaara.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
		this.numericMaara.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
		this.numericMaara.Name = "numericMaara";
		this.numericMaara.Size = new System.Drawing.Size(180, 20);
		this.numericMaara.TabIndex = 4;
		this.numericMaara.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
		// 
		// labelHinta
		// 
		this.labelHinta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelHinta.Location = new System.Drawing.Point(306, 22);
		this.labelHinta.Name = "labelHinta";
		this.labelHinta.Size = new System.Drawing.Size(80, 23);
		this.labelHinta.Text = "hinta";
		// 
		// textHinta
		// 
		this.textHinta.Location = new System.Drawing.Point(392, 19);
		this.textHinta.Name = "textHinta";
		this.textHinta.Size = new System.Drawing.Size(200, 20);
		this.textHinta.TabIndex = 5;
		this.textHinta.Text = "0";
		// 
		// labelSelite
		// 
		this.labelSelite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelSelite.Location = new System.Drawing.Point(306, 48);
		this.labelSelite.Name = "labelSelite";
		this.labelSelite.Size = new System.Drawing.Size(80, 23);
		this.labelSelite.Text = "selite";
		// 
		// textSelite
		// 
		this.textSelite.Location = new System.Drawing.Point(392, 46);
		this.textSelite.MaxLength = 255;
		this.textSelite.Name = "textSelite";
		this.textSelite.Size = new System.Drawing.Size(200, 20);
		this.textSelite.TabIndex = 6;
		// 
		// buttonKirjaa
		// 
		this.buttonKirjaa.BackColor = System.Drawing.Color.Lime;
		this.buttonKirjaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonKirjaa.Location = new System.Drawing.Point(112, 70);
		this.buttonKirjaa.Name = "buttonKirjaa";
		this.buttonKirjaa.Size = new System.Drawing.Size(180, 26);
		this.buttonKirjaa.TabIndex = 7;
		this.buttonKirjaa.Text = "kirjaa";
		this.buttonKirjaa.UseVisualStyleBackColor = false;
		this.buttonKirjaa.Click += new System.EventHandler(this.ButtonKirjaaPainettu);
		// 
		// buttonSulje
		// 
		this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
		this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonSulje.Location = new System.Drawing.Point(512, 428);
		this.buttonSulje.Name = "buttonSulje";
		this.buttonSulje.Size = new System.Drawing.Size(100, 30);
		this.buttonSulje.TabIndex = 8;
		this.buttonSulje.Text = "sulje";
		this.buttonSulje.UseVisualStyleBackColor = false;
		this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljePainettu);
		// 
		// Varastonhallintalomake
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(624, 470);
		this.Controls.Add(this.dataGridView1);
		this.Controls.Add(this.groupKirjaus);
		this.Controls.Add(this.buttonSulje);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "Varastonhallintalomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Varastonhallintalomake";
		((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.numericMaara)).EndInit();
		this.groupKirjaus.ResumeLayout(false);
		this.groupKirjaus.PerformLayout();
		this.ResumeLayout(false);
	}

	private void paivitaTekstit()
	{
		this.Text = Language.Translate("Varastonhallintalomake", "form_otsikko");
		this.groupKirjaus.Text = Language.Translate("Varastonhallintalomake", "group_kirjaus");
		this.labelToimipiste.Text = Language.Translate("Varastonhallintalomake", "label_toimipiste");
		this.labelMaara.Text = Language.Translate("Varastonhallintalomake", "label_maara");
		this.labelHinta.Text = Language.Translate("Varastonhallintalomake", "label_hinta");
		this.labelSelite.Text = Language.Translate("Varastonhallintalomake", "label_selite");
		this.buttonKirjaa.Text = Language.Translate("Varastonhallintalomake", "button_kirjaa");
		this.buttonSulje.Text = Language.Translate("Varastonhallintalomake", "button_sulje");

		// Hidden column 0 keeps the product id that the booking handler reads back from Cells[0].
		dataGridView1.Columns[0].Visible = false;
		dataGridView1.Columns[1].Name = Language.Translate("Varastonhallintalomake", "taulu_tuote");
		for (int i = 0; i < toimipisteet.Count; i++)
		{
			dataGridView1.Columns[i + 2].Name = toimipisteet[i].Nimi;
		}
		dataGridView1.Columns[toimipisteet.Count + 2].Name = Language.Translate("Varastonhallintalomake", "taulu_yhteensa");
	}

	private void haeTietokannasta()
	{
		// Cleared first so that reloading after each booking does not duplicate rows.
		tuotteet.Clear();
		try
		{
			// Intangible products (Aineellinen 0) have no stock.
			foreach (Tuote tuote in SessionManager.annaTuoteDAO().annaKaikki())
			{
				if (tuote.Poistettu != 1 && tuote.Aineellinen != 0)
				{
					tuotteet.Add(tuote);
				}
			}
			// If a load throws, the error is shown and the grid uses whatever was loaded; varastot
			// keeps its earlier list.
			varastot = SessionManager.annaVarastoDAO().annaKaikki();
		}
		catch (Exception e)
		{
			StockOperations.ShowError(e);
		}
		// Rows appear in name order, which the booking handler relies on to reselect a row by
		// index.
		tuotteet.Sort(delegate(Tuote t1, Tuote t2) { return t1.Nimi.CompareTo(t2.Nimi); });
	}

	private void naytaVarastot()
	{
		dataGridView1.Rows.Clear();
		foreach (Tuote tuote in tuotteet)
		{
			object[] rivi = new object[dataGridView1.ColumnCount];
			rivi[0] = tuote.Tuote_id;
			rivi[1] = tuote.Nimi;
			int yhteensa = 0;
			for (int i = 0; i < toimipisteet.Count; i++)
			{
				int maara = 0;
				foreach (Varasto v in varastot)
				{
					// Only the first non-deleted stock row per product and branch counts. A branch
					// with no row shows 0, e.g. 5 and 0 give a total of 5.
					if (v.Poistettu != 1 && v.Tuote_id == tuote.Tuote_id && v.Toimipiste_id == toimipisteet[i].Toimipiste_id)
					{
						maara = v.Varastossa;
						break;
					}
				}
				rivi[i + 2] = maara;
				yhteensa += maara;
			}
			rivi[toimipisteet.Count + 2] = yhteensa;
			dataGridView1.Rows.Add(rivi);
		}
	}

	void ButtonKirjaaPainettu(object sender, EventArgs e)
	{
		// With no product selected or a zero amount, there is nothing to book.
		if (dataGridView1.SelectedRows.Count == 0 || numericMaara.Value == 0)
		{
			return;
		}

		double hinta;
		try
		{
			hinta = AppHelpers.ConvertToDouble(textHinta.Text.Trim());
		}
		catch (Exception)
		{
			// An unparsable price turns red and nothing is booked. The colour is reset once the
			// price parses.
			this.textHinta.ForeColor = Color.Red;
			return;
		}
		this.textHinta.ForeColor = SystemColors.WindowText;

		// The index is taken before the reload. It still points at the same product only while the
		// product list is unchanged.
		int rivi = dataGridView1.SelectedRows[0].Index;
		Tuote tuote = Tuote.haeTuote(Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value), tuotteet);
		int tulos;
		try
		{
			// The amount stays within ±100000, so the cast to int cannot overflow.
			tulos = StockOperations.RecordStockChange(tuote, (Toimipiste)comboToimipiste.SelectedItem, null, null, null, null, (int)numericMaara.Value, textSelite.Text.Trim(), hinta, 0);
		}
		catch (Exception h)
		{
			StockOperations.ShowError(h);
			return;
		}
		// A withdrawal from a branch without the product or with too few of it is refused.
		if (tulos != 0)
		{
			Utils.MessageBoxExLib.MessageBoxEx mb = SessionManager.CreateMessageBox();
			mb.Caption = Language.Translate("Varastonhallinta", "varasto_virhe_otsikko");
			mb.Text = Language.Translate("Varastonhallinta", "varasto_virhe");
			mb.Show();
			return;
		}

		haeTietokannasta();
		naytaVarastot();
		// The same product stays selected for the next booking.
		dataGridView1.ClearSelection();
		if (rivi < dataGridView1.Rows.Count)
		{
			dataGridView1.Rows[rivi].Selected = true;
		}
	}

	void ButtonSuljePainettu(object sender, EventArgs e)
	{
		this.Close();
	}
}
