/*
 * Code-behind linking the panel's button to the license manager window, which receives the panel's
 * DataContext as the feature.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.DataImportFeature
{
    /// <summary>
    /// Interaction logic for DataImportFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DataImportFeatureDescriptivePanel : UserControl
    {
        public DataImportFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // DataContext is read at click time, so rebinding the panel changes which feature is
            // added.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
