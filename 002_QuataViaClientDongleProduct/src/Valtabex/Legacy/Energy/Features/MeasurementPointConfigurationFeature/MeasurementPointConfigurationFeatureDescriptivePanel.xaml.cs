/*
 * WPF user control that loads its markup content and, on a routed event, forwards its DataContext
 * feature to the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.MeasurementPointConfigurationFeature
{
    public partial class MeasurementPointConfigurationFeatureDescriptivePanel : UserControl
    {
        public MeasurementPointConfigurationFeatureDescriptivePanel()
        {
            // Loads the content defined in the paired markup; without this call the control shows
            // nothing.
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
