/*
 * Tree-view item for a folder, with its full path, its name and its child items.
 */
using System.Collections.ObjectModel;

namespace TestRunner.ViewModel
{
    public class DirectoryViewModel : IIOItemViewModel
    {
        #region Ctor
        public DirectoryViewModel()
        {
            // Children starts empty, so items can be added without a null check.
            Children = new ObservableCollection<IIOItemViewModel>();
        }
        #endregion

        #region IIOItemViewModel Members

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

        public ObservableCollection<IIOItemViewModel> Children
        {
            get;
            set;
        }
        #endregion
    }
}
