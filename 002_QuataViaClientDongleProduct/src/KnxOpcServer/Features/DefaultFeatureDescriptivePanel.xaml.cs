/*
 * WPF user control whose routed-event handler hands the feature bound as its DataContext to the
 * cart of the shared license manager window.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.KnxOpcServer.Features
{
    public partial class DefaultFeatureDescriptivePanel : UserControl
    {
        public DefaultFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The as cast gives null, not an exception, when DataContext isn't an
            // AbstractProductFeature.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
