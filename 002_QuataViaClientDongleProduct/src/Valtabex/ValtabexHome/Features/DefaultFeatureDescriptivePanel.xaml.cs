/*
 * Code-behind of the home base license panel, reusing the BMS item types. It puts the bound
 * feature into the cart and turns a typed data point count into a custom combo box entry. Unlike
 * the BMS panel, it has no text box filter.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature;



namespace QuataVia.Client.Dongle.Product.Valtabex.ValtabexHome.Features
{
    /// <summary>
    /// Interaktionslogik für DefaultFeatureDescriptivePanel.xaml
    /// </summary>
    public partial class DefaultFeatureDescriptivePanel : UserControl
    {
        #region Constructor

        public DefaultFeatureDescriptivePanel()
        {
            this.InitializeComponent();

            // Free text in the combo box is enabled only if an assembly with this exact full name
            // is loaded in the AppDomain.
            if (AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null)
            {
                this.ComboDataPoints.IsEditable = true;
            }
        }

        #endregion

        #region Events

        #region EventHandlers

        private void AddToCartBtnClick(object sender, RoutedEventArgs e)
        {
            LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
        }
        private void ComboDataPoints_LostFocus(object sender, RoutedEventArgs e)
        {
            var comboSender = (ComboBox)sender;
            uint customValue;
            // A number typed without matching a list item, such as "120", becomes "120
            // (Benutzerdefiniert)" with Value 120; any other text is left alone.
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
            // Calls from other threads are re-queued on the dispatcher so the bound collection is
            // changed on the UI thread; the item is added only if ItemsSource is a
            // DatapointsComboBoxItems.
            if (!this.ComboDataPoints.Dispatcher.CheckAccess())
            {
                this.ComboDataPoints.Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action<DataPointsComboBoxItem>)this.AddCustomDatapoints, newItem);
                return;
            }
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
