/*
 * Defines product 14, whose constructor builds its default feature separately from the two further
 * features returned by ProductFeatures, and sets each feature's HostingProduct to this product.
 * Each property returns the same instances every time, so feature state such as pending requests
 * and dirty flags lasts for the product's lifetime.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy
{
    class ValtabexEnergyProduct : AbstractProduct
    {
        #region Private members
        Features.DefaultFeature.DefaultFeature _DefaultFeature;
        AbstractProductFeature[] _ProductFeatures;
        #endregion

        #region Constructor

        public ValtabexEnergyProduct()
        {
            _DefaultFeature = new Features.DefaultFeature.DefaultFeature() { HostingProduct = this };
            _ProductFeatures = new AbstractProductFeature[]
			{
				new Features.WeatherAdjustmentFeature.WeatherAdjustmentFeature() { HostingProduct = this },
                new Features.WeatherDataServiceFeature.WeatherDataServiceFeature() { HostingProduct = this }
			};
        }
        #endregion

        #region Public properties

        public override int Id
        {
            get { return 14; }
        }

        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("ProductNameValtabexEnergy"); }
        }

        public override AbstractProductFeature DefaultFeature
        {
            get { return _DefaultFeature; }
        }

        public override AbstractProductFeature[] ProductFeatures
        {
            get { return _ProductFeatures; }
        }
        #endregion
    }
}
