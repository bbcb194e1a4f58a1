using System.Windows;
using System.Windows.Controls;

namespace QuataVia.Client
{
    /// <summary>
    /// A node of the product tree. Selecting its tree item shows its descriptive panel in
    /// DescriptivePanelTarget.
    /// </summary>
    public abstract class AbstractVisualConfiguration
    {
        #region Fields

        private TreeViewItem _TreeViewItem;

        #endregion

        #region Properties

        public Panel DescriptivePanelTarget { get; set; }

        /// <summary>
        /// Made once, on first read, by CreateTreeViewItem.
        /// </summary>
        public TreeViewItem TreeViewItem
        {
            get
            {
                if (_TreeViewItem == null)
                {
                    _TreeViewItem = CreateTreeViewItem();
                    _TreeViewItem.Selected += TreeViewItem_Selected;
                }
                return _TreeViewItem;
            }
        }

        /// <summary>
        /// Null leaves the panel target empty.
        /// </summary>
        public abstract UserControl DescriptiveUserControl { get; }

        public virtual bool IsDirty { get; protected set; }

        #endregion

        #region Methods

        protected virtual TreeViewItem CreateTreeViewItem()
        {
            return new TreeViewItem();
        }

        public virtual void Update()
        {
        }

        /// <summary>
        /// Selected bubbles up through the parent items, so only the selected item itself shows
        /// its panel.
        /// </summary>
        private void TreeViewItem_Selected(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource != _TreeViewItem)
                return;

            DescriptivePanelTarget.Children.Clear();
            if (DescriptiveUserControl != null)
                DescriptivePanelTarget.Children.Add(DescriptiveUserControl);
        }

        #endregion
    }
}
