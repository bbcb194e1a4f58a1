/*
 * Code-behind for a descriptive panel; its button passes the DataContext, cast with "as" to
 * AbstractProductFeature, to the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.WeatherDataServiceFeature
{
    public partial class WeatherDataServiceDescriptivePanel : UserControl
    {
        public WeatherDataServiceDescriptivePanel()
        {
            InitializeComponent();
        }
        
        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
