using System.Windows;
using System.Windows.Controls;
using TestRunner.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TabControl;

namespace TestRunner.View
{
    /// <summary>
    /// Main view window contains single and remote run views.
    /// </summary>
    public partial class TestRunnerMainView : UserControl
    {
        /// <summary>
        /// Initialize components
        /// </summary>
        public TestRunnerMainView()
        {
            InitializeComponent();
            // MainWindow reads this DataContext in its own constructor, so it must be set here.
            this.DataContext = new TestRunnerViewModel();
        }
    }
}
