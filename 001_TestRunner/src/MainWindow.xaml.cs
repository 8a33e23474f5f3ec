using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TestRunner.Controllers;
using TestRunner.ViewModel;
using System.Windows.Controls.Primitives;

namespace TestRunner
{
    /// <summary>
    /// Main window class.
    /// </summary>
    public partial class MainWindow 
    {   
        private MainWindowController _controller;

        /// <summary>
        /// Constructor initialization
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // mainView has already created its TestRunnerViewModel, so this is the same instance
            // the views bind to.
            var viewModel = mainView.DataContext as TestRunnerViewModel;
            _controller = new MainWindowController(viewModel);

            //setup remote run controller passing the remote run view model
            _controller.SetupRemoteRunController(mainView._remoteRunView, viewModel.RemoteRunModel);
        }

        /// <summary>
        /// The state of the bound commands is decided by the controller.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _controller.CanExecuteCommand(e.Command, e.Parameter);
            
        }

        /// <summary>
        /// Every bound command is handled by the controller, which receives the routed command and
        /// its parameter.
        /// </summary>
        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            _controller.HandleCommand(e.Command, e.Parameter);
        }
    }
}
