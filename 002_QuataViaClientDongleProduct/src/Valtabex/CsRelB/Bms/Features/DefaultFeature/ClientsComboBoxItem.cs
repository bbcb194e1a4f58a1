/*
 * Plain data item for a clients combo box, pairing display text with a 16-bit value.
 */
using System.Windows;
using System.Windows.Controls;
using QuataVia;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.DefaultFeature
	{
	public class ClientsComboBoxItem
		{
		public string DisplayText { get; set; }

		public ushort Value { get; set; }
		}
	}
