/*
 * Symmetric encryption helpers built on Rijndael for byte arrays, Base64 text and whole files. The
 * password overloads derive a 32-byte key and then a 16-byte IV from one PasswordDeriveBytes over
 * the password and a fixed salt. They then call the key-and-IV overloads, or stream the file
 * through a CryptoStream. Each Decrypt reverses its matching Encrypt only with the same password,
 * and both string methods use UTF-16 (Encoding.Unicode).
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace QuataVia
{
    public class EncDec
    {
        //************************Encrypt Methods********************

        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)//Encrypt and return Result
        {
            // Rijndael.Create defaults to CBC mode with PKCS7 padding, so output is padded to
            // whole 16-byte blocks: 10 input bytes give 16, and 16 give 32.
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(clearData, 0, clearData.Length);
            // Close flushes the final padded block into ms; reading ms before this would miss that
            // block.
            cs.Close();

            byte[] encryptedData = ms.ToArray();

            return encryptedData;
        }

        public static string Encrypt(string clearText, string Password) //Encrypt text to Base64
        {
            // Encoding.Unicode uses two bytes per char here: 5 chars make 10 bytes, which encrypt
            // to 16, which Base64 writes as 24 chars.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            // Both GetBytes calls draw from one derived stream, so the key must be taken before
            // the IV, as the Decrypt methods also do; swapping them changes both values.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);
        }

        public static byte[] Encrypt(byte[] clearData, string Password)//encrypt bytearray 
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        public static void Encrypt(string fileIn, string fileOut, string Password)//encrypt file
        {
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            // FileMode.Create overwrites fileOut if it already exists.
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });

            Rijndael alg = Rijndael.Create();

            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];

            int bytesRead;

            do
            {
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                // The final Read returns 0 and writes nothing, which ends the loop; the padding is
                // added only when cs closes.
                cs.Write(buffer, 0, bytesRead);

            } while (bytesRead != 0);

            // Closing cs also closes fsOut beneath it, so only fsIn needs a separate Close.
            cs.Close();
            fsIn.Close();
        }

        //**********************Decrypt Methods ***********************

        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)//decyrpt
        {
            // Decryption also uses a write-mode CryptoStream, with the plain bytes collecting in
            // ms.
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;

            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(cipherData, 0, cipherData.Length);

            // Close removes the padding and throws CryptographicException if the key, IV or data
            // don't match.
            cs.Close();

            byte[] decryptedData = ms.ToArray();

            return decryptedData;
        }

        public static string Decrypt(string cipherText, string Password)//decrypt base64
        {
            // FromBase64String throws FormatException on text that is not valid Base64.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            // Must match the UTF-16 encoding used in Encrypt(string, string), or the text comes
            // back garbled.
            return Encoding.Unicode.GetString(decryptedData);
        }

        public static byte[] Decrypt(byte[] cipherData, string Password)//decyrpt bytearray
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        public static void Decrypt(string fileIn, string fileOut, string Password)
        {
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });

            Rijndael alg = Rijndael.Create();

            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);

            CryptoStream cs = new CryptoStream(fsOut, alg.CreateDecryptor(), CryptoStreamMode.Write);

            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];

            int bytesRead;

            do
            {
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);

            } while (bytesRead != 0);

            // A wrong password or damaged data makes Close throw; both files are closed all the same.
            try
            {
                cs.Close();
            }
            finally
            {
                fsIn.Close();
                fsOut.Close();
            }
        }
    }
}
