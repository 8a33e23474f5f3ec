/*
 * Tree-view item for a drive, with its name, a readiness flag and its child items.
 */
using System.Collections.ObjectModel;

namespace TestRunner.ViewModel
{
    public class DriveViewModel : IIOItemViewModel
    {
        #region Ctor
        public DriveViewModel()
        {
            // Children starts empty; a drive item has no FullPath, so Name is what identifies the
            // drive.
            Children = new ObservableCollection<IIOItemViewModel>();
        }
        #endregion
        #region Public Properties

        public bool IsReady
        {
            get;
            set;
        }
        #endregion

        #region IIOItemViewModel Members

        public ObservableCollection<IIOItemViewModel> Children
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
        #endregion
    }
}
