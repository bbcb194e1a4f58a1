/*
 * Defines a product feature with a fixed Id, a resource-looked-up name and a descriptive panel
 * bound to the feature.
 */
using System.Windows.Controls;

namespace QuataVia.Client.Dongle.Product.Valtabex.CsRelB.Bms.Features.InstructionsFeature
{
    public class InstructionsFeature : AbstractProductFeature
    {
        private InstructionsFeatureDescriptivePanel _DescriptivePanel;

        public override int Id => 13004;

        public override string Name => LicenseManagerWindow.FindStringResource("FeatureNameValtabexBmsInstructionsFeature");

        /// <summary>
        /// The panel is created on the first read, then reused from the field.
        /// </summary>
        public override UserControl DescriptiveUserControl => _DescriptivePanel ?? (_DescriptivePanel =
            new InstructionsFeatureDescriptivePanel {DataContext = this});
    }
}
