/*
 * Code-behind for a WPF user control whose button click hands the feature bound as its DataContext
 * to the cart of the shared LicenseManagerWindow instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.CostCenterAllocationFeature
{
    /// <summary>
    /// Interaction logic for CostCenterAllocationFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class CostCenterAllocationFeatureDescriptivePanel : UserControl 
    {
        public CostCenterAllocationFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The as-cast gives null when DataContext is not an AbstractProductFeature, and that
            // null is passed on unchanged.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
