/*
 * Defines a fixed legacy energy feature entry. Its Id is constant, its name is looked up by
 * resource key, and its descriptive panel is created lazily and bound to this instance.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.DataImportFeature

{
    public class DataImportFeature : AbstractProductFeature
    {

        private DataImportFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 11006;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyDataImportLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is created only when the field is still null. It is reused for every
                // later read.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new DataImportFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

    }
}
