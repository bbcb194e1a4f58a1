/*
 * WPF panel whose button handler adds the data-bound feature to the cart of the license manager
 * window.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.ManualDataLoggingFeature
{
    /// <summary>
    /// Interaction logic for ManualDataLoggingFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class ManualDataLoggingFeatureDescriptivePanel : UserControl
    {
        public ManualDataLoggingFeatureDescriptivePanel() => InitializeComponent();

        /// <summary>
        /// The as-cast turns a DataContext that is not an AbstractProductFeature into null instead
        /// of throwing.
        /// </summary>
        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
