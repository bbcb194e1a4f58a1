/*
 * Wires the panel's add-to-cart button to the license manager window, using the panel's
 * DataContext as the feature to add.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.WebVisualizationFeature
{
    /// <summary>
    /// Interaction logic for WebVisualizationFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class WebVisualizationFeatureDescriptivePanel : UserControl
    {
        public WebVisualizationFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // Goes through the window's static Instance property on each click.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
