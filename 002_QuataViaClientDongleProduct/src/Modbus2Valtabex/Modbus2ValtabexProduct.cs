/*
 * Defines the Modbus2Valtabex product: id 23, a resource-based name, one default feature created
 * in the constructor and linked back through HostingProduct, and no further features.
 */
using System.Windows;

namespace QuataVia.Client.Dongle.Product.Modbus2Valtabex
{
    internal class Modbus2ValtabexProduct : AbstractProduct
    {
        Features.DefaultFeature _DefaultFeature;

        public Modbus2ValtabexProduct()
        {
            _DefaultFeature = new Features.DefaultFeature() { HostingProduct = this };
        }

        public override int Id
        {
            get { return 23; }
        }

        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("ProductNameModbus2Valtabex"); }
        }

        public override AbstractProductFeature DefaultFeature
        {
            get { return _DefaultFeature; }
        }

        /// <summary>
        /// An empty array rather than null, so callers can enumerate ProductFeatures without a null
        /// check.
        /// </summary>
        AbstractProductFeature[] _ProductFeatures = new AbstractProductFeature[0];
        public override AbstractProductFeature[] ProductFeatures
        {
            get { return _ProductFeatures; }
        }
    }
}
