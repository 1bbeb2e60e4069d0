/*
 * Edits the list of memo columns (MuistionSarake) in a dialog and saves the changes in one step.
 * When the form is shown, it loads every column through the generic DAO, sorts the list with
 * AppHelpers.SortMemoColumns and lists the columns not marked deleted. Add, rename, remove and the
 * up and down moves change only the ListBox items. Each change that alters positions calls
 * paivitaJarjestys so that Jarjestys matches list position. Save rejects duplicate names, confirms
 * and soft-deletes queued removals, inserts or updates every listed column, reloads memos on the
 * owning NotesForm and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Utils.MessageBoxExLib;
using Utils;
using asiakashallinta;


public class MemoColumnsForm : CascadingForm {
    
    private static readonly ILog log =
        LogManager.GetLogger(typeof(MemoColumnsForm));

    /// <summary>
    /// Removed columns that already exist in storage (nonzero Id), queued so that save can mark
    /// them deleted; removed columns that were never saved are simply dropped.
    /// </summary>
    private List<MuistionSarake> poistettavat = new List<MuistionSarake>();

    /// <summary>
    /// The form given to the constructor; its LoadMemos is called after a successful save so it
    /// shows the edited columns.
    /// </summary>
    private NotesForm mlomake;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_ohje;
    private System.Windows.Forms.Button buttonPaivitaNimi;
    private System.Windows.Forms.Button buttonPoista;
    private System.Windows.Forms.Button buttonAlas;
    private System.Windows.Forms.Button buttonYlos;
    private System.Windows.Forms.Button buttonLisaa;
    private System.Windows.Forms.Label labelNimi;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Button buttonTallenna;
    private System.Windows.Forms.Button buttonSulje;
    
    public MemoColumnsForm(NotesForm uusiMlomake) {
        mlomake = uusiMlomake; 
        
        InitializeComponent();
		
		// Runs after InitializeComponent because it writes to controls that method creates.
		paivitaTekstit();
	}

    private void paivitaTekstit() {
        this.Text = Language.Translate("MuistionSarakkeetlomake", "form_otsikko");
        labelNimi.Text = Language.Translate("MuistionSarakkeetlomake", "label_nimi");
        label_ohje.Text = Language.Translate("MuistionSarakkeetlomake", "label_ohje");
        buttonPaivitaNimi.Text = Language.Translate("MuistionSarakkeetlomake", "button_paivita");
        buttonLisaa.Text = Language.Translate("MuistionSarakkeetlomake", "button_lisaa");
        buttonPoista.Text = Language.Translate("MuistionSarakkeetlomake", "button_poista");
        buttonTallenna.Text = Language.Translate("MuistionSarakkeetlomake", "button_tallenna");
        buttonSulje.Text = Language.Translate("MuistionSarakkeetlomake", "button_sulje");
    }

    /// <summary>
    /// Renumbers every listed column by its index. For example, moving the item at index 2 up gives
    /// it Jarjestys 1 and gives the displaced neighbour 2, so the saved order follows the visible
    /// order.
    /// </summary>
    private void paivitaJarjestys() {
        for (int i = 0; i < listBox1.Items.Count; i++) {
            MuistionSarake tila =(MuistionSarake) listBox1.Items[i];
            tila.Jarjestys = i;                
        }
    }

    private void MuistionSarakkeetlomakeShown(object sender, EventArgs e)
    {
        try
        {
            IGeneerinenDAO<MuistionSarake> gDAO =
                SessionManager.annaYleisDAO<MuistionSarake>();

            var muistionSarakeLista = gDAO.annaKaikki();

            // Sorting comes before filtering, so the listed columns keep the sorted order.
            AppHelpers.SortMemoColumns(muistionSarakeLista);

            foreach (MuistionSarake t in muistionSarakeLista)
            {
                // Soft-deleted columns are not listed, so they take no part in the duplicate check
                // or in the save loop.
                if (t.Poistettu != 1)
                {
                    listBox1.Items.Add(t);
                }
            }

            if (listBox1.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which copies the first column's
                // name into textBox1.
                listBox1.SelectedIndex = 0;
            }
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog vlomake = new ErrorDialog(ex);
            vlomake.ShowDialog();
        }
    }

    private void ListBox1SelectedIndexChanged(object sender, EventArgs e)
    {
        if (listBox1.SelectedIndex >= 0)
        {
            textBox1.Text =
                ((MuistionSarake)listBox1.SelectedItem).Nimi;
        }
        else
        {
            // With no selection the name box is cleared.
            textBox1.Text = "";
        }
    }

    private void ButtonYlosClick(object sender, EventArgs e)
    {
        int idx = listBox1.SelectedIndex;
        // The check idx > 0 rules out both the top item and no selection (-1).
        if (idx > 0)
        {
            object selitem = listBox1.SelectedItem;
            listBox1.Items.Remove(selitem);
            // Removing and reinserting at idx - 1 moves the item up one place, for example from
            // index 3 to 2; reselecting it afterwards lets repeated clicks keep moving the same
            // item.
            listBox1.Items.Insert(idx - 1, selitem);
            paivitaJarjestys();
            listBox1.SelectedItem = selitem;
        }
    }

    private void ButtonAlasClick(object sender, EventArgs e)
    {
        int idx = listBox1.SelectedIndex;
        // The upper bound keeps the last item from being moved past the end, and idx >= 0 requires
        // a selection.
        if (idx >= 0 && idx < listBox1.Items.Count - 1)
        {
            object selitem = listBox1.SelectedItem;
            listBox1.Items.Remove(selitem);
            listBox1.Items.Insert(idx + 1, selitem);
            paivitaJarjestys();
            listBox1.SelectedItem = selitem;
        }
    }

    private void ButtonLisaaClick(object sender, EventArgs e)
    {
        string txt = textBox1.Text.Trim();
        MuistionSarake tila = new MuistionSarake();
        // The count before Add is the new item's index, the same value paivitaJarjestys gives it.
        tila.Jarjestys = listBox1.Items.Count;
        if (txt.Length > 0)
        {
            tila.Nimi = txt;
        }
        else
        {
            // Fallback for empty or whitespace-only input; adding twice this way gives two equal
            // names, which save then rejects.
            tila.Nimi = "Uusi sarake";
        }
        listBox1.Items.Add(tila);
        paivitaJarjestys();
        // Selecting the new item copies its name back into textBox1.
        listBox1.SelectedIndex = listBox1.Items.Count - 1;
    }

    private void ButtonPoistaClick(object sender, EventArgs e)
    {
        if (listBox1.SelectedIndex >= 0)
        {
            MuistionSarake tila =
                ((MuistionSarake)listBox1.SelectedItem);
            // Id 0 means the column was never saved, so removing it from the list is enough.
            if (tila.Id != 0)
            {
                poistettavat.Add(tila);
            }
            listBox1.Items.Remove(tila);
            paivitaJarjestys();
            if (listBox1.Items.Count > 0)
            {
                // After a removal the selection jumps to the first item, not to a neighbour.
                listBox1.SelectedIndex = 0;
            }
        }
    }

    private void ButtonPaivitaNimiClick(object sender, EventArgs e)
    {
        string txt = textBox1.Text.Trim();
        // A blank name or no selection makes the rename do nothing.
        if (listBox1.SelectedItem != null && txt.Length > 0)
        {
            MuistionSarake tila =
               ((MuistionSarake)listBox1.SelectedItem);
            tila.Nimi = txt;
            // The object is already changed in place; assigning it back to its slot makes the
            // ListBox show the new name.
            listBox1.Items[listBox1.SelectedIndex] = tila;
        }
    }

    private void ButtonTallennaClick(object sender, EventArgs e)
    {
        try
        {
            // Samannimisten tarkistus
            foreach (object o1 in listBox1.Items)
            {
                // Every pair is compared by reference and by name, so the work grows with the
                // square of the item count; == on strings is an exact, case-sensitive match.
                foreach (object o2 in listBox1.Items)
                {
                    if (o1 != o2 &&
                        ((MuistionSarake)o1).Nimi ==
                        ((MuistionSarake)o2).Nimi)
                    {
                        // samannimisiä sarakkeita ei voida tallentaa
                        MessageBoxEx mb = SessionManager.CreateMessageBox();
                        mb.Caption = Language.Translate("MuistionSarakkeetlomake",
                                         "samannimisia_sarakkeita_otsikko");
                        mb.Text = Language.Translate("MuistionSarakkeetlomake",
                                      "samannimisia_sarakkeita");
                        mb.Show();
                        // Returning before any DAO call means nothing is saved and the form stays
                        // open for correction.
                        return;
                    }
                }
            }

            IGeneerinenDAO<MuistionSarake> gDAO =
                SessionManager.annaYleisDAO<MuistionSarake>();
            // The confirmation appears only when removals of stored columns are pending.
            if (poistettavat.Count > 0)
            {
                MessageBoxEx vahv = SessionManager.CreateQuestionBox();
                vahv.Caption = Language.Translate("MuistionSarakkeetlomake",
                                    "poisto_vahvistus_otsikko");
                vahv.Text = Language.Translate("MuistionSarakkeetlomake",
                                "poisto_vahvistus");
                string result = vahv.Show();
                // Answering "ei" closes the form and discards every edit, not just the deletions;
                // any other answer continues the save.
                if (result == "ei")
                {
                    Close();
                    return;
                }

                foreach (MuistionSarake poistettava in poistettavat)
                {
                    // Deletion is a soft delete: the row is kept and flagged, which the load
                    // filter then hides.
                    poistettava.Poistettu = 1;
                    gDAO.paivita(poistettava);
                }
            }
            foreach (object tyyppiObj in listBox1.Items)
            {
                MuistionSarake tyyppi =
                    (MuistionSarake)tyyppiObj;
                // Unsaved columns (Id 0) are inserted with tallenna, and stored ones are updated
                // with paivita.
                if (tyyppi.Id == 0)
                {
                    gDAO.tallenna(tyyppi);
                }
                else
                {
                    gDAO.paivita(tyyppi);
                }
            }
            // On an exception the form stays open and shows the error; DAO calls made before the
            // failure are not undone here.
            mlomake.LoadMemos();
            Close();
        }
        catch (Exception ex)
        {
            log.Error(ex.ToString());
            ErrorDialog vlomake = new ErrorDialog(ex);
            vlomake.ShowDialog();
        }
    }
    
   private void ButtonSuljeClick(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.buttonSulje = new System.Windows.Forms.Button();
        this.buttonTallenna = new System.Windows.Forms.Button();
        this.listBox1 = new System.Windows.Forms.ListBox();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.labelNimi = new System.Windows.Forms.Label();
        this.buttonLisaa = new System.Windows.Forms.Button();
        this.buttonYlos = new System.Windows.Forms.Button();
        this.buttonAlas = new System.Windows.Forms.Button();
        this.buttonPoista = new System.Windows.Forms.Button();
        this.label_ohje = new System.Windows.Forms.Label();
        this.buttonPaivitaNimi = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // buttonSulje
        // 
        this.buttonSulje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonSulje.BackColor = System.Drawing.Color.RoyalBlue;
        this.buttonSulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonSulje.Location = new System.Drawing.Point(235, 239);
        this.buttonSulje.Name = "buttonSulje";
        this.buttonSulje.Size = new System.Drawing.Size(107, 33);
        this.buttonSulje.TabIndex = 0;
        this.buttonSulje.Text = "sulje";
        this.buttonSulje.UseVisualStyleBackColor = false;
        this.buttonSulje.Click += new System.EventHandler(this.ButtonSuljeClick);
        // 
        // buttonTallenna
        // 
        this.buttonTallenna.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonTallenna.BackColor = System.Drawing.Color.Lime;
        this.buttonTallenna.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonTallenna.Location = new System.Drawing.Point(122, 239);
        this.buttonTallenna.Name = "buttonTallenna";
        this.buttonTallenna.Size = new System.Drawing.Size(107, 33);
        this.buttonTallenna.TabIndex = 1;
        this.buttonTallenna.Text = "tallenna";
        this.buttonTallenna.UseVisualStyleBackColor = false;
        this.buttonTallenna.Click += new System.EventHandler(this.ButtonTallennaClick);
        // 
        // listBox1
        // 
        this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.listBox1.FormattingEnabled = true;
        this.listBox1.Location = new System.Drawing.Point(12, 12);
        this.listBox1.Name = "listBox1";
        this.listBox1.Size = new System.Drawing.Size(160, 186);
        this.listBox1.TabIndex = 2;
        this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1SelectedIndexChanged);
        // 
        // textBox1
        // 
        this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.textBox1.Location = new System.Drawing.Point(178, 38);
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(164, 20);
        this.textBox1.TabIndex = 3;
        // 
        // labelNimi
        // 
        this.labelNimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelNimi.Location = new System.Drawing.Point(178, 12);
        this.labelNimi.Name = "labelNimi";
        this.labelNimi.Size = new System.Drawing.Size(164, 23);
        this.labelNimi.TabIndex = 4;
        this.labelNimi.Text = "nimi";
        this.labelNimi.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // buttonLisaa
        // 
        this.buttonLisaa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonLisaa.BackColor = System.Drawing.Color.Yellow;
        this.buttonLisaa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonLisaa.Location = new System.Drawing.Point(178, 91);
        this.buttonLisaa.Name = "buttonLisaa";
        this.buttonLisaa.Size = new System.Drawing.Size(90, 23);
        this.buttonLisaa.TabIndex = 5;
        this.buttonLisaa.Text = "lisaa";
        this.buttonLisaa.UseVisualStyleBackColor = false;
        this.buttonLisaa.Click += new System.EventHandler(this.ButtonLisaaClick);
        // 
        // buttonYlos
        // 
        this.buttonYlos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonYlos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonYlos.Location = new System.Drawing.Point(178, 146);
        this.buttonYlos.Name = "buttonYlos";
        this.buttonYlos.Size = new System.Drawing.Size(51, 23);
        this.buttonYlos.TabIndex = 6;
        this.buttonYlos.Text = "▲";
        this.buttonYlos.UseVisualStyleBackColor = false;
        this.buttonYlos.Click += new System.EventHandler(this.ButtonYlosClick);
        // 
        // buttonAlas
        // 
        this.buttonAlas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonAlas.BackColor = System.Drawing.SystemColors.Control;
        this.buttonAlas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonAlas.Location = new System.Drawing.Point(178, 175);
        this.buttonAlas.Name = "buttonAlas";
        this.buttonAlas.Size = new System.Drawing.Size(51, 23);
        this.buttonAlas.TabIndex = 7;
        this.buttonAlas.Text = "▼";
        this.buttonAlas.UseVisualStyleBackColor = false;
        this.buttonAlas.Click += new System.EventHandler(this.ButtonAlasClick);
        // 
        // buttonPoista
        // 
        this.buttonPoista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonPoista.BackColor = System.Drawing.Color.Red;
        this.buttonPoista.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonPoista.Location = new System.Drawing.Point(178, 118);
        this.buttonPoista.Name = "buttonPoista";
        this.buttonPoista.Size = new System.Drawing.Size(90, 23);
        this.buttonPoista.TabIndex = 8;
        this.buttonPoista.Text = "poista";
        this.buttonPoista.UseVisualStyleBackColor = false;
        this.buttonPoista.Click += new System.EventHandler(this.ButtonPoistaClick);
        // 
        // label_ohje
        // 
        this.label_ohje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.label_ohje.Location = new System.Drawing.Point(12, 209);
        this.label_ohje.Name = "label_ohje";
        this.label_ohje.Size = new System.Drawing.Size(100, 63);
        this.label_ohje.TabIndex = 9;
        this.label_ohje.Text = "ohje";
        this.label_ohje.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // buttonPaivitaNimi
        // 
        this.buttonPaivitaNimi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonPaivitaNimi.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.buttonPaivitaNimi.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonPaivitaNimi.Location = new System.Drawing.Point(178, 64);
        this.buttonPaivitaNimi.Name = "buttonPaivitaNimi";
        this.buttonPaivitaNimi.Size = new System.Drawing.Size(164, 23);
        this.buttonPaivitaNimi.TabIndex = 10;
        this.buttonPaivitaNimi.Text = "paivita nimi";
        this.buttonPaivitaNimi.UseVisualStyleBackColor = false;
        this.buttonPaivitaNimi.Click += new System.EventHandler(this.ButtonPaivitaNimiClick);
        // 
        // MemoColumnsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(354, 284);
        this.Controls.Add(this.buttonPaivitaNimi);
        this.Controls.Add(this.label_ohje);
        this.Controls.Add(this.buttonPoista);
        this.Controls.Add(this.buttonAlas);
        this.Controls.Add(this.buttonYlos);
        this.Controls.Add(this.buttonLisaa);
        this.Controls.Add(this.labelNimi);
        this.Controls.Add(this.textBox1);
        this.Controls.Add(this.listBox1);
        this.Controls.Add(this.buttonTallenna);
        this.Controls.Add(this.buttonSulje);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(370, 322);
        this.Name = "MuistionSarakkeetlomake";
        this.Text = "MuistionSarakkeetlomake";
        this.Shown += new System.EventHandler(this.MuistionSarakkeetlomakeShown);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
