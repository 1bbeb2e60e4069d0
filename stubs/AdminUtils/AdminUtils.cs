// Stands in for AdminUtils.exe, the admin helper that Tiedostojarjestelma.VaihdaTallennusKansio
// starts (elevated on Windows) from the program's folder. Its one command,
// "change_save_directory N", stores the data folder kind N (0 install folder, 1 per-user folder,
// 2 shared folder) as the value DataFolder of the program's registry key under
// HKEY_LOCAL_MACHINE\Software, in the subkey named after the program's folder, where
// Tiedostojarjestelma.LueKansioRekisterista reads it at the next start. Under Mono that is Mono's
// own registry store, whose machine part only root may write, as only an administrator may on
// Windows.
using System;
using System.IO;
using Microsoft.Win32;

namespace asiakashallinta
{
    static class AdminUtils
    {
        static int Main(string[] args)
        {
            if (args.Length != 2 || args[0] != "change_save_directory")
                return 1;
            // The program starts the helper by a path written with '\'.
            string kansio = Path.GetFileName(Path.GetDirectoryName(typeof(AdminUtils).Assembly.Location.Replace('\\', '/')));
            using (RegistryKey avain = Registry.LocalMachine.CreateSubKey("Software\\" + AppConstants2.ohjelman_nimi + "\\" + kansio))
                avain.SetValue("DataFolder", int.Parse(args[1]), RegistryValueKind.DWord);
            return 0;
        }
    }
}
