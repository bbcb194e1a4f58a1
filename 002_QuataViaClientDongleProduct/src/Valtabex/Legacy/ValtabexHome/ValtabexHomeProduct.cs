/*
 * Builds legacy home product 12 from its default feature and a single optional MaxiAppletFeature.
 * Both are given this product as HostingProduct in the constructor, because a field initializer
 * cannot refer to this.
 */
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.ValtabexHome.Features;

using System.Collections.Generic;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.ValtabexHome {
    public class ValtabexHomeProduct: AbstractProduct {
        private AbstractProductFeature[] _ProductFeatures;
        private DefaultFeature _DefaultFeature = new DefaultFeature();


        public ValtabexHomeProduct() {
            // While being constructed, the default feature reads its datapoint count from the
            // dongle.
            _DefaultFeature = new DefaultFeature() {
                HostingProduct = this
            };

            _ProductFeatures = new AbstractProductFeature[] { new MaxiAppletFeature() { HostingProduct = this } };
        }

        // Product Id
        public override int Id => 12;

        // Product Name
        public override string Name => LicenseManagerWindow.FindStringResource("ProductNameValtabexHomeLegacy");

        // Default Feature
        public override AbstractProductFeature DefaultFeature => _DefaultFeature;

        // Feature List
        public override AbstractProductFeature[] ProductFeatures => _ProductFeatures;
    
    
    }
}
