/*
 * Defines the reporting extension module as a product feature with the fixed Id 11002 and a German
 * display name.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.ReportingFeature {
	public class ReportingFeature : AbstractProductFeature {
		public override int Id {
			get { return 11002; }
		}

		public override string Name {
			get { return ("Erweiterungsmodul - Reporting"); }
		}

		private ReportingFeatureDescriptivePanel _DescriptivePanel;

		public override UserControl DescriptiveUserControl {
			get {
				// Builds the panel on first access with this feature as its DataContext, then
				// reuses it.
				if (_DescriptivePanel == null) {
					_DescriptivePanel = new ReportingFeatureDescriptivePanel { DataContext = this };
				}
				return (_DescriptivePanel);
			}
		}

	}
}
