/*
 * Describes one add-on feature of the BMS product. It exposes a fixed Id and name and builds its
 * descriptive panel the first time the panel is requested.
 */
using System.Windows.Controls;
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.MultiMessageFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.MultiMessageFeature
{
    public class MultiMessageFeature : AbstractProductFeature
    {
        #region Fields

        private MultiMessageFeatureDescriptivePanel _DescriptivePanel;

        #endregion

        #region Properties

        public override int Id
        {
            get { return 10003; }
        }

        public override string Name
        {
            get
            {
                return "Funktionsmodul \"MultiMessage\"";
            }
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is created only once, so its DataContext stays bound to this feature
                // for as long as the feature exists.
                if(_DescriptivePanel == null)
                {
                    _DescriptivePanel = new MultiMessageFeatureDescriptivePanel() { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

        #endregion
    }
}
