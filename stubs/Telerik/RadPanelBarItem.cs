// Stands in for Telerik's WPF controls, which no package registry serves.
using System;
using System.Windows;
using System.Windows.Controls;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Panel bar section whose header toggles IsExpanded. PreviewExpanded or PreviewCollapsed comes
    /// first, and a handler that marks it Handled keeps the value. Once a section in a RadPanelBar
    /// has expanded, the bar's other expanded sections are set to collapse.
    /// </summary>
    public class RadPanelBarItem : HeaderedItemsControl
    {
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register
        (
            "IsExpanded",
            typeof(bool),
            typeof(RadPanelBarItem),
            new PropertyMetadata(false, new PropertyChangedCallback(RadPanelBarItem.IsExpandedChanged), new CoerceValueCallback(RadPanelBarItem.CoerceIsExpanded))
        );

        public static readonly RoutedEvent PreviewExpandedEvent = EventManager.RegisterRoutedEvent
        (
            "PreviewExpanded",
            RoutingStrategy.Direct,
            typeof(EventHandler<RadRoutedEventArgs>),
            typeof(RadPanelBarItem)
        );

        public static readonly RoutedEvent PreviewCollapsedEvent = EventManager.RegisterRoutedEvent
        (
            "PreviewCollapsed",
            RoutingStrategy.Direct,
            typeof(EventHandler<RadRoutedEventArgs>),
            typeof(RadPanelBarItem)
        );

        static RadPanelBarItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadPanelBarItem), new FrameworkPropertyMetadata(typeof(RadPanelBarItem)));
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public event EventHandler<RadRoutedEventArgs> PreviewExpanded
        {
            add { this.AddHandler(PreviewExpandedEvent, value); }
            remove { this.RemoveHandler(PreviewExpandedEvent, value); }
        }

        public event EventHandler<RadRoutedEventArgs> PreviewCollapsed
        {
            add { this.AddHandler(PreviewCollapsedEvent, value); }
            remove { this.RemoveHandler(PreviewCollapsedEvent, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Button header = this.GetTemplateChild("PART_Header") as Button;
            if (header != null)
                header.Click += new RoutedEventHandler(this.Header_Click);
        }

        private void Header_Click(object sender, RoutedEventArgs e)
        {
            this.IsExpanded = !this.IsExpanded;
        }

        /// <summary>
        /// Runs before the value changes. UnsetValue makes WPF keep the current value.
        /// </summary>
        private static object CoerceIsExpanded(DependencyObject d, object baseValue)
        {
            RadPanelBarItem item = (RadPanelBarItem)d;
            if ((bool)baseValue == item.IsExpanded)
                return baseValue;

            RadRoutedEventArgs e = new RadRoutedEventArgs((bool)baseValue ? PreviewExpandedEvent : PreviewCollapsedEvent, item);
            item.RaiseEvent(e);
            if (e.Handled)
                return DependencyProperty.UnsetValue;
            return baseValue;
        }

        private static void IsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The args name the preview event that let the change through, so Handled can be set.
            RadPanelBarItem item = (RadPanelBarItem)d;
            if (!(bool)e.NewValue)
            {
                item.OnCollapsed(new RadRoutedEventArgs(PreviewCollapsedEvent, item));
                return;
            }

            item.OnExpanded(new RadRoutedEventArgs(PreviewExpandedEvent, item));
            RadPanelBar panelBar = item.Parent as RadPanelBar;
            if (panelBar != null)
            {
                foreach (object other in panelBar.Items)
                {
                    if (other != item && other is RadPanelBarItem && ((RadPanelBarItem)other).IsExpanded)
                        ((RadPanelBarItem)other).IsExpanded = false;
                }
            }
        }

        /// <summary>
        /// Empty in this stub, as OnCollapsed below is too, so nothing more happens once the value
        /// has changed; Telerik's RadPanelBarItem raises its Expanded and Collapsed events after
        /// the change.
        /// </summary>
        protected virtual void OnExpanded(RadRoutedEventArgs e)
        {
        }

        protected virtual void OnCollapsed(RadRoutedEventArgs e)
        {
        }
    }
}
