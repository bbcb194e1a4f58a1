/*
 * Code-behind for a descriptive panel; clicking its button adds the DataContext feature to the
 * license manager window's cart, with a null argument for any non-feature DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.SmsFeature
{
    public partial class SmsFeatureDescriptivePanel : UserControl
    {
        public SmsFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
