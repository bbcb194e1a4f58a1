/*
 * Describes a fixed legacy BMS feature with a constant Id and a resource-based display name. It
 * also has a lazily created descriptive panel whose DataContext is the feature itself.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.SmsFeature
{
    public class SmsFeature : AbstractProductFeature
    {
        private SmsFeatureDescriptivePanel _DescriptiveUserControl;

        public override int Id
        {
            get
            {
                return 10002;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsSmsLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is built only on the first read. The cached instance is reused after
                // that, so its bindings keep pointing at this feature.
                if (_DescriptiveUserControl == null)
                {
                    _DescriptiveUserControl = new SmsFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptiveUserControl;
            }
        }

    }
}
