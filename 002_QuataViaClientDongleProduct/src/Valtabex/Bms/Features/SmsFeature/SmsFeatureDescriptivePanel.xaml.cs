/*
 * Code-behind for a panel whose button sends its data-bound product feature to the license
 * manager's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.SmsFeature
{
    /// <summary>
    /// Interaction logic for SmsFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class SmsFeatureDescriptivePanel : UserControl
    {
        public SmsFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // Any other DataContext type becomes null via the as-cast and is passed on anyway.
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
