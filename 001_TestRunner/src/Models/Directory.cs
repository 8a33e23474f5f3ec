/*
 * Folder node in the file tree, holding its full path, display name, child items and an error
 * message that is set when its listing fails.
 */
using System.Collections.ObjectModel;

namespace TestRunner.Models
{
    public class Directory : IIOItem
    {
        #region Ctor
        public Directory(string fullPath, string name)
        {
            FullPath = fullPath;
            Name = name;
            // Children starts empty, so callers can add items to it right away.
            Children = new ObservableCollection<IIOItem>();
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

        public string Error
        {
            get;
            set;
        }
        #endregion
    }
}
