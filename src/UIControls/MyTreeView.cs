/*
 * Tree view subclass that adds nothing to the base control.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace UIControls
{
    public class MyTreeView : RadTreeView
    {
        public MyTreeView()
        {
        }
    }
}
