using System;
using asiakashallinta;

/// <summary>
/// Members the DAOs, the synchronisation and the licence check call on the main window.
/// </summary>
public partial class SessionRecovery
{
    /// <summary>
    /// Set by SqliteTableAccess when it opens the local database, so ShutdownApplication closes
    /// that connection before the file is encrypted.
    /// </summary>
    public static bool ᡲᙃ {
        get { return aiEnabled; }
        set { aiEnabled = value; }
    }

    /// <summary>
    /// Called by LicenseForm after a licence code has been accepted: the menus, icons and the tabs
    /// window follow the new licence.
    /// </summary>
    public void ᣭᙂ(bool tarkastaValilehdet) {
        UpdateMenuState(tarkastaValilehdet);
    }

    /// <summary>
    /// Called by the online DAOs between their two attempts to begin a transaction. The current
    /// session lets go of its connection and takes a new one, so the second attempt does not reuse
    /// a connection the server has dropped.
    /// </summary>
    public void Reconnect() {
        ShowReconnectStatus();
        NHibernate.ISession istunto = SessionManager.CurrentSession;
        if (istunto.IsConnected) istunto.Disconnect();
        istunto.Reconnect();
    }

    /// <summary>
    /// Shows or hides the icon bar as the settings say; the general settings call it after a save.
    /// </summary>
    public void ApplyIconBar() {
        toolStrip1.Visible = AppSettings.ShowIconBar;
    }
}
