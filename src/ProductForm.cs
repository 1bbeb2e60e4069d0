/*
 * Windows Forms editor for products, driven by a TuoteHaku search control whose selection change
 * refills the fields through paivitaSisalto. Save writes the edited fields back to the selected
 * product, inserting it when its id is 0 or -1 and updating it otherwise. Add builds a new product
 * from the fields, saves it and passes it to the search control. Delete sets Poistettu to 1 on the
 * product and on each stock row with the same product id. The gross and net price boxes keep each
 * other in step through the VAT spinner, and a product count loaded at construction limits adding
 * in demo mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using log4net;
using System.Windows.Forms;
using asiakashallinta;

public class ProductForm : CascadingForm
{
	private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

	private Label labelNimi;
	private TextBox textNimi;
	private Label labelHinta;
	private TextBox textHinta;
	private Label labelLisatiedot;
	private TextBox textLisatiedot;
	private Button buttonPoista;
	private Button buttonTallenna;
	private Button buttonLisaa;
	private Button buttonSulje;
	private GroupBox groupTiedot;

	/// <summary>
	/// Normal text color of the price box, captured once so the red parse-error color can be undone
	/// later.
	/// </summary>
	private System.Drawing.Color tekstin_vari;

	private TuoteHaku tuoteHaku1;
	private Label labelTuotekoodi;
	private TextBox textTuotekoodi;
	private TextBox textViivakoodi;
	private Label labelViivakoodi;
	/// <summary>
	/// Product count loaded in the constructor, raised after a successful add and lowered after a
	/// delete; only the demo-limit check in ButtonLisaaPainettu reads it.
	/// </summary>
	private int tuotteita_yhteensa;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.TextBox textVerotonHinta;
	private System.Windows.Forms.Label label_veroton_hinta;
	private System.Windows.Forms.PictureBox pictureBox1;
	private System.Windows.Forms.RadioButton radio_aineellinen_0;
	private System.Windows.Forms.RadioButton radio_aineellinen_1;
	private System.Windows.Forms.RadioButton radio_aineellinen_2;
	private System.Windows.Forms.Label labelAlv;
	private System.Windows.Forms.NumericUpDown numericAlv;

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductForm));
		this.labelNimi = new System.Windows.Forms.Label();
		this.textNimi = new System.Windows.Forms.TextBox();
		this.labelHinta = new System.Windows.Forms.Label();
		this.textHinta = new System.Windows.Forms.TextBox();
		this.labelLisatiedot = new System.Windows.Forms.Label();
		this.textLisatiedot = new System.Windows.Forms.TextBox();
		this.buttonPoista = new System.Windows.Forms.Button();
		this.buttonTallenna = new System.Windows.Forms.Button();
		this.buttonLisaa = new System.Windows.Forms.Button();
		this.buttonSulje = new System.Windows.Forms.Button();
		this.groupTiedot = new System.Windows.Forms.GroupBox();
		this.labelViivakoodi = new System.Windows.Forms.Label();
		this.textViivakoodi = new System.Windows.Forms.TextBox();
		this.textTuotekoodi = new System.Windows.Forms.TextBox();
		this.labelTuotekoodi = new System.Windows.Forms.Label();
		this.textVerotonHinta = new System.Windows.Forms.TextBox();
		this.label_veroton_hinta = new System.Windows.Forms.Label();
		this.radio_aineellinen_2 = new System.Windows.Forms.RadioButton();
		this.radio_aineellinen_1 = new System.Windows.Forms.RadioButton();
		this.radio_aineellinen_0 = new System.Windows.Forms.RadioButton();
		this.numericAlv = new System.Windows.Forms.NumericUpDown();
		this.labelAlv = new System.Windows.Forms.Label();
		this.pictureBox1 = new System.Windows.Forms.PictureBox();
		this.tuoteHaku1 = new asiakashallinta.TuoteHaku();
		this.groupTiedot.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericAlv)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		this.SuspendLayout();
		// 
		// labelNimi
		// 
		this.labelNimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelNimi.Location = new System.Drawing.Point(6, 22);
		this.labelNimi.Name = "labelNimi";
		this.labelNimi.Size = new System.Drawing.Size(100, 23);
		this.labelNimi.TabIndex = 1;
		this.labelNimi.Text = "nimi";
		// 
		// textNimi
		// 
		this.textNimi.Location = new System.Drawing.Point(124, 19);
		this.textNimi.MaxLength = 100;
		this.textNimi.Name = "textNimi";
		this.textNimi.Size = new System.Drawing.Size(223, 20);
		this.textNimi.TabIndex = 4;
		// 
		// labelHinta
		// 
		this.labelHinta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelHinta.Location = new System.Drawing.Point(6, 94);
		this.labelHinta.Name = "labelHinta";
		this.labelHinta.Size = new System.Drawing.Size(100, 23);
		this.labelHinta.TabIndex = 3;
		this.labelHinta.Text = "hinta";
		// 
		// textHinta
		// 
		this.textHinta.Location = new System.Drawing.Point(124, 91);
		this.textHinta.Name = "textHinta";
		this.textHinta.Size = new System.Drawing.Size(224, 20);
		this.textHinta.TabIndex = 5;
		this.textHinta.TextChanged += new System.EventHandler(this.TextHintaTextChanged);
		// 
		// labelLisatiedot
		// 
		this.labelLisatiedot.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelLisatiedot.Location = new System.Drawing.Point(6, 169);
		this.labelLisatiedot.Name = "labelLisatiedot";
		this.labelLisatiedot.Size = new System.Drawing.Size(100, 23);
		this.labelLisatiedot.TabIndex = 6;
		this.labelLisatiedot.Text = "lisatiedot";
		// 
		// textLisatiedot
		// 
		this.textLisatiedot.Location = new System.Drawing.Point(124, 166);
		this.textLisatiedot.MaxLength = 2048;
		this.textLisatiedot.Multiline = true;
		this.textLisatiedot.Name = "textLisatiedot";
		this.textLisatiedot.Size = new System.Drawing.Size(223, 74);
		this.textLisatiedot.TabIndex = 6;
		// 
		// buttonPoista
		// 
		this.buttonPoista.BackColor = System.Drawing.Color.Red;
		this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonPoista.Location = new System.Drawing.Point(12, 409);
		this.buttonPoista.Name = "buttonPoista";
		this.buttonPoista.Size = new System.Drawing.Size(100, 30);
		this.buttonPoista.TabIndex = 7;
		this.buttonPoista.Text = "poista";
		this.buttonPoista.UseVisualStyleBackColor = false;
		this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaPainettu);
		// 
		// buttonTallenna
		// 
		this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
		this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonTallenna.Location = new System.Drawing.Point(265, 409);
		this.buttonTallenna.Name = "buttonTallenna";
		this.buttonTallenna.Size = new System.Drawing.Size(100, 30);
		this.buttonTallenna.TabIndex = 8;
		this.buttonTallenna.Text = "tallenna";
		this.buttonTallenna.UseVisualStyleBackColor = false;
		this.buttonTallenna.Click += new System.EventHandler(this.ButtonTallennaPainettu);
		// 
		// buttonLisaa
		// 
		this.buttonLisaa.BackColor = System.Drawing.Color.Yellow;
		this.buttonLisaa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonLisaa.Location = new System.Drawing.Point(12, 445);
		this.buttonLisaa.Name = "buttonLisaa";
		this.buttonLisaa.Size = new System.Drawing.Size(100, 30);
		this.buttonLisaa.TabIndex = 9;
		this.buttonLisaa.Text = "lisaa";
		this.buttonLisaa.UseVisualStyleBackColor = false;
		this.buttonLisaa.Click += new System.EventHandler(this.ButtonLisaaPainettu);
		// 
		// buttonSulje
		// 
		this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
		this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonSulje.Location = new System.Drawing.Point(265, 445);
		this.buttonSulje.Name = "buttonSulje";
		this.buttonSulje.Size = new System.Drawing.Size(100, 30);
		this.buttonSulje.TabIndex = 10;
		this.buttonSulje.Text = "sulje";
		this.buttonSulje.UseVisualStyleBackColor = false;
		this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljePainettu);
		// 
		// groupTiedot
		// 
		this.groupTiedot.BackColor = System.Drawing.Color.Lavender;
		this.groupTiedot.Controls.Add(this.labelViivakoodi);
		this.groupTiedot.Controls.Add(this.textViivakoodi);
		this.groupTiedot.Controls.Add(this.textTuotekoodi);
		this.groupTiedot.Controls.Add(this.labelTuotekoodi);
		this.groupTiedot.Controls.Add(this.textVerotonHinta);
		this.groupTiedot.Controls.Add(this.label_veroton_hinta);
		this.groupTiedot.Controls.Add(this.radio_aineellinen_2);
		this.groupTiedot.Controls.Add(this.radio_aineellinen_1);
		this.groupTiedot.Controls.Add(this.radio_aineellinen_0);
		this.groupTiedot.Controls.Add(this.numericAlv);
		this.groupTiedot.Controls.Add(this.labelAlv);
		this.groupTiedot.Controls.Add(this.textNimi);
		this.groupTiedot.Controls.Add(this.labelNimi);
		this.groupTiedot.Controls.Add(this.labelHinta);
		this.groupTiedot.Controls.Add(this.labelLisatiedot);
		this.groupTiedot.Controls.Add(this.textHinta);
		this.groupTiedot.Controls.Add(this.textLisatiedot);
		this.groupTiedot.Location = new System.Drawing.Point(12, 81);
		this.groupTiedot.Name = "groupTiedot";
		this.groupTiedot.Size = new System.Drawing.Size(353, 320);
		this.groupTiedot.TabIndex = 4;
		this.groupTiedot.TabStop = false;
		this.groupTiedot.Text = "tiedot";
		// 
		// labelViivakoodi
		// 
		this.labelViivakoodi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelViivakoodi.Location = new System.Drawing.Point(6, 69);
		this.labelViivakoodi.Name = "labelViivakoodi";
		this.labelViivakoodi.Size = new System.Drawing.Size(100, 23);
		this.labelViivakoodi.TabIndex = 18;
		this.labelViivakoodi.Text = "viivakoodi";
		// 
		// textViivakoodi
		// 
		this.textViivakoodi.Location = new System.Drawing.Point(125, 66);
		this.textViivakoodi.MaxLength = 100;
		this.textViivakoodi.Name = "textViivakoodi";
		this.textViivakoodi.Size = new System.Drawing.Size(223, 20);
		this.textViivakoodi.TabIndex = 17;
		// 
		// textTuotekoodi
		// 
		this.textTuotekoodi.Location = new System.Drawing.Point(124, 42);
		this.textTuotekoodi.MaxLength = 100;
		this.textTuotekoodi.Name = "textTuotekoodi";
		this.textTuotekoodi.Size = new System.Drawing.Size(223, 20);
		this.textTuotekoodi.TabIndex = 16;
		// 
		// labelTuotekoodi
		// 
		this.labelTuotekoodi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelTuotekoodi.Location = new System.Drawing.Point(6, 45);
		this.labelTuotekoodi.Name = "labelTuotekoodi";
		this.labelTuotekoodi.Size = new System.Drawing.Size(100, 23);
		this.labelTuotekoodi.TabIndex = 15;
		this.labelTuotekoodi.Text = "tuotekoodi";
		// 
		// textVerotonHinta
		// 
		this.textVerotonHinta.Location = new System.Drawing.Point(124, 114);
		this.textVerotonHinta.Name = "textVerotonHinta";
		this.textVerotonHinta.Size = new System.Drawing.Size(223, 20);
		this.textVerotonHinta.TabIndex = 14;
		this.textVerotonHinta.TextChanged += new System.EventHandler(this.TextVerotonHintaTextChanged);
		// 
		// label_veroton_hinta
		// 
		this.label_veroton_hinta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label_veroton_hinta.Location = new System.Drawing.Point(6, 117);
		this.label_veroton_hinta.Name = "label_veroton_hinta";
		this.label_veroton_hinta.Size = new System.Drawing.Size(100, 23);
		this.label_veroton_hinta.TabIndex = 13;
		this.label_veroton_hinta.Text = "veroton";
		// 
		// radio_aineellinen_2
		// 
		this.radio_aineellinen_2.Location = new System.Drawing.Point(124, 298);
		this.radio_aineellinen_2.Name = "radio_aineellinen_2";
		this.radio_aineellinen_2.Size = new System.Drawing.Size(223, 16);
		this.radio_aineellinen_2.TabIndex = 12;
		this.radio_aineellinen_2.Text = "Aineellinen 2";
		this.radio_aineellinen_2.UseVisualStyleBackColor = true;
		// 
		// radio_aineellinen_1
		// 
		this.radio_aineellinen_1.Checked = true;
		this.radio_aineellinen_1.Location = new System.Drawing.Point(124, 278);
		this.radio_aineellinen_1.Name = "radio_aineellinen_1";
		this.radio_aineellinen_1.Size = new System.Drawing.Size(223, 16);
		this.radio_aineellinen_1.TabIndex = 11;
		this.radio_aineellinen_1.TabStop = true;
		this.radio_aineellinen_1.Text = "Aineellinen 1";
		this.radio_aineellinen_1.UseVisualStyleBackColor = true;
		// 
		// radio_aineellinen_0
		// 
		this.radio_aineellinen_0.Location = new System.Drawing.Point(124, 244);
		this.radio_aineellinen_0.Name = "radio_aineellinen_0";
		this.radio_aineellinen_0.Size = new System.Drawing.Size(223, 32);
		this.radio_aineellinen_0.TabIndex = 10;
		this.radio_aineellinen_0.Text = "Aineellinen 0";
		this.radio_aineellinen_0.UseVisualStyleBackColor = true;
		// 
		// numericAlv
		// 
		this.numericAlv.Location = new System.Drawing.Point(124, 140);
		this.numericAlv.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
		this.numericAlv.Name = "numericAlv";
		this.numericAlv.Size = new System.Drawing.Size(223, 20);
		this.numericAlv.TabIndex = 9;
		// 
		// labelAlv
		// 
		this.labelAlv.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelAlv.Location = new System.Drawing.Point(6, 143);
		this.labelAlv.Name = "labelAlv";
		this.labelAlv.Size = new System.Drawing.Size(100, 23);
		this.labelAlv.TabIndex = 8;
		this.labelAlv.Text = "alv";
		// 
		// pictureBox1
		// 
		this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
		this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
		this.pictureBox1.Location = new System.Drawing.Point(345, 13);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new System.Drawing.Size(20, 20);
		this.pictureBox1.TabIndex = 104;
		this.pictureBox1.TabStop = false;
		this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);
		// 
		// tuoteHaku1
		// 
		this.tuoteHaku1.Location = new System.Drawing.Point(12, 12);
		this.tuoteHaku1.Name = "tuoteHaku1";
		this.tuoteHaku1.Size = new System.Drawing.Size(327, 63);
		this.tuoteHaku1.TabIndex = 105;
		this.tuoteHaku1.ValittuIndeksi = 0;
		this.tuoteHaku1.ValittuTuoteVaihtunut += new asiakashallinta.TuoteHaku.TuoteHakuEventHandler(this.TuoteHaku1ValittuTuoteVaihtunut);
		// 
		// Tuotteidenhallintalomake
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(377, 487);
		this.Controls.Add(this.tuoteHaku1);
		this.Controls.Add(this.pictureBox1);
		this.Controls.Add(this.groupTiedot);
		this.Controls.Add(this.buttonSulje);
		this.Controls.Add(this.buttonLisaa);
		this.Controls.Add(this.buttonTallenna);
		this.Controls.Add(this.buttonPoista);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "Tuotteidenhallintalomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Tuotteidenhallintalomake";
		this.groupTiedot.ResumeLayout(false);
		this.groupTiedot.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericAlv)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion

	/// <summary>
	/// Order matters: controls must exist before texts are translated and the default color is
	/// read, and the fields are filled last from the search control's current selection.
	/// </summary>
	public ProductForm()
	{
		//
		// The InitializeComponent() call is required for Windows Forms designer support.
		//
		InitializeComponent();
		

		paivitaTekstit();

		tekstin_vari = textHinta.ForeColor;
		try
		{
			ITuoteDao tuoteDAO = SessionManager.annaTuoteDAO();
			this.tuotteita_yhteensa = tuoteDAO.Kappalemaara(false);
		}
		catch (Exception h)
		{
			// A large fallback count when loading fails, so the demo check normally treats the
			// limit as already reached.
			tuotteita_yhteensa = 1000000;
			StockOperations.ShowError(h);
		}


		paivitaSisalto();
	}

	/// <summary>
	/// Replaces the designer's placeholder texts with translations looked up under the
	/// "Tuotteidenhallintalomake" section.
	/// </summary>
	private void paivitaTekstit()
	{
		this.Text = Language.Translate("Tuotteidenhallintalomake", "form_otsikko");
		this.labelNimi.Text = Language.Translate("Tuotteidenhallintalomake", "label_nimi");
		this.labelHinta.Text = Language.Translate("Tuotteidenhallintalomake", "label_hinta");
		this.label_veroton_hinta.Text = Language.Translate("Tuotteidenhallintalomake", "label_veroton_hinta");
		this.labelLisatiedot.Text = Language.Translate("Tuotteidenhallintalomake", "label_lisatiedot");
		this.labelAlv.Text = Language.Translate("Tuotteidenhallintalomake", "label_alv");
		this.labelTuotekoodi.Text = Language.Translate("Tuotteidenhallintalomake", "label_tuotekoodi");
		this.labelViivakoodi.Text = Language.Translate("Tuotteidenhallintalomake", "label_viivakoodi");
		this.buttonPoista.Text = Language.Translate("Tuotteidenhallintalomake", "button_poista");
		this.buttonTallenna.Text = Language.Translate("Tuotteidenhallintalomake", "button_tallenna");
		this.buttonLisaa.Text = Language.Translate("Tuotteidenhallintalomake", "button_lisaa");
		this.buttonSulje.Text = Language.Translate("Tuotteidenhallintalomake", "button_sulje");
		this.groupTiedot.Text = Language.Translate("Tuotteidenhallintalomake", "group_tiedot");
		this.radio_aineellinen_0.Text = Language.Translate("Tuotteidenhallintalomake", "radio_aineellinen_0");
		this.radio_aineellinen_1.Text = Language.Translate("Tuotteidenhallintalomake", "radio_aineellinen_1");
		this.radio_aineellinen_2.Text = Language.Translate("Tuotteidenhallintalomake", "radio_aineellinen_2");
	}

	/// <summary>
	/// With no selection, clears every field, checks the middle radio button and takes the VAT
	/// default from AppSettings; numericAlv accepts 0 to 99, so a VAT outside that range makes the
	/// Value setter throw.
	/// </summary>
	private void paivitaSisalto()
	{
		Tuote tuote = this.tuoteHaku1.ValittuTuote;
		if (tuote == null)
		{
			textNimi.Text = "";
			textTuotekoodi.Text = "";
			textViivakoodi.Text = "";
			textHinta.Text = "";
			textVerotonHinta.Text = "";
			textLisatiedot.Text = "";
			radio_aineellinen_1.Checked = true;
			numericAlv.Value = Convert.ToDecimal(AppSettings.ProductVat);
		}
		else
		{
			textNimi.Text = tuote.Nimi;
			textTuotekoodi.Text = tuote.Tuotekoodi;
			textViivakoodi.Text = tuote.Viivakoodi;
			// The VAT comes first, and the net price is computed from the VAT and the price here too:
			// the price's TextChanged handler runs only when the price text changes.
			numericAlv.Value = tuote.Alv;
			textHinta.Text = tuote.A_hinta.ToString("f2");
			TextHintaTextChanged(textHinta, EventArgs.Empty);
			textLisatiedot.Text = tuote.Lisatiedot;
			// Any Aineellinen value other than 0 or 1 selects the third radio button.
			if (tuote.Aineellinen == 0)
			{
				radio_aineellinen_0.Checked = true;
			}
			else if (tuote.Aineellinen == 1)
			{
				radio_aineellinen_1.Checked = true;
			}
			else
			{
				radio_aineellinen_2.Checked = true;
			}
		}
		// Clears the red error color left by a failed price parse.
		this.textHinta.ForeColor = tekstin_vari;
	}

	void ButtonPoistaPainettu(object sender, EventArgs e)
	{
		Tuote tuote = this.tuoteHaku1.ValittuTuote;
		if (tuote == null)
		{
			Utils.MessageBoxExLib.MessageBoxEx mbox = SessionManager.CreateMessageBox();
			mbox.Caption = Language.Translate("Tuotteidenhallintalomake", "ei_tuotetta_valittu_otsikko");
			mbox.Text = Language.Translate("Tuotteidenhallintalomake", "ei_tuotetta_valittu");
			mbox.Show();
		}
		else
		{
			Utils.MessageBoxExLib.MessageBoxEx mbox = SessionManager.CreateQuestionBox();
			mbox.Text = Language.Translate("Tuotteidenhallintalomake", "poiston_varmistus") + tuote.Nimi + "?";
			// The question box returns its answer as a string, and "ei" cancels the delete.
			if (mbox.Show() == "ei") return;
			try
			{
				ITuoteDao tuoteDAO = SessionManager.annaTuoteDAO();
				tuote.Poistettu = 1;
				tuoteDAO.paivita(tuote);

				// Kun tuote poistetaan, niin poistetaan myös varastosta; muuten
				// tuote jää varaston käyttöliittymään piiloon.
				StockDao varastoDAO = SessionManager.annaVarastoDAO();
				
				// Loads every stock row and filters by Tuote_id in memory.
				List<Varasto> varastot = varastoDAO.annaKaikki();

				foreach (Varasto var in varastot)
				{
					if (var.Tuote_id == tuote.Tuote_id)
					{
						var.Poistettu = 1;
						varastoDAO.paivita(var);
					}
				}
				// Decremented only when the product and all matching stock rows were updated
				// without an exception.
				this.tuotteita_yhteensa--;
			}
			catch (Exception h)
			{
				StockOperations.ShowError(h);
				return;
			}

			// Resets the search selection, which raises the selection event and refreshes the
			// fields.
			tuoteHaku1.ValittuIndeksi = 0;
		}
	}

	void ButtonTallennaPainettu(object sender, EventArgs e)
	{
		Tuote tuote = this.tuoteHaku1.ValittuTuote;
		if (tuote == null)
		{
			Utils.MessageBoxExLib.MessageBoxEx mbox = SessionManager.CreateMessageBox();
			mbox.Caption = Language.Translate("Tuotteidenhallintalomake", "ei_tuotetta_valittu_otsikko");
			mbox.Text = Language.Translate("Tuotteidenhallintalomake", "ei_tuotetta_valittu");
			mbox.Show();
		}
		else
		{
			try
			{
				// Price is parsed before anything else is copied, so a bad price turns the box red
				// and leaves the product untouched.
				tuote.A_hinta = AppHelpers.ConvertToDouble(textHinta.Text.Trim());
				
			}
			catch (System.Exception)
			{
				this.textHinta.ForeColor = System.Drawing.Color.Red;
				return;
			}

			tuote.Nimi = textNimi.Text.Trim();
			tuote.Lisatiedot = textLisatiedot.Text.Trim();
			tuote.Tuotekoodi = textTuotekoodi.Text.Trim();
			tuote.Viivakoodi = textViivakoodi.Text.Trim();
			tuote.Alv = Convert.ToInt32(numericAlv.Value);
			// Maps the radio buttons back to 0, 1 or 2, mirroring paivitaSisalto.
			tuote.Aineellinen = radio_aineellinen_0.Checked ? 0 : radio_aineellinen_1.Checked ? 1 : 2;
			textHinta.ForeColor = tekstin_vari;
			try
			{
				ITuoteDao tuoteDAO = SessionManager.annaTuoteDAO();
				// Ids 0 and -1 mark a product not yet stored, so it is inserted instead of
				// updated.
				if (tuote.Tuote_id == 0 || tuote.Tuote_id == -1)
				{
					tuoteDAO.tallenna(tuote);
				}
				else
				{
					tuoteDAO.paivita(tuote);
				}
			}
			catch (Exception h)
			{
				StockOperations.ShowError(h);
			}
		}
	}

	void ButtonLisaaPainettu(object sender, EventArgs e)
	{
		// In demo mode, unless AppSettings.IsRestricted() is true, adding stops once the count
		// reaches DemoStockLimit.
		if (LicenseForm.IsDemo && !AppSettings.IsRestricted() && this.tuotteita_yhteensa >= LicenseForm.DemoStockLimit)
		{
			SessionManager.NaytaEiOikeuksiaMessageBox();
			return;
		}

		Tuote tuote = new Tuote();
		try
		{
			tuote.A_hinta = AppHelpers.ConvertToDouble(textHinta.Text.Trim());
		}
		catch (System.Exception)
		{
			this.textHinta.ForeColor = System.Drawing.Color.Red;
			return;
		}
		tuote.Nimi = textNimi.Text.Trim();
		// An empty name is replaced with a translated default name.
		if (tuote.Nimi.Length == 0) tuote.Nimi = Language.Translate("Tuotteidenhallintalomake", "uuden_tuotteen_nimi");
		tuote.Lisatiedot = textLisatiedot.Text.Trim();
		tuote.Tuotekoodi = textTuotekoodi.Text.Trim();
		tuote.Viivakoodi = textViivakoodi.Text.Trim();
		tuote.Alv = Convert.ToInt32(numericAlv.Value);
		tuote.Aineellinen = radio_aineellinen_0.Checked ? 0 : radio_aineellinen_1.Checked ? 1 : 2;
		this.textHinta.ForeColor =this. tekstin_vari;
		try
		{
			ITuoteDao tuoteDAO = SessionManager.annaTuoteDAO();
			tuoteDAO.tallenna(tuote);
			// Counted only when the insert does not throw.
			this.tuotteita_yhteensa++;
		}
		catch (Exception h)
		{
			StockOperations.ShowError(h);
		}

		// Makes the search control show the newly built product.
		tuoteHaku1.tyhjennaJaNayta(tuote);
	}

	void ButtonSuljePainettu(object sender, EventArgs e)
	{
		this.Close();
	}

	void PictureBox1Click(object sender, EventArgs e)
	{
		// Opens the topic "tuoteHallinta.htm" in the compiled help file.
		Help.ShowHelp(this, "Asiakashallinta.chm", HelpNavigator.Topic, "tuoteHallinta.htm");
	}

	/// <summary>
	/// Gross to net: net = gross − gross·VAT/(VAT+100); with gross 124 and VAT 24, 124 − 124·24/124
	/// gives 100.00. Skipped while the net box has focus, so the net box's own edits that rewrite
	/// this box do not bounce back; unparsable text such as an empty box is ignored and leaves the
	/// net box as it was.
	/// </summary>
	void TextHintaTextChanged(object sender, EventArgs e)
	{
		try
		{
			if (!this.textVerotonHinta.Focused)
			{
				decimal hinta = Convert.ToDecimal(this.textHinta.Text);
				decimal veroton_hinta = hinta - hinta * (numericAlv.Value / (numericAlv.Value + 100));
				this.textVerotonHinta.Text = veroton_hinta.ToString("f2");
			}
		}
		catch (System.Exception)
		{
		}

	}

	/// <summary>
	/// Net to gross: gross = net + net·VAT/100; net 100 at VAT 24 gives 124.00. Skipped while the
	/// price box has focus, for the same reason as the reverse handler; parse errors are ignored.
	/// </summary>
	void TextVerotonHintaTextChanged(object sender, EventArgs e)
	{
		try
		{
			if (!this.textHinta.Focused)
			{
				decimal veroton_hinta = Convert.ToDecimal(this.textVerotonHinta.Text);
				decimal hinta = veroton_hinta + veroton_hinta * (numericAlv.Value / 100);
				this.textHinta.Text = hinta.ToString("f2");
			}
		}
		catch (System.Exception)
		{
		}

	}

	/// <summary>
	/// Each selection change in the search control reloads the fields.
	/// </summary>
	private void TuoteHaku1ValittuTuoteVaihtunut(object sender, TuoteHakuEventArgs e)
	{
		paivitaSisalto();
	}

}
