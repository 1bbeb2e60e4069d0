using Microsoft.Win32;

/// <summary>
/// Reads settings that the elevated admin helper (AdminUtils.exe) writes under HKEY_LOCAL_MACHINE.
/// </summary>
public static class Rekisteri
{
    /// <summary>
    /// Returns the integer value nimi of the key avain (a path under HKEY_LOCAL_MACHINE), or
    /// oletus when the key or value is missing or not an integer.
    /// </summary>
    public static int LueIntArvo(string avain, string nimi, int oletus)
    {
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(avain))
        {
            if (key == null) return oletus;
            object arvo = key.GetValue(nimi);
            if (arvo is int) return (int)arvo;
            return oletus;
        }
    }
}
