/*
 * Code-behind for a feature panel whose add-to-cart button hands the panel's bound feature to the
 * license manager window's cart.
 */
using System.Windows;

namespace QuataVia.Client.Dongle.Product.BACnet2Valtabex.Features {

    /// <summary>
    /// Interaction logic for DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel {

        public DefaultFeatureDescriptivePanel() {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e) {
            // The feature is read from DataContext, so the panel must be bound to a feature before
            // the click.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

    }
}
