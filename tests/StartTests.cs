using System;
using System.Linq;
using System.Threading;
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
        Exception virhe = null;
        var valmis = new ManualResetEventSlim();
        var saie = new Thread(() =>
        {
            try
            {
                Assert.True(Program.Alusta(new string[0]));
                ikkuna = new SessionRecovery();
                var ajastin = new System.Windows.Forms.Timer { Interval = 200 };
                ajastin.Tick += (s, e) =>
                {
                    // The demo notice (and any other notice of the start) is modal: a user would
                    // click it away.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        if (f.AcceptButton is Button b)
                            b.PerformClick();
                        else
                            f.Close();
                    kalenteri = ikkuna.MdiChildren.OfType<BookingTabsForm>().FirstOrDefault();
                    if (kalenteri != null)
                    {
                        ajastin.Stop();
                        valmis.Set();
                    }
                };
                ajastin.Start();
                Application.Run(ikkuna);
            }
            catch (Exception e)
            {
                virhe = e;
                valmis.Set();
            }
        });
        // Closing the main window ends the process, so the window is left open on its own thread.
        saie.IsBackground = true;
        saie.SetApartmentState(ApartmentState.STA);
        saie.Start();
        valmis.Wait(TimeSpan.FromSeconds(60));
        Assert.Null(virhe);
        Assert.NotNull(ikkuna);
        Assert.Same(ikkuna, SessionRecovery.Instance);
        Assert.True(LicenseForm.IsDemo);
        Assert.NotNull(kalenteri);
    }
}
