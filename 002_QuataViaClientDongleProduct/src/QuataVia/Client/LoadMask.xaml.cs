using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;

namespace QuataVia.Client
{
    /// <summary>
    /// Interaktionslogik für LoadMask.xaml
    /// </summary>
    public partial class LoadMask : Window
    {
        public static readonly DependencyProperty MaskTextProperty =
            DependencyProperty.Register("MaskText",
            typeof(string),
            typeof(LoadMask), new PropertyMetadata("Bitte Warten..."));

        private static LoadMask _Instance = null;

        /// <summary>
        /// Set from Show until the window closes. Guards Show against queuing a second dialog and
        /// Close against closing a window that Show never asked for.
        /// </summary>
        private bool _IsOpen = false;

        public LoadMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the one mask over owner with text; while it is shown, only its text changes.
        /// </summary>
        public static void ShowMask(Window owner, string text)
        {
            if (_Instance == null)
                _Instance = new LoadMask();
            _Instance.Show(owner, text);
        }

        public static void ShowMask()
        {
            ShowMask(LicenseManagerWindow.Instance, (string)MaskTextProperty.DefaultMetadata.DefaultValue);
        }

        /// <summary>
        /// A closed window cannot be shown again, so the next ShowMask makes a new mask.
        /// </summary>
        public static void CloseMask()
        {
            if (_Instance != null)
            {
                _Instance.Close();
                _Instance = null;
            }
        }

        private void ShowNonBlockingModal(Window owner)
        {
            #region Show new Window by threadpool
            // Queuing through the thread pool lets the caller return at once. The dialog itself
            // still runs on the UI thread via Dispatcher.Invoke, where ShowDialog pumps a nested
            // loop until the window closes.
            // Set before queuing, so a second Show queues no second dialog and a Close that comes
            // before the dialog opens closes it.
            _IsOpen = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(
                (state) =>
                {
                    LicenseManagerWindow.Instance.Dispatcher.Invoke(new Action(() =>
                    {
                        // Closed before it was shown: a closed window cannot be shown.
                        if (!_IsOpen)
                            return;
                        this.Owner = owner;
                        this.ShowDialog();
                    }));
                }));
            #endregion
        }

        public void Show(Window owner, string text)
        {
            MaskText = text;
            // If the mask is already open, only the text changes, and no second dialog is queued.
            if (!_IsOpen)
                this.Show(owner);
        }

        public void Show(Window owner)
        {
            ShowNonBlockingModal(owner);
        }

        /// <summary>
        /// Hides Window.Close, so a caller holding a plain Window reference skips this logic.
        /// </summary>
        public void Close()
        {
            if (_IsOpen)
            {
                // From another thread the mask fades to zero opacity over one second and closes
                // when the fade completes. On the UI thread it closes at once.
                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        var fadeOut = new DoubleAnimation(0d, TimeSpan.FromSeconds(1d));
                        // base.Close is Window.Close; calling this class's Close here would test
                        // _IsOpen again.
                        fadeOut.Completed += (s, args) => { base.Close(); };
                        this.BeginAnimation(UIElement.OpacityProperty, fadeOut);
                    }));
                }
                else
                {
                    base.Close();
                    _IsOpen = false;
                }
            }
        }

        public string MaskText
        {
            get { return (string)GetValue(MaskTextProperty); }
            set { SetValue(MaskTextProperty, value); }
        }

        /// <summary>
        /// Clears the flag on every close path, including the faded close, which does not reset it
        /// itself.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            _IsOpen = false;
        }
    }
}
