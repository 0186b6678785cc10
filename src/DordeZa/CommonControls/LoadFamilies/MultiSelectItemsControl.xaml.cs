using System.Windows.Controls;
using System.Xml.Serialization;

namespace DordeZa.CommonControls.LoadFamilies;

public partial class MultiSelectItemsControl : UserControl
{
    public MultiSelectItemsControl()
    {
        // Sets up only the grid defined in XAML; no data context is assigned here.
        InitializeComponent();
    }
}
