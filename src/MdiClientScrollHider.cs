/*
 * Hides both scroll bars of an MdiClient. The NativeWindow attaches to the client's handle when
 * that handle is created and releases it when the handle is destroyed. On each WM_NCCALCSIZE it
 * calls ShowScrollBar before default processing.
 */
using System;
using System.Windows.Forms;

	public class MdiClientScrollHider : NativeWindow
	{
		MdiClient parent;
		/// <summary>
		/// Construct this before the client's handle exists, otherwise HandleCreated has already
		/// fired and nothing attaches until the handle is recreated.
		/// </summary>
		public MdiClientScrollHider(MdiClient parent) {
			parent.HandleCreated += new EventHandler(OnMdiClientHandleCreated);
			parent.HandleDestroyed += new EventHandler(OnMdiClientHandleDestroyed);
			this.parent = parent;
		}

		internal void OnMdiClientHandleCreated(object sender, EventArgs e) {
			AssignHandle(((MdiClient)sender).Handle);
		}

		internal void OnMdiClientHandleDestroyed(object sender, EventArgs e) {
			ReleaseHandle();
		}

		const int SB_HORZ = 0;
		const int SB_VERT = 1;
		const int SB_CTL = 2;
		const int SB_BOTH = 3;
		const int WM_NCCALCSIZE = 0x0083;

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern int ShowScrollBar(IntPtr hWnd, int wBar, int bShow);

		protected override void WndProc(ref Message m) {
			switch(m.Msg) {
				// Hide MDI client's scroll bars
				case WM_NCCALCSIZE:
					ShowScrollBar(m.HWnd, SB_BOTH, 0);
					break;
			}

			base.WndProc(ref m);
		}
	}
