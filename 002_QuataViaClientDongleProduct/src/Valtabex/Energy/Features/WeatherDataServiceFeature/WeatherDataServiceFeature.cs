/*
 * Defines the weather data service extension module as a product feature with the fixed Id 11007
 * and a German display name.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.WeatherDataServiceFeature {
	public class WeatherDataServiceFeature : AbstractProductFeature {
		public override int Id {
			get { return 11007; }
		}

		public override string Name {
			get { return ("Erweiterungsmodul - Wetterdatenservice"); }
		}

		private WeatherDataServiceDescriptivePanel _DescriptivePanel;

		public override UserControl DescriptiveUserControl {
			get {
				// Builds the panel on first access with this feature as its DataContext, then
				// reuses it.
				if (_DescriptivePanel == null) {
					_DescriptivePanel = new WeatherDataServiceDescriptivePanel { DataContext = this };
				}
				return (_DescriptivePanel);
			}
		}
	}
}
