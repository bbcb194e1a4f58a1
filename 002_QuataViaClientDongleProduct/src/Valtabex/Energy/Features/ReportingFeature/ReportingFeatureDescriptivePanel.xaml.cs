/*
 * Code-behind whose button handler adds the feature bound to this panel through the license
 * manager window's AddFeatureToCart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.ReportingFeature
{
    /// <summary>
    /// Interaction logic for ReportingFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class ReportingFeatureDescriptivePanel : UserControl
    {
        public ReportingFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The sender and event arguments are unused; only the panel's DataContext decides what
            // is added.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
