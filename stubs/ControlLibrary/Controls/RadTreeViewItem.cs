// Stand-in for the UI control library, which no registry serves: WPF's own TreeViewItem.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A tree node that knows its data item and raises Selected and PreviewExpanded as
    /// RadRoutedEventArgs.
    /// </summary>
    public class RadTreeViewItem : TreeViewItem
    {
        #region Routed Events

        public static readonly new RoutedEvent SelectedEvent = EventManager.RegisterRoutedEvent(
            "Selected", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeViewItem));

        public static readonly RoutedEvent PreviewExpandedEvent = EventManager.RegisterRoutedEvent(
            "PreviewExpanded", RoutingStrategy.Tunnel, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadTreeViewItem));

        public new event EventHandler<RadRoutedEventArgs> Selected
        {
            add { AddHandler(SelectedEvent, value); }
            remove { RemoveHandler(SelectedEvent, value); }
        }

        public event EventHandler<RadRoutedEventArgs> PreviewExpanded
        {
            add { AddHandler(PreviewExpandedEvent, value); }
            remove { RemoveHandler(PreviewExpandedEvent, value); }
        }
        #endregion
        #region Properties

        public object Item
        {
            get;
            internal set;
        }

        /// <summary>
        /// Only stored here; nothing reads either flag, unlike the library, where load on demand
        /// raises LoadOnDemand when an item expands.
        /// </summary>
        public bool IsLoadOnDemandEnabled
        {
            get;
            set;
        }

        public bool IsLoadingOnDemand
        {
            get;
            set;
        }
        #endregion
        #region Overrides

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new RadTreeViewItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            ItemsControl owner = this;
            while (owner != null && !(owner is RadTreeView))
            {
                owner = ItemsControlFromItemContainer(owner);
            }
            if (owner != null)
            {
                ((RadTreeView)owner).PrepareItem((RadTreeViewItem)element, item);
            }
        }

        protected override void OnSelected(RoutedEventArgs e)
        {
            base.OnSelected(e);
            RaiseEvent(new RadRoutedEventArgs(SelectedEvent, this));
        }

        /// <summary>
        /// PreviewExpanded comes before the Expanded event and before the children are laid out.
        /// </summary>
        protected override void OnExpanded(RoutedEventArgs e)
        {
            // Raised after the item has expanded, so handling it cancels nothing, unlike the
            // library, where PreviewExpanded comes first and can stop the expansion.
            RaiseEvent(new RadRoutedEventArgs(PreviewExpandedEvent, this));
            base.OnExpanded(e);
        }
        #endregion
    }
}
