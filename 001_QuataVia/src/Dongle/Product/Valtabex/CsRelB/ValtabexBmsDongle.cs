namespace QuataVia.Dongle.Product.Valtabex.CsRelB
{
    public static class ValtabexBmsDongle
    {
        /// <summary>
        /// Feature ids of the Valtabex BMS product (13) on the dongle.
        /// </summary>
        public enum Feature
        {
            CsRelFeatureTypeBmsDefaultFeature = 13001,
            CsRelFeatureTypeBmsEnergyMeasurementManagement = 13006
        }
    }
}
