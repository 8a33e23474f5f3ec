using System.Collections.ObjectModel;

namespace TestRunner.ViewModel
{
    /// <summary>
    /// Shared shape of the drive, directory and file nodes, so LoadChildren can fill any of them.
    /// </summary>
    public interface IIOItemViewModel
    {
        string Name { get; set; }

        ObservableCollection<IIOItemViewModel> Children { get; set; }
    }
}
