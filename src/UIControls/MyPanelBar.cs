/*
 * Panel bar that refuses to collapse the item it last saw expanding and keeps that item sized to
 * the space left over. OnItemsChanged wires each added MyPanelBarItem's expand and collapse
 * previews plus the SizeChanged of its first content element. The previews record the expanded
 * item in expandedItem and mark its collapse as handled. When the parent or that content changes
 * size, the expanded item is collapsed and re-expanded so MyPanelBarItem.OnExpanded recomputes its
 * heights.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace UIControls
{
    public class MyPanelBar : RadPanelBar
    {
        /// <summary>
        /// Item last seen in PreviewExpanded; null until one expands, and cleared for the moment an
        /// item is being re-expanded.
        /// </summary>
        MyPanelBarItem expandedItem;
        public MyPanelBar(object parent)
        {
            // Only a ContentControl parent is watched for resizing; any other parent gets no
            // resize handling.
            if (parent is ContentControl)
                ((ContentControl)parent).SizeChanged += new SizeChangedEventHandler(Parent_SizeChanged);
        }

        void Parent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (expandedItem != null)
            {
                int index = this.Items.IndexOf(expandedItem);
                // Cleared before the toggle so Item_PreviewCollapsed does not mark this collapse
                // handled; the re-expand then sets it again through Item_PreviewExpanded and
                // reruns OnExpanded against the new size.
                expandedItem = null;
                ((RadPanelBarItem)this.Items[index]).IsExpanded = false;
                ((RadPanelBarItem)this.Items[index]).IsExpanded = true;
            }
        }


        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                // Only the first of the added items is wired; others added in the same change get
                // no handlers.
                object newItem = e.NewItems[0];
                if (newItem is MyPanelBarItem)
                {
                    ((MyPanelBarItem)newItem).PreviewCollapsed += new EventHandler<RadRoutedEventArgs>(Item_PreviewCollapsed);
                    ((MyPanelBarItem)newItem).PreviewExpanded += new EventHandler<RadRoutedEventArgs>(Item_PreviewExpanded);
                    if (((MyPanelBarItem)newItem).Items.Count > 0)
                    {
                        if (((MyPanelBarItem)newItem).Items[0] != null)
                        {
                            if (((MyPanelBarItem)newItem).Items[0] is FrameworkElement)
                                ((FrameworkElement)((MyPanelBarItem)newItem).Items[0]).SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
                        }
                    }
                }
            }
        }

        void Item_PreviewExpanded(object sender, RadRoutedEventArgs e)
        {
            if (e.Source != null)
            {
                if (e.Source is MyPanelBarItem)
                {
                    MyPanelBarItem newItem = e.Source as MyPanelBarItem;
                    if (newItem != null)
                        if (newItem != expandedItem)
                            expandedItem = newItem;
                }
            }
        }
        /// <summary>
        /// Marking the preview handled is what keeps the current expanded item from collapsing.
        /// </summary>
        void Item_PreviewCollapsed(object sender, RadRoutedEventArgs e)
        {
            if (e.Source != null)
            {
                if (e.Source is MyPanelBarItem)
                {
                    MyPanelBarItem oldItem = e.Source as MyPanelBarItem;
                    if (oldItem != null)
                        if (oldItem == expandedItem)
                            e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same collapse-and-re-expand as Parent_SizeChanged, triggered when a panel item's content
        /// element changes size.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (expandedItem != null)
            {
                int index = this.Items.IndexOf(expandedItem);
                expandedItem = null;
                ((RadPanelBarItem)this.Items[index]).IsExpanded = false;
                ((RadPanelBarItem)this.Items[index]).IsExpanded = true;
            }
        }
    }
}
