/*
 * Code-behind for the legacy home feature's description panel, reusing DataPointsComboBoxItem from
 * the BMS namespace. In admin mode the datapoint combo box becomes editable, and typed whole
 * numbers become selected user-defined items once focus leaves. The add-to-cart button hands the
 * bound feature to the main window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.ValtabexHome.Features {
    /// <summary>
    /// Interaction logic for DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel: System.Windows.Controls.UserControl {
        public DefaultFeatureDescriptivePanel() {
            InitializeComponent();

            // Only an assembly with exactly this full name switches on manual entry.
            var QuataViaAdminAssembly = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b"));

            if(QuataViaAdminAssembly != null) {
                // When admin mode is active, enable manual entry of datapoints
                this.ComboDataPoints.IsEditable = true;
            }
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e) {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

        private void ComboDataPoints_LostFocus(object sender, RoutedEventArgs e) {
            ComboBox combo = (ComboBox)sender;
            // Nothing is added when an existing item is selected or the text does not parse as a
            // uint, such as "abc" or "-5".
            if(combo.SelectedItem != null)
                return;

            uint customValue;
            if(!uint.TryParse(combo.Text, out customValue))
                return;

            var newItem = new DataPointsComboBoxItem { DisplayText = String.Format(LicenseManagerWindow.FindStringResource("ComboBoxUserDefinedValue"), combo.Text), Value = customValue };
            AddCustomDatapoints(newItem);
        }

        private void AddCustomDatapoints(DataPointsComboBoxItem newItem) {
            // Re-posts itself to the combo box's dispatcher at Send priority when called off its
            // thread. The add and select happen only if ItemsSource is a DatapointsComboBoxItems
            // collection.
            if(!this.ComboDataPoints.Dispatcher.CheckAccess()) {
                this.ComboDataPoints.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, ((Action<DataPointsComboBoxItem>)AddCustomDatapoints), newItem);
                return;
            }

            var items = this.ComboDataPoints.ItemsSource as DatapointsComboBoxItems;
            if(items != null) {
                items.Add(newItem);
                this.ComboDataPoints.SelectedItem = newItem;
            }
        }
    }
}
