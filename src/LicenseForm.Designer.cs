partial class LicenseForm {
  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private System.ComponentModel.IContainer components;

  private System.Windows.Forms.Button button_sulje;
  private System.Windows.Forms.Label label_lisenssikoodi;
        private System.Windows.Forms.TextBox textBox_lisenssikoodi;
        private System.Windows.Forms.Button button_lisenssilomake_vaihda;
        private System.Windows.Forms.Button button_aktivoi;
        private System.Windows.Forms.TextBox textBox_aktivointi;
        private System.Windows.Forms.Label label_aktivointi;

  private void InitializeComponent() {
      this.textBox_lisenssikoodi = new System.Windows.Forms.TextBox();
      this.label_lisenssikoodi = new System.Windows.Forms.Label();
      this.button_lisenssilomake_vaihda = new System.Windows.Forms.Button();
      this.button_sulje = new System.Windows.Forms.Button();
      this.button_aktivoi = new System.Windows.Forms.Button();
      this.textBox_aktivointi = new System.Windows.Forms.TextBox();
      this.label_aktivointi = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // textBox_lisenssikoodi
      // 
      this.textBox_lisenssikoodi.Location = new System.Drawing.Point(52, 71);
      this.textBox_lisenssikoodi.Name = "textBox_lisenssikoodi";
      this.textBox_lisenssikoodi.Size = new System.Drawing.Size(297, 20);
      this.textBox_lisenssikoodi.TabIndex = 1;
      // 
      // label_lisenssikoodi
      // 
      this.label_lisenssikoodi.Location = new System.Drawing.Point(52, 52);
      this.label_lisenssikoodi.Name = "label_lisenssikoodi";
      this.label_lisenssikoodi.Size = new System.Drawing.Size(297, 16);
      this.label_lisenssikoodi.TabIndex = 3;
      this.label_lisenssikoodi.Text = "Lisenssikoodi";
      this.label_lisenssikoodi.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // button_lisenssilomake_vaihda
      // 
      this.button_lisenssilomake_vaihda.BackColor = System.Drawing.Color.Lime;
      this.button_lisenssilomake_vaihda.Location = new System.Drawing.Point(155, 103);
      this.button_lisenssilomake_vaihda.Name = "button_lisenssilomake_vaihda";
      this.button_lisenssilomake_vaihda.Size = new System.Drawing.Size(117, 23);
      this.button_lisenssilomake_vaihda.TabIndex = 12;
      this.button_lisenssilomake_vaihda.Text = "Vaihda lisenssiä";
      this.button_lisenssilomake_vaihda.UseVisualStyleBackColor = false;
      this.button_lisenssilomake_vaihda.Click += new System.EventHandler(this.Button_lisenssilomake_vaihdaClick);
      // 
      // button_sulje
      // 
      this.button_sulje.BackColor = System.Drawing.Color.RoyalBlue;
      this.button_sulje.Location = new System.Drawing.Point(278, 103);
      this.button_sulje.Name = "button_sulje";
      this.button_sulje.Size = new System.Drawing.Size(71, 23);
      this.button_sulje.TabIndex = 13;
      this.button_sulje.Text = "_Sulje";
      this.button_sulje.UseVisualStyleBackColor = false;
      this.button_sulje.Click += new System.EventHandler(this.Button_suljeClick);
      // 
      // button_aktivoi
      // 
      this.button_aktivoi.BackColor = System.Drawing.Color.Yellow;
      this.button_aktivoi.Location = new System.Drawing.Point(252, 26);
      this.button_aktivoi.Name = "button_aktivoi";
      this.button_aktivoi.Size = new System.Drawing.Size(100, 23);
      this.button_aktivoi.TabIndex = 14;
      this.button_aktivoi.Text = "aktivoi";
      this.button_aktivoi.UseVisualStyleBackColor = false;
      this.button_aktivoi.Click += new System.EventHandler(this.button_aktivoi_Click);
      // 
      // textBox_aktivointi
      // 
      this.textBox_aktivointi.Location = new System.Drawing.Point(52, 28);
      this.textBox_aktivointi.Name = "textBox_aktivointi";
      this.textBox_aktivointi.Size = new System.Drawing.Size(194, 20);
      this.textBox_aktivointi.TabIndex = 15;
      // 
      // label_aktivointi
      // 
      this.label_aktivointi.AutoSize = true;
      this.label_aktivointi.Location = new System.Drawing.Point(52, 12);
      this.label_aktivointi.Name = "label_aktivointi";
      this.label_aktivointi.Size = new System.Drawing.Size(49, 13);
      this.label_aktivointi.TabIndex = 16;
      this.label_aktivointi.Text = "aktivointi";
      // 
      // LicenseForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(410, 137);
      this.Controls.Add(this.label_aktivointi);
      this.Controls.Add(this.textBox_aktivointi);
      this.Controls.Add(this.button_aktivoi);
      this.Controls.Add(this.button_sulje);
      this.Controls.Add(this.button_lisenssilomake_vaihda);
      this.Controls.Add(this.label_lisenssikoodi);
      this.Controls.Add(this.textBox_lisenssikoodi);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Lisenssinhallinta";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Licence updater";
      this.ResumeLayout(false);
      this.PerformLayout();
  }
}
