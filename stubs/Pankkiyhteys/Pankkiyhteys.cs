// Stands in for Pankkiyhteys.exe, the bank connection helper that AccountStatementForm starts
// (from the current folder) for each request and then waits for on TCP loopback:BankPort. The
// real helper talks to the bank's web service; this one serves the statement files it is given:
// every file in the folder "tiliotteet" beside this exe is one downloadable statement file (a
// TITO statement, "T10" lines for the transactions). The file name must have no spaces.
// Command line, as the form joins it: port, client certificate serial, message ("tilit" or
// "tiliote"), version info ("Brivavik_1.2.2.2,customer number,file group,TITO[,ALL]") and, for
// "tiliote", the file reference. It connects back to 127.0.0.1:port, sends one reply and closes:
// for "tilit" a c2b:FileDescriptor per file (ServiceId the file name without its extension,
// FileReference the file name), for "tiliote" the file in c2b:Content as base64. The config file
// the form writes beside it (Pankkiyhteys.exe.config) is not read.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

static class Pankkiyhteys
{
	const string Nimiavaruus = "http://bxd.fi/xmldata/";

	static int Main(string[] args)
	{
		string kansio = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tiliotteet");
		string[] versiotiedot = args[3].Split(',');

		MemoryStream vastaus = new MemoryStream();
		XmlWriterSettings asetukset = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
		using (XmlWriter xml = XmlWriter.Create(vastaus, asetukset))
		{
			xml.WriteStartElement("c2b", "ApplicationResponse", Nimiavaruus);
			xml.WriteElementString("c2b", "CustomerId", Nimiavaruus, versiotiedot[1]);
			xml.WriteElementString("c2b", "Timestamp", Nimiavaruus, DateTime.Now.ToString("s"));
			if (args[2] == "tilit")
			{
				xml.WriteElementString("c2b", "ResponseCode", Nimiavaruus, "00");
				xml.WriteStartElement("c2b", "FileDescriptors", Nimiavaruus);
				string[] tiedostot = Directory.Exists(kansio) ? Directory.GetFiles(kansio) : new string[0];
				Array.Sort(tiedostot);
				foreach (string tiedosto in tiedostot)
				{
					xml.WriteStartElement("c2b", "FileDescriptor", Nimiavaruus);
					xml.WriteElementString("c2b", "FileReference", Nimiavaruus, Path.GetFileName(tiedosto));
					xml.WriteElementString("c2b", "ServiceId", Nimiavaruus, Path.GetFileNameWithoutExtension(tiedosto));
					xml.WriteElementString("c2b", "FileType", Nimiavaruus, versiotiedot[3]);
					xml.WriteEndElement();
				}
				xml.WriteEndElement();
			}
			else if (args[2] == "tiliote" && args.Length > 4 && File.Exists(Path.Combine(kansio, Path.GetFileName(args[4]))))
			{
				xml.WriteElementString("c2b", "ResponseCode", Nimiavaruus, "00");
				xml.WriteElementString("c2b", "Content", Nimiavaruus, Convert.ToBase64String(File.ReadAllBytes(Path.Combine(kansio, Path.GetFileName(args[4])))));
			}
			else
			{
				// The bank's answer to an unknown file: no content.
				xml.WriteElementString("c2b", "ResponseCode", Nimiavaruus, "12");
			}
			xml.WriteEndElement();
		}

		// The form may not be accepting yet: try for ten seconds.
		for (int i = 0; i < 100; i++)
		{
			try
			{
				using (TcpClient yhteys = new TcpClient("127.0.0.1", Convert.ToInt32(args[0])))
				{
					byte[] tavut = vastaus.ToArray();
					yhteys.GetStream().Write(tavut, 0, tavut.Length);
				}
				return 0;
			}
			catch (SocketException)
			{
				Thread.Sleep(100);
			}
		}
		return 1;
	}
}
