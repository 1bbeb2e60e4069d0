using System;
using System.Windows.Forms;

/// <summary>
/// Base of the start pages (booking tabs, button menu) that fill the main window.
/// </summary>
public class BaseForm : CascadingForm
{
	private const int WM_SYSCOMMAND = 0x0112;
	private const int SC_MOVE = 0xF010;

	private bool siirrettava = true;

	/// <summary>
	/// When false the user cannot move the window.
	/// </summary>
	public bool Movable
	{
		get { return siirrettava; }
		set { siirrettava = value; }
	}

	protected override void WndProc(ref Message m)
	{
		// The move command of the window menu and of a caption drag is dropped.
		if (!siirrettava && m.Msg == WM_SYSCOMMAND && (m.WParam.ToInt32() & 0xFFF0) == SC_MOVE) {
			return;
		}
		base.WndProc(ref m);
	}
}
