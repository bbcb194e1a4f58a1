/*
 * Defines the home product with Id 12. It has a base license feature and a single add-on, both
 * created with HostingProduct set to this product and returned as the same instances on every
 * access.
 */
using QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features;

namespace QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome
{
    public class ValtabexHomeProduct : AbstractProduct
    {

        #region Fields

        private AbstractProductFeature[] _ProductFeatures;
        private Features.DefaultFeature _DefaultFeature = new QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features.DefaultFeature();

        #endregion

        #region Constructor

        public ValtabexHomeProduct()
        {
            // The instance with HostingProduct set is the one DefaultFeature returns, and its
            // constructor already loads the data point count.
            _DefaultFeature = new QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features.DefaultFeature() { HostingProduct = this };

            // ProductFeatures returns this array itself, so the home product offers exactly one
            // add-on.
            _ProductFeatures = new AbstractProductFeature[]
            {
                new Features.MaxiAppletFeature(){ HostingProduct = this }
            };
        }

        #endregion

        #region Properties

        public override int Id
        {
            get { return 12; }
        }

        public override string Name
        {
            get
            {
                return "B-CON Home";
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
