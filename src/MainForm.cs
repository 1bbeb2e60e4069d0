using System;
using asiakashallinta;

/// <summary>
/// Services editor (Palvelut menu). Not the main window: that is SessionRecovery.
/// </summary>
public class MainForm : CascadingForm
{
    public MainForm()
    {
        throw new NotImplementedException();
    }

    public void paivitaPtyypit()
    {
        throw new NotImplementedException();
    }
}
