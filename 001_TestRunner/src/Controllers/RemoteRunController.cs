/*
 * Decides when the CheckMachine and RunAtOnce commands may run and carries them out using values
 * from a RemoteRunViewModel. CanExecuteCommand enables CheckMachine once a machine name is set,
 * and enables RunAtOnce once all seven connection and path fields are non-empty; any other command
 * is always enabled. HandleCommand dispatches by command identity either to a folder check or to
 * deploying a batch file and scheduling it on the remote machine. Failures are shown in message
 * boxes instead of being thrown.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.TestStudio.Windows.Scheduler.Common;
using TestRunner.ViewModel;

namespace TestRunner.Controllers
{
    public class RemoteRunController
    {
        #region Data Members

        private readonly Control _view;
        private readonly RemoteRunViewModel _viewModel;
        #endregion
        #region Ctor

        public RemoteRunController(Control view, RemoteRunViewModel model)
        {
            _view = view;
            _viewModel = model;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Commands are compared by reference against the shared instances in Commands, and
        /// cmdParam is not used.
        /// </summary>
        public bool CanExecuteCommand(ICommand cmd, object cmdParam)
        {
            if (cmd == Commands.CheckMachine)
            {
                return !string.IsNullOrEmpty(_viewModel.MachineName);
            }
            if (cmd == Commands.RunAtOnce)
            {
                return  !string.IsNullOrEmpty(_viewModel.Username) 
                    && !string.IsNullOrEmpty(_viewModel.Password) 
                    && !string.IsNullOrEmpty(_viewModel.DomainName) 
                    && !string.IsNullOrEmpty(_viewModel.SelectedTestList) 
                    && !string.IsNullOrEmpty(_viewModel.ProjectSourceFolder) 
                    && !string.IsNullOrEmpty(_viewModel.DestinationRootFolder) 
                    && !string.IsNullOrEmpty(_viewModel.MachineName);
            }
            return true;
        }

        /// <summary>
        /// Commands other than the two known ones are ignored.
        /// </summary>
        public void HandleCommand(ICommand cmd, object cmdParam)
        {
            if (cmd == Commands.CheckMachine)
            {
                CheckRemoteDirectory();
            }
            else if (cmd == Commands.RunAtOnce)
            {
                RunAtOnce();
            }
        }
     
        #endregion
        #region Private Methods

        private void CheckRemoteDirectory()
        {
            try
            {
                // A source folder that does not begin with a backslash stops the check before the
                // destination is probed. A null folder throws here and is shown by the catch
                // below.
                if (!_viewModel.ProjectSourceFolder.StartsWith("\\"))
                {
                    MessageBox.Show("The Project Source Folder should be relative", 
                        "Error", 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Hand);
                    return;
                }
                // DestinationRootFolder is a share path built from the machine name, and
                // Directory.Exists returns false on access errors, so a machine that is down and a
                // missing share both read as not existing.
                bool exists = Directory.Exists(_viewModel.DestinationRootFolder);
                MessageBox.Show("Destination Root Folder state: " +
                                (exists ? "Ok" : "Does not exist!"));
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, 
                    "Error", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Hand);
            }
        }

        private void RunAtOnce()
        {
            var schedulerWrapper = new TaskServiceWrapper();

            try
            {
                // Deployment comes first because ScheduleTask needs the path it returns, so if
                // deployment throws, no task is scheduled.
                var fileFullName = schedulerWrapper.DeployBatFile(_viewModel.ProjectSourceFolder, 
                    _viewModel.DestinationRootFolder, 
                    _viewModel.RunnerBinPath, 
                    _viewModel.SelectedTestList, 
                    _viewModel.ResultOutFolder);
                schedulerWrapper.ScheduleTask(_viewModel.MachineName, 
                    fileFullName, 
                    _viewModel.DomainName, 
                    _viewModel.Username, 
                    _viewModel.Password);
            }
            catch (Exception ex)
            {
                // An unreachable share, wrong credentials or missing rights are reported, since
                // no task was scheduled.
                MessageBox.Show(ex.Message, 
                    "Error", 
                    MessageBoxButton.OK, 
                    MessageBoxImage.Hand);
            }
        }
        #endregion
    }
}
