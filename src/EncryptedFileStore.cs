/*
 * Encrypts a file into a length-prefixed format using the cipher held in bf, and decrypts that
 * format back into a file or into memory. EncryptFile writes the plaintext length as 4 bytes, most
 * significant first, then the ciphertext in 800-byte chunks, padding the last chunk to a multiple
 * of 8. DecryptFile and DecryptToMemory read that length back and use it to cut the padding off
 * the output. SaveWithRotation keeps numbered encrypted backups named dataN.var in the working
 * directory, and RestoreLatest decrypts the newest one. Decryption only recovers the data when the
 * key matches the one used to encrypt.
 */
using System;
using System.IO;

public class EncryptedFileStore
{
    /// <summary>
    /// Chunk size for every read and cipher call. Because it is a multiple of 8, a full chunk needs
    /// no padding. Decryption reads with the same size, so its chunk boundaries line up with the
    /// ones written.
    /// </summary>
    private const int LOHKO = 800;

    /// <summary>
    /// Highest backup number kept; with 4, at most data1.var to data4.var exist.
    /// </summary>
    private static int VARMUUSKOPIOITA = 4;

    /// <summary>
    /// One instance is shared by all methods, so a key changed through SetPassword applies to every
    /// later call.
    /// </summary>
    private BlockCipher bf;

    public EncryptedFileStore(string sal)
    {
        bf = new BlockCipher();
        bf.SetKey(sal);
    }

    public void SetPassword(string sal)
    {
        bf.SetKey(sal);
    }


    /// <summary>
    /// Nothing rotates if nimi is missing. Otherwise data4.var is deleted, then data3 moves to
    /// data4, data2 to data3 and data1 to data2. Going downward means no move lands on an existing
    /// file. The newest copy is then written to data1.var.
    /// </summary>
    public void SaveWithRotation(string nimi)
    {
        if (!File.Exists(nimi)) return;

        if (File.Exists("data" + VARMUUSKOPIOITA + ".var"))
            File.Delete("data" + VARMUUSKOPIOITA + ".var");

        for (int i = VARMUUSKOPIOITA - 1; i > 0; i--)
        {
            if (File.Exists("data" + i + ".var"))
                File.Move("data" + i + ".var", "data" + (i + 1) + ".var");
        }
        EncryptFile(nimi, "data1.var");
    }

    // Dekrypt varmuuskopiot
    public void RestoreLatest(string nimi)
    {
        // Overwrites nimi with the decrypted newest backup; does nothing when there is none.
        if (File.Exists("data1.var"))
            DecryptFile("data1.var", nimi);
    }



    // Julkinen salaus
    public void EncryptFile(string lahde, string kohde)
    {
        // When lahde is missing, kohde is not created.
        if (!File.Exists(lahde)) return;

        byte[] ptext_byte = new byte[LOHKO];
        byte[] ctext_byte;
        FileStream fin = null, fout = null;

        try
        {
            fin = new FileStream(lahde, FileMode.Open);
            fout = new FileStream(kohde,FileMode.Create);

            FileInfo fileInfo = new FileInfo(lahde);
            uint cipher_len = (uint)fileInfo.Length;

            // Plaintext length, high byte first; for example, 1000 gives the bytes 0, 0, 3, 232.
            fout.Write(new Byte[] { (byte)(cipher_len >> 24), (byte)((cipher_len >> 16) % 256), (byte)((cipher_len >> 8) % 256), (byte)(cipher_len % 256) }, 0, 4);

            int offset = 1;

            while (offset != 0)
            {
                offset = fin.Read(ptext_byte, 0, LOHKO);
                if (offset == 0) break;
                if (offset == LOHKO)
                    ctext_byte = bf.Encrypt(ptext_byte, LOHKO);
                else
                {
                    // Pads the short final chunk up to a multiple of 8. For example, 13 bytes get
                    // 3 padding bytes (16 written), and 200 bytes get 8 (208 written), because a
                    // remainder already divisible by 8 still gains 8. A 1000-byte file therefore
                    // becomes 4 + 800 + 208 = 1012 bytes.
                    int padding = 8 - offset % 8;
                    ctext_byte = bf.Encrypt(ptext_byte, offset + padding);
                    offset = offset + padding;
                }
                // offset now holds the padded length, so the whole cipher output for the chunk is
                // written.
                fout.Write(ctext_byte, 0, offset);
            }
        } catch (Exception e) { throw e; }
        finally
        {
            if (fin != null) fin.Close();
            if (fout != null) fout.Close();
        }
    }
    /// <summary>
    /// Same as DecryptFile, but collects the plaintext in a new MemoryStream, or returns null if
    /// lahde is missing. The returned stream's position is left after the written data, so a reader
    /// must seek to the start first.
    /// </summary>
    public MemoryStream DecryptToMemory(string lahde)
    {
        if (!File.Exists(lahde)) return null;

        byte[] ptext_byte = new byte[LOHKO];
        byte[] ctext_byte;
        FileStream fin = null;
        MemoryStream fout = null;

        try
        {
            fin = new FileStream(lahde, FileMode.Open);
            fout = new MemoryStream();

            uint cipher_len = 0;
            byte[] cl = new byte[4];

            fin.Read(cl, 0, 4);
            // Rebuilds the big-endian length written by EncryptFile.
            cipher_len = (uint)cl[0] << 24 | (uint)cl[1] << 16 | (uint)cl[2] << 8 | (uint)cl[3];

            int offset = 1;

            // cipher_len counts the plaintext bytes still to emit; the loop also stops when the
            // file runs out.
            while (cipher_len != 0)
            {
                offset = fin.Read(ptext_byte, 0, LOHKO);
                if (offset == 0) break;
                ctext_byte = bf.Decrypt(ptext_byte, offset);
                
                // If the chunk holds more than remains, only the remaining bytes are written,
                // which drops the padding. For example, with 200 bytes left and a 208-byte chunk,
                // 200 are written and the loop ends.
                if ((int)cipher_len - (int)offset < 0){
                    fout.Write(ctext_byte, 0, (int)cipher_len);
                    cipher_len = 0;
                }else{
                    fout.Write(ctext_byte, 0, offset);
                    cipher_len -= (uint)offset;
                }
            }
        } catch (Exception e) { throw e; }
        finally{ if (fin != null) fin.Close(); }

        return fout;
    }

    // Dekrypt julkinen
    public void DecryptFile(string lahde, string kohde)
    {
        // Decrypts lahde into kohde, truncating kohde; does nothing when lahde is missing.
        if (!File.Exists(lahde)) return;

        byte[] ptext_byte = new byte[LOHKO];
        byte[] ctext_byte;
        FileStream fin = null, fout = null;

        try
        {
            fin = new FileStream(lahde, FileMode.Open);
            fout = new FileStream(kohde, FileMode.Create);

            uint cipher_len = 0;
            byte[] cl = new byte[4];

            fin.Read(cl, 0, 4);
            cipher_len = (uint)cl[0] << 24 | (uint)cl[1] << 16 | (uint)cl[2] << 8 | (uint)cl[3];

            int offset = 1;

            while (cipher_len != 0)
            {
                offset = fin.Read(ptext_byte, 0, LOHKO);
                if (offset == 0) break;
                ctext_byte = bf.Decrypt(ptext_byte, offset);
                
                // Trims the padding the same way as DecryptToMemory.
                if ((int)cipher_len - (int)offset < 0){
                    fout.Write(ctext_byte, 0, (int)cipher_len);
                    cipher_len = 0;
                }else{
                    fout.Write(ctext_byte, 0, offset);
                    cipher_len -= (uint)offset;
                }
            }
        } catch (Exception e) { throw e; }
        finally{ if (fin != null) fin.Close(); if (fout != null) fout.Close(); }
    }
}
