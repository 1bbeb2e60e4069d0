/*
 * Runs a login dialog that accepts either the admin user and password from AppSettings or, when
 * employee login is enabled and SecurityLevel is below 2, an employee checked through the employee
 * DAO. SecurityLevel, SecEmployeeLogin and the SessionManager state decide whether the window may
 * close: at level 2 only a super user may close it, and below 2 with employee login on, a
 * logged-in employee or super user may. Shell must be set before the close button can take its
 * shutdown path.
 */
using asiakashallinta;
using log4net;
using System;
using System.Windows.Forms;
using Utils.MessageBoxExLib;

public partial class LoginForm : BrivavikFormPohja
{
   private static readonly ILog log = LogManager.GetLogger(typeof(LoginForm));

   Button nappula_sulje;
   TextBox boxi_kayttajatunnus;
   Button nappula_kirjaudu;
   TextBox boxi_salasana;
   
   public LoginForm()
   {
      InitializeComponent();
      // Replaces the designer's placeholder texts with translated ones.
      paivitaTekstit();
   }
   
   private void paivitaTekstit()
   {
      this.Text = Language.Translate("Kirjautumislomake", "form_otsikko");

      label_kirjautuminen.Text = Language.Translate("Kirjautumislomake", "label_otsikko");
      label_kayttajatunnus.Text = Language.Translate("Kirjautumislomake", "label_kayttajatunnus");
      label_salasana.Text = Language.Translate("Kirjautumislomake", "label_salasana");

      nappula_kirjaudu.Text = Language.Translate("Kirjautumislomake", "button_kirjaudu");
      nappula_sulje.Text = Language.Translate("Kirjautumislomake", "button_sulje");

   }

   #region Lomake -nappulataulu

   #region Lomakkeen_linkitykset

   /// <summary>
   /// These initializers run before the constructor body, so the translations are read once, when
   /// the form is built.
   /// </summary>
   public string ErrorTitle = Language.Translate("Kirjautumislomake", "eitasmaa_otsikko");
   public string ErrorMessage = Language.Translate("Kirjautumislomake", "eitasmaa");
   public string SuccessTitle = Language.Translate("Kirjautumislomake", "onnistui_otsikko");
   public string SuccessMessage = Language.Translate("Kirjautumislomake", "onnistui");
   public string EmployeeSuccessMessage = Language.Translate("Kirjautumislomake", "onnistui_tyontekija");
   #endregion

   #region Ohjelmat
   /// <summary>
   /// Cancels every close, including the window's own close box, until the session rules allow it;
   /// for example, at SecurityLevel 2 a logged-in employee who is not a super user still cannot
   /// close it.
   /// </summary>
   void KirjautumislomakeFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
   {
      if ((AppSettings.SecurityLevel == 2 && !SessionManager.Onko_SuperUser)
         || (AppSettings.SecurityLevel < 2 && AppSettings.SecEmployeeLogin && SessionManager.LoggedInEmployee == null && !SessionManager.Onko_SuperUser)
         )
      {
         e.Cancel = true;
      }
   }
   void Nappula_kirjauduClick(object sender, EventArgs e)
   {
      string ATUNNUS = AppSettings.AdminPassword;
      string AKAYTTAJA = AppSettings.AdminUser;
      // The admin pair is checked first, so it works at every security level; CompareTo uses the
      // current culture's comparison.
      if ((boxi_salasana.Text.CompareTo(ATUNNUS) == 0 && boxi_kayttajatunnus.Text.CompareTo(AKAYTTAJA) == 0))
      {
         SessionManager.LoginAsAdmin();
         Close();
         return;
      }
      // At level 2, or with employee login off, only the admin pair is accepted, and both boxes
      // are cleared after a failed try.
      if (AppSettings.SecurityLevel == 2 || !AppSettings.SecEmployeeLogin)
      {
         MessageBoxEx boksi = SessionManager.CreateMessageBox();
         boksi.Caption = ErrorTitle;
         boksi.Text = ErrorMessage;
         boksi.Show();
         boxi_salasana.Text = "";
         boxi_kayttajatunnus.Text = "";
         return;
      }
      try
      {
         ITyontekijaDAO palv = SessionManager.annaTyontekijaDAO();
         // Only the SHA-1 hash of the password is passed; a null result means the name and hash
         // did not match.
         Tyontekija er = palv.kirjauduSisaan(boxi_kayttajatunnus.Text, AppHelpers.Sha1Hash(boxi_salasana.Text));
         if (er == null)
         {
            MessageBoxEx boksi = SessionManager.CreateMessageBox();
            boksi.Caption = ErrorTitle;
            boksi.Text = ErrorMessage;
            boksi.Show();
            boxi_salasana.Text = "";
            boxi_kayttajatunnus.Text = "";
         }
         else
         {
            SessionManager.LoggedInEmployee = er;

            // At level 0 an employee also gets an admin session; above 0, calendar actions are
            // refreshed for that employee.
            if (AppSettings.SecurityLevel == 0)
            {
               SessionManager.LoginAsAdmin();
            } 
            else
            {
               SessionManager.Paivita_kalenterin_toiminnot();
            }

            Close();
         }
      }
      catch (Exception vir)
      {
         // On an exception the boxes keep their text and the form stays open.
         log.Error(vir.ToString());
         ErrorDialog ilmoitus = new ErrorDialog(vir);
         ilmoitus.ShowDialog();
      }
   }
   void Nappula_suljeClick(object sender, EventArgs e)
   {
      // Unlike the closing check, the second condition ignores the super user flag, so a super
      // user with no employee logged in ends the application instead of closing the form.
      if ((AppSettings.SecurityLevel == 2 && !SessionManager.Onko_SuperUser) 
         || (AppSettings.SecurityLevel < 2 && AppSettings.SecEmployeeLogin && SessionManager.LoggedInEmployee == null))
      {
         // The shell's own shutdown path: its Close is ignored under Mono while this window is
         // modal over it.
         Shell.ShutdownApplication();
      }
      else
      {
         Close();	
      }
      
   }

   #endregion

   #endregion
}
