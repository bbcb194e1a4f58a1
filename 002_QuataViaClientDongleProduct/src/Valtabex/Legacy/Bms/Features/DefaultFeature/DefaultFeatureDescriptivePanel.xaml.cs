/*
 * Code-behind for the legacy BMS feature's description panel. When a specific admin assembly is
 * loaded, the datapoint combo box accepts typed values; when focus leaves, such a value becomes a
 * user-defined item and is selected. A measurement points text box is held to non-negative numbers
 * by restoring the last accepted text. The add-to-cart button passes the bound feature to the main
 * window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature {
    /// <summary>
    /// Interaction logic for DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel: System.Windows.Controls.UserControl {
        /// <summary>
        /// Last text accepted by the measurement points filter; it is restored whenever a later
        /// edit fails.
        /// </summary>
        private String _MaintainSession = "";
        public DefaultFeatureDescriptivePanel() {
            InitializeComponent();

            // Admin mode is detected by an exact full assembly name match, so a different version
            // or token leaves the combo box selection-only.
            var QuataViaAdminAssembly = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b"));

            if(QuataViaAdminAssembly != null) {
                // When admin mode is active, enable manual entry of datapoints
                this.ComboDataPoints.IsEditable = true;
            }
        }

        private void txtMeasurementPointsRequest_TextChanged(object sender, TextChangedEventArgs e) {
            if(String.IsNullOrEmpty(((TextBox)sender).Text)) {
                this._MaintainSession = "";
                return;
            }

            double myNumber = 0;
            var isDouble = double.TryParse(((TextBox)sender).Text, out myNumber);

            // Example: starting from "12", typing "12a" or "-1" restores "12" and puts the caret
            // at the end, while "1.5" is accepted because any non-negative double passes.
            if(isDouble && myNumber >= 0) {
                this._MaintainSession = ((TextBox)sender).Text;
            }
            else {
                ((TextBox)sender).Text = this._MaintainSession;
                ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
            }
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e) {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

        private void txtMeasurementPointsRequest_LostFocus(object sender, RoutedEventArgs e) {
            TextBox txtBox = (TextBox)sender;
            if(String.IsNullOrEmpty(txtBox.Text)) {
                var feature = this.DataContext as DefaultFeature;
                // An emptied box falls back to the feature's current client count.
                txtBox.Text = feature.Clients.ToString();
            }
        }

        private void ComboDataPoints_LostFocus(object sender, RoutedEventArgs e) {
            ComboBox combo = (ComboBox)sender;
            // Only free text is considered: if an item is selected, or the text does not parse as
            // a uint, nothing is added.
            if(combo.SelectedItem != null)
                return;

            uint customValue;
            if(!uint.TryParse(combo.Text, out customValue))
                return;

            DataPointsComboBoxItem newItem = new DataPointsComboBoxItem { DisplayText = String.Format(LicenseManagerWindow.FindStringResource("ComboBoxUserDefinedValue"), combo.Text), Value = customValue };

            AddCustomDatapoints(newItem);
        }

        private void AddCustomDatapoints(DataPointsComboBoxItem newItem) {
            // When called off the combo box's thread, re-posts itself to that dispatcher at Send
            // priority. The item is added and selected only if ItemsSource is a
            // DatapointsComboBoxItems collection.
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
