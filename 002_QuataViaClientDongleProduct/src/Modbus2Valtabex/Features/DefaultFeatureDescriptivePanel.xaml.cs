/*
 * Code-behind for the Modbus2Valtabex default feature panel; the button sends the DataContext, as
 * AbstractProductFeature, to the license manager window's AddFeatureToCart, yielding null for
 * other types.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Modbus2Valtabex.Features
{
    /// <summary>
    /// Interaction logic for DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel : System.Windows.Controls.UserControl
    {
        public DefaultFeatureDescriptivePanel()
        {
            this.InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
