/*
 * Code-behind for a feature description panel; its button takes the feature bound as DataContext
 * and hands it to the license manager window's cart.
 */
using System.Windows;

namespace QuataVia.Client.Dongle.Product.B2Valtabex.Features
{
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
