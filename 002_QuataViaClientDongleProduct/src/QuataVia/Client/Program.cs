using System;

namespace QuataVia.Client
{
    /// <summary>
    /// Starts the licence manager; /lang=de|en and /projectname=... are read from the command line.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            StartupHelper<LicenseManagerWindow>.Start();
        }
    }
}
