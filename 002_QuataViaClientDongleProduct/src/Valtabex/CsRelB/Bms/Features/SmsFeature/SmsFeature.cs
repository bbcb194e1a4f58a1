/*
 * Identifies a product feature by a fixed Id and gives it a resource-based name and a descriptive
 * panel.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.SmsFeature
{
    public class SmsFeature: AbstractProductFeature
    {
        private SmsFeatureDescriptivePanel _DescriptiveUserControl;

        public override int Id => 13002;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsSms");

        /// <summary>
        /// The null-coalescing assignment builds the panel once and caches it.
        /// </summary>
        public override UserControl DescriptiveUserControl => _DescriptiveUserControl ?? (_DescriptiveUserControl =
            new SmsFeatureDescriptivePanel {DataContext = this});
    }
}
