using System.Windows;
using System.Windows.Controls;
using TestRunner.ViewModel;

namespace TestRunner.View
{
    /// <summary>
    /// Remote run view.
    /// </summary>
    public partial class RemoteRunView : UserControl
    {
        /// <summary>
        /// Initialize components
        /// </summary>
        public RemoteRunView()
        {
            // MainWindow hands this view and RemoteRunModel to its controller.
            InitializeComponent();
        }
    }
}
