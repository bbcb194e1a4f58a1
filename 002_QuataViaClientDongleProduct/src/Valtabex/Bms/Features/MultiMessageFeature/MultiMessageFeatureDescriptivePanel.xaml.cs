/*
 * Code-behind for a WPF user control whose button sends its DataContext, taken as a product
 * feature, to the cart of the shared LicenseManagerWindow.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.MultiMessageFeature
{
    /// <summary>
    /// Interaction logic for MultiMessageFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class MultiMessageFeatureDescriptivePanel : UserControl 
    {
        public MultiMessageFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // If DataContext is unset or not an AbstractProductFeature, the as-cast yields null
            // and that null reaches AddFeatureToCart.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
