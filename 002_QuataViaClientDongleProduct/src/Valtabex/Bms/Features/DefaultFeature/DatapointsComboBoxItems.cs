/*
 * An observable list of data point items; the panels add custom entries only when a combo box's
 * ItemsSource is this type.
 */
using System.Collections.ObjectModel;

namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature
{
    public class DatapointsComboBoxItems : ObservableCollection<DataPointsComboBoxItem>
    {

        #region Constructor

        public DatapointsComboBoxItems()
        {

        }

        #endregion

    }
}
