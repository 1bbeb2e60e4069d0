using System;
using System.Drawing;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Small window that shows the booking cut from the calendar until it is pasted.
/// </summary>
public class BookingClipboard : CascadingForm
{
	private Label label_varaus;

	public BookingClipboard(Varaus leikattu)
	{
		label_varaus = new Label();
		label_varaus.Dock = DockStyle.Fill;
		label_varaus.Padding = new Padding(5);
		label_varaus.Text = leikattu.annaTietoString();
		Controls.Add(label_varaus);
		ClientSize = new Size(260, 90);
		FormBorderStyle = FormBorderStyle.FixedToolWindow;
		MaximizeBox = false;
		MinimizeBox = false;
		Text = Language.Translate("Varausnakyma", "leikepoyta_otsikko");
		FormClosed += new FormClosedEventHandler(suljettu);
	}

	/// <summary>
	/// Closing the window without pasting gives the cut booking back to its place in the calendar.
	/// </summary>
	private void suljettu(object sender, FormClosedEventArgs e)
	{
		if (BookingMenuControl.Clipboard != this) {
			return;
		}
		BookingMenuControl.Clipboard = null;
		if (BookingMenuControl.CutReservation != null) {
			BookingMenuControl.CutReservation = null;
			if (AppContext.Current != null) {
				AppContext.Current.Refresh();
			}
		}
	}
}

