/*
 * Supplies a fixed legacy energy feature with a constant Id and a name taken from string
 * resources. Its descriptive panel is created on first use and bound to this feature.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.ManualDataLoggingFeature
{
    public class ManualDataLoggingFeature : AbstractProductFeature
    {

        private ManualDataLoggingFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 11005;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyManualDataLoggingLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is built once and cached. Every later read of DescriptiveUserControl
                // returns the same instance.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new ManualDataLoggingFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

    }
}
