// Stand-in for the UI control library, which no registry serves: WPF's own TreeView.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A tree whose item containers are RadTreeViewItems, reported through ItemPrepared at every
    /// level.
    /// </summary>
    public class RadTreeView : TreeView
    {
        public bool IsLoadOnDemandEnabled
        {
            get;
            set;
        }

        public event EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadTreeViewItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            PrepareItem((RadTreeViewItem)element, item);
        }

        /// <summary>
        /// Called for the tree's own items and, through RadTreeViewItem, for their children.
        /// </summary>
        internal void PrepareItem(RadTreeViewItem container, object item)
        {
            container.Item = item;
            container.IsLoadOnDemandEnabled = IsLoadOnDemandEnabled;
            if (ItemPrepared != null)
            {
                ItemPrepared(this, new RadTreeViewItemPreparedEventArgs(container));
            }
        }
    }
}
