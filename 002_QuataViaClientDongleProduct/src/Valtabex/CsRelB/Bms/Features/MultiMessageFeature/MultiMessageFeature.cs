/*
 * Supplies a product feature's fixed Id, its name from string resources and a descriptive panel
 * bound to it.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.MultiMessageFeature
{
    public class MultiMessageFeature : AbstractProductFeature
    {
        private MultiMessageFeatureDescriptivePanel _DescriptivePanel;

        public override int Id => 13003;

        /// <summary>
        /// The resource is looked up on each read; the result is not stored.
        /// </summary>
        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsMultiMessage");

        public override UserControl DescriptiveUserControl => _DescriptivePanel ?? (_DescriptivePanel =
            new MultiMessageFeatureDescriptivePanel {DataContext = this});
    }
}
