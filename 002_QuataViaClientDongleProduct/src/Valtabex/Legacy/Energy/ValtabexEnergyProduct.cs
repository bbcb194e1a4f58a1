/*
 * Assembles the legacy energy product with a constant Id and a resource-based name. It holds one
 * DefaultFeature separately and six further features in a fixed array. All features are created
 * once in the constructor, each with HostingProduct set to this product, and the properties return
 * those same instances on every read.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy
{
    class ValtabexEnergyProduct : AbstractProduct
    {

        private Features.DefaultFeature.DefaultFeature _DefaultFeature;
        private AbstractProductFeature[] _ProductFeatures;

        public ValtabexEnergyProduct()
        {
            // The default feature is kept outside the ProductFeatures array. Callers reach it only
            // through DefaultFeature.
            _DefaultFeature = new Features.DefaultFeature.DefaultFeature { HostingProduct = this };

            // The array order set here is the order ProductFeatures returns. The same array object
            // is handed out on every read.
            _ProductFeatures = new AbstractProductFeature[]
            {
                new Features.ReportingFeature.ReportingFeature {HostingProduct = this},
                new Features.MeasurementPointConfigurationFeature.MeasurementPointConfigurationFeature {HostingProduct = this},
                new Features.AlarmingFeature.AlarmingFeature() {HostingProduct = this},
                new Features.ManualDataLoggingFeature.ManualDataLoggingFeature {HostingProduct = this},
                new Features.DataImportFeature.DataImportFeature {HostingProduct = this},
                new Features.WeatherDataServiceFeature.WeatherDataServiceFeature {HostingProduct = this}
            };
        }

        public override int Id
        {
            get
            {
                return 11;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("ProductNameValtabexEnergyLegacy");
            }
        }

        public override AbstractProductFeature DefaultFeature
        {
            get
            {
                return _DefaultFeature;
            }
        }

        public override AbstractProductFeature[] ProductFeatures
        {
            get
            {
                return _ProductFeatures;
            }
        }

    }
}
