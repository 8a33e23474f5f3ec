/*
 * Holds the inputs for a remote run: the machine, the credentials, the runner path, the source
 * folder, the chosen test list and the result folder. Every setter raises PropertyChanged, and
 * because DestinationRootFolder is computed from MachineName, the machine setter announces that
 * property too. Setting ProjectSourceFolder reloads TestLists: the folder's TestLists subfolder is
 * scanned on a background task, the results are added on the UI dispatcher, and the first list is
 * selected.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace TestRunner.ViewModel
{
    public class RemoteRunViewModel : ViewModelBase
    {
        #region Data Members
        private string _projectSourceFolder;
        private string _machineName;
        /// <summary>
        /// The collection is created once and never replaced, so bindings to TestLists stay
        /// attached while it is cleared and refilled.
        /// </summary>
        private readonly ObservableCollection<string> _testLists = new ObservableCollection<string>();
        private string _runnerBinPath;
        private string _domainName;
        private string _username;
        private string _password;
        private string _selectedTestList;
        private string _resultOutFolder;
        #endregion
        #region Properties
        public string ResultOutFolder
        {
            get
            {
                return _resultOutFolder;
            }
            set {
                // These setters raise PropertyChanged even when the value is unchanged.
                _resultOutFolder = value;
                OnPropertyChanged("ResultOutFolder");
            }
        }

        public string SelectedTestList
        {
            get
            {
                return _selectedTestList;
            }
            set
            {
                _selectedTestList = value;
                OnPropertyChanged("SelectedTestList");
            }
        }

        public ObservableCollection<string> TestLists
        {
            get { return _testLists; }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                _domainName = value;
                OnPropertyChanged("DomainName");
            }
        }

        public string RunnerBinPath
        {
            get
            {
                return _runnerBinPath;
            }
            set
            {
                _runnerBinPath = value;
                OnPropertyChanged("RunnerBinPath");
            }
        }

        public string DestinationRootFolder
        {
            get
            {
                // For example, MachineName build01 gives \\build01\Temp\Output, and with no
                // machine name the result is \\\Temp\Output, which is still non-empty.
                return string.Format(@"\\{0}\Temp\Output",MachineName);
            }
        }

        public string MachineName
        {
            get
            {
                return _machineName;
            }
            set
            {
                _machineName = value; 
                OnPropertyChanged("MachineName");
                // DestinationRootFolder has no setter, so its change is announced here, where its
                // input changes.
                OnPropertyChanged("DestinationRootFolder");
            }
        }

        public string ProjectSourceFolder
        {
            get
            {
                return _projectSourceFolder;
            }
            set
            {
                _projectSourceFolder = value;
                OnPropertyChanged("ProjectSourceFolder");
                // Every assignment reloads the lists, even one that sets the same path again.
                LoadTestLists();
            }
        }
        
        #endregion
        #region Private Methods
        private void LoadTestLists()
        {
            // Clearing first means a missing or null folder leaves the list empty, since
            // Directory.Exists returns false for null.
            TestLists.Clear();
            if (!Directory.Exists(ProjectSourceFolder))
                return;


            // File listing runs off the UI thread, and TestLists is changed only on the
            // dispatcher, because a collection bound to WPF controls must be changed on the thread
            // that owns it.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
                                                             {
                                                                 // Any failure here, such as a source folder with no
                                                                 // TestLists subfolder, is dropped without a message
                                                                 // and leaves TestLists as it was cleared above.
                                                                 try
                                                                 {

                                                                     var path = Path.Combine(ProjectSourceFolder, "TestLists");
                                                                     // For example, C:\Proj\TestLists\Smoke.aiilist is
                                                                     // found here and later shown as Smoke.
                                                                     var lists = Directory.GetFiles(path, "*.aiilist");
                                                                     Application.Current.Dispatcher.BeginInvoke(
                                                                         new Action(
                                                                             () =>
                                                                                 {
                                                                                     // Cleared again here, so a second load that started
                                                                                     // before this one ran does not add the lists twice.
                                                                                     TestLists.Clear();
                                                                                     foreach (var list in lists)
                                                                                     {
                                                                                         TestLists.Add(Path.GetFileNameWithoutExtension(list));
                                                                                     }
                                                                                     // Picks the first list, or null when none were
                                                                                     // found, and a null selection keeps RunAtOnce
                                                                                     // disabled.
                                                                                     SelectedTestList = TestLists.FirstOrDefault();
                                                                                 }));
                                                                 }
                                                                 catch
                                                                 {
                                                                 }
                                                             });

        #endregion
        }
    }
}
