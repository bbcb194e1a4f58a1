/*
 * Supplies one fixed feature entry for the legacy BMS product. It has a constant Id, a display
 * name looked up in the string resources, and a descriptive panel that is built on first request
 * with this feature as its data context.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.InstructionsFeature
{
    public class InstructionsFeature : AbstractProductFeature
    {
        private InstructionsFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 10004;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsInstructionsFeatureLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is built once per feature instance. Later reads return the same
                // control.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new InstructionsFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

    }
}
