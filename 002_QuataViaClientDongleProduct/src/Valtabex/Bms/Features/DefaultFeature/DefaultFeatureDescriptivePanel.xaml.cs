/*
 * Code-behind of the BMS base license panel. It filters what can be typed into the request text
 * box, turns a typed data point count into a custom combo box entry, and hands the bound feature
 * to the cart. The combo box is made editable when a particular admin assembly is loaded in the
 * process.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;


namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature
{
    /// <summary>
    /// Interaktionslogik für DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel : UserControl
    {

        #region Fields

        /// <summary>
        /// Holds the last text the TextChanged filter accepted; it is restored whenever a new text
        /// is rejected.
        /// </summary>
        private string _MaintainSession = "";

        #endregion

        #region Constructor

        public DefaultFeatureDescriptivePanel()
        {
            this.InitializeComponent();

            // The check compares the exact full assembly name, including version and public key
            // token, so an assembly with any other name leaves the combo box as the XAML defines
            // it.
            if(AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null)
            {
                this.ComboDataPoints.IsEditable = true;
            }
        }

        #endregion

        #region Events

        #region EventHandlers

        /// <summary>
        /// Empty text is allowed and clears the remembered value, so after the box is cleared, any
        /// rejected input falls back to an empty box.
        /// </summary>
        private void txtMeasurementPointsRequest_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(((TextBox)sender).Text))
            {
                _MaintainSession = "";
                return;
            }

            double number = 0;
            bool isDigit = double.TryParse(((TextBox)sender).Text, out number);

            // Non-negative numbers are kept, including decimals because double parsing is used;
            // anything else, such as "12a" after "12" or "-3", is replaced by the last accepted
            // text and the caret moves to its end.
            if (isDigit && number>=0)
            {
                this._MaintainSession = ((TextBox)sender).Text;

                return;
            }

            ((TextBox)sender).Text = this._MaintainSession;
            ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
        }
        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {

            // DataContext is cast with as, so a context that is not a feature reaches
            // AddFeatureToCart as null.
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);

        }
        private void txtMeasurementPointsRequest_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtMeasurementPointsRequest = (TextBox)sender;
            // A box left empty is refilled with the feature's Clients count; this requires
            // DataContext to be the BMS DefaultFeature.
            if (string.IsNullOrEmpty(txtMeasurementPointsRequest.Text))
            {
                var currentContext = this.DataContext as QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature.DefaultFeature;
                txtMeasurementPointsRequest.Text = currentContext.Clients.ToString();
            }
        }
        private void ComboDataPoints_LostFocus(object sender, RoutedEventArgs e)
        {
            var comboSender = (ComboBox)sender;
            uint customValue;
            // Only free text that matches no list item and parses as a uint becomes a new entry:
            // "750" gives "750 (Benutzerdefiniert)" with Value 750, while negative or non-numeric
            // text is ignored.
            if (comboSender.SelectedItem == null && uint.TryParse(comboSender.Text, out customValue))
            {
                DataPointsComboBoxItem newItem = new DataPointsComboBoxItem()
                {
                    DisplayText = string.Format("{0} (Benutzerdefiniert)", comboSender.Text),
                    Value = customValue
                };
                this.AddCustomDatapoints(newItem);
            }
        }


        #endregion

        #region Methods

        private void AddCustomDatapoints(DataPointsComboBoxItem newItem)
        {
            // Calls from another thread are re-posted to the combo box's dispatcher at Send
            // priority, and this call returns at once, because the bound collection is changed on
            // the UI thread.
            if (!this.ComboDataPoints.Dispatcher.CheckAccess())
            {
                this.ComboDataPoints.Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action<DataPointsComboBoxItem>)this.AddCustomDatapoints, newItem);
                return;
            }
            // Nothing happens unless ItemsSource is a DatapointsComboBoxItems; the new item is
            // added and then selected so the box shows it.
            var dataSource = this.ComboDataPoints.ItemsSource as DatapointsComboBoxItems;
            if (dataSource != null)
            {
                dataSource.Add(newItem);
                this.ComboDataPoints.SelectedItem = newItem;
            }
        }


        #endregion

        #endregion
    }
}
