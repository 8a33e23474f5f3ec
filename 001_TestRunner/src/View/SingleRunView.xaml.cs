using System;
using System.Windows;
using System.Windows.Controls;
using TestRunner.ViewModel;

namespace TestRunner.View
{
    /// <summary>
    /// Single run view.
    /// </summary>
    public partial class SingleRunView : UserControl
    {
        /// <summary>
        /// Initialize components
        /// </summary>
        public SingleRunView()
        {
            // No DataContext is set here. It inherits TestRunnerViewModel from TestRunnerMainView.
            InitializeComponent();
        }
    }
}
