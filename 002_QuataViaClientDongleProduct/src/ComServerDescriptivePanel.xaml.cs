/*
 * Code-behind for the communication server description panel; its button passes the DataContext,
 * cast to AbstractProductFeature, to the license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product
{
    /// <summary>
    /// Interaction logic for ComServerDescriptivePanel.xaml
    /// </summary>
    public partial class ComServerDescriptivePanel : System.Windows.Controls.UserControl
    {
        public ComServerDescriptivePanel()
        {
            this.InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // The as cast yields null, not an exception, when DataContext holds some other type.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
