/*
 * Declares a product feature with a fixed Id, a name read from string resources and a cached
 * descriptive panel.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.WeatherAdjustmentFeature
{
    public class WeatherAdjustmentFeature : AbstractProductFeature
    {
        private WeatherAdjustmentDescriptivePanel _DescriptivePanel;

        public override int Id => 13007;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsWeatherAdjustment");

        /// <summary>
        /// Setting DataContext to this lets the panel's bindings read this feature's members.
        /// </summary>
        public override UserControl DescriptiveUserControl => _DescriptivePanel ?? (_DescriptivePanel =
            new WeatherAdjustmentDescriptivePanel {DataContext = this});
    }
}
