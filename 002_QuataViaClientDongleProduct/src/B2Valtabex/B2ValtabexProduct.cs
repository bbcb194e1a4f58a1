/*
 * Defines product 21, whose only licensable item is its default feature; ProductFeatures returns
 * an empty array, so callers that iterate it get no items and do not need a null check.
 */
using QuataVia.Client.Dongle.Product.B2Valtabex.Features;

using System.Collections.Generic;

namespace QuataVia.Client.Dongle.Product.B2Valtabex {
    internal class B2ValtabexProduct: AbstractProduct {
        public B2ValtabexProduct() {
            // The default feature is built in the constructor because a field initializer cannot
            // refer to this, and the feature needs HostingProduct to point back here.
            _DefaultFeature = new DefaultFeature() {
                HostingProduct = this
            };

        }

        // Product Id
        public override int Id => 21;

        // Product Name
        public override string Name => LicenseManagerWindow.FindStringResource("ProductNameB2B-CON");


        // Feature List
        private AbstractProductFeature[] _ProductFeatures = new AbstractProductFeature[0];

        // Default Feature
        private DefaultFeature _DefaultFeature;

        public override AbstractProductFeature DefaultFeature => _DefaultFeature;

        public override AbstractProductFeature[] ProductFeatures => _ProductFeatures;
    }   
}
