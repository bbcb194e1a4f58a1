/*
 * Code-behind for a user control whose add-to-cart button passes its bound data context, as a
 * product feature, to the shared license manager window.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.WeatherDataServiceFeature
{
    public partial class WeatherDataServiceDescriptivePanel : UserControl
    {
        public WeatherDataServiceDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The as cast gives null, not an exception, when DataContext is unset or not an
            // AbstractProductFeature.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
