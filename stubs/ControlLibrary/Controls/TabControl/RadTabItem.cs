// Stand-in for the UI control library, which no registry serves: WPF's own TabItem.
namespace Telerik.Windows.Controls.TabControl
{
    public class RadTabItem : System.Windows.Controls.TabItem
    {
    }
}
