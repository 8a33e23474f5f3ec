/*
 * Sends command queries and executions from the main window to the remote-run controller, but only
 * while the tab at index 1 is selected. On any other tab every command counts as executable, and
 * executing one does nothing.
 */
using System.Windows.Controls;
using System.Windows.Input;
using TestRunner.ViewModel;

namespace TestRunner.Controllers
{
    public class MainWindowController
    {
        #region Data Members

        private readonly TestRunnerViewModel _viewModel;
        private RemoteRunController _remoteRunController;
        #endregion
        #region Ctor

        public MainWindowController(TestRunnerViewModel viewModel)
        {
            _viewModel = viewModel;
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// This must run before commands arrive while tab 1 is selected, because both methods below
        /// call the controller it creates.
        /// </summary>
        public void SetupRemoteRunController(Control view, RemoteRunViewModel model)
        {
            _remoteRunController = new RemoteRunController(view, model);
        }

        public bool CanExecuteCommand(ICommand cmd, object cmdParam)
        {
            if (_viewModel.SelectedTabIndex == 1)
            {
                return _remoteRunController.CanExecuteCommand(cmd, cmdParam);
            }

            return true;
        }

        public void HandleCommand(ICommand cmd, object cmdParam)
        {
            if (_viewModel.SelectedTabIndex == 1)
            {
                _remoteRunController.HandleCommand(cmd, cmdParam);
            }
        }
        #endregion

    }
}
