/*
 * Pairs a display text with a ushort value, for one entry in a clients selection list.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature
{
    public class ClientsComboBoxItem
    {

        #region Properties

        public string DisplayText { get; set; }
        public ushort Value { get; set; }

        #endregion
    }
}
