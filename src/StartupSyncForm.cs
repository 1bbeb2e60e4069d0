using System;
using System.Windows.Forms;

/// <summary>
/// Progress window shown at start while the local database is synchronized with the server.
/// </summary>
public class StartupSyncForm : asiakashallinta.BrivavikFormPohja
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_tila;
    private System.Windows.Forms.ProgressBar progressBar1;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        this.label_tila = new System.Windows.Forms.Label();
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.SuspendLayout();
        // 
        // label_tila
        // 
        this.label_tila.Location = new System.Drawing.Point(12, 9);
        this.label_tila.Name = "label_tila";
        this.label_tila.Size = new System.Drawing.Size(360, 36);
        this.label_tila.TabIndex = 0;
        this.label_tila.Text = "";
        // 
        // progressBar1
        // 
        this.progressBar1.Location = new System.Drawing.Point(12, 52);
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(360, 23);
        this.progressBar1.Step = 1;
        this.progressBar1.TabIndex = 1;
        // 
        // StartupSyncForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(384, 87);
        this.ControlBox = false;
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.label_tila);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "StartupSyncForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "StartupSyncForm";
        this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// The bar has one step per synchronized data type: one per table, as SyncManager.alustaLista
    /// has one entry per table. The list itself is not made here, since its DAOs would open the
    /// local database before the start has decrypted it.
    /// </summary>
    public StartupSyncForm() {
        InitializeComponent();
        this.Text = Language.Translate("StartupSyncForm", "form_otsikko");
        this.progressBar1.Maximum = SessionManager.Taulumaarittelyt.Count;
    }

    /// <summary>
    /// Shows the text of the current phase. The window is repainted at once, because the start
    /// runs on the UI thread.
    /// </summary>
    public void SetStatus(string teksti) {
        this.label_tila.Text = teksti;
        Refresh();
    }

    /// <summary>
    /// One data type has been synchronized: the bar moves one step.
    /// </summary>
    public void Complete() {
        this.progressBar1.PerformStep();
        Refresh();
    }
}
