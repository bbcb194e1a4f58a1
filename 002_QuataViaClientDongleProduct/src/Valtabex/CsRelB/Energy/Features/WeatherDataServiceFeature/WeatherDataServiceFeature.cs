/*
 * Describes the weather data service feature of the Valtabex energy product, with a fixed id, a
 * resource-based name and a description panel bound to this feature.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy.Features.WeatherDataServiceFeature
{
    public class WeatherDataServiceFeature : AbstractProductFeature
    {
        WeatherDataServiceDescriptivePanel _DescriptivePanel;

        public override int Id
        {
            get { return 13008; }
        }

        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsWeatherDataService"); }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get {
                // Created lazily on first access and cached, so every caller gets the same panel,
                // whose cart button reads this feature from DataContext.
                if (_DescriptivePanel == null)
                    _DescriptivePanel = new WeatherDataServiceDescriptivePanel() { DataContext = this };
                return _DescriptivePanel;
            }
        }
    }
}
