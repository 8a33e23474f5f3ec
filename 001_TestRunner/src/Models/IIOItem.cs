/*
 * A named node with a full path and child nodes, used to model the drive, directory and file tree.
 */
using TestRunner.Models;
using System.Collections.ObjectModel;

namespace TestRunner.Models
{
    public interface IIOItem
    {
        string Name { get; set; }

        string FullPath { get; set; }

        ObservableCollection<IIOItem> Children { get; set; }
    }

}
