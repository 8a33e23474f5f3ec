/*
 * Tree-view item for a file. It has no constructor, so Children stays null unless a caller sets
 * it.
 */
using System.Collections.ObjectModel;

namespace TestRunner.ViewModel
{
    public class FileViewModel : IIOItemViewModel
    {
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
