/*
 * Code-behind for a tree of drives, directories and files whose children load lazily. File nodes
 * have load-on-demand switched off as they are prepared, so they never ask for children. Expanding
 * or selecting a node hands it to the TestRunnerViewModel in the DataContext, which fills in its
 * children.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using TestRunner.ViewModel;

namespace TestRunner.View
{
    public partial class FilesExplorer : UserControl
    {
        public FilesExplorer()
        {
            InitializeComponent();
        }

        private void RadTreeView_ItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
        {
            if (TestRunnerViewModel.IsFile(e))
            {
                e.PreparedItem.IsLoadOnDemandEnabled = false;
            }
        }

        private void RadTreeViewItem_PreviewExpanded(object sender, RadRoutedEventArgs e)
        {
            var origSource = e.OriginalSource as RadTreeViewItem;
            // The cast yields null when the original source is not a tree item, and
            // LoadTreeViewItems ignores null.
            PopulateTreeViewItems(origSource);
        }

        private void RadTreeViewItem_Selected(object sender, RadRoutedEventArgs e)
        {
            var origSource = e.OriginalSource as RadTreeViewItem;
            PopulateTreeViewItems(origSource);
        }

        private void PopulateTreeViewItems(RadTreeViewItem item)
        {
            // If the DataContext is not a TestRunnerViewModel, the event does nothing.
            var viewModel = DataContext as TestRunnerViewModel;
            if (viewModel != null)
            {
                viewModel.LoadTreeViewItems(item);
            }
        }
    }
}
