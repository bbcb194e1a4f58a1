/*
 * Provides a constant-Id legacy BMS feature entry. Its display name comes from the string
 * resources, and its descriptive panel is created on demand and bound to this feature instance.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.WebVisualizationFeature
{
    public class WebVisualizationFeature : AbstractProductFeature
    {
        private WebVisualizationFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 10006;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsWebVisualizationLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The control is created once and stored. Repeated reads of DescriptiveUserControl
                // return the same panel rather than a new one.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new WebVisualizationFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

    }
}
