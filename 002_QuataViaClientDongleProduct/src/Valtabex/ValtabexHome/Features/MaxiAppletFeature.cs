/*
 * Describes the MaxiApplet add-on of the home product with a fixed Id and name, and creates its
 * descriptive panel the first time the panel is requested.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features
{
    public class MaxiAppletFeature : AbstractProductFeature
    {
        #region Fields

        private MaxiAppletFeatureDescriptivePanel _DescriptiveUserControl;

        #endregion

        #region Properties

        public override int Id
        {
            get { return 12002; }
        }

        public override string Name
        {
            get
            {
                return "Erweiterungsmodul - MaxiApplet";
            }
        }

        public override UserControl DescriptiveUserControl
        {
            get
            {
                // Built on first access with this feature as DataContext, then the same control is
                // returned on every later access.
                if (_DescriptiveUserControl == null)
                {
                    _DescriptiveUserControl = new MaxiAppletFeatureDescriptivePanel() { DataContext = this };
                }
                return _DescriptiveUserControl;
            }
        }

        #endregion
    }
}
