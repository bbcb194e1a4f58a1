/*
 * Feature 20001: its name is a localized string from resources, and its descriptive panel is
 * created on first request.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.KnxOpcServer.Features
{
	public class DefaultFeature : AbstractProductFeature
	{
		private DefaultFeatureDescriptivePanel _DescriptivePanel;

		public override int Id { get { return 20001; } }

		public override string Name
		{
			get { return LicenseManagerWindow.FindStringResource("FeatureNameKnxOpcServerDefaultFeature"); }
		}

		public override UserControl DescriptiveUserControl
		{
			get
			{
				// The panel is built once and cached, so later reads return the same panel with
				// this feature as its DataContext.
				if (_DescriptivePanel == null)
					_DescriptivePanel = new DefaultFeatureDescriptivePanel() { DataContext = this };

				return _DescriptivePanel;
			}
		}
	}
}
