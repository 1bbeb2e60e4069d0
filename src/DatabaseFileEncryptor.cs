/*
 * Converts a local database file between a plaintext path and an encrypted path, keyed by the
 * admin user name joined to the admin password; encrypting deletes the plaintext, decrypting keeps
 * the encrypted copy.
 */
using System;
using log4net;
using System.IO;
using asiakashallinta;

public class DatabaseFileEncryptor
{
	private static ILog log = LogManager.GetLogger(typeof(VisitForm));

	private static string kryptattu = Tiedostojarjestelma.LokaalikantaKryptattu;

	private static string selkokielinen = Tiedostojarjestelma.LokaalikantaSelkokielinen;

	public static void EncryptDatabaseFile()
	{
		if (!File.Exists(selkokielinen)) return;
		// Security level 0 or disabled database encryption leaves the plaintext file in place.
		if (AppSettings.SecurityLevel == 0) return;
		if (!AppSettings.SecEncryptDatabase) return;


		try
		{
			var k = new EncryptedFileStore(AppSettings.AdminUser + AppSettings.AdminPassword);
			k.EncryptFile(selkokielinen, kryptattu);
			// Runs only after encryption succeeds, so a failure leaves the plaintext file intact.
			File.Delete(selkokielinen);
		}
		catch (Exception e)
		{
			log.Error("Virhe kryptatessa tietokantaa: " + e.ToString());
			throw e;
		}
		
	}

	public static void DecryptDatabaseFile()
	{
		// Ei purkamista jos tiedostoa ei olemassa.
		if (!File.Exists(kryptattu)) return;
		// An existing plaintext copy is kept and decryption is skipped.
		if (File.Exists(selkokielinen)) return;
		try
		{
			var k = new EncryptedFileStore(AppSettings.AdminUser + AppSettings.AdminPassword);
			k.DecryptFile(kryptattu, selkokielinen);
		}
		catch (Exception e)
		{
			
			throw e;


		}
	}

	/// <summary>
	/// Zero-length files at either path are deleted; delete errors are logged, not thrown.
	/// </summary>
	public static void DeleteEmptyDatabaseFiles()
	{
		FileInfo i = new FileInfo(selkokielinen);
		FileInfo k = new FileInfo(kryptattu);
		if (i.Exists && i.Length == 0)
		{
			try
			{
				i.Delete();
			}
			catch (Exception e)
			{
				log.Error(e.ToString());
			}
		}

		if (k.Exists && k.Length == 0)
		{
			try
			{
				k.Delete();
			}
			catch (Exception e)
			{
				log.Error(e.ToString());
			}

		}
	}
}
