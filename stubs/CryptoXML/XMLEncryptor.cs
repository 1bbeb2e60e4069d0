// Stand-in for the external CryptoXML library, written from the way AppSettings calls it; only the
// members the program uses are here.
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CryptoXML
{
    /// <summary>
    /// Writes a DataSet as AES-encrypted XML (schema included) and reads it back. The key is derived
    /// from the user name and password with PBKDF2; each file starts with its own random salt and IV.
    /// </summary>
    public class XMLEncryptor
    {
        private const int SuolanPituus = 16;
        private const int Kierroksia = 10000;

        private string kayttaja;
        private string salasana;

        public XMLEncryptor(string user, string password)
        {
            kayttaja = user ?? "";
            salasana = password ?? "";
        }

        /// <summary>
        /// Writes the data set to the file, replacing it. Errors are thrown to the caller.
        /// </summary>
        public void WriteEncryptedXML(DataSet ds, string file)
        {
            byte[] xml;
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                xml = ms.ToArray();
            }

            byte[] suola = new byte[SuolanPituus];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(suola);
            }

            using (Aes aes = luoAes(suola))
            {
                aes.GenerateIV();
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(suola, 0, suola.Length);
                    fs.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(fs, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(xml, 0, xml.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a file written by WriteEncryptedXML. Returns null when the file cannot be read or
        /// decrypted, for example when it was written with other credentials.
        /// </summary>
        public DataSet ReadEncryptedXML(string file)
        {
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    byte[] suola = lueTaysin(fs, SuolanPituus);
                    using (Aes aes = luoAes(suola))
                    {
                        aes.IV = lueTaysin(fs, aes.BlockSize / 8);
                        using (CryptoStream cs = new CryptoStream(fs, aes.CreateDecryptor(), CryptoStreamMode.Read))
                        using (MemoryStream xml = new MemoryStream())
                        {
                            cs.CopyTo(xml);
                            xml.Position = 0;
                            DataSet ds = new DataSet();
                            ds.ReadXml(xml, XmlReadMode.ReadSchema);
                            return ds;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private Aes luoAes(byte[] suola)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(kayttaja + "\n" + salasana), suola, Kierroksia))
            {
                aes.Key = pbkdf2.GetBytes(32);
            }
            return aes;
        }

        private static byte[] lueTaysin(Stream s, int pituus)
        {
            byte[] puskuri = new byte[pituus];
            int luettu = 0;
            while (luettu < pituus)
            {
                int n = s.Read(puskuri, luettu, pituus - luettu);
                if (n == 0) throw new EndOfStreamException();
                luettu += n;
            }
            return puskuri;
        }
    }
}
