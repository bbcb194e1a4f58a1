/*
 * Defines a product feature with the fixed Id 14002 and a name from a string resource. Its
 * descriptive panel is created on first access with the feature as DataContext, so the panel's
 * cart button hands this same object to the license manager.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy.Features.WeatherAdjustmentFeature
{
    public class WeatherAdjustmentFeature : AbstractProductFeature
    {
        #region Private members
        WeatherAdjustmentDescriptivePanel _DescriptivePanel;
        #endregion

        #region Public Properties

        public override int Id
        {
            get { return 14002; }   
        }

        public override string Name
        {
            get { return LicenseManagerWindow.FindStringResource("FeatureNameValtabexEnergyWeatherAdjustment");  }
        }

        public override UserControl DescriptiveUserControl
        {
            get 
            {
                // Lazy creation keeps exactly one panel per feature instance.
                if(_DescriptivePanel == null)
                    _DescriptivePanel = new WeatherAdjustmentDescriptivePanel() { DataContext = this };
                return _DescriptivePanel;
            }
        }
        #endregion
    }
}
