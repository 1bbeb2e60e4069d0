/// <summary>
/// Loads the memo table from the session's memo store into a grid, lets the user add, edit, mark
/// and delete rows, and writes the table back on save. Column 0 holds a row id, column 1 a bool
/// selection flag, and columns from 2 on hold MuistionSolu cells. Edits pass through a
/// ColumnChanging handler that keeps each existing cell object, flags it, and sets tehtyMuutoksia;
/// a successful load or save clears that flag. Closing with the flag set asks whether to save.
/// Without LicenseForm.HasSecondaryEdition, the grid and the editing buttons are hidden and only an
/// instruction label shows.
/// </summary>
public class NotesForm : CascadingForm {
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(NotesForm));
    /// <summary>
    /// Set by LoadMemos; the add and delete handlers read and change it, so they need a completed
    /// load first.
    /// </summary>
    private System.Data.DataTable taulu;
    /// <summary>
    /// Set only by muistioArvoMuuttui; cleared after a load or a save that throws nothing. The
    /// closing handler reads it.
    /// </summary>
    private bool tehtyMuutoksia;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label labelOhje;
    private System.Windows.Forms.Button buttonLisaaRivi;
    private System.Windows.Forms.Button buttonPoista;
    private System.Windows.Forms.Button buttonSulje;
    private System.Windows.Forms.Button buttonTallenna;
    private System.Windows.Forms.Button buttonSarakkeet;
    private System.Windows.Forms.DataGridView dataGridView1;

    public NotesForm() {
        InitializeComponent();
        // Runs after InitializeComponent because it sets properties on controls that method
        // creates.
        paivitaTekstit();
    }

    private void paivitaTekstit() {
        this.Text = Language.Translate("Muistiolomake", "form_otsikko");
        buttonLisaaRivi.Text = Language.Translate("Muistiolomake", "button_lisaa");
        buttonPoista.Text = Language.Translate("Muistiolomake", "button_poista");
        buttonSarakkeet.Text = Language.Translate("Muistiolomake", "button_sarakkeet");
        buttonSulje.Text = Language.Translate("Muistiolomake", "button_sulje");
        buttonTallenna.Text = Language.Translate("Muistiolomake", "button_tallenna");
        if (!LicenseForm.HasSecondaryEdition) {
            labelOhje.Text = Language.Translate("Muistiolomake", "label_ohje");
            labelOhje.Visible = true;
            dataGridView1.Visible = false;
            buttonLisaaRivi.Visible = false;
            buttonPoista.Visible = false;
            buttonSarakkeet.Visible = false;
            buttonTallenna.Visible = false;
        }
    }

    public void LoadMemos() {
        try {
            // Unbinds the grid before the store is read, so the grid never shows the old table
            // alongside the new one.
            dataGridView1.DataSource = null;
            IMuistioStore store = SessionManager.GetMemoStore();
            taulu = store.lueMuistio();
            // Attached to each freshly loaded table, so every edit made in the grid goes through
            // muistioArvoMuuttui.
            taulu.ColumnChanging += new System.Data.DataColumnChangeEventHandler(muistioArvoMuuttui);
            dataGridView1.DataSource = taulu;
            // Assumes the store returns at least two columns: the id column is hidden and the flag
            // column gets a translated header.
            dataGridView1.Columns[0].Visible = false;
            dataGridView1.Columns[1].HeaderText = Language.Translate("Muistiolomake", "sarake_valinta");
            tehtyMuutoksia = false;
        } catch (System.Exception ex) {
            log.Error(ex.ToString());
            ErrorDialog dialog = new ErrorDialog(ex);
            dialog.ShowDialog();
        }
    }

    private void tallennaMuistio() {
        // Buttons are disabled and the form repainted before the store call, so the disabled state
        // shows while saving.
        salliNappienPainaminen(false);
        this.Refresh();
        try {
            IMuistioStore store = SessionManager.GetMemoStore();
            store.tallennaMuistio(taulu);
            tehtyMuutoksia = false;
            Utils.MessageBoxExLib.MessageBoxEx viesti = SessionManager.CreateMessageBox();
            viesti.Caption = Language.Translate("Muistiolomake", "tallennus_ok_otsikko");
            viesti.Text = Language.Translate("Muistiolomake", "tallennus_ok");
            viesti.Show();
        } catch (System.Exception ex) {
            log.Error(ex.ToString());
            ErrorDialog dialog = new ErrorDialog(ex);
            dialog.ShowDialog();
        }
        // Reached after success and failure alike, because the catch does not rethrow.
        salliNappienPainaminen(true);
    }

    private void salliNappienPainaminen(bool arvo) {
        buttonLisaaRivi.Enabled = arvo;
        buttonPoista.Enabled = arvo;
        buttonSarakkeet.Enabled = arvo;
        buttonSulje.Enabled = arvo;
        buttonTallenna.Enabled = arvo;
    }

    private void MuistiolomakeShown(object sender, System.EventArgs e) {
        LoadMemos();
    }

    private void muistioArvoMuuttui(object sender, System.Data.DataColumnChangeEventArgs e) {
        // A null or DBNull value is replaced with an empty MuistionSolu, so the type check below
        // still applies.
        if (e.ProposedValue == null || e.ProposedValue is System.DBNull) {
            e.ProposedValue = new asiakashallinta.MuistionSolu();
        }
        // The cell keeps its existing object and only takes the new Arvo. For example, editing "a"
        // to "b" copies "b" into the current object, puts that object back as the proposed value,
        // and marks it muokattu.
        if (e.Row[e.Column.Ordinal].GetType() == typeof(asiakashallinta.MuistionSolu) && e.ProposedValue.GetType() == typeof(asiakashallinta.MuistionSolu)) {
            asiakashallinta.MuistionSolu nykyinen = (asiakashallinta.MuistionSolu)e.Row[e.Column.Ordinal];
            asiakashallinta.MuistionSolu uusi = (asiakashallinta.MuistionSolu)e.ProposedValue;
            nykyinen.Arvo = uusi.Arvo;
            e.ProposedValue = nykyinen;
            nykyinen.muokattu = true;
            tehtyMuutoksia = true;
        }
    }

    private void ButtonSarakkeetClick(object sender, System.EventArgs e) {
        // The columns form gets this form and the same MDI parent.
        MemoColumnsForm sarakkeet = new MemoColumnsForm(this);
        sarakkeet.MdiParent = MdiParent;
        sarakkeet.ShowCascaded();
    }

    private void ButtonTallennaClick(object sender, System.EventArgs e) {
        tallennaMuistio();
    }

    private void ButtonSuljeClick(object sender, System.EventArgs e) {
        Close();
    }

    private void ButtonLisaaRiviClick(object sender, System.EventArgs e) {
        System.Data.DataRow rivi = taulu.NewRow();
        // Id 0 marks a row that is not yet stored. The delete handler skips the DAO for such rows.
        rivi[0] = 0;
        rivi[1] = false;
        for (int i = 2; i < rivi.ItemArray.Length; i++) {
            // Each cell is built from its column's "id" extended property, cast to int, so every
            // column from index 2 on must carry it.
            rivi[i] = new asiakashallinta.MuistionSolu((int)taulu.Columns[i].ExtendedProperties["id"]);
        }
        taulu.Rows.Add(rivi);
    }

    private void ButtonPoistaClick(object sender, System.EventArgs e) {
        try {
            asiakashallinta.IGeneerinenDAO<asiakashallinta.MuistionRivi> dao = SessionManager.annaYleisDAO<asiakashallinta.MuistionRivi>();
            System.Collections.Generic.List<System.Data.DataRow> valitut = new System.Collections.Generic.List<System.Data.DataRow>();
            // Checked rows are collected first, because removing rows while enumerating taulu.Rows
            // would break the loop.
            foreach (System.Data.DataRow rivi in taulu.Rows) {
                if ((bool)rivi[1]) {
                    valitut.Add(rivi);
                }
            }
            if (valitut.Count > 0) {
                Utils.MessageBoxExLib.MessageBoxEx vahvistus = SessionManager.CreateQuestionBox();
                vahvistus.Caption = Language.Translate("Muistiolomake", "vahvista_poisto_otsikko");
                vahvistus.Text = Language.Translate("Muistiolomake", "vahvista_poisto");
                // The answer "ei" cancels the delete. Any other answer goes ahead.
                if (vahvistus.Show() == "ei") {
                    return;
                }
                foreach (System.Data.DataRow rivi in valitut) {
                    int id = (int)rivi[0];
                    if (id != 0) {
                        asiakashallinta.MuistionRivi muistionRivi = dao.annaIdlla(id);
                        if (muistionRivi != null) {
                            // The stored record is marked with Poistettu = 1 and updated, not
                            // removed.
                            muistionRivi.Poistettu = 1;
                            dao.paivita(muistionRivi);
                        }
                    }
                    taulu.Rows.Remove(rivi);
                }
                // The reload rereads the store and resets tehtyMuutoksia, so unsaved edits in
                // other rows are dropped.
                LoadMemos();
            }
        } catch (System.Exception ex) {
            log.Error(ex.ToString());
            ErrorDialog dialog = new ErrorDialog(ex);
            dialog.ShowDialog();
        }
    }

    private void MuistiolomakeFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
        if (tehtyMuutoksia) {
            Utils.MessageBoxExLib.MessageBoxEx kysymys = SessionManager.CreateQuestionBox();
            kysymys.Caption = Language.Translate("Muistiolomake", "haluatko_tallentaa_otsikko");
            kysymys.Text = Language.Translate("Muistiolomake", "haluatko_tallentaa");
            // Any answer other than "ei" saves. Closing is never cancelled, even if the save
            // fails.
            if (kysymys.Show() != "ei") {
                tallennaMuistio();
            }
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.dataGridView1 = new System.Windows.Forms.DataGridView();
        this.buttonSarakkeet = new System.Windows.Forms.Button();
        this.buttonTallenna = new System.Windows.Forms.Button();
        this.buttonSulje = new System.Windows.Forms.Button();
        this.buttonPoista = new System.Windows.Forms.Button();
        this.buttonLisaaRivi = new System.Windows.Forms.Button();
        this.labelOhje = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToResizeRows = false;
        this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView1.Location = new System.Drawing.Point(12, 12);
        this.dataGridView1.MultiSelect = false;
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.dataGridView1.Size = new System.Drawing.Size(646, 330);
        this.dataGridView1.TabIndex = 0;
        // 
        // buttonSarakkeet
        // 
        this.buttonSarakkeet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.buttonSarakkeet.BackColor = System.Drawing.Color.Yellow;
        this.buttonSarakkeet.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonSarakkeet.Location = new System.Drawing.Point(349, 361);
        this.buttonSarakkeet.Name = "buttonSarakkeet";
        this.buttonSarakkeet.Size = new System.Drawing.Size(99, 33);
        this.buttonSarakkeet.TabIndex = 1;
        this.buttonSarakkeet.Text = "sarakkeet";
        this.buttonSarakkeet.UseVisualStyleBackColor = false;
        this.buttonSarakkeet.Click += new System.EventHandler(this.ButtonSarakkeetClick);
        // 
        // buttonTallenna
        // 
        this.buttonTallenna.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
        this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonTallenna.Location = new System.Drawing.Point(454, 361);
        this.buttonTallenna.Name = "buttonTallenna";
        this.buttonTallenna.Size = new System.Drawing.Size(99, 33);
        this.buttonTallenna.TabIndex = 2;
        this.buttonTallenna.Text = "tallenna";
        this.buttonTallenna.UseVisualStyleBackColor = false;
        this.buttonTallenna.Click += new System.EventHandler(this.ButtonTallennaClick);
        // 
        // buttonSulje
        // 
        this.buttonSulje.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonSulje.Location = new System.Drawing.Point(559, 361);
        this.buttonSulje.Name = "buttonSulje";
        this.buttonSulje.Size = new System.Drawing.Size(99, 33);
        this.buttonSulje.TabIndex = 3;
        this.buttonSulje.Text = "sulje";
        this.buttonSulje.UseVisualStyleBackColor = false;
        this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljeClick);
        // 
        // buttonPoista
        // 
        this.buttonPoista.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonPoista.BackColor = System.Drawing.Color.Red;
        this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonPoista.Location = new System.Drawing.Point(12, 377);
        this.buttonPoista.Name = "buttonPoista";
        this.buttonPoista.Size = new System.Drawing.Size(167, 24);
        this.buttonPoista.TabIndex = 4;
        this.buttonPoista.Text = "poista valitut";
        this.buttonPoista.UseVisualStyleBackColor = false;
        this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaClick);
        // 
        // buttonLisaaRivi
        // 
        this.buttonLisaaRivi.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.buttonLisaaRivi.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.buttonLisaaRivi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonLisaaRivi.Location = new System.Drawing.Point(12, 349);
        this.buttonLisaaRivi.Name = "buttonLisaaRivi";
        this.buttonLisaaRivi.Size = new System.Drawing.Size(167, 24);
        this.buttonLisaaRivi.TabIndex = 5;
        this.buttonLisaaRivi.Text = "lisaa rivi";
        this.buttonLisaaRivi.UseVisualStyleBackColor = false;
        this.buttonLisaaRivi.Click += new System.EventHandler(this.ButtonLisaaRiviClick);
        // 
        // labelOhje
        // 
        this.labelOhje.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.labelOhje.Location = new System.Drawing.Point(12, 12);
        this.labelOhje.Name = "labelOhje";
        this.labelOhje.Size = new System.Drawing.Size(646, 330);
        this.labelOhje.TabIndex = 6;
        this.labelOhje.Visible = false;
        // 
        // Muistiolomake
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(670, 406);
        this.Controls.Add(this.buttonLisaaRivi);
        this.Controls.Add(this.buttonPoista);
        this.Controls.Add(this.buttonSulje);
        this.Controls.Add(this.buttonTallenna);
        this.Controls.Add(this.buttonSarakkeet);
        this.Controls.Add(this.dataGridView1);
        this.Controls.Add(this.labelOhje);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(686, 300);
        this.Name = "Muistiolomake";
        this.Text = "Muistiolomake";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MuistiolomakeFormClosing);
        this.Shown += new System.EventHandler(this.MuistiolomakeShown);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
        this.ResumeLayout(false);
    }
}
