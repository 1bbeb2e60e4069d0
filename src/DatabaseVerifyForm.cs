using System;
using System.IO;
using System.Windows.Forms;
using asiakashallinta;
using log4net;

/// <summary>
/// Database backup: encrypts the local database into the copies data1.var ... data4.var in the
/// data folder (data1.var newest, EncryptedFileStore.SaveWithRotation), and puts the newest copy
/// back over the database (RestoreLatest). The key is the one the database file encryption uses:
/// the admin user name and password.
/// </summary>
public class DatabaseVerifyForm : CascadingForm
{
    private static ILog log = LogManager.GetLogger(typeof(DatabaseVerifyForm));

    private Label label_ohje;
    private Button button_varmuuskopioi;
    private Button button_palauta;
    private Button button_sulje;

    public DatabaseVerifyForm()
    {
        InitializeComponent();
        this.Text = Language.Translate("DatabaseVerifyForm", "form_otsikko");
        this.label_ohje.Text = Language.Translate("DatabaseVerifyForm", "label_ohje");
        this.button_varmuuskopioi.Text = Language.Translate("DatabaseVerifyForm", "button_varmuuskopioi");
        this.button_palauta.Text = Language.Translate("DatabaseVerifyForm", "button_palauta");
        this.button_sulje.Text = Language.Translate("DatabaseVerifyForm", "button_sulje");
    }

    private void Button_varmuuskopioiClick(object sender, EventArgs e)
    {
        try {
            kansiossa(delegate(EncryptedFileStore tallennus) {
                tallennus.SaveWithRotation(Tiedostojarjestelma.LokaalikantaSelkokielinen);
            });
        } catch (Exception ex) {
            log.Error(ex.ToString());
            new ErrorDialog(ex).ShowDialog();
            return;
        }
        SessionManager.naytaOkBoxi(Language.Translate("DatabaseVerifyForm", "varmuuskopioitu_otsikko"), Language.Translate("DatabaseVerifyForm", "varmuuskopioitu"));
    }

    /// <summary>
    /// After a yes, the connection is closed, the newest copy written over the database, and the
    /// start data read again from it.
    /// </summary>
    private void Button_palautaClick(object sender, EventArgs e)
    {
        if (!File.Exists(Path.Combine(Tiedostojarjestelma.KaytettavaKansioPolku, "data1.var"))) {
            SessionManager.naytaOkBoxi(Language.Translate("DatabaseVerifyForm", "ei_varmuuskopiota_otsikko"), Language.Translate("DatabaseVerifyForm", "ei_varmuuskopiota"));
            return;
        }
        if (SessionManager.naytaKyllaEiBoxi(Language.Translate("DatabaseVerifyForm", "palauta_varmistus_otsikko"), Language.Translate("DatabaseVerifyForm", "palauta_varmistus")) == DialogResult.No)
            return;
        try {
            kansiossa(delegate(EncryptedFileStore tallennus) {
                SqliteTableAccess.CloseConnection();
                tallennus.RestoreLatest(Tiedostojarjestelma.LokaalikantaSelkokielinen);
            });
        } catch (Exception ex) {
            log.Error(ex.ToString());
            new ErrorDialog(ex).ShowDialog();
            return;
        }
        if (SessionRecovery.Instance != null) SessionRecovery.Instance.haeAlkutiedotKannasta();
        if (AppContext.Current != null) AppContext.Current.RefreshViews();
        SessionManager.naytaOkBoxi(Language.Translate("DatabaseVerifyForm", "palautettu_otsikko"), Language.Translate("DatabaseVerifyForm", "palautettu"));
    }

    /// <summary>
    /// The store names its copies without a folder, so it runs with the data folder as the current
    /// folder, and holds the local database connection meanwhile.
    /// </summary>
    private static void kansiossa(Action<EncryptedFileStore> toiminto)
    {
        EncryptedFileStore tallennus = new EncryptedFileStore(AppSettings.AdminUser + AppSettings.AdminPassword);
        string kansio = Environment.CurrentDirectory;
        SqliteTableAccess.OpenConnection();
        try {
            Environment.CurrentDirectory = Tiedostojarjestelma.KaytettavaKansioPolku;
            toiminto(tallennus);
        } finally {
            Environment.CurrentDirectory = kansio;
            SqliteTableAccess.ReleaseConnection();
        }
    }

    private void Button_suljeClick(object sender, EventArgs e)
    {
        Close();
    }

    private void InitializeComponent()
    {
        this.label_ohje = new Label();
        this.button_varmuuskopioi = new Button();
        this.button_palauta = new Button();
        this.button_sulje = new Button();
        this.SuspendLayout();
        // label_ohje
        this.label_ohje.Location = new System.Drawing.Point(12, 9);
        this.label_ohje.Size = new System.Drawing.Size(360, 60);
        // button_varmuuskopioi
        this.button_varmuuskopioi.Location = new System.Drawing.Point(12, 78);
        this.button_varmuuskopioi.Size = new System.Drawing.Size(120, 28);
        this.button_varmuuskopioi.Click += new EventHandler(this.Button_varmuuskopioiClick);
        // button_palauta
        this.button_palauta.Location = new System.Drawing.Point(138, 78);
        this.button_palauta.Size = new System.Drawing.Size(120, 28);
        this.button_palauta.Click += new EventHandler(this.Button_palautaClick);
        // button_sulje
        this.button_sulje.Location = new System.Drawing.Point(272, 78);
        this.button_sulje.Size = new System.Drawing.Size(100, 28);
        this.button_sulje.Click += new EventHandler(this.Button_suljeClick);
        // DatabaseVerifyForm
        this.ClientSize = new System.Drawing.Size(384, 118);
        this.Controls.Add(this.label_ohje);
        this.Controls.Add(this.button_varmuuskopioi);
        this.Controls.Add(this.button_palauta);
        this.Controls.Add(this.button_sulje);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.ResumeLayout(false);
    }
}
