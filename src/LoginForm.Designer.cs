partial class LoginForm
{
	/// <summary>
	/// Designer variable used to keep track of non-visual components.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	
	/// <summary>
	/// Disposes resources used by the form.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
      label_kirjautuminen = new System.Windows.Forms.Label();
      label_kayttajatunnus = new System.Windows.Forms.Label();
      boxi_kayttajatunnus = new System.Windows.Forms.TextBox();
      label_salasana = new System.Windows.Forms.Label();
      nappula_kirjaudu = new System.Windows.Forms.Button();
      boxi_salasana = new System.Windows.Forms.TextBox();
      nappula_sulje = new System.Windows.Forms.Button();
      SuspendLayout();
         // 
         // label_kirjautuminen
         // 
      label_kirjautuminen.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (((byte)(0))));
      label_kirjautuminen.Location = new System.Drawing.Point(12, 9);
      label_kirjautuminen.Name = "label_kirjautuminen";
      label_kirjautuminen.Size = new System.Drawing.Size(233, 18);
      label_kirjautuminen.TabIndex = 0;
      label_kirjautuminen.Text = "_Pääkäyttäjän sisäänkirjautuminen";
         // 
         // label_kayttajatunnus
         // 
      label_kayttajatunnus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      label_kayttajatunnus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      label_kayttajatunnus.Location = new System.Drawing.Point(39, 38);
      label_kayttajatunnus.Name = "label_kayttajatunnus";
      label_kayttajatunnus.Size = new System.Drawing.Size(106, 17);
      label_kayttajatunnus.TabIndex = 40;
      label_kayttajatunnus.Text = "_Käyttäjätunnus:";
         // 
         // boxi_kayttajatunnus
         // 
      boxi_kayttajatunnus.Location = new System.Drawing.Point(39, 58);
      boxi_kayttajatunnus.MaxLength = 45;
      boxi_kayttajatunnus.Name = "boxi_kayttajatunnus";
      boxi_kayttajatunnus.Size = new System.Drawing.Size(171, 20);
      boxi_kayttajatunnus.TabIndex = 1;
         // 
         // label_salasana
         // 
      label_salasana.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      label_salasana.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      label_salasana.Location = new System.Drawing.Point(39, 88);
      label_salasana.Name = "label_salasana";
      label_salasana.Size = new System.Drawing.Size(106, 17);
      label_salasana.TabIndex = 42;
      label_salasana.Text = "_Salasana:";
         // 
         // nappula_kirjaudu
         // 
      nappula_kirjaudu.BackColor = System.Drawing.Color.Lime;
      nappula_kirjaudu.FlatAppearance.BorderColor = System.Drawing.Color.White;
      nappula_kirjaudu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (((byte)(0))));
      nappula_kirjaudu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      nappula_kirjaudu.Location = new System.Drawing.Point(111, 148);
      nappula_kirjaudu.Name = "nappula_kirjaudu";
      nappula_kirjaudu.Size = new System.Drawing.Size(99, 31);
      nappula_kirjaudu.TabIndex = 3;
      nappula_kirjaudu.Text = "_Kirjaudu";
      nappula_kirjaudu.UseVisualStyleBackColor = false;
      nappula_kirjaudu.Click += new System.EventHandler(this.Nappula_kirjauduClick);
         // 
         // boxi_salasana
         // 
      boxi_salasana.Location = new System.Drawing.Point(39, 108);
      boxi_salasana.Name = "boxi_salasana";
      boxi_salasana.PasswordChar = '*';
      boxi_salasana.Size = new System.Drawing.Size(171, 20);
      boxi_salasana.TabIndex = 2;
         // 
         // nappula_sulje
         // 
      nappula_sulje.BackColor = System.Drawing.Color.Red;
      nappula_sulje.FlatAppearance.BorderColor = System.Drawing.Color.White;
      nappula_sulje.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (((byte)(0))));
      nappula_sulje.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      nappula_sulje.Location = new System.Drawing.Point(39, 148);
      nappula_sulje.Name = "nappula_sulje";
      nappula_sulje.Size = new System.Drawing.Size(57, 31);
      nappula_sulje.TabIndex = 43;
      nappula_sulje.Text = "_Sulje";
      nappula_sulje.UseVisualStyleBackColor = false;
      nappula_sulje.Click += new System.EventHandler(this.Nappula_suljeClick);
         // 
         // LoginForm
         // 
      AcceptButton = nappula_kirjaudu;
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(257, 191);
      Controls.Add(nappula_sulje);
      Controls.Add(boxi_salasana);
      Controls.Add(nappula_kirjaudu);
      Controls.Add(label_salasana);
      Controls.Add(boxi_kayttajatunnus);
      Controls.Add(label_kayttajatunnus);
      Controls.Add(label_kirjautuminen);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Kirjautumislomake";
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = "Kirjautumislomake";
      FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KirjautumislomakeFormClosing);
      ResumeLayout(false);
      PerformLayout();
	}
	private System.Windows.Forms.Label label_kirjautuminen;
	private System.Windows.Forms.Label label_kayttajatunnus;
	private System.Windows.Forms.Label label_salasana;

   public SessionRecovery Shell;
}
