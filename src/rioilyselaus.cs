using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using asiakashallinta;

/// <summary>
/// Kela direct reimbursement search: the claims dated in the chosen range with their rows and
/// sums; the chosen claim opens on the claim form, or is locked once it has been sent.
/// </summary>
public class rioilyselaus : CascadingForm
{
	private static ILog log = LogManager.GetLogger(typeof(rioilyselaus));

	private DateTimePicker date_alkaen;
	private DateTimePicker date_paattyen;
	private Button nappula_hae;
	private DataGridView grid_suorakorvaukset;
	private Button nappula_avaa;
	private Button nappula_lukitse;
	private Button nappula_sulje;

	public rioilyselaus()
	{
		InitializeComponent();
		Text = Language.Translate("Suorakorvausselaus", "form_otsikko");
		nappula_hae.Text = Language.Translate("Suorakorvausselaus", "button_hae");
		nappula_avaa.Text = Language.Translate("Suorakorvausselaus", "button_avaa");
		nappula_lukitse.Text = Language.Translate("Suorakorvausselaus", "button_lukitse");
		nappula_sulje.Text = Language.Translate("Suorakorvausselaus", "button_sulje");
		// By default the claims of the last three months.
		date_alkaen.Value = DateTime.Today.AddMonths(-3);
		date_paattyen.Value = DateTime.Today;
		// The dates are set first because the first search reads them.
		hae();
	}

	/// <summary>
	/// Lists the claims dated from the start to the end day, oldest first.
	/// </summary>
	private void hae()
	{
		DataTable taulu = new DataTable();
		taulu.Columns.Add("suorakorvaus", typeof(Suorakorvaus));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_paiva"), typeof(string));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_tunniste"), typeof(string));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_viitenro"), typeof(string));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_riveja"), typeof(int));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_kustannukset"), typeof(string));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_korvaus"), typeof(string));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_omavastuu"), typeof(string));
		taulu.Columns.Add(Language.Translate("Suorakorvausselaus", "column_lukittu"), typeof(string));
		try {
			// Every claim is fetched here and the date range is applied in memory below.
			List<Suorakorvaus> suorakorvaukset = SessionManager.GetDirectDebitRepository().annaKaikki(false);
			// Sorting the whole list before filtering keeps the grid oldest first.
			suorakorvaukset.Sort((a, b) => a.Paivamaara.CompareTo(b.Paivamaara));
			ISuorakorvausRiviDAO riviDao = SessionManager.GetSuorakorvausRiviDAO();
			foreach (Suorakorvaus sk in suorakorvaukset) {
				// Both ends are inclusive and compared by day only: a range from 1.3. to 31.3.
				// includes a claim dated 31.3. at 15:00. With the start after the end, nothing is
				// listed.
				if (sk.Paivamaara.Date < date_alkaen.Value.Date || sk.Paivamaara.Date > date_paattyen.Value.Date) continue;
				// Rows are loaded only for claims in range and stored on the claim, so the row
				// count reads them and the claim object kept in the grid carries them.
				sk.Rivit = riviDao.annaSuorakorvauksenRivit(sk.Suorakorvaus_id);
				// The first cell holds the claim object itself. That column is hidden, and valittu
				// reads the claim back from it.
				taulu.Rows.Add(sk, sk.Paivamaara.ToShortDateString(), sk.Tunniste, sk.Viitenro, sk.Rivit.Count,
					sk.kustannuksetYht().ToString("f2"), sk.korvausYht().ToString("f2"), sk.omavastuuYht().ToString("f2"),
					Language.Translate("Yleiset", sk.Lukittu == 1 ? "kylla" : "ei"));
			}
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
		}
		// The grid is bound even after an error, so it shows the rows added before the failure.
		grid_suorakorvaukset.DataSource = taulu;
	}

	/// <summary>
	/// The grid makes its columns again when it is first shown, so the claim column is hidden
	/// after each binding.
	/// </summary>
	private void Grid_suorakorvauksetDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
	{
		grid_suorakorvaukset.Columns["suorakorvaus"].Visible = false;
	}

	private Suorakorvaus valittu()
	{
		// With an empty grid there is no current row, and the callers then do nothing.
		if (grid_suorakorvaukset.CurrentRow == null) return null;
		return grid_suorakorvaukset.CurrentRow.Cells["suorakorvaus"].Value as Suorakorvaus;
	}

	private void Nappula_haeClick(object sender, EventArgs e)
	{
		hae();
	}

	private void Nappula_avaaClick(object sender, EventArgs e)
	{
		Suorakorvaus sk = valittu();
		if (sk == null) return;
		SuorakorvausForm lomake = new SuorakorvausForm(sk);
		lomake.MdiParent = MdiParent;
		lomake.ShowCascaded();
	}

	/// <summary>
	/// A locked claim opens on the claim form for viewing and printing only. Locking cannot be
	/// undone, so it is asked first.
	/// </summary>
	private void Nappula_lukitseClick(object sender, EventArgs e)
	{
		Suorakorvaus sk = valittu();
		// An already locked claim is left as it is, without asking.
		if (sk == null || sk.Lukittu == 1) return;
		if (SessionManager.naytaKyllaEiBoxi(Language.Translate("Suorakorvausselaus", "lukitse_otsikko"),
				Language.Translate("Suorakorvausselaus", "lukitse_teksti")) != DialogResult.Yes) return;
		try {
			sk.Lukittu = 1;
			SessionManager.GetDirectDebitRepository().paivita(sk);
		} catch (Exception ex) {
			log.Error(ex.ToString());
			ErrorDialog virhe = new ErrorDialog(ex);
			virhe.ShowDialog();
		}
		// The list is reloaded whether or not saving failed, so the locked column shows what the
		// repository returns.
		hae();
	}

	private void Nappula_suljeClick(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		this.date_alkaen = new DateTimePicker();
		this.date_paattyen = new DateTimePicker();
		this.nappula_hae = new Button();
		this.grid_suorakorvaukset = new DataGridView();
		this.nappula_avaa = new Button();
		this.nappula_lukitse = new Button();
		this.nappula_sulje = new Button();
		((System.ComponentModel.ISupportInitialize)(this.grid_suorakorvaukset)).BeginInit();
		this.SuspendLayout();
		// date_alkaen
		this.date_alkaen.Format = DateTimePickerFormat.Short;
		this.date_alkaen.Location = new Point(12, 12);
		this.date_alkaen.Size = new Size(120, 20);
		// date_paattyen
		this.date_paattyen.Format = DateTimePickerFormat.Short;
		this.date_paattyen.Location = new Point(140, 12);
		this.date_paattyen.Size = new Size(120, 20);
		// nappula_hae
		this.nappula_hae.Location = new Point(268, 10);
		this.nappula_hae.Size = new Size(100, 25);
		this.nappula_hae.Click += new EventHandler(this.Nappula_haeClick);
		// grid_suorakorvaukset
		this.grid_suorakorvaukset.AllowUserToAddRows = false;
		this.grid_suorakorvaukset.AllowUserToDeleteRows = false;
		this.grid_suorakorvaukset.ReadOnly = true;
		this.grid_suorakorvaukset.MultiSelect = false;
		this.grid_suorakorvaukset.RowHeadersVisible = false;
		this.grid_suorakorvaukset.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.grid_suorakorvaukset.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		this.grid_suorakorvaukset.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.grid_suorakorvaukset.Location = new Point(12, 42);
		this.grid_suorakorvaukset.Size = new Size(760, 330);
		this.grid_suorakorvaukset.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.Grid_suorakorvauksetDataBindingComplete);
		// nappula_avaa
		this.nappula_avaa.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.nappula_avaa.Location = new Point(12, 382);
		this.nappula_avaa.Size = new Size(100, 25);
		this.nappula_avaa.Click += new EventHandler(this.Nappula_avaaClick);
		// nappula_lukitse
		this.nappula_lukitse.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.nappula_lukitse.Location = new Point(120, 382);
		this.nappula_lukitse.Size = new Size(100, 25);
		this.nappula_lukitse.Click += new EventHandler(this.Nappula_lukitseClick);
		// nappula_sulje
		this.nappula_sulje.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.nappula_sulje.Location = new Point(672, 382);
		this.nappula_sulje.Size = new Size(100, 25);
		this.nappula_sulje.Click += new EventHandler(this.Nappula_suljeClick);
		// rioilyselaus
		this.ClientSize = new Size(784, 419);
		this.Controls.Add(this.date_alkaen);
		this.Controls.Add(this.date_paattyen);
		this.Controls.Add(this.nappula_hae);
		this.Controls.Add(this.grid_suorakorvaukset);
		this.Controls.Add(this.nappula_avaa);
		this.Controls.Add(this.nappula_lukitse);
		this.Controls.Add(this.nappula_sulje);
		this.MinimumSize = new Size(600, 300);
		((System.ComponentModel.ISupportInitialize)(this.grid_suorakorvaukset)).EndInit();
		this.ResumeLayout(false);
	}
}
