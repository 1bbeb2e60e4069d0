using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using asiakashallinta;

/// <summary>
/// Shift browser: the shift lists in force (all or one work group's), and for the chosen list the
/// working hours of its shift option per weekday.
/// </summary>
public class tyovuoro_selaus : CascadingForm
{
	private static ILog log = LogManager.GetLogger(typeof(tyovuoro_selaus));

	private List<Tyoryhma> ryhmat = new List<Tyoryhma>();
	private List<Tyovuorolista> listat = new List<Tyovuorolista>();
	private List<Tyovuorovaihtoehto> vaihtoehdot = new List<Tyovuorovaihtoehto>();

	private ComboBox combo_ryhma;
	private DataGridView grid_listat;
	private DataGridView grid_tunnit;
	private Button nappula_sulje;

	public tyovuoro_selaus()
	{
		InitializeComponent();
		Text = Language.Translate("Tyovuoroselaus", "form_otsikko");
		nappula_sulje.Text = Language.Translate("Tyovuoroselaus", "button_sulje");

		try {
			// If a load fails, whatever was read before the failure stays, and the form still
			// opens with it.
			foreach (Tyoryhma ryhma in SessionManager.getTyoryhmaDAO().annaKaikki(false)) ryhmat.Add(ryhma);
			foreach (Tyovuorolista lista in SessionManager.getTyovuorolistaDAO().annaKaikki(false)) listat.Add(lista);
			foreach (Tyovuorovaihtoehto vaihtoehto in SessionManager.getTyovuorovaihtoehtoDAO().annaKaikki(false)) vaihtoehdot.Add(vaihtoehto);
		} catch (Exception e) {
			log.Error(e.ToString());
			ErrorDialog virhe = new ErrorDialog(e);
			virhe.ShowDialog();
		}
		// The lists are sorted oldest first by start of validity. This happens before the combo is
		// filled, because selecting its first item lists them.
		listat.Sort((a, b) => a.Voimassaolo_alkaa.CompareTo(b.Voimassaolo_alkaa));

		// The first item shows the lists of every group.
		combo_ryhma.Items.Add(Language.Translate("Tyovuoroselaus", "kaikki_ryhmat"));
		foreach (Tyoryhma ryhma in ryhmat) {
			combo_ryhma.Items.Add(ryhma);
		}
		// Setting the index raises SelectedIndexChanged, which fills both grids.
		combo_ryhma.SelectedIndex = 0;
	}

	private Tyoryhma annaRyhma(int ryhma_id)
	{
		return ryhmat.Find(r => r.Ryhma_id == ryhma_id);
	}

	private Tyovuorovaihtoehto annaVaihtoehto(int vaihtoehto_id)
	{
		return vaihtoehdot.Find(v => v.Vaihtoehto_id == vaihtoehto_id);
	}

	/// <summary>
	/// Lists the shift lists of the chosen group, oldest first.
	/// </summary>
	private void naytaListat()
	{
		// The first item is a string, so this gives null and every group's lists are shown.
		Tyoryhma valittu = combo_ryhma.SelectedItem as Tyoryhma;
		DataTable taulu = new DataTable();
		taulu.Columns.Add("lista", typeof(Tyovuorolista));
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_nimi"), typeof(string));
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_ryhma"), typeof(string));
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_vaihtoehto"), typeof(string));
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_alkaa"), typeof(string));
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_paattyy"), typeof(string));
		foreach (Tyovuorolista lista in listat) {
			if (valittu != null && lista.Ryhma_id != valittu.Ryhma_id) continue;
			// A list whose group or option is not found shows an empty cell.
			Tyoryhma ryhma = annaRyhma(lista.Ryhma_id);
			Tyovuorovaihtoehto vaihtoehto = annaVaihtoehto(lista.Vaihtoehto_id);
			taulu.Rows.Add(lista, lista.Nimi, ryhma == null ? "" : ryhma.Ryhma_nimi, vaihtoehto == null ? "" : vaihtoehto.Nimi,
				lista.Voimassaolo_alkaa.ToShortDateString(), lista.Voimassaolo_paattyy.ToShortDateString());
		}
		grid_listat.DataSource = taulu;
		// The column is hidden right after binding. naytaTunnit reads the list object back from it
		// by this name.
		grid_listat.Columns["lista"].Visible = false;
		// Called directly so the hours follow the new list even if binding raises no selection
		// change.
		naytaTunnit();
	}

	/// <summary>
	/// The working hours of the chosen list's option; a day that ends at 00:00 has no shift.
	/// </summary>
	private void naytaTunnit()
	{
		DataTable taulu = new DataTable();
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_paiva"), typeof(string));
		taulu.Columns.Add(Language.Translate("Tyovuoroselaus", "column_tyoaika"), typeof(string));
		Tyovuorovaihtoehto vaihtoehto = null;
		if (grid_listat.CurrentRow != null) {
			Tyovuorolista lista = grid_listat.CurrentRow.Cells["lista"].Value as Tyovuorolista;
			if (lista != null) vaihtoehto = annaVaihtoehto(lista.Vaihtoehto_id);
		}
		// With no current row or no matching option, the grid gets its two columns but no rows.
		if (vaihtoehto != null) {
			// Monday comes first, matching the days added to the Monday below.
			string[] nimet = new string[7] { "maanantai", "tiistai", "keskiviikko", "torstai", "perjantai", "lauantai", "sunnuntai" };
			// 2000-01-03 is a Monday.
			DateTime maanantai = new DateTime(2000, 1, 3);
			for (int i = 0; i < 7; i++) {
				// Only the weekday of these dates varies; the week itself is fixed.
				DateTime alku = vaihtoehto.AlkuAika(maanantai.AddDays(i));
				DateTime loppu = vaihtoehto.LoppuAika(maanantai.AddDays(i));
				// A shift from 08:00 to 16:00 shows "08:00 - 16:00". Any end at 00:00 shows "-",
				// whatever the start.
				string aika = (loppu.Hour == 0 && loppu.Minute == 0) ? "-" : alku.ToString("HH:mm") + " - " + loppu.ToString("HH:mm");
				taulu.Rows.Add(Language.Translate("Yleiset", nimet[i]), aika);
			}
		}
		grid_tunnit.DataSource = taulu;
	}

	private void Combo_ryhmaSelectedIndexChanged(object sender, EventArgs e)
	{
		naytaListat();
	}

	private void Grid_listatSelectionChanged(object sender, EventArgs e)
	{
		naytaTunnit();
	}

	private void Nappula_suljeClick(object sender, EventArgs e)
	{
		Close();
	}

	private void InitializeComponent()
	{
		this.combo_ryhma = new ComboBox();
		this.grid_listat = new DataGridView();
		this.grid_tunnit = new DataGridView();
		this.nappula_sulje = new Button();
		((System.ComponentModel.ISupportInitialize)(this.grid_listat)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grid_tunnit)).BeginInit();
		this.SuspendLayout();
		// combo_ryhma
		this.combo_ryhma.DropDownStyle = ComboBoxStyle.DropDownList;
		this.combo_ryhma.Location = new Point(12, 12);
		this.combo_ryhma.Size = new Size(250, 21);
		this.combo_ryhma.SelectedIndexChanged += new EventHandler(this.Combo_ryhmaSelectedIndexChanged);
		// grid_listat
		this.grid_listat.AllowUserToAddRows = false;
		this.grid_listat.AllowUserToDeleteRows = false;
		this.grid_listat.ReadOnly = true;
		this.grid_listat.MultiSelect = false;
		this.grid_listat.RowHeadersVisible = false;
		this.grid_listat.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.grid_listat.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		this.grid_listat.Location = new Point(12, 40);
		this.grid_listat.Size = new Size(560, 220);
		this.grid_listat.SelectionChanged += new EventHandler(this.Grid_listatSelectionChanged);
		// grid_tunnit
		this.grid_tunnit.AllowUserToAddRows = false;
		this.grid_tunnit.AllowUserToDeleteRows = false;
		this.grid_tunnit.ReadOnly = true;
		this.grid_tunnit.RowHeadersVisible = false;
		this.grid_tunnit.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		this.grid_tunnit.Location = new Point(12, 268);
		this.grid_tunnit.Size = new Size(300, 190);
		// nappula_sulje
		this.nappula_sulje.Location = new Point(472, 433);
		this.nappula_sulje.Size = new Size(100, 25);
		this.nappula_sulje.Click += new EventHandler(this.Nappula_suljeClick);
		// tyovuoro_selaus
		this.ClientSize = new Size(584, 470);
		this.Controls.Add(this.combo_ryhma);
		this.Controls.Add(this.grid_listat);
		this.Controls.Add(this.grid_tunnit);
		this.Controls.Add(this.nappula_sulje);
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		((System.ComponentModel.ISupportInitialize)(this.grid_listat)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grid_tunnit)).EndInit();
		this.ResumeLayout(false);
	}
}
