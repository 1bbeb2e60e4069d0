/*
 * A notice dialog built around one caught exception. The constructor fills in translated texts and
 * then, by matching the exception's text, picks a likely cause to show in the read-only
 * description box. On close the handler may take the session offline, and the checkbox lets the
 * user keep it online. The send handler reports the stored exception and shows a translated
 * outcome message.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utils.MessageBoxExLib;
using asiakashallinta;

#endregion

public class ErrorDialog: BrivavikFormPohja
{
	/// <summary>
	/// Kept so the send handler can report the same exception the dialog was built from.
	/// </summary>
	Exception virhe;
	
	private IContainer components;
	private CheckBox checkEiOfflineen;
	private Label labelOhje;
	private TextBox textKuvaus;
	private Label labelPoikkeus;
	private Button buttonLaheta;
	private Button buttonSulje;

	public ErrorDialog(Exception ex)
	{
		virhe=ex;
		
		InitializeComponent();
		
		this.paivitaTekstit();
		
		// ToString includes inner exceptions and the stack trace, so a match anywhere in the chain
		// counts. Only the first matching branch applies, and the connection test runs only when
		// no text matched. If no branch applies, the description stays empty.
		if(ex.ToString().Contains("System.Net.Sockets.SocketException")==true)
		{
			this.textKuvaus.Text=Language.Translate("Huomiolomake","tod_nak_yhteysvirhe");
			this.buttonLaheta.Visible=false;
		}
		else if(ex.ToString().Contains("Rollback")==true)
		{
			this.textKuvaus.Text=Language.Translate("Huomiolomake","tod_nak_yhteysvirhe_2");
			this.buttonLaheta.Visible=false;
		}
		else if(ex.ToString().IndexOf("Password", StringComparison.OrdinalIgnoreCase)>=0 || ex.ToString().IndexOf("Access denied for user", StringComparison.OrdinalIgnoreCase)>=0)
		{
			this.textKuvaus.Text=Language.Translate("Huomiolomake","tod_nak_vaarat_tunnukset");
			this.buttonLaheta.Visible=false;
		}
		else if(AppHelpers.TestaaYhteys("http://www.bookingsoft.example/",80, 2000)==false)
		{
			this.textKuvaus.Text=Language.Translate("Huomiolomake","tod_nak_yhteysvirhe");
			this.buttonLaheta.Visible=false;
		}
		
		// Hidden when offline because the close handler acts only while online.
		if(SessionManager.IsOnline==false)
		{
			this.checkEiOfflineen.Visible=false;
		}
		
		this.buttonLaheta.Visible=false;
	}
	
	void paivitaTekstit()
	{
		this.Text=Language.Translate("Huomiolomake","form_otsikko");
		this.labelOhje.Text=string.Format(Language.Translate("Huomiolomake","label_ohje"),"http://www.bookingsoft.example/","CRM Reservations");
		this.labelPoikkeus.Text=Language.Translate("Huomiolomake","label_poikkeus");
		this.buttonLaheta.Text=Language.Translate("Huomiolomake","button_laheta");
		this.buttonSulje.Text=Language.Translate("Huomiolomake","button_sulje");
		this.checkEiOfflineen.Text=Language.Translate("Huomiolomake","check_ei_offlineen");
	}
	
	void ButtonSuljeClick(object sender, EventArgs e)
	{
		this.Close();
	}
	
	void ButtonLahetaClick(object sender, EventArgs e)
	{
		// The boolean result alone chooses the message, and the failure text gets the site address
		// inserted.
		if(ExceptionDialog.SendErrorReport(virhe,false,true,"")==true)
		{
			MessageBoxEx mb=SessionManager.CreateMessageBox();
			mb.Caption=Language.Translate("Huomiolomake","raportti_onnistui_otsikko");
			mb.Text=Language.Translate("Huomiolomake","raportti_onnistui");
			mb.Show();
				
		}
		else
		{
			MessageBoxEx mb=SessionManager.CreateMessageBox();
			mb.Caption=Language.Translate("Huomiolomake","raportti_epaonnistui_otsikko");
			mb.Text=string.Format(Language.Translate("Huomiolomake","raportti_epaonnistui"),"http://www.bookingsoft.example/");
			mb.Show();
		}
	}
	
	void HuomiolomakeFormClosed(object sender, FormClosedEventArgs e)
	{
		// A hidden checkbox stays unchecked, so an online session always goes offline then unless
		// the user ticked the box.
		if(this.checkEiOfflineen.Checked==false && SessionManager.IsOnline==true)
		{
			SessionManager.GoOffline();
		}
	}
	
	protected override void Dispose(bool disposing)
	{
		if(disposing && components!=null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	void InitializeComponent()
	{
		this.checkEiOfflineen=new CheckBox();
		this.labelOhje=new Label();
		this.buttonLaheta=new Button();
		this.buttonSulje=new Button();
		this.textKuvaus=new TextBox();
		this.labelPoikkeus=new Label();
		this.SuspendLayout();
		// 
		// checkEiOfflineen
		// 
		this.checkEiOfflineen.Location=new Point(12, 230);
		this.checkEiOfflineen.Name="checkEiOfflineen";
		this.checkEiOfflineen.Size=new Size(356, 24);
		this.checkEiOfflineen.TabIndex=0;
		this.checkEiOfflineen.Text="ala mene offline-tilaan";
		this.checkEiOfflineen.UseVisualStyleBackColor=true;
		// 
		// labelOhje
		// 
		this.labelOhje.Location=new Point(12, 9);
		this.labelOhje.Name="labelOhje";
		this.labelOhje.Size=new Size(356, 70);
		this.labelOhje.TabIndex=1;
		this.labelOhje.Text="ohje";
		// 
		// buttonLaheta
		// 
		this.buttonLaheta.BackColor=Color.Lime;
		this.buttonLaheta.Font=new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.buttonLaheta.Location=new Point(12, 268);
		this.buttonLaheta.Name="buttonLaheta";
		this.buttonLaheta.Size=new Size(167, 34);
		this.buttonLaheta.TabIndex=2;
		this.buttonLaheta.Text="laheta";
		this.buttonLaheta.UseVisualStyleBackColor=false;
		this.buttonLaheta.Click+=new EventHandler(this.ButtonLahetaClick);
		// 
		// buttonSulje
		// 
		this.buttonSulje.BackColor=Color.RoyalBlue;
		this.buttonSulje.Font=new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		this.buttonSulje.Location=new Point(271, 268);
		this.buttonSulje.Name="buttonSulje";
		this.buttonSulje.Size=new Size(97, 34);
		this.buttonSulje.TabIndex=3;
		this.buttonSulje.Text="sulje";
		this.buttonSulje.UseVisualStyleBackColor=false;
		this.buttonSulje.Click+=new EventHandler(this.ButtonSuljeClick);
		// 
		// textKuvaus
		// 
		this.textKuvaus.Location=new Point(12, 105);
		this.textKuvaus.Multiline=true;
		this.textKuvaus.Name="textKuvaus";
		this.textKuvaus.ReadOnly=true;
		this.textKuvaus.ScrollBars=ScrollBars.Vertical;
		this.textKuvaus.Size=new Size(356, 115);
		this.textKuvaus.TabIndex=4;
		// 
		// labelPoikkeus
		// 
		this.labelPoikkeus.Location=new Point(12, 79);
		this.labelPoikkeus.Name="labelPoikkeus";
		this.labelPoikkeus.Size=new Size(356, 23);
		this.labelPoikkeus.TabIndex=5;
		this.labelPoikkeus.Text="poikkeus";
		this.labelPoikkeus.TextAlign=ContentAlignment.MiddleLeft;
		// 
		// ErrorDialog
		// 
		this.AutoScaleDimensions=new SizeF(6F, 13F);
		this.AutoScaleMode=AutoScaleMode.Font;
		this.ClientSize=new Size(380, 314);
		this.Controls.Add(this.labelPoikkeus);
		this.Controls.Add(this.textKuvaus);
		this.Controls.Add(this.buttonSulje);
		this.Controls.Add(this.buttonLaheta);
		this.Controls.Add(this.labelOhje);
		this.Controls.Add(this.checkEiOfflineen);
		this.FormBorderStyle=FormBorderStyle.FixedSingle;
		this.MaximizeBox=false;
		this.MinimizeBox=false;
		this.Name="Huomiolomake";
		this.StartPosition=FormStartPosition.CenterScreen;
		this.Text="Huomiolomake";
		this.FormClosed+=new FormClosedEventHandler(this.HuomiolomakeFormClosed);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	
}
