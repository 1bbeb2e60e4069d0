using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Test helpers: the program's start up to its data (as MainFormShown does it), and a UI thread
/// on which forms run and modal dialogs are answered as a user would.
/// </summary>
public static class Ohjelma
{
    private static readonly object lukko = new object();
    private static SessionRecovery paaikkuna;

    /// <summary>
    /// Once per test run: Program.Alusta (language, settings, licence), the main window (not
    /// shown), the local database and the start data, in the order MainFormShown uses.
    /// </summary>
    public static SessionRecovery Alusta()
    {
        lock (lukko)
        {
            if (paaikkuna == null)
                Aja(() =>
                {
                    Program.Alusta(new string[0]);
                    paaikkuna = new SessionRecovery();
                    SessionManager.OpenDatabase();
                    paaikkuna.LoadInitialData();
                    if (AppSettings.SecurityLevel == 0)
                        SessionManager.LoginAsAdmin();
                });
            return paaikkuna;
        }
    }

    private static Thread uiSaie;
    private static Control valittaja;

    /// <summary>
    /// Runs toiminto on the one UI thread of the test run (WinForms under Mono draws through one
    /// X connection, so all forms live on one thread). Every modal window that opens meanwhile is
    /// passed to vastaa (if given); when vastaa returns false or is null, its accept button is
    /// clicked (the first button of a MessageBoxEx box), or it is closed.
    /// </summary>
    public static void Aja(Action toiminto, Func<Form, bool> vastaa = null)
    {
        lock (lukko)
            if (uiSaie == null)
            {
                var alussa = new ManualResetEventSlim();
                uiSaie = new Thread(() =>
                {
                    valittaja = new Control();
                    valittaja.CreateControl();
                    alussa.Set();
                    Application.Run();
                });
                uiSaie.IsBackground = true;
                uiSaie.SetApartmentState(ApartmentState.STA);
                uiSaie.Start();
                alussa.Wait();
            }
        Exception virhe = null;
        var valmis = new ManualResetEventSlim();
        MethodInvoker tyo = () =>
        {
            var konteksti = SynchronizationContext.Current;
            var ajastin = new System.Windows.Forms.Timer { Interval = 50 };
            ajastin.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    try
                    {
                        if (vastaa != null && vastaa(f))
                            continue;
                    }
                    catch (Exception poikkeus)
                    {
                        // The test's answer failed: the test fails with it, and the window closes.
                        virhe = virhe ?? poikkeus;
                        f.Close();
                        continue;
                    }
                    if (f.AcceptButton is Button b)
                        b.PerformClick();
                    else
                        f.Close();
                }
            };
            ajastin.Start();
            try { toiminto(); }
            catch (Exception e) { virhe = virhe ?? e; }
            finally
            {
                ajastin.Stop();
                ajastin.Dispose();
                SynchronizationContext.SetSynchronizationContext(konteksti);
                valmis.Set();
            }
        };
        if (Thread.CurrentThread == uiSaie)
            tyo();
        else
            valittaja.BeginInvoke(tyo);
        if (!valmis.Wait(TimeSpan.FromMinutes(2)))
            throw new TimeoutException("UI thread did not finish");
        if (virhe != null)
            ExceptionDispatchInfo.Capture(virhe).Throw();
    }

    /// <summary>
    /// Clicks the button with the given text in a modal window; for use inside vastaa.
    /// </summary>
    public static bool Klikkaa(Form lomake, string teksti)
    {
        var nappi = lomake.Controls.OfType<Button>().FirstOrDefault(b => b.Text == teksti);
        if (nappi == null)
            return false;
        nappi.PerformClick();
        return true;
    }

    /// <summary>
    /// A field of a form or control, found in its own type or a base type.
    /// </summary>
    public static T Kentta<T>(object olio, string nimi)
    {
        for (Type t = olio.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(nimi, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null) return (T)f.GetValue(olio);
        }
        throw new MissingFieldException(olio.GetType().Name, nimi);
    }

    /// <summary>
    /// Local ids go down from -2: the lowest id of each table now, below which lie the rows made
    /// after it.
    /// </summary>
    public static Dictionary<Type, int> AlimmatIdt(Type[] taulut)
    {
        return taulut.ToDictionary(t => t, t => new SqliteTableAccess(t).SelectAll(true).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[Avain(t)])).DefaultIfEmpty(0).Min());
    }

    /// <summary>
    /// Removes the rows made since AlimmatIdt.
    /// </summary>
    public static void PoistaUudemmat(Dictionary<Type, int> alimmat)
    {
        foreach (KeyValuePair<Type, int> taulu in alimmat)
            new SqliteTableAccess(taulu.Key).Delete(Avain(taulu.Key) + " < " + taulu.Value);
    }

    private static string Avain(Type t)
    {
        return SessionManager.annaTaulu(t).PrimaryKey[0].ColumnName;
    }
}
