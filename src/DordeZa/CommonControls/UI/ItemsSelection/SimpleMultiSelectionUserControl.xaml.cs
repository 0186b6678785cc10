/*
 * WPF user control code-behind whose only behavior is loading its XAML layout.
 */
using System.Windows.Controls;

namespace DordeZa.CommonControls.UI.ItemsSelection;

public partial class SimpleMultiSelectionUserControl : UserControl
{
    public SimpleMultiSelectionUserControl()
    {
        InitializeComponent();
    }
}
