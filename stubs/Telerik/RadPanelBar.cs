// Stands in for Telerik's WPF controls, which no package registry serves.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Stacks its RadPanelBarItem sections top to bottom, as ItemsControl does.
    /// </summary>
    public class RadPanelBar : ItemsControl
    {
    }
}
