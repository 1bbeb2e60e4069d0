/*
 * Sets up a WinForms control that shows the bookings of one office in a grid, with a staff grid
 * beside it. The constructor builds the designer controls, applies translated texts and the look
 * from AppSettings, and switches to the horizontal or week layout when those settings are on. It
 * then fills the staff combo by access level and creates a ReservationViewController bound to this
 * control. RefreshView rebuilds the same controls in place, keeps the chosen date and reuses the
 * existing controller. The static fields are shared by every instance of the control, so they
 * carry state from one instance to the next.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using asiakashallinta;
using NHibernate;
using System.Threading;

public partial class BookingMenuControl : UserControl
{
    // Luodaan kaytettavat muuttujat
    private static String[] viikonpaivat;
    /// <summary>
    /// Created only in the constructor and only after toimipiste and the staff combo are set;
    /// RefreshView rebuilds the controls but keeps this same controller instance.
    /// </summary>
    private ReservationViewController kontrolleri;
    private DataTable varauksettaulu;
    private DataTable tekijattaulu;
    private int toimipiste;
    /// <summary>
    /// Static, so the Varaus held here is shared by every instance of the control, not owned by
    /// one.
    /// </summary>
    private static Varaus leikattu;
    /// <summary>
    /// Public static lists that start as null and are shared by all instances; code reading them
    /// has to handle null until something assigns them.
    /// </summary>
    public static List<LaskutettuVaraus> SharedBilledReservations = null;
    public static List<LaskutettuVaraus> SharedVisitReservations = null;

    /// <summary>
    /// Static like leikattu, so one BookingClipboard instance serves every instance of the control.
    /// </summary>
    private static BookingClipboard leikepoyta;

    private int Alkulataus;
    private List<LaskutettuVaraus> laskutetut;
    private List<LaskutettuVaraus> kayntivaraukset;

    /// <summary>
    /// Static comparison delegate for Tyovuorolista values, shared by all instances of the control.
    /// </summary>
    private static Comparison<Tyovuorolista> ShiftComparer;

    private GridPrinter MyDataGridViewPrinter;
    private System.Drawing.Printing.PrintDocument MyPrintDocument;

    private DataGridViewCell tyontekijaSolu;
    /// <summary>
    /// Public flag that starts as true when the control is constructed.
    /// </summary>
    public bool IsReady = true;

    /// <summary>
    /// Starts as true for each new instance of the control.
    /// </summary>
    private bool paivitaSolunKoko = true;
    private Tyontekija poissaoloTyontekija;
    /// <summary>
    /// The initialiser runs at construction, so this holds midnight of the day the control was
    /// created, not of a later day.
    /// </summary>
    private System.DateTime poissaoloPaiva = System.DateTime.Today;
    private Poissaolo vanhaPoissaolo;

    /// <summary>
    /// Container for designer components; the designer's InitializeComponent uses it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private ToolStripComboBox comboKommentit;
    private ToolStripMenuItem poistaKommenttiToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripMenuItem kommentitLuo;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripTextBox kommentitTextAika;
    private ToolStripTextBox kommentitTekstiText;
    private ToolStripMenuItem kommentitTeksti;
    private ToolStripMenuItem kommentitAika;
    private ToolStripMenuItem kommentitToolStripMenuItem;
    private ToolStripMenuItem kopioiVehtoRyhmalleEiNvToolStripMenuItem;
    private ToolStripMenuItem kopioiVehtoTekijalleEiNvToolStripMenuItem;
    private ToolStripMenuItem valitseAsiakasToolStripMenuItem;
    private ToolStripMenuItem lisatoiminnotToolStripMenuItem;
    private ToolStripMenuItem tulostaVarauksetToolStripMenuItem;
    private ToolStripMenuItem varaaValitullePikaToolStripMenuItem;
    private ToolStripTextBox toolStripTextBox_varauksen_lisatiedot;
    private ToolStripMenuItem toolStripMenuItem_tallenna_lisat;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripMenuItem varausvalikko_vahvistaNettivaraus;
    private ToolStripMenuItem vapaa3ToolStripMenuItem;
    private ToolStripMenuItem vapaa2ToolStripMenuItem;
    private ToolStripMenuItem vapaa1ToolStripMenuItem;
    private ToolStripMenuItem lisatiedotToolStripMenuItem;
    private ToolStripComboBox pikavarausPalvelut;
    private ToolStripMenuItem poistaRyhmanListatToolStripMenuItem;
    private ToolStripMenuItem poistaTekijanListatToolStripMenuItem;
    private ToolStripMenuItem asetaTyovuoroYksinkToolStripMenuItem;
    private ToolStripMenuItem kopioiVehtoRyhmalleToolStripMenuItem;
    private ToolStripMenuItem kopioiVehtoTekijalleToolStripMenuItem;
    private ToolStripMenuItem asetaVehtoRyhmalleToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem asetaVaihtoehtoToolStripMenuItem;
    private ToolStripComboBox combo_vaihtoehto;
    private Button button_nakyma;
    private ToolStripComboBox comboTyoryhmat;
    private ToolStripMenuItem asetaRyhmaVuoroToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem tyovuorotToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem asetaTyovuoroToolStripMenuItem;
    private ToolStripMenuItem varaaValitulleToolStripMenuItem;
    private ToolStripMenuItem valikko_muokattava2;
    private ToolStripMenuItem valikko_muokattava1;
    private Button button_tulosta;
    private ContextMenuStrip tekijaValikko;
    private ToolStripMenuItem merkitsePoissaolevaksiToolStripMenuItem;
    private ToolStripMenuItem luoKayntiToolStripMenuItem;
    private ToolStripMenuItem merkitseMaksetuksiToolStripMenuItem;
    private ToolStripMenuItem laskutaVarausToolStripMenuItem;
    private ComboBox comboBox_Asiakaspalvelija;
    private ToolStripMenuItem Varausvalikko_varaa_tauko;
    private ToolStripMenuItem nappula_pikavaraus_vanha;
    private ToolStripMenuItem varausvalikko_varaa_ruokatauko;
    private ToolStripComboBox boxi_liitetaanko_korttiin;
    private ToolStripComboBox ennusteBoxi;
    private Button nappula_eteen;
    private Button nappula_taakse;
    private Label label_eiauki;
    private Label label_paiva;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator1;
    private Button nappula_vaihda_nykyhetkeen;
    private ToolStripMenuItem varausvalikko_eisaapunut;
    private ToolStripMenuItem varaaPikavarausToolStripMenuItem;
    private ContextMenuStrip pikaVarausValikko;
    private ToolStripTextBox pikaVaraus;
    private CheckBox check_automaattivieritys;
    private System.Windows.Forms.Timer timer1;
    private ToolStripMenuItem Varausvalikko_leikkaa;
    private ToolStripMenuItem Varausvalikko_liimaa;
    private ToolStripMenuItem Varausvalikko_poista;
    private ToolStripMenuItem Varausvalikko_avaa;
    private ToolTip toolTip1;
    private ToolStripMenuItem Varausvalikko_varaa_valittuihin;
    private ContextMenuStrip Varausvalikko;
    private DataGridView dataGridView_Tekijat;
    private DataGridView dataGridView_Varaukset;
    private Button nappula_paivita;
    private Label label_paivamaara;
    private DateTimePicker dateTimePicker1;
    private Label label_aika;
    private Label label_asiakaspalvelija;

    /// <summary>
    /// Returns the designer grid itself, not a copy, so outside code that changes it changes what
    /// this control shows.
    /// </summary>
    public DataGridView ReservationGrid
    {
        get { return dataGridView_Varaukset; }
    }

    /// <summary>
    /// Returns the live table object, so rows added or removed through this property are the same
    /// rows this control holds.
    /// </summary>
    public DataTable ReservationsTable
    {
        get { return varauksettaulu; }
    }

    public DataTable StaffTable
    {
        get { return tekijattaulu; }
    }

    /// <summary>
    /// The order matters here: toimipiste must be stored before RefreshStaffCombo runs, because
    /// that method filters employees by it. The controller is created last, after the texts, look,
    /// layout and combo are ready.
    /// </summary>
    public BookingMenuControl(int toimipiste_id, AppContext vllk)
    {
        InitializeComponent();
        paivitaTekstit();
        asetaUlkoasu();

        // Row resizing defaults to on and is only overridden when the horizontal view is active.
        dataGridView_Varaukset.AllowUserToResizeRows = true;
        // The horizontal and week settings are checked separately, so both layouts can be applied
        // in one pass: horizontal first, then week.
        if (AppSettings.HorizontalView)
        {
            alustaVaakanakyma();
            dataGridView_Varaukset.AllowUserToResizeRows = AppSettings.AdjustRowHeightHorizontal;
        }
        if (AppSettings.WeekView)
        {
            alustaViikkonakyma();
        }
        else
        {
            // Outside week view the staff combo is hidden. In week view this code leaves its
            // visibility as it is.
            comboBox_Asiakaspalvelija.Visible = false;
        }

        this.Dock = DockStyle.Fill;
        toimipiste = toimipiste_id;
        RefreshStaffCombo();
        // Passes this control, the application context and the office id. The controller is built
        // after the staff combo, so that combo already has its items.
        kontrolleri = new ReservationViewController(this, vllk, toimipiste);
        dataGridView_Varaukset.ContextMenuStrip = Varausvalikko;
        paivitaPaivaLabel(dateTimePicker1.Value.Date);
        // Both scroll flags are switched off, so the grids inside handle their own scrolling
        // rather than the control itself.
        this.HScroll = false;
        this.VScroll = false;
    }

    /// <summary>
    /// Double buffering and the colours and font from the settings, for the grids that
    /// InitializeComponent has just made; the constructor and RefreshView both call it.
    /// </summary>
    private void asetaUlkoasu()
    {
        DataGridViewExtensions.SetDoubleBuffered(dataGridView_Varaukset, true);

        // Värit ja fontti asetuksista
        dataGridView_Varaukset.BackgroundColor = AppSettings.BackgroundColor;
        // The staff grid only gets the background colour. The cell, selection, border and font
        // settings below apply to the reservation grid alone.
        dataGridView_Tekijat.BackgroundColor = AppSettings.BackgroundColor;
        dataGridView_Varaukset.DefaultCellStyle.BackColor = AppSettings.EmptyBackColor;
        dataGridView_Varaukset.DefaultCellStyle.SelectionBackColor = AppSettings.SelectionBackColor;
        dataGridView_Varaukset.DefaultCellStyle.SelectionForeColor = AppSettings.SelectionTextColor;
        dataGridView_Varaukset.GridColor = AppSettings.BorderBackColor;
        dataGridView_Varaukset.DefaultCellStyle.Font = AppSettings.BookingFont;
    }

    /// <summary>
    /// Rebuilds the control's child controls in place, for example after settings or language
    /// change. Unlike the constructor it does not set toimipiste or create a new controller, so the
    /// existing ReservationViewController keeps working against this instance.
    /// </summary>
    public void RefreshView()
    {
        // Docking is switched off during the rebuild and set back to Fill near the end.
        this.Dock = DockStyle.None;
        // The picked date is read before the controls are rebuilt and written back afterwards, so
        // the user stays on the same day or week.
        DateTime valittuPaiva = dateTimePicker1.Value;
        // Called before InitializeComponent runs again, so it acts on the controls that exist
        // before the rebuild.
        VapautaKaikki();
        // The same setup steps as in the constructor follow.
        InitializeComponent();
        paivitaTekstit();
        asetaUlkoasu();

        // Same row-resize rule as the constructor: on by default, replaced by
        // AdjustRowHeightHorizontal in horizontal view.
        dataGridView_Varaukset.AllowUserToResizeRows = true;
        if (AppSettings.HorizontalView)
        {
            alustaVaakanakyma();
            dataGridView_Varaukset.AllowUserToResizeRows = AppSettings.AdjustRowHeightHorizontal;
        }
        if (AppSettings.WeekView)
        {
            alustaViikkonakyma();
        }
        else
        {
            comboBox_Asiakaspalvelija.Visible = false;
        }

        RefreshStaffCombo();
        // Restored after RefreshStaffCombo and before paivitaPaivaLabel, so the date label below
        // is built from the preserved date.
        dateTimePicker1.Value = valittuPaiva;
        this.Dock = DockStyle.Fill;
        dataGridView_Varaukset.ContextMenuStrip = Varausvalikko;
        paivitaPaivaLabel(dateTimePicker1.Value.Date);
        this.HScroll = false;
        this.VScroll = false;
        // Only RefreshView enables the refresh button; the constructor leaves it as
        // InitializeComponent set it.
        nappula_paivita.Enabled = true;
    }

    /// <summary>
    /// Rebuilds the staff combo for this office and tries to keep the same position selected. It
    /// must run after toimipiste is set, since the filter compares each employee's Toimipiste_id
    /// with it.
    /// </summary>
    public void RefreshStaffCombo()
    {
        // No selection (-1) is treated as the first entry, so after the list is rebuilt the first
        // employee is selected when there is one.
        int valittu = comboBox_Asiakaspalvelija.SelectedIndex;
        if (valittu < 0)
        {
            valittu = 0;
        }
        // Clearing drops the old selection; the saved index above is what carries the position
        // over.
        comboBox_Asiakaspalvelija.Items.Clear();

        // Access level 2 lists every employee of this office. Level 1 lists only the logged-in
        // employee, and only when that employee belongs to this office and is not null. Any other
        // level leaves the combo empty.
        if (AccessControl2.GetAccessLevel(0) == 2)
        {
            // Kaikki toimipisteen tekijät
            foreach (Tyontekija tyo in SessionManager.GetEmployees())
            {
                // Employees with Poistettu equal to 1, or from another office, are skipped; any
                // other Poistettu value is listed.
                if (tyo.Poistettu != 1 && toimipiste == tyo.Toimipiste_id)
                {
                    comboBox_Asiakaspalvelija.Items.Add(tyo);
                }
            }
        }
        else if (AccessControl2.GetAccessLevel(0) == 1 && SessionManager.LoggedInEmployee != null && SessionManager.LoggedInEmployee.Toimipiste_id == toimipiste)
        {
            // Vain kirjautunut tekijä
            comboBox_Asiakaspalvelija.Items.Add(SessionManager.LoggedInEmployee);
        }

        // With an empty list no index is set, so the combo ends with nothing selected.
        if (comboBox_Asiakaspalvelija.Items.Count > 0)
        {
            // The saved index is clamped to the new list. Example: index 5 was selected and 3
            // employees remain, so index 2, the last one, is selected.
            if (valittu >= comboBox_Asiakaspalvelija.Items.Count)
            {
                valittu = comboBox_Asiakaspalvelija.Items.Count - 1;
            }
            comboBox_Asiakaspalvelija.SelectedIndex = valittu;
        }
    }

    /// <summary>
    /// Applies translated texts, tooltips and menu visibility. It is called from both the
    /// constructor and RefreshView before the layout steps, so it sees the current WeekView
    /// setting.
    /// </summary>
    private void paivitaTekstit()
    {
        // Päivitetään tekstit 
        string[] viikonpaivat = { 
            Language.Translate("Yleiset","sunnuntai"),
            Language.Translate("Yleiset","maanantai"),
            Language.Translate("Yleiset","tiistai"),
            Language.Translate("Yleiset","keskiviikko"),
            Language.Translate("Yleiset","torstai"),
            Language.Translate("Yleiset","perjantai"),
            Language.Translate("Yleiset","lauantai")};

        // The local array has the same name as the static field, so the class name is needed here
        // to write to the field rather than to the local. The order runs Sunday first, matching
        // the DayOfWeek values 0 to 6.
        BookingMenuControl.viikonpaivat = viikonpaivat;
        label_asiakaspalvelija.Text = Language.Translate("Varausnakyma", "label_asiakaspalvelija");
        label_aika.Text = Language.Translate("Varausnakyma", "label_aika");
        label_eiauki.Text = Language.Translate("Varausnakyma", "label_ei_auki");
        check_automaattivieritys.Text = Language.Translate("Varausnakyma", "check_vieritys");
        nappula_paivita.Text = Language.Translate("Varausnakyma", "button_paivita");
        button_tulosta.Text = Language.Translate("Varausnakyma", "button_tulosta");
        // These two menu texts come straight from AppSettings, not from Language.Translate.
        valikko_muokattava1.Text = AppSettings.Editable1Text;
        valikko_muokattava2.Text = AppSettings.Editable2Text;
        tulostaVarauksetToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tulosta_varaukset");
        
        this.toolTip1.SetToolTip(this.check_automaattivieritys, Language.Translate("Varausnakyma", "tooltip_vieritys"));

        // In week view the date label, the picker tooltip, the back and forward tooltips and the
        // view-switch button get their week texts. Otherwise they get their day texts, and the
        // button offers the other view.
        if (!AppSettings.WeekView)
        {
            label_paivamaara.Text = Language.Translate("Varausnakyma", "label_paivamaara");

            this.toolTip1.SetToolTip(this.dateTimePicker1, Language.Translate("Varausnakyma", "tooltip_valitse_paiva"));
            this.toolTip1.SetToolTip(this.nappula_taakse, Language.Translate("Varausnakyma", "tooltip_edellinen"));
            this.toolTip1.SetToolTip(this.nappula_eteen, Language.Translate("Varausnakyma", "tooltip_seuraava"));
            button_nakyma.Text = Language.Translate("Varausnakyma", "button_viikkonakyma");
        }
        else
        {
            label_paivamaara.Text = Language.Translate("Varausnakyma", "label_paivamaara_viikko");

            this.toolTip1.SetToolTip(this.dateTimePicker1, Language.Translate("Varausnakyma", "tooltip_valitse_viikko"));
            this.toolTip1.SetToolTip(this.nappula_taakse, Language.Translate("Varausnakyma", "tooltip_edellinen_viikko"));
            this.toolTip1.SetToolTip(this.nappula_eteen, Language.Translate("Varausnakyma", "tooltip_seuraava_viikko"));
            button_nakyma.Text = Language.Translate("Varausnakyma", "button_paivanakyma");
        }
        this.toolTip1.SetToolTip(this.nappula_vaihda_nykyhetkeen, Language.Translate("Varausnakyma", "tooltip_nykyhetki"));
        this.toolTip1.SetToolTip(this.nappula_paivita, Language.Translate("Varausnakyma", "tooltip_paivita"));

        // Varaaminen
        
        if (!Language.IsTextVisible("Varausnakyma", "valikko_varaa_aika"))
        {
            // The blocks below share one rule: when Language.IsTextVisible is false for a key, the
            // menu item is hidden; otherwise only its text is set. Visible is never set back to
            // true here, so a visible item stays as InitializeComponent left it.
            Varausvalikko_varaa_valittuihin.Visible = false;
        }
        else
        {
            Varausvalikko_varaa_valittuihin.Text = Language.Translate("Varausnakyma", "valikko_varaa_aika");
        }

        if (!Language.IsTextVisible("Varausnakyma", "valikko_varaa_tauko"))
        {
            Varausvalikko_varaa_tauko.Visible = false;
        }
        else
        {
            Varausvalikko_varaa_tauko.Text = Language.Translate("Varausnakyma", "valikko_varaa_tauko");
        }

        if (!Language.IsTextVisible("Varausnakyma", "valikko_varaa_ruokatauko"))
        {
            varausvalikko_varaa_ruokatauko.Visible = false;
        }
        else
        {
            varausvalikko_varaa_ruokatauko.Text = Language.Translate("Varausnakyma", "valikko_varaa_ruokatauko");
        }

        if (!Language.IsTextVisible("Varausnakyma", "valikko_avaa_varaus"))
        {
            Varausvalikko_avaa.Visible = false;
        }
        else
        {
            Varausvalikko_avaa.Text = Language.Translate("Varausnakyma", "valikko_avaa_varaus");
        }

        if (!Language.IsTextVisible("Varausnakyma", "valikko_poista_varaus"))
        {
            Varausvalikko_poista.Visible = false;
        }
        else
        {
            Varausvalikko_poista.Text = Language.Translate("Varausnakyma", "valikko_poista_varaus");
        }
        if (!Language.IsTextVisible("Varausnakyma", "valikko_leikkaa"))
        {
            Varausvalikko_leikkaa.Visible = false;
        }
        else
        {
            Varausvalikko_leikkaa.Text = Language.Translate("Varausnakyma", "valikko_leikkaa");
        }
        if (!Language.IsTextVisible("Varausnakyma", "valikko_liimaa"))
        {
            Varausvalikko_liimaa.Visible = false;
        }
        else
        {
            Varausvalikko_liimaa.Text = Language.Translate("Varausnakyma", "valikko_liimaa");
        }

        // varauksen saapumattomaksi merkkaus
      
        if (!Language.IsTextVisible("Varausnakyma", "valikko_ei_saapunut"))
        {
            varausvalikko_eisaapunut.Visible = false;
        }
        else
        {
            varausvalikko_eisaapunut.Text = Language.Translate("Varausnakyma", "valikko_ei_saapunut");
        }
        if (!Language.IsTextVisible("Varausnakyma", "valikko_vahvista_netti"))
        {
            varausvalikko_vahvistaNettivaraus.Visible = false;
        }
        else
        {
            varausvalikko_vahvistaNettivaraus.Text = Language.Translate("Varausnakyma", "valikko_vahvista_netti");
        }

        // Luo käynti
        if (!Language.IsTextVisible("Varausnakyma", "valikko_luo_kaynti"))
        {
            luoKayntiToolStripMenuItem.Visible = false;
        }
        else
        {
            luoKayntiToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_luo_kaynti");
        }
        
        // laskuta varaus
        if (!Language.IsTextVisible("Varausnakyma", "valikko_laskuta_varaus"))
        {
            laskutaVarausToolStripMenuItem.Visible = false;
        }
        else
        {
            laskutaVarausToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_laskuta_varaus");
        }

        // merkitse varaus maksetuksi
        if (!Language.IsTextVisible("Varausnakyma", "valikko_merkitse_maksetuksi"))
        {
            merkitseMaksetuksiToolStripMenuItem.Visible = false;
        }
        else
        {
            merkitseMaksetuksiToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_merkitse_maksetuksi");
        }

        // Työvuorot
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tyovuorot"))
        {
            tyovuorotToolStripMenuItem.Visible = false;
        }
        else
        {
            tyovuorotToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tyovuorot");
        }

        // Lisämerkinnät.
        if (!Language.IsTextVisible("Varausnakyma", "valikko_lisamerkinnat"))
        {
            lisatiedotToolStripMenuItem.Visible = false;
        }
        else
        {
            lisatiedotToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_lisamerkinnat");
        }


        // Aseta työvuoro tekijälle yksinkertainen
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tyovuoro_tekijalle_yksink") || AppSettings.HideEmployeeInFront)
        {
            // This item is hidden when its key is not visible or when
            // AppSettings.HideEmployeeInFront is on. Either condition is enough.
            asetaTyovuoroYksinkToolStripMenuItem.Visible = false;
        }
        else
        {
            asetaTyovuoroYksinkToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tyovuoro_tekijalle_yksink");
        }

        // Aseta työvuoro tekijälle
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tyovuoro_tekijalle"))
        {
            asetaTyovuoroToolStripMenuItem.Visible = false;
        }
        else
        {
            asetaTyovuoroToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tyovuoro_tekijalle");
        }

        // Poista ryhmän listat
        if (!Language.IsTextVisible("Varausnakyma", "valikko_poista_lista_ryhma"))
        {
            poistaRyhmanListatToolStripMenuItem.Visible = false;
        }
        else
        {
            poistaRyhmanListatToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_poista_lista_ryhma");
        }

        // Ryhmälle työvuoro
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tyovuoro_ryhmalle"))
        {
            asetaRyhmaVuoroToolStripMenuItem.Visible = false;
            // The group combo is hidden together with its menu item, since it has no use without
            // it.
            comboTyoryhmat.Visible = false;
        }
        else
        {
            asetaRyhmaVuoroToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tyovuoro_ryhmalle");
        }
        
        // Poista tekijän listat
        if (!Language.IsTextVisible("Varausnakyma", "valikko_poista_lista_tekija"))
        {
            poistaTekijanListatToolStripMenuItem.Visible = false;
        }
        else
        {
            poistaTekijanListatToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_poista_lista_tekija");
        }

        // Vehto tekijälle
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tvehto_tekijalle"))
        {
            asetaVaihtoehtoToolStripMenuItem.Visible = false;
        }
        else
        {
            asetaVaihtoehtoToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tvehto_tekijalle");
        }

        // Vehto ryhmälle.
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tvehto_ryhmalle"))
        {
            asetaVehtoRyhmalleToolStripMenuItem.Visible = false;
        }
        else
        {
            asetaVehtoRyhmalleToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tvehto_ryhmalle");
        }

        // kopioi vehto tekijalle.
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tvehto_kopio_tekijalle"))
        {
            kopioiVehtoTekijalleToolStripMenuItem.Visible = false;
        }
        else
        {
            kopioiVehtoTekijalleToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tvehto_kopio_tekijalle");
        }

        // kopioi vehto ryhmalle
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tvehto_kopio_ryhmalle"))
        {
            kopioiVehtoRyhmalleToolStripMenuItem.Visible = false;
        }
        else
        {
            kopioiVehtoRyhmalleToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_tvehto_kopio_ryhmalle");
        }

        // Kaikki ennusteelementit poissa, poista valintalistan lisäys.
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tvehto_tekijalle") &&
            !Language.IsTextVisible("Varausnakyma", "valikko_tvehto_ryhmalle") &&
            !Language.IsTextVisible("Varausnakyma", "valikko_tvehto_kopio_tekijalle") &&
            !Language.IsTextVisible("Varausnakyma", "valikko_tvehto_kopio_ryhmalle"))
        {
            // The choice combo is hidden only when all four of these keys are invisible. If any
            // one of them is visible, the combo stays.
            combo_vaihtoehto.Visible = false;
        }


        // Lisämerkinnät daatatauluun
        if (!Language.IsTextVisible("Varausnakyma", "valikko_tallenna_lisatiedot"))
        {
            // The text box, its save item and the separator are hidden as a group, so no lone
            // separator is left in the menu.
            toolStripTextBox_varauksen_lisatiedot.Visible = false;
            toolStripMenuItem_tallenna_lisat.Visible = false;
            toolStripSeparator11.Visible = false;
        }
        else
        {
            toolStripMenuItem_tallenna_lisat.Text = Language.Translate("Varausnakyma", "valikko_tallenna_lisatiedot");
        }

        // Vapaat
        vapaa1ToolStripMenuItem.Text = AppSettings.Free1On;
        // Like the three free items, these texts come from AppSettings and are set regardless of
        // any visibility key.
        vapaa2ToolStripMenuItem.Text = AppSettings.Free2On;
        vapaa3ToolStripMenuItem.Text = AppSettings.Free3On;

        // Valitse asiakas
        valitseAsiakasToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_valitse_asiakas");

        // Lisätoiminnot
        lisatoiminnotToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_lisatoiminnot");

        // Kopioi ei vehto
        kopioiVehtoRyhmalleEiNvToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_ei_nv");
        // Both copy submenus use the same translation key, so they always show the same text.
        kopioiVehtoTekijalleEiNvToolStripMenuItem.Text = Language.Translate("Varausnakyma", "valikko_ei_nv");

        // tooltip
        Varausvalikko_varaa_valittuihin.ToolTipText = Language.Translate("Varausnakyma","tooltip_varaa_aika");
        // Tooltips are assigned even to items hidden above; a hidden item simply never shows its
        // tooltip.
        Varausvalikko_avaa.ToolTipText = Language.Translate("Varausnakyma", "tooltip_avaa_varaus");
        Varausvalikko_poista.ToolTipText = Language.Translate("Varausnakyma", "tooltip_poista_varaus");
        Varausvalikko_leikkaa.ToolTipText = Language.Translate("Varausnakyma", "tooltip_leikkaa");
        Varausvalikko_liimaa.ToolTipText = Language.Translate("Varausnakyma", "tooltip_liimaa");
        varausvalikko_eisaapunut.ToolTipText = Language.Translate("Varausnakyma", "tooltip_ei_saapunut");
        varausvalikko_vahvistaNettivaraus.ToolTipText = Language.Translate("Varausnakyma", "tooltip_nettivaraus_vahvista");

        // Kommentit
        kommentitToolStripMenuItem.Text = Language.Translate("Varausnakyma", "kommentit_valikko");
        kommentitAika.Text = Language.Translate("Varausnakyma", "kommentit_valikko_aika");
        kommentitTeksti.Text = Language.Translate("Varausnakyma", "kommentit_valikko_teksti");
        kommentitLuo.Text = Language.Translate("Varausnakyma", "kommentit_valikko_luo");

        // Unlike most items above, the comment items have no visibility check and only get their
        // texts.
        poistaKommenttiToolStripMenuItem.Text = Language.Translate("Varausnakyma", "poista_kommentti");

    }

    public DateTime GetSelectedDate()
    {
        // Returns midnight of the picked day and drops any time part the picker holds. In week
        // view this is still the picker's own date.
        return this.dateTimePicker1.Value.Date;
    }
}
