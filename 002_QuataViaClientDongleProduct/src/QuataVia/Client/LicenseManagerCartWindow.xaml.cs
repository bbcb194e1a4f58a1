namespace QuataVia.Client
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;

	using QuataVia.Client.Dongle;
	using QuataVia.Dongle;

	using Microsoft.Win32;
	using System.Resources;

	/// <summary>
	/// Interaction logic for LicenseManagerCartWindow.xaml
	/// </summary>
	public partial class LicenseManagerCartWindow : Window
	{
		#region Fields (4) 

		/// <summary>
		/// The data grid source property
		/// </summary>
		public static readonly DependencyProperty DataGridSourceProperty = DependencyProperty.Register(
				"DataGridSource",
				typeof(ICollectionView),
				typeof(LicenseManagerCartWindow),
				new PropertyMetadata(null));

		/// <summary>
		/// The _ cart
		/// </summary>
		private FeatureCollection _Cart;

		/// <summary>
		/// The _ project name
		/// </summary>
		private string _ProjectName = "unknown_project";

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseManagerCartWindow"/> class. Do not
		/// use the default constructor.
		/// </summary>
		/// <param name="cart">The cart.</param>
		public LicenseManagerCartWindow(FeatureCollection cart)
		{
			// Runs first so _ProjectName is known before the window is used; it stays
			// "unknown_project" when no /projectname= argument is given.
			ParseCommandLineParams();

			this._Cart = cart;

			this.DataContext = cart;
			// This is the collection's default view, so the Id sort also applies wherever else
			// that default view is bound.
			this.DataGridSource = System.Windows.Data.CollectionViewSource.GetDefaultView(_Cart);
			DataGridSource.SortDescriptions.Add(new System.ComponentModel.SortDescription("Id",
					System.ComponentModel.ListSortDirection.Ascending));

			// SoftwareLicInfoLabel exists only after InitializeComponent, so the dongle check must
			// come after it.
			InitializeComponent();

			int DongleStatus;
			// The "software license" hint is shown only when no dongle key is accessible.
			if (QuataVia.Dongle.Dongle.GetAccessibleKeys(out DongleStatus).Length > 0)
				SoftwareLicInfoLabel.Visibility = System.Windows.Visibility.Collapsed;
			else
				SoftwareLicInfoLabel.Visibility = System.Windows.Visibility.Visible;
		}

		#endregion Constructors 

		#region Properties (1) 

		/// <summary>
		/// Gets or sets the data grid source.
		/// </summary>
		/// <value>The data grid source.</value>
		public ICollectionView DataGridSource
		{
			get { return (ICollectionView)GetValue(DataGridSourceProperty); }
			set { SetValue(DataGridSourceProperty, value); }
		}

		#endregion Properties 

		#region Methods (13) 

		// Private Methods (13) 

		private string EscapeFilename(string filename)
		{
			string escapedFilename = filename;

			// Each invalid character becomes a %XX escape, e.g. "a:b" becomes "a%3Ab".
			foreach(var invalidChar in System.IO.Path.GetInvalidFileNameChars())
			{
				escapedFilename = escapedFilename.Replace(invalidChar.ToString(), Uri.HexEscape(invalidChar));
			}

			return escapedFilename;
		}

		private void ParseCommandLineParams()
		{
			var arguments = Environment.GetCommandLineArgs();

			foreach (var arg in arguments)
			{
				// The prefix match ignores case, and since the loop does not stop, the last
				// matching argument wins.
				if (arg.StartsWith("/projectname=", StringComparison.InvariantCultureIgnoreCase))
				{
					// 13 is the length of "/projectname=", so only the value after '=' is kept.
					_ProjectName = arg.Substring(13);
				}
			}
		}

		/// <summary>
		/// Handles the Click event of the btnCancelClick control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void btnCancelClick(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Handles the Click event of the btnCreateRequestFile control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void btnCreateRequestFile(object sender, RoutedEventArgs e)
		{
			try
			{
				int DongleStatus;

				bool hasKeys = (QuataVia.Dongle.Dongle.GetAccessibleKeys(out DongleStatus).Length > 0);
				bool Continue = false;
				bool needLicense = false;
				bool needUpdate = false;
				bool needHostFingerprint = false;

				// Without keys the user is asked; Yes requests a new license with recipient and
				// host fingerprint, No does nothing. With keys an update request with C2V data is
				// made. The two cases never both apply.
				if (!hasKeys)
				{
					string bodyText = LicenseManagerWindow.FindStringResource("MsgBoxNoExistingLicenseFoundBodyText");
					string headerText = LicenseManagerWindow.FindStringResource("MsgBoxNoExistingLicenseFoundHeaderText");
					var messageResult = MessageBox.Show(
							bodyText,
							headerText, 
							MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
					needLicense = (messageResult == MessageBoxResult.Yes);
					needHostFingerprint = (messageResult == MessageBoxResult.Yes);
					Continue = (messageResult == MessageBoxResult.Yes);
				}
				else
				{
					Continue = true;
					needUpdate = true;
				}

				if (Continue)
				{
					using (var zipFileMs = new MemoryStream())
					{
						// leaveOpen is true so the memory stream survives the archive. The archive
						// must be disposed before the copy below, because disposing writes the zip
						// directory.
						using (var archive = new ZipArchive(zipFileMs, ZipArchiveMode.Create, true))
						{
							WriteVersionInfoToZipArchive(archive);
							WriteRequestDataToZipArchive(archive);
							if (needUpdate)
								WriteC2VDataToZipArchive(archive);
							if (needLicense)
								WriteRecipientInfoToArchive(archive);
							if (needHostFingerprint)
								WriteHostFingerprintToArchive(archive);
						}

						// let the user decide where to save the update request (zip file)
						SaveFileDialog saveFileDialog = new SaveFileDialog() { DefaultExt = "zip" };

						var dialogFilename = "{0}_{1}.zip";
						var fileNamePrefix = "";
						var dialogTitle = "";

						if (needUpdate)
						{
							int dongleStatus;
							// This key list comes from LicenseManagement, not from the check
							// above; if it is empty, First throws and the catch below shows the
							// message.
							var firstKey = LicenseManagerWindow.Instance.LicenseManagement.GetAccessibleKeys(out dongleStatus).First();
							var updateNumber = firstKey.Id;
							// Example: key id 7 gives a prefix "Update-Request_7_"; the format
							// then adds "_" and the timestamp.
							fileNamePrefix += string.Format("Update-Request_{0}_", updateNumber);
							dialogTitle = LicenseManagerWindow.FindStringResource("SaveUpdateRequestDialogTitle");
						}

						if (needLicense)
						{
							// The project name is escaped because it comes from the command line
							// and ends up in a file name.
							fileNamePrefix += string.Format("License-Request_{0}", EscapeFilename(_ProjectName));
							dialogTitle = LicenseManagerWindow.FindStringResource("SaveLicenseRequestDialogTitle");
						}

						saveFileDialog.FileName = string.Format(dialogFilename, fileNamePrefix, DateTime.Now.ToString("yyyy-MM-ddTHH-mm-ss"));
						saveFileDialog.Filter = LicenseManagerWindow.FindStringResource("SaveUpdateOrLicenseRequestDialogFileFilter");
						saveFileDialog.Title = dialogTitle;
						// On cancel the window stays open and the in-memory archive is dropped.
						if (saveFileDialog.ShowDialog() == true)
						{
							// store file
							using (var fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create))
							{
								// The stream is at its end after the archive was written, so it is
								// rewound before copying.
								zipFileMs.Seek(0, SeekOrigin.Begin);
								zipFileMs.CopyTo(fileStream);
								zipFileMs.Close();
								zipFileMs.Dispose();
							}

							string bodyText = LicenseManagerWindow.FindStringResource("MsgBoxRequestCreatedBodyText");
							string headerText = LicenseManagerWindow.FindStringResource("MsgBoxRequestCreatedHeaderText");
							MessageBox.Show(bodyText, headerText, MessageBoxButton.OK, MessageBoxImage.Asterisk);

							// close window
							this.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure in building or saving the request is shown with the exception text;
				// the window stays open.
				string headerText = LicenseManagerWindow.FindStringResource("MsgBoxUpdateRequestCreationFailedHeaderText");
				MessageBox.Show(ex.Message, headerText, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void WriteVersionInfoToZipArchive(ZipArchive archive)
		{
			// In Create mode only one entry may be open at a time, so each entry's stream is
			// disposed before the next entry is created.
			var versionInfoEntry = archive.CreateEntry("VersionInfo.bin");
			using (Stream versionInfoStream = versionInfoEntry.Open()) //Open the file 
			{
				using (TextWriter writer = new StreamWriter(versionInfoStream))
					writer.WriteLine("Version=2.0");
			}

		}

		private void WriteRequestDataToZipArchive(ZipArchive archive)
		{
			// The cart XML is written first in every case, after the version entry.
			var xmlData = AbstractProductFeature.BuildXmlCart(_Cart);
			var xmlContent = archive.CreateEntry("update-request.xml");
			using (Stream xmlUpdateRequest = xmlContent.Open()) //Open the file 
			{
				using (TextWriter writer = new StreamWriter(xmlUpdateRequest))
					writer.Write(xmlData);
			}
		}

		private void WriteC2VDataToZipArchive(ZipArchive archive)
		{
			int DongleStatus;
			// The C2V text is written to the entry unchanged.
			string C2VData = QuataVia.Dongle.Dongle.GetC2VData(out DongleStatus);

			var c2vEntry = archive.CreateEntry("data.c2v");
			using (Stream c2vData = c2vEntry.Open()) //Open the file 
			{
				using (StreamWriter writer = new StreamWriter(c2vData))
					writer.Write(C2VData);
			}
		}

		private void WriteRecipientInfoToArchive(ZipArchive archive)
		{
			int DongleStatus;
			// Written only for new license requests, alongside the host fingerprint.
			var recipientData = QuataVia.Dongle.Dongle.GetRecipient(out DongleStatus);

			var recipientEntry = archive.CreateEntry("recipient.xml");
			using (Stream recipientStream = recipientEntry.Open()) //Open the file 
			{
				using (TextWriter writer = new StreamWriter(recipientStream))
					writer.Write(recipientData);
			}
		}

		private void WriteHostFingerprintToArchive(ZipArchive archive)
		{
			int DongleStatus;
			var fingerprintData = QuataVia.Dongle.Dongle.GetHostFingerprint(out DongleStatus);

			var fingerprintEntry = archive.CreateEntry("fingerprint.xml");
			using (Stream fingerprintStream = fingerprintEntry.Open()) //Open the file 
			{
				using (TextWriter writer = new StreamWriter(fingerprintStream))
					writer.Write(fingerprintData);
			}
		}

		/// <summary>
		/// Handles the Click event of the btnDeleteRowClicked control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void btnDeleteRowClicked(object sender, RoutedEventArgs e)
		{
			// The row button's DataContext is the row item, i.e. the feature to remove.
			Button button = sender as Button;
			AbstractProductFeature feature = button.DataContext as AbstractProductFeature;
			if (feature != null)
				_Cart.DeleteFromCart(feature);
		}

		/// <summary>
		/// Handles the SelectionChanged event of the DataGrid control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the
		/// event data.</param>
		private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Allow only entire line selection.
			// To completely prevent unselecting a cell when clicking a cell that is already selected the Cell GotFocus property could be overwritten in XAML.
			// See: http://stackoverflow.com/questions/4830684/how-to-prevent-grid-cell-from-being-unselected
			DataGrid.UnselectAllCells();
		}

		#endregion Methods 
	}
}
