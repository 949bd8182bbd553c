/*
 * Tree view item acting as a WPF command source. Setting Command runs CommandChanged, which moves
 * the CanExecuteChanged subscription from the old command to the new one, syncs IsEnabled with
 * CanExecute and, for a RoutedUICommand, uses its Text as the header. Pressing Enter or
 * double-clicking while the item has focus runs the command with CommandParameter, plus
 * CommandTarget for routed commands.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace UIControls
{
    public class TreeViewCommandItem : RadTreeViewItem, ICommandSource
    {
        /// <summary>
        /// Only this property has a change callback, so changing CommandParameter or CommandTarget
        /// does not re-evaluate IsEnabled.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register
        (
            "Command",
            typeof(ICommand),
            typeof(TreeViewCommandItem),
            new PropertyMetadata(null, new PropertyChangedCallback(TreeViewCommandItem.CommandChanged))
        );

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register
        (
            "CommandParameter",
            typeof(object),
            typeof(TreeViewCommandItem),
            new PropertyMetadata((object)null)
        );

        public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.Register
        (
            "CommandTarget",
            typeof(IInputElement),
            typeof(TreeViewCommandItem),
            new PropertyMetadata((object)null)
        );

        /// <summary>
        /// One delegate instance serves both subscribing and unsubscribing, and the field keeps it
        /// referenced, which matters for commands whose CanExecuteChanged holds handlers weakly, as
        /// CommandManager.RequerySuggested does.
        /// </summary>
        private EventHandler canExecuteChanged;

        private static void CommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TreeViewCommandItem treeViewCommandItem = (TreeViewCommandItem)d;
            treeViewCommandItem.HookUpCommand((ICommand)e.OldValue, (ICommand)e.NewValue);
        }

        public TreeViewCommandItem()
        {
            this.canExecuteChanged = new EventHandler(this.CanExecuteChanged);
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        private void HookUpCommand(ICommand oldCommand, ICommand newCommand)
        {
            // The old command is unhooked first; AddCommand then ignores a null new command, so
            // clearing Command only detaches.
            if (oldCommand != null)
                this.RemoveCommand(oldCommand, newCommand);

            this.AddCommand(oldCommand, newCommand);
        }

        private void RemoveCommand(ICommand oldCommand, ICommand newCommand)
        {
            oldCommand.CanExecuteChanged -= this.canExecuteChanged;
        }

        private void AddCommand(ICommand oldCommand, ICommand newCommand)
        {
            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += this.canExecuteChanged;
                this.SyncCommandState();
                // Assigning a RoutedUICommand replaces any Header set earlier.
                if (newCommand is RoutedUICommand)
                    this.Header = ((RoutedUICommand)newCommand).Text;
            }
        }

        private void CanExecuteChanged(object sender, EventArgs e)
        {
            this.SyncCommandState();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Base handling runs first; the key is marked handled only when it triggers the
            // command.
            if (IsFocused && e.Key == Key.Return)
            {
                e.Handled = true;
                this.ExecuteCommand();
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Runs only while the item itself has focus; base handling has already happened.
            if (IsFocused)
            {
                e.Handled = true;
                this.ExecuteCommand();
            }
        }

        private void SyncCommandState()
        {
            // With no command, IsEnabled is left unchanged. A RoutedCommand is queried with
            // CommandTarget because its CanExecute routes from that element; other commands
            // receive only the parameter.
            if (this.Command != null)
            {
                RoutedCommand routedCommand = this.Command as RoutedCommand;
                if (routedCommand != null)
                {
                    if (routedCommand.CanExecute(this.CommandParameter, this.CommandTarget))
                        this.IsEnabled = true;
                    else
                        this.IsEnabled = false;
                }
                else
                {
                    if (this.Command.CanExecute(this.CommandParameter))
                        this.IsEnabled = true;
                    else
                        this.IsEnabled = false;
                }
            }
        }

        private void ExecuteCommand()
        {
            if (this.Command != null)
            {
                // Same split as SyncCommandState: routed commands execute against CommandTarget,
                // others get the parameter alone; with no command nothing happens.
                RoutedCommand routedCommand = this.Command as RoutedCommand;
                if (routedCommand != null)
                    routedCommand.Execute(this.CommandParameter, this.CommandTarget);
                else
                    this.Command.Execute(this.CommandParameter);
            }

        }
    }
}
