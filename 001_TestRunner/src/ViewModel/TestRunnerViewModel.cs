/*
 * Backs the test runner screen: it holds the run configuration (settings file, results folder,
 * root project folder), fills a drive and directory tree one level at a time, and runs a selected
 * test through an external runner process. LoadTreeViewItems reads a drive or directory through
 * ServiceFacade, and LoadChildren copies its children into view models while replacing the flat
 * Files list with that node's files. ExecuteTest builds the runner's command line, waits for the
 * process, maps its exit code to TestStatus and stores the expected result path in ResultsFile.
 * OpenResultFile later opens that path, and OpenConfigWindow edits the configuration through a
 * modal dialog.
 */
using System;
using System.IO;
using System.Linq;
using Telerik.Windows.Controls;
using System.Windows.Input;
using TestRunner.Controllers;
using Telerik.Windows;
using System.Windows;
using System.Diagnostics;
using System.Collections.ObjectModel;
using TestRunner.Models;
using System.Threading;
using Microsoft.Win32;
using TestRunner.View;

namespace TestRunner.ViewModel
{
    public class TestRunnerViewModel : ViewModelBase
    {
        /// <summary>
        /// Read by BinPath. A missing key or value gives null, which ExecuteTest reports as the
        /// runner not being detected.
        /// </summary>
        private const string TEST_STUDIO_HIVE =
            @"HKEY_LOCAL_MACHINE\SOFTWARE\Telerik\TestStudio";

        private string _settingsFilePath;
        private string _outputResultsFolder;
        private string _rootProjectFolder;
        private readonly ICommand _executeTestCommand;
        private readonly ICommand _openConfigWindowCommand;
        private readonly ICommand _openResultCommand;

        private string _resultsFile;

        private FileViewModel _selectedItem;

        private RemoteRunViewModel _remoteRunModel;

        private int _selectedTabIndex;

        private bool _isResultLinkEnabled = false;

        /// <summary>
        /// Only exit codes 0 and 1 move this to Pass or Fail; any other code leaves the previous
        /// value in place.
        /// </summary>
        private State _testStatus = State.Status;

        public TestRunnerViewModel()
        {
            _executeTestCommand = new RelayCommand(ExecuteTest) { IsEnabled = true };
            _openConfigWindowCommand = new RelayCommand(OpenConfigWindow) { IsEnabled = true };
            _openResultCommand = new RelayCommand(OpenResultFile) { IsEnabled = true };

            // Files is assigned only here and afterwards cleared and refilled, so anything holding
            // the collection keeps seeing the same instance.
            Files = new ObservableCollection<FileViewModel>();

        }



        #region Commands

        public ICommand ExecuteTestCommand { get { return _executeTestCommand; } }

        public ICommand OpenConfigWindowCommand { get { return _openConfigWindowCommand; } }

        public ICommand OpenResultCommand { get { return _openResultCommand; } }

        #endregion

        #region Properties

        /// <summary>
        /// This and the other string and flag setters raise PropertyChanged only when the value
        /// actually differs.
        /// </summary>
        public string SettingsFilePath
        {
            get { return _settingsFilePath; }
            set
            {
                if (value != _settingsFilePath)
                {
                    _settingsFilePath = value;
                    OnPropertyChanged("SettingsFilePath");
                }
            }
        }

        public string OutputResultsFolder
        {
            get { return _outputResultsFolder; }
            set
            {
                if (value != _outputResultsFolder)
                {
                    _outputResultsFolder = value;
                    OnPropertyChanged("OutputResultsFolder");
                }
            }

        }

        public string RootProjectFolder
        {
            get { return _rootProjectFolder; }
            set
            {
                if (value != _rootProjectFolder)
                {
                    _rootProjectFolder = value;
                    OnPropertyChanged("RootProjectFolder");
                }
            }
        }

        public string ResultsFile
        {
            get { return _resultsFile; }
            set
            {
                if (value != _resultsFile)
                {
                    _resultsFile = value;
                    OnPropertyChanged("ResultsFile");
                }
            }
        }

        /// <summary>
        /// Created on first read and reused, so every caller shares one remote run view model.
        /// </summary>
        public RemoteRunViewModel RemoteRunModel
        {
            get
            {
                if (_remoteRunModel == null)
                {
                    _remoteRunModel = new RemoteRunViewModel();
                }
                return _remoteRunModel;
            }
        }

        /// <summary>
        /// Unlike the other properties, setting this raises no PropertyChanged.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { _selectedTabIndex = value; }
        }

        /// <summary>
        /// Each read builds a new collection of DriveViewModel objects with only Name and IsReady
        /// copied. Children come later through LoadTreeViewItems.
        /// </summary>
        public ObservableCollection<DriveViewModel> Drives
        {
            get
            {
                var drivesViewModel = new ObservableCollection<DriveViewModel>();

                foreach (var drive in ServiceFacade.Instance.Drives)
                {
                    drivesViewModel.Add(new DriveViewModel() { Name = drive.Name, IsReady = drive.IsReady });

                }

                return drivesViewModel;
            }
        }

        private ObservableCollection<FileViewModel> _files;

        public ObservableCollection<FileViewModel> Files
        {
            get { return _files; }
            private set { _files = value; }
        }

        /// <summary>
        /// Set to true after exit codes 0 or 1, when ResultsFile has been filled in, and to false
        /// after any other code.
        /// </summary>
        public bool IsResultLinkEnabled
        {
            get { return _isResultLinkEnabled; }
            set
            {
                if (value != _isResultLinkEnabled)
                {
                    _isResultLinkEnabled = value;
                    OnPropertyChanged("IsResultLinkEnabled");
                }
            }
        }

        public State TestStatus
        {
            get { return _testStatus; }
            set
            {
                if (value != _testStatus)
                {
                    _testStatus = value;
                    OnPropertyChanged("TestStatus");
                }
            }
        }

        /// <summary>
        /// Looked up in the registry on every read, with no caching.
        /// </summary>
        public string BinPath
        {
            get
            {
                return GetKeyValue(TEST_STUDIO_HIVE, "BinPath");
            }
        }

        public FileViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (value != _selectedItem)
                {
                    _selectedItem = value;
                    OnPropertyChanged("SelectedItem");
                }
            }
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Runs on the calling thread, so the window stays blocked until the runner exits.
        /// </summary>
        public void ExecuteTest(object parameter)
        {


            // A test file must be selected first; without one, nothing is started.
            if (SelectedItem == null)
            {
                RadWindow.Alert("Please select a test from the \"Tests\" list first!");
                return;
            }

            var fullPath = SelectedItem.FullPath;
            var rootFolder = string.Empty;
            var settings = string.Empty;
            var result = string.Empty;

            var fileName = Path.GetFileNameWithoutExtension(fullPath);
            var timeStamp = DateTime.Now.ToFileTimeUtc().ToString();
            // For example, "C:\Tests\Login.tstest" gives "Login " followed by the decimal file
            // time. Runs started at different moments therefore get different result names.
            var resultFileName = (fileName + " " + timeStamp);

            var binPath = BinPath;

            if (binPath == null)
            {
                RadWindow.Alert("ArtOfTest.Runner.exe is not detected");
                return;
            }

            // Either a root folder or a Settings.aiis file in the test's own folder must exist. If
            // both are absent, the run is refused.
            if (string.IsNullOrEmpty(RootProjectFolder) && !System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(fullPath), "Settings.aiis")))
            {
                RadWindow.Alert("Please configure root project folder");
                return;
            }

            // Optional parts that are not configured stay empty strings, so the argument string
            // can contain consecutive spaces.
            if (!string.IsNullOrWhiteSpace(RootProjectFolder))
            {
                rootFolder = string.Format("root=\"{0}\"", RootProjectFolder);
            }


            if (!string.IsNullOrWhiteSpace(SettingsFilePath))
            {
                settings = string.Format("settings=\"{0}\"", SettingsFilePath);
            }

            // The results location is chosen in order: the output folder, then the root folder's
            // Results, then the test folder's Results. The extension is left off here and appended
            // later when ResultsFile is set.
            if (!string.IsNullOrWhiteSpace(OutputResultsFolder))
            {
                result = string.Format("result=\"{0}\\{1}\"", OutputResultsFolder, resultFileName);
            }
            else if (!string.IsNullOrWhiteSpace(RootProjectFolder))
            {
                result = string.Format("result=\"{0}\\Results\\{1}\"", RootProjectFolder, resultFileName);
            }
            else
            {
                result = string.Format("result=\"{0}\\Results\\{1}\"", Path.GetDirectoryName(fullPath), resultFileName);
            }

            var process = new Process();
            var procStartInfo = new ProcessStartInfo();

            procStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            // The runner is expected directly under BinPath, which is also used as the working
            // directory.
            procStartInfo.FileName = Path.Combine(binPath, "ArtOfTest.Runner.exe");
            procStartInfo.Verb = "runas";
            procStartInfo.UseShellExecute = false;
            procStartInfo.WorkingDirectory = binPath;
            // For example: test="C:\Tests\Login.tstest" settings="…" result="C:\Proj\Results\Login
            // <stamp>" root="C:\Proj". The order is test, settings, result, root.
            procStartInfo.Arguments = string.Format("test=\"{0}\" {1} {2} {3}", fullPath, settings, result, rootFolder);

            process.StartInfo = procStartInfo;
            process.Start();

            // Blocks until the started runner exits, so its ExitCode can be read; another runner
            // instance that is already running is not waited for.
            process.WaitForExit();
            // ExitCode has to be read before Close, because Close releases the process information
            // that ExitCode depends on.
            int exitCode = process.ExitCode;

            process.Close();


            if (exitCode == 0)
            {

                TestStatus = State.Pass;

            }

            // Exit code 1 maps to Fail. Codes other than 0 and 1 are handled below as execution
            // errors.
            if (exitCode == 1)
            {
                TestStatus = State.Fail;
            }

            if (exitCode == 0 || exitCode == 1)
            {
                if (!string.IsNullOrWhiteSpace(OutputResultsFolder))
                {
                    // This must match the result argument built above, with ".aiiresult" added. If
                    // either one changes, the link opens a path the runner never wrote.
                    ResultsFile = OutputResultsFolder + "\\" + resultFileName + ".aiiresult";
                }
                else
                {
                    // Repeats the last two branches of the result argument: the root folder if one
                    // is set, otherwise the test's folder, each followed by Results.
                    ResultsFile = (string.IsNullOrWhiteSpace(RootProjectFolder) ? Path.GetDirectoryName(fullPath) : RootProjectFolder) + "\\Results\\" + resultFileName + ".aiiresult";
                }
                IsResultLinkEnabled = true;

            }
            else
            {
                DisplayExecutionError.ShowError(exitCode);
                IsResultLinkEnabled = false;
            }


        }

        /// <summary>
        /// The current values are copied into the dialog's view model, the dialog is shown modally,
        /// and then all three values are copied back whatever way the dialog was closed.
        /// </summary>
        public void OpenConfigWindow()
        {

            var configWindow = new ConfigWindow();
            var viewModel = configWindow.DataContext as ConfigWindowViewModel;
            viewModel.SettingsFilePath = SettingsFilePath;
            viewModel.OutputResultsFolder = OutputResultsFolder;
            viewModel.RootProjectFolder = RootProjectFolder;

            // Setting the main window as owner keeps the modal dialog tied to it.
            configWindow.Owner = Application.Current.MainWindow;
            configWindow.ShowDialog();

            SettingsFilePath = viewModel.SettingsFilePath;
            OutputResultsFolder = viewModel.OutputResultsFolder;
            RootProjectFolder = viewModel.RootProjectFolder;
        }

        /// <summary>
        /// Opens ResultsFile with the program the shell associates with its extension, then waits
        /// until that program accepts input. When the shell hands the file to a viewer that is
        /// already running, no new process starts and there is nothing to wait for.
        /// </summary>
        public void OpenResultFile()
        {
            var proc = new Process();
            proc.StartInfo = new ProcessStartInfo
            {
                FileName = ResultsFile
            };

            if (proc.Start())
            {
                proc.WaitForInputIdle();
            }
        }

        /// <summary>
        /// Load treeviewitems when node item expanded it.
        /// </summary>
        /// <param name="expandedItem">Node of tree to expand</param>
        public void LoadTreeViewItems(RadTreeViewItem expandedItem)
        {
            // Null arrives when the event's original source was not a tree item.
            if (expandedItem == null)
            {
                return;
            }
            // Switching load-on-demand off stops the tree from asking for this node again.
            // Selecting the node still calls here, and LoadChildren then rebuilds its children
            // from scratch.
            expandedItem.IsLoadOnDemandEnabled = false;
            if (expandedItem.Item is DriveViewModel)
            {
                var driveModel = expandedItem.Item as DriveViewModel;
                // The drive is found again by name in ServiceFacade's list, because the view model
                // only holds Name and IsReady.
                var drive = ServiceFacade.Instance.Drives.Where(d => d.Name == driveModel.Name).FirstOrDefault();
                // A drive that is not ready is left without children.
                if (drive.IsReady)
                {
                    ServiceFacade.InitializeDrive(drive);
                    LoadChildren<Drive, DriveViewModel>(drive, driveModel);
                }
            }
            else if (expandedItem.Item is DirectoryViewModel)
            {

                // Clears the loading indicator so the node does not remain in the loading state.
                expandedItem.IsLoadingOnDemand = false;
                expandedItem.IsLoadOnDemandEnabled = false;

                var directoryVm = expandedItem.Item as DirectoryViewModel;
                var directory = ServiceFacade.GetDirectoryByName(directoryVm.FullPath);
                // A non-blank Error on the directory model is shown in an alert, and no children
                // are loaded.
                if (string.IsNullOrWhiteSpace(directory.Error))
                {
                    LoadChildren<Models.Directory, DirectoryViewModel>(directory, directoryVm);
                }
                else
                {
                    RadWindow.Alert(directory.Error);
                }
            }
        }


        /// <summary>
        /// Adding Folders from Model to Viewmodel object
        /// </summary>
        /// <typeparam name="T">Model Type: where T: IO Item</typeparam>
        /// <typeparam name="U">View Model Type</typeparam>
        /// <param name="ioModel">Model</param>
        /// <param name="ioViewModel">View Model</param>
        private void LoadChildren<T, U>(T ioModel, U ioViewModel)
            where T : IIOItem
            where U : IIOItemViewModel
        {
            // Files is reset on every load, so it only ever holds the files of the node loaded
            // last. For example, expanding C:\ with 2 files and then C:\Tests with 3 files leaves
            // 3 in Files.
            Files.Clear();
            ioViewModel.Children.Clear();

            foreach (var item in ioModel.Children)
            {
                // Children that are neither Directory nor File are skipped. Each file view model
                // is one instance shared by the node's Children and Files.
                if (item is Models.Directory)
                {
                    ioViewModel.Children.Add(new DirectoryViewModel() { Name = item.Name, FullPath = item.FullPath });
                }
                if (item is TestRunner.Models.File)
                {
                    var file = new FileViewModel() { Name = item.Name, FullPath = item.FullPath };
                    ioViewModel.Children.Add(file);
                    Files.Add(file);
                }
            }
        }


        /// <summary>
        /// Called by the tree while it prepares items; it decides by the DataContext type alone.
        /// </summary>
        public static bool IsFile(RadTreeViewItemPreparedEventArgs args)
        {
            var viewModel = args.PreparedItem.DataContext;
            return viewModel is FileViewModel;
        }

        private String GetKeyValue(string keyPath, string keyName)
        {
            // Returns null when the key or value is absent or when the value is not a string.
            return Registry.GetValue(keyPath, keyName, null) as String;
        }

        #endregion
        public enum State
        {
            /// <summary>
            /// Status is the initial value, used before any run has finished with exit code 0 or 1.
            /// </summary>
            Status,
            Pass,
            Fail
        }
    }



}
