/*
 * Code-behind for a WPF user control that adds the feature set as its DataContext to the cart held
 * by LicenseManagerWindow.Instance when its button is clicked.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.InstructionsFeature
{
    /// <summary>
    /// Interaction logic for InstructionsFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class InstructionsFeatureDescriptivePanel : UserControl 
    {
        public InstructionsFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // A DataContext of any other type becomes null through the as-cast and is passed on as
            // is.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
