/*
 * WPF user control whose handler adds the feature bound as its DataContext to the cart of the
 * license manager window.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.ReportingFeature
{
    public partial class ReportingFeatureDescriptivePanel : UserControl
    {
        public ReportingFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // DataContext is read at event time, so the feature added is whichever one is bound at
            // that moment.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
