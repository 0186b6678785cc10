/*
 * Code-behind of a WPF view whose content is defined entirely in XAML.
 */
using System.Windows.Controls;


namespace DordeZa.Revit.FramingDimensioning.UI.Views
{
    public partial class MeasureDetailsView :
        UserControl
    {
        public MeasureDetailsView()
        { 
            InitializeComponent();
        }

    }

}
