/*
 * Code-behind for the energy default feature's panel, bound to a DefaultFeature. The text boxes
 * accept only non-negative numbers: invalid input is rolled back to the last accepted text, and an
 * empty box is refilled with the licensed count when it loses focus. When the admin assembly named
 * in the constructor's check is loaded, the measurement-point combo box becomes editable, and a
 * typed whole number is added to its item collection as a custom entry and selected.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Energy.Features.DefaultFeature
{
    /// <summary>
    /// Entry for the measurement-point combo box, pairing its shown text with the numeric count.
    /// </summary>
    public class MeasurementPointsComboBoxItem
    {
        public string DisplayText { get; set; }
        public uint Value { get; set; }
    }
    /// <summary>
    /// The concrete collection type the panel expects as the combo box ItemsSource; custom entries
    /// are only added when the source has this type.
    /// </summary>
    public class MeasurementPointsComboBoxItems : System.Collections.ObjectModel.ObservableCollection<MeasurementPointsComboBoxItem>
    {
    }

    public partial class DefaultFeatureDescriptivePanel : UserControl
    {
        #region Internal members

        /// <summary>
        /// Last text accepted by the web-client text box, restored when a new entry fails
        /// validation.
        /// </summary>
        string _MaintainSession = "";

        #endregion

        #region Constructor

        public DefaultFeatureDescriptivePanel()
        {
            InitializeComponent();

            //Check the custom configuration         
            if (AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null)
            {
                // Lets the user type values that are not in the list;
                // ComboMeasurementPoints_LostFocus then turns them into items.
                ComboMeasurementPoints.IsEditable = true;
            }

        }

        #endregion

        #region Events

        /// <summary>
        /// An empty box clears the remembered text. Text that parses as a double of at least zero
        /// is kept, otherwise it is replaced. Example: "12" followed by "12a" reverts to "12" with
        /// the caret at the end. Because the parse is as double, "1.5" is accepted here.
        /// </summary>
        private void txtConcurrentWebClientsRequest_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(((TextBox)sender).Text))
                _MaintainSession = "";
            else
            {
                double val = 0;
                bool ok = double.TryParse(((TextBox)sender).Text, out val);
                if (ok && val >= 0)
                {
                    _MaintainSession = ((TextBox)sender).Text;
                }
                else
                {
                    ((TextBox)sender).Text = _MaintainSession;
                    ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
                }
            }
        }

        /// <summary>
        /// Refills an empty box with the licensed count from the bound feature.
        /// </summary>
        private void txtConcurrentWebClientsRequest_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (String.IsNullOrEmpty(tb.Text))
            {
                DefaultFeature feat = this.DataContext as DefaultFeature;
                tb.Text = feat.EnergyConcurrentWebClients.ToString();
            }
        }

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }

        private void txtMeasurementPointsRequest_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (String.IsNullOrEmpty(tb.Text))
            {
                DefaultFeature feat = this.DataContext as DefaultFeature;
                tb.Text = feat.EnergyMeasurementPoints.ToString();
            }
        }
        
        /// <summary>
        /// Runs only when no list item is selected and the typed text parses as a uint. Example:
        /// typing "750" creates an item shown as "750 (Benutzerdefiniert)" with the value 750.
        /// </summary>
        private void ComboMeasurementPoints_LostFocus(object sender, RoutedEventArgs e)
        {            
            ComboBox cmb = (ComboBox)sender;
            if (cmb.SelectedItem != null)
                return;

            uint customValue;
            if (!uint.TryParse(cmb.Text, out customValue))
                return;

            //ok somthing new added, lets check, maybe a new custom dp is here:
            MeasurementPointsComboBoxItem newItem = new MeasurementPointsComboBoxItem()
            {
                DisplayText = string.Format("{0} (Benutzerdefiniert)", cmb.Text),
                Value = customValue
            };

            AddCustomMeasurementPoints(newItem);
        }

        /// <summary>
        /// Re-queues itself on the combo box's dispatcher at Send priority when called from another
        /// thread, so the collection and the selection are only changed on the UI thread.
        /// </summary>
        private void AddCustomMeasurementPoints(MeasurementPointsComboBoxItem newItem)
        {
            if (!ComboMeasurementPoints.Dispatcher.CheckAccess())
            {
                ComboMeasurementPoints.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action<MeasurementPointsComboBoxItem>(AddCustomMeasurementPoints), newItem);
            }
            else
            {
                //thread save
                MeasurementPointsComboBoxItems isource = ComboMeasurementPoints.ItemsSource as MeasurementPointsComboBoxItems;
                if (isource != null)
                {
                    isource.Add(newItem);
                    ComboMeasurementPoints.SelectedItem = newItem;
                }
            }
        }
        #endregion
    }
}
