/*
 * Describes one add-on feature of the BMS product through a fixed Id and name, and builds its own
 * descriptive panel when first asked. It is listed among the add-ons in the BMS product.
 */
using System.Windows.Controls;
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.InstructionsFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.InstructionsFeature
{
    public class InstructionsFeature : AbstractProductFeature
    {
        #region Fields

        private InstructionsFeatureDescriptivePanel _DescriptivePanel;

        #endregion

        #region Properties

        public override int Id
        {
            get { return 10004; }
        }

        public override string Name
        {
            get
            {
                return "Funktionsmodul \"Handlungsanweisung\"";
            }
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                // The first access creates the panel with this feature as DataContext; every later
                // access returns that same control.
                if(_DescriptivePanel == null)
                {
                    _DescriptivePanel = new InstructionsFeatureDescriptivePanel() { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

        #endregion
    }
}
