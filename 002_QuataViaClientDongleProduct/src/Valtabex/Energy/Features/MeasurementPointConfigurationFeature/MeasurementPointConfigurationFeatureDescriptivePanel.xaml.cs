/*
 * Code-behind for a panel whose add-to-cart click forwards the panel's DataContext, cast to
 * AbstractProductFeature, to the license manager window.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.MeasurementPointConfigurationFeature
{
    /// <summary>
    /// Interaction logic for MeasurementPointConfigurationFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class MeasurementPointConfigurationFeatureDescriptivePanel : UserControl
    {
        public MeasurementPointConfigurationFeatureDescriptivePanel()
        {
            // Creates the elements declared in the matching XAML file; the panel has no content
            // until this runs.
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
