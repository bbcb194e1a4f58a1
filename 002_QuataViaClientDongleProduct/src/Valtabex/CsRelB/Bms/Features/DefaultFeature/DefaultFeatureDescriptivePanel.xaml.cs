/*
 * Code-behind for the panel bound to a DefaultFeature. It filters typing in the two client count
 * text boxes, refills a box left empty with the licensed count, and forwards the add-to-cart
 * button to the main window. When the admin assembly is loaded in the app domain, the two data
 * point combo boxes become editable. A typed number that matches no list entry is then added to
 * that combo's items as a custom entry and selected. The handlers reach the feature only through
 * DataContext.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVia.Dongle.Product.Valtabex.CsRelB;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.DefaultFeature
{
    /// <summary>
    /// Interaktionslogik für DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel : UserControl
    {
        /// <summary>
        /// Last accepted text of each client box, restored when an edit produces invalid text.
        /// </summary>
        string _MaintainNativeClientsSession = "";
        string _MaintainConcurrentWebClientsSession = "";
        public DefaultFeatureDescriptivePanel()
        {
            InitializeComponent();

            // Admin assembly loaded: allow custom data point values
            if (AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null)
            {
                ComboCommonDataPoints.IsEditable = true;
                ComboBacnetDataPoints.IsEditable = true;
            }
        }

        /// <summary>
        /// Keeps the box to non-negative numbers. Text that parses as a double of 0 or more is
        /// remembered; anything else is replaced by the remembered text, with the caret moved to
        /// the end. For example, typing "x" after "12" gives "12x", which fails to parse and
        /// reverts to "12". An empty box clears the memory.
        /// </summary>
        private void txtNativeClientsRequest_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                _MaintainNativeClientsSession = "";
                return;
            }
            double resultingValue = 0.0;
            bool result = double.TryParse(((TextBox)sender).Text, out resultingValue);
            if (result && resultingValue >= 0)
            {
                _MaintainNativeClientsSession = ((TextBox)sender).Text;
            }
            else
            {
                ((TextBox)sender).Text = _MaintainNativeClientsSession;
                ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
            }
        }

        /// <summary>
        /// Leaving the box empty refills it with the licensed native client count from the feature
        /// in DataContext.
        /// </summary>
        private void txtNativeClientsRequest_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;            
            if (string.IsNullOrEmpty(txtBox.Text))
            {
                DefaultFeature feature = (this.DataContext as DefaultFeature);
                txtBox.Text = feature.BmsNativeClients.ToString();
            }
        }

        /// <summary>
        /// Same filtering as the native clients box, with its own remembered text.
        /// </summary>
        private void txtConcurrentWebClientsRequest_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                _MaintainConcurrentWebClientsSession = "";
                return;
            }
            double resultingValue = 0.0;
            bool result = double.TryParse(((TextBox)sender).Text, out resultingValue);
            if (result && resultingValue >= 0)
            {
                _MaintainConcurrentWebClientsSession = ((TextBox)sender).Text;
            }
            else
            {
                ((TextBox)sender).Text = _MaintainConcurrentWebClientsSession;
                ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
            }
        }

        /// <summary>
        /// Leaving the box empty refills it with the licensed web client count.
        /// </summary>
        private void txtConcurrentWebClientsRequest_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;            
            if (string.IsNullOrEmpty(txtBox.Text))
            {
                DefaultFeature feature = (this.DataContext as DefaultFeature);
                txtBox.Text = feature.BmsConcurrentWebClients.ToString();
            }
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            // The as cast passes null if DataContext is not an AbstractProductFeature.
            LicenseManagerWindow.Instance.AddFeatureToCart((this.DataContext as AbstractProductFeature));            
        }

        /// <summary>
        /// Acts only on free text. It returns when an item is selected, and ignores text that is
        /// not a valid uint, such as "1.5" or "-1". A value like "2500" becomes a new item valued
        /// 2500, labelled with the typed text plus a custom suffix.
        /// </summary>
        private void ComboCustomDataPoints_LostFocus(object sender, RoutedEventArgs e)
        {
            var combo = (ComboBox)sender;
            if (combo.SelectedItem != null)
            {
                return;
            }
            // User had a custom input
            uint customValue;
            if (!UInt32.TryParse(combo.Text, out customValue))
            {
                return;
            }
            var newItem = new DataPointsComboBoxItem()
            {
                DisplayText = $"{combo.Text} (Benutzerdefiniert)",
                Value = customValue
            };
            AddCustomCommonDatapoints(newItem);
        }

        private void AddCustomCommonDatapoints(DataPointsComboBoxItem newItem)
        {
            // If called from another thread, it queues itself on the combo's dispatcher at Send
            // priority and returns. On the UI thread it appends to the ItemsSource and selects the
            // new item.
            if (!ComboCommonDataPoints.Dispatcher.CheckAccess())
            {
                this.ComboCommonDataPoints.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action<DataPointsComboBoxItem>(AddCustomCommonDatapoints), newItem);
                return;
            }
            var items = ComboCommonDataPoints.ItemsSource as DatapointsComboBoxItems;
            // Nothing is added if ItemsSource is not a DatapointsComboBoxItems.
            if (items != null)
            {
                items.Add(newItem);
                ComboCommonDataPoints.SelectedItem = newItem;
            }
        }

        /// <summary>
        /// Same steps as AddCustomCommonDatapoints, applied to the BACnet combo.
        /// </summary>
        private void AddCustomBacnetDatapoints(DataPointsComboBoxItem newItem)
        {
            if (!ComboBacnetDataPoints.Dispatcher.CheckAccess())
            {
                this.ComboBacnetDataPoints.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action<DataPointsComboBoxItem>(AddCustomBacnetDatapoints), newItem);
                return;
            }
            var items = ComboBacnetDataPoints.ItemsSource as DatapointsComboBoxItems;
            if (items != null)
            {
                items.Add(newItem);
                ComboBacnetDataPoints.SelectedItem = newItem;
            }
        }

        /// <summary>
        /// Mirrors ComboCustomDataPoints_LostFocus, but adds the custom item to the BACnet list.
        /// </summary>
        private void ComboBacnetDataPoints_LostFocus(object sender, RoutedEventArgs e)
        {
            var combo = (ComboBox)sender;
            if (combo.SelectedItem != null)
            {
                return;
            }
            // User had a custom input
            uint customValue;
            if (!UInt32.TryParse(combo.Text, out customValue))
            {
                return;
            }
            var newItem = new DataPointsComboBoxItem()
            {
                DisplayText = $"{combo.Text} (Benutzerdefiniert)",
                Value = customValue
            };
            AddCustomBacnetDatapoints(newItem);
        }
    }
}
