// Stand-in for the UI control library, which no registry serves: the arguments of RadTreeView.ItemPrepared.
using System;

namespace Telerik.Windows.Controls
{
    public class RadTreeViewItemPreparedEventArgs : EventArgs
    {
        public RadTreeViewItemPreparedEventArgs(RadTreeViewItem preparedItem)
        {
            PreparedItem = preparedItem;
        }

        public RadTreeViewItem PreparedItem
        {
            get;
            private set;
        }
    }
}
