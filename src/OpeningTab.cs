using System;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// One tab of TabbedForm: the opening hours of one branch, a row per weekday with an open box and
/// the opening and closing times.
/// </summary>
public class OpeningTab : TabPage
{
	private Aukiolo aukiolo;
	private CheckBox[] auki = new CheckBox[7];
	private DateTimePicker[] alut = new DateTimePicker[7];
	private DateTimePicker[] loput = new DateTimePicker[7];

	/// <summary>
	/// Shows the branch's opening hours; a branch without them gets a new record (Aukiolo_id -1).
	/// </summary>
	public OpeningTab(Toimipiste toimipiste, Aukiolo aukiolo)
	{
		if (aukiolo == null) {
			aukiolo = new Aukiolo();
			aukiolo.Toimipiste_id = toimipiste.Toimipiste_id;
		}
		this.aukiolo = aukiolo;
		Text = toimipiste.Nimi;

		string[] nimet = new string[7] { "maanantai", "tiistai", "keskiviikko", "torstai", "perjantai", "lauantai", "sunnuntai" };
		// 2000-01-03 is a Monday, so day i of the week is that date plus i.
		DateTime maanantai = new DateTime(2000, 1, 3);
		for (int i = 0; i < 7; i++) {
			DateTime paiva = maanantai.AddDays(i);
			auki[i] = new CheckBox();
			auki[i].Text = Language.Translate("Yleiset", nimet[i]);
			auki[i].Location = new Point(12, 14 + i * 28);
			auki[i].Size = new Size(130, 22);
			alut[i] = luoKello(new Point(150, 14 + i * 28));
			loput[i] = luoKello(new Point(240, 14 + i * 28));
			// A day is closed when it does not open before it closes (as the calendar reads it).
			DateTime alku = aukiolo.annaAlku(paiva);
			DateTime loppu = aukiolo.annaLoppu(paiva);
			auki[i].Checked = alku.TimeOfDay < loppu.TimeOfDay;
			if (auki[i].Checked) {
				alut[i].Value = new DateTime(2000, 1, 1).Add(alku.TimeOfDay);
				loput[i].Value = new DateTime(2000, 1, 1).Add(loppu.TimeOfDay);
			}
			Controls.Add(auki[i]);
			Controls.Add(alut[i]);
			Controls.Add(loput[i]);
		}
	}

	private static DateTimePicker luoKello(Point paikka)
	{
		DateTimePicker kello = new DateTimePicker();
		kello.Format = DateTimePickerFormat.Custom;
		kello.CustomFormat = "HH:mm";
		kello.ShowUpDown = true;
		kello.Location = paikka;
		kello.Size = new Size(80, 20);
		kello.Value = new DateTime(2000, 1, 1, 8, 0, 0);
		return kello;
	}

	/// <summary>
	/// The opening hours as edited, or null when an open day does not close after it opens (those
	/// rows are marked). A closed day gets AppConstants2.FarFutureDate for both times.
	/// </summary>
	public Aukiolo GetOpening()
	{
		DateTime[] uudetAlut = new DateTime[7];
		DateTime[] uudetLoput = new DateTime[7];
		bool kelpaa = true;
		for (int i = 0; i < 7; i++) {
			if (!auki[i].Checked) {
				uudetAlut[i] = AppConstants2.FarFutureDate;
				uudetLoput[i] = AppConstants2.FarFutureDate;
				continue;
			}
			uudetAlut[i] = new DateTime(2000, 1, 1, alut[i].Value.Hour, alut[i].Value.Minute, 0);
			uudetLoput[i] = new DateTime(2000, 1, 1, loput[i].Value.Hour, loput[i].Value.Minute, 0);
			if (uudetLoput[i] <= uudetAlut[i]) {
				auki[i].BackColor = Color.LightPink;
				kelpaa = false;
			}
		}
		if (!kelpaa) {
			return null;
		}
		aukiolo.Ma_alkaa = uudetAlut[0]; aukiolo.Ma_loppuu = uudetLoput[0];
		aukiolo.Ti_alkaa = uudetAlut[1]; aukiolo.Ti_loppuu = uudetLoput[1];
		aukiolo.Ke_alkaa = uudetAlut[2]; aukiolo.Ke_loppuu = uudetLoput[2];
		aukiolo.To_alkaa = uudetAlut[3]; aukiolo.To_loppuu = uudetLoput[3];
		aukiolo.Pe_alkaa = uudetAlut[4]; aukiolo.Pe_loppuu = uudetLoput[4];
		aukiolo.La_alkaa = uudetAlut[5]; aukiolo.La_loppuu = uudetLoput[5];
		aukiolo.Su_alkaa = uudetAlut[6]; aukiolo.Su_loppuu = uudetLoput[6];
		return aukiolo;
	}

	/// <summary>
	/// Clears the marks of rows that did not pass GetOpening.
	/// </summary>
	public void Clear()
	{
		foreach (CheckBox paiva in auki) {
			paiva.BackColor = SystemColors.Control;
		}
	}
}
