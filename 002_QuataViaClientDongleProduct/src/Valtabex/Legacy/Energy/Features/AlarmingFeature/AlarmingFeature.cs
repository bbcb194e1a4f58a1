/*
 * Represents a fixed legacy energy feature. It has a constant Id, a display name taken from a
 * string resource key, and a descriptive panel built on first use with this feature as its
 * DataContext.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.AlarmingFeature
{
    public class AlarmingFeature : AbstractProductFeature
    {

        private AlarmingFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get
            {
                return 11004;
            }
        }

        public override string Name
        {
            get
            {
                return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyAlarmingLegacy");
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                // The panel is constructed on the first request and cached. Subsequent reads
                // return the stored control.
                if (_DescriptivePanel == null)
                {
                    _DescriptivePanel = new AlarmingFeatureDescriptivePanel { DataContext = this };
                }
                return _DescriptivePanel;
            }
        }

    }
}
