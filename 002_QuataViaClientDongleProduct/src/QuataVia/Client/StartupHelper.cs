/*
 * Starts a WPF application whose main window is TStarterWindow. Start makes sure it runs on an STA
 * thread, sets the thread's culture to German or English, creates the window, lets BeforeRun
 * subscribers adjust it and then runs the application loop. Start returns only after that loop
 * ends.
 */
using System;
using System.Windows;
using System.Threading;
using System.Globalization;

namespace QuataVia.Client
{
    public class StartupHelper<TStarterWindow> : Application where TStarterWindow : Window, new()
    {
        public delegate void BeforeRunDelegate(TStarterWindow window);

        /// <summary>
        /// Static, so subscribers are shared for each closed generic type and must subscribe before
        /// Start is called.
        /// </summary>
        static BeforeRunDelegate _BeforeRun;
        public static event BeforeRunDelegate BeforeRun {
            add         { _BeforeRun += value; }
            remove      { _BeforeRun -= value; }
        }

        [STAThread]
        public static void Start()
        {
            // On a non-STA thread, Start calls itself again on a new STA thread and waits until
            // that call returns, which is when the application has shut down.
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                var waitHandle = new AutoResetEvent(false);
                var t = new Thread(() =>
                {
                    Start();
                    waitHandle.Set();
                });
                t.SetApartmentState(ApartmentState.STA);
                t.Start(); waitHandle.WaitOne();
            }
            else
            {
                var app = new StartupHelper<TStarterWindow>();
                
                // Culture is set before the window is constructed, so anything the window loads in
                // its constructor uses the chosen language.
                MaintainLanguageSelection();
                app.MainWindow = new TStarterWindow();

                // Subscribers get the window after construction and before Run shows it.
                if (_BeforeRun != null) _BeforeRun(app.MainWindow as TStarterWindow);
                app.Run(app.MainWindow);
            }
        }

        private static void MaintainLanguageSelection()
        {
            var systemLanguageCode = CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
            var currentProgramLanguage = "en";
            var lstrCommandLineCode = string.Empty;

            // Only the first /lang= argument counts; /lang=DE yields "DE", which matches "de"
            // below ignoring case and selects de-DE.
            foreach (var item in Environment.GetCommandLineArgs())
            {
                if (item.StartsWith("/lang=", StringComparison.InvariantCultureIgnoreCase))
                {
                    lstrCommandLineCode = item.Substring(6);
                    break;
                }
            }

            // existing?
            if (!string.IsNullOrEmpty(lstrCommandLineCode)
                && (lstrCommandLineCode.Equals("de", StringComparison.InvariantCultureIgnoreCase)
                    || lstrCommandLineCode.Equals("en", StringComparison.InvariantCultureIgnoreCase)))
            {
                // yes => change language
                currentProgramLanguage = lstrCommandLineCode;
            }
            else
            {
                // Example: a French system with no /lang argument keeps the default "en" and runs
                // as en-US.
                if (systemLanguageCode.Equals("en", StringComparison.InvariantCultureIgnoreCase)
                    || systemLanguageCode.Equals("de", StringComparison.InvariantCultureIgnoreCase))
                {
                    currentProgramLanguage = systemLanguageCode;
                }
            }

            // The current UI culture remains only if a CultureInfo constructor throws, since the
            // catch swallows that.
            var selectedCulture = CultureInfo.CurrentUICulture;
            try
            {
                if ("de".Equals(currentProgramLanguage, StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedCulture = new CultureInfo("de-DE");
                }
                else if ("en".Equals(currentProgramLanguage, StringComparison.InvariantCultureIgnoreCase))
                {
                    selectedCulture = new CultureInfo("en-US");
                }
            }
            catch
            {
            }

            // Formatting and UI culture are both set, and only for the current thread.
            Thread.CurrentThread.CurrentCulture = selectedCulture;
            Thread.CurrentThread.CurrentUICulture = selectedCulture;
        }
    }
}
