/*
 * Fetches bank account file lists and statements by running a separate helper program and talking
 * to it over a loopback TCP socket. Each request writes a config file, starts the shared static
 * listener, launches the helper with the port and request details as arguments, reads the reply
 * until the helper closes the socket, then deletes the config file. The first button fills the
 * combo box from the XML reply's FileDescriptor entries and enables the second button. The second
 * button decodes the selected entry's Base64 content and opens a new form with its positive-amount
 * "T10" lines.
 */
using log4net;
using Utils.MessageBoxExLib;
using System.Xml;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Net;
using System.Net.Sockets;

public class AccountStatementForm : CascadingForm {
	private static readonly ILog log = LogManager.GetLogger( typeof( AccountStatementForm ) );

	/// <summary>
	/// Starting size of the reply buffer, which doubles whenever less than ReadChunkSize bytes of
	/// free space remain.
	/// </summary>
	private const int BufferSize = 256 * 1024;
	private const int ReadChunkSize = 16 * 1024;
	
	/// <summary>
	/// Written before every request and deleted after it, on both the success path and the failure
	/// path.
	/// </summary>
	private const string ConfigFileName = "Pankkiyhteys.exe.config";

	private System.ComponentModel.IContainer components;

	private System.Windows.Forms.Button button_lue_tilit;
	private System.Windows.Forms.Button button_lue_tiliote;
	private System.Windows.Forms.ComboBox combo_tilit;
	private System.Windows.Forms.Label label_ohje;

	/// <summary>
	/// Static, so every instance of the form shares one listener; it is created once, then started
	/// and stopped around each request.
	/// </summary>
	static TcpListener listener = null;
 
	public AccountStatementForm() {
		InitializeComponent();

		SetTexts();

		// Without the module the list button is disabled, so the statement button, which only the
		// list handler enables, stays disabled too.
		if ( !LicenseForm.Module3Enabled ) {
			button_lue_tilit.Enabled = false;
		}

	}

	private void SetTexts() {
		this.Text = Language.Translate( "KonekTiliotelomake", "form_otsikko" );

		if ( LicenseForm.Module3Enabled ) {
			label_ohje.Text = Language.Translate( "KonekTiliotelomake", "label_ohje" );
		} else {
			label_ohje.Text = Language.Translate( "KonekTiliotelomake", "label_ohje_demo" );
		}

		button_lue_tiliote.Text = Language.Translate( "KonekTiliotelomake", "button_lue_tiliote" );
		button_lue_tilit.Text = Language.Translate( "KonekTiliotelomake", "button_lue_tilit" );
	}

	/// <summary>
	/// Returns the helper's UTF-8 reply, or null if any step throws.
	/// </summary>
	private string SendRequest( string Sanoma , string Versiotiedot , string Parametrit ) {
		string Vastaussanoma;

		byte[] data1;
		Int32 bytes;

		try {
			WriteConfigFile();

			if ( listener == null ) {
				listener = new TcpListener( IPAddress.Loopback , AppSettings.BankPort );
			}

			// Listening starts before the helper is launched, so the helper's connection back
			// finds the port open.
			listener.Start();

			// Arguments are space separated: port, client certificate serial, message type,
			// version info, parameters.
			Process.Start( "Pankkiyhteys.exe" , AppSettings.BankPort + " " + AppSettings.BankClientCertSerial + " " + Sanoma + " " + Versiotiedot + " " + Parametrit );

			// Blocks the calling thread until the helper connects.
			TcpClient client = listener.AcceptTcpClient();
			NetworkStream stream = client.GetStream();

			bytes = 0;
			data1 = new byte[BufferSize];

			// Reads continue until the helper closes the connection, so a reply that arrives in
			// pieces is read whole.
			int read;
			do {
				// Example: with the 256 KiB buffer holding 248 KiB, only 8 KiB are free, so the
				// buffer grows to 512 KiB before the next 16 KiB read.
				if ( data1.Length - bytes < ReadChunkSize ) {
					Array.Resize( ref data1 , data1.Length * 2 );
				}
				read = stream.Read( data1 , bytes , ReadChunkSize );
				bytes += read;
			} while ( read > 0 );

			stream.Close();
			client.Close();

			listener.Stop();
 
			System.Threading.Thread.Sleep( 50 );
 
			DeleteConfigFile();

			// Only the first bytes entries are decoded; the rest of the enlarged buffer is
			// ignored.
			Vastaussanoma = System.Text.Encoding.UTF8.GetString( data1 , 0 , bytes );
		} catch ( System.Exception err ) {
			// The config file is removed on failure as well.
			DeleteConfigFile();
			log.Error( err.ToString() );
			Vastaussanoma = null;
		}

		return Vastaussanoma;
	}

	/// <summary>
	/// Builds the config from five template parts, two of which are added only when BankDebug is
	/// set, then fills the ##1##–##3## placeholders from settings. FileMode.Create overwrites any
	/// existing file. Errors reach SendRequest's catch.
	/// </summary>
	private void WriteConfigFile() {
		string config_data;

		config_data = RequestTemplates.ᙂ;

		if ( AppSettings.BankDebug ) {
			config_data += RequestTemplates.ᙄ;
		}
		config_data += RequestTemplates.ᙆ;

		if ( AppSettings.BankDebug ) {
			config_data += RequestTemplates.ᙈ;
		}
		config_data += RequestTemplates.ᙊ;

		config_data = config_data.Replace( "##1##" , AppSettings.BankServiceUrl );
		config_data = config_data.Replace( "##2##" , AppSettings.BankClientCertSerial );
		config_data = config_data.Replace( "##3##" , AppSettings.BankServerCertSerial );

		try {
			FileStream tmp_fs = new FileStream( ConfigFileName , FileMode.Create );
			StreamWriter sw = new StreamWriter( tmp_fs , Encoding.UTF8 );
			sw.Write( config_data );
			sw.Close();
		} catch ( Exception ex ) {
			throw ex;
		}
	}

	private void DeleteConfigFile() {
		try {
			// File.Delete does not throw for a missing file, and any other error is ignored.
			System.IO.File.Delete( ConfigFileName );
		} catch ( System.Exception ) {
		}
	}

	/// <summary>
	/// The error box shown when the bank helper's reply is missing or cannot be read.
	/// </summary>
	private void naytaVirhe() {
		MessageBoxEx tila_mbox = SessionManager.ᠤᙂ();
		tila_mbox.Caption = Language.Translate( "KonekTiliotelomake" , "virhe_otsikko" );
		tila_mbox.Text = Language.Translate( "KonekTiliotelomake" , "virhe" );
		tila_mbox.Show();
	}

	void button_lue_tilit_Click( Object sender , System.EventArgs e ) {

		MessageBoxEx tila_mbox;
		// If any of the four settings is empty, a message is shown and the helper is never
		// started.
		if ( AppSettings.BankFileGroup.Length == 0 || AppSettings.BankCustomerNumber.Length == 0 || AppSettings.BankClientCertSerial.Length == 0 || AppSettings.BankServerCertSerial.Length == 0 ) {
			tila_mbox = SessionManager.ᠤᙂ();
			tila_mbox.Caption = Language.Translate( "KonekTiliotelomake" , "ei_asetuksia_otsikko" );
			tila_mbox.Text = Language.Translate( "KonekTiliotelomake" , "ei_asetuksia" );
			tila_mbox.Show();
			return;
		}

		// tyhjennä ensin tilit comboboksi

		combo_tilit.Items.Clear();
		// Both controls stay disabled unless at least one entry is parsed below.
		combo_tilit.Enabled = false;
		button_lue_tiliote.Enabled = false;

		// Five comma-separated fields; the statement request sends the same fields without the
		// final "ALL".
		string Versiotiedot = "Brivavik_1.2.2.2" + "," + AppSettings.BankCustomerNumber + "," + AppSettings.BankFileGroup + "," + "TITO" + "," + "ALL";
		string Parametrit = "";

		string sanoma = "tilit";

		string vastaussanoma = SendRequest( sanoma , Versiotiedot , Parametrit );

		// A reply that does not begin with "<" is treated as an error without trying to parse it.
		if ( vastaussanoma == null || !vastaussanoma.StartsWith( "<" ) ) {
			naytaVirhe();
			return;
		}

		XmlDocument recvanoma = new XmlDocument();
		// With no resolver, external resources referenced by the reply are not fetched during
		// loading.
		recvanoma.XmlResolver = null;
		try {
			recvanoma.LoadXml( vastaussanoma );
		} catch ( XmlException err ) {
			log.Error( err.ToString() );
			naytaVirhe();
			return;
		}
	 
		// Matches by qualified name, so the elements must use the "c2b" prefix.
		XmlNodeList FileDescs = recvanoma.GetElementsByTagName( "c2b:FileDescriptor" );

		if ( FileDescs.Count > 0 ) {
			foreach ( XmlNode FileDesc in FileDescs ) {
				string ServiceId = "";
				string FileKey = "";

				foreach ( XmlNode FileDescElement in FileDesc.ChildNodes ) {
					if ( FileDescElement.LocalName == "FileReference" ) {
						FileKey = FileDescElement.InnerText;
					}

					if ( FileDescElement.LocalName == "ServiceId" ) {
						ServiceId = FileDescElement.InnerText;
					}
				}

				// Descriptors lacking either child are skipped. If a child repeats, its last value
				// wins.
				if ( ServiceId.Length > 0 && FileKey.Length > 0 ) {
					AccountEntry item_pt = new AccountEntry( ServiceId , FileKey );
					combo_tilit.Items.Add( item_pt );
				}
			}

			if ( combo_tilit.Items.Count > 0 ) {
				combo_tilit.Enabled = true;
				button_lue_tiliote.Enabled = true;
				combo_tilit.SelectedIndex = 0;
			}
		}
	}

	void button_lue_tiliote_Click( Object sender , System.EventArgs e ) {
		if ( combo_tilit.SelectedIndex < 0 ) {
			return;
		}

		string Versiotiedot = "Brivavik_1.2.2.2" + "," + AppSettings.BankCustomerNumber + "," + AppSettings.BankFileGroup + "," + "TITO";
		// The selected entry supplies the request parameters.
		string Parametrit = ( combo_tilit.SelectedItem as AccountEntry ).ᢉᙃ;

		string sanoma = "tiliote";

		string vastaussanoma = SendRequest( sanoma , Versiotiedot , Parametrit );

		if ( vastaussanoma == null ) {
			naytaVirhe();

			return;
		}

		// Any parse, decode or form error is logged and shown as the generic error box.
		try {
			XmlDocument recvanoma = new XmlDocument();
			recvanoma.XmlResolver = null;
			recvanoma.LoadXml( vastaussanoma );

			XmlNodeList Contents = recvanoma.GetElementsByTagName( "c2b:Content" );

			// A reply with zero Content elements, or more than one, shows nothing and no error.
			if ( Contents.Count == 1 ) {
				// The Base64 payload is decoded to bytes and read as ASCII text.
				string tiliotetiedosto = Encoding.ASCII.GetString( Convert.FromBase64String( Contents[0].InnerText ) );

				List<asiakashallinta.Pankkitapahtuma> kirjaukset_lista = new List<asiakashallinta.Pankkitapahtuma>();

				StringReader sr = new StringReader( tiliotetiedosto );
				string rivi;

				while ( ( rivi = sr.ReadLine() )!= null ) {
					if ( rivi.StartsWith( "T10" ) ) {
						asiakashallinta.Pankkitapahtuma item_pt = new asiakashallinta.Pankkitapahtuma( rivi );

						// Only lines with a positive amount are kept; zero and negative amounts
						// are dropped.
						if ( item_pt.Tapahtuman_rahamaara > 0.0 ) {
							kirjaukset_lista.Add( item_pt );
						}
					}
				}

				StatementForm2 missa = new StatementForm2( kirjaukset_lista );
				// The result form opens under this form's MDI parent.
				missa.MdiParent = this.MdiParent;
				missa.ShowCascaded();
			}
		} catch ( System.Exception err ) {
			log.Error( err.ToString() );
			
			naytaVirhe();
		}
	}
 
	protected override void Dispose( bool disposing ) {
		if ( disposing && ( components != null ) ) {
			components.Dispose();
		}
		base.Dispose( disposing );
	}
 
	private void InitializeComponent() {
		this.label_ohje = new System.Windows.Forms.Label();
		this.button_lue_tilit = new System.Windows.Forms.Button();
		this.combo_tilit = new System.Windows.Forms.ComboBox();
		this.button_lue_tiliote = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// label_ohje
		// 
		this.label_ohje.Location = new System.Drawing.Point( 12 , 9 );
		this.label_ohje.Name = "label_ohje";
		this.label_ohje.Size = new System.Drawing.Size( 273 , 72 );
		this.label_ohje.TabIndex = 0;
		this.label_ohje.Text = "ohje";
		// 
		// button_lue_tilit
		// 
		this.button_lue_tilit.Location = new System.Drawing.Point( 67 , 92 );
		this.button_lue_tilit.Name = "button_lue_tilit";
		this.button_lue_tilit.Size = new System.Drawing.Size( 161 , 34 );
		this.button_lue_tilit.TabIndex = 3;
		this.button_lue_tilit.Text = "lue tilit";
		this.button_lue_tilit.UseVisualStyleBackColor = true;
		this.button_lue_tilit.Click += new System.EventHandler( this.button_lue_tilit_Click );
		// 
		// combo_tilit
		// 
		this.combo_tilit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.combo_tilit.Enabled = false;
		this.combo_tilit.FormattingEnabled = true;
		this.combo_tilit.Location = new System.Drawing.Point( 12 , 152 );
		this.combo_tilit.Name = "combo_tilit";
		this.combo_tilit.Size = new System.Drawing.Size( 273 , 21 );
		this.combo_tilit.TabIndex = 4;
		// 
		// button_lue_tiliote
		// 
		this.button_lue_tiliote.Enabled = false;
		this.button_lue_tiliote.Location = new System.Drawing.Point( 67 , 200 );
		this.button_lue_tiliote.Name = "button_lue_tiliote";
		this.button_lue_tiliote.Size = new System.Drawing.Size( 161 , 34 );
		this.button_lue_tiliote.TabIndex = 5;
		this.button_lue_tiliote.Text = "lue tiliote";
		this.button_lue_tiliote.UseVisualStyleBackColor = true;
		this.button_lue_tiliote.Click += new System.EventHandler( this.button_lue_tiliote_Click );
		// 
		// KonekTiliotelomake
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F , 13F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 297 , 261 );
		this.Controls.Add( this.button_lue_tiliote );
		this.Controls.Add( this.combo_tilit );
		this.Controls.Add( this.button_lue_tilit );
		this.Controls.Add( this.label_ohje );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "KonekTiliotelomake";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "KonekTiliotelomake";
		this.ResumeLayout( false );

	}
}
