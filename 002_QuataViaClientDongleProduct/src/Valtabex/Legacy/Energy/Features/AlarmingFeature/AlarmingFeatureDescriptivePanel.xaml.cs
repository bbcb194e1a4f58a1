/*
 * WPF panel whose add-to-cart handler forwards the bound feature to LicenseManagerWindow.Instance.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.AlarmingFeature
{
    /// <summary>
    /// Interaction logic for AlarmingFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class AlarmingFeatureDescriptivePanel : UserControl
    {
        public AlarmingFeatureDescriptivePanel() => InitializeComponent();

        /// <summary>
        /// Nothing is checked here, so a non-feature DataContext reaches AddFeatureToCart as null.
        /// </summary>
        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
