/*
 * Supplies the file-tree data: one shared instance, built in the static constructor, lists every
 * drive on the machine, and static methods read one folder level at a time. InitializeDrive fills
 * a Drive with the result of GetDirectoryByName for the drive's root, which lists subfolders first
 * and test files after them. Listing errors are caught and stored as text on the returned
 * Directory instead of being thrown.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace TestRunner.Models
{
    public class ServiceFacade
    {
        #region Static Constructor

        static ServiceFacade()
        {
            Instance = new ServiceFacade();
            // The static constructor finishes before other code can read Instance, so Drives is
            // already filled when anyone sees it.
            Instance.Initialize();
        }
        #endregion
        #region Data Members

        private static ServiceFacade _instance;
        private ObservableCollection<Drive> _drives;
        private static Func<string, bool> _fileExtensionsPredicate;
        #endregion
        #region Public Properties

        public static ServiceFacade Instance
        {
            get
            {
                return _instance;
            }
            private set
            {
                _instance = value;
            }
        }

        private void Initialize()
        {
            Drives = new ObservableCollection<Drive>();
            // Drive readiness is read only once here, so a drive that becomes ready later still
            // has IsReady false.
            DriveInfo[] drivesInfo = DriveInfo.GetDrives();
            foreach (DriveInfo driveInfo in drivesInfo)
            {
                Drives.Add(new Drive(driveInfo.Name, driveInfo.IsReady));
            }
        }

        public ObservableCollection<Drive> Drives
        {
            get
            {
                return _drives;
            }
            private set
            {
                _drives = value;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Fills the drive's Children with its top-level folders and test files. It clears them
        /// first, so loading a drive again does not duplicate entries. A listing error is not shown
        /// on the drive.
        /// </summary>
        public static void InitializeDrive(Drive driveModel)
        {
            driveModel.Children.Clear();
            Directory directory = GetDirectoryByName(driveModel.Name);
            if (directory != null)
            {
                foreach (IIOItem childItem in directory.Children)
                {
                    driveModel.Children.Add(childItem);
                }
            }
        }

        public static Directory GetDirectoryByName(string dirName)
        {
            // FullPath is the requested path and Name is empty; each child carries its own name.
            var topLevelDirectory = new Directory(dirName, "");
            try
            {

                //get the directories
                foreach (string subDir in System.IO.Directory.GetDirectories(dirName))
                {
                    DirectoryInfo subDirInfo = new DirectoryInfo(subDir);
                    topLevelDirectory.Children.Add(new Directory(subDir, subDirInfo.Name));
                }

                //get the files
                foreach (string fileName in System.IO.Directory.GetFiles(dirName, "*.*").Where(s => s.EndsWith(".tstest") || s.EndsWith(".aii")))
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    topLevelDirectory.Children.Add(new File(fileName, fileInfo.Name));
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Subfolders added before the failure stay in Children, so a partial listing can
                // come back with Error set.
                topLevelDirectory.Error = "Path: " + dirName + " is not accessible. Access denied!";
            }
            catch (Exception)
            {
                topLevelDirectory.Error = "General error!";
            }

            return topLevelDirectory;
        }
        #endregion
    }
}
