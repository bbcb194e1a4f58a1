/*
 * Command-line demo of the dongle API. It prints each accessible key and the status code of that
 * call, reports whether the given feature id is licensed, and round-trips the text through EncDec
 * with a fixed password.
 */
using System;
using QuataVia;
using QuataVia.Dongle;

namespace DongleExample
{
    /// <summary>
    /// Lists the accessible keys, checks one feature id and encrypts then decrypts a text.
    /// Usage: DongleExample &lt;featureId&gt; &lt;text&gt;
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Both arguments are needed and the first must parse as an int. Otherwise the usage is
            // written and the exit code is 1; for example, "DongleExample abc hi" exits with 1.
            if (args.Length < 2 || !int.TryParse(args[0], out int featureId))
            {
                Console.Error.WriteLine("Usage: DongleExample <featureId> <text>");
                return 1;
            }

            KeyInfo[] keys = QuataVia.Dongle.Dongle.GetAccessibleKeys(out int status);
            Console.WriteLine("Keys: {0} (status {1})", keys.Length, status);
            foreach (KeyInfo key in keys)
            {
                Console.WriteLine("  id {0}, type {1}, model {2}", key.Id, key.KeyType, key.KeyModel);
            }

            // status is reused here, so the value from GetAccessibleKeys is overwritten.
            bool licensed = QuataVia.Dongle.Dongle.IsLicensed(featureId, out status);
            Console.WriteLine("Feature {0} licensed: {1} (status {2})", featureId, licensed, status);

            string cipher = EncDec.Encrypt(args[1], "DongleExample");
            Console.WriteLine("Encrypted: {0}", cipher);
            Console.WriteLine("Decrypted: {0}", EncDec.Decrypt(cipher, "DongleExample"));
            return 0;
        }
    }
}
