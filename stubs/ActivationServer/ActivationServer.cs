// Stands in for the licence activation server that BralerioActivation asks over TCP port 4444; the
// setting Aktivointipalvelin (AppSettings) names its host, here "localhost". It reads each request
// in the client's packet form (a 4-byte big-endian length, then the packet encrypted with the
// client's Rijndael key) and ALWAYS refuses: it answers the packet {0, 1} (refused, error code 1),
// so it never gives an activation count or a licence code.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

static class ActivationServer
{
    static void Main()
    {
        Rijndael rijn = Rijndael.Create();
        rijn.Key = Encoding.ASCII.GetBytes("CHANGE_ME_16CHAR");
        rijn.Mode = CipherMode.ECB;
        rijn.Padding = PaddingMode.ISO10126;
        TcpListener kuuntelija = new TcpListener(IPAddress.Loopback, 4444);
        kuuntelija.Start();
        while (true)
        {
            using (TcpClient asiakas = kuuntelija.AcceptTcpClient())
            {
                try
                {
                    BinaryReader lukija = new BinaryReader(asiakas.GetStream());
                    BinaryWriter kirjoittaja = new BinaryWriter(asiakas.GetStream());
                    byte[] pyynto = lukija.ReadBytes(IPAddress.NetworkToHostOrder(lukija.ReadInt32()));
                    rijn.CreateDecryptor().TransformFinalBlock(pyynto, 0, pyynto.Length);
                    byte[] vastaus = rijn.CreateEncryptor().TransformFinalBlock(new byte[] { 0, 1 }, 0, 2);
                    kirjoittaja.Write(IPAddress.HostToNetworkOrder(vastaus.Length));
                    kirjoittaja.Write(vastaus);
                }
                catch (EndOfStreamException)
                {
                    // A connection closed without a request.
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
        }
    }
}
