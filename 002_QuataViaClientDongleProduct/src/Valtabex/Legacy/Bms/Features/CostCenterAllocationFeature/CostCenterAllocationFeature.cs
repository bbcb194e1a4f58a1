/*
 * Optional cost center allocation feature 10005 of the legacy BMS product. It has no editable
 * values of its own and supplies only a localized name and a description panel bound to itself.
 */
using System.Windows.Controls;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.CostCenterAllocationFeature {
    public class CostCenterAllocationFeature: AbstractProductFeature {
        public override int Id {
            get { return 10005; }
        }

        public override string Name {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsCostCenterAllocationLegacy"); }
        }

        private CostCenterAllocationFeatureDescriptivePanel _DescriptivePanel;
        public override UserControl DescriptiveUserControl {
            get  {
                if(_DescriptivePanel == null) {
                    // Created on first access only; the cached panel is returned from then on.
                    _DescriptivePanel = new CostCenterAllocationFeatureDescriptivePanel() { DataContext = this };
                }

                return _DescriptivePanel;
            }
        }
    }
}
