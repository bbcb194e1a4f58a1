/*
 * Gives a product feature a fixed Id, a resource name and a panel that shows it.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.MaxiAppletFeature
{
    public class MaxiAppletFeature : AbstractProductFeature
    {
        private MaxiAppletFeatureDescriptivePanel _DescriptiveUserControl;

        public override int Id => 13009;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsMaxiApplet");

        /// <summary>
        /// Built lazily once; DataContext is this feature, so the panel's bindings read from it.
        /// </summary>
        public override UserControl DescriptiveUserControl => _DescriptiveUserControl ?? (_DescriptiveUserControl =
            new MaxiAppletFeatureDescriptivePanel {DataContext = this});
    }
}
