/*
 * Code-behind for a WPF user control that holds no logic of its own.
 */
using System.Windows.Controls;

namespace DordeZa.Revit.FramingDimensioning.UI.Views
{
    public partial class MeasureConfigurationSelectionView :
        UserControl
    {
        public MeasureConfigurationSelectionView()
        {
            InitializeComponent();
        }
    }
}
