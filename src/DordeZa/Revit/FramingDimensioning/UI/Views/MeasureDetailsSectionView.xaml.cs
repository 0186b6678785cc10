/*
 * WPF user control whose constructor only loads the control's XAML markup.
 */
using System.Windows.Controls;


namespace DordeZa.Revit.FramingDimensioning.UI.Views
{
    public partial class MeasureDetailsSectionView :
        UserControl
    {
        public MeasureDetailsSectionView()
        { 
            InitializeComponent();
        }

    }

}
