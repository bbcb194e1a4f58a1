/*
 * WPF panel that sends the feature it is bound to into the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.MultiMessageFeature
{
    /// <summary>
    /// Interaction logic for MultiMessageFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class MultiMessageFeatureDescriptivePanel : UserControl
    {
        public MultiMessageFeatureDescriptivePanel() => InitializeComponent();

        /// <summary>
        /// DataContext is read at click time, so the panel passes whichever feature is bound at
        /// that moment.
        /// </summary>
        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
