/*
 * Feature 13005 of Valtabex BMS, with the base class's request element and no editable values.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.CostCenterAllocationFeature
{
    public class CostCenterAllocationFeature : AbstractProductFeature
    {
        private CostCenterAllocationFeatureDescriptivePanel _DescriptivePanel;

        public override int Id => 13005;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsCostCenterAllocation");

        /// <summary>
        /// Made on first read and then reused, so each selection shows the same panel bound to this
        /// feature.
        /// </summary>
        public override UserControl DescriptiveUserControl => _DescriptivePanel ?? (_DescriptivePanel =
            new CostCenterAllocationFeatureDescriptivePanel {DataContext = this});
    }
}
