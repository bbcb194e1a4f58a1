/*
 * Pairs a display text with a uint value; the panels create these for custom data point counts.
 */
namespace QuataVia.Client.Dongle.Product.Valtabex.Bms.Features.DefaultFeature
{
    public class DataPointsComboBoxItem
    {
        #region Properties

        public string DisplayText { get; set; }
        public uint Value { get; set; }

        #endregion
    }
}
