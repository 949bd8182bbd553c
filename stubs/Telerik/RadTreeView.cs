// Stands in for Telerik's WPF controls, which no package registry serves.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTreeView : TreeView
    {
    }

    public class RadTreeViewItem : TreeViewItem
    {
    }
}
