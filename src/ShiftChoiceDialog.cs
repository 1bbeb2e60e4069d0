using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Asks which shift list a shift goes to when lists of the group already cover the day: the chosen
/// list (DialogResult.No), a new list for the period (DialogResult.Yes), or nothing (Cancel). The
/// box "no web booking" is read back through EiNv.
/// </summary>
public class ShiftChoiceDialog : BrivavikFormPohja
{
	private Label label_ohje;
	private ListBox list_listat;
	private CheckBox check_ei_nv;
	private Button nappula_valitse;
	private Button nappula_uusi;
	private Button nappula_peruuta;

	public ShiftChoiceDialog(List<Tyovuorolista> tyovuorolistat, DateTime alku, DateTime loppu, bool ei_nv, Tyovuorovaihtoehto vaihtoehto)
	{
		InitializeComponent();
		Text = Language.Translate("Tyovuorovalinta", "form_otsikko");
		label_ohje.Text = Language.Translate("Tyovuorovalinta", "label_ohje") + " " +
			alku.ToShortDateString() + " - " + loppu.ToShortDateString() +
			(vaihtoehto == null ? "" : ", " + vaihtoehto.Nimi);
		check_ei_nv.Text = Language.Translate("Tyovuorovalinta", "check_ei_nv");
		nappula_valitse.Text = Language.Translate("Tyovuorovalinta", "button_valitse");
		nappula_uusi.Text = Language.Translate("Tyovuorovalinta", "button_uusi");
		nappula_peruuta.Text = Language.Translate("Tyovuorovalinta", "button_peruuta");

		foreach (Tyovuorolista lista in tyovuorolistat) {
			list_listat.Items.Add(lista);
		}
		check_ei_nv.Checked = ei_nv;
		// With no list to choose, only a new list or cancelling is left.
		if (list_listat.Items.Count > 0) {
			list_listat.SelectedIndex = 0;
			AcceptButton = nappula_valitse;
		} else {
			nappula_valitse.Enabled = false;
			AcceptButton = nappula_uusi;
		}
	}

	/// <summary>
	/// The list chosen in the dialog, or null.
	/// </summary>
	public Tyovuorolista Lista()
	{
		return list_listat.SelectedItem as Tyovuorolista;
	}

	public bool EiNv()
	{
		return check_ei_nv.Checked;
	}

	public Tyovuorolista PaatettyTyovuorolista()
	{
		return Lista();
	}

	private void InitializeComponent()
	{
		this.label_ohje = new Label();
		this.list_listat = new ListBox();
		this.check_ei_nv = new CheckBox();
		this.nappula_valitse = new Button();
		this.nappula_uusi = new Button();
		this.nappula_peruuta = new Button();
		this.SuspendLayout();
		// label_ohje
		this.label_ohje.Location = new Point(12, 9);
		this.label_ohje.Size = new Size(366, 32);
		// list_listat
		this.list_listat.Location = new Point(12, 44);
		this.list_listat.Size = new Size(366, 95);
		// check_ei_nv
		this.check_ei_nv.Location = new Point(12, 145);
		this.check_ei_nv.Size = new Size(366, 20);
		// nappula_valitse
		this.nappula_valitse.DialogResult = DialogResult.No;
		this.nappula_valitse.Location = new Point(12, 174);
		this.nappula_valitse.Size = new Size(118, 25);
		// nappula_uusi
		this.nappula_uusi.DialogResult = DialogResult.Yes;
		this.nappula_uusi.Location = new Point(136, 174);
		this.nappula_uusi.Size = new Size(118, 25);
		// nappula_peruuta
		this.nappula_peruuta.DialogResult = DialogResult.Cancel;
		this.nappula_peruuta.Location = new Point(260, 174);
		this.nappula_peruuta.Size = new Size(118, 25);
		// ShiftChoiceDialog
		this.CancelButton = this.nappula_peruuta;
		this.ClientSize = new Size(390, 211);
		this.Controls.Add(this.label_ohje);
		this.Controls.Add(this.list_listat);
		this.Controls.Add(this.check_ei_nv);
		this.Controls.Add(this.nappula_valitse);
		this.Controls.Add(this.nappula_uusi);
		this.Controls.Add(this.nappula_peruuta);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterParent;
		this.ResumeLayout(false);
	}
}
