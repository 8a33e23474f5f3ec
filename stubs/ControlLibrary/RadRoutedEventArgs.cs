// Stand-in for the UI control library, which no registry serves: the arguments of its routed events.
using System.Windows;

namespace Telerik.Windows
{
    /// <summary>
    /// Routed event arguments raised by RadTreeViewItem.
    /// </summary>
    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }
}
