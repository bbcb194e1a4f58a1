/*
 * Combo box item pairing display text with a 32-bit value, plus a collection type that holds them.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using QuataVia;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.DefaultFeature
	{
	    public class DataPointsComboBoxItem
		{
		public DataPointsComboBoxItem() { }

		public string DisplayText { get; set; }

		public uint Value { get; set; }
		}

	/// <summary>
	/// Being an ObservableCollection, it raises change notifications, so bound WPF lists refresh
	/// when items are added or removed.
	/// </summary>
	public class DatapointsComboBoxItems : ObservableCollection<DataPointsComboBoxItem>
		{
		public DatapointsComboBoxItems() { }
		}

	}
