/*
 * Default feature 22001 of the BACnet2Valtabex product, with a name taken from the string
 * resources.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.BACnet2Valtabex.Features {
    public class DefaultFeature: AbstractProductFeature {
        // Feature id
        public override int Id => 22001;
        // Feature name
        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameBACnet2B-CON");

        private DefaultFeatureDescriptivePanel _DescriptivePanel;
        /// <summary>
        /// Creates the description panel once, on first read, with this feature as its data
        /// context, and returns that same instance on every later read.
        /// </summary>
        public override UserControl DescriptiveUserControl {
            get {
                if(_DescriptivePanel == null) {
                    _DescriptivePanel = new DefaultFeatureDescriptivePanel() {
                        DataContext = this
                    };
                }

                return _DescriptivePanel;
            }
        }
    }
}
