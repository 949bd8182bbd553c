/*
 * Tree item taking TreeViewCommandItem's command behaviour, adding nothing.
 */
namespace UIControls
{
    public class MyTreeViewItem : TreeViewCommandItem
    {
        public MyTreeViewItem()
        {
        }
    }
}
