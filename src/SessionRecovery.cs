/*
 * Acts as the MDI shell window: it builds the menus, toolbar and bottom bar, fills in translated
 * texts, and decides which commands are enabled from licence flags, the security level and
 * super-user status. Most handlers just open a child form with this window as MdiParent.
 * MainFormShown runs the startup sequence: decrypt the local database file, log in if needed, open
 * the database, load base data, then open either the booking tab window or the button window.
 * Connection state flows through TestConnection, SetOnlineMode and SetOfflineMode, and a
 * ConnectionChecker whose Status drives the coloured status light. Closing runs
 * ShutdownApplication, which stops background work, encrypts the database file and ends the
 * process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using asiakashallinta;
using System.Windows.Forms;
using System.Text;
using log4net;
using Utils.MessageBoxExLib;

public partial class SessionRecovery : asiakashallinta.BrivavikFormPohja
{
    /// <summary>
    /// Set to the newest instance as the first step of the constructor; any later construction
    /// replaces it.
    /// </summary>
    public static SessionRecovery Instance;
    /// <summary>
    /// Stays null unless TestConnection ran with AppSettings.DbThreadEnabled on. Timer1Tick,
    /// SuspendRefreshTimer, ResumeRefreshTimer and ShutdownApplication all check for null before
    /// using it. Each successful TestConnection with the thread setting on assigns a freshly
    /// started checker here.
    /// </summary>
    public ConnectionChecker connectionTester;
    /// <summary>
    /// Created in MainFormShown at the same moment pictureViestin is made visible. avaaPikaviestin
    /// uses it without a null check, so it relies on that pairing.
    /// </summary>
    public PrivateMessageForm privateMessageWindow;
    /// <summary>
    /// Assigned by naytaValilehdetLomake. UpdateMenuState(true) closes it and sets it back to null
    /// when the appointments licence is off, so null means "no tab window open".
    /// </summary>
    public BookingTabsForm tabsWindow;
    /// <summary>
    /// Static so the static helpers RefreshProgressForm and ShowProgressStatus can reach it from
    /// other code. It exists only when the online licence is present. MainFormShown disposes it
    /// once LoadInitialData returns.
    /// </summary>
    public static StartupSyncForm progressForm = null;
    /// <summary>
    /// When true, ShutdownApplication also closes the SqliteTableAccess connection. Nothing in this
    /// class sets it.
    /// </summary>
    public static bool aiEnabled = false;
    /// <summary>
    /// Created by naytaPainikeLomake when the tab window is not used. UpdateMenuState calls its
    /// AfterInitialize at the end so the button window follows the new permissions.
    /// </summary>
    public ButtonMenuForm buttonBarWindow;
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SessionRecovery));
    /// <summary>
    /// Built lazily on the first click of the active-customer button, then reused. Later clicks
    /// only hide or show the same instance.
    /// </summary>
    private asiakashallinta.PikaAsiakasHakuForm pikahaku;
    /// <summary>
    /// Holds the last value given to SetStatusLight. It starts at -1, so a first call with -1
    /// returns at once. That is harmless because all three light pictures already start invisible.
    /// </summary>
    private int variPalloTila = -1;
    private MdiClientScrollHider wproc_override;

    /// <summary>
    /// Owns the timers, the tooltip and the bottom-bar context menu created in InitializeComponent.
    /// Dispose releases them.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolStripMenuItem avaaTallennuskansioToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tilauksetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem uusiTilausToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tarjouksetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem uusiTarjousToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem kieliErotToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem lisatietoavaimetToolStripMenuItem;
    private System.Windows.Forms.Timer timerYhteydenAukipito;
    private System.Windows.Forms.Button button_vapauta_asiakas;
    private System.Windows.Forms.ToolStripMenuItem alapalkkihaeasiakasToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem alapalkkilisaaasiakasToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem alapalkkivalittuasiakasToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem alapalkkihaevarausToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem alapalkkihaekayntiToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem alapalkkilisaakayntiToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip contextAlapalkki;
    private System.Windows.Forms.Button button_hae_varausta;
    private System.Windows.Forms.Button button_aktiivinenAsiakas;
    private System.Windows.Forms.ToolStripMenuItem kassatapahtumatToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem uusimaksuToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem kassaToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton yhteystila_offline_mv;
    private System.Windows.Forms.ToolStripButton yhteystila_online_mv;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemKela;
    private System.Windows.Forms.ToolStripMenuItem konekTiedostoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem konekValikkoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem muistioToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem valikkoEkstratToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toimenpiteetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem lisaafysioselvitysToolStripMenuItem;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelAvattuAsiakas;
    private System.Windows.Forms.ToolStripMenuItem offlineToolStripMenuItem;
    private System.Windows.Forms.ToolStripLabel toolStripLabel_offline;
    private System.Windows.Forms.ToolStripMenuItem ohjeToolStripMenuItem;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStripMenuItem konektilioteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem lisaasuorakorvausToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem haesuorakorvausToolStripMenuItem;
    private System.Windows.Forms.PictureBox pictureUusiViesti;
    private System.Windows.Forms.PictureBox pictureViestin;
    private System.Windows.Forms.ToolStripMenuItem wikiToolStripMenuItem;
    private System.Windows.Forms.ToolStripStatusLabel toolStripSuperUser;
    private System.Windows.Forms.ToolStripMenuItem valikkotallennaexcelToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton icon_selaa_varastotapahtumia;
    private System.Windows.Forms.ToolStripButton icon_varastotilanne;
    private System.Windows.Forms.ToolStripButton icon_myy_tuote;
    private System.Windows.Forms.ToolStripButton icon_reskontra;
    private System.Windows.Forms.ToolStripButton icon_uusi_lasku;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ToolStripMenuItem tuoAsiakkaitaToolStripMenuItem;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.PictureBox pictureRed;
    private System.Windows.Forms.PictureBox pictureYellow;
    private System.Windows.Forms.PictureBox pictureGreen;
    private System.Windows.Forms.ToolStripMenuItem valikkotyovuorotToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem laskunhallintaToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem valikko_tyontekijat;
    private System.Windows.Forms.ToolStripMenuItem valikko_laskutus;
    private System.Windows.Forms.ToolStripMenuItem valikko_laskutus_uusi;
    private System.Windows.Forms.ToolStripMenuItem valikko_asiakasryhmat;
    private System.Windows.Forms.ToolStripMenuItem valikko_hae_varausta;
    private System.Windows.Forms.ToolStripMenuItem valikko_lisaa_kaynti;
    private System.Windows.Forms.ToolStripMenuItem valikko_hae_kayntia;
    private System.Windows.Forms.ToolStripMenuItem valikko_ajanvaraus;
    private System.Windows.Forms.ToolStripMenuItem lisenssiToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem valikko_varasto;
    private System.Windows.Forms.ToolStripMenuItem valikko_varasto_myynti;
    private System.Windows.Forms.ToolStripMenuItem valikko_varasto_thallinta;
    private System.Windows.Forms.ToolStripMenuItem valikko_varasto_vhallinta;
    private System.Windows.Forms.ToolStripMenuItem valikko_varasto_vtapahtumat;
    private System.Windows.Forms.ToolStripMenuItem valikko_ohjelmanKotisivulle;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem palvelutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toimipisteetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem valikko_asetukset_aukioloajat;
    private System.Windows.Forms.ToolStripMenuItem valikko_tilastot_tarkastele;
    private System.Windows.Forms.ToolStripMenuItem valikko_tiedosto_superuser;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripButton yhteystila_offline;
    private System.Windows.Forms.ToolStripButton yhteystila_online;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton icon_tilastot;
    private System.Windows.Forms.ToolStripButton icon_muokkaa_tyontekijoita;
    private System.Windows.Forms.ToolStripButton icon_lisaa_kaynti;
    private System.Windows.Forms.ToolStripButton icon_hae_kaynti;
    private System.Windows.Forms.ToolStripButton icon_hae_asiakasta;
    private System.Windows.Forms.ToolStripButton icon_lisaa_asiakas;
    private System.Windows.Forms.ToolStripButton icon_asetukset;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripMenuItem valikko_tiedosto;
    private System.Windows.Forms.ToolStripMenuItem valikko_tiedosto_varmennus;
    private System.Windows.Forms.ToolStripMenuItem valikko_tiedosto_lopeta;
    private System.Windows.Forms.ToolStripMenuItem valikko_asetukset;
    private System.Windows.Forms.ToolStripMenuItem valikko_asetukset_yleis;
    private System.Windows.Forms.ToolStripMenuItem valikko_asiakkaat;
    private System.Windows.Forms.ToolStripMenuItem valikko_asiakkaat_lisaaasiakas;
    private System.Windows.Forms.ToolStripMenuItem valikko_asiakkaat_hae_asiakasta;
    private System.Windows.Forms.ToolStripMenuItem valikko_tilastot;
    private System.Windows.Forms.ToolStripMenuItem valikko_ohje;
    private System.Windows.Forms.ToolStripMenuItem valikko_asetukset_yhteystila;
    private System.Windows.Forms.ToolStripMenuItem valikko_asetukset_yhteystila_online;
    private System.Windows.Forms.ToolStripMenuItem valikko_asetukset_yhteystila_offline;
    private System.Windows.Forms.Button nappula_hae_asiakasta;
    private System.Windows.Forms.Button nappula_hae_kayntia;
    private System.Windows.Forms.Button nappula_lisaa_asiakas;
    private System.Windows.Forms.Button nappula_lisaa_kaynti;
    private System.Windows.Forms.ToolStripMenuItem tietojaOhjelmastaToolStripMenuItem;
    private System.Windows.Forms.ToolStripContainer toolStripContainer1;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripButton icon_hae_varausta;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem ostoreskontraToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem uusiOstoLaskuToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ostohakulomakeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem valikko_taloushallinta;
    private System.Windows.Forms.ToolStripMenuItem kirjanpitoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tilitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tapahtumatToolStripMenuItem;

    /// <summary>
    /// Runs the steps in a fixed order: controls are built, then texts are translated, then the
    /// hidden bottom-bar buttons are applied, then menu state is set, and only then does the form
    /// become an MDI container.
    /// </summary>
    public SessionRecovery() {
        log.Info("Debug: EnterFunc MainForm.MainForm");
        Instance = this;
        InitializeComponent();
        BackgroundImage = asiakashallinta.Properties.Resources.crm_256;
        ohjeToolStripMenuItem.Visible = false;
        wikiToolStripMenuItem.Visible = false;
        toimenpiteetToolStripMenuItem.Visible = false;
        valikko_asetukset_yhteystila.Visible = false;
        konekValikkoToolStripMenuItem.Visible = false;
        kirjanpitoToolStripMenuItem.Visible = false;
        kassaToolStripMenuItem.Visible = false;
        // This must come before the bottom-bar checks below. ApplyLocalizedTexts gives all six
        // context-menu items the "hide" prefix, and each check below then switches a hidden
        // button's item to the "show" prefix.
        ApplyLocalizedTexts();     
        // Each key in AppSettings.AlapalkkiNapit stands for one bottom-bar button; a missing key
        // hides the button. Example: if the list lacks "lisaa_kaynti", the add-visit button is
        // hidden and its context item reads the "show" text plus the add-visit text.
        if (!AppSettings.AlapalkkiNapit.Contains("lisaa_kaynti")) {
            nappula_lisaa_kaynti.Visible = false;
            alapalkkilisaakayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_lisaa_kaynti");
        }
        if (!AppSettings.AlapalkkiNapit.Contains("hae_kaynti")) {
            nappula_hae_kayntia.Visible = false;
            alapalkkihaekayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_hae_kayntia");
        }
        if (!AppSettings.AlapalkkiNapit.Contains("hae_varaus")) {
            button_hae_varausta.Visible = false;
            alapalkkihaevarausToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_hae_varausta");
        }
        // The "valittu_asiakas" key controls two controls together: the active-customer button and
        // the small release button beside it.
        if (!AppSettings.AlapalkkiNapit.Contains("valittu_asiakas")) {
            button_aktiivinenAsiakas.Visible = false;
            button_vapauta_asiakas.Visible = false;
            alapalkkivalittuasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_valittu_asiakas");
        }
        if (!AppSettings.AlapalkkiNapit.Contains("lisaa_asiakas")) {
            nappula_lisaa_asiakas.Visible = false;
            alapalkkilisaaasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_lisaa_asiakas");
        }
        if (!AppSettings.AlapalkkiNapit.Contains("hae_asiakas")) {
            nappula_hae_asiakasta.Visible = false;
            alapalkkihaeasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_hae_asiakasta");
        }
        // Passing false leaves the tab and button windows alone; MainFormShown opens those later.
        // Here only titles and enabled states are computed.
        UpdateMenuState(false);
        // Setting IsMdiContainer adds an MdiClient control to Controls. The search loop below
        // depends on that, so the loop has to stay after this line.
        this.IsMdiContainer = true;
        Size ruudunKoko = SystemInformation.PrimaryMonitorSize;
        // The scroll hider is installed only when the primary monitor is at least 768 pixels high.
        // The field keeps it referenced for the lifetime of the form. It calls user32.dll, which
        // exists on Windows only.
        if (ruudunKoko.Height >= 768 && Environment.OSVersion.Platform == PlatformID.Win32NT) {
            MdiClient client = null;
            // Walks the top-level controls and wraps only the first MdiClient it finds. When the
            // size or platform test fails, wproc_override stays null.
            for (int i = 0; i < this.Controls.Count; i++) {
                client = this.Controls[i] as MdiClient;
                if (client != null) {
                    this.wproc_override = new MdiClientScrollHider(client);
                    break;
                }
            }
        }

        // With the icon bar hidden, ComputeContentSize stops subtracting its height from the
        // usable area.
        if (!AppSettings.ShowIconBar) toolStrip1.Visible = false;
        log.Info("Debug: ExitFunc MainForm.MainForm");

    }

    /// <summary>
    /// Looks up every menu, button, tooltip and status text with Language.Translate under the
    /// "MainForm" key, except the search status, which uses "Yleiset" elsewhere. PictureBox and
    /// Button controls have no ToolTipText property, so their tips go through toolTip1.SetToolTip
    /// instead.
    /// </summary>
    public void ApplyLocalizedTexts() {
        valikko_tiedosto.Text = Language.Translate("MainForm","valikko_tiedosto");
        valikko_tiedosto_varmennus.Text = Language.Translate("MainForm","valikko_tietokannan_varmennus");
        valikko_tiedosto_lopeta.Text = Language.Translate("MainForm","valikko_lopeta");
        avaaTallennuskansioToolStripMenuItem.Text = Language.Translate("MainForm","valikko_avaa_tallennuskansio");
        valikko_asetukset.Text = Language.Translate("MainForm","valikko_asetukset");
        valikko_asetukset_yleis.Text = Language.Translate("MainForm","valikko_yleis_asetukset");
        lisenssiToolStripMenuItem.Text = Language.Translate("MainForm","valikko_lisenssi");
        valikko_asetukset_yhteystila.Text = Language.Translate("MainForm","valikko_yhteystila");
        valikko_asetukset_yhteystila_online.Text = Language.Translate("MainForm","valikko_online");
        valikko_asetukset_yhteystila_offline.Text = Language.Translate("MainForm","valikko_offline");
        valikko_asetukset_aukioloajat.Text = Language.Translate("MainForm","valikko_aukioloajat");
        toimipisteetToolStripMenuItem.Text = Language.Translate("MainForm","valikko_toimipisteet");
        palvelutToolStripMenuItem.Text = Language.Translate("MainForm","valikko_palvelut");
        valikko_tyontekijat.Text = Language.Translate("MainForm","valikko_tyontekijat");
        lisaasuorakorvausToolStripMenuItem.Text = Language.Translate("MainForm","valikko_lisaa_suorakorvaus");
        haesuorakorvausToolStripMenuItem.Text = Language.Translate("MainForm","valikko_hae_suorakorvauksia");
        valikko_asiakkaat.Text = Language.Translate("MainForm","valikko_asiakkaat");
        valikko_asiakkaat_hae_asiakasta.Text = Language.Translate("MainForm","valikko_hae_asiakasta");
        valikko_asiakkaat_lisaaasiakas.Text = Language.Translate("MainForm","valikko_lisaa_asiakas");
        valikko_hae_kayntia.Text = Language.Translate("MainForm","valikko_hae_kayntia");
        valikko_lisaa_kaynti.Text = Language.Translate("MainForm","valikko_lisaa_kaynti");
        valikko_asiakasryhmat.Text = Language.Translate("MainForm","valikko_asiakasryhmat");
        lisatietoavaimetToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_lisatietoavaimet");
        tuoAsiakkaitaToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_tuo_asiakkaita");
        valikko_ajanvaraus.Text = Language.Translate("MainForm", "valikko_ajanvaraus");
        valikko_hae_varausta.Text = Language.Translate("MainForm", "valikko_hae_varausta");
        valikkotyovuorotToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_tyovuorot");
        valikkotallennaexcelToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_tulosta_excel");
        valikko_laskutus.Text = Language.Translate("MainForm", "valikko_laskut");
        valikko_laskutus_uusi.Text = Language.Translate("MainForm", "valikko_uusi_lasku");
        laskunhallintaToolStripMenuItem.Text = Language.Translate("MainForm","valikko_laskunhallinta");
        konekValikkoToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_konek_tiliote");
        konektilioteToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_konek_pankkiyhteys");
        konekTiedostoToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_konek_tiedosto");
        valikko_taloushallinta.Text = Language.Translate("MainForm", "valikko_taloushallinto");
        ostoreskontraToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_ostoreskontra");
        uusiOstoLaskuToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_uusi_ostolasku");
        ostohakulomakeToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_ostohakulomake");
        kirjanpitoToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_kirjanpito");
        tilitToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_kirjanpito_tilit");
        tapahtumatToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_kirjanpito_tapahtumat");
        valikko_tilastot.Text = Language.Translate("MainForm", "valikko_tilastot");
        valikko_tilastot_tarkastele.Text = Language.Translate("MainForm", "valikko_tarkastele_tilastoja");
        valikko_varasto.Text = Language.Translate("MainForm", "valikko_varastonhallinta");
        valikko_varasto_myynti.Text = Language.Translate("MainForm", "valikko_myynti");
        valikko_varasto_thallinta.Text = Language.Translate("MainForm", "valikko_thallinta");
        valikko_varasto_vhallinta.Text = Language.Translate("MainForm", "valikko_vhallinta");
        valikko_varasto_vtapahtumat.Text = Language.Translate("MainForm", "valikko_vtapahtumat");
        kassaToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_kassa");
        uusimaksuToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_maksaminen");
        kassatapahtumatToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_kassatapahtumat");
        ohjeToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_ohje_chm");
        valikko_ohje.Text = Language.Translate("MainForm", "valikko_ohje");
        tietojaOhjelmastaToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_tietoja_ohjelmasta");
        valikko_ohjelmanKotisivulle.Text = Language.Translate("MainForm", "valikko_ohjelman_kotisivu");
        wikiToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_wiki");
        toolStripMenuItemKela.Text = Language.Translate("MainForm", "valikko_fysioterapia");
        toimenpiteetToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_toimenpiteet");
        lisaafysioselvitysToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_fysioselvitys");
        valikkoEkstratToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_ekstrat");
        muistioToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_muistio");
        uusiTarjousToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_uusi_tarjous");
        tarjouksetToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_tarjoukset");
        uusiTilausToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_uusi_tilaus");
        tilauksetToolStripMenuItem.Text = Language.Translate("MainForm", "valikko_tilaukset");
        nappula_hae_kayntia.Text = Language.Translate("MainForm", "button_kaynti_hae");
        nappula_hae_asiakasta.Text = Language.Translate("MainForm", "button_asiakas_hae");
        nappula_lisaa_kaynti.Text = Language.Translate("MainForm", "button_kaynti_lisaa");
        nappula_lisaa_asiakas.Text = Language.Translate("MainForm", "button_asiakas_lisaa");
        button_hae_varausta.Text = Language.Translate("MainForm", "button_varaus_hae");
        icon_asetukset.ToolTipText = Language.Translate("MainForm", "tooltip_asetukset");
        icon_lisaa_asiakas.ToolTipText = Language.Translate("MainForm","tooltip_lisaa_asiakas");
        icon_hae_asiakasta.ToolTipText = Language.Translate("MainForm","tooltip_hae_asiakasta");
        icon_lisaa_kaynti.ToolTipText = Language.Translate("MainForm","tooltip_lisaa_kaynti");
        icon_hae_kaynti.ToolTipText = Language.Translate("MainForm","tooltip_hae_kayntia");
        icon_muokkaa_tyontekijoita.ToolTipText = Language.Translate("MainForm","tooltip_muokkaa_tyontekijoita");
        icon_tilastot.ToolTipText = Language.Translate("MainForm","tooltip_katsele_tilastoja");
        icon_hae_varausta.ToolTipText = Language.Translate("MainForm", "tooltip_hae_varausta");
        yhteystila_online.ToolTipText = Language.Translate("MainForm","tooltip_online");
        yhteystila_offline.ToolTipText = Language.Translate("MainForm","tooltip_offline");
        toolTip1.SetToolTip(pictureRed,Language.Translate("MainForm","tooltip_punainen"));
        toolTip1.SetToolTip(pictureYellow,Language.Translate("MainForm","tooltip_keltainen"));
        toolTip1.SetToolTip(pictureGreen,Language.Translate("MainForm","tooltip_vihrea"));
        toolTip1.SetToolTip(pictureViestin,Language.Translate("MainForm","tooltip_viestin"));
        toolTip1.SetToolTip(pictureUusiViesti,Language.Translate("MainForm", "tooltip_uusi_viesti"));
        toolTip1.SetToolTip(button_vapauta_asiakas, Language.Translate("MainForm", "tooltip_vapauta_asiakas"));

        // Puts the online wording in the status label unconditionally. ShowConnectionStatus,
        // DisableControls and EnableControls overwrite it later with the actual state.
        toolStripStatusLabel1.Text = Language.Translate("MainForm", "status_online");
        toolStripLabel_offline.Text = Language.Translate("MainForm", "iso_offline_varoitus");
        offlineToolStripMenuItem.Text = Language.Translate("MainForm", "iso_offline_varoitus");
        // All six bottom-bar items get the "hide" prefix no matter which buttons are currently
        // shown. The constructor and AlapalkkiToolStripMenuItemClick are the places that switch an
        // item to the "show" prefix.
        alapalkkilisaakayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_lisaa_kaynti");
        alapalkkihaekayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_hae_kayntia");
        alapalkkihaevarausToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_hae_varausta");
        alapalkkivalittuasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_valittu_asiakas");
        alapalkkilisaaasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_lisaa_asiakas");
        alapalkkihaeasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_hae_asiakasta");
    }

    /// <summary>
    /// Writes the same text to the status-bar label and to the active-customer button. Refresh
    /// repaints the strip right away, not at the next idle paint.
    /// </summary>
    public void SetCustomerStatusText(string txt) {
        toolStripStatusLabelAvattuAsiakas.Text = txt;
        button_aktiivinenAsiakas.Text = txt;
        statusStrip1.Refresh();
    }

    /// <summary>
    /// Recomputes everything from scratch: title first, then the optional tab window, then every
    /// gated control is switched off, then each is switched back on by its licence and permission
    /// checks. Because of this reset-then-grant order, a new gated control must be added both to
    /// the disable list and to a grant block. Otherwise it keeps whatever state it had before.
    /// </summary>
    public void UpdateMenuState(bool tarkastaValilehdet) {
        tarkistaStatusbar();
        // Example: a demo licence gives "CRM Reservations " + VuosiVersio + " - Demo". With
        // Feature8Enabled and a CompanyName of "North", the title ends in " - North". With none of
        // those three flags, or an empty company name, only the base text is used.
        string ver = "CRM Reservations " + LicenseForm.VuosiVersio;
        if (LicenseForm.IsDemo) ver += " - Demo";
        else if (LicenseForm.Feature8Enabled || LicenseForm.Module1Enabled || LicenseForm.Brivavik2012) {
            if (AppSettings.CompanyName.Length > 0) ver += " - " + AppSettings.CompanyName;
        }
        Text = ver;

        // The caller chooses whether the tab window is opened or closed to match
        // AllowAppointments; every call in this class passes false.
        if (tarkastaValilehdet) {
            if (LicenseForm.AllowAppointments && (tabsWindow == null)) naytaValilehdetLomake();
            else if (!LicenseForm.AllowAppointments && (tabsWindow != null)) {
                tabsWindow.Close();
                tabsWindow = null;
            }
        }
            
        // Blanket reset. Note that the Kela menu is hidden with Visible rather than disabled, and
        // the two connection-mode buttons are hidden too.
        avaaTallennuskansioToolStripMenuItem.Enabled = false;
        valikko_tiedosto_varmennus.Enabled = false;
        valikko_asetukset_yleis.Enabled = false;
        lisenssiToolStripMenuItem.Enabled = false;
        valikko_asetukset_yhteystila.Enabled = false;
        valikko_asetukset_aukioloajat.Enabled = false;
        toimipisteetToolStripMenuItem.Enabled = false;
        palvelutToolStripMenuItem.Enabled = false;
        valikko_tyontekijat.Enabled = false;
        valikkotyovuorotToolStripMenuItem.Enabled = false;
        valikko_asiakkaat.Enabled = false;
        valikko_asiakkaat_lisaaasiakas.Enabled = false;
        valikko_lisaa_kaynti.Enabled = false;
        valikko_asiakasryhmat.Enabled = false;
        toimenpiteetToolStripMenuItem.Enabled = false;
        tuoAsiakkaitaToolStripMenuItem.Enabled = false;
        valikko_ajanvaraus.Enabled = false;
        valikkotallennaexcelToolStripMenuItem.Enabled = false;
        valikko_varasto.Enabled = false;
        valikko_laskutus.Enabled = false;
        valikko_laskutus_uusi.Enabled = false;
        valikko_tilastot.Enabled = false;
        toolStripMenuItemKela.Visible = false;
        haesuorakorvausToolStripMenuItem.Enabled = false;
        lisaasuorakorvausToolStripMenuItem.Enabled = false;
        lisaafysioselvitysToolStripMenuItem.Enabled = false;
        icon_asetukset.Enabled = false;
        icon_lisaa_asiakas.Enabled = false;
        icon_hae_asiakasta.Enabled = false;
        icon_lisaa_kaynti.Enabled = false;
        icon_hae_kaynti.Enabled = false;
        icon_muokkaa_tyontekijoita.Enabled = false;
        icon_tilastot.Enabled = false;
        icon_hae_varausta.Enabled = false;
        icon_uusi_lasku.Enabled = false;
        icon_reskontra.Enabled = false;
        icon_myy_tuote.Enabled = false;
        icon_varastotilanne.Enabled = false;
        icon_selaa_varastotapahtumia.Enabled = false;
        yhteystila_online.Visible = false;
        yhteystila_offline.Visible = false;
        nappula_hae_asiakasta.Enabled = false;
        nappula_hae_kayntia.Enabled = false;
        button_hae_varausta.Enabled = false;
        nappula_lisaa_asiakas.Enabled = false;
        nappula_lisaa_kaynti.Enabled = false;
        
        // Only the super user gets the storage-folder, database-verification and licence items. No
        // security-level flag grants them.
        if (SessionManager.Onko_SuperUser) {
            avaaTallennuskansioToolStripMenuItem.Enabled = true;
            valikko_tiedosto_varmennus.Enabled = true;
            lisenssiToolStripMenuItem.Enabled = true;
        }
        // Most grants below follow the same rule: the super user, or security level 1 together
        // with the matching permission flag. At any other level, a non-super-user never receives
        // these items.
        if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.Turv_tilastot)) {
                valikko_tilastot.Enabled = true;
                icon_tilastot.Enabled = true;
        }
        if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeSettings)) {
                valikko_asetukset_yleis.Enabled = true;
                icon_asetukset.Enabled = true;
                palvelutToolStripMenuItem.Enabled = true;
        }
        // The branch item needs a licence condition (branch editing allowed, or a restricted
        // install) and also the delete-branch permission.
        if (LicenseForm.AllowBranchEditing || AppSettings.IsRestricted()) {
            if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecDeleteBranch))
                toimipisteetToolStripMenuItem.Enabled = true;
        }
        if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecDeleteEmployee)) {
                valikko_tyontekijat.Enabled = true;
                icon_muokkaa_tyontekijoita.Enabled = true;
        }
        
        // The online/offline buttons exist only with the online licence; without it, the
        // connection-mode menu also stays disabled.
        if (LicenseForm.AllowOnline) {
            yhteystila_online.Visible = true;
            yhteystila_offline.Visible = true;
            valikko_asetukset_yhteystila.Enabled = true;
        }
        // The customer-register licence alone unlocks searching. Adding customers, visits, groups
        // and imports needs the change level check inside.
        if (LicenseForm.AllowCustomerRegister) {
            valikko_asiakkaat.Enabled = true;
            icon_hae_asiakasta.Enabled = true;
            icon_hae_kaynti.Enabled = true;
            nappula_hae_asiakasta.Enabled = true;
            nappula_hae_kayntia.Enabled = true;
            // Actions that create records also need
            // AccessControl2.GetCustomerChangeLevel(0) to be above zero, on top of the
            // customer-register licence.
            if (AccessControl2.GetCustomerChangeLevel(0) > 0) {
                valikko_asiakkaat_lisaaasiakas.Enabled = true;
                valikko_lisaa_kaynti.Enabled = true;
                valikko_asiakasryhmat.Enabled = true;
                tuoAsiakkaitaToolStripMenuItem.Enabled = true;
                icon_lisaa_asiakas.Enabled = true;
                icon_lisaa_kaynti.Enabled = true;
                nappula_lisaa_asiakas.Enabled = true;
                nappula_lisaa_kaynti.Enabled = true;

                // The procedures item needs three conditions at once: the register licence, a
                // positive change level, and Feature2Enabled.
                if (LicenseForm.Feature2Enabled)
                    toimenpiteetToolStripMenuItem.Enabled = true;
            }
        }

        // The appointments licence unlocks reservation search. Opening hours additionally need the
        // settings permission, shifts need Feature1Enabled plus the shifts permission, and the CSV
        // export needs AllowsOldAccounting.
        if (LicenseForm.AllowAppointments) {
            valikko_ajanvaraus.Enabled = true;
            icon_hae_varausta.Enabled = true;
            button_hae_varausta.Enabled = true;
            if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeSettings)) {
                valikko_asetukset_aukioloajat.Enabled = true;
            }
            if (LicenseForm.Feature1Enabled) {
                if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecShiftsVacation)) {
                    valikkotyovuorotToolStripMenuItem.Enabled = true;
                }
            }
            if (LicenseForm.AllowsOldAccounting) valikkotallennaexcelToolStripMenuItem.Enabled = true; 
        }

        // Inventory enables the whole menu. Of the toolbar icons, stock status and stock movements
        // also need AllowsOldCustomers, and product sale further needs the super user.
        if (LicenseForm.AllowInventory) {
            valikko_varasto.Enabled = true;

            if(LicenseForm.AllowsOldCustomers) {
                icon_varastotilanne.Enabled = true;
                icon_selaa_varastotapahtumia.Enabled = true;
            }
            if (SessionManager.Onko_SuperUser && LicenseForm.AllowsOldCustomers) icon_myy_tuote.Enabled = true;
        }
           
        // Invoicing enables the menu for everyone licensed; creating a new invoice, from the menu
        // or the icon, needs the super user or the invoicing permission.
        if (LicenseForm.AllowInvoicing) {
            valikko_laskutus.Enabled = true;
            if(LicenseForm.AllowsOldCustomers) icon_reskontra.Enabled = true;
            if (SessionManager.Onko_SuperUser || (AppSettings.SecurityLevel == 1 && AppSettings.SecChangeInvoicing)) {
                valikko_laskutus_uusi.Enabled = true;
                if (LicenseForm.AllowsOldCustomers) icon_uusi_lasku.Enabled = true;
            }
        }

        // The Kela menu becomes visible with IsIndustryFour, but its three entries are enabled
        // only with a positive customer change level.
        if (LicenseForm.IsIndustryFour) {
            toolStripMenuItemKela.Visible = true;
            if (AccessControl2.GetCustomerChangeLevel(0) > 0) {
                lisaasuorakorvausToolStripMenuItem.Enabled = true;
                haesuorakorvausToolStripMenuItem.Enabled = true;
                lisaafysioselvitysToolStripMenuItem.Enabled = true;
            }
        }
        // This runs last so the button window reads states that are already final.
        if (buttonBarWindow != null) buttonBarWindow.AfterInitialize();
    }

    /// <summary>
    /// Update paints the invalidated parts of the strip at once, so the text appears even if the UI
    /// thread stays busy straight after this call.
    /// </summary>
    public void ShowSearchStatus() {
        toolStripStatusLabel1.Text = Language.Translate("Yleiset", "status_haku");
        statusStrip1.Update();
    }

    public void ShowConnectionStatus() {
        if (SessionManager.IsOnline) {
            toolStripStatusLabel1.Text = Language.Translate("MainForm", "status_online");
        } else {
            toolStripStatusLabel1.Text = Language.Translate("MainForm", "status_offline");
        }
    }

    /// <summary>
    /// Disables every top-level control except the MdiClient, so open child windows remain usable.
    /// Buttons inside panel1 turn off through their parent panel. The type is matched by its full
    /// name string.
    /// </summary>
    public void DisableControls(string teksti) {
        foreach (Control c in this.Controls) {
            if (c.GetType().ToString() != "System.Windows.Forms.MdiClient")
                c.Enabled = false;
        }
        toolStripStatusLabel1.Text = teksti;
        statusStrip1.Update();
    }

    /// <summary>
    /// The text EnableControls writes back to the status label. SetOnlineMode and SetOfflineMode
    /// set it right before calling EnableControls.
    /// </summary>
    public static string StatusText {
        get { return text_valmis; }
        set { text_valmis = value; }
    }
    /// <summary>
    /// Initialised when the type's static fields are set up, so Language.Translate runs before the
    /// first instance or static member is used.
    /// </summary>
    private static string text_valmis = Language.Translate("MainForm","status_online");

    /// <summary>
    /// Re-enables every top-level control and restores StatusText. The label turns red only when
    /// punainen is true and the online licence exists. Example: SetOfflineMode passes true, which
    /// is red with the online licence and black without it, since offline is then the normal mode.
    /// </summary>
    public void EnableControls(bool punainen) {
        foreach (Control c in this.Controls) {
                c.Enabled = true;
        }
        toolStripStatusLabel1.Text = text_valmis;
        if (punainen && LicenseForm.AllowOnline) {
            toolStripStatusLabel1.ForeColor = Color.Red;
        }
        else {
            toolStripStatusLabel1.ForeColor = Color.Black;
        }
        statusStrip1.Update();
    }
    public void EnableControls() {
        EnableControls(false);
    }

    /// <summary>
    /// Refresh invalidates and repaints the strip immediately, so the reconnect message shows
    /// before any blocking work that follows.
    /// </summary>
    public void ShowReconnectStatus() {
        toolStripStatusLabel1.Text = Language.Translate("MainForm", "status_yhdista_uudelleen");
        statusStrip1.Refresh();
    }

    /// <summary>
    /// Does nothing visible unless TestConnection returns true. On failure, TestConnection has
    /// already re-enabled the controls and restored the status text.
    /// </summary>
    public void SetOnlineMode() {
        log.Info("Debug: EnterFunc MainForm.asetaOnlineTila");
        if (TestConnection()) {
            StatusText = Language.Translate("MainForm", "status_online");
            EnableControls();
            valikko_asetukset_yhteystila_online.Checked = true;
            valikko_asetukset_yhteystila_offline.Checked = false;
            // The active mode's button gets its normal image and the other button gets the "_mv"
            // image; SetOfflineMode does the reverse. The images are read from this form's
            // resources each time.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SessionRecovery));
            yhteystila_online.Image = (Image)resources.GetObject("yhteystila_online.Image");
            yhteystila_offline.Image = (Image)resources.GetObject("yhteystila_offline_mv.Image");
            toolStripLabel_offline.Visible = false;
            offlineToolStripMenuItem.Visible = false;
            toolStrip1.Refresh();
            // Marks the booking views for reload and refreshes them, so data synchronised by
            // TestConnection becomes visible.
            if (AppContext.Avattu != null) {
                BookingMenuControl.SetReloadNeeded(true);
                AppContext.Avattu.RefreshAll();
            }
            // Shows overlaps collected by the session in a ReservationView, reusing the open one
            // if there is one. The list is then cleared so it is shown only once.
            if (SessionManager.PendingOverlaps != null) {
                if (ReservationView.Avattu == null) {
                    ReservationView v = new ReservationView();
                    v.MdiParent = this;
                    v.ShowCascaded();
                    v.asetaPaallekkaiset(SessionManager.PendingOverlaps);
                } else {
                    ReservationView.Avattu.Activate();
                    ReservationView.Avattu.asetaPaallekkaiset(SessionManager.PendingOverlaps);
                }
                SessionManager.PendingOverlaps = null;
            }
        }
        log.Info("Debug: ExitFunc MainForm.asetaOnlineTila");
    }

    /// <summary>
    /// Unlike SetOnlineMode, this tests nothing; it only switches the display. The large red
    /// offline label and menu item appear only with the online licence and when the translation
    /// marks that text as visible.
    /// </summary>
    public void SetOfflineMode() {
        StatusText = Language.Translate("MainForm", "status_offline");
        EnableControls(true);
        valikko_asetukset_yhteystila_online.Checked = false;
        valikko_asetukset_yhteystila_offline.Checked = true;
        if (LicenseForm.AllowOnline && Language.IsTextVisible("MainForm", "iso_offline_varoitus")) {
            toolStripLabel_offline.Visible = true;
            offlineToolStripMenuItem.Visible = true;
        }
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SessionRecovery));
        yhteystila_online.Image = (Image)resources.GetObject("yhteystila_online_mv.Image");
        yhteystila_offline.Image = (Image)resources.GetObject("yhteystila_offline.Image");
        toolStrip1.Refresh();
    }

    /// <summary>
    /// The flow is: disable controls, ping, stop early if offline, synchronise and reload, start a
    /// new checker, re-enable. A failed ping is logged and reported (but not in demo mode); the
    /// result comes from SessionManager.IsOnline, not from whether the ping threw. Sync failures
    /// are shown in an ErrorDialog, but the method still goes on to start the checker and returns
    /// IsOnline as read at the end.
    /// </summary>
    public bool TestConnection() {
        DisableControls(Language.Translate("MainForm", "status_testataan_yhteytta"));
        try {
            SessionManager.PingDatabase();
        } catch (Exception e) {
            log.Error(e.ToString());
            if (!LicenseForm.IsDemo) {
                Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateMessageBox();
                messageBoxEx.Caption = Language.Translate("Globals", "ei_yhteytta_otsikko");
                messageBoxEx.Text = string.Format(Language.Translate("Globals", "ei_yhteytta"), "http://www.booking-home.example/", "CRM Reservations");
                messageBoxEx.Show();
            }
        }
        if (!SessionManager.IsOnline) {
            EnableControls();
            return false;
        }
        DisableControls(Language.Translate("MainForm", "status_paivitetaan_lokaalia"));
        try {
            // The order matters: synchronise first, then reload the cache from the synchronised
            // data, then clear SyncPending, then reload settings. An exception skips the remaining
            // steps, so SyncPending stays set.
            SyncManager.SynchronizeAll();
            SessionManager.ReloadCache();
            SessionManager.SyncPending = false;
            SessionManager.ReloadSettings();
        } catch (Exception e) {
            log.Error(e.ToString());
            ErrorDialog dialog = new ErrorDialog(e);
            dialog.ShowDialog();
        }
        if (AppSettings.DbThreadEnabled) {
            connectionTester = new ConnectionChecker();
            connectionTester.vainYhteydenTestaus = !AppSettings.DbThreadEnabled;
            connectionTester.Start();
        }
        EnableControls();
        return SessionManager.IsOnline;
    }

    /// <summary>
    /// Loads employees, branches, services, LoadingIndicator data and service types in that order.
    /// The first exception stops the remaining loads and is shown in an ErrorDialog.
    /// </summary>
    public void haeAlkutiedotKannasta() {
        try {
            SessionManager.LoadEmployees(true, true);
            SessionManager.LoadBranches(true);
            SessionManager.LoadServices(true, true);
            LoadingIndicator.LoadAll(true, true);
            ServiceTypeForm.LoadServiceTypes(true);
        } catch (Exception e) {
            log.Error(e.ToString());
            ErrorDialog dialog = new ErrorDialog(e);
            dialog.ShowDialog();
        }
    }

    /// <summary>
    /// Changes the super-user item to the logout wording and recomputes menu state, since
    /// super-user status changes many grants.
    /// </summary>
    public void ShowLogoutMenu() {
        valikko_tiedosto_superuser.Text = Language.Translate("MainForm", "valikko_kirjaudu_ulos");
        UpdateMenuState(false);
    }

    public void RefreshMenuState() {
        UpdateMenuState(false);
    }

    /// <summary>
    /// Maps -1 to no light, 0 to green, 1 to yellow and 2 to red. Any other value is still stored
    /// and triggers a Refresh, but changes no picture. Example: two ticks with Status 1 show yellow
    /// once; the second tick returns at the first check.
    /// </summary>
    public void SetStatusLight(int vari) {
        if (vari == variPalloTila) return;
        variPalloTila = vari;
        switch (vari) {
            case -1:
                pictureGreen.Visible = false;
                pictureRed.Visible = false;
                pictureYellow.Visible = false;
                break;
            case 0:
                pictureGreen.Visible = true;
                pictureRed.Visible = false;
                pictureYellow.Visible = false;
                break;
            case 1:
                pictureGreen.Visible = false;
                pictureRed.Visible = false;
                pictureYellow.Visible = true;
                break;
            case 2:
                pictureGreen.Visible = false;
                pictureRed.Visible = true;
                pictureYellow.Visible = false;
                break;
        }
        Refresh();
    }

    /// <summary>
    /// The counterpart of ShowLogoutMenu: restores the super-user login wording and recomputes menu
    /// state.
    /// </summary>
    public void ShowLoginAdminMenu() {
        valikko_tiedosto_superuser.Text = Language.Translate("MainForm", "valikko_kirjaudu_paakayttaja");
        UpdateMenuState(false);
    }

    /// <summary>
    /// Without the online licence, the session always starts offline. Base data is loaded only
    /// after the mode is chosen.
    /// </summary>
    public void LoadInitialData() {
        if (!LicenseForm.AllowOnline) SessionManager.GoOffline();
        else SessionManager.GoOnline();
        haeAlkutiedotKannasta();
    }

    /// <summary>
    /// Builds the super-user label. Example: logged-in employee E who is also super user gives the
    /// user prefix + E + " (" + superuser text + ")". The super user with no employee gives only
    /// the superuser text, and neither case gives an empty string.
    /// </summary>
    private void tarkistaStatusbar() {
        string teksti = "";
        if (SessionManager.LoggedInEmployee != null)
            teksti = Language.Translate("MainForm", "status_user_superuser") + SessionManager.LoggedInEmployee.ToString();
        if (SessionManager.Onko_SuperUser) {
            if (SessionManager.LoggedInEmployee != null) teksti += " (";
            teksti += Language.Translate("MainForm", "status_superuser");
            if (SessionManager.LoggedInEmployee != null) teksti += ")";
        }
        toolStripSuperUser.Text = teksti;
    }

    /// <summary>
    /// Opens a new visit form for each click. The add-visit icon and menu use this same handler or
    /// an identical one.
    /// </summary>
    private void Nappula_lisaa_kayntiClick(object sender, EventArgs e)
    {
        VisitForm kayntitiedot = new VisitForm();
        kayntitiedot.MdiParent = this;
        kayntitiedot.ShowNew();
    }

    /// <summary>
    /// If creating or showing a new search form throws, the handler falls back to the existing
    /// SearchForm.Instance and brings it forward.
    /// </summary>
    private void Nappula_hae_kayntiaClick(object sender, EventArgs e)
    {
        try {
                SearchForm k = new SearchForm();
                k.MdiParent = this;
                k.ShowCascaded();
        } catch (Exception) {
            SearchForm.Instance.ShowCascaded();
            SearchForm.Instance.Activate();
        }
    }

    private void Nappula_lisaa_asiakasClick(object sender, EventArgs e)
    {
        CustomerForm a = new CustomerForm();
        a.MdiParent = this;
        a.ShowNew();
    }

    /// <summary>
    /// Same fallback pattern as the visit search, using CustomerListForm.CurrentInstance. The
    /// customer icon and the customer menu handler share this behaviour.
    /// </summary>
    private void Nappula_hae_asiakastaClick(object sender, EventArgs e)
    {
        try {
                CustomerListForm a = new CustomerListForm();
                a.MdiParent = this;
                a.ShowCascaded();
        } catch (Exception) {
            CustomerListForm.CurrentInstance.ShowCascaded();
            CustomerListForm.CurrentInstance.Activate(); 
        }
    }

    private void Valikko_tietokannan_varmennus_click(object sender, EventArgs e)
    {
        DatabaseVerifyForm v = new DatabaseVerifyForm();
        v.MdiParent = this;
        v.ShowCascaded();
    }

    /// <summary>
    /// Refresh paints the empty shell first. tarkistaAlapalkkiNappienSijainnit then runs before any
    /// bottom-bar toggle, so it records the InitializeComponent positions as its reference slots.
    /// </summary>
    private void MainFormShown(object sender, EventArgs e)
    {
        log.Info("Debug: EnterFunc MainForm.MainFormShown");
        Refresh();
        tarkistaAlapalkkiNappienSijainnit();
        // Empty database files are deleted and the file is decrypted before anything reads the
        // local database (the employee login does). ShutdownApplication encrypts it again at exit.
        DatabaseFileEncryptor.DeleteEmptyDatabaseFiles();
        DatabaseFileEncryptor.DecryptDatabaseFile();
        // A login dialog is needed at security level 2 for anyone but the super user. Below level
        // 2, it is needed only when employee login is required and no employee is logged in.
        // Example: level 1, SecEmployeeLogin on, no employee: the modal login appears before the
        // database is opened.
        if ((AppSettings.SecurityLevel == 2 && !SessionManager.Onko_SuperUser) || (AppSettings.SecurityLevel < 2 && AppSettings.SecEmployeeLogin && SessionManager.LoggedInEmployee == null)) {
            LoginForm v = new LoginForm();
            v.Shell = this;
            v.ShowDialog();
        }
        if (LicenseForm.IsDemo) {
            StartupNoticeForm d = new StartupNoticeForm();
            d.ShowDialog();
        }
        // The progress window is an MDI child that stays open while the database opens and base
        // data loads.
        if (LicenseForm.AllowOnline) {
            progressForm = new StartupSyncForm();
            progressForm.MdiParent = this;
            progressForm.Show();
        }
        statusStrip1.Text = Language.Translate("MainForm", "status_palautus");
        // The database is opened before LoadInitialData chooses online or offline and loads base
        // data.
        SessionManager.OpenDatabase();
        LoadInitialData();
        if (progressForm != null) progressForm.Dispose();
        // Level 0 logs in as admin automatically and disables the super-user item, so no login or
        // logout is offered.
        if (AppSettings.SecurityLevel==0) {
            SessionManager.LoginAsAdmin();
            valikko_tiedosto_superuser.Enabled = false;
        }
        // Exactly one of the two windows is opened: the tab window with the appointments licence,
        // otherwise the button window.
        if (LicenseForm.AllowAppointments && (tabsWindow == null)) naytaValilehdetLomake();
        else naytaPainikeLomake();

        // Creates the message window and shows its icon together; avaaPikaviestin depends on both
        // happening here.
        if (AppSettings.InstantMessagingEnabled && LicenseForm.NeverAvailable) {
            pictureViestin.Visible = true;
            privateMessageWindow = new PrivateMessageForm();
        }
        if (AppSettings.RemoteControlEnabled && LicenseForm.AlwaysAvailable) CustomerSocketListener.StartListener();
        // The handler is attached before the active customer is cleared, so status texts follow
        // every later selection.
        SessionManager.AsiakasValittu += new SessionManager.AktiivinenAsiakasEventHandler(Globals_AsiakasValittu);
        SessionManager.SetActiveCustomer(null);
        log.Info("Debug: ExitFunc MainForm.MainFormShown");
    }

    /// <summary>
    /// The null guard makes repeated calls harmless; only one tab window exists at a time.
    /// </summary>
    private void naytaValilehdetLomake() {
        if (tabsWindow == null) {
            tabsWindow = new BookingTabsForm(this);
            tabsWindow.MdiParent = this;
            tabsWindow.Show();
        }
    }

    /// <summary>
    /// Rebuilds the booking views after their layout setting changed. The settings call this
    /// before they store the new value, so the rebuild waits until the current event is handled.
    /// </summary>
    public void ResetBookingView() {
        // BeginInvoke queues the rebuild on this form's UI thread. When no booking view context
        // exists, nothing is queued.
        if (AppContext.Current != null) BeginInvoke(new MethodInvoker(AppContext.Current.RebuildViews));
    }

    /// <summary>
    /// No guard here: each call creates and shows another button window and replaces the reference.
    /// </summary>
    private void naytaPainikeLomake() {
        buttonBarWindow = new ButtonMenuForm(this);
        buttonBarWindow.MdiParent = this;
        buttonBarWindow.Show();
    }

    /// <summary>
    /// Example: client area 1016×512, panel 27, menu 24, status 22 and a visible 37-pixel toolbar
    /// give 512−27−24−22−5−37 = 397 high and 1011 wide. Both sizes are clamped so they never go
    /// below zero.
    /// </summary>
    public Size ComputeContentSize() {
        int height = ClientRectangle.Height - panel1.Height - menuStrip1.Height - statusStrip1.Height - 5;
        if (toolStrip1.Visible) height = height - toolStrip1.Height;
        return new Size(Math.Max(0, ClientRectangle.Width - 5), Math.Max(0, height));
    }

    private void valikko_tyontekijat_muokkaa(object sender, EventArgs e)
    {
        EmployeeForm mt = new EmployeeForm();
        mt.MdiParent = this;
        mt.ShowCascaded();
    }

    /// <summary>
    /// Only asks SessionManager to change mode. The toolbar online button is wired to this same
    /// handler.
    /// </summary>
    private void Valikko_asetukset_yhteystila_onlineClick(object sender, EventArgs e)
    {
        SessionManager.GoOnline();
    }

    /// <summary>
    /// Only asks SessionManager to go offline. The toolbar offline button is wired here too.
    /// </summary>
    private void Valikko_asetukset_yhteystila_offlineClick(object sender, EventArgs e)
    {
        SessionManager.GoOffline();
    }

    private void Valikko_tiedosto_lopetaClick(object sender, EventArgs e)
    {
        Close();
    }

    private void Valikko_asiakkaat_hae_asiakastaClick(object sender, EventArgs e)
    {
        try {
            CustomerListForm a = new CustomerListForm();
            a.MdiParent = this;
            a.ShowCascaded();
        } catch (Exception) {
            CustomerListForm.CurrentInstance.ShowCascaded();
            CustomerListForm.CurrentInstance.Activate();
        }
    }

    private void Icon_hae_varaustaClick(object sender, EventArgs e)
    {
        if (ReservationView.Avattu == null) {
            ReservationView v = new ReservationView();
            v.MdiParent = this;
            v.ShowCascaded();
        } else {
            ReservationView.Avattu.ShowCascaded();
            ReservationView.Avattu.Activate();
        }
    }

    private void Valikko_asiakkaat_lisaaasiakasClick(object sender, EventArgs e)
    {
        CustomerForm a = new CustomerForm();
        a.MdiParent = this;
        a.ShowNew();
    }

    private void Valikko_kaynnit_haekayntiaClick(object sender, EventArgs e)
    {
        try {
            SearchForm k = new SearchForm();
            k.MdiParent = this;
            k.ShowCascaded();
        } catch (Exception) {
            SearchForm.Instance.ShowCascaded();
            SearchForm.Instance.Activate();
        }
    }

    private void Valikko_kaynnit_lisaakayntiClick(object sender, EventArgs e)
    {
        VisitForm kayntitiedot = new VisitForm();
        kayntitiedot.MdiParent = this;
        kayntitiedot.ShowNew();
    }

    private void Valikko_asetukset_yleisClick(object sender, EventArgs e)
    {
        lomake_asetukset2 asetukset = new lomake_asetukset2(this);
        asetukset.MdiParent = this;
        asetukset.ShowCascaded();
    }

    private void TarkasteleTilastojaToolStripMenuItemClick(object sender, EventArgs e)
    {
        SalesStatisticsForm t = new SalesStatisticsForm();
        t.MdiParent = this;
        t.ShowCascaded();
    }

    /// <summary>
    /// When not super user, shows a non-modal login as an MDI child. When already super user, asks
    /// for confirmation and logs out only when the answer string is "kylla".
    /// </summary>
    private void Valikko_tiedosto_superuserClick(object sender, EventArgs e)
    {
        LoginForm v;
        if (!SessionManager.Onko_SuperUser) {
            v = new LoginForm();
            v.Shell = this;
            v.MdiParent = this;
            v.Show();
        } else {
            Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateQuestionBox();
            messageBoxEx.Caption = Language.Translate("MainForm", "uloskirjautumisvarmistus_otsikko");
            messageBoxEx.Text = Language.Translate("MainForm", "uloskirjautumisvarmistus");
            string ans = messageBoxEx.Show();
            if (ans == "kylla") SessionManager.Logout();
        }
    }

    private void Click_nayta_tietoja_ohjelmasta(object sender, EventArgs e)
    {
        Tietoja f = new Tietoja();
        f.ShowDialog();
    }

    private void Valikko_asetukset_aukioloajatClick(object sender, EventArgs e)
    {
        TabbedForm aa = new TabbedForm();
        aa.MdiParent = this;
        aa.ShowCascaded();
    }

    private void ToimipisteetToolStripMenuItemClick(object sender, EventArgs e)
    {
        toimipisteet t = new toimipisteet();
        t.MdiParent = this;
        t.ShowCascaded();
    }

    /// <summary>
    /// Opens a new MainForm instance as an MDI child of this window.
    /// </summary>
    private void PalvelutToolStripMenuItemClick(object sender, EventArgs e)
    {
        MainForm p = new MainForm();
        p.MdiParent = this;
        p.ShowCascaded();
    }

    /// <summary>
    /// Opens the home page with the system handler. A Win32Exception produces a message only for
    /// that one ErrorCode; other Win32Exceptions pass silently. Any other exception type is always
    /// shown.
    /// </summary>
    private void Valikko_ohjelmanKotisivulleClick(object sender, EventArgs e)
    {
        string kotisivu = "http://www.booking-home.example/";
        try {
            Process.Start(kotisivu);
        } catch (System.ComponentModel.Win32Exception noBrowser) {
            if (noBrowser.ErrorCode == -2147467259)
                MessageBox.Show(noBrowser.Message);
        } catch (Exception other) {
            MessageBox.Show(other.Message);
        }
    }

    private void LisenssiToolStripMenuItemClick(object sender, EventArgs e)
    {
        LicenseForm license = new LicenseForm(this);
        license.MdiParent = this;
        license.ShowCascaded();
    }

    private void Valikko_Varasto_Myynti_Click(object sender, EventArgs e) {
        OpenStockSale();
    }

    private void Valikko_Varasto_THallinta_Click(object sender, EventArgs e) {
        ProductForm tt = new ProductForm();
        tt.MdiParent = this;
        tt.ShowCascaded();
    }

    private void Valikko_Varasto_VHallinta_Click(object sender, EventArgs e) {
        OpenStockStatus();
    }

    private void Valikko_Varasto_VTapahtumat_Click(object sender, EventArgs e) {
        StockMovementsForm vv = new StockMovementsForm();
        vv.MdiParent = this;
        vv.ShowCascaded();
    }

    private void AsiakasryhmatToolStripMenuItemClick(object sender, EventArgs e) {
        GroupForm ar = new GroupForm();
        ar.MdiParent = this;
        ar.ShowCascaded();
    }

    /// <summary>
    /// ShutdownApplication ends with Environment.Exit, so the closing event never returns normally
    /// and other forms get no normal close.
    /// </summary>
    private void MainFormFormClosing(object sender, FormClosingEventArgs e)
    {
        statusStrip1.Text = Language.Translate("MainForm", "status_kryptaus");
        ShutdownApplication();
    }

    private void Valikko_laskutus_uusiClick(object sender, EventArgs e) {
        InvoiceForm ul = new InvoiceForm();
        ul.MdiParent = this;
        ul.ShowCascaded();
    }

    private void LaskunhallintaToolStripMenuItemClick(object sender, EventArgs e) {
        LedgerForm r = new LedgerForm(null);
        r.MdiParent = this;
        r.ShowCascaded();
    }

    private void ValikkotyovuorotToolStripMenuItemClick(object sender, EventArgs e)
    {
        tyovuoro_selaus tvs = new tyovuoro_selaus();
        tvs.MdiParent = this;
        tvs.ShowCascaded();
    }

    /// <summary>
    /// Runs every 500 ms (set in InitializeComponent) and copies the checker's Status to the light.
    /// It does nothing when no checker exists.
    /// </summary>
    private void Timer1Tick(object sender, EventArgs e) {
        if (connectionTester!=null) SetStatusLight(connectionTester.Status);
    }

    /// <summary>
    /// Two confirmations come first, and an "ei" answer to either stops the import. The checker is
    /// paused while the file dialog and import run, and resumed afterwards even if the dialog is
    /// cancelled.
    /// </summary>
    private void TuoAsiakkaitaToolStripMenuItemClick(object sender, EventArgs e)
    {
        Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateQuestionBox();
        messageBoxEx.Caption = Language.Translate("MainForm", "import_ohje_otsikko");
        messageBoxEx.Text = Language.Translate("MainForm", "import_ohje_1");
        if (messageBoxEx.Show()=="ei") return;
        messageBoxEx = SessionManager.CreateQuestionBox();
        messageBoxEx.Caption = Language.Translate("MainForm", "import_ohje_otsikko");
        messageBoxEx.Text = Language.Translate("MainForm", "import_ohje_2");
        if (messageBoxEx.Show()=="ei") return;
        SuspendRefreshTimer();
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.RestoreDirectory = true;
        openFileDialog.Filter = "Tekstitiedostot (*.txt)|*.txt|Kaikki tiedostot (*.*)|*.*";
        if (openFileDialog.ShowDialog() == DialogResult.OK) {
            tuoAsiakkaita(openFileDialog.FileName);
        }
        ResumeRefreshTimer();
    }

    /// <summary>
    /// Stops the checker's work by clearing Active. With a positive DbThreadDelay, it then sleeps
    /// in 100 ms steps on the calling thread for as long as Status reads 0; the call returns only
    /// once Status changes.
    /// </summary>
    public void SuspendRefreshTimer() {
        if (connectionTester!=null) {
            connectionTester.Active = false;
            if(AppSettings.DbThreadDelay > 0) {
                while (connectionTester.Status==0) System.Threading.Thread.Sleep(100); 
            }
        }            
    }

    /// <summary>
    /// Counterpart of SuspendRefreshTimer; callers pair the two around dialogs and file work.
    /// </summary>
    public void ResumeRefreshTimer() {
        if (connectionTester!=null) connectionTester.Active = true;
    }

    public void OpenStockSale() {
        ProductSalesForm m = new ProductSalesForm(null);
        m.MdiParent = this;
        m.ShowCascaded();
    }

    /// <summary>
    /// Removes branches whose Poistettu is 1 in place, moving the index forward only when nothing
    /// was removed. Example: [A deleted, B deleted, C]: A removed at index 0, then B at index 0,
    /// then C kept, and the loop ends. An empty result shows a warning instead of the form.
    /// </summary>
    public void OpenStockStatus() {
        BranchDao2 tdao = SessionManager.GetBranchDao();
        List<Toimipiste> list = tdao.annaKaikki();
        int i = 0;
        while (i < list.Count) {
            if (list[i].Poistettu == 1) {
                list.RemoveAt(i);
            } else i++;
        }
        if (list.Count == 0) {
            Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateMessageBox();
            messageBoxEx.Text = Language.Translate("Varastonhallintalomake", "toimipiste_varoitus");
            messageBoxEx.Show();
        }
        else {
            VarastonHallintaLomake vhh = new VarastonHallintaLomake(list);
            vhh.MdiParent = this;
            vhh.ShowCascaded();
        }
    }

    /// <summary>
    /// The first line gives one field code per column; every later non-empty line becomes one
    /// customer. All rows are parsed before anything is saved, so any parse error shows the error
    /// box and saves nothing. After the user confirms the count, customers are saved one by one; an
    /// error during saving leaves earlier customers stored. The reader is closed in finally on
    /// every path.
    /// </summary>
    private void tuoAsiakkaita(string tiedosto) {
        List<Asiakas> asiakkaat = new List<Asiakas>();
        string[] otsikot;
        TextReader textReader = null;
        Asiakas asiakas = null;
        int rivi = 1;
        try {
            textReader = new StreamReader(tiedosto);
            string sokkoAnnaRivi = textReader.ReadLine();
            // An empty file throws at once and lands in the error box.
            if (sokkoAnnaRivi == null) {
                throw new Exception(Language.Translate("MainForm", "exception_tyhja"));
            }
            string text = sokkoAnnaRivi;
            otsikot = text.Split(' ');
            while (null != (sokkoAnnaRivi = textReader.ReadLine())) {
                // The counter counts every physical line, blank ones included, so error messages
                // quote the file's own line number.
                rivi++;
                if (sokkoAnnaRivi.Length != 0) {
                    string text1 = sokkoAnnaRivi;
                    string[] sarakkeet = text1.Split('\t');
                    // A row whose field count differs from the header's is rejected with its line
                    // number, which aborts the whole import.
                    if (otsikot.Length != sarakkeet.Length) {
                        throw new System.Exception(Language.Translate("MainForm", "exception_sarake_maara")+ rivi + ".");
                    }
                    asiakas = new Asiakas();
                    for (int i = 0; i < sarakkeet.Length; i++) {
                        // A header code of "0" skips that column entirely.
                        if (otsikot[i] != "0") {
                            asetaTietoAsiakkaaseen(asiakas, sarakkeet[i], otsikot[i]);
                        }
                    }
                    asiakkaat.Add(asiakas);
                }
            }
            Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateQuestionBox();
            messageBoxEx.Caption = Language.Translate("MainForm", "import_vahvistus_otsikko");
            messageBoxEx.Text = Language.Translate("MainForm", "import_vahvistus_1") + asiakkaat.Count + Language.Translate("MainForm", "import_vahvistus_2");
            if (messageBoxEx.Show() == "kylla") {
                IAsiakasDAO akdao = SessionManager.GetCustomerDao();
                foreach (Asiakas a in asiakkaat) {
                    akdao.tallenna(a);
                }
                messageBoxEx = SessionManager.CreateMessageBox();
                messageBoxEx.Caption = Language.Translate("MainForm", "import_valmis_otsikko");
                messageBoxEx.Text = Language.Translate("MainForm", "import_valmis");
                messageBoxEx.Show();
            }
        } catch (Exception e) {
            log.Error(e.ToString());
            Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateMessageBox();
            messageBoxEx.Caption = Language.Translate("MainForm", "import_virhe_otsikko");
            messageBoxEx.Text = Language.Translate("MainForm", "import_virhe") + e.Message;
            messageBoxEx.Show();
        }
        finally {
            if (textReader != null) {
                textReader.Close();
            }
        }
    }

    /// <summary>
    /// Maps a header code to an Asiakas field. Codes 41 to 45 go through Convert.ToInt32, so a
    /// non-numeric value throws and aborts the import. Codes 51 to 53 are accepted and ignored. Any
    /// other code, such as "3" or "9", throws with the unknown-column text.
    /// </summary>
    private void asetaTietoAsiakkaaseen(Asiakas aa, String tieto, string sarake) {
        try {
            switch (sarake) {
                case "1": aa.Etunimi = tieto; break;
                case "2": aa.Sukunimi = tieto; break;
                case "4": aa.Puhelinnumero = tieto; break;
                case "5": aa.Sahkoposti = tieto; break;
                case "6": aa.Lahiosoite = tieto; break;
                case "7": aa.Postinumero = tieto; break;
                case "8": aa.Postipaikka = tieto; break;
                case "11": aa.Teksti1 = tieto; break;
                case "12": aa.Teksti2 = tieto; break;
                case "13": aa.Teksti3 = tieto; break;
                case "14": aa.Teksti4 = tieto; break;
                case "15": aa.Teksti5 = tieto; break;
                case "16": aa.Teksti6 = tieto; break;
                case "17": aa.Teksti7 = tieto; break;
                case "18": aa.Teksti8 = tieto; break;
                case "19": aa.Teksti9 = tieto; break;
                case "20": aa.Teksti10 = tieto; break;
                case "21": aa.Teksti11 = tieto; break;
                case "22": aa.Teksti12 = tieto; break;
                case "31": aa.Isoteksti1 = tieto; break;
                case "32": aa.Isoteksti2 = tieto; break;
                case "33": aa.Isoteksti3 = tieto; break;
                case "41": aa.Luku1 = Convert.ToInt32(tieto); break;
                case "42": aa.Luku2 = Convert.ToInt32(tieto); break;
                case "43": aa.Luku3 = Convert.ToInt32(tieto); break;
                case "44": aa.Luku4 = Convert.ToInt32(tieto); break;
                case "45": aa.Luku5 = Convert.ToInt32(tieto); break;
                case "51": case "52": case "53": break;
                default: throw new Exception(Language.Translate("MainForm","exception_sarake_tuntematon") + sarake);
            }   
        } catch (Exception e) {
            throw e;
        }
    }

    /// <summary>
    /// Shutdown order: clear Running, interrupt the worker so a sleeping thread wakes, and Join
    /// until it ends. Then stop the socket listener, close the SQLite connection if aiEnabled, and
    /// encrypt the database file. Environment.Exit(0) then ends the process, so nothing after this
    /// call runs.
    /// </summary>
    public void ShutdownApplication() {
        if (connectionTester != null) {
            connectionTester.Running = false;
            connectionTester.WorkerThread.Interrupt();
            connectionTester.WorkerThread.Join();
        }
        CustomerSocketListener.StopListener();
        if (aiEnabled)
            SqliteTableAccess.CloseConnection();
        DatabaseFileEncryptor.EncryptDatabaseFile();
        Environment.Exit(0);
    }

    private void Icon_uusi_laskuClick(object sender, EventArgs e) {
        InvoiceForm ul = new InvoiceForm();
        ul.MdiParent = this;
        ul.ShowCascaded();
    }

    private void Icon_reskontraClick(object sender, EventArgs e) {
        LedgerForm r = new LedgerForm(null);
        r.MdiParent = this;
        r.ShowCascaded();
    }

    private void Icon_myy_tuoteClick(object sender, EventArgs e) {
        OpenStockSale();
    }

    private void Icon_varastotilanneClick(object sender, EventArgs e) {
        OpenStockStatus();
    }

    private void Icon_selaa_varastotapahtumiaClick(object sender, EventArgs e) {
        StockMovementsForm vv = new StockMovementsForm();
        vv.MdiParent = this;
        vv.ShowCascaded();
    }

    /// <summary>
    /// Takes the controller of the selected tab and exports its reservation and staff tables.
    /// Nothing happens when no booking view is open.
    /// </summary>
    private void ValikkotallennaexcelToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (AppContext.Avattu != null) {
            ReservationViewController oliot = AppContext.Avattu.Controllers[AppContext.Avattu.Tabs.GetSelectedTabIndex()];
            
            BookingMenuControl ahm = oliot.View;

            tallennaExceliin(ahm.ReservationsTable,ahm.StaffTable);
        }
    }

    /// <summary>
    /// Writes a semicolon-separated file in ISO-8859-1 with every value in double quotes. The
    /// checker is paused only while the save dialog is open. Either null table, or a cancelled
    /// dialog, leaves without writing.
    /// </summary>
    private void tallennaExceliin(System.Data.DataTable varaustaulu, System.Data.DataTable tekijattaulu) {
        if (varaustaulu == null || tekijattaulu == null)
            return;
        string filename = "varausnakyma.csv";
        SuspendRefreshTimer();
        SaveFileDialog savefiledialog = new SaveFileDialog();
        savefiledialog.FileName = filename;
        savefiledialog.RestoreDirectory = true;
        savefiledialog.Filter = "CSV-tiedostot (*.csv)|*.csv|Kaikki tiedostot (*.*)|*.*";
        if (savefiledialog.ShowDialog() == DialogResult.OK) {
            filename = savefiledialog.FileName;
        } else {
            ResumeRefreshTimer();
            return;
        }
        ResumeRefreshTimer();
        System.IO.TextWriter writer = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding("ISO-8859-1"));
        // Horizontal layout: the header is an empty corner followed by every column name except
        // the last. Each row starts with column 0 of the staff row at the same index. Example:
        // columns c0, c1, c2 give the header "" ;"c0";"c1".
        if (AppSettings.HorizontalView) {
            writer.Write("\"\"");//kulman tiedosto
            for (int i = 0; i < varaustaulu.Columns.Count-1; i++) {
                writer.Write(";\"" + varaustaulu.Columns[i].ColumnName + "\"");
            }
            writer.WriteLine();
            for (int i = 0; i < varaustaulu.Rows.Count; i++) {
                writer.Write("\"" + tekijattaulu.Rows[i][0].ToString() + "\"");
                for (int j = 0; j < varaustaulu.Rows[i].ItemArray.Length-1; j++) {
                    writer.Write(";\"" + varaustaulu.Rows[i][j].ToString() + "\"");
                }
                writer.WriteLine();
            }
        } else {
            // Vertical layout: the header comes from the first staff row. Each reservation row
            // except the last starts with its "aika" value, followed by all values except the last
            // column.
            for (int j = 0; j < tekijattaulu.Columns.Count; j++) {
                writer.Write(";\"" + tekijattaulu.Rows[0][j].ToString() + "\"");
            }
            writer.WriteLine();
            for (int i = 0; i < varaustaulu.Rows.Count-1; i++) {
                writer.Write("\"" + varaustaulu.Rows[i]["aika"].ToString() + "\"");
                for (int j = 0; j < varaustaulu.Rows[i].ItemArray.Length-1; j++) {
                    writer.Write(";\"" + varaustaulu.Rows[i][j].ToString() + "\"");
                }
                writer.WriteLine();
            }
        }
        writer.Close();
        Utils.MessageBoxExLib.MessageBoxEx messageBoxEx = SessionManager.CreateQuestionBox();
        messageBoxEx.Caption = Language.Translate("MainForm", "tallenna_excel_otsikko");
        messageBoxEx.Text = Language.Translate("MainForm", "tallenna_excel") + filename + "." + Language.Translate("MainForm", "tallenna_excel_2");
        // Offers to open the written file; an exception from Process.Start is ignored.
        if (messageBoxEx.Show()=="kylla") {
            try {
                Process.Start(filename);
            } catch (Exception) {
            }
        }
    }

    /// <summary>
    /// Does nothing; the constructor hides this item.
    /// </summary>
    private void WikiToolStripMenuItemClick(object sender, EventArgs e)
    {
    }

    private void PictureUusiViestiClick(object sender, EventArgs e)
    {
        avaaPikaviestin();
    }

    private void PictureViestinClick(object sender, EventArgs e)
    {
        avaaPikaviestin();
    }

    /// <summary>
    /// Assumes privateMessageWindow exists; it is created together with the icon that calls this.
    /// </summary>
    private void avaaPikaviestin()
    {
        privateMessageWindow.ShowCascaded();
    }

    private void HaesuorakorvausToolStripMenuItemClick(object sender, EventArgs e)
    {
        rioilyselaus r = new rioilyselaus();
        r.MdiParent = this;
        r.ShowCascaded();
    }

    private void LisaasuorakorvausToolStripMenuItemClick(object sender, EventArgs e)
    {
        SuorakorvausForm s = new SuorakorvausForm(null);
        s.MdiParent = this;
        s.ShowCascaded();
    }

    /// <summary>
    /// With Module3Enabled and either bank certificate serial empty, the bank connection setup
    /// opens instead of the statement form.
    /// </summary>
    private void KonektilioteToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (LicenseForm.Module3Enabled) {
            if (AppSettings.BankClientCertSerial.Length == 0 || AppSettings.BankServerCertSerial.Length == 0) {
                BankConnectionForm t = new BankConnectionForm();
                t.MdiParent = this;
                t.ShowCascaded();
                return;
            }
        }
        AccountStatementForm z = new AccountStatementForm();
        z.MdiParent = this;
        z.ShowCascaded();
    }

    /// <summary>
    /// The help file name is relative, so it is resolved by the help system rather than from a
    /// fixed folder.
    /// </summary>
    private void OhjeToolStripMenuItemClick(object sender, EventArgs e)
    {
        Help.ShowHelp(this, "Asiakashallinta.chm");
    }

    /// <summary>
    /// Both static helpers do nothing when no progress window exists, so callers need not check the
    /// licence.
    /// </summary>
    public static void RefreshProgressForm() {
        if (progressForm!=null) progressForm.Complete();
    }

    public static void ShowProgressStatus(string txt) {
        if (progressForm!=null) progressForm.SetStatus(txt);
    }

    /// <summary>
    /// Passes the current active customer, which can be null when none is selected.
    /// </summary>
    private void LisaafysioselvitysToolStripMenuItemClick(object sender, EventArgs e)
    {
        PhysioAssessmentForm d = new PhysioAssessmentForm(SessionManager.GetActiveCustomer());
        d.MdiParent = this;
        d.ShowCascaded();
    }

    private void ToimenpiteetToolStripMenuItemClick(object sender, EventArgs e)
    {
        Toimenpiteenselausnakyma selausnakyma=new Toimenpiteenselausnakyma();
        selausnakyma.MdiParent = this;
        selausnakyma.ShowCascaded();
    }

    private void MuistioToolStripMenuItemClick(object sender, EventArgs e)
    {
        NotesForm m = new NotesForm();
        m.MdiParent = this;
        m.ShowCascaded();
    }

    private void KonekTiedostoToolStripMenuItemClick(object sender, EventArgs e)
    {
        StatementFileForm k = new StatementFileForm();
        k.MdiParent = this;
        k.ShowCascaded();
    }

    /// <summary>
    /// Hides the quick search when it loses activation, unless the status label's Bounds contains
    /// the mouse position.
    /// </summary>
    private void pikahaku_Deactivate(object sender, EventArgs e)
    {
        if (!toolStripStatusLabelAvattuAsiakas.Bounds.Contains(System.Windows.Forms.Control.MousePosition))
            pikahaku.Hide();
    }

    /// <summary>
    /// Keeps the quick search's preview and background customer in step with the session. A null
    /// customer shows the translated "no active customer" text.
    /// </summary>
    private void Globals_AsiakasValittu(object sender, AktiivinenAsiakasEventArgs e)
    {
        Asiakas a = e.AktiivinenAsiakas;
        if (pikahaku != null) {
            pikahaku.AsiakasEsikatselu.Asiakas = a;
            pikahaku.PikaAsiakasHaku.Taustaasiakas = a;
        }
        if (a != null)
            SetCustomerStatusText(a.ToString());
        else
            SetCustomerStatusText(Language.Translate("Vakiotekstit", "ei_aktiivista_asiakasta"));
    }

    private void UusimaksuToolStripMenuItemClick(object sender, EventArgs e) {
        asiakashallinta.Maksupaatelomake mt = new asiakashallinta.Maksupaatelomake(0, 0, 0d);
        mt.MdiParent = this;
        mt.ShowCascaded();
    }

    /// <summary>
    /// The same gate as several handlers below: without the licence flag, a no-rights message
    /// appears and no form opens.
    /// </summary>
    private void KassatapahtumatToolStripMenuItemClick(object sender, EventArgs e) {
        if (!LicenseForm.SalliKassa) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Kassatapahtumatlomake kt = new asiakashallinta.Kassatapahtumatlomake();
        kt.MdiParent = this;
        kt.ShowCascaded();
    }

    /// <summary>
    /// Toggles one shared quick-search window. It is positioned above the clicked button: maximized
    /// uses the button's own coordinates, otherwise the form's Location is added. Example:
    /// maximized, button at X 594 and width 160, panel at Y 463, popup height 300 gives (434, 163).
    /// </summary>
    private void Button_aktiivinenAsiakasClick(object sender, EventArgs e) {
        System.Windows.Forms.Button clicked = sender as System.Windows.Forms.Button;
        if (pikahaku == null) {
            pikahaku = new asiakashallinta.PikaAsiakasHakuForm();
            pikahaku.PikaAsiakasHaku.Taustaasiakas = SessionManager.GetActiveCustomer();
            pikahaku.Deactivate += new EventHandler(pikahaku_Deactivate);
            pikahaku.PikaAsiakasHaku.AsiakasValittu += new QuickCustomerSearch.AktiivinenAsiakasEventHandler(pikahaku_PikaAsiakasHaku_AsiakasValittu);
        }
        if (pikahaku.Visible)
            pikahaku.Hide();
        else {
            if (!AppSettings.Lomake_pikaasiakashaku_esikatselu)
                pikahaku.AsiakasEsikatselu.Hide();
            else
                pikahaku.AsiakasEsikatselu.Show();
            pikahaku.Show();
            if (WindowState == FormWindowState.Maximized)
                pikahaku.Location = new Point(clicked.Location.X - clicked.Width, clicked.Parent.Location.Y - pikahaku.Height);
            else
                pikahaku.Location = new Point(Location.X + clicked.Location.X - clicked.Width, Location.Y + clicked.Parent.Location.Y - pikahaku.Height);
            // The preview and the search field are set after Show, so they apply to the visible
            // window.
            pikahaku.AsiakasEsikatselu.Asiakas = SessionManager.GetActiveCustomer();
            pikahaku.PikaAsiakasHaku.hakukentta_aktiiviseksi();
        }
    }

    /// <summary>
    /// A pick in the quick search becomes the session-wide active customer.
    /// </summary>
    private void pikahaku_PikaAsiakasHaku_AsiakasValittu(object sender, AktiivinenAsiakasEventArgs e) {
        SessionManager.SetActiveCustomer(e.AktiivinenAsiakas);
    }

    private void Button_hae_varaustaClick(object sender, EventArgs e) {
        if (ReservationView.Avattu == null) {
            ReservationView v = new ReservationView();
            v.MdiParent = this;
            v.ShowCascaded();
        }
        else {
            ReservationView.Avattu.ShowCascaded();
            ReservationView.Avattu.Activate();
        }
    }

    /// <summary>
    /// The six context items share this handler, and only the block matching sender runs. Each
    /// block flips one button's visibility, keeps AlapalkkiNapit in step by adding or removing its
    /// key, and switches the menu wording. Settings are then saved and the buttons repositioned.
    /// </summary>
    private void AlapalkkiToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (sender == alapalkkilisaakayntiToolStripMenuItem) {
            if (nappula_lisaa_kaynti.Visible) {
                nappula_lisaa_kaynti.Visible = false;
                AppSettings.AlapalkkiNapit.Remove("lisaa_kaynti");
                alapalkkilisaakayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_lisaa_kaynti");
            } else {
                nappula_lisaa_kaynti.Visible = true;
                AppSettings.AlapalkkiNapit.Add("lisaa_kaynti");
                alapalkkilisaakayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_lisaa_kaynti");
            }
        }
        if (sender == alapalkkihaekayntiToolStripMenuItem) {
            if (nappula_hae_kayntia.Visible) {
                nappula_hae_kayntia.Visible = false;
                AppSettings.AlapalkkiNapit.Remove("hae_kaynti");
                alapalkkihaekayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_hae_kayntia");
            } else {
                nappula_hae_kayntia.Visible = true;
                AppSettings.AlapalkkiNapit.Add("hae_kaynti");
                alapalkkihaekayntiToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_hae_kayntia");
            }
        }
        if (sender == alapalkkihaevarausToolStripMenuItem) {
            if (button_hae_varausta.Visible) {
                button_hae_varausta.Visible = false;
                AppSettings.AlapalkkiNapit.Remove("hae_varaus");
                alapalkkihaevarausToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_hae_varausta");
            }
            else {
                button_hae_varausta.Visible = true;
                AppSettings.AlapalkkiNapit.Add("hae_varaus");
                alapalkkihaevarausToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_hae_varausta");
            }
        }
        if (sender == alapalkkivalittuasiakasToolStripMenuItem) {
            if (button_aktiivinenAsiakas.Visible) {
                button_aktiivinenAsiakas.Visible = false;
                button_vapauta_asiakas.Visible = false;
                AppSettings.AlapalkkiNapit.Remove("valittu_asiakas");
                alapalkkivalittuasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_valittu_asiakas");
            } else {
                button_aktiivinenAsiakas.Visible = true;
                button_vapauta_asiakas.Visible = true;
                AppSettings.AlapalkkiNapit.Add("valittu_asiakas");
                alapalkkivalittuasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_valittu_asiakas");
            }
        }
        if (sender == alapalkkilisaaasiakasToolStripMenuItem) {
            if (nappula_lisaa_asiakas.Visible) {
                nappula_lisaa_asiakas.Visible = false;
                AppSettings.AlapalkkiNapit.Remove("lisaa_asiakas");
                alapalkkilisaaasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_lisaa_asiakas");
            }
            else {
                nappula_lisaa_asiakas.Visible = true;
                AppSettings.AlapalkkiNapit.Add("lisaa_asiakas");
                alapalkkilisaaasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_lisaa_asiakas");
            }
        }
        if (sender == alapalkkihaeasiakasToolStripMenuItem) {
            if (nappula_hae_asiakasta.Visible) {
                nappula_hae_asiakasta.Visible = false;
                AppSettings.AlapalkkiNapit.Remove("hae_asiakas");
                alapalkkihaeasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_nayta") + Language.Translate("MainForm", "alapalkki_hae_asiakasta");
            }
            else {
                nappula_hae_asiakasta.Visible = true;
                AppSettings.AlapalkkiNapit.Add("hae_asiakas");
                alapalkkihaeasiakasToolStripMenuItem.Text = Language.Translate("MainForm", "alapalkki_piilota") + Language.Translate("MainForm", "alapalkki_hae_asiakasta");
            }
        }        
        AppSettings.SaveSettings();
        tarkistaAlapalkkiNappienSijainnit();
    }
    /// <summary>
    /// Snapshot of the seven starting positions, in this order: add visit, find visit, find
    /// reservation, active customer, release, add customer, find customer. It is taken once, on the
    /// first repositioning.
    /// </summary>
    private Point[] alapalkkiSijainnit;
    /// <summary>
    /// Packs the left group toward the left edge and the right group toward the right edge, so
    /// hidden buttons leave no gaps. Example: with add-visit hidden, find-visit takes slot 0 at X
    /// 8. Find-reservation takes slot 2 when both visit buttons show, slot 1 when one shows, and
    /// slot 0 when none show.
    /// </summary>
    private void tarkistaAlapalkkiNappienSijainnit() {

        if (alapalkkiSijainnit == null) {
            alapalkkiSijainnit = new Point[] { nappula_lisaa_kaynti.Location, nappula_hae_kayntia.Location, button_hae_varausta.Location,
                button_aktiivinenAsiakas.Location, button_vapauta_asiakas.Location, nappula_lisaa_asiakas.Location, nappula_hae_asiakasta.Location
            };
        }

        if (nappula_lisaa_kaynti.Visible) {
            nappula_hae_kayntia.Location = alapalkkiSijainnit[1];
        }
        else {
            nappula_hae_kayntia.Location = alapalkkiSijainnit[0];
        }

        if (nappula_lisaa_kaynti.Visible && nappula_hae_kayntia.Visible) button_hae_varausta.Location = alapalkkiSijainnit[2];
        else if (nappula_lisaa_kaynti.Visible || nappula_hae_kayntia.Visible) button_hae_varausta.Location = alapalkkiSijainnit[1];
        else button_hae_varausta.Location = alapalkkiSijainnit[0];

        // Add-customer sits in its own slot at 783 when find-customer shows, otherwise it moves to
        // find-customer's slot at 898.
        if (nappula_hae_asiakasta.Visible) {
            nappula_lisaa_asiakas.Location = alapalkkiSijainnit[5];
        }
        else {
            nappula_lisaa_asiakas.Location = alapalkkiSijainnit[6];
        }

        // With the starting sizes this is 160 − 110 − 2 + 25 = 73. With one customer button
        // showing, the active button goes to 783 − 73 = 710. With neither showing, it goes to 898
        // − 73 = 825.
        int aktButtonOffset = button_aktiivinenAsiakas.Size.Width - nappula_lisaa_asiakas.Size.Width-2+button_vapauta_asiakas.Width;

        // The release button keeps its starting distance from the active button, 752 − 594 = 158.
        // In the one-button case it lands at 710 + 158 = 868.
        int pikavapautaOffset = alapalkkiSijainnit[4].X - alapalkkiSijainnit[3].X;
        
        if (nappula_hae_asiakasta.Visible && nappula_lisaa_asiakas.Visible) button_aktiivinenAsiakas.Location = alapalkkiSijainnit[3];
        else if (nappula_hae_asiakasta.Visible || nappula_lisaa_asiakas.Visible) button_aktiivinenAsiakas.Location = new Point(alapalkkiSijainnit[5].X-aktButtonOffset,alapalkkiSijainnit[6].Y);
        else button_aktiivinenAsiakas.Location = new Point(alapalkkiSijainnit[6].X - aktButtonOffset,alapalkkiSijainnit[6].Y);
        
        button_vapauta_asiakas.Location = new Point(button_aktiivinenAsiakas.Location.X+pikavapautaOffset,button_aktiivinenAsiakas.Location.Y);
    }

    private void Button_vapauta_asiakasClick(object sender, EventArgs e)
    {
        SessionManager.SetActiveCustomer(null);
    }

    /// <summary>
    /// Fires every 300000 ms, which is five minutes, and pings only while online. Failures are only
    /// logged, so this tick never changes the mode.
    /// </summary>
    private void TimerYhteydenAukipitoTick(object sender, EventArgs e) {
        try {
            if (SessionManager.IsOnline)
                SessionManager.PingDatabase();
        }
        catch (Exception err) {
             log.Error(err.ToString());
        }
    }

    private void LisatietoavaimetToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (!LicenseForm.SalliAsiakkaanLisatiedot) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.AsiakkaanLisatietoAvaimetLomake h = new asiakashallinta.AsiakkaanLisatietoAvaimetLomake();
        h.MdiParent = this;
        h.ShowCascaded();
    }

    /// <summary>
    /// Finds the languages with BranchId 0 and ids 0 and 1, and stops with a message if either is
    /// missing. Each entry of the first is looked for in the second by FormName and Id. Missing
    /// entries are written as Item elements grouped under Form elements.
    /// </summary>
    private void KieliErotToolStripMenuItemClick(object sender, EventArgs e)
    {
        Language l1 = null;
        Language l2 = null;
        foreach (Language lang in Language.Languages) {
            if (lang.BranchId != 0) continue;
            if (lang.LanguageId == 0) l1 = lang;
            else if (lang.LanguageId == 1) l2 = lang;             
        }

        if(l1==null || l2 == null) {
            MessageBox.Show("Suomen tai englannin kieltä ei löydy.");
            return;
        }

        SaveFileDialog savefiledialog = new SaveFileDialog();
        savefiledialog.RestoreDirectory = true;
        savefiledialog.Filter = "XML-tiedostot (*.xml)|*.xml|Kaikki tiedostot (*.*)|*.*";
        savefiledialog.FileName = "puuttuvat.xml";

        if(savefiledialog.ShowDialog() != DialogResult.OK) {
            return;
        }

        try {
            StreamWriter writer = new StreamWriter(savefiledialog.FileName, false, Encoding.UTF8);

            writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            writer.WriteLine();
            writer.WriteLine("<!-- Käännökset jotka löytyivät suomenkielisestä kielitiedostosta, mutta puuttuivat englanninkielisestä. -->");
            writer.WriteLine("<!-- Käännä nämä englanniksi ja lisää ne lang\\english.xml-tiedostoon. -->");
            writer.WriteLine();
            writer.WriteLine("<Language id=\"1\" field=\"0\" own_name=\"English\" eng_name=\"English\">");

            string viimeinenLomake = "";

            foreach (KeyValuePair<string,FormElement> pari_fi in l1.Teksti_lista) {
                FormElement t_fi = pari_fi.Value;
                bool loytyiEnglanninkielisesta = false;
                foreach (KeyValuePair<string,FormElement> pari_en in l2.Teksti_lista) {
                    FormElement t_en = pari_en.Value;
                    if (t_fi.FormName == t_en.FormName && t_fi.Id == t_en.Id) {
                        loytyiEnglanninkielisesta = true;
                        break;
                    }
                }
                if (!loytyiEnglanninkielisesta) {
                    // A new Form element opens whenever FormName differs from the previous missing
                    // entry's, so the grouping follows the order of Teksti_lista. A form whose
                    // entries are not adjacent gets more than one Form element.
                    if(t_fi.FormName != viimeinenLomake) {
                        if (viimeinenLomake.Length > 0) writer.WriteLine("\t</Form>");
                        writer.WriteLine("\t<Form name=\"" + t_fi.FormName + "\">");
                        viimeinenLomake = t_fi.FormName;
                    }
                    
                    writer.WriteLine("\t\t<Item>");
                    writer.WriteLine("\t\t\t<Id>" + t_fi.Id + "</Id>");
                    writer.WriteLine("\t\t\t<Text>" + t_fi.AnnaTeksti() + "</Text>");
                    writer.WriteLine("\t\t</Item>");
                }
            }

            if (viimeinenLomake.Length > 0) writer.WriteLine("\t</Form>");

            writer.WriteLine("</Language>");
            writer.Close();

            MessageBox.Show("Puuttuvat käännökset tallennettu onnistuneesti xml-tiedostoon.");
        }
        catch (Exception excpt) {
            MessageBox.Show("Virhe kirjoitettaessa tiedostoon: " + excpt.Message);
        }        
    }

    private void UusiTarjousToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (!LicenseForm.TarjousJaTilaus) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Tarjouslomake h = new asiakashallinta.Tarjouslomake();
        h.MdiParent = this;
        h.ShowCascaded();
    }

    private void TarjouksetToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (!LicenseForm.TarjousJaTilaus) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Tarjoushakulomake h = new asiakashallinta.Tarjoushakulomake(null);
        h.MdiParent = this;
        h.ShowCascaded();
    }

    private void UusiTilausToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (!LicenseForm.TarjousJaTilaus) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Tilauslomake h = new asiakashallinta.Tilauslomake();
        h.MdiParent = this;
        h.ShowCascaded();
    }

    private void TilauksetToolStripMenuItemClick(object sender, EventArgs e)
    {
        if (!LicenseForm.TarjousJaTilaus) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Tilaushakulomake h = new asiakashallinta.Tilaushakulomake(null);
        h.MdiParent = this;
        h.ShowCascaded();
    }

    /// <summary>
    /// Opens the storage folder with the system handler; any failure is only logged.
    /// </summary>
    private void AvaaTallennuskansioToolStripMenuItemClick(object sender, EventArgs e)
    {
        try {
            Process.Start(asiakashallinta.Tiedostojarjestelma.KaytettavaKansioPolku);
        } catch (Exception exception) {
            log.Error(exception.ToString());
        }        
    }

    private void tilitToolStripMenuItem_Click(object sender, EventArgs e) {
        if (!LicenseForm.Kirjanpito) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.TilitLomake tl = new asiakashallinta.TilitLomake();
        tl.MdiParent = this;
        tl.ShowCascaded();
    }

    private void uusiOstoLaskuToolStripMenuItem_Click(object sender, EventArgs e) {
        if (!LicenseForm.OstoReskontra) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Ostolaskulomake tl = new asiakashallinta.Ostolaskulomake(null);
        tl.MdiParent = this;
        tl.ShowCascaded();
    }

    private void ostohakulomakeToolStripMenuItem_Click(object sender, EventArgs e) {
        if (!LicenseForm.OstoReskontra) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.Ostohakulomake tl = new asiakashallinta.Ostohakulomake();
        tl.MdiParent = this;
        tl.ShowCascaded();
    }

    private void tapahtumatToolStripMenuItem_Click(object sender, EventArgs e) {
        if (!LicenseForm.Kirjanpito) {
            SessionManager.NaytaEiOikeuksiaMessageBox();
            return;
        }
        asiakashallinta.KirjanpitoTapahtumatLomake tl = new asiakashallinta.KirjanpitoTapahtumatLomake();
        tl.MdiParent = this;
        tl.ShowCascaded();
    }

    /// <summary>
    /// Releases the components container before the base class disposes the form.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control and wires the handlers. Several entry points share a handler: the
    /// settings icon and menu, the customer and visit icons and buttons, and all six bottom-bar
    /// context items. timer1 (500 ms) and the keep-alive timer (300000 ms) start enabled here. The
    /// bottom panel is docked at the bottom and uses contextAlapalkki as its context menu.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SessionRecovery));
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripSuperUser = new System.Windows.Forms.ToolStripStatusLabel();
        this.toolStripStatusLabelAvattuAsiakas = new System.Windows.Forms.ToolStripStatusLabel();
        this.nappula_hae_asiakasta = new System.Windows.Forms.Button();
        this.nappula_hae_kayntia = new System.Windows.Forms.Button();
        this.nappula_lisaa_asiakas = new System.Windows.Forms.Button();
        this.nappula_lisaa_kaynti = new System.Windows.Forms.Button();
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.valikko_tiedosto = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_tiedosto_superuser = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_tiedosto_varmennus = new System.Windows.Forms.ToolStripMenuItem();
        this.avaaTallennuskansioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_tiedosto_lopeta = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asetukset = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asetukset_yleis = new System.Windows.Forms.ToolStripMenuItem();
        this.lisenssiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asetukset_yhteystila = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asetukset_yhteystila_online = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asetukset_yhteystila_offline = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asetukset_aukioloajat = new System.Windows.Forms.ToolStripMenuItem();
        this.toimipisteetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.palvelutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_tyontekijat = new System.Windows.Forms.ToolStripMenuItem();
        this.valikkotyovuorotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asiakkaat = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asiakkaat_hae_asiakasta = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asiakkaat_lisaaasiakas = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_hae_kayntia = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_lisaa_kaynti = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_asiakasryhmat = new System.Windows.Forms.ToolStripMenuItem();
        this.toimenpiteetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.lisatietoavaimetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tuoAsiakkaitaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_ajanvaraus = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_hae_varausta = new System.Windows.Forms.ToolStripMenuItem();
        this.valikkotallennaexcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_varasto = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_varasto_myynti = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_varasto_thallinta = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_varasto_vhallinta = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_varasto_vtapahtumat = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_laskutus = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_laskutus_uusi = new System.Windows.Forms.ToolStripMenuItem();
        this.laskunhallintaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.konekValikkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.konektilioteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.konekTiedostoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_taloushallinta = new System.Windows.Forms.ToolStripMenuItem();
        this.ostoreskontraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uusiOstoLaskuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.ostohakulomakeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.kirjanpitoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tilitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tapahtumatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.kassaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uusimaksuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.kassatapahtumatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_tilastot = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_tilastot_tarkastele = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemKela = new System.Windows.Forms.ToolStripMenuItem();
        this.haesuorakorvausToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.lisaasuorakorvausToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.lisaafysioselvitysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikkoEkstratToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.muistioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uusiTarjousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tarjouksetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uusiTilausToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tilauksetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_ohje = new System.Windows.Forms.ToolStripMenuItem();
        this.ohjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.tietojaOhjelmastaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.wikiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.valikko_ohjelmanKotisivulle = new System.Windows.Forms.ToolStripMenuItem();
        this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.kieliErotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.offlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.icon_asetukset = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.icon_lisaa_asiakas = new System.Windows.Forms.ToolStripButton();
        this.icon_hae_asiakasta = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.icon_lisaa_kaynti = new System.Windows.Forms.ToolStripButton();
        this.icon_hae_kaynti = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.icon_muokkaa_tyontekijoita = new System.Windows.Forms.ToolStripButton();
        this.icon_tilastot = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.icon_hae_varausta = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.icon_uusi_lasku = new System.Windows.Forms.ToolStripButton();
        this.icon_reskontra = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
        this.icon_myy_tuote = new System.Windows.Forms.ToolStripButton();
        this.icon_varastotilanne = new System.Windows.Forms.ToolStripButton();
        this.icon_selaa_varastotapahtumia = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        this.yhteystila_online = new System.Windows.Forms.ToolStripButton();
        this.yhteystila_offline = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripLabel_offline = new System.Windows.Forms.ToolStripLabel();
        this.yhteystila_online_mv = new System.Windows.Forms.ToolStripButton();
        this.yhteystila_offline_mv = new System.Windows.Forms.ToolStripButton();
        this.pictureGreen = new System.Windows.Forms.PictureBox();
        this.pictureYellow = new System.Windows.Forms.PictureBox();
        this.pictureRed = new System.Windows.Forms.PictureBox();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.pictureViestin = new System.Windows.Forms.PictureBox();
        this.pictureUusiViesti = new System.Windows.Forms.PictureBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.contextAlapalkki = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.alapalkkilisaakayntiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.alapalkkihaekayntiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.alapalkkihaevarausToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.alapalkkivalittuasiakasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.alapalkkilisaaasiakasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.alapalkkihaeasiakasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.button_vapauta_asiakas = new System.Windows.Forms.Button();
        this.button_hae_varausta = new System.Windows.Forms.Button();
        this.button_aktiivinenAsiakas = new System.Windows.Forms.Button();
        this.timerYhteydenAukipito = new System.Windows.Forms.Timer(this.components);
        this.statusStrip1.SuspendLayout();
        this.menuStrip1.SuspendLayout();
        this.toolStripContainer1.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureGreen)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureYellow)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureRed)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureViestin)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureUusiViesti)).BeginInit();
        this.panel1.SuspendLayout();
        this.contextAlapalkki.SuspendLayout();
        this.SuspendLayout();
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripSuperUser,
            this.toolStripStatusLabelAvattuAsiakas});
        this.statusStrip1.Location = new System.Drawing.Point(0, 490);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
        this.statusStrip1.TabIndex = 0;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // toolStripStatusLabel1
        // 
        this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
        this.toolStripStatusLabel1.Size = new System.Drawing.Size(63, 17);
        this.toolStripStatusLabel1.Text = "Online-tila";
        // 
        // toolStripSuperUser
        // 
        this.toolStripSuperUser.Name = "toolStripSuperUser";
        this.toolStripSuperUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.toolStripSuperUser.Size = new System.Drawing.Size(58, 17);
        this.toolStripSuperUser.Text = "superuser";
        // 
        // toolStripStatusLabelAvattuAsiakas
        // 
        this.toolStripStatusLabelAvattuAsiakas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.toolStripStatusLabelAvattuAsiakas.Name = "toolStripStatusLabelAvattuAsiakas";
        this.toolStripStatusLabelAvattuAsiakas.Size = new System.Drawing.Size(24, 17);
        this.toolStripStatusLabelAvattuAsiakas.Text = "    ";
        // 
        // nappula_hae_asiakasta
        // 
        this.nappula_hae_asiakasta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.nappula_hae_asiakasta.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.nappula_hae_asiakasta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_hae_asiakasta.Location = new System.Drawing.Point(898, 1);
        this.nappula_hae_asiakasta.Name = "nappula_hae_asiakasta";
        this.nappula_hae_asiakasta.Size = new System.Drawing.Size(110, 25);
        this.nappula_hae_asiakasta.TabIndex = 3;
        this.nappula_hae_asiakasta.Text = "Hae asiakasta";
        this.nappula_hae_asiakasta.UseVisualStyleBackColor = false;
        this.nappula_hae_asiakasta.Click += new System.EventHandler(this.Nappula_hae_asiakastaClick);
        // 
        // nappula_hae_kayntia
        // 
        this.nappula_hae_kayntia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.nappula_hae_kayntia.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.nappula_hae_kayntia.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_hae_kayntia.Location = new System.Drawing.Point(124, 1);
        this.nappula_hae_kayntia.Name = "nappula_hae_kayntia";
        this.nappula_hae_kayntia.Size = new System.Drawing.Size(110, 25);
        this.nappula_hae_kayntia.TabIndex = 2;
        this.nappula_hae_kayntia.Text = "Hae käyntiä";
        this.nappula_hae_kayntia.UseVisualStyleBackColor = false;
        this.nappula_hae_kayntia.Click += new System.EventHandler(this.Nappula_hae_kayntiaClick);
        // 
        // nappula_lisaa_asiakas
        // 
        this.nappula_lisaa_asiakas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.nappula_lisaa_asiakas.BackColor = System.Drawing.Color.Lime;
        this.nappula_lisaa_asiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_lisaa_asiakas.Location = new System.Drawing.Point(783, 1);
        this.nappula_lisaa_asiakas.Name = "nappula_lisaa_asiakas";
        this.nappula_lisaa_asiakas.Size = new System.Drawing.Size(110, 25);
        this.nappula_lisaa_asiakas.TabIndex = 1;
        this.nappula_lisaa_asiakas.Text = "Lisää asiakas";
        this.nappula_lisaa_asiakas.UseVisualStyleBackColor = false;
        this.nappula_lisaa_asiakas.Click += new System.EventHandler(this.Nappula_lisaa_asiakasClick);
        // 
        // nappula_lisaa_kaynti
        // 
        this.nappula_lisaa_kaynti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.nappula_lisaa_kaynti.BackColor = System.Drawing.Color.Lime;
        this.nappula_lisaa_kaynti.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nappula_lisaa_kaynti.Location = new System.Drawing.Point(8, 1);
        this.nappula_lisaa_kaynti.Name = "nappula_lisaa_kaynti";
        this.nappula_lisaa_kaynti.Size = new System.Drawing.Size(110, 25);
        this.nappula_lisaa_kaynti.TabIndex = 0;
        this.nappula_lisaa_kaynti.Text = "Lisää käynti";
        this.nappula_lisaa_kaynti.UseVisualStyleBackColor = false;
        this.nappula_lisaa_kaynti.Click += new System.EventHandler(this.Nappula_lisaa_kayntiClick);
        // 
        // menuStrip1
        // 
        this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_tiedosto,
            this.valikko_asetukset,
            this.valikko_asiakkaat,
            this.valikko_ajanvaraus,
            this.valikko_varasto,
            this.valikko_laskutus,
            this.valikko_taloushallinta,
            this.kassaToolStripMenuItem,
            this.valikko_tilastot,
            this.toolStripMenuItemKela,
            this.valikkoEkstratToolStripMenuItem,
            this.valikko_ohje,
            this.debugToolStripMenuItem,
            this.offlineToolStripMenuItem});
        this.menuStrip1.Location = new System.Drawing.Point(0, 0);
        this.menuStrip1.Name = "menuStrip1";
        this.menuStrip1.Size = new System.Drawing.Size(1016, 24);
        this.menuStrip1.TabIndex = 2;
        this.menuStrip1.Text = "menuStrip1";
        // 
        // valikko_tiedosto
        // 
        this.valikko_tiedosto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_tiedosto_superuser,
            this.valikko_tiedosto_varmennus,
            this.avaaTallennuskansioToolStripMenuItem,
            this.valikko_tiedosto_lopeta});
        this.valikko_tiedosto.Name = "valikko_tiedosto";
        this.valikko_tiedosto.Size = new System.Drawing.Size(65, 20);
        this.valikko_tiedosto.Text = "Tiedosto";
        // 
        // valikko_tiedosto_superuser
        // 
        this.valikko_tiedosto_superuser.Name = "valikko_tiedosto_superuser";
        this.valikko_tiedosto_superuser.Size = new System.Drawing.Size(202, 22);
        this.valikko_tiedosto_superuser.Text = "Kirjaudu pääkäyttäjänä";
        this.valikko_tiedosto_superuser.Click += new System.EventHandler(this.Valikko_tiedosto_superuserClick);
        // 
        // valikko_tiedosto_varmennus
        // 
        this.valikko_tiedosto_varmennus.Name = "valikko_tiedosto_varmennus";
        this.valikko_tiedosto_varmennus.Size = new System.Drawing.Size(202, 22);
        this.valikko_tiedosto_varmennus.Text = "Tietokannan varmennus";
        this.valikko_tiedosto_varmennus.Click += new System.EventHandler(this.Valikko_tietokannan_varmennus_click);
        // 
        // avaaTallennuskansioToolStripMenuItem
        // 
        this.avaaTallennuskansioToolStripMenuItem.Name = "avaaTallennuskansioToolStripMenuItem";
        this.avaaTallennuskansioToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
        this.avaaTallennuskansioToolStripMenuItem.Text = "avaaTallennuskansio";
        this.avaaTallennuskansioToolStripMenuItem.Click += new System.EventHandler(this.AvaaTallennuskansioToolStripMenuItemClick);
        // 
        // valikko_tiedosto_lopeta
        // 
        this.valikko_tiedosto_lopeta.Name = "valikko_tiedosto_lopeta";
        this.valikko_tiedosto_lopeta.Size = new System.Drawing.Size(202, 22);
        this.valikko_tiedosto_lopeta.Text = "Lopeta";
        this.valikko_tiedosto_lopeta.Click += new System.EventHandler(this.Valikko_tiedosto_lopetaClick);
        // 
        // valikko_asetukset
        // 
        this.valikko_asetukset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_asetukset_yleis,
            this.lisenssiToolStripMenuItem,
            this.valikko_asetukset_yhteystila,
            this.valikko_asetukset_aukioloajat,
            this.toimipisteetToolStripMenuItem,
            this.palvelutToolStripMenuItem,
            this.valikko_tyontekijat,
            this.valikkotyovuorotToolStripMenuItem});
        this.valikko_asetukset.Name = "valikko_asetukset";
        this.valikko_asetukset.Size = new System.Drawing.Size(70, 20);
        this.valikko_asetukset.Text = "Asetukset";
        // 
        // valikko_asetukset_yleis
        // 
        this.valikko_asetukset_yleis.Name = "valikko_asetukset_yleis";
        this.valikko_asetukset_yleis.Size = new System.Drawing.Size(140, 22);
        this.valikko_asetukset_yleis.Text = "Asetukset";
        this.valikko_asetukset_yleis.Click += new System.EventHandler(this.Valikko_asetukset_yleisClick);
        // 
        // lisenssiToolStripMenuItem
        // 
        this.lisenssiToolStripMenuItem.Name = "lisenssiToolStripMenuItem";
        this.lisenssiToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
        this.lisenssiToolStripMenuItem.Text = "Lisenssi";
        this.lisenssiToolStripMenuItem.Click += new System.EventHandler(this.LisenssiToolStripMenuItemClick);
        // 
        // valikko_asetukset_yhteystila
        // 
        this.valikko_asetukset_yhteystila.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_asetukset_yhteystila_online,
            this.valikko_asetukset_yhteystila_offline});
        this.valikko_asetukset_yhteystila.Name = "valikko_asetukset_yhteystila";
        this.valikko_asetukset_yhteystila.Size = new System.Drawing.Size(140, 22);
        this.valikko_asetukset_yhteystila.Text = "Yhteystila";
        // 
        // valikko_asetukset_yhteystila_online
        // 
        this.valikko_asetukset_yhteystila_online.Checked = true;
        this.valikko_asetukset_yhteystila_online.CheckOnClick = true;
        this.valikko_asetukset_yhteystila_online.CheckState = System.Windows.Forms.CheckState.Checked;
        this.valikko_asetukset_yhteystila_online.Name = "valikko_asetukset_yhteystila_online";
        this.valikko_asetukset_yhteystila_online.Size = new System.Drawing.Size(110, 22);
        this.valikko_asetukset_yhteystila_online.Text = "Online";
        this.valikko_asetukset_yhteystila_online.Click += new System.EventHandler(this.Valikko_asetukset_yhteystila_onlineClick);
        // 
        // valikko_asetukset_yhteystila_offline
        // 
        this.valikko_asetukset_yhteystila_offline.CheckOnClick = true;
        this.valikko_asetukset_yhteystila_offline.Name = "valikko_asetukset_yhteystila_offline";
        this.valikko_asetukset_yhteystila_offline.Size = new System.Drawing.Size(110, 22);
        this.valikko_asetukset_yhteystila_offline.Text = "Offline";
        this.valikko_asetukset_yhteystila_offline.Click += new System.EventHandler(this.Valikko_asetukset_yhteystila_offlineClick);
        // 
        // valikko_asetukset_aukioloajat
        // 
        this.valikko_asetukset_aukioloajat.Name = "valikko_asetukset_aukioloajat";
        this.valikko_asetukset_aukioloajat.Size = new System.Drawing.Size(140, 22);
        this.valikko_asetukset_aukioloajat.Text = "Aukioloajat";
        this.valikko_asetukset_aukioloajat.Click += new System.EventHandler(this.Valikko_asetukset_aukioloajatClick);
        // 
        // toimipisteetToolStripMenuItem
        // 
        this.toimipisteetToolStripMenuItem.Name = "toimipisteetToolStripMenuItem";
        this.toimipisteetToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
        this.toimipisteetToolStripMenuItem.Text = "Toimipisteet";
        this.toimipisteetToolStripMenuItem.Click += new System.EventHandler(this.ToimipisteetToolStripMenuItemClick);
        // 
        // palvelutToolStripMenuItem
        // 
        this.palvelutToolStripMenuItem.Name = "palvelutToolStripMenuItem";
        this.palvelutToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
        this.palvelutToolStripMenuItem.Text = "Palvelut";
        this.palvelutToolStripMenuItem.Click += new System.EventHandler(this.PalvelutToolStripMenuItemClick);
        // 
        // valikko_tyontekijat
        // 
        this.valikko_tyontekijat.Name = "valikko_tyontekijat";
        this.valikko_tyontekijat.Size = new System.Drawing.Size(140, 22);
        this.valikko_tyontekijat.Text = "tyontekijat";
        this.valikko_tyontekijat.Click += new System.EventHandler(this.valikko_tyontekijat_muokkaa);
        // 
        // valikkotyovuorotToolStripMenuItem
        // 
        this.valikkotyovuorotToolStripMenuItem.Name = "valikkotyovuorotToolStripMenuItem";
        this.valikkotyovuorotToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
        this.valikkotyovuorotToolStripMenuItem.Text = "tyovuorot";
        this.valikkotyovuorotToolStripMenuItem.Click += new System.EventHandler(this.ValikkotyovuorotToolStripMenuItemClick);
        // 
        // valikko_asiakkaat
        // 
        this.valikko_asiakkaat.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_asiakkaat_hae_asiakasta,
            this.valikko_asiakkaat_lisaaasiakas,
            this.valikko_hae_kayntia,
            this.valikko_lisaa_kaynti,
            this.valikko_asiakasryhmat,
            this.toimenpiteetToolStripMenuItem,
            this.lisatietoavaimetToolStripMenuItem,
            this.tuoAsiakkaitaToolStripMenuItem});
        this.valikko_asiakkaat.Name = "valikko_asiakkaat";
        this.valikko_asiakkaat.Size = new System.Drawing.Size(98, 20);
        this.valikko_asiakkaat.Text = "Asiakaskortisto";
        // 
        // valikko_asiakkaat_hae_asiakasta
        // 
        this.valikko_asiakkaat_hae_asiakasta.Name = "valikko_asiakkaat_hae_asiakasta";
        this.valikko_asiakkaat_hae_asiakasta.Size = new System.Drawing.Size(157, 22);
        this.valikko_asiakkaat_hae_asiakasta.Text = "Hae asiakasta";
        this.valikko_asiakkaat_hae_asiakasta.Click += new System.EventHandler(this.Valikko_asiakkaat_hae_asiakastaClick);
        // 
        // valikko_asiakkaat_lisaaasiakas
        // 
        this.valikko_asiakkaat_lisaaasiakas.Name = "valikko_asiakkaat_lisaaasiakas";
        this.valikko_asiakkaat_lisaaasiakas.Size = new System.Drawing.Size(157, 22);
        this.valikko_asiakkaat_lisaaasiakas.Text = "Lisää asiakas";
        this.valikko_asiakkaat_lisaaasiakas.Click += new System.EventHandler(this.Valikko_asiakkaat_lisaaasiakasClick);
        // 
        // valikko_hae_kayntia
        // 
        this.valikko_hae_kayntia.Name = "valikko_hae_kayntia";
        this.valikko_hae_kayntia.Size = new System.Drawing.Size(157, 22);
        this.valikko_hae_kayntia.Text = "Hae käyntiä";
        this.valikko_hae_kayntia.Click += new System.EventHandler(this.Valikko_kaynnit_haekayntiaClick);
        // 
        // valikko_lisaa_kaynti
        // 
        this.valikko_lisaa_kaynti.Name = "valikko_lisaa_kaynti";
        this.valikko_lisaa_kaynti.Size = new System.Drawing.Size(157, 22);
        this.valikko_lisaa_kaynti.Text = "Lisää käynti";
        this.valikko_lisaa_kaynti.Click += new System.EventHandler(this.Valikko_kaynnit_lisaakayntiClick);
        // 
        // valikko_asiakasryhmat
        // 
        this.valikko_asiakasryhmat.Name = "valikko_asiakasryhmat";
        this.valikko_asiakasryhmat.Size = new System.Drawing.Size(157, 22);
        this.valikko_asiakasryhmat.Text = "Asiakasryhmat";
        this.valikko_asiakasryhmat.Click += new System.EventHandler(this.AsiakasryhmatToolStripMenuItemClick);
        // 
        // toimenpiteetToolStripMenuItem
        // 
        this.toimenpiteetToolStripMenuItem.Name = "toimenpiteetToolStripMenuItem";
        this.toimenpiteetToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
        this.toimenpiteetToolStripMenuItem.Text = "toimenpiteet";
        this.toimenpiteetToolStripMenuItem.Click += new System.EventHandler(this.ToimenpiteetToolStripMenuItemClick);
        // 
        // lisatietoavaimetToolStripMenuItem
        // 
        this.lisatietoavaimetToolStripMenuItem.Name = "lisatietoavaimetToolStripMenuItem";
        this.lisatietoavaimetToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
        this.lisatietoavaimetToolStripMenuItem.Text = "lisatietoavaimet";
        this.lisatietoavaimetToolStripMenuItem.Click += new System.EventHandler(this.LisatietoavaimetToolStripMenuItemClick);
        // 
        // tuoAsiakkaitaToolStripMenuItem
        // 
        this.tuoAsiakkaitaToolStripMenuItem.Name = "tuoAsiakkaitaToolStripMenuItem";
        this.tuoAsiakkaitaToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
        this.tuoAsiakkaitaToolStripMenuItem.Text = "Tuo asiakkaita";
        this.tuoAsiakkaitaToolStripMenuItem.Click += new System.EventHandler(this.TuoAsiakkaitaToolStripMenuItemClick);
        // 
        // valikko_ajanvaraus
        // 
        this.valikko_ajanvaraus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_hae_varausta,
            this.valikkotallennaexcelToolStripMenuItem});
        this.valikko_ajanvaraus.Name = "valikko_ajanvaraus";
        this.valikko_ajanvaraus.Size = new System.Drawing.Size(77, 20);
        this.valikko_ajanvaraus.Text = "Ajanvaraus";
        // 
        // valikko_hae_varausta
        // 
        this.valikko_hae_varausta.Name = "valikko_hae_varausta";
        this.valikko_hae_varausta.Size = new System.Drawing.Size(189, 22);
        this.valikko_hae_varausta.Text = "Hae varausta";
        this.valikko_hae_varausta.Click += new System.EventHandler(this.Icon_hae_varaustaClick);
        // 
        // valikkotallennaexcelToolStripMenuItem
        // 
        this.valikkotallennaexcelToolStripMenuItem.Name = "valikkotallennaexcelToolStripMenuItem";
        this.valikkotallennaexcelToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
        this.valikkotallennaexcelToolStripMenuItem.Text = "valikko_tallenna_excel";
        this.valikkotallennaexcelToolStripMenuItem.Click += new System.EventHandler(this.ValikkotallennaexcelToolStripMenuItemClick);
        // 
        // valikko_varasto
        // 
        this.valikko_varasto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_varasto_myynti,
            this.valikko_varasto_thallinta,
            this.valikko_varasto_vhallinta,
            this.valikko_varasto_vtapahtumat});
        this.valikko_varasto.Name = "valikko_varasto";
        this.valikko_varasto.Size = new System.Drawing.Size(104, 20);
        this.valikko_varasto.Text = "Varastonhallinta";
        // 
        // valikko_varasto_myynti
        // 
        this.valikko_varasto_myynti.Name = "valikko_varasto_myynti";
        this.valikko_varasto_myynti.Size = new System.Drawing.Size(203, 22);
        this.valikko_varasto_myynti.Text = "Tuotteiden myynti";
        this.valikko_varasto_myynti.Click += new System.EventHandler(this.Valikko_Varasto_Myynti_Click);
        // 
        // valikko_varasto_thallinta
        // 
        this.valikko_varasto_thallinta.Name = "valikko_varasto_thallinta";
        this.valikko_varasto_thallinta.Size = new System.Drawing.Size(203, 22);
        this.valikko_varasto_thallinta.Text = "Tuotteiden hallinta";
        this.valikko_varasto_thallinta.Click += new System.EventHandler(this.Valikko_Varasto_THallinta_Click);
        // 
        // valikko_varasto_vhallinta
        // 
        this.valikko_varasto_vhallinta.Name = "valikko_varasto_vhallinta";
        this.valikko_varasto_vhallinta.Size = new System.Drawing.Size(203, 22);
        this.valikko_varasto_vhallinta.Text = "Varastonhallinta";
        this.valikko_varasto_vhallinta.Click += new System.EventHandler(this.Valikko_Varasto_VHallinta_Click);
        // 
        // valikko_varasto_vtapahtumat
        // 
        this.valikko_varasto_vtapahtumat.Name = "valikko_varasto_vtapahtumat";
        this.valikko_varasto_vtapahtumat.Size = new System.Drawing.Size(203, 22);
        this.valikko_varasto_vtapahtumat.Text = "Selaa varastotapahtumia";
        this.valikko_varasto_vtapahtumat.Click += new System.EventHandler(this.Valikko_Varasto_VTapahtumat_Click);
        // 
        // valikko_laskutus
        // 
        this.valikko_laskutus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_laskutus_uusi,
            this.laskunhallintaToolStripMenuItem,
            this.konekValikkoToolStripMenuItem});
        this.valikko_laskutus.Name = "valikko_laskutus";
        this.valikko_laskutus.Size = new System.Drawing.Size(62, 20);
        this.valikko_laskutus.Text = "laskutus";
        // 
        // valikko_laskutus_uusi
        // 
        this.valikko_laskutus_uusi.Name = "valikko_laskutus_uusi";
        this.valikko_laskutus_uusi.Size = new System.Drawing.Size(147, 22);
        this.valikko_laskutus_uusi.Text = "uusi lasku";
        this.valikko_laskutus_uusi.Click += new System.EventHandler(this.Valikko_laskutus_uusiClick);
        // 
        // laskunhallintaToolStripMenuItem
        // 
        this.laskunhallintaToolStripMenuItem.Name = "laskunhallintaToolStripMenuItem";
        this.laskunhallintaToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
        this.laskunhallintaToolStripMenuItem.Text = "laskunhallinta";
        this.laskunhallintaToolStripMenuItem.Click += new System.EventHandler(this.LaskunhallintaToolStripMenuItemClick);
        // 
        // konekValikkoToolStripMenuItem
        // 
        this.konekValikkoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.konektilioteToolStripMenuItem,
            this.konekTiedostoToolStripMenuItem});
        this.konekValikkoToolStripMenuItem.Name = "konekValikkoToolStripMenuItem";
        this.konekValikkoToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
        this.konekValikkoToolStripMenuItem.Text = "konekValikko";
        // 
        // konektilioteToolStripMenuItem
        // 
        this.konektilioteToolStripMenuItem.Name = "konektilioteToolStripMenuItem";
        this.konektilioteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
        this.konektilioteToolStripMenuItem.Text = "konektiliote";
        this.konektilioteToolStripMenuItem.Click += new System.EventHandler(this.KonektilioteToolStripMenuItemClick);
        // 
        // konekTiedostoToolStripMenuItem
        // 
        this.konekTiedostoToolStripMenuItem.Name = "konekTiedostoToolStripMenuItem";
        this.konekTiedostoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
        this.konekTiedostoToolStripMenuItem.Text = "konekTiedosto";
        this.konekTiedostoToolStripMenuItem.Click += new System.EventHandler(this.KonekTiedostoToolStripMenuItemClick);
        // 
        // valikko_taloushallinta
        // 
        this.valikko_taloushallinta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ostoreskontraToolStripMenuItem,
            this.kirjanpitoToolStripMenuItem});
        this.valikko_taloushallinta.Name = "valikko_taloushallinta";
        this.valikko_taloushallinta.Size = new System.Drawing.Size(91, 20);
        this.valikko_taloushallinta.Text = "taloushallinto";
        // 
        // ostoreskontraToolStripMenuItem
        // 
        this.ostoreskontraToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uusiOstoLaskuToolStripMenuItem,
            this.ostohakulomakeToolStripMenuItem});
        this.ostoreskontraToolStripMenuItem.Name = "ostoreskontraToolStripMenuItem";
        this.ostoreskontraToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        this.ostoreskontraToolStripMenuItem.Text = "ostoreskontra";
        // 
        // uusiOstoLaskuToolStripMenuItem
        // 
        this.uusiOstoLaskuToolStripMenuItem.Name = "uusiOstoLaskuToolStripMenuItem";
        this.uusiOstoLaskuToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
        this.uusiOstoLaskuToolStripMenuItem.Text = "uusiOstoLasku";
        this.uusiOstoLaskuToolStripMenuItem.Click += new System.EventHandler(this.uusiOstoLaskuToolStripMenuItem_Click);
        // 
        // ostohakulomakeToolStripMenuItem
        // 
        this.ostohakulomakeToolStripMenuItem.Name = "ostohakulomakeToolStripMenuItem";
        this.ostohakulomakeToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
        this.ostohakulomakeToolStripMenuItem.Text = "ostohakulomake";
        this.ostohakulomakeToolStripMenuItem.Click += new System.EventHandler(this.ostohakulomakeToolStripMenuItem_Click);
        // 
        // kirjanpitoToolStripMenuItem
        // 
        this.kirjanpitoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tilitToolStripMenuItem,
            this.tapahtumatToolStripMenuItem});
        this.kirjanpitoToolStripMenuItem.Name = "kirjanpitoToolStripMenuItem";
        this.kirjanpitoToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
        this.kirjanpitoToolStripMenuItem.Text = "kirjanpito";
        // 
        // tilitToolStripMenuItem
        // 
        this.tilitToolStripMenuItem.Name = "tilitToolStripMenuItem";
        this.tilitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
        this.tilitToolStripMenuItem.Text = "tilit";
        this.tilitToolStripMenuItem.Click += new System.EventHandler(this.tilitToolStripMenuItem_Click);
        // 
        // tapahtumatToolStripMenuItem
        // 
        this.tapahtumatToolStripMenuItem.Name = "tapahtumatToolStripMenuItem";
        this.tapahtumatToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
        this.tapahtumatToolStripMenuItem.Text = "tapahtumat";
        this.tapahtumatToolStripMenuItem.Click += new System.EventHandler(this.tapahtumatToolStripMenuItem_Click);
        // 
        // kassaToolStripMenuItem
        // 
        this.kassaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uusimaksuToolStripMenuItem,
            this.kassatapahtumatToolStripMenuItem});
        this.kassaToolStripMenuItem.Name = "kassaToolStripMenuItem";
        this.kassaToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
        this.kassaToolStripMenuItem.Text = "kassa";
        // 
        // uusimaksuToolStripMenuItem
        // 
        this.uusimaksuToolStripMenuItem.Name = "uusimaksuToolStripMenuItem";
        this.uusimaksuToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
        this.uusimaksuToolStripMenuItem.Text = "uusi_maksu";
        this.uusimaksuToolStripMenuItem.Click += new System.EventHandler(this.UusimaksuToolStripMenuItemClick);
        // 
        // kassatapahtumatToolStripMenuItem
        // 
        this.kassatapahtumatToolStripMenuItem.Name = "kassatapahtumatToolStripMenuItem";
        this.kassatapahtumatToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
        this.kassatapahtumatToolStripMenuItem.Text = "kassatapahtumat";
        this.kassatapahtumatToolStripMenuItem.Click += new System.EventHandler(this.KassatapahtumatToolStripMenuItemClick);
        // 
        // valikko_tilastot
        // 
        this.valikko_tilastot.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.valikko_tilastot_tarkastele});
        this.valikko_tilastot.Name = "valikko_tilastot";
        this.valikko_tilastot.Size = new System.Drawing.Size(58, 20);
        this.valikko_tilastot.Text = "Tilastot";
        // 
        // valikko_tilastot_tarkastele
        // 
        this.valikko_tilastot_tarkastele.Name = "valikko_tilastot_tarkastele";
        this.valikko_tilastot_tarkastele.Size = new System.Drawing.Size(171, 22);
        this.valikko_tilastot_tarkastele.Text = "Tarkastele tilastoja";
        this.valikko_tilastot_tarkastele.Click += new System.EventHandler(this.TarkasteleTilastojaToolStripMenuItemClick);
        // 
        // toolStripMenuItemKela
        // 
        this.toolStripMenuItemKela.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.haesuorakorvausToolStripMenuItem,
            this.lisaasuorakorvausToolStripMenuItem,
            this.lisaafysioselvitysToolStripMenuItem});
        this.toolStripMenuItemKela.Name = "toolStripMenuItemKela";
        this.toolStripMenuItemKela.Size = new System.Drawing.Size(40, 20);
        this.toolStripMenuItemKela.Text = "kela";
        // 
        // haesuorakorvausToolStripMenuItem
        // 
        this.haesuorakorvausToolStripMenuItem.Name = "haesuorakorvausToolStripMenuItem";
        this.haesuorakorvausToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
        this.haesuorakorvausToolStripMenuItem.Text = "hae_suorakorvaus";
        this.haesuorakorvausToolStripMenuItem.Click += new System.EventHandler(this.HaesuorakorvausToolStripMenuItemClick);
        // 
        // lisaasuorakorvausToolStripMenuItem
        // 
        this.lisaasuorakorvausToolStripMenuItem.Name = "lisaasuorakorvausToolStripMenuItem";
        this.lisaasuorakorvausToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
        this.lisaasuorakorvausToolStripMenuItem.Text = "lisaa_suorakorvaus";
        this.lisaasuorakorvausToolStripMenuItem.Click += new System.EventHandler(this.LisaasuorakorvausToolStripMenuItemClick);
        // 
        // lisaafysioselvitysToolStripMenuItem
        // 
        this.lisaafysioselvitysToolStripMenuItem.Name = "lisaafysioselvitysToolStripMenuItem";
        this.lisaafysioselvitysToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
        this.lisaafysioselvitysToolStripMenuItem.Text = "lisaa_fysioselvitys";
        this.lisaafysioselvitysToolStripMenuItem.Click += new System.EventHandler(this.LisaafysioselvitysToolStripMenuItemClick);
        // 
        // valikkoEkstratToolStripMenuItem
        // 
        this.valikkoEkstratToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.muistioToolStripMenuItem,
            this.uusiTarjousToolStripMenuItem,
            this.tarjouksetToolStripMenuItem,
            this.uusiTilausToolStripMenuItem,
            this.tilauksetToolStripMenuItem});
        this.valikkoEkstratToolStripMenuItem.Name = "valikkoEkstratToolStripMenuItem";
        this.valikkoEkstratToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
        this.valikkoEkstratToolStripMenuItem.Text = "valikkoEkstrat";
        // 
        // muistioToolStripMenuItem
        // 
        this.muistioToolStripMenuItem.Name = "muistioToolStripMenuItem";
        this.muistioToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.muistioToolStripMenuItem.Text = "muistio";
        this.muistioToolStripMenuItem.Click += new System.EventHandler(this.MuistioToolStripMenuItemClick);
        // 
        // uusiTarjousToolStripMenuItem
        // 
        this.uusiTarjousToolStripMenuItem.Name = "uusiTarjousToolStripMenuItem";
        this.uusiTarjousToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.uusiTarjousToolStripMenuItem.Text = "uusiTarjous";
        this.uusiTarjousToolStripMenuItem.Click += new System.EventHandler(this.UusiTarjousToolStripMenuItemClick);
        // 
        // tarjouksetToolStripMenuItem
        // 
        this.tarjouksetToolStripMenuItem.Name = "tarjouksetToolStripMenuItem";
        this.tarjouksetToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.tarjouksetToolStripMenuItem.Text = "tarjoukset";
        this.tarjouksetToolStripMenuItem.Click += new System.EventHandler(this.TarjouksetToolStripMenuItemClick);
        // 
        // uusiTilausToolStripMenuItem
        // 
        this.uusiTilausToolStripMenuItem.Name = "uusiTilausToolStripMenuItem";
        this.uusiTilausToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.uusiTilausToolStripMenuItem.Text = "uusiTilaus";
        this.uusiTilausToolStripMenuItem.Click += new System.EventHandler(this.UusiTilausToolStripMenuItemClick);
        // 
        // tilauksetToolStripMenuItem
        // 
        this.tilauksetToolStripMenuItem.Name = "tilauksetToolStripMenuItem";
        this.tilauksetToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.tilauksetToolStripMenuItem.Text = "tilaukset";
        this.tilauksetToolStripMenuItem.Click += new System.EventHandler(this.TilauksetToolStripMenuItemClick);
        // 
        // valikko_ohje
        // 
        this.valikko_ohje.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ohjeToolStripMenuItem,
            this.tietojaOhjelmastaToolStripMenuItem,
            this.wikiToolStripMenuItem,
            this.valikko_ohjelmanKotisivulle});
        this.valikko_ohje.Name = "valikko_ohje";
        this.valikko_ohje.Size = new System.Drawing.Size(44, 20);
        this.valikko_ohje.Text = "Ohje";
        // 
        // ohjeToolStripMenuItem
        // 
        this.ohjeToolStripMenuItem.Name = "ohjeToolStripMenuItem";
        this.ohjeToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
        this.ohjeToolStripMenuItem.Text = "ohje";
        this.ohjeToolStripMenuItem.Click += new System.EventHandler(this.OhjeToolStripMenuItemClick);
        // 
        // tietojaOhjelmastaToolStripMenuItem
        // 
        this.tietojaOhjelmastaToolStripMenuItem.Name = "tietojaOhjelmastaToolStripMenuItem";
        this.tietojaOhjelmastaToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
        this.tietojaOhjelmastaToolStripMenuItem.Text = "Tietoja ohjelmasta";
        this.tietojaOhjelmastaToolStripMenuItem.Click += new System.EventHandler(this.Click_nayta_tietoja_ohjelmasta);
        // 
        // wikiToolStripMenuItem
        // 
        this.wikiToolStripMenuItem.Name = "wikiToolStripMenuItem";
        this.wikiToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
        this.wikiToolStripMenuItem.Text = "wiki";
        this.wikiToolStripMenuItem.Click += new System.EventHandler(this.WikiToolStripMenuItemClick);
        // 
        // valikko_ohjelmanKotisivulle
        // 
        this.valikko_ohjelmanKotisivulle.Name = "valikko_ohjelmanKotisivulle";
        this.valikko_ohjelmanKotisivulle.Size = new System.Drawing.Size(182, 22);
        this.valikko_ohjelmanKotisivulle.Text = "Ohjelman kotisivulle";
        this.valikko_ohjelmanKotisivulle.Click += new System.EventHandler(this.Valikko_ohjelmanKotisivulleClick);
        // 
        // debugToolStripMenuItem
        // 
        this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kieliErotToolStripMenuItem});
        this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
        this.debugToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
        this.debugToolStripMenuItem.Text = "Debug";
        this.debugToolStripMenuItem.Visible = false;
        // 
        // kieliErotToolStripMenuItem
        // 
        this.kieliErotToolStripMenuItem.Name = "kieliErotToolStripMenuItem";
        this.kieliErotToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
        this.kieliErotToolStripMenuItem.Text = "Hae puuttuvat käännökset";
        this.kieliErotToolStripMenuItem.Click += new System.EventHandler(this.KieliErotToolStripMenuItemClick);
        // 
        // offlineToolStripMenuItem
        // 
        this.offlineToolStripMenuItem.ForeColor = System.Drawing.Color.Red;
        this.offlineToolStripMenuItem.Name = "offlineToolStripMenuItem";
        this.offlineToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
        this.offlineToolStripMenuItem.Text = "offline";
        this.offlineToolStripMenuItem.Visible = false;
        // 
        // toolStripContainer1
        // 
        this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(150, 150);
        this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
        this.toolStripContainer1.Name = "toolStripContainer1";
        this.toolStripContainer1.Size = new System.Drawing.Size(150, 175);
        this.toolStripContainer1.TabIndex = 0;
        this.toolStripContainer1.Text = "toolStripContainer1";
        // 
        // toolStrip1
        // 
        this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(15, 5, 5, 2);
        this.toolStrip1.ImageScalingSize = new System.Drawing.Size(30, 30);
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.icon_asetukset,
            this.toolStripSeparator3,
            this.icon_lisaa_asiakas,
            this.icon_hae_asiakasta,
            this.toolStripSeparator2,
            this.icon_lisaa_kaynti,
            this.icon_hae_kaynti,
            this.toolStripSeparator4,
            this.icon_muokkaa_tyontekijoita,
            this.icon_tilastot,
            this.toolStripSeparator6,
            this.toolStripSeparator8,
            this.icon_hae_varausta,
            this.toolStripSeparator1,
            this.toolStripSeparator7,
            this.icon_uusi_lasku,
            this.icon_reskontra,
            this.toolStripSeparator9,
            this.toolStripSeparator12,
            this.icon_myy_tuote,
            this.icon_varastotilanne,
            this.icon_selaa_varastotapahtumia,
            this.toolStripSeparator10,
            this.toolStripSeparator11,
            this.yhteystila_online,
            this.yhteystila_offline,
            this.toolStripSeparator5,
            this.toolStripLabel_offline,
            this.yhteystila_online_mv,
            this.yhteystila_offline_mv});
        this.toolStrip1.Location = new System.Drawing.Point(0, 24);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.Size = new System.Drawing.Size(1016, 37);
        this.toolStrip1.TabIndex = 3;
        this.toolStrip1.Text = "toolStrip1";
        // 
        // icon_asetukset
        // 
        this.icon_asetukset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_asetukset.Image = ((System.Drawing.Image)(resources.GetObject("icon_asetukset.Image")));
        this.icon_asetukset.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_asetukset.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_asetukset.Name = "icon_asetukset";
        this.icon_asetukset.Size = new System.Drawing.Size(34, 34);
        this.icon_asetukset.Text = "Asetukset";
        this.icon_asetukset.Click += new System.EventHandler(this.Valikko_asetukset_yleisClick);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(6, 37);
        // 
        // icon_lisaa_asiakas
        // 
        this.icon_lisaa_asiakas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_lisaa_asiakas.Image = ((System.Drawing.Image)(resources.GetObject("icon_lisaa_asiakas.Image")));
        this.icon_lisaa_asiakas.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_lisaa_asiakas.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_lisaa_asiakas.Name = "icon_lisaa_asiakas";
        this.icon_lisaa_asiakas.Size = new System.Drawing.Size(34, 34);
        this.icon_lisaa_asiakas.Text = "Lisää asiakas";
        this.icon_lisaa_asiakas.Click += new System.EventHandler(this.Nappula_lisaa_asiakasClick);
        // 
        // icon_hae_asiakasta
        // 
        this.icon_hae_asiakasta.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_hae_asiakasta.Image = ((System.Drawing.Image)(resources.GetObject("icon_hae_asiakasta.Image")));
        this.icon_hae_asiakasta.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_hae_asiakasta.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_hae_asiakasta.Name = "icon_hae_asiakasta";
        this.icon_hae_asiakasta.Size = new System.Drawing.Size(34, 34);
        this.icon_hae_asiakasta.Text = "Hae asiakasta";
        this.icon_hae_asiakasta.Click += new System.EventHandler(this.Nappula_hae_asiakastaClick);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 37);
        // 
        // icon_lisaa_kaynti
        // 
        this.icon_lisaa_kaynti.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_lisaa_kaynti.Image = ((System.Drawing.Image)(resources.GetObject("icon_lisaa_kaynti.Image")));
        this.icon_lisaa_kaynti.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_lisaa_kaynti.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_lisaa_kaynti.Name = "icon_lisaa_kaynti";
        this.icon_lisaa_kaynti.Size = new System.Drawing.Size(34, 34);
        this.icon_lisaa_kaynti.Text = "Lisää käynti";
        this.icon_lisaa_kaynti.Click += new System.EventHandler(this.Nappula_lisaa_kayntiClick);
        // 
        // icon_hae_kaynti
        // 
        this.icon_hae_kaynti.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_hae_kaynti.Image = ((System.Drawing.Image)(resources.GetObject("icon_hae_kaynti.Image")));
        this.icon_hae_kaynti.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_hae_kaynti.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_hae_kaynti.Name = "icon_hae_kaynti";
        this.icon_hae_kaynti.Size = new System.Drawing.Size(34, 34);
        this.icon_hae_kaynti.Text = "Hae käyntiä";
        this.icon_hae_kaynti.Click += new System.EventHandler(this.Nappula_hae_kayntiaClick);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(6, 37);
        // 
        // icon_muokkaa_tyontekijoita
        // 
        this.icon_muokkaa_tyontekijoita.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_muokkaa_tyontekijoita.Image = ((System.Drawing.Image)(resources.GetObject("icon_muokkaa_tyontekijoita.Image")));
        this.icon_muokkaa_tyontekijoita.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_muokkaa_tyontekijoita.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_muokkaa_tyontekijoita.Name = "icon_muokkaa_tyontekijoita";
        this.icon_muokkaa_tyontekijoita.Size = new System.Drawing.Size(34, 34);
        this.icon_muokkaa_tyontekijoita.Text = "Muokkaa työntekijöitä";
        this.icon_muokkaa_tyontekijoita.Click += new System.EventHandler(this.valikko_tyontekijat_muokkaa);
        // 
        // icon_tilastot
        // 
        this.icon_tilastot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_tilastot.Image = ((System.Drawing.Image)(resources.GetObject("icon_tilastot.Image")));
        this.icon_tilastot.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_tilastot.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
        this.icon_tilastot.Name = "icon_tilastot";
        this.icon_tilastot.Size = new System.Drawing.Size(34, 34);
        this.icon_tilastot.Text = "Katsele tilastoja";
        this.icon_tilastot.Click += new System.EventHandler(this.TarkasteleTilastojaToolStripMenuItemClick);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Margin = new System.Windows.Forms.Padding(0, 0, 25, 0);
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(6, 37);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(6, 37);
        // 
        // icon_hae_varausta
        // 
        this.icon_hae_varausta.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_hae_varausta.Image = ((System.Drawing.Image)(resources.GetObject("icon_hae_varausta.Image")));
        this.icon_hae_varausta.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_hae_varausta.Name = "icon_hae_varausta";
        this.icon_hae_varausta.Size = new System.Drawing.Size(34, 34);
        this.icon_hae_varausta.Text = "Hae Varausta";
        this.icon_hae_varausta.ToolTipText = "Hae varausta";
        this.icon_hae_varausta.Click += new System.EventHandler(this.Icon_hae_varaustaClick);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 25, 0);
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 37);
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(6, 37);
        // 
        // icon_uusi_lasku
        // 
        this.icon_uusi_lasku.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_uusi_lasku.Image = ((System.Drawing.Image)(resources.GetObject("icon_uusi_lasku.Image")));
        this.icon_uusi_lasku.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_uusi_lasku.Name = "icon_uusi_lasku";
        this.icon_uusi_lasku.Size = new System.Drawing.Size(34, 34);
        this.icon_uusi_lasku.Text = "toolStripButton1";
        this.icon_uusi_lasku.ToolTipText = "Uusi lasku";
        this.icon_uusi_lasku.Click += new System.EventHandler(this.Icon_uusi_laskuClick);
        // 
        // icon_reskontra
        // 
        this.icon_reskontra.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_reskontra.Image = ((System.Drawing.Image)(resources.GetObject("icon_reskontra.Image")));
        this.icon_reskontra.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_reskontra.Name = "icon_reskontra";
        this.icon_reskontra.Size = new System.Drawing.Size(34, 34);
        this.icon_reskontra.Text = "toolStripButton2";
        this.icon_reskontra.ToolTipText = "Reskontra";
        this.icon_reskontra.Click += new System.EventHandler(this.Icon_reskontraClick);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Margin = new System.Windows.Forms.Padding(0, 0, 25, 0);
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new System.Drawing.Size(6, 37);
        // 
        // toolStripSeparator12
        // 
        this.toolStripSeparator12.Name = "toolStripSeparator12";
        this.toolStripSeparator12.Size = new System.Drawing.Size(6, 37);
        // 
        // icon_myy_tuote
        // 
        this.icon_myy_tuote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_myy_tuote.Image = ((System.Drawing.Image)(resources.GetObject("icon_myy_tuote.Image")));
        this.icon_myy_tuote.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_myy_tuote.Name = "icon_myy_tuote";
        this.icon_myy_tuote.Size = new System.Drawing.Size(34, 34);
        this.icon_myy_tuote.Text = "toolStripButton4";
        this.icon_myy_tuote.ToolTipText = "Myy tuotteita";
        this.icon_myy_tuote.Click += new System.EventHandler(this.Icon_myy_tuoteClick);
        // 
        // icon_varastotilanne
        // 
        this.icon_varastotilanne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_varastotilanne.Image = ((System.Drawing.Image)(resources.GetObject("icon_varastotilanne.Image")));
        this.icon_varastotilanne.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_varastotilanne.Name = "icon_varastotilanne";
        this.icon_varastotilanne.Size = new System.Drawing.Size(34, 34);
        this.icon_varastotilanne.Text = "toolStripButton5";
        this.icon_varastotilanne.ToolTipText = "Varastotilanteen hallinta";
        this.icon_varastotilanne.Click += new System.EventHandler(this.Icon_varastotilanneClick);
        // 
        // icon_selaa_varastotapahtumia
        // 
        this.icon_selaa_varastotapahtumia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.icon_selaa_varastotapahtumia.Image = ((System.Drawing.Image)(resources.GetObject("icon_selaa_varastotapahtumia.Image")));
        this.icon_selaa_varastotapahtumia.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.icon_selaa_varastotapahtumia.Name = "icon_selaa_varastotapahtumia";
        this.icon_selaa_varastotapahtumia.Size = new System.Drawing.Size(34, 34);
        this.icon_selaa_varastotapahtumia.Text = "toolStripButton3";
        this.icon_selaa_varastotapahtumia.ToolTipText = "Selaa varastotapahtumia";
        this.icon_selaa_varastotapahtumia.Click += new System.EventHandler(this.Icon_selaa_varastotapahtumiaClick);
        // 
        // toolStripSeparator10
        // 
        this.toolStripSeparator10.Margin = new System.Windows.Forms.Padding(0, 0, 50, 0);
        this.toolStripSeparator10.Name = "toolStripSeparator10";
        this.toolStripSeparator10.Size = new System.Drawing.Size(6, 37);
        // 
        // toolStripSeparator11
        // 
        this.toolStripSeparator11.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.toolStripSeparator11.Name = "toolStripSeparator11";
        this.toolStripSeparator11.Size = new System.Drawing.Size(6, 37);
        // 
        // yhteystila_online
        // 
        this.yhteystila_online.BackColor = System.Drawing.Color.Transparent;
        this.yhteystila_online.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.yhteystila_online.Image = ((System.Drawing.Image)(resources.GetObject("yhteystila_online.Image")));
        this.yhteystila_online.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.yhteystila_online.Name = "yhteystila_online";
        this.yhteystila_online.Size = new System.Drawing.Size(34, 34);
        this.yhteystila_online.Text = "Online";
        this.yhteystila_online.Click += new System.EventHandler(this.Valikko_asetukset_yhteystila_onlineClick);
        // 
        // yhteystila_offline
        // 
        this.yhteystila_offline.BackColor = System.Drawing.Color.Transparent;
        this.yhteystila_offline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.yhteystila_offline.Image = ((System.Drawing.Image)(resources.GetObject("yhteystila_offline.Image")));
        this.yhteystila_offline.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.yhteystila_offline.Name = "yhteystila_offline";
        this.yhteystila_offline.Size = new System.Drawing.Size(34, 34);
        this.yhteystila_offline.Text = "Offline";
        this.yhteystila_offline.Click += new System.EventHandler(this.Valikko_asetukset_yhteystila_offlineClick);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(6, 37);
        // 
        // toolStripLabel_offline
        // 
        this.toolStripLabel_offline.Font = new System.Drawing.Font("Arial", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.toolStripLabel_offline.ForeColor = System.Drawing.Color.Red;
        this.toolStripLabel_offline.Name = "toolStripLabel_offline";
        this.toolStripLabel_offline.Size = new System.Drawing.Size(147, 34);
        this.toolStripLabel_offline.Text = "Offline-tila";
        this.toolStripLabel_offline.Visible = false;
        // 
        // yhteystila_online_mv
        // 
        this.yhteystila_online_mv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.yhteystila_online_mv.Image = ((System.Drawing.Image)(resources.GetObject("yhteystila_online_mv.Image")));
        this.yhteystila_online_mv.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.yhteystila_online_mv.Name = "yhteystila_online_mv";
        this.yhteystila_online_mv.Size = new System.Drawing.Size(34, 34);
        this.yhteystila_online_mv.Text = "toolStripButton1";
        this.yhteystila_online_mv.Visible = false;
        // 
        // yhteystila_offline_mv
        // 
        this.yhteystila_offline_mv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.yhteystila_offline_mv.Image = ((System.Drawing.Image)(resources.GetObject("yhteystila_offline_mv.Image")));
        this.yhteystila_offline_mv.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.yhteystila_offline_mv.Name = "yhteystila_offline_mv";
        this.yhteystila_offline_mv.Size = new System.Drawing.Size(34, 34);
        this.yhteystila_offline_mv.Text = "toolStripButton2";
        this.yhteystila_offline_mv.Visible = false;
        // 
        // pictureGreen
        // 
        this.pictureGreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureGreen.Image = ((System.Drawing.Image)(resources.GetObject("pictureGreen.Image")));
        this.pictureGreen.Location = new System.Drawing.Point(998, 495);
        this.pictureGreen.Name = "pictureGreen";
        this.pictureGreen.Size = new System.Drawing.Size(14, 14);
        this.pictureGreen.TabIndex = 4;
        this.pictureGreen.TabStop = false;
        this.pictureGreen.Visible = false;
        // 
        // pictureYellow
        // 
        this.pictureYellow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureYellow.Image = ((System.Drawing.Image)(resources.GetObject("pictureYellow.Image")));
        this.pictureYellow.Location = new System.Drawing.Point(978, 495);
        this.pictureYellow.Name = "pictureYellow";
        this.pictureYellow.Size = new System.Drawing.Size(14, 14);
        this.pictureYellow.TabIndex = 5;
        this.pictureYellow.TabStop = false;
        this.pictureYellow.Visible = false;
        // 
        // pictureRed
        // 
        this.pictureRed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureRed.Image = ((System.Drawing.Image)(resources.GetObject("pictureRed.Image")));
        this.pictureRed.Location = new System.Drawing.Point(958, 495);
        this.pictureRed.Name = "pictureRed";
        this.pictureRed.Size = new System.Drawing.Size(14, 14);
        this.pictureRed.TabIndex = 6;
        this.pictureRed.TabStop = false;
        this.pictureRed.Visible = false;
        // 
        // timer1
        // 
        this.timer1.Enabled = true;
        this.timer1.Interval = 500;
        this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
        // 
        // toolTip1
        // 
        this.toolTip1.AutoPopDelay = 10000;
        this.toolTip1.InitialDelay = 100;
        this.toolTip1.ReshowDelay = 100;
        this.toolTip1.UseAnimation = false;
        this.toolTip1.UseFading = false;
        // 
        // pictureViestin
        // 
        this.pictureViestin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureViestin.Image = ((System.Drawing.Image)(resources.GetObject("pictureViestin.Image")));
        this.pictureViestin.Location = new System.Drawing.Point(902, 494);
        this.pictureViestin.Name = "pictureViestin";
        this.pictureViestin.Size = new System.Drawing.Size(16, 16);
        this.pictureViestin.TabIndex = 7;
        this.pictureViestin.TabStop = false;
        this.pictureViestin.Visible = false;
        this.pictureViestin.Click += new System.EventHandler(this.PictureViestinClick);
        // 
        // pictureUusiViesti
        // 
        this.pictureUusiViesti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureUusiViesti.Image = ((System.Drawing.Image)(resources.GetObject("pictureUusiViesti.Image")));
        this.pictureUusiViesti.Location = new System.Drawing.Point(877, 494);
        this.pictureUusiViesti.Name = "pictureUusiViesti";
        this.pictureUusiViesti.Size = new System.Drawing.Size(16, 16);
        this.pictureUusiViesti.TabIndex = 8;
        this.pictureUusiViesti.TabStop = false;
        this.pictureUusiViesti.Visible = false;
        this.pictureUusiViesti.Click += new System.EventHandler(this.PictureUusiViestiClick);
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
        this.panel1.ContextMenuStrip = this.contextAlapalkki;
        this.panel1.Controls.Add(this.button_vapauta_asiakas);
        this.panel1.Controls.Add(this.button_hae_varausta);
        this.panel1.Controls.Add(this.button_aktiivinenAsiakas);
        this.panel1.Controls.Add(this.nappula_hae_asiakasta);
        this.panel1.Controls.Add(this.nappula_lisaa_asiakas);
        this.panel1.Controls.Add(this.nappula_hae_kayntia);
        this.panel1.Controls.Add(this.nappula_lisaa_kaynti);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel1.Location = new System.Drawing.Point(0, 463);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(1016, 27);
        this.panel1.TabIndex = 9;
        // 
        // contextAlapalkki
        // 
        this.contextAlapalkki.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alapalkkilisaakayntiToolStripMenuItem,
            this.alapalkkihaekayntiToolStripMenuItem,
            this.alapalkkihaevarausToolStripMenuItem,
            this.alapalkkivalittuasiakasToolStripMenuItem,
            this.alapalkkilisaaasiakasToolStripMenuItem,
            this.alapalkkihaeasiakasToolStripMenuItem});
        this.contextAlapalkki.Name = "contextAlapalkki";
        this.contextAlapalkki.Size = new System.Drawing.Size(201, 136);
        // 
        // alapalkkilisaakayntiToolStripMenuItem
        // 
        this.alapalkkilisaakayntiToolStripMenuItem.Name = "alapalkkilisaakayntiToolStripMenuItem";
        this.alapalkkilisaakayntiToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
        this.alapalkkilisaakayntiToolStripMenuItem.Text = "alapalkki_lisaa_kaynti";
        this.alapalkkilisaakayntiToolStripMenuItem.Click += new System.EventHandler(this.AlapalkkiToolStripMenuItemClick);
        // 
        // alapalkkihaekayntiToolStripMenuItem
        // 
        this.alapalkkihaekayntiToolStripMenuItem.Name = "alapalkkihaekayntiToolStripMenuItem";
        this.alapalkkihaekayntiToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
        this.alapalkkihaekayntiToolStripMenuItem.Text = "alapalkki_hae_kaynti";
        this.alapalkkihaekayntiToolStripMenuItem.Click += new System.EventHandler(this.AlapalkkiToolStripMenuItemClick);
        // 
        // alapalkkihaevarausToolStripMenuItem
        // 
        this.alapalkkihaevarausToolStripMenuItem.Name = "alapalkkihaevarausToolStripMenuItem";
        this.alapalkkihaevarausToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
        this.alapalkkihaevarausToolStripMenuItem.Text = "alapalkki_hae_varaus";
        this.alapalkkihaevarausToolStripMenuItem.Click += new System.EventHandler(this.AlapalkkiToolStripMenuItemClick);
        // 
        // alapalkkivalittuasiakasToolStripMenuItem
        // 
        this.alapalkkivalittuasiakasToolStripMenuItem.Name = "alapalkkivalittuasiakasToolStripMenuItem";
        this.alapalkkivalittuasiakasToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
        this.alapalkkivalittuasiakasToolStripMenuItem.Text = "alapalkki_valittu_asiakas";
        this.alapalkkivalittuasiakasToolStripMenuItem.Click += new System.EventHandler(this.AlapalkkiToolStripMenuItemClick);
        // 
        // alapalkkilisaaasiakasToolStripMenuItem
        // 
        this.alapalkkilisaaasiakasToolStripMenuItem.Name = "alapalkkilisaaasiakasToolStripMenuItem";
        this.alapalkkilisaaasiakasToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
        this.alapalkkilisaaasiakasToolStripMenuItem.Text = "alapalkki_lisaa_asiakas";
        this.alapalkkilisaaasiakasToolStripMenuItem.Click += new System.EventHandler(this.AlapalkkiToolStripMenuItemClick);
        // 
        // alapalkkihaeasiakasToolStripMenuItem
        // 
        this.alapalkkihaeasiakasToolStripMenuItem.Name = "alapalkkihaeasiakasToolStripMenuItem";
        this.alapalkkihaeasiakasToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
        this.alapalkkihaeasiakasToolStripMenuItem.Text = "alapalkki_hae_asiakas";
        this.alapalkkihaeasiakasToolStripMenuItem.Click += new System.EventHandler(this.AlapalkkiToolStripMenuItemClick);
        // 
        // button_vapauta_asiakas
        // 
        this.button_vapauta_asiakas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_vapauta_asiakas.BackColor = System.Drawing.Color.LightSkyBlue;
        this.button_vapauta_asiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_vapauta_asiakas.Location = new System.Drawing.Point(752, 1);
        this.button_vapauta_asiakas.Name = "button_vapauta_asiakas";
        this.button_vapauta_asiakas.Size = new System.Drawing.Size(25, 25);
        this.button_vapauta_asiakas.TabIndex = 6;
        this.button_vapauta_asiakas.Text = "x";
        this.button_vapauta_asiakas.UseVisualStyleBackColor = false;
        this.button_vapauta_asiakas.Click += new System.EventHandler(this.Button_vapauta_asiakasClick);
        // 
        // button_hae_varausta
        // 
        this.button_hae_varausta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.button_hae_varausta.BackColor = System.Drawing.Color.DeepSkyBlue;
        this.button_hae_varausta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_hae_varausta.Location = new System.Drawing.Point(240, 1);
        this.button_hae_varausta.Name = "button_hae_varausta";
        this.button_hae_varausta.Size = new System.Drawing.Size(110, 25);
        this.button_hae_varausta.TabIndex = 5;
        this.button_hae_varausta.Text = "hae varausta";
        this.button_hae_varausta.UseVisualStyleBackColor = false;
        this.button_hae_varausta.Click += new System.EventHandler(this.Button_hae_varaustaClick);
        // 
        // button_aktiivinenAsiakas
        // 
        this.button_aktiivinenAsiakas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.button_aktiivinenAsiakas.BackColor = System.Drawing.Color.LightSkyBlue;
        this.button_aktiivinenAsiakas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button_aktiivinenAsiakas.Location = new System.Drawing.Point(594, 1);
        this.button_aktiivinenAsiakas.Name = "button_aktiivinenAsiakas";
        this.button_aktiivinenAsiakas.Size = new System.Drawing.Size(160, 25);
        this.button_aktiivinenAsiakas.TabIndex = 4;
        this.button_aktiivinenAsiakas.Text = "Asiakas:";
        this.button_aktiivinenAsiakas.UseVisualStyleBackColor = false;
        this.button_aktiivinenAsiakas.Click += new System.EventHandler(this.Button_aktiivinenAsiakasClick);
        // 
        // timerYhteydenAukipito
        // 
        this.timerYhteydenAukipito.Enabled = true;
        this.timerYhteydenAukipito.Interval = 300000;
        this.timerYhteydenAukipito.Tick += new System.EventHandler(this.TimerYhteydenAukipitoTick);
        // 
        // SessionRecovery
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.AutoScrollMargin = new System.Drawing.Size(200, 200);
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.ClientSize = new System.Drawing.Size(1016, 512);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.pictureUusiViesti);
        this.Controls.Add(this.pictureViestin);
        this.Controls.Add(this.pictureRed);
        this.Controls.Add(this.pictureYellow);
        this.Controls.Add(this.pictureGreen);
        this.Controls.Add(this.toolStrip1);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.menuStrip1);
        this.DoubleBuffered = true;
        this.MainMenuStrip = this.menuStrip1;
        this.MinimumSize = new System.Drawing.Size(800, 550);
        this.Name = "MainForm";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Brivavik 2008";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
        this.Shown += new System.EventHandler(this.MainFormShown);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        this.toolStripContainer1.ResumeLayout(false);
        this.toolStripContainer1.PerformLayout();
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureGreen)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureYellow)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureRed)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureViestin)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureUusiViesti)).EndInit();
        this.panel1.ResumeLayout(false);
        this.contextAlapalkki.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

}
