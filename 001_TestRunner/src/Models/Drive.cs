/*
 * Drive node in the file tree that records whether the drive was ready when it was found.
 */
using System.Collections.ObjectModel;

namespace TestRunner.Models
{
    public class Drive : IIOItem
    {
        #region Ctor

        public Drive(string name, bool isReady)
        {
            Name = name;
            IsReady = isReady;
            // The constructor leaves FullPath null, and ServiceFacade reads a drive through its
            // Name instead.
            Children = new ObservableCollection<IIOItem>();
        }
        #endregion
        #region Public Properties

        public bool IsReady
        {
            get;
            set;
        }
        #endregion

        #region IIOItem Members

        public ObservableCollection<IIOItem> Children
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string FullPath
        {
            get;
            set;
        }
        #endregion
    }
}
