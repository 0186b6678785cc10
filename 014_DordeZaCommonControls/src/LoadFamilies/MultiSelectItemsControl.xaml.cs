using System.Windows.Controls;
using System.Xml.Serialization;
using DordeZa.HelpWindow.DefineData.Helpers;
using DordeZa.HelpWindow.UI.Window.HelpWindows;
using DordeZa.HelpWindow.UI.Window.HelpWindows.Heplers;

namespace DordeZa.CommonControls.LoadFamilies;

public partial class MultiSelectItemsControl : UserControl
{
    public MultiSelectItemsControl()
    {
        // Sets up only the grid defined in XAML; no data context is assigned here.
        InitializeComponent();
    }
}
