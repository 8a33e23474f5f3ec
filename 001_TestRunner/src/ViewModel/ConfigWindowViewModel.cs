/*
 * View model for a settings dialog that collects a settings file, a results folder and a root
 * project folder. Each browse command opens a Windows Forms dialog and copies the chosen path into
 * its property only when the user confirms, raising PropertyChanged so bound fields update. Save
 * and Cancel both end by setting DialogResult to true, which a binding can pass on to the window;
 * Cancel first clears all three paths to null.
 */
using System.Windows.Forms;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace TestRunner.ViewModel
{
    public class ConfigWindowViewModel : ViewModelBase
    {
        private string _settingsFilePath;
        private string _outputResultsFolder;
        private string _rootProjectFolder;
        private ICommand _browseForSettingsFileCommand;
        private ICommand _browseForResultsFolderCommand;
        private ICommand _saveButtonClickCommand;
        private ICommand _cancelButtonClickCommand;
        private ICommand _browseForRootFolderCommand;
        private bool? _dialogResult;

        public ConfigWindowViewModel()
        {
            // RelayCommand starts out disabled, so each command is switched on here. Nothing in
            // this class disables them again.
            _browseForSettingsFileCommand = new RelayCommand(BrowseForFile) { IsEnabled = true };
            _browseForResultsFolderCommand = new RelayCommand(BrowseForFolder) { IsEnabled = true };
            _saveButtonClickCommand = new RelayCommand(SaveButtonClick) { IsEnabled = true };
            _cancelButtonClickCommand = new RelayCommand(CancelButtonClick) { IsEnabled = true };
            _browseForRootFolderCommand = new RelayCommand(BrowseForRootFolder) { IsEnabled = true };
        }

        #region Properties

        public ICommand BrowseForSettingsFileCommand
        {
            get
            {
                return _browseForSettingsFileCommand;
            }
        }

        public ICommand BrowseForResultsFolderCommand
        {
            get
            {
                return _browseForResultsFolderCommand;
            }
        }

        public ICommand SaveButtonClickCommand
        {
            get
            {
                return _saveButtonClickCommand;
            }
        }

        public ICommand CancelButtonClickCommand
        {
            get { return _cancelButtonClickCommand; }
        }

        public ICommand BrowseForRootFolderCommand
        {
            get { return _browseForRootFolderCommand; }
        }

        public string SettingsFilePath
        {
            get
            {
                return _settingsFilePath;
            }
            set
            {
                // Change is raised only when the value differs, so setting the same path again
                // triggers no update.
                if (value != _settingsFilePath)
                {
                    _settingsFilePath = value;
                    OnPropertyChanged("SettingsFilePath");
                }
            }
        }

        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            // Unlike the path properties, this raises PropertyChanged on every set, even when the
            // value is unchanged.
            private set
            {
                _dialogResult = value;
                OnPropertyChanged("DialogResult");
            }
        }

        public string OutputResultsFolder
        {
            get
            {
                return _outputResultsFolder;
            }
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
            get
            {
                return _rootProjectFolder;
            }
            set
            {
                if (value != _rootProjectFolder)
                {
                    _rootProjectFolder = value;
                    OnPropertyChanged("RootProjectFolder");
                }
            }
        }

        #endregion

        /// <summary>
        /// sets the variable with filename
        /// </summary>
        public void BrowseForFile()
        {
            // The filter becomes Settings Files (*.xml)|*.xml, so only XML files are offered, and
            // browsing starts in C:\.
            var dialog = new OpenFileDialog
            {
                Filter = string.Format("Settings Files (*{0})|*{0}", ".xml"),
                Multiselect = false,
                Title = "Select a Test",
                InitialDirectory = "C:\\"
            };
            // Cancelling the dialog leaves SettingsFilePath as it was.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SettingsFilePath = dialog.FileName;
            }

        }

        public void BrowseForFolder()
        {
            var dialog = new FolderBrowserDialog();
            // Any result other than OK keeps the previous OutputResultsFolder.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                OutputResultsFolder = dialog.SelectedPath;
            }
        }

        public void BrowseForRootFolder()
        {
            var dialog = new FolderBrowserDialog();
            // Follows the same pattern as BrowseForFolder but writes RootProjectFolder.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                RootProjectFolder = dialog.SelectedPath;
            }
        }

        public void SaveButtonClick()
        {
            // The paths are left as entered; only DialogResult changes.
            DialogResult = true;
        }

        public void CancelButtonClick()
        {
            // Clearing the paths first means anyone who reads them after the dialog closes sees
            // null for all three, even though DialogResult is also true.
            RootProjectFolder = null;
            OutputResultsFolder = null;
            SettingsFilePath = null;
            DialogResult = true;
        }
    }
}
