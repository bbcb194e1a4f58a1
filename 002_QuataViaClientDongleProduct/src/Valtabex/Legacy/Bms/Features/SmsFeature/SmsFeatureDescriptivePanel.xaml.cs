/*
 * WPF panel whose button adds its bound feature to the cart of LicenseManagerWindow.Instance.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.SmsFeature
{
    /// <summary>
    /// Interaction logic for SmsFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class SmsFeatureDescriptivePanel : UserControl
    {
        public SmsFeatureDescriptivePanel() => InitializeComponent();

        /// <summary>
        /// A DataContext of any other type becomes null through the as-cast before the call.
        /// </summary>
        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
