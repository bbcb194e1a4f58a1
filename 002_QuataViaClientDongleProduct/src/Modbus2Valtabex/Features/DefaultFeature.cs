/*
 * Describes the Modbus2Valtabex default feature with a fixed id, a name read from string resources
 * and a description panel bound to this feature.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Modbus2Valtabex.Features
{
    public class DefaultFeature : AbstractProductFeature
    {
        DefaultFeatureDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get { return 23001; }
        }

        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameModbus2ValtabexDefaultFeature"); }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get {
                // Created on first access and then reused, so every caller gets the same panel,
                // whose DataContext is this feature for its cart button.
                if (_DescriptivePanel == null)
                    _DescriptivePanel = new DefaultFeatureDescriptivePanel() { DataContext = this };
                return _DescriptivePanel;
            }
        }
    }
}
