/*
 * Panel bar item that wraps its content in a private ItemsControl and, when expanded inside a
 * MyPanelBar, sizes itself to the bar's height minus a collapsed strip for every item. The
 * Collapsed* properties feed the arithmetic in OnExpanded and OnCollapsed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace UIControls
{
    public class MyPanelBarItem : RadPanelBarItem
    {
        #region Fields
        double collapsedHeaderHeight = 25.4;
        double collapsedItemHeight = 36;
        double collapsedHeight = 5;
        /// <summary>
        /// Strip height per item, CollapsedHeaderHeight minus CollapsedHeight; assigned only in
        /// OnExpanded, so it is 0 until the item first expands inside a MyPanelBar.
        /// </summary>
        private double itemHeight;
        #endregion

        #region Properties
        public double CollapsedHeaderHeight
        {
            get { return collapsedHeaderHeight; }
            set { collapsedHeaderHeight = value; }
        }

        public double CollapsedItemHeight
        {
            get { return collapsedItemHeight; }
            set { collapsedItemHeight = value; }
        }


        public double CollapsedHeight
        {
            get { return collapsedHeight; }
            set { collapsedHeight = value; }
        }

        #endregion

        private ItemsControl contentHolder = new ItemsControl();
        public MyPanelBarItem()
        {
            base.Items.Add(contentHolder);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        /// <summary>
        /// Hides the base Items: code holding a MyPanelBarItem reference adds to contentHolder,
        /// while the base collection holds only contentHolder.
        /// </summary>
        public new ItemCollection Items
        {
            get
            {
                return contentHolder.Items;
            }
        }

        protected override void OnExpanded(RadRoutedEventArgs e)
        {
            base.OnExpanded(e);
            if (this.Parent is MyPanelBar)
            {
                itemHeight = CollapsedHeaderHeight - CollapsedHeight;

                // Example with Window1's values: itemHeight is 11 - 2 = 9, so a bar 400 high with
                // 5 items leaves 400 - 45 = 355 for this item.
                double height = ((MyPanelBar)Parent).ActualHeight - ((MyPanelBar)Parent).Items.Count * itemHeight;
                // Before layout ActualHeight is 0, which makes height negative, so nothing is
                // resized.
                if (Items.Count > 0 && height > 0)
                {
                    if (Items[0] != null)
                    {
                        base.Height = height;
                        if (Items[0] is FrameworkElement)
                        {
                            // Continuing the example, the holder gets 355 - 22 = 333 if that
                            // exceeds the first content's current height; otherwise NaN lets it
                            // size to its content.
                            if (height - CollapsedItemHeight > ((FrameworkElement)Items[0]).ActualHeight && height - CollapsedItemHeight > 0)
                                contentHolder.Height = height - CollapsedItemHeight;
                            else
                                contentHolder.Height = double.NaN;
                        }
                    }
                }
            }
        }

        protected override void OnCollapsed(RadRoutedEventArgs e)
        {
            base.OnCollapsed(e);
            // With the example this gives 9 + 2 = 11, the header height; before any expansion it
            // is CollapsedHeight alone.
            base.Height = itemHeight + CollapsedHeight;
        }

    }
}
