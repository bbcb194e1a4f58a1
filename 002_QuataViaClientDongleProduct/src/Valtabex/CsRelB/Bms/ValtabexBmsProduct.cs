/*
 * Builds the CsRelB Valtabex BMS product. The constructor creates the default feature and eight
 * child features, each pointing back through HostingProduct. The base class turns them into the
 * tree node and its children when TreeViewItem is first read.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms
{
    /// <summary>
    /// Product 13. The default feature (13001) is held apart from the ProductFeatures list, which
    /// is in id order.
    /// </summary>
    internal class ValtabexBmsProduct : AbstractProduct
    {
        #region Fields

        private AbstractProductFeature[] _ProductFeatures;
        private Features.DefaultFeature.DefaultFeature _DefaultFeature;

        #endregion

        #region Constructor

        public ValtabexBmsProduct()
        {
            // HostingProduct must be set before any request is built, because
            // GetRequestXmlInformation reads HostingProduct.Id for the productId attribute, here
            // 13.
            _DefaultFeature = new Features.DefaultFeature.DefaultFeature() { HostingProduct = this };

            // The array order is the order of the child nodes under the product node and the order
            // in which Update refreshes them.
            _ProductFeatures = new AbstractProductFeature[]
            {
                new Features.SmsFeature.SmsFeature() { HostingProduct = this },
                new Features.MultiMessageFeature.MultiMessageFeature() { HostingProduct = this },
                new Features.InstructionsFeature.InstructionsFeature() { HostingProduct = this },
                new Features.CostCenterAllocationFeature.CostCenterAllocationFeature() { HostingProduct = this },
                new Features.EnmsFeature.EnmsFeature() { HostingProduct = this },
                new Features.WeatherAdjustmentFeature.WeatherAdjustmentFeature() { HostingProduct = this },
                new Features.WeatherDataServiceFeature.WeatherDataServiceFeature() { HostingProduct = this },
                new Features.MaxiAppletFeature.MaxiAppletFeature() { HostingProduct = this }
            };
        }

        #endregion

        #region Properties

        public override int Id => 13;

        /// <summary>
        /// Looked up through LicenseManagerWindow.Instance on each read, so the window must exist
        /// before the tree node is made.
        /// </summary>
        public override string Name => LicenseManagerWindow.FindStringResource("ProductNameValtabexBms");

        public override AbstractProductFeature DefaultFeature => _DefaultFeature;

        public override AbstractProductFeature[] ProductFeatures => _ProductFeatures;

        #endregion
    }
}
