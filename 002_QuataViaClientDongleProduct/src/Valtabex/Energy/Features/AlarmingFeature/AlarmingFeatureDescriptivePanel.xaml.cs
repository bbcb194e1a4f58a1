/*
 * Code-behind whose single button adds the panel's bound product feature to the license manager
 * cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.AlarmingFeature
{
    /// <summary>
    /// Interaction logic for AlarmingFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class AlarmingFeatureDescriptivePanel : UserControl
    {
        public AlarmingFeatureDescriptivePanel()
        {
            // Builds the XAML-declared content, so it must precede any use of named elements.
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
        }
    }
}
