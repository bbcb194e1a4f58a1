/*
 * Optional feature 12002 of the legacy home product. It offers a resource-based name and a
 * description panel that is created on first access, bound to this feature and then reused.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.ValtabexHome.Features {
    public class MaxiAppletFeature: AbstractProductFeature {
        // Feature id
        public override int Id {
            get { return 12002; }
        }

        // Feature name
        public override string Name {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameValtabexHomeMaxiAppletLegacy"); }
        }

        private MaxiAppletFeatureDescriptivePanel _DescriptiveUserControl;
        public override UserControl DescriptiveUserControl {
            get {
                if(this._DescriptiveUserControl == null)
                    this._DescriptiveUserControl = new MaxiAppletFeatureDescriptivePanel {DataContext = this};

                return _DescriptiveUserControl;
            }
        }
    }
}
