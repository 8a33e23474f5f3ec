using Telerik.Windows.Controls;
using TestRunner.ViewModel;

namespace TestRunner.View
{
    /// <summary>
    /// Configuration window.
    /// </summary>
    public partial class ConfigWindow
    {
        /// <summary>
        /// Initialize component
        /// </summary>
        public ConfigWindow()
        {
            InitializeComponent();
            // OpenConfigWindow casts this DataContext right after construction, so it must exist
            // by then.
            this.DataContext = new ConfigWindowViewModel();
        }
    }
}
