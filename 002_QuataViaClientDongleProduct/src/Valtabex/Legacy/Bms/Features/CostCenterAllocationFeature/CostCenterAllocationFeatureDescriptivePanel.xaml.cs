/*
 * Code-behind for the cost center allocation feature panel: clicking add-to-cart sends the feature
 * bound to this control to the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.CostCenterAllocationFeature {

    /// <summary>
    /// Interaction logic for CostCenterAllocationFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class CostCenterAllocationFeatureDescriptivePanel : UserControl {

        public CostCenterAllocationFeatureDescriptivePanel() {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e) {
            // The `as` cast gives null instead of throwing when the DataContext is not an
            // AbstractProductFeature.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

    }
}
