/*
 * Defines a fixed legacy BMS feature entry. Its Id is a constant, its name comes from a string
 * resource key, and its descriptive panel is bound to this instance.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.MultiMessageFeature
{
    public class MultiMessageFeature : AbstractProductFeature
    {
        private MultiMessageFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 10003;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsMultiMessageLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is created lazily on first access and then cached in the field. Every
                // later read hands back that same control.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new MultiMessageFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

    }
}
