/*
 * WPF panel that passes its data-bound feature to the license manager window when its add-to-cart
 * handler runs.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.WebVisualizationFeature
{
    /// <summary>
    /// Interaction logic for WebVisualizationFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class WebVisualizationFeatureDescriptivePanel : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the matching XAML markup, so the panel's elements exist only
        /// after this call.
        /// </summary>
        public WebVisualizationFeatureDescriptivePanel() => InitializeComponent();

        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
