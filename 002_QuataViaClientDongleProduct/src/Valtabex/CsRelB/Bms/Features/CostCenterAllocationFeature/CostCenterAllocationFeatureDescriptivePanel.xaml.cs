/*
 * Code-behind for a feature description panel whose add-to-cart button passes the panel's
 * DataContext to the shared license manager window's cart.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.CostCenterAllocationFeature
	{
	/// <summary>
	/// Interaction logic for CostCenterAllocationFeatureDescriptivePanel.xaml
	/// </summary>
	public partial class CostCenterAllocationFeatureDescriptivePanel : UserControl
		{
		public CostCenterAllocationFeatureDescriptivePanel()
			{
			InitializeComponent();
			}
		private void AddToCartBtnClick(object sender, RoutedEventArgs e)
			{
			// The as cast passes null whenever DataContext is not an AbstractProductFeature.
			LicenseManagerWindow.Instance.AddFeatureToCart(DataContext as AbstractProductFeature);
			}
		}
	}
