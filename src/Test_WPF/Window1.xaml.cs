/*
 * Builds the window's panel bar in code after InitializeComponent: five panel items, each holding
 * one tree view with a single tree item, all added to the dg panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using UIControls;

namespace Test_WPF
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        private MyPanelBar mpb;
        public Window1()
        {
            InitializeComponent();
            AddPanelBar();
        }

        private void AddPanelBar()
        {
            // Passing the window lets the bar subscribe to its SizeChanged, because Window is a
            // ContentControl, so the expanded item is re-sized when the window is.
            mpb = new MyPanelBar(this);
            mpb.VerticalAlignment = VerticalAlignment.Stretch;
            mpb.VerticalContentAlignment = VerticalAlignment.Stretch;
            mpb.HorizontalAlignment = HorizontalAlignment.Left;
            mpb.Width = 150;

            for (int i = 0; i < 5;i++ )
            {
                MyPanelBarItem panelItem = new MyPanelBarItem();
                panelItem.CollapsedHeaderHeight = 11;
                panelItem.CollapsedHeight = 2;
                panelItem.CollapsedItemHeight = 22;
                MyTreeView treeView = new MyTreeView();
                MyTreeViewItem treeItem = new MyTreeViewItem();
                treeView.Items.Add(treeItem);
                // The tree view goes in before the panel item joins the bar, so the bar's
                // OnItemsChanged already sees it as Items[0] and hooks its SizeChanged.
                panelItem.Items.Add(treeView);
                mpb.Items.Add(panelItem);
            }
            dg.Children.Add(mpb);
        }
    }
}
