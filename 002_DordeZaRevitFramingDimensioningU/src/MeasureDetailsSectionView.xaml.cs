using System.Windows.Controls;

using DordeZa.Revit.FramingDimensioning.UI.ViewModels;

namespace DordeZa.Revit.FramingDimensioning.UI.Views
{
    public partial class MeasureDetailsSectionView :
        UserControl
    {
        public MeasureDetailsSectionView()
        { 
            // Builds the elements declared in the paired XAML; named fields stay null until then.
            InitializeComponent();
        }

    }

}
