/*
 * Defines the measurement point management extension module as a product feature with the fixed Id
 * 11003 and a German display name.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.MeasurementPointConfigurationFeature {
	public class MeasurementPointConfigurationFeature : AbstractProductFeature {
		public override int Id {
			get { return 11003; }
		}

		public override string Name {
			get { return ("Erweiterungsmodul - Messstellenverwaltung"); }
		}

		private MeasurementPointConfigurationFeatureDescriptivePanel _DescriptivePanel;

		public override UserControl DescriptiveUserControl {
			get {
				// Builds the panel on first access, bound to this feature as its DataContext, then
				// returns the same instance thereafter.
				if (_DescriptivePanel == null) {
					_DescriptivePanel = new MeasurementPointConfigurationFeatureDescriptivePanel { DataContext = this };
				}
				return (_DescriptivePanel);
			}
		}
	}
}
