/*
 * Code-behind for the legacy energy default-feature editor panel. It filters the
 * measurement-points text box so only non-negative numbers stay, reverting any other input to the
 * last accepted text, and refills an emptied box with the current count when focus leaves. It
 * makes the data-points combo editable only when a specific assembly is loaded; typed whole
 * numbers are then appended as user-defined items and selected. The add-to-cart button hands the
 * bound feature to the license manager window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Energy.Features.DefaultFeature
{
    /// <summary>
    /// Interaction logic for DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel : UserControl
    {
        /// <summary>
        /// Holds the last accepted text of the measurement-points box. Invalid edits restore this
        /// text.
        /// </summary>
        private string _MaintainSession = "";

        public DefaultFeatureDescriptivePanel()
        {
            InitializeComponent();

            // Requires an exact full-name match among loaded assemblies. A different version or
            // key token leaves the combo read-only.
            if (System.AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null)
            {
                ComboDataPoints.IsEditable = true;
            }
        }

        private void comboDataPoints_Selected(object sender, RoutedEventArgs e)
        {

        }

        private void txtMeasurementPointsRequest_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An empty box is accepted, and the remembered text is cleared.
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                _MaintainSession = "";
                return;
            }

            double number = 0;
            // double.TryParse is the filter. For example, after "12", typing "12a" or "-1" reverts
            // to "12", while decimal text such as "12.5" passes.
            bool isNumber = double.TryParse(((TextBox)sender).Text, out number);
            if (isNumber && number >= 0)
            {
                _MaintainSession = ((TextBox)sender).Text;
            }
            else
            {
                ((TextBox)sender).Text = _MaintainSession;
                ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
            }
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The `as` cast passes null when the DataContext is not an AbstractProductFeature.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

        private void txtMeasurementPointsRequest_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (string.IsNullOrEmpty(tb.Text))
            {
                var df = this.DataContext as DefaultFeature;
                // Leaving the box empty puts back the currently licensed measurement point count.
                tb.Text = df.MeasurementPoints.ToString();
            }
 
        }

        private void ComboDataPoints_LostFocus(object sender, RoutedEventArgs e)
        {
            var combo = (ComboBox) sender;

            // A chosen list entry needs no custom item. Only free text typed into the editable
            // combo goes on from here.
            if (combo.SelectedItem != null)
            {
                return;
            }

            var val = combo.Text;
            uint parsedValue;
            if (!uint.TryParse(val, out parsedValue))
            {
                return;
            }
            // The display text is built by formatting a resource string with the typed text. The
            // parsed number becomes the item's Value.
            var newItem = new DataPointsComboBoxItem {DisplayText = string.Format(LicenseManagerWindow.FindStringResource("ComboBoxUserDefinedValue"), val), Value = parsedValue};
            AddCustomDatapoints(newItem);
        }

        private void AddCustomDatapoints(DataPointsComboBoxItem newItem)
        {
            // The call is re-posted to the combo's dispatcher at Send priority and returns. The
            // add and select steps run on the UI thread.
            if (!ComboDataPoints.Dispatcher.CheckAccess())
            {
                ComboDataPoints.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action<DataPointsComboBoxItem>(AddCustomDatapoints), newItem);
                return;
            }

            // The item is added only when ItemsSource is a DatapointsComboBoxItems collection;
            // otherwise the typed value is dropped.
            var comboItems = ComboDataPoints.ItemsSource as DatapointsComboBoxItems;
            if (comboItems != null)
            {
                comboItems.Add(newItem);
                ComboDataPoints.SelectedItem = newItem;
            }
        }

    }
}
