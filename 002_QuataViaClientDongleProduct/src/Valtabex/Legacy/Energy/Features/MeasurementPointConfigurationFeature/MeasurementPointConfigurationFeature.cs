/*
 * Defines a fixed legacy energy feature entry. Its Id is constant, its display name is looked up
 * by resource key, and its descriptive panel is created lazily with this feature as DataContext.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.MeasurementPointConfigurationFeature
{
    public class MeasurementPointConfigurationFeature : AbstractProductFeature
    {

        private MeasurementPointConfigurationFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 11003;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyMeasruementPointConfigurationLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is constructed only while the field is null. After that, the stored
                // control is returned.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new MeasurementPointConfigurationFeatureDescriptivePanel {DataContext = this};
                }
                return _DescriptivePanel;
            }
        }

    }
}
