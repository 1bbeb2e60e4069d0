using System;
using System.Threading;
using asiakashallinta;

/// <summary>
/// Background thread that tests the server connection every AppSettings.DbThreadDelay seconds
/// while the program is online. Unless vainYhteydenTestaus is set, each successful test also
/// copies the server's changes into the local database (SessionManager.ReloadCache).
/// Status for the main window's lights: 0 = the last test passed, 1 = paused or offline, 2 = the
/// last test failed, -1 = not tested yet. Setting Active to false pauses the thread; it answers
/// with Status 1 once the work under way is done.
/// </summary>
public class ConnectionChecker
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ConnectionChecker));

    public bool vainYhteydenTestaus = false;
    public volatile bool Active = true;
    public volatile bool Running = true;
    public volatile int Status = -1;
    public Thread WorkerThread;

    public void Start() {
        WorkerThread = new Thread(new ThreadStart(aja));
        WorkerThread.IsBackground = true;
        WorkerThread.Start();
    }

    private void aja() {
        try {
            while (Running) {
                if (!Active || !SessionManager.IsOnline) {
                    Status = 1;
                    Thread.Sleep(100);
                    continue;
                }
                try {
                    new GeneerinenDAO<Asiakas>().testaaYhteys();
                    Status = 0;
                    if (!vainYhteydenTestaus) SessionManager.ReloadCache();
                } catch (ThreadInterruptedException) {
                    throw;
                } catch (Exception e) {
                    log.Error(e.ToString());
                    Status = 2;
                }
                // The wait is taken in short steps, so a pause or a stop is noticed at once.
                DateTime seuraava = DateTime.Now.AddSeconds(AppSettings.DbThreadDelay);
                while (Running && Active && DateTime.Now < seuraava) {
                    Thread.Sleep(100);
                }
            }
        } catch (ThreadInterruptedException) {
        }
    }
}
