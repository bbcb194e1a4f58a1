/*
 * Code-behind for the energy measurement panel, plus the item type and observable list behind its
 * measurement point combo box. The combo is editable only when the admin assembly is loaded.
 * Leaving it with typed numeric text that matches no item adds a custom item on the UI thread and
 * selects it. The add-to-cart button hands the bound feature to the main window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVia.Dongle.Product.Valtabex.CsRelB;
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.EnmsFeature
{
    /// <summary>
    /// Interaktionslogik für EnmsFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class EnmsFeatureDescriptivePanel : UserControl
    {
        public EnmsFeatureDescriptivePanel()
        {
            InitializeComponent();
            // Admin assembly loaded: allow custom measurement point values
            if (AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null)
            {
                ComboMeasurementPoints.IsEditable = true;
            }
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart((this.DataContext as AbstractProductFeature));            
        }

        private void AddCustomMeasurementPoints(MeasurementPointsComboBoxItem newItem)
        {
            // If called from another thread, it queues itself through BeginInvoke at Send priority
            // and returns.
            if (!ComboMeasurementPoints.Dispatcher.CheckAccess())
            {
                this.ComboMeasurementPoints.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action<MeasurementPointsComboBoxItem>(AddCustomMeasurementPoints), newItem);
                return;
            }
            var items = ComboMeasurementPoints.ItemsSource as MeasurementPointsComboBoxItems;
            // Only an ItemsSource of type MeasurementPointsComboBoxItems receives the new item.
            if (items != null)
            {
                items.Add(newItem);
                ComboMeasurementPoints.SelectedItem = newItem;
            }
        }

        /// <summary>
        /// Focus loss is ignored when an item is selected or the text is not a uint, such as "abc".
        /// A value like "300" becomes a custom item valued 300.
        /// </summary>
        private void ComboMeasurementPoints_LostFocus(object sender, RoutedEventArgs e)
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
            var newItem = new MeasurementPointsComboBoxItem()
            {
                DisplayText = $"{combo.Text} (Benutzerdefiniert)",
                Value = customValue
            };
            AddCustomMeasurementPoints(newItem);
        }
    }

    /// <summary>
    /// Value is the count the entry stands for; DisplayText is its label in the combo.
    /// </summary>
    public class MeasurementPointsComboBoxItem
    {
        public string DisplayText { get; set; }
        public uint Value { get; set; }
    }

    /// <summary>
    /// Because this is an ObservableCollection, items added at runtime appear in the bound combo
    /// without rebinding.
    /// </summary>
    public class MeasurementPointsComboBoxItems : ObservableCollection<MeasurementPointsComboBoxItem>
    {

    }
}
