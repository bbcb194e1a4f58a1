/*
 * WPF user control that passes its bound DataContext feature to the license manager window's cart
 * when its routed event fires.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.WeatherDataServiceFeature
{
    public partial class WeatherDataServiceDescriptivePanel : UserControl
    {
        public WeatherDataServiceDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The window is reached through its static Instance member, so this panel holds no
            // reference of its own.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
