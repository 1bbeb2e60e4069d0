using System;
using System.Windows.Forms;

/// <summary>
/// Notice shown at start when the program runs without a licence (demo mode).
/// </summary>
public class StartupNoticeForm : asiakashallinta.BrivavikFormPohja
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label_ilmoitus;
    private System.Windows.Forms.Button button_ok;

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// The OK button's DialogResult closes the form when it is shown with ShowDialog, and as
    /// AcceptButton it also answers Enter.
    /// </summary>
    private void InitializeComponent()
    {
        this.label_ilmoitus = new System.Windows.Forms.Label();
        this.button_ok = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // label_ilmoitus
        // 
        this.label_ilmoitus.Location = new System.Drawing.Point(12, 9);
        this.label_ilmoitus.Name = "label_ilmoitus";
        this.label_ilmoitus.Size = new System.Drawing.Size(394, 110);
        this.label_ilmoitus.TabIndex = 0;
        this.label_ilmoitus.Text = "label_ilmoitus";
        // 
        // button_ok
        // 
        this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.button_ok.Location = new System.Drawing.Point(157, 131);
        this.button_ok.Name = "button_ok";
        this.button_ok.Size = new System.Drawing.Size(104, 28);
        this.button_ok.TabIndex = 1;
        this.button_ok.Text = "ok";
        this.button_ok.UseVisualStyleBackColor = true;
        // 
        // StartupNoticeForm
        // 
        this.AcceptButton = this.button_ok;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(418, 171);
        this.Controls.Add(this.button_ok);
        this.Controls.Add(this.label_ilmoitus);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "StartupNoticeForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "StartupNoticeForm";
        this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// The translated texts replace the placeholder texts set in InitializeComponent, so they must
    /// be set after it.
    /// </summary>
    public StartupNoticeForm() {
        InitializeComponent();
        this.Text = Language.Translate("StartupNoticeForm", "form_otsikko");
        this.label_ilmoitus.Text = Language.Translate("StartupNoticeForm", "label_ilmoitus");
        this.button_ok.Text = Language.Translate("StartupNoticeForm", "button_ok");
    }
}
