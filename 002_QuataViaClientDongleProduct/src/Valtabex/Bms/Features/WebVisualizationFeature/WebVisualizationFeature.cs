/*
 * Defines the web visualization module as a product feature with the fixed Id 10006 and a German
 * display name.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.WebVisualizationFeature {
	public class WebVisualizationFeature : AbstractProductFeature {
		public override int Id {
			get { return 10006; }
		}

		public override string Name {
			get { return ("Funktionsmodul \"Webvisualisierung\""); }
		}

		private WebVisualizationFeatureDescriptivePanel _DescriptivePanel;

		public override UserControl DescriptiveUserControl {
			get {
				// Builds the panel on first access with this feature as its DataContext, then
				// returns the cached instance on later calls.
				if (_DescriptivePanel == null) {
					_DescriptivePanel = new WebVisualizationFeatureDescriptivePanel() { DataContext = this };
				}
				return (_DescriptivePanel);
			}
		}
	}
}
