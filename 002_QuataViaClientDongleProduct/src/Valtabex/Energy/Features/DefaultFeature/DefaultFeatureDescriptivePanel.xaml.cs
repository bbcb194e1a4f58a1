/*
 * Code-behind for the energy base feature's panel, whose DataContext is that feature. It filters
 * the measurement request text box down to non-negative numbers. It refills that box with the
 * current count when it is left empty. It turns a typed, unlisted data point count into a custom
 * combo box entry, and it puts the feature into the cart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace QuataVia.Client.Dongle.Product.Valtabex.Energy.Features.DefaultFeature {
	/// <summary>
	/// Interaktionslogik für DefaultFeatureDescriptivePanel.xaml
	/// </summary>
	public partial class DefaultFeatureDescriptivePanel : UserControl {
		public DefaultFeatureDescriptivePanel() {
			InitializeComponent();

			// The data point combo box accepts free text only when an assembly with exactly this
			// full name is loaded. Only then can ComboDataPoints_LostFocus meet typed values.
			if (AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(assembly => assembly.FullName.Equals("QuataVia.Admin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=119fcb88478a8f6b")) != null) {
				this.ComboDataPoints.IsEditable = true;
			}
		}

		private void comboDataPoints_Selected(object sender, RoutedEventArgs e) {

		}
		/// <summary>
		/// Last accepted text of the measurement box, used to roll back rejected input.
		/// </summary>
		String _MaintainSession = "";
		/// <summary>
		/// Empty text is allowed and clears the memory. For example, after "12" is accepted, typing
		/// "12a" or "-1" restores "12" and moves the caret to the end.
		/// </summary>
		private void txtMeasurementPointsRequest_TextChanged(object sender, TextChangedEventArgs e) {
			if (String.IsNullOrEmpty(((TextBox)sender).Text)) {
				this._MaintainSession = "";
				return;
			}

			double tmp = 0;
			bool res = Double.TryParse(((TextBox)sender).Text, out tmp);
			if (res && tmp >= 0) {                               //checks if number is valid and the number is in double range as well if it is positive
				this._MaintainSession = ((TextBox)sender).Text;                            //saves inserted number in class variable for further use
			}
			else {
				((TextBox)sender).Text = this._MaintainSession;                            //sets textbox content to last inserted number
				((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
			}
		}

		private void AddToCartBtnClick(object sender, RoutedEventArgs e) {
			// The DataContext is cast with as, so a context of another type passes null.
			LicenseManagerWindow.Instance.AddFeatureToCart(this.DataContext as AbstractProductFeature);
		}

		private void txtMeasurementPointsRequest_LostFocus(object sender, RoutedEventArgs e) {
			TextBox measPoint = (TextBox)sender;
			// Leaving the box empty restores the feature's current measurement point count as
			// text.
			if (String.IsNullOrEmpty(measPoint.Text)) {
				var df = this.DataContext as Dongle.Product.Valtabex.Energy.Features.DefaultFeature.DefaultFeature;
				measPoint.Text = df.MeasurementPoints.ToString();
			}
		}

		private void ComboDataPoints_LostFocus(object sender, RoutedEventArgs e) {
			ComboBox combo = (ComboBox)sender;

			// Only free text that matches no existing item and parses as uint becomes an entry.
			// For example, "7500" becomes "7500 (Benutzerdefiniert)".
			if (combo.SelectedItem != null) {
				return;
			}

			uint value;
			if (!UInt32.TryParse(combo.Text, out value)) {
				return;
			}

			var item = new Bms.Features.DefaultFeature.DataPointsComboBoxItem {
				DisplayText = String.Format("{0} (Benutzerdefiniert)", combo.Text),
				Value = value
			};

			this.AddCustomDatapoints(item);
		}

		private void AddCustomDatapoints(Bms.Features.DefaultFeature.DataPointsComboBoxItem newItem) {
			// Calls from another thread are re-queued on the UI dispatcher at Send priority, and
			// then this call returns.
			if (!this.ComboDataPoints.Dispatcher.CheckAccess()) {
				Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new Action<Bms.Features.DefaultFeature.DataPointsComboBoxItem>(this.AddCustomDatapoints), newItem);
				return;
			}

			Bms.Features.DefaultFeature.DatapointsComboBoxItems collection = this.ComboDataPoints.ItemsSource as Bms.Features.DefaultFeature.DatapointsComboBoxItems;
			// Adds and selects the item only when ItemsSource is that collection type. Otherwise
			// the typed value is dropped.
			if (collection != null) {
				collection.Add(newItem);
				this.ComboDataPoints.SelectedItem = newItem;
			}
		}
	}
}
