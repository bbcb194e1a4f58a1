/*
 * Defines a product feature with the fixed Id 13008 and a name from a string resource. The
 * feature's descriptive panel is created once and uses the feature as its DataContext, so the
 * panel's cart button hands this same object back to the license manager.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.WeatherDataServiceFeature
{
    public class WeatherDataServiceFeature : AbstractProductFeature
    {
        #region Private members
        WeatherDataServiceDescriptivePanel _DescriptivePanel;
        #endregion

        #region Public properties

        public override int Id
        {
            get { return 13008; }
        }
        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsWeatherDataService"); }
        }
        public override UserControl DescriptiveUserControl
        {
            get 
            {
                // Created on first access only, so later reads return the same panel instance.
                if(_DescriptivePanel == null)
                    _DescriptivePanel = new WeatherDataServiceDescriptivePanel() { DataContext = this };
                return _DescriptivePanel;
            }
        }
        #endregion
    }
}
