/*
 * Describes one add-on feature of the BMS product. It supplies a fixed Id and a display name, and
 * builds a descriptive panel bound to itself the first time it is asked for one.
 */
using System.Windows.Controls;
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.CostCenterAllocationFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.CostCenterAllocationFeature
{
    public class CostCenterAllocationFeature : AbstractProductFeature
    {
        #region Fields

        private CostCenterAllocationFeatureDescriptivePanel _DescriptivePanel;

        #endregion

        #region Properties

        public override int Id
        {
            get { return 10005; }
        }

        public override string Name
        {
            get
            {
                return "Funktionsmodul \"Kostenstellenverteilung\"";
            }
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is created on first access and then reused, so every caller gets the
                // same control with this feature as DataContext.
                if(_DescriptivePanel == null)
                {
                    _DescriptivePanel = new CostCenterAllocationFeatureDescriptivePanel() { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

        #endregion
    }
}
