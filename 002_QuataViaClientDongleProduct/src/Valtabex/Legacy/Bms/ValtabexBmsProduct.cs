/*
 * Builds legacy BMS product 10 from a default feature plus five optional features: SmsFeature,
 * MultiMessageFeature, InstructionsFeature, CostCenterAllocationFeature and
 * WebVisualizationFeature. The constructor creates each one with HostingProduct pointing back to
 * this product.
 */
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.CostCenterAllocationFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.InstructionsFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.MultiMessageFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.SmsFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.WebVisualizationFeature;

using System.Collections.Generic;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms {
    internal class ValtabexBmsProduct: AbstractProduct {
        private AbstractProductFeature[] _ProductFeatures;
        private DefaultFeature _DefaultFeature = new DefaultFeature();

        public ValtabexBmsProduct() {
            // Built here so it can reference this product; its own constructor also loads the
            // datapoint and client counts from the dongle.
            _DefaultFeature = new DefaultFeature() {
                HostingProduct = this
            };

            // This array order is the order callers see when they iterate ProductFeatures.
            _ProductFeatures = new AbstractProductFeature[] {
                new SmsFeature() { HostingProduct = this },
                new MultiMessageFeature() { HostingProduct = this },
                new InstructionsFeature() { HostingProduct = this },
                new CostCenterAllocationFeature() { HostingProduct = this },
                new WebVisualizationFeature() { HostingProduct = this }
            };
        }

        // Product Id
        public override int Id {
            get { return 10; }
        }

        // Product Name
        public override string Name => LicenseManagerWindow.FindStringResource("ProductNameValtabexBmsLegacy");

        // Default Feature
        public override AbstractProductFeature DefaultFeature => _DefaultFeature;

        // Feature List
        public override AbstractProductFeature[] ProductFeatures => _ProductFeatures;
    }
   
}
