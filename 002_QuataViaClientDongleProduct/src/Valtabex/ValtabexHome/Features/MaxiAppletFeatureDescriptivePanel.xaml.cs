/*
 * Code-behind for a WPF user control that, on a button click, passes the feature bound as its
 * DataContext to LicenseManagerWindow.Instance for the cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features
{
    /// <summary>
    /// Interaction logic for MaxiAppletFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class MaxiAppletFeatureDescriptivePanel : UserControl 
    {
        public MaxiAppletFeatureDescriptivePanel()
        {
            InitializeComponent();
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The as-cast turns a DataContext of any other type into null, which is passed on
            // unchanged.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
    }
}
