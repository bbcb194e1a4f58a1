/*
 * Code-behind for a descriptive panel whose button adds the DataContext feature, cast to
 * AbstractProductFeature, to the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy.Features.WeatherAdjustmentFeature
{
    public partial class WeatherAdjustmentDescriptivePanel : UserControl
    {
        public WeatherAdjustmentDescriptivePanel()
        {
            InitializeComponent();
        }
        
        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
