// Stand-in for the UI control library, which no registry serves: WPF's own TabControl.
namespace Telerik.Windows.Controls
{
    public class RadTabControl : System.Windows.Controls.TabControl
    {
    }
}
