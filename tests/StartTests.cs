using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The program's own start sequence, as Program.Main runs it, up to the main window.
/// </summary>
public class StartTests
{
    [Fact]
    public void StartOpensMainWindowWithBookingCalendar()
    {
        SessionRecovery ikkuna = null;
        BookingTabsForm kalenteri = null;
        // The demo notice (and any other notice of the start) is modal: the UI thread answers it
        // as a user would. Closing the main window ends the process, so it is left open.
        Ohjelma.Aja(() =>
        {
            Assert.True(Program.Alusta(new string[0]));
            ikkuna = new SessionRecovery();
            ikkuna.Show();
            for (int i = 0; i < 100 && kalenteri == null; i++)
            {
                Application.DoEvents();
                kalenteri = ikkuna.MdiChildren.OfType<BookingTabsForm>().FirstOrDefault();
            }
        });
        Assert.Same(ikkuna, SessionRecovery.Instance);
        Assert.True(LicenseForm.IsDemo);
        Assert.NotNull(kalenteri);
    }
}
