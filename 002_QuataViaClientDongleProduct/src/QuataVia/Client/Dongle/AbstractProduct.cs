using System.Windows.Controls;

namespace QuataVia.Client.Dongle
{
    /// <summary>
    /// A product in the tree. Its node shows the default feature's panel, and its child nodes are
    /// the product features, which share its panel target.
    /// </summary>
    public abstract class AbstractProduct : AbstractVisualConfiguration
    {
        #region Properties

        public abstract int Id { get; }

        public abstract string Name { get; }

        public abstract AbstractProductFeature DefaultFeature { get; }

        public abstract AbstractProductFeature[] ProductFeatures { get; }

        public override UserControl DescriptiveUserControl
        {
            get { return DefaultFeature.DescriptiveUserControl; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The node is bold while the default feature is dirty.
        /// </summary>
        protected override TreeViewItem CreateTreeViewItem()
        {
            TreeViewItem item = base.CreateTreeViewItem();
            item.Header = DefaultFeature.CreateNodeHeader(Name);
            foreach (AbstractProductFeature feature in ProductFeatures)
            {
                feature.DescriptivePanelTarget = DescriptivePanelTarget;
                item.Items.Add(feature.TreeViewItem);
            }
            return item;
        }

        public override void Update()
        {
            DefaultFeature.Update();
            foreach (AbstractProductFeature feature in ProductFeatures)
                feature.Update();
        }

        #endregion
    }
}
