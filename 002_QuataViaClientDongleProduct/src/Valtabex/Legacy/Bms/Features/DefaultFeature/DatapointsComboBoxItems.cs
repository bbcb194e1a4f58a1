/*
 * A non-generic subclass of ObservableCollection with a parameterless constructor, which XAML can
 * create directly.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.Legacy.Bms.Features.DefaultFeature
{
    public class DatapointsComboBoxItems : System.Collections.ObjectModel.ObservableCollection<DataPointsComboBoxItem>
    {
        public DatapointsComboBoxItems()
        {
        }
    }
}
