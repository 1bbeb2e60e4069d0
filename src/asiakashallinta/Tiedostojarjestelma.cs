/*
 * Builds the paths of the application's data files under one selected folder and makes sure that
 * folder exists. The static KaytettavaKansio picks one of three roots: the install folder, the
 * per-user application-data folder or the common application-data folder. Every path property goes
 * through KaytettavaKansioPolku, which creates the folder before returning it. The choice starts
 * as the per-user root and can be replaced from the registry or through an external helper.
 * KopioiVanhatTiedostot fills a newly chosen folder from the other roots, and LokiTiedosto points
 * log4net at the log path, so the choice should be settled before either runs.
 */
using log4net;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace asiakashallinta
{
	public class Tiedostojarjestelma
    {
        public Tiedostojarjestelma()
        {
        }
        private static ILog log = LogManager.GetLogger(typeof(Tiedostojarjestelma));
		
		/// <summary>
		/// Each read creates the selected folder if it is missing, except the install folder, and
		/// then returns its path. A creation failure shows a message and exits the process, so even
		/// a path lookup can end the program.
		/// </summary>
		public static string KaytettavaKansioPolku
        {
            get
            {
                Tiedostojarjestelma.luoTallennusKansio();
                return Tiedostojarjestelma.AnnaKaytettavaKansio();
            }
        }

        /// <summary>
        /// These properties recompute on every read, so they follow any later change to
        /// KaytettavaKansio. For example, with the per-user root and an install folder named App,
        /// the result is UserAppDataPath plus \App\asetukset.cxml.
        /// </summary>
        public static string Asetukset
        {
            get
            {
                return Tiedostojarjestelma.KaytettavaKansioPolku + "\\asetukset.cxml";
            }
        }

        public static string Lisenssitiedosto
        {
            get
            {
                return Tiedostojarjestelma.KaytettavaKansioPolku + "\\code.lf";
            }
        }

        public static string Lokitiedosto
        {
            get
            {
                return Tiedostojarjestelma.KaytettavaKansioPolku + "\\log.txt";
            }
        }

        public static string LokaalikantaSelkokielinen
        {
            get
            {
                return Tiedostojarjestelma.KaytettavaKansioPolku + "\\database.db";
            }
        }

        public static string LokaalikantaKryptattu
        {
            get
            {
                return Tiedostojarjestelma.KaytettavaKansioPolku + "\\database.dat";
            }
        }

        public static string SynkronHistoria
        {
            get
            {
                return Tiedostojarjestelma.KaytettavaKansioPolku + "\\synkron_historia.txt";
            }
        }

		
		
		/// <summary>
		/// Starts as the per-user root until LueKansioRekisterista or VaihdaTallennusKansio
		/// replaces it.
		/// </summary>
		public static Tiedostojarjestelma.Kansiot KaytettavaKansio = Tiedostojarjestelma.Kansiot.Kayttajakohtainen;

        /// <summary>
        /// The install folder's last path segment is appended to this key, so each install location
        /// keeps its own stored choice.
        /// </summary>
        private static string RekisteriPolku = "Software\\CRM Reservations";
		
		private static string RekisteriAvain = "DataFolder";
		
		/// <summary>
		/// Reads the stored root as an integer under the per-install key. A negative result returns
		/// false and leaves KaytettavaKansio untouched. Otherwise the number is cast to Kansiot, so
		/// 1 selects Kayttajakohtainen, and the method returns true.
		/// </summary>
		public static bool LueKansioRekisterista()
        {
            string name = Tiedostojarjestelma.RekisteriPolku + "\\" + Tiedostojarjestelma.asennuskansionLoppu();
            int num = Rekisteri.LueIntArvo(name, Tiedostojarjestelma.RekisteriAvain, -1);
            bool result;
            if (num < 0)
            {
                result = false;
            }
            else
            {
                Tiedostojarjestelma.KaytettavaKansio = (Tiedostojarjestelma.Kansiot)num;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// True only when the per-user folder exists and holds at least one file directly inside
        /// it; subfolders and their contents are not counted. This is checked whatever the current
        /// choice is.
        /// </summary>
        public static bool KayttajakohtainenKansioKaytossa()
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(Tiedostojarjestelma.AnnaKaytettavaKansio(Tiedostojarjestelma.Kansiot.Kayttajakohtainen));
            return directoryInfo.Exists && directoryInfo.GetFiles().Length > 0;
        }

        /// <summary>
        /// Runs AdminUtils.exe from the install folder with the root as a number; for example,
        /// Yhteinen gives change_save_directory 2. It waits for the helper to exit and then
        /// switches KaytettavaKansio in this process. If the start throws, the error is logged and
        /// rethrown and the choice stays unchanged.
        /// </summary>
        public static void VaihdaTallennusKansio(Tiedostojarjestelma.Kansiot kohde)
        {
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = Application.StartupPath + "\\AdminUtils.exe";
            processStartInfo.UseShellExecute = true;
            processStartInfo.Arguments = "change_save_directory " + ((int)kohde).ToString();
            // Elevation is requested only when SessionManager.uusiWindows() is true.
            if (SessionManager.uusiWindows())
            {
                processStartInfo.Verb = "runas";
            }
            try
            {
                Process process;
                process = Process.Start(processStartInfo);

                // Polls until the helper exits, blocking the calling thread; the choice is updated
                // only afterwards.
                while (!process.HasExited)
                {
                }
                Tiedostojarjestelma.KaytettavaKansio = kohde;
            }
            catch (Exception ex)
            {
                Tiedostojarjestelma.log.Error("Käyttäjä ei antanut admin-oikeuksia AdminUtils.exelle: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Copies each listed file the selected folder lacks and never overwrites an existing one.
        /// It returns at once when the install folder is selected.
        /// </summary>
        public static void KopioiVanhatTiedostot()
        {
            if (Tiedostojarjestelma.KaytettavaKansio == Tiedostojarjestelma.Kansiot.OhjelmanAsennuskansio)
            {
                return;
            }
            string[] array = new string[]
            {
                "asetukset.cxml",
                "code.lf",
                "database.db",
                "database.dat",
                "logo.gif",
                "logo.jpg",
                "logo.png"
            };

            foreach (string text in array)
            {
                string path = Tiedostojarjestelma.KaytettavaKansioPolku + "\\" + text;
                if (!File.Exists(path))
                {
                    // The per-user folder draws from the shared one and the shared one from the
                    // per-user one, with the install folder as fallback. For example, a shared
                    // folder missing code.lf gets the per-user copy, or else the install folder's
                    // copy.
                    string path2;
                    if (Tiedostojarjestelma.KaytettavaKansio == Tiedostojarjestelma.Kansiot.Kayttajakohtainen)
                    {
                        path2 = Tiedostojarjestelma.AnnaKaytettavaKansio(Tiedostojarjestelma.Kansiot.Yhteinen) + "\\" + text;
                    }
                    else
                    {
                        path2 = Tiedostojarjestelma.AnnaKaytettavaKansio(Tiedostojarjestelma.Kansiot.Kayttajakohtainen) + "\\" + text;
                    }
                    if (!File.Exists(path2))
                    {
                        path2 = Tiedostojarjestelma.AnnaKaytettavaKansio(Tiedostojarjestelma.Kansiot.OhjelmanAsennuskansio) + "\\" + text;
                    }
                    // A failed copy is logged and the loop moves on to the next file.
                    try
                    {
                        if (File.Exists(path2))
                        {
                            File.Copy(path2, path);
                        }
                    }
                    catch (Exception ex)
                    {
                        Tiedostojarjestelma.log.Error(ex.ToString());
                    }
                }
            }

            // Gives built-in Users full control over files created in the shared folder, so
            // non-admin users can write to files an admin created. InheritOnly applies the rule to
            // the contents, not to the folder itself. Windows only: Mono has no file ACLs.
            if (SessionManager.adminKayttaja() && Tiedostojarjestelma.KaytettavaKansio == Tiedostojarjestelma.Kansiot.Yhteinen && Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(Tiedostojarjestelma.AnnaKaytettavaKansio());
                SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                FileSystemAccessRule rule = new FileSystemAccessRule(identity, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);
                DirectorySecurity accessControl = directoryInfo.GetAccessControl();
                accessControl.AddAccessRule(rule);
                directoryInfo.SetAccessControl(accessControl);
            }
        }

        /// <summary>
        /// The install folder is StartupPath itself. The other two roots append the install
        /// folder's last segment to the per-user or common application-data path. Any other value
        /// returns null.
        /// </summary>
        private static string AnnaKaytettavaKansio(Tiedostojarjestelma.Kansiot kohde)
        {
            Tiedostojarjestelma.Kansiot kansiot = kohde;
            string result;
            if (kansiot != Tiedostojarjestelma.Kansiot.OhjelmanAsennuskansio)
            {
                if (kansiot != Tiedostojarjestelma.Kansiot.Kayttajakohtainen)
                {
                    if (kansiot != Tiedostojarjestelma.Kansiot.Yhteinen)
                    {
                        result = null;
                    }
                    else
                    {
                        result = Application.CommonAppDataPath + "\\" + Tiedostojarjestelma.asennuskansionLoppu();
                    }
                }
                else
                {
                    result = Application.UserAppDataPath + "\\" + Tiedostojarjestelma.asennuskansionLoppu();
                }
            }
            else
            {
                result = Application.StartupPath;
            }
            return result;
        }

        private static string AnnaKaytettavaKansio()
        {
            return Tiedostojarjestelma.AnnaKaytettavaKansio(Tiedostojarjestelma.KaytettavaKansio);
        }

        /// <summary>
        /// Skips the install folder because StartupPath already exists. On failure it shows the
        /// error and exits the process with code 0.
        /// </summary>
        private static void luoTallennusKansio()
        {
            if (Tiedostojarjestelma.KaytettavaKansio == Tiedostojarjestelma.Kansiot.OhjelmanAsennuskansio)
            {
                return;
            }
            try
            {
                string path = Tiedostojarjestelma.AnnaKaytettavaKansio();
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Virhe luotaessa alikansiota ApplicationDatan alle: " + ex.Message);
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Splits StartupPath on the platform separator and returns its last segment; for example,
        /// C:\Apps\Asiakas gives Asiakas.
        /// </summary>
        private static string asennuskansionLoppu()
        {
            string[] array = Application.StartupPath.Split(new char[]
            {
                Path.DirectorySeparatorChar
            });
            return array[array.Length - 1];
        }
        /// <summary>
        /// The values 0, 1 and 2 are stored in the registry and passed to AdminUtils.exe as
        /// numbers, so reordering them changes what saved choices mean.
        /// </summary>
        public enum Kansiot
        {
            OhjelmanAsennuskansio,
            Kayttajakohtainen,
            Yhteinen
        }
    }
	
	public class LokiTiedosto
    {
        public LokiTiedosto()
        {
        }
		
		/// <summary>
		/// Appends log entries to Lokitiedosto across runs, with a blank line after each entry.
		/// Reading that path fixes the folder, so settle KaytettavaKansio first. Only Warn and
		/// higher levels reach the file. Each call adds another root appender, so calling twice
		/// writes every entry twice.
		/// </summary>
		public static void ConfigLog4Net()
        {
            log4net.Repository.Hierarchy.Hierarchy hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository();
            log4net.Layout.PatternLayout patternLayout = new log4net.Layout.PatternLayout();
            patternLayout.ConversionPattern = "%date %-5level (%logger) - %message%newline%newline";
            patternLayout.ActivateOptions();
            log4net.Appender.FileAppender fileAppender = new log4net.Appender.FileAppender();
            fileAppender.File = Tiedostojarjestelma.Lokitiedosto;
            fileAppender.AppendToFile = true;
            fileAppender.Layout = patternLayout;
            fileAppender.ActivateOptions();
            hierarchy.Root.AddAppender(fileAppender);
            hierarchy.Root.Level = log4net.Core.Level.Warn;
            hierarchy.Configured = true;
        }
		
	}
	
}
