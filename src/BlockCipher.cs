using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 8-byte block cipher for EncryptedFileStore: Triple DES in CBC mode without padding, the key and
/// IV derived from the password with PBKDF2. Every call works on one chunk on its own, and the
/// output is as long as the input, so the length given must be a multiple of 8 (EncryptedFileStore
/// pads the last chunk itself and stores the real length).
/// </summary>
public class BlockCipher
{
    private static readonly byte[] SUOLA = Encoding.ASCII.GetBytes("EncryptedFileStore");

    private byte[] avain;
    private byte[] iv;

    public void SetKey(string salasana)
    {
        using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(salasana ?? ""), SUOLA, 10000))
        {
            avain = pbkdf2.GetBytes(24);
            iv = pbkdf2.GetBytes(8);
        }
    }

    /// <summary>
    /// Encrypts the first pituus bytes of data into a new array of the same length.
    /// </summary>
    public byte[] Encrypt(byte[] data, int pituus)
    {
        using (TripleDES tdes = luo())
        using (ICryptoTransform t = tdes.CreateEncryptor())
        {
            return t.TransformFinalBlock(data, 0, pituus);
        }
    }

    /// <summary>
    /// Decrypts the first pituus bytes of data into a new array of the same length.
    /// </summary>
    public byte[] Decrypt(byte[] data, int pituus)
    {
        using (TripleDES tdes = luo())
        using (ICryptoTransform t = tdes.CreateDecryptor())
        {
            return t.TransformFinalBlock(data, 0, pituus);
        }
    }

    private TripleDES luo()
    {
        TripleDES tdes = TripleDES.Create();
        tdes.Mode = CipherMode.CBC;
        tdes.Padding = PaddingMode.None;
        tdes.Key = avain;
        tdes.IV = iv;
        return tdes;
    }
}
