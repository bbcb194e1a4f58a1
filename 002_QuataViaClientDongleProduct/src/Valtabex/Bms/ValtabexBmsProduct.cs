/*
 * Defines the BMS product with Id 10. It has one base license feature and a fixed array of five
 * add-on features, each created with HostingProduct pointing back at this product. Callers reach
 * them through DefaultFeature and ProductFeatures, which return the same instances every time.
 */
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.SmsFeature;
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.MultiMessageFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms
{
    internal class ValtabexBmsProduct : AbstractProduct
    {

        #region Fields

        private AbstractProductFeature[] _ProductFeatures;
        private DefaultFeature _DefaultFeature = new DefaultFeature();

        #endregion

        #region Constructor

        public ValtabexBmsProduct()
        {
            // The instance built here, with HostingProduct set, is the one DefaultFeature returns;
            // its constructor already reads the licensed counts from the dongle.
            _DefaultFeature = new DefaultFeature() { HostingProduct = this };

            // ProductFeatures hands the add-ons out in this order; the array is built once and
            // returned as the same object, so a change to it is seen by every caller.
            _ProductFeatures = new AbstractProductFeature[]
            {
                new SmsFeature(){ HostingProduct = this },
                new MultiMessageFeature(){ HostingProduct = this },
                new Features.InstructionsFeature.InstructionsFeature(){ HostingProduct = this },
                new Features.CostCenterAllocationFeature.CostCenterAllocationFeature(){ HostingProduct = this },
                new Features.WebVisualizationFeature.WebVisualizationFeature(){ HostingProduct = this }
            };
        }

        #endregion

        #region Properties

        public override int Id
        {
            get { return 10; }
        }

        public override string Name
        {
            get
            {
                return "Creative Studio / BMS";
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

        #endregion
    }
}
