/*
 * Code-behind for a descriptive panel whose click handler forwards the bound DataContext, cast to
 * AbstractProductFeature, to the license manager window's AddFeatureToCart method.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.WeatherAdjustmentFeature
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
