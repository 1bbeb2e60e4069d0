/*
 * Declares the state of CustomerForm, a CascadingForm. The state covers references to other form
 * instances (VisitForm, BookingForm, ProductSalesForm, InvoiceForm, GroupForm, DeliveryForm and
 * another CustomerForm), boolean flags, a controller, data tables, typed lists of asiakashallinta
 * objects, a BackgroundWorker and the Windows Forms controls the form shows. Its only behaviour is
 * the Dispose override, which releases the components container on explicit disposal and then
 * passes control to the base form's cleanup. None of the fields has an initializer, so each one
 * starts at its language default (null, false or zero) until it is assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using asiakashallinta;
using Utils.MessageBoxExLib;

	public partial class CustomerForm : CascadingForm{
		/// <summary>
		/// This form reference, like the other form fields here, is null until assigned. Any access
		/// needs a null check or must come after the assignment.
		/// </summary>
		private VisitForm liittyy;
        
        /// <summary>
        /// Bool fields start as false, so this flag and the other flags below read false until set.
        /// </summary>
        private bool kayntiMaksaja;

        private BookingForm varauslomake;

        private PhysioAssessmentForm fysioselvityslomake;

        private ProductSalesForm myyntilomake;
        
        private bool myyntiMaksaja;

        private InvoiceForm laskulomake;
        
        private bool lasku_maksaja;

        private asiakashallinta.Tarjouslomake tarjouslomake;

        private bool tarjous_maksaja;

        private asiakashallinta.Tilauslomake tilauslomake;

        private bool tilaus_maksaja;

        private GroupForm aryhmalomake;

        private DeliveryForm lahetelomake;

        /// <summary>
        /// The field is typed as CustomerForm itself, so one instance can hold a reference to a
        /// second CustomerForm. It is null until assigned.
        /// </summary>
        private CustomerForm omistaja_lomake;

        /// <summary>
        /// This DataTable has no initializer and stays null until assigned. Reading its Rows before
        /// then throws a NullReferenceException.
        /// </summary>
        private System.Data.DataTable ennustelista;

        private CustomerFormController kontrolleri;

        /// <summary>
        /// This field and omistaja further down are two separate Asiakas references. Each one is
        /// null until set independently.
        /// </summary>
        private asiakashallinta.Asiakas asiakas;

        private bool FormShown;

        /// <summary>
        /// This int and edellinen_leveys both start at zero until assigned.
        /// </summary>
        private int edellinen_korkeus;

        private int edellinen_leveys;

        /// <summary>
        /// Because the handler delegate is kept in a field, the same instance is still available
        /// for removing it from an event later. Event removal matches a delegate by its target and
        /// method.
        /// </summary>
        private SessionManager.AktiivinenAsiakasEventHandler aktiivinenAsiakasHandler;

        private bool suoritaSeuraavaHaku;

        /// <summary>
        /// This list and the other List fields below start null rather than empty. A foreach or
        /// Count on them before assignment throws a NullReferenceException.
        /// </summary>
        private List<asiakashallinta.Arvio> asiakasarviot;

        private List<asiakashallinta.Lausunto> asiakaslausunnot;

        private List<asiakashallinta.Lahete> asiakaslahetteet;

        private List<asiakashallinta.Tyontekija> tyontekijalista;

        private List<asiakashallinta.Asiakasryhma> asiakasryhmalista;

        private List<asiakashallinta.Kaynti> kayntilista;

        /// <summary>
        /// The designer container holds non-control components such as ToolTip and HelpProvider
        /// when they are added to it. These are not children in the Controls collection, so they
        /// are released only through this container in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// DoWork runs on a thread-pool thread and must not touch controls directly.
        /// ProgressChanged and RunWorkerCompleted come back on the UI thread when the worker was
        /// started from it. Calling RunWorkerAsync while IsBusy is true throws
        /// InvalidOperationException.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMuokattu;

        private System.Windows.Forms.Label labelBeta;

        private System.Windows.Forms.Button buttonLisatietoYlos;

        private System.Windows.Forms.Button buttonLisatietoAlas;

        private System.Windows.Forms.Button buttonLisaaKentta;

        private System.Windows.Forms.Button buttonPoistaKentta;

        /// <summary>
        /// With AutoCheck on, radio buttons that share a parent container uncheck each other. Which
        /// of these buttons exclude one another depends on where they are placed.
        /// </summary>
        private RadioButton radioVakio;

        private System.Windows.Forms.RadioButton radioOma;

        private System.Windows.Forms.TextBox textOmaKentta;

        private System.Windows.Forms.ComboBox comboVakioKentat;

        private System.Windows.Forms.DataGridView dataGridViewLisatiedot;

        private System.Windows.Forms.TabPage tabLisatiedot;

        private System.Windows.Forms.PictureBox picture_tulosta_peruslomake;

        private System.Windows.Forms.CheckBox check_esitaytetty;

        private System.Windows.Forms.Label label_pnumero;

        private System.Windows.Forms.TextBox text_pnumero;

        private System.Windows.Forms.TextBox text_ppaikka;

        private System.Windows.Forms.Label label_postipaikka;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.Windows.Forms.PictureBox picturePiilota;

        private System.Windows.Forms.HelpProvider helpProvider1;

        private System.Windows.Forms.Label label_sahkoposti;

        private System.Windows.Forms.Label label_poistettu;

        private System.Windows.Forms.Button button_tulosta_varaukset;

        private System.Windows.Forms.ComboBox combo_asiakasryhma;

        private System.Windows.Forms.Label label_aryhma;

        /// <summary>
        /// A DateTimePicker value must lie between its MinDate and MaxDate, or setting it throws
        /// ArgumentOutOfRangeException. The same holds for date_tulostus_alku.
        /// </summary>
        private System.Windows.Forms.DateTimePicker date_tulostus_loppu;

        private System.Windows.Forms.DateTimePicker date_tulostus_alku;

        private System.Windows.Forms.CheckBox check_aikavali;

        private System.Windows.Forms.Label label_viiva;

        private System.Windows.Forms.TextBox text_laakari;

        private System.Windows.Forms.Label label_lahete_valittu;

        private System.Windows.Forms.Label label_laakari;

        private System.Windows.Forms.Label label_diagnoosit;

        private System.Windows.Forms.ListBox list_diagnoosit;

        private System.Windows.Forms.ListBox list_toimenpiteet;

        private System.Windows.Forms.Label label_toimenpiteet;

        private System.Windows.Forms.ListBox list_lahetteet;

        private System.Windows.Forms.Button button_nayta_lahete;

        private System.Windows.Forms.Button button_uusi_lahete;

        private System.Windows.Forms.GroupBox group_lahetteet;

        private System.Windows.Forms.TabPage tab_lahetteet;

        private System.Windows.Forms.RadioButton radio_tyyppi_1;

        private System.Windows.Forms.RadioButton radio_tyyppi_2;

        private System.Windows.Forms.TextBox text_ytunnus;

        private System.Windows.Forms.TextBox text_ynimi;

        private System.Windows.Forms.Label label_ytunnus;

        private System.Windows.Forms.Label label_ynimi;

        private System.Windows.Forms.CheckBox check_tulosta_palvelu;

        private System.Windows.Forms.TextBox text_kaynti_teksti2;

        private System.Windows.Forms.TextBox text_kaynti_teksti1;

        private System.Windows.Forms.TextBox text_kaynti_palvelu;

        private System.Windows.Forms.TextBox text_kaynti_tyontekija;

        private System.Windows.Forms.Label label_kaynti_tiedot;

        private System.Windows.Forms.Label label_kaynti_tyontekija;

        private System.Windows.Forms.Label label_kaynti_palvelu;

        private System.Windows.Forms.Label label_kaynti_teksti1;

        private System.Windows.Forms.Label label_kaynti_teksti2;

        private System.Windows.Forms.Button button_avaa_kaynti;

        private System.Windows.Forms.ListBox boxi_kaynnit;

        private System.Windows.Forms.CheckBox check_kaynti_lisatiedot1;

        private System.Windows.Forms.CheckBox check_kaynti_lisatiedot2;

        private System.Windows.Forms.Label label_lausunto_tulostus;

        private System.Windows.Forms.TextBox text_lausunto_tyontekija;

        private System.Windows.Forms.Label label_lausunto_tyontekija;

        private System.Windows.Forms.Label label_lausunto_valittu;

        private System.Windows.Forms.RichTextBox richTextBox1;

        private System.Windows.Forms.Label label_lausonto;

        private System.Windows.Forms.ListBox list_lausunnot;

        private System.Windows.Forms.Button button_lausunto_avaa;

        private System.Windows.Forms.Button button_lausunto_uusi;

        private System.Windows.Forms.GroupBox group_lausunnot;

        private System.Windows.Forms.TabPage tab_lausunnot;

        private System.Windows.Forms.Label label_maksamattomia;

        private System.Windows.Forms.Label label_huomautus;

        private System.Windows.Forms.ListBox list_arviot2;

        private System.Windows.Forms.CheckBox check_tulosta_lisatiedot;

        private System.Windows.Forms.CheckBox check_tulosta_arvio;

        private System.Windows.Forms.CheckBox check_tulosta_kaynnit;

        private System.Windows.Forms.GroupBox group_tulostus;

        private System.Windows.Forms.TabPage tab_tulostus;
        
        private System.Windows.Forms.Button button_xlsm;

        private System.Windows.Forms.ListBox list_arviot;

        private System.Windows.Forms.Label label_viimeinen_arvio;

        private System.Windows.Forms.Button button_nayta_arvio;

        private System.Windows.Forms.Button button_lisaa_arvio;

        private System.Windows.Forms.Label label_tyontekija;

        private System.Windows.Forms.TextBox boxi_tyontekija;

        private System.Windows.Forms.TextBox boxi_asiakasryhma;

        private System.Windows.Forms.Label label_asiakasryhma;

        private System.Windows.Forms.TextBox boxi_arvioteksti4;

        private System.Windows.Forms.TextBox boxi_arvioteksti3;

        private System.Windows.Forms.TextBox boxi_arvioteksti2;

        private System.Windows.Forms.TextBox boxi_arvioteksti1;

        private System.Windows.Forms.Label label_arvioteksti3;

        private System.Windows.Forms.Label label_arvioteksti4;

        private System.Windows.Forms.Label label_arvioteksti2;

        private System.Windows.Forms.Label label_arvioteksti1;

        private System.Windows.Forms.CheckBox checkBox_luku1;

        private System.Windows.Forms.TextBox boxi_teksti1;

        private System.Windows.Forms.TextBox boxi_teksti2;

        private System.Windows.Forms.TextBox boxi_teksti3;

        private System.Windows.Forms.TextBox boxi_teksti4;

        private System.Windows.Forms.Label label_teksti4;

        private System.Windows.Forms.Label label_teksti3;

        private System.Windows.Forms.Label label_teksti1;

        private System.Windows.Forms.Label label_teksti2;

        private System.Windows.Forms.TextBox boxi_sahkoposti;

        /// <summary>
        /// ShowDialog returns DialogResult.OK only when the user confirms. The chosen settings are
        /// read from its PrinterSettings afterwards.
        /// </summary>
        private System.Windows.Forms.PrintDialog printDialog1;

        private System.Windows.Forms.Button nappula_tulosta;

        /// <summary>
        /// Setting Value outside the range Minimum to Maximum throws ArgumentOutOfRangeException,
        /// so progress values must be clamped first.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;

        private System.Windows.Forms.Label label_asiakaslista;

        private System.Windows.Forms.Button nappula_kaynnin_lisays;

        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        private System.Windows.Forms.Label label_otsikko;

        private System.Windows.Forms.Label label_syntymavuosi;

        private System.Windows.Forms.Label label_puhelinnumero;

        private System.Windows.Forms.Label label_osoite;

        private System.Windows.Forms.Label label_sukunimi;

        private System.Windows.Forms.Label label_etunimi;

        private System.Windows.Forms.TextBox boxi_id;

        private System.Windows.Forms.ListBox boxi_asiakaslista;

        private System.Windows.Forms.TextBox boxi_syntymavuosi;

        private System.Windows.Forms.TextBox boxi_osoite;

        private System.Windows.Forms.TextBox boxi_puhelinnumero;

        private System.Windows.Forms.TextBox boxi_sukunimi;

        private System.Windows.Forms.TextBox boxi_etunimi;

        private System.Windows.Forms.Button nappula_tallenna;

        private System.Windows.Forms.Button nappula_peruuta;

        private System.Windows.Forms.Button nappula_poista;

        private System.Windows.Forms.GroupBox groupBox3;

        private System.Windows.Forms.TabPage tabPage3;

        private System.Windows.Forms.TabPage hierojatiedot;

        private System.Windows.Forms.TabPage asiakastiedot;

        private System.Windows.Forms.TabControl tabControl1;

        private System.Windows.Forms.Label label12;

        private System.Windows.Forms.GroupBox groupBox2;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.CheckBox checkBox1;

        private System.Windows.Forms.StatusStrip statusStrip1;

        private System.Windows.Forms.RadioButton radio_tyyppi_3;

        private System.Windows.Forms.TabPage tabRelaatiot;

        private System.Windows.Forms.Label label_relaatiot_grid;

        /// <summary>
        /// Cells in this grid are laid out by the column fields declared below, two text columns
        /// plus two button columns.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewRelaatiot;

        private QuickCustomerSearch pikaAsiakasHaku1;

        private System.Windows.Forms.Label label_relaatiot_otsikko;

        private System.Windows.Forms.Label label_relaatiot_ohje;

        private System.Windows.Forms.TextBox textValittuOmistaja;

        private System.Windows.Forms.Label label_relaatiot_valittu_o;

        private System.Windows.Forms.Button buttonUusiElain;

        private System.Windows.Forms.PictureBox pictureNollaaOmistaja;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOlio;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEtunimi;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSukunimi;

        /// <summary>
        /// A button column does not raise a Click per button. Clicks arrive through the grid's
        /// CellContentClick event, so a handler tells Avaa from Poista by column index. It also has
        /// to ignore the header row, whose row index is -1.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn ColumnAvaa;

        private System.Windows.Forms.DataGridViewButtonColumn ColumnPoista;

        private System.Windows.Forms.RadioButton radioSukupuoli_2;

        private System.Windows.Forms.RadioButton radioSukupuoli_0;

        private System.Windows.Forms.RadioButton radioSukupuoli_1;

        private System.Windows.Forms.Label labelSukupuoli;

        private System.Windows.Forms.Button buttonNaytaOmistaja;

        /// <summary>
        /// This counter and sivuNumero start at zero and alkuTulostettu starts false. They must be
        /// set back to those values before a fresh run if they carry state across calls.
        /// </summary>
        private int kayntejaTulostettu;

        private bool alkuTulostettu;

        private int sivuNumero;

        private DataTable lisatiedotTaulu;

        /// <summary>
        /// This Asiakas reference is separate from the asiakas field and is null until assigned.
        /// </summary>
        private asiakashallinta.Asiakas omistaja;

        /// <summary>
        /// When disposing is true, the call came from Dispose() and managed objects may be
        /// released. When it is false, the call came from a finalizer, and only the base class
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
			// The null check covers the case where no designer components were ever created, in
			// which case there is nothing to release.
			if (disposing && components != null) {
				components.Dispose();
			}
			// The base Form cleanup releases the window handle and child controls. It runs last so
			// that the components are gone before the form itself is torn down.
			base.Dispose(disposing);
		}
	}
