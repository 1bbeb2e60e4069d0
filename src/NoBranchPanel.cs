using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Placeholder tab content of the booking calendar when no branch exists yet.
/// </summary>
public class NoBranchPanel : UserControl
{
	private Label label_ohje;

	public NoBranchPanel()
	{
		label_ohje = new Label();
		label_ohje.Dock = DockStyle.Fill;
		label_ohje.TextAlign = ContentAlignment.MiddleCenter;
		label_ohje.Font = new Font("Tahoma", 11.25F, FontStyle.Bold);
		label_ohje.Text = Language.Translate("Valilehdetlomake", "ei_toimipisteita_ohje");
		Controls.Add(label_ohje);
		Dock = DockStyle.Fill;
		Text = Language.Translate("Valilehdetlomake", "ei_toimipisteita");
	}
}
