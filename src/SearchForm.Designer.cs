public partial class SearchForm : CascadingForm {
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.PictureBox pictureBox1;
	private System.Windows.Forms.CheckBox check_kehittynyt;
	private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
	private System.Windows.Forms.Label label_valiviiva;
	private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.DateTimePicker dateTimePicker2;
    private System.Windows.Forms.DateTimePicker dateTimePicker1;
    private System.Windows.Forms.Label label_aikavali;
	private System.Windows.Forms.DataGridView dataGrid_kaynti;
	private System.Windows.Forms.Button nappula_valitse;
	private System.Windows.Forms.Button nappula_peruuta;
	private System.Windows.Forms.TextBox boxi_haku;
	private System.Windows.Forms.Button nappula_haku;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.PictureBox pictureHaku;
	private static SearchForm avattu;
    private System.Data.DataTable dataGridiin;
    private VisitSearchService kontrolleri;
    private System.ComponentModel.BackgroundWorker bgWorker;
    private bool suoritaSeuraavaHaku;
    /// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}


    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForm));
        this.label1 = new System.Windows.Forms.Label();
        this.dataGrid_kaynti = new System.Windows.Forms.DataGridView();
        this.nappula_valitse = new System.Windows.Forms.Button();
        this.nappula_peruuta = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.boxi_haku = new System.Windows.Forms.TextBox();
        this.nappula_haku = new System.Windows.Forms.Button();
        this.label_aikavali = new System.Windows.Forms.Label();
        this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
        this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
        this.label_valiviiva = new System.Windows.Forms.Label();
        this.check_kehittynyt = new System.Windows.Forms.CheckBox();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.pictureHaku = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.dataGrid_kaynti)).BeginInit();
        this.statusStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureHaku)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new System.Drawing.Point(12, 9);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(100, 12);
        this.label1.TabIndex = 13;
        this.label1.Text = "_Hae käyntiä";
        // 
        // dataGrid_kaynti
        // 
        this.dataGrid_kaynti.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.dataGrid_kaynti.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGrid_kaynti.Location = new System.Drawing.Point(12, 24);
        this.dataGrid_kaynti.MultiSelect = false;
        this.dataGrid_kaynti.Name = "dataGrid_kaynti";
        this.dataGrid_kaynti.ReadOnly = true;
        this.dataGrid_kaynti.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGrid_kaynti.Size = new System.Drawing.Size(695, 344);
        this.dataGrid_kaynti.TabIndex = 14; 
        this.dataGrid_kaynti.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGrid_kayntiCellMouseDoubleClick);
        this.dataGrid_kaynti.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataGrid_kayntiDataBindingComplete);
        this.dataGrid_kaynti.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_RowEnter);
        this.dataGrid_kaynti.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid_PiilotaValitse);
        this.dataGrid_kaynti.Sorted += new System.EventHandler(this.DataGrid_Sort);
        // 
        // nappula_valitse
        // 
        this.nappula_valitse.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
        this.nappula_valitse.BackColor = System.Drawing.Color.Lime;
        this.nappula_valitse.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_valitse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_valitse.Location = new System.Drawing.Point(574, 400);
        this.nappula_valitse.Name = "nappula_valitse";
        this.nappula_valitse.Size = new System.Drawing.Size(133, 31);
        this.nappula_valitse.TabIndex = 15;
        this.nappula_valitse.Text = "_Valitse";
        this.nappula_valitse.UseVisualStyleBackColor = false;
        this.nappula_valitse.Click += new System.EventHandler(this.Nappula_valitseClick);
        // 
        // nappula_peruuta
        // 
        this.nappula_peruuta.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
        this.nappula_peruuta.BackColor = System.Drawing.Color.RoyalBlue;
        this.nappula_peruuta.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_peruuta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_peruuta.Location = new System.Drawing.Point(435, 400);
        this.nappula_peruuta.Name = "nappula_peruuta";
        this.nappula_peruuta.Size = new System.Drawing.Size(133, 31);
        this.nappula_peruuta.TabIndex = 16;
        this.nappula_peruuta.Text = "_Peruuta";
        this.nappula_peruuta.UseVisualStyleBackColor = false;
        this.nappula_peruuta.Click += new System.EventHandler(this.Nappula_peruutaClick);
        // 
        // label2
        // 
        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.label2.Location = new System.Drawing.Point(12, 376);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(247, 27);
        this.label2.TabIndex = 17;
        this.label2.Text = "_Jätä hakukenttä tyhjäksi, jos haluat koko käyntilistauksen.";
        // 
        // boxi_haku
        // 
        this.boxi_haku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.boxi_haku.Location = new System.Drawing.Point(12, 406);
        this.boxi_haku.MaxLength = 50;
        this.boxi_haku.Name = "boxi_haku";
        this.boxi_haku.Size = new System.Drawing.Size(163, 20);
        this.boxi_haku.TabIndex = 18;
        // 
        // nappula_haku
        // 
        this.nappula_haku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.nappula_haku.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.nappula_haku.FlatAppearance.BorderColor = System.Drawing.Color.White;
        this.nappula_haku.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_haku.Location = new System.Drawing.Point(181, 400);
        this.nappula_haku.Name = "nappula_haku";
        this.nappula_haku.Size = new System.Drawing.Size(78, 31);
        this.nappula_haku.TabIndex = 19;
        this.nappula_haku.Text = "_Hae";
        this.nappula_haku.UseVisualStyleBackColor = false;
        this.nappula_haku.Click += new System.EventHandler(this.Nappula_haeClick);
        // 
        // label_aikavali
        // 
        this.label_aikavali.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.label_aikavali.Location = new System.Drawing.Point(347, 376);
        this.label_aikavali.Name = "label_aikavali";
        this.label_aikavali.Size = new System.Drawing.Size(82, 18);
        this.label_aikavali.TabIndex = 20;
        this.label_aikavali.Text = "_Hae aikaväliltä:";
        // 
        // dateTimePicker1
        // 
        this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.dateTimePicker1.Location = new System.Drawing.Point(423, 374);
        this.dateTimePicker1.Name = "dateTimePicker1";
        this.dateTimePicker1.Size = new System.Drawing.Size(129, 20);
        this.dateTimePicker1.TabIndex = 21;
        // 
        // dateTimePicker2
        // 
        this.dateTimePicker2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.dateTimePicker2.Location = new System.Drawing.Point(574, 374);
        this.dateTimePicker2.Name = "dateTimePicker2";
        this.dateTimePicker2.Size = new System.Drawing.Size(133, 20);
        this.dateTimePicker2.TabIndex = 22;
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripStatusLabel1,
        this.toolStripProgressBar1});
        this.statusStrip1.Location = new System.Drawing.Point(0, 434);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(719, 22);
        this.statusStrip1.TabIndex = 23;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // toolStripStatusLabel1
        // 
        this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
        this.toolStripStatusLabel1.Text = "Valmis";
        // 
        // toolStripProgressBar1
        // 
        this.toolStripProgressBar1.Name = "toolStripProgressBar1";
        this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
        this.toolStripProgressBar1.Visible = false;
        // 
        // label_valiviiva
        // 
        this.label_valiviiva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.label_valiviiva.Location = new System.Drawing.Point(558, 376);
        this.label_valiviiva.Name = "label_valiviiva";
        this.label_valiviiva.Size = new System.Drawing.Size(10, 18);
        this.label_valiviiva.TabIndex = 24;
        this.label_valiviiva.Text = "-";
        // 
        // check_kehittynyt
        // 
        this.check_kehittynyt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.check_kehittynyt.Location = new System.Drawing.Point(301, 404);
        this.check_kehittynyt.Name = "check_kehittynyt";
        this.check_kehittynyt.Size = new System.Drawing.Size(128, 24);
        this.check_kehittynyt.TabIndex = 25;
        this.check_kehittynyt.Text = "check_kehittynyt";
        this.check_kehittynyt.UseVisualStyleBackColor = true;
        this.check_kehittynyt.CheckedChanged += new System.EventHandler(this.Check_kehittynytCheckedChanged);
        // 
        // pictureBox1
        // 
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
        this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
        this.pictureBox1.Location = new System.Drawing.Point(687, 1);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(20, 20);
        this.pictureBox1.TabIndex = 103;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Visible = false;
        this.pictureBox1.Click += new System.EventHandler(this.PictureBox1Click);
        // 
        // pictureHaku
        // 
        this.pictureHaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.pictureHaku.Image = global::asiakashallinta.Properties.Resources.ajax_loader;
        this.pictureHaku.Location = new System.Drawing.Point(265, 404);
        this.pictureHaku.Name = "pictureHaku";
        this.pictureHaku.Size = new System.Drawing.Size(24, 24);
        this.pictureHaku.TabIndex = 104;
        this.pictureHaku.TabStop = false;
        this.pictureHaku.Visible = false;
        // 
        // SearchForm
        // 
        this.AcceptButton = this.nappula_haku;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(719, 456);
        this.Controls.Add(this.pictureHaku);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.check_kehittynyt);
        this.Controls.Add(this.label_valiviiva);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.dateTimePicker2);
        this.Controls.Add(this.dateTimePicker1);
        this.Controls.Add(this.label_aikavali);
        this.Controls.Add(this.nappula_haku);
        this.Controls.Add(this.boxi_haku);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.nappula_peruuta);
        this.Controls.Add(this.nappula_valitse);
        this.Controls.Add(this.dataGrid_kaynti);
        this.Controls.Add(this.label1);
        this.Location = new System.Drawing.Point(10, 10);
        this.MinimumSize = new System.Drawing.Size(735, 300);
        this.Name = "Kayntihakulomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Kayntihakulomake";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.suljettaessa);
        ((System.ComponentModel.ISupportInitialize)(this.dataGrid_kaynti)).EndInit();
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureHaku)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
	#endregion
}
