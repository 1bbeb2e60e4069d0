using System;
using System.Windows.Forms;
using asiakashallinta;

/// <summary>
/// Ohjelman käynnistys: argumentit, virheenkäsittelijät, tallennuskansio, loki, kielet,
/// asetukset ja lisenssi, sitten pääikkuna.
/// </summary>
public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        if (!Alusta(args))
            return;
        Application.Run(new SessionRecovery());
    }

    /// <summary>
    /// Everything the start does before the main window. False when the language files cannot be
    /// read, and the program then ends.
    /// </summary>
    public static bool Alusta(string[] args)
    {
        WpfKorvike.Asenna();
        StartupArguments.ParseArguments(args);
        Application.ThreadException += new ThreadExceptionHandler().OnThreadException;
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionHandler().OnUnhandledException;
        Application.AddMessageFilter(new ShortcutFilter());

        Tiedostojarjestelma.LueKansioRekisterista();
        if (!Language.CheckLanguageFiles(false))
            return false;
        if (StartupArguments.SalliTallennuskansionValinta)
            new TallennusKansioLomake().ShowDialog();
        Tiedostojarjestelma.KopioiVanhatTiedostot();
        LokiTiedosto.ConfigLog4Net();
        Language.CheckLanguageFiles(true);

        AppSettings.LoadSettings();
        LicenseForm.LataaLisenssi();
        return true;
    }
}
