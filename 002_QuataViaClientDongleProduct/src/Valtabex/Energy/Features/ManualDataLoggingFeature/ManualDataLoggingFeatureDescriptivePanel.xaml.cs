/*
 * Code-behind for a descriptive panel; its one click handler passes the bound feature object to
 * the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.ManualDataLoggingFeature
{
    /// <summary>
    /// Interaction logic for ManualDataLoggingFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class ManualDataLoggingFeatureDescriptivePanel : UserControl
    {
        public ManualDataLoggingFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // A DataContext that is not an AbstractProductFeature yields null from the as-cast
            // rather than an exception.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
   }
}
