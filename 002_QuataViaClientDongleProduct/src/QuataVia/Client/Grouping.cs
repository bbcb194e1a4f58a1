/*
 * Builds group nodes for a WPF tree view. A GroupingVisualConfiguration makes its own TreeViewItem
 * with a header template found by resource key, places each child's item beneath it and hands the
 * group's description panel target down to every child it adds. Groups themselves are never dirty;
 * Update just forwards to the children in the order they were added. The two internal subclasses
 * supply a localized name, a header template key and one description panel created in their
 * constructors.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Product = QuataVia.Client.Dongle.Product;

#endregion

namespace QuataVia.Client
{
    public class GroupingVisualConfiguration : AbstractVisualConfiguration
    {
        public string Name { get; set; }

        public string HeaderTemplateName { get; set; }

        private List<AbstractVisualConfiguration> _Childs = new List<AbstractVisualConfiguration>();
        /// <summary>
        /// A read-only view over _Childs; children must go through AddChild so the list and the
        /// tree items stay in step.
        /// </summary>
        public IReadOnlyList<AbstractVisualConfiguration> Childs { get { return _Childs.AsReadOnly(); } }

        public GroupingVisualConfiguration(string name, Panel descriptivePanelTarget, string headerTemplateName)
        {
            Name = name;
            DescriptivePanelTarget = descriptivePanelTarget;
            HeaderTemplateName = headerTemplateName;
        }

        /// <summary>
        /// The chained constructor runs first and sets DescriptivePanelTarget, so AddChilds can
        /// copy that target into each child.
        /// </summary>
        public GroupingVisualConfiguration(string name, Panel descriptivePanelTarget, string headerTemplateName, IEnumerable<AbstractVisualConfiguration> childs)
            : this(name, descriptivePanelTarget, headerTemplateName)
        {
            AddChilds(childs);
        }

        public GroupingVisualConfiguration(string name, Panel descriptivePanelTarget, string headerTemplateName, params AbstractVisualConfiguration[] childs)
            : this(name, descriptivePanelTarget, headerTemplateName)
        {
            AddChilds(childs);
        }

        protected override TreeViewItem CreateTreeViewItem()
        {
            var tvitem = new TreeViewItem();

            tvitem.DataContext = this;

            tvitem.Tag = this;
            // FindResource throws if no resource has the key HeaderTemplateName.
            tvitem.HeaderTemplate = (DataTemplate)LicenseManagerWindow.Instance.FindResource(HeaderTemplateName);

            return tvitem;
        }

        public void AddChild(AbstractVisualConfiguration child)
        {
            // Overwrites the child's own target, so all children of a group show their
            // descriptions in the group's panel.
            child.DescriptivePanelTarget = DescriptivePanelTarget;
            
            TreeViewItem.Items.Add(child.TreeViewItem);
            _Childs.Add(child);
        }

        public void AddChilds(IEnumerable<AbstractVisualConfiguration> childs)
        {
            foreach (var child in childs)
            {
                AddChild(child);
            }
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            // A plain group has no description panel; the subclasses below return their own.
            get { return null; }
        }

        /// <summary>
        /// Always false, so a group is never counted as changed itself; setting it throws.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return false;
            }
            protected set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Children update one at a time in insertion order; an exception from one child stops the
        /// ones after it.
        /// </summary>
        public override void Update()
        {
            foreach (var child in _Childs)
            {
                child.Update();

                System.Diagnostics.Debug.WriteLine("Done!");
            }
        }
    }

    internal class VisualGroupValtabex : GroupingVisualConfiguration
    {
        System.Windows.Controls.UserControl _DescriptiveUserControl;

        /// <summary>
        /// The base constructor adds the children before this body runs; the panel is then made
        /// once and returned on every access.
        /// </summary>
        public VisualGroupValtabex(Panel descriptivePanelTarget, params AbstractVisualConfiguration[] childs)
            : base(LicenseManagerWindow.FindStringResource("TreeNodeValtabex"), descriptivePanelTarget, "ValtabexTreeViewItem", childs)
        {
            _DescriptiveUserControl = new Product.Valtabex.CsRelB.ValtabexDescriptivePanel();
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                return _DescriptiveUserControl;
            }
        }
    }

    internal class VisualGroupCommunicationServer : GroupingVisualConfiguration
    {
        System.Windows.Controls.UserControl _DescriptiveUserControl;

        /// <summary>
        /// Same pattern as the Valtabex group, with the communication server name, header template
        /// and panel.
        /// </summary>
        public VisualGroupCommunicationServer(Panel descriptivePanelTarget, params AbstractVisualConfiguration[] childs)
            : base(LicenseManagerWindow.FindStringResource("TreeNodeComServer"), descriptivePanelTarget, "CommunicationServerTreeViewItem", childs)
        {
            _DescriptiveUserControl = new Product.ComServerDescriptivePanel();
        }

        public override System.Windows.Controls.UserControl DescriptiveUserControl
        {
            get
            {
                return _DescriptiveUserControl;
            }
        }
    }
}
