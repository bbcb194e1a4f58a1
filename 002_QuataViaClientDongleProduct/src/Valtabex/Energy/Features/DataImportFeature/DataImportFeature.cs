/*
 * Defines the data import extension module as a product feature with the fixed Id 11006 and a
 * German display name.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.DataImportFeature {
	public class DataImportFeature : AbstractProductFeature {
		public override int Id {
			get { return 11006; }
		}

		public override string Name {
			get { return ("Erweiterungsmodul - Datenimport"); }
		}

		private DataImportFeatureDescriptivePanel _DescriptivePanel;

		public override UserControl DescriptiveUserControl {
			get {
				// Builds the panel on first access with this feature as its DataContext, then
				// reuses it.
				if (_DescriptivePanel == null) {
					_DescriptivePanel = new DataImportFeatureDescriptivePanel { DataContext = this };
				}
				return (_DescriptivePanel);
			}
		}
	}
}
