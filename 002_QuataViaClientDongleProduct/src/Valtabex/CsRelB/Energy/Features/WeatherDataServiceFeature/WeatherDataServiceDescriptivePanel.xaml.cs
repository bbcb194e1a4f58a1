/*
 * Code-behind for the weather data service feature panel; its button sends the bound DataContext,
 * cast to AbstractProductFeature, to the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy.Features.WeatherDataServiceFeature
{
    /// <summary>
    /// Interaction logic for WeatherDataServiceDescriptivePanel.xaml
    /// </summary>
    public partial class WeatherDataServiceDescriptivePanel : System.Windows.Controls.UserControl
    {
        public WeatherDataServiceDescriptivePanel()
        {
            this.InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
