// Stand-in for the UI control library, which no registry serves: WPF's own ListBox.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadListBox : ListBox
    {
    }
}
