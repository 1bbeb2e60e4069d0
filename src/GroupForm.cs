/*
 * Manages customer groups: it loads them through the group DAO, hides those flagged Poistettu, and
 * lets the user add, rename, change the payer of, or soft-delete a group. The in-memory list lista
 * and listBox1 hold the same groups in the same order, so the list box's selected index is used
 * directly as an index into lista. Selecting a row fills the name box and looks up that group's
 * payer through the customer DAO, while the payer picker opens a CustomerForm that is given this
 * form. Add and save both take the trimmed name box and the current maksaja field, writing 0 as
 * Maksaja_id when no payer is chosen.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Utils.MessageBoxExLib;
using log4net;
using asiakashallinta;

public class GroupForm : CascadingForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TextBox textMaksaja;
    private System.Windows.Forms.PictureBox pictureValitseMaksaja;
    private System.Windows.Forms.PictureBox picturePoistaMaksaja;
    private System.Windows.Forms.GroupBox groupMaksaja;
    private System.Windows.Forms.Button button_sulje;
    private System.Windows.Forms.Button button_tallenna;
    private System.Windows.Forms.Label label_nimi;
    private System.Windows.Forms.TextBox text_nimi;
    private System.Windows.Forms.Label label_lista;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Button button_lisaa;
    private System.Windows.Forms.Button button_poista;
    private System.Windows.Forms.GroupBox group_lisaa_poista;
    private System.Windows.Forms.Label label_otsikko;


    /// <summary>
    /// Non-deleted groups in list box order; every handler that reads listBox1.SelectedIndex relies
    /// on this alignment, so any change here has to be followed by paivitaListboxi.
    /// </summary>
    private List<Asiakasryhma> lista;
    
    /// <summary>
    /// Payer shown in textMaksaja and assigned only through SetPayer; null means no payer and is
    /// stored as Maksaja_id 0.
    /// </summary>
    private Asiakas maksaja;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupForm));
        this.label_otsikko = new System.Windows.Forms.Label();
        this.group_lisaa_poista = new System.Windows.Forms.GroupBox();
        this.groupMaksaja = new System.Windows.Forms.GroupBox();
        this.picturePoistaMaksaja = new System.Windows.Forms.PictureBox();
        this.pictureValitseMaksaja = new System.Windows.Forms.PictureBox();
        this.textMaksaja = new System.Windows.Forms.TextBox();
        this.button_tallenna = new System.Windows.Forms.Button();
        this.button_poista = new System.Windows.Forms.Button();
        this.button_lisaa = new System.Windows.Forms.Button();
        this.listBox1 = new System.Windows.Forms.ListBox();
        this.label_lista = new System.Windows.Forms.Label();
        this.text_nimi = new System.Windows.Forms.TextBox();
        this.label_nimi = new System.Windows.Forms.Label();
        this.button_sulje = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.group_lisaa_poista.SuspendLayout();
        this.groupMaksaja.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picturePoistaMaksaja)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureValitseMaksaja)).BeginInit();
        this.SuspendLayout();
        // 
        // label_otsikko
        // 
        this.label_otsikko.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label_otsikko.Location = new System.Drawing.Point(12, 9);
        this.label_otsikko.Name = "label_otsikko";
        this.label_otsikko.Size = new System.Drawing.Size(268, 23);
        this.label_otsikko.TabIndex = 0;
        this.label_otsikko.Text = "otsikko";
        this.label_otsikko.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // group_lisaa_poista
        // 
        this.group_lisaa_poista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.group_lisaa_poista.BackColor = System.Drawing.Color.Lavender;
        this.group_lisaa_poista.Controls.Add(this.groupMaksaja);
        this.group_lisaa_poista.Controls.Add(this.button_tallenna);
        this.group_lisaa_poista.Controls.Add(this.button_poista);
        this.group_lisaa_poista.Controls.Add(this.button_lisaa);
        this.group_lisaa_poista.Controls.Add(this.listBox1);
        this.group_lisaa_poista.Controls.Add(this.label_lista);
        this.group_lisaa_poista.Controls.Add(this.text_nimi);
        this.group_lisaa_poista.Controls.Add(this.label_nimi);
        this.group_lisaa_poista.Location = new System.Drawing.Point(12, 35);
        this.group_lisaa_poista.Name = "group_lisaa_poista";
        this.group_lisaa_poista.Size = new System.Drawing.Size(282, 298);
        this.group_lisaa_poista.TabIndex = 1;
        this.group_lisaa_poista.TabStop = false;
        this.group_lisaa_poista.Text = "lisaa ja poista";
        // 
        // groupMaksaja
        // 
        this.groupMaksaja.Controls.Add(this.picturePoistaMaksaja);
        this.groupMaksaja.Controls.Add(this.pictureValitseMaksaja);
        this.groupMaksaja.Controls.Add(this.textMaksaja);
        this.groupMaksaja.Location = new System.Drawing.Point(6, 68);
        this.groupMaksaja.Name = "groupMaksaja";
        this.groupMaksaja.Size = new System.Drawing.Size(189, 50);
        this.groupMaksaja.TabIndex = 7;
        this.groupMaksaja.TabStop = false;
        this.groupMaksaja.Text = "maksaja";
        // 
        // picturePoistaMaksaja
        // 
        this.picturePoistaMaksaja.Image = ((System.Drawing.Image)(resources.GetObject("picturePoistaMaksaja.Image")));
        this.picturePoistaMaksaja.Location = new System.Drawing.Point(165, 19);
        this.picturePoistaMaksaja.Name = "picturePoistaMaksaja";
        this.picturePoistaMaksaja.Size = new System.Drawing.Size(18, 18);
        this.picturePoistaMaksaja.TabIndex = 2;
        this.picturePoistaMaksaja.TabStop = false;
        this.picturePoistaMaksaja.Click += new System.EventHandler(this.PicturePoistaMaksajaClick);
        // 
        // pictureValitseMaksaja
        // 
        this.pictureValitseMaksaja.Image = ((System.Drawing.Image)(resources.GetObject("pictureValitseMaksaja.Image")));
        this.pictureValitseMaksaja.Location = new System.Drawing.Point(141, 19);
        this.pictureValitseMaksaja.Name = "pictureValitseMaksaja";
        this.pictureValitseMaksaja.Size = new System.Drawing.Size(18, 18);
        this.pictureValitseMaksaja.TabIndex = 1;
        this.pictureValitseMaksaja.TabStop = false;
        this.pictureValitseMaksaja.Click += new System.EventHandler(this.PictureValitseMaksajaClick);
        // 
        // textMaksaja
        // 
        this.textMaksaja.BackColor = System.Drawing.SystemColors.ControlDark;
        this.textMaksaja.Location = new System.Drawing.Point(6, 19);
        this.textMaksaja.Name = "textMaksaja";
        this.textMaksaja.ReadOnly = true;
        this.textMaksaja.Size = new System.Drawing.Size(129, 20);
        this.textMaksaja.TabIndex = 0;
        // 
        // button_tallenna
        // 
        this.button_tallenna.BackColor = System.Drawing.Color.Lime;
        this.button_tallenna.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_tallenna.Location = new System.Drawing.Point(201, 46);
        this.button_tallenna.Name = "button_tallenna";
        this.button_tallenna.Size = new System.Drawing.Size(75, 23);
        this.button_tallenna.TabIndex = 6;
        this.button_tallenna.Text = "tallenna";
        this.button_tallenna.UseVisualStyleBackColor = false;
        this.button_tallenna.Click += new System.EventHandler(this.Button_tallennaClick);
        // 
        // button_poista
        // 
        this.button_poista.BackColor = System.Drawing.Color.Red;
        this.button_poista.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_poista.Location = new System.Drawing.Point(201, 76);
        this.button_poista.Name = "button_poista";
        this.button_poista.Size = new System.Drawing.Size(75, 23);
        this.button_poista.TabIndex = 5;
        this.button_poista.Text = "poista";
        this.button_poista.UseVisualStyleBackColor = false;
        this.button_poista.Click += new System.EventHandler(this.Button_poistaClick);
        // 
        // button_lisaa
        // 
        this.button_lisaa.BackColor = System.Drawing.Color.Yellow;
        this.button_lisaa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_lisaa.Location = new System.Drawing.Point(201, 16);
        this.button_lisaa.Name = "button_lisaa";
        this.button_lisaa.Size = new System.Drawing.Size(75, 23);
        this.button_lisaa.TabIndex = 4;
        this.button_lisaa.Text = "lisää";
        this.button_lisaa.UseVisualStyleBackColor = false;
        this.button_lisaa.Click += new System.EventHandler(this.Button_lisaaClick);
        // 
        // listBox1
        // 
        this.listBox1.FormattingEnabled = true;
        this.listBox1.Location = new System.Drawing.Point(6, 156);
        this.listBox1.Name = "listBox1";
        this.listBox1.Size = new System.Drawing.Size(270, 134);
        this.listBox1.TabIndex = 3;
        this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1SelectedIndexChanged);
        // 
        // label_lista
        // 
        this.label_lista.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label_lista.Location = new System.Drawing.Point(6, 127);
        this.label_lista.Name = "label_lista";
        this.label_lista.Size = new System.Drawing.Size(175, 23);
        this.label_lista.TabIndex = 2;
        this.label_lista.Text = "lista";
        this.label_lista.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // text_nimi
        // 
        this.text_nimi.Location = new System.Drawing.Point(6, 42);
        this.text_nimi.Name = "text_nimi";
        this.text_nimi.Size = new System.Drawing.Size(189, 20);
        this.text_nimi.TabIndex = 1;
        // 
        // label_nimi
        // 
        this.label_nimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label_nimi.Location = new System.Drawing.Point(6, 16);
        this.label_nimi.Name = "label_nimi";
        this.label_nimi.Size = new System.Drawing.Size(175, 23);
        this.label_nimi.TabIndex = 0;
        this.label_nimi.Text = "nimi";
        this.label_nimi.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // button_sulje
        // 
        this.button_sulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.button_sulje.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_sulje.Location = new System.Drawing.Point(219, 339);
        this.button_sulje.Name = "button_sulje";
        this.button_sulje.Size = new System.Drawing.Size(75, 23);
        this.button_sulje.TabIndex = 2;
        this.button_sulje.Text = "sulje";
        this.button_sulje.UseVisualStyleBackColor = false;
        this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
        // 
        // Asiakasryhmalomake
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(306, 374);
        this.Controls.Add(this.button_sulje);
        this.Controls.Add(this.group_lisaa_poista);
        this.Controls.Add(this.label_otsikko);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Asiakasryhmalomake";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Asiakasryhmalomake";
        this.group_lisaa_poista.ResumeLayout(false);
        this.group_lisaa_poista.PerformLayout();
        this.groupMaksaja.ResumeLayout(false);
        this.groupMaksaja.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picturePoistaMaksaja)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureValitseMaksaja)).EndInit();
        this.ResumeLayout(false);

    }

    public GroupForm()
    {
        InitializeComponent();
        paivitaTekstit();

        CustomerGroupDao asiakasryhma_la;
        try {
            asiakasryhma_la = SessionManager.GetCustomerGroupDao();
            lista = asiakasryhma_la.annaKaikki();
        } catch (Exception ex)
        {
            MessageBoxEx virhe = SessionManager.CreateMessageBox();
            virhe.Caption = Language.Translate("Yleiset", "virhe_otsikko");
            virhe.Text = Language.Translate("Yleiset", "virhe_lyhyt") + "\n\n" + ex.Message;
            virhe.Show();
            lista = new List<Asiakasryhma>();
            // Calling Close inside the constructor would come before the form is shown, so closing
            // is deferred to the Load event and the form shuts as soon as it appears.
            Load += delegate { Close(); };
            return;
        }

        // The index advances only when nothing was removed, because RemoveAt shifts later items
        // down: for [A deleted, B deleted, C], index 0 removes A, then B, then keeps C and moves
        // to 1.
        for (int i = 0; i < lista.Count; )
        {
            if (lista[i].Poistettu == 1)
            {
                lista.RemoveAt(i);
            }
            else
            {
                ++i;
            }
        }

        paivitaListboxi(0);


        // Both buttons start disabled and are enabled by ListBox1SelectedIndexChanged when a row
        // is chosen; these lines run after paivitaListboxi, so they override any selection it
        // made.
        button_poista.Enabled = false;
        button_tallenna.Enabled = false;
    }

    private void paivitaTekstit()
    {
        Text = Language.Translate("Asiakasryhmalomake","form_otsikko");
        label_otsikko.Text = Language.Translate("Asiakasryhmalomake", "label_otsikko");
        label_nimi.Text = Language.Translate("Asiakasryhmalomake", "label_nimi");
        label_lista.Text = Language.Translate("Asiakasryhmalomake", "label_lista");
        button_lisaa.Text = Language.Translate("Asiakasryhmalomake", "button_lisaa");
        button_poista.Text = Language.Translate("Asiakasryhmalomake", "button_poista");
        button_tallenna.Text = Language.Translate("Asiakasryhmalomake", "button_tallenna");
        button_sulje.Text = Language.Translate("Asiakasryhmalomake", "button_sulje");
        group_lisaa_poista.Text = Language.Translate("Asiakasryhmalomake", "group_lisaa_poista");
        groupMaksaja.Text = Language.Translate("Asiakasryhmalomake", "group_maksaja");

        toolTip1.SetToolTip(pictureValitseMaksaja, Language.Translate("Asiakasryhmalomake", "tooltip_valitse_maksaja"));
        toolTip1.SetToolTip(picturePoistaMaksaja, Language.Translate("Asiakasryhmalomake", "tooltip_poista_maksaja"));
        // Also resets the payer to none, so the payer box shows the translated placeholder from
        // the start.
        SetPayer(null);
    }

    /// <summary>
    /// Rebuilds the list box from lista with one name per group in the same order; setting
    /// SelectedIndex below raises ListBox1SelectedIndexChanged, which reloads the name and payer.
    /// </summary>
    private void paivitaListboxi(int valitseindeksi)
    {
        listBox1.Items.Clear();

        foreach (Asiakasryhma r in lista)
        {
            listBox1.Items.Add(r.Nimi);
        }
        // With valitseindeksi 0 this selects only when lista has exactly one group (1 <= 1); with
        // 3 groups, 3 <= 1 fails and nothing is selected.
        if (lista.Count > 0 && lista.Count <= valitseindeksi + 1)
        {
            listBox1.SelectedIndex = valitseindeksi;
        }
    }

    public void SetPayer(Asiakas mm)
    {
        maksaja = mm;
        
        if (mm == null)
        {
            textMaksaja.Text = Language.Translate("Asiakasryhmalomake", "ei_maksajaa");
        }
        else
        {
            textMaksaja.Text = mm.ToString();
        }
    }


    private void Button_lisaaClick(object sender, EventArgs e)
    {

        // The name is trimmed before both the empty check and the duplicate check, so "A " and "A"
        // count as the same name.
        string nimi = text_nimi.Text.Trim();
        if (nimi.Length == 0)
        {
            MessageBoxEx vi = SessionManager.CreateMessageBox();
            vi.Caption = Language.Translate("Asiakasryhmalomake", "ei_nimea_otsikko");
            vi.Text = Language.Translate("Asiakasryhmalomake", "ei_nimea");
            vi.Show();
            return;
        }

        // The duplicate check is an exact, case-sensitive comparison against the groups in lista
        // only, which excludes soft-deleted ones.
        foreach (Asiakasryhma r in lista)
        {
            if (nimi == r.Nimi)
            {
                MessageBoxEx vi = SessionManager.CreateMessageBox();
                vi.Caption = Language.Translate("Asiakasryhmalomake", "sama_nimi_otsikko");
                vi.Text = Language.Translate("Asiakasryhmalomake", "sama_nimi");
                vi.Show();
                return;
            }
        }

        try
        {
			Asiakasryhma ar = new Asiakasryhma();
            ar.Nimi = nimi;
            if (maksaja == null)
            {
                ar.Maksaja_id = 0;
            }
            else
            {
                ar.Maksaja_id = maksaja.Asiakas_id;
            }
            CustomerGroupDao asiakasryhma_la = SessionManager.GetCustomerGroupDao();
            // The list and list box change only after tallenna returns, so a failed save leaves
            // them and the typed name as they were.
            asiakasryhma_la.tallenna(ar);
            text_nimi.Text = "";
            lista.Add(ar);
            // Passes the last index, for which the check in paivitaListboxi always holds (Count <=
            // Count), so the new group becomes selected.
            paivitaListboxi(lista.Count - 1);
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    private void Button_poistaClick(object sender, EventArgs e)
    {
        if (listBox1.SelectedIndex == -1)
            return;

        Asiakasryhma asiakasryhmaPois = lista[listBox1.SelectedIndex];

        MessageBoxEx vi = SessionManager.CreateQuestionBox();
        vi.Caption = Language.Translate("Asiakasryhmalomake", "poisto_vahvistus_otsikko");
        vi.Text = Language.Translate("Asiakasryhmalomake", "poisto_vahvistus") + asiakasryhmaPois.Nimi + "?";
        if (vi.Show() == "ei")
        {
            return;
        }



        try 
        {
            // Deletion is a soft delete: the group is flagged and updated in the store, and the
            // constructor's filter keeps it out of later loads.
            asiakasryhmaPois.Poistettu = 1;
            CustomerGroupDao asiakasryhma_la = SessionManager.GetCustomerGroupDao();
            asiakasryhma_la.paivita(asiakasryhmaPois);

            lista.Remove(asiakasryhmaPois);
            paivitaListboxi(0);
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }

    private void Button_tallennaClick(object sender, EventArgs e)
    {
        if (listBox1.SelectedIndex == -1)
            return;

        string nimi = text_nimi.Text.Trim();
        if (nimi.Length == 0)
        {
            MessageBoxEx vi = SessionManager.CreateMessageBox();
            vi.Caption = Language.Translate("Asiakasryhmalomake", "ei_nimea_otsikko");
            vi.Text = Language.Translate("Asiakasryhmalomake", "ei_nimea");
            vi.Show();
            return;
        }

        try
        {
            // The selected group object is changed directly, so lista already holds the new name
            // and payer when paivita is called; paivitaListboxi then redraws the names.
            Asiakasryhma ar = lista[listBox1.SelectedIndex];
            ar.Nimi = nimi;
            if (maksaja == null)
            {
                ar.Maksaja_id = 0;
            }
            else
            {
                ar.Maksaja_id = maksaja.Asiakas_id;
            }
            CustomerGroupDao asiakasryhma_la = SessionManager.GetCustomerGroupDao();
            asiakasryhma_la.paivita(ar);
            paivitaListboxi(0);
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog virhelomake = new ErrorDialog(ex);
            virhelomake.ShowDialog();
        }
    }
    
    private void ListBox1SelectedIndexChanged(object sender, EventArgs e)
    {
		if (listBox1.SelectedIndex >= 0)
        {
            // The name box and payer follow the selection, so Button_tallennaClick saves whatever
            // is shown for the selected row unless the user edits it.
            text_nimi.Text = lista[listBox1.SelectedIndex].Nimi;
            button_tallenna.Enabled = true;
            button_poista.Enabled = true;
            try
            {
                Asiakasryhma r = lista[listBox1.SelectedIndex];
                IAsiakasDAO asiakas_la = SessionManager.GetCustomerDao();
                // The payer is fetched from the store by the group's Maksaja_id on every
                // selection, and whatever annaIdlla returns is shown through SetPayer.
                Asiakas mm = asiakas_la.annaIdlla(r.Maksaja_id);
                SetPayer(mm);
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                ErrorDialog virhelomake = new ErrorDialog(ex);
                virhelomake.ShowDialog();
            }
        }
        else
        {
            button_tallenna.Enabled = false;
            button_poista.Enabled = false;
            SetPayer(null);
        } 
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        this.Close();
    }

    private void PictureValitseMaksajaClick(object sender, EventArgs e)
    {

        // The picker shares this form's MDI parent and receives this form; InitExistingGroupForm
        // also gets the current payer.
        CustomerForm asiakasvalinta = new CustomerForm();
        asiakasvalinta.MdiParent = this.MdiParent;

        if (maksaja == null)
        {
            asiakasvalinta.InitGroupForm(this);
        }
        else
        {
            asiakasvalinta.InitExistingGroupForm(this, maksaja);
        }
    }

    private void PicturePoistaMaksajaClick(object sender, EventArgs e)
    {

        // Clearing changes only the maksaja field and its box; the group keeps its stored payer
        // until add or save writes Maksaja_id 0.
        SetPayer(null);
    }

    private static readonly ILog log = LogManager.GetLogger(typeof(GroupForm));
}
