using System;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Bank connection settings (certificates): the customer number, the file group and the serials
/// of the client and server certificates, which AccountStatementForm needs before it asks the bank
/// helper for anything. Opened instead of the statement while a certificate serial is missing.
/// Save stores them in AppSettings and the settings file.
/// </summary>
public class BankConnectionForm : CascadingForm
{
	private System.ComponentModel.IContainer components;

	private Label label_ohje;
	private Label label_asiakasnumero;
	private Label label_aineistoryhma;
	private Label label_client_cert;
	private Label label_server_cert;
	private TextBox text_asiakasnumero;
	private TextBox text_aineistoryhma;
	private TextBox text_client_cert;
	private TextBox text_server_cert;
	private Button button_tallenna;
	private Button button_peruuta;

	public BankConnectionForm()
	{
		InitializeComponent();

		this.Text = Language.Translate( "KonekAsetuslomake", "form_otsikko" );
		label_ohje.Text = Language.Translate( "KonekAsetuslomake", "label_ohje" );
		label_asiakasnumero.Text = Language.Translate( "KonekAsetuslomake", "label_asiakasnumero" );
		label_aineistoryhma.Text = Language.Translate( "KonekAsetuslomake", "label_aineistoryhma" );
		label_client_cert.Text = Language.Translate( "KonekAsetuslomake", "label_client_cert" );
		label_server_cert.Text = Language.Translate( "KonekAsetuslomake", "label_server_cert" );
		button_tallenna.Text = Language.Translate( "KonekAsetuslomake", "button_tallenna" );
		button_peruuta.Text = Language.Translate( "KonekAsetuslomake", "button_peruuta" );

		// The fields start from the current settings, so saving without edits writes the same
		// values back.
		text_asiakasnumero.Text = AppSettings.BankCustomerNumber;
		text_aineistoryhma.Text = AppSettings.BankFileGroup;
		text_client_cert.Text = AppSettings.BankClientCertSerial;
		text_server_cert.Text = AppSettings.BankServerCertSerial;
	}

	void button_tallenna_Click( object sender, EventArgs e )
	{
		// All four values are stored as typed, empty ones included, with no checks.
		AppSettings.BankCustomerNumber = text_asiakasnumero.Text;
		AppSettings.BankFileGroup = text_aineistoryhma.Text;
		AppSettings.BankClientCertSerial = text_client_cert.Text;
		AppSettings.BankServerCertSerial = text_server_cert.Text;
		// Written to the file only after all four are set; closing follows only if the write does
		// not throw.
		AppSettings.SaveSettings();
		Close();
	}

	void button_peruuta_Click( object sender, EventArgs e )
	{
		// Cancel closes without touching AppSettings or the file.
		Close();
	}

	protected override void Dispose( bool disposing )
	{
		if ( disposing && ( components != null ) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	private void InitializeComponent()
	{
		this.label_ohje = new Label();
		this.label_asiakasnumero = new Label();
		this.text_asiakasnumero = new TextBox();
		this.label_aineistoryhma = new Label();
		this.text_aineistoryhma = new TextBox();
		this.label_client_cert = new Label();
		this.text_client_cert = new TextBox();
		this.label_server_cert = new Label();
		this.text_server_cert = new TextBox();
		this.button_tallenna = new Button();
		this.button_peruuta = new Button();
		this.SuspendLayout();
		// 
		// label_ohje
		// 
		this.label_ohje.Location = new System.Drawing.Point( 12, 9 );
		this.label_ohje.Name = "label_ohje";
		this.label_ohje.Size = new System.Drawing.Size( 330, 45 );
		this.label_ohje.Text = "ohje";
		// 
		// label_asiakasnumero, text_asiakasnumero
		// 
		this.label_asiakasnumero.Location = new System.Drawing.Point( 12, 60 );
		this.label_asiakasnumero.Name = "label_asiakasnumero";
		this.label_asiakasnumero.Size = new System.Drawing.Size( 150, 20 );
		this.label_asiakasnumero.Text = "asiakasnumero";
		this.text_asiakasnumero.Location = new System.Drawing.Point( 168, 57 );
		this.text_asiakasnumero.Name = "text_asiakasnumero";
		this.text_asiakasnumero.Size = new System.Drawing.Size( 174, 20 );
		this.text_asiakasnumero.TabIndex = 0;
		// 
		// label_aineistoryhma, text_aineistoryhma
		// 
		this.label_aineistoryhma.Location = new System.Drawing.Point( 12, 86 );
		this.label_aineistoryhma.Name = "label_aineistoryhma";
		this.label_aineistoryhma.Size = new System.Drawing.Size( 150, 20 );
		this.label_aineistoryhma.Text = "aineistoryhma";
		this.text_aineistoryhma.Location = new System.Drawing.Point( 168, 83 );
		this.text_aineistoryhma.Name = "text_aineistoryhma";
		this.text_aineistoryhma.Size = new System.Drawing.Size( 174, 20 );
		this.text_aineistoryhma.TabIndex = 1;
		// 
		// label_client_cert, text_client_cert
		// 
		this.label_client_cert.Location = new System.Drawing.Point( 12, 112 );
		this.label_client_cert.Name = "label_client_cert";
		this.label_client_cert.Size = new System.Drawing.Size( 150, 20 );
		this.label_client_cert.Text = "client cert";
		this.text_client_cert.Location = new System.Drawing.Point( 168, 109 );
		this.text_client_cert.Name = "text_client_cert";
		this.text_client_cert.Size = new System.Drawing.Size( 174, 20 );
		this.text_client_cert.TabIndex = 2;
		// 
		// label_server_cert, text_server_cert
		// 
		this.label_server_cert.Location = new System.Drawing.Point( 12, 138 );
		this.label_server_cert.Name = "label_server_cert";
		this.label_server_cert.Size = new System.Drawing.Size( 150, 20 );
		this.label_server_cert.Text = "server cert";
		this.text_server_cert.Location = new System.Drawing.Point( 168, 135 );
		this.text_server_cert.Name = "text_server_cert";
		this.text_server_cert.Size = new System.Drawing.Size( 174, 20 );
		this.text_server_cert.TabIndex = 3;
		// 
		// button_tallenna
		// 
		this.button_tallenna.Location = new System.Drawing.Point( 161, 172 );
		this.button_tallenna.Name = "button_tallenna";
		this.button_tallenna.Size = new System.Drawing.Size( 88, 25 );
		this.button_tallenna.TabIndex = 4;
		this.button_tallenna.Text = "tallenna";
		this.button_tallenna.UseVisualStyleBackColor = true;
		this.button_tallenna.Click += new EventHandler( this.button_tallenna_Click );
		// 
		// button_peruuta
		// 
		this.button_peruuta.Location = new System.Drawing.Point( 254, 172 );
		this.button_peruuta.Name = "button_peruuta";
		this.button_peruuta.Size = new System.Drawing.Size( 88, 25 );
		this.button_peruuta.TabIndex = 5;
		this.button_peruuta.Text = "peruuta";
		this.button_peruuta.UseVisualStyleBackColor = true;
		this.button_peruuta.Click += new EventHandler( this.button_peruuta_Click );
		// 
		// KonekAsetuslomake
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 354, 209 );
		this.Controls.Add( this.label_ohje );
		this.Controls.Add( this.label_asiakasnumero );
		this.Controls.Add( this.text_asiakasnumero );
		this.Controls.Add( this.label_aineistoryhma );
		this.Controls.Add( this.text_aineistoryhma );
		this.Controls.Add( this.label_client_cert );
		this.Controls.Add( this.text_client_cert );
		this.Controls.Add( this.label_server_cert );
		this.Controls.Add( this.text_server_cert );
		this.Controls.Add( this.button_tallenna );
		this.Controls.Add( this.button_peruuta );
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "KonekAsetuslomake";
		this.Text = "KonekAsetuslomake";
		this.ResumeLayout( false );
		this.PerformLayout();
	}
}
