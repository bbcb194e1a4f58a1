/*
 * Defines the SMS module as a product feature with the fixed Id 10002 and a German display name.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.SmsFeature {
	public class SmsFeature : AbstractProductFeature {
		public override int Id {
			get { return 10002; }
		}

		public override string Name {
			get { return ("Funktionsmodul \"SMS\""); }
		}

		private SmsFeatureDescriptivePanel _DescriptiveUserControl;

		public override UserControl DescriptiveUserControl {
			get {
				// Builds the panel on first access with this feature as its DataContext, then
				// returns that same instance.
				if (_DescriptiveUserControl == null) {
					_DescriptiveUserControl = new SmsFeatureDescriptivePanel { DataContext = this };
				}
				return (_DescriptiveUserControl);
			}
		}
	}
}
