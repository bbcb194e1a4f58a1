/*
 * Code-behind for the maxi applet feature panel, which forwards its add-to-cart click to the
 * license manager window's cart.
 */
using System.Windows;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.ValtabexHome.Features {

    /// <summary>
    /// Interaction logic for MaxiAppletFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class MaxiAppletFeatureDescriptivePanel {

        public MaxiAppletFeatureDescriptivePanel() {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e) {
            // The feature passed on is whatever the panel's DataContext holds, reached through the
            // shared Instance.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

    }
}
