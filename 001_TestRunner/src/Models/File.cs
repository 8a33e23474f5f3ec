/*
 * Leaf node for a test file in the file tree, keeping its full path and its file name.
 */
using System.Collections.ObjectModel;

namespace TestRunner.Models
{
    public class File : IIOItem
    {
        #region Ctor
        public File(string fullPath, string name)
        {
            FullPath = fullPath;
            // Children is not set here and stays null, unlike in Directory and Drive.
            Name = name;
        }
        #endregion
        #region IIOItem Members
        public string FullPath
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public ObservableCollection<IIOItem> Children
        {
            get;
            set;
        }
        #endregion
    }
}
