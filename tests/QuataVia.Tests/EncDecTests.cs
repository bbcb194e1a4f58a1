/*
 * Round-trip tests for EncDec over strings, byte arrays and files with one password. Encrypting
 * must change the data, and decrypting with the same password must restore it exactly. A wrong
 * password must either throw CryptographicException or give other text. Writing a file over a
 * longer existing one must leave none of its old bytes behind.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace QuataVia.Tests
{
    public class EncDecTests
    {
        private const string Password = "secret";

        [Fact]
        public void Text_EncryptThenDecrypt_GivesTheTextBack()
        {
            string cipher = EncDec.Encrypt("Datenpunkte: 2500", Password);

            Assert.NotEqual("Datenpunkte: 2500", cipher);
            Assert.Equal("Datenpunkte: 2500", EncDec.Decrypt(cipher, Password));
        }

        [Fact]
        public void Text_WrongPassword_DoesNotGiveTheTextBack()
        {
            string cipher = EncDec.Encrypt("Datenpunkte: 2500", Password);
            string decrypted = null;
            // A wrong password may make Decrypt throw or return other text. Both cases pass: the
            // exception is swallowed, and the null that remains is unequal to the text.
            try
            {
                decrypted = EncDec.Decrypt(cipher, "wrong");
            }
            catch (CryptographicException)
            {
            }

            Assert.NotEqual("Datenpunkte: 2500", decrypted);
        }

        [Fact]
        public void ByteArray_EncryptThenDecrypt_GivesTheBytesBack()
        {
            byte[] clear = Encoding.UTF8.GetBytes("update-request");

            byte[] cipher = EncDec.Encrypt(clear, Password);

            Assert.NotEqual(clear, cipher);
            Assert.Equal(clear, EncDec.Decrypt(cipher, Password));
        }

        [Fact]
        public void File_EncryptThenDecrypt_GivesTheFileBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string clearFile = Path.Combine(folder, "clear.xml");
            string cipherFile = Path.Combine(folder, "cipher.bin");
            string decryptedFile = Path.Combine(folder, "decrypted.xml");
            // Random bytes from a fixed seed, so that every run tests the same non-text data.
            byte[] clear = new byte[10000];
            new System.Random(1).NextBytes(clear);
            File.WriteAllBytes(clearFile, clear);

            try
            {
                EncDec.Encrypt(clearFile, cipherFile, Password);
                EncDec.Decrypt(cipherFile, decryptedFile, Password);

                Assert.NotEqual(clear, File.ReadAllBytes(cipherFile));
                Assert.Equal(clear, File.ReadAllBytes(decryptedFile));
            }
            finally
            {
                // Deletes the folder even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void File_IntoLongerExistingFiles_LeavesNoOldBytes()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string clearFile = Path.Combine(folder, "clear.xml");
            string cipherFile = Path.Combine(folder, "cipher.bin");
            string decryptedFile = Path.Combine(folder, "decrypted.xml");
            byte[] clear = Encoding.UTF8.GetBytes("update-request");
            File.WriteAllBytes(clearFile, clear);
            // Both targets start as 1000 zero bytes, far longer than the 14-byte text, so any
            // unwritten tail would show in the comparisons.
            File.WriteAllBytes(cipherFile, new byte[1000]);
            File.WriteAllBytes(decryptedFile, new byte[1000]);

            try
            {
                EncDec.Encrypt(clearFile, cipherFile, Password);
                EncDec.Decrypt(cipherFile, decryptedFile, Password);

                // Comparing with the byte-array result also requires the file and byte-array paths
                // to give the same ciphertext for the same input and password.
                Assert.Equal(EncDec.Encrypt(clear, Password), File.ReadAllBytes(cipherFile));
                Assert.Equal(clear, File.ReadAllBytes(decryptedFile));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
