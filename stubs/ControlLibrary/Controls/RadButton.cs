// Stand-in for the UI control library, which no registry serves: WPF's own Button.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadButton : Button
    {
    }
}
