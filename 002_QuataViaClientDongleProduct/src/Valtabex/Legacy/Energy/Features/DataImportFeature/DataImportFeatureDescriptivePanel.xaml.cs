/*
 * WPF panel that hands the feature in its DataContext to the license manager window's cart on
 * click.
 */
using System.Windows;
using System.Windows.Controls;






namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.DataImportFeature
{
    /// <summary>
    /// Interaction logic for DataImportFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DataImportFeatureDescriptivePanel : UserControl
    {
        public DataImportFeatureDescriptivePanel() => InitializeComponent();

        /// <summary>
        /// The feature comes from DataContext, not from the sender, so it follows whatever is bound
        /// at click time.
        /// </summary>
        private void AddToCartBtnClick(object sender, RoutedEventArgs e) => LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
    }
}
