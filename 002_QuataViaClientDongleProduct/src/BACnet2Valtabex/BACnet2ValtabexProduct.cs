/*
 * Product 22 with no child features: the empty list makes AbstractProduct.CreateTreeViewItem add
 * no child nodes and Update refresh only the default feature.
 */
using QuataVia.Client.Dongle.Product.BACnet2Valtabex.Features;

namespace QuataVia.Client.Dongle.Product.BACnet2Valtabex {
    internal class BACnet2ValtabexProduct: AbstractProduct {
        public BACnet2ValtabexProduct() {
            // HostingProduct is set so that the default feature's request element carries
            // productId 22.
            _DefaultFeature = new DefaultFeature() {
                HostingProduct = this
            };
        }

        // Product Id
        public override int Id => 22;

        // Product Name
        public override string Name => LicenseManagerWindow.FindStringResource("ProductNameBACnet2B-CON");

        // Feature List
        private AbstractProductFeature[] _ProductFeatures = new AbstractProductFeature[0];

        // Default Feature
        private DefaultFeature _DefaultFeature;

        public override AbstractProductFeature DefaultFeature => _DefaultFeature;

        public override AbstractProductFeature[] ProductFeatures => _ProductFeatures;
    }
}
