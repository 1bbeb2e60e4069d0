/// <summary>
/// Holds startup switches as static flags that ParseArguments turns on when an argument exactly
/// matches a keyword.
/// </summary>
public class StartupArguments
{
    public StartupArguments()
    {
    }
    public static bool IsCopyMode = false;
    public static bool IsOfflineMode = false;
    public static bool IsDebugMode = false;
    public static bool SalliTallennuskansionValinta = false;
    public static bool SalliTallennusAsennuskansioon = false;
    /// <summary>
    /// Matching is exact and case-sensitive. Unrecognised arguments are ignored and repeats are
    /// harmless. Flags are only ever set, never cleared, so a second call can only add switches.
    /// </summary>
    public static void ParseArguments(string[] args)
    {
        foreach (string arg in args)
        {
            if (arg == "kopio")
            {
                StartupArguments.IsCopyMode = true;
            }
            if (arg == "offline")
            {
                StartupArguments.IsOfflineMode = true;
            }
            if (arg == "kdebug")
            {
                StartupArguments.IsDebugMode = true;
            }
            if (arg == "tallennuskansio")
            {
                StartupArguments.SalliTallennuskansionValinta = true;
            }
            // asennuskansio also sets SalliTallennuskansionValinta, so either switch turns that
            // flag on.
            if (arg == "asennuskansio")
            {
                StartupArguments.SalliTallennusAsennuskansioon = true;
                StartupArguments.SalliTallennuskansionValinta = true;
            }
        }
    }
}
