namespace QuataVia.Client
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Interop;

	using QuataVia.Client.Dongle;
	using Product = QuataVia.Client.Dongle.Product;
	using QuataVia.Interfaces;

	/// <summary>
	/// Interaction logic for LicenseManagerWindow.xaml: the product tree, the descriptive panel of
	/// the selected node and the cart.
	/// </summary>
	public partial class LicenseManagerWindow : Window
	{
		#region Fields

		private FeatureCollection _Cart = new FeatureCollection();

		private VisualGroupValtabex _VisualGroupValtabex;

		private VisualGroupCommunicationServer _VisualGroupCommunicationServer;

		#endregion Fields

		#region Constructors

		public LicenseManagerWindow()
		{
			// Set first: the features read the dongle and their names through Instance in their
			// constructors.
			Instance = this;

			InitializeComponent();

			// The string resources of the culture StartupHelper chose.
			var language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? "de" : "en";
			Resources.MergedDictionaries.Add(new ResourceDictionary()
			{
				Source = new Uri(string.Format("/QuataViaClientDongleProduct;component/src/QuataVia/Client/Strings.{0}.xaml", language), UriKind.Relative)
			});

			_VisualGroupValtabex = new VisualGroupValtabex(DescriptivePanelTarget,
					new Product.Valtabex.CsRelB.Bms.ValtabexBmsProduct(),
					new Product.Valtabex.CsRelB.Energy.ValtabexEnergyProduct(),
					new Product.Valtabex.Legacy.Bms.ValtabexBmsProduct(),
					new Product.Valtabex.Legacy.Energy.ValtabexEnergyProduct(),
					new Product.Valtabex.Legacy.ValtabexHome.ValtabexHomeProduct());
			_VisualGroupCommunicationServer = new VisualGroupCommunicationServer(DescriptivePanelTarget,
					new Product.KnxOpcServer.KnxOpcServerProduct(),
					new Product.B2Valtabex.B2ValtabexProduct(),
					new Product.BACnet2Valtabex.BACnet2ValtabexProduct(),
					new Product.Modbus2Valtabex.Modbus2ValtabexProduct());

			ProductTree.Items.Add(_VisualGroupValtabex.TreeViewItem);
			ProductTree.Items.Add(_VisualGroupCommunicationServer.TreeViewItem);

			_VisualGroupValtabex.Update();
			_VisualGroupCommunicationServer.Update();

			UsbNotification.OnUsbDeviceDetectionChange += OnUsbDeviceDetectionChange;
		}

		#endregion Constructors

		#region Properties

		public static LicenseManagerWindow Instance { get; private set; }

		public static LicenseManagerWindow LicenseManagerWindowInstance
		{
			get { return Instance; }
		}

		/// <summary>
		/// What the features read the licences through; an admin tool puts in its own
		/// AdminLicenseManager.
		/// </summary>
		public ILicensingApi LicenseManagement { get; set; } = new QuataVia.Dongle.Dongle();

		#endregion Properties

		#region Methods

		public static string FindStringResource(string key)
		{
			return (string)Instance.FindResource(key);
		}

		/// <summary>
		/// The panels pass null when their DataContext is no feature; it is ignored.
		/// </summary>
		public void AddFeatureToCart(AbstractProductFeature feature)
		{
			if (feature != null)
				_Cart.AddProductFeature(feature);
		}

		private void CartBtnClick(object sender, RoutedEventArgs e)
		{
			new LicenseManagerCartWindow(_Cart) { Owner = this }.ShowDialog();
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			var handle = new WindowInteropHelper(this).Handle;
			UsbNotification.RegisterUsbDeviceNotification(handle);
			HwndSource.FromHwnd(handle).AddHook(WndProc);
		}

		protected override void OnClosed(EventArgs e)
		{
			UsbNotification.UnregisterUsbDeviceNotification();
			UsbNotification.OnUsbDeviceDetectionChange -= OnUsbDeviceDetectionChange;

			base.OnClosed(e);
		}

		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg == UsbNotification.WmDevicechange)
			{
				var eventType = wParam.ToInt32();
				if (eventType == UsbNotification.DbtDevicearrival || eventType == UsbNotification.DbtDeviceremovecomplete)
					UsbNotification.RaiseOnUsbDeviceDetectionChange(eventType);
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Runs on a pool thread, so the groups are updated on the window's dispatcher.
		/// </summary>
		private void OnUsbDeviceDetectionChange(UsbDetectionState state)
		{
			Dispatcher.BeginInvoke(new Action(() =>
			{
				_VisualGroupValtabex.Update();
				_VisualGroupCommunicationServer.Update();
			}));
		}

		#endregion Methods
	}
}
