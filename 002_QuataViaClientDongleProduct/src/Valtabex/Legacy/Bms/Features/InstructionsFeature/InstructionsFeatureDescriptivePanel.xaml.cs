/*
 * WPF panel whose add-to-cart handler hands its bound feature to the single LicenseManagerWindow
 * instance's cart.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.InstructionsFeature
{
    /// <summary>
    /// Interaction logic for InstructionsFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class InstructionsFeatureDescriptivePanel : UserControl
    {
        public InstructionsFeatureDescriptivePanel() => InitializeComponent();

        /// <summary>
        /// The as-cast gives null, not an exception, when DataContext is not an
        /// AbstractProductFeature.
        /// </summary>
        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
