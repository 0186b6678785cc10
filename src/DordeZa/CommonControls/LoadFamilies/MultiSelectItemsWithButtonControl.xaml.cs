using System.Windows;
using System.Windows.Controls;

namespace DordeZa.CommonControls.LoadFamilies
{
    /// <summary>
    /// Interaction logic for MultiSelectItemsWithButtonControl.xaml
    /// </summary>
    public partial class MultiSelectItemsWithButtonControl : UserControl
    {
        public MultiSelectItemsWithButtonControl()
        {
            // Builds the control from its XAML; named elements need this call first.
            InitializeComponent();
        }
    }
}
