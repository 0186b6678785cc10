/*
 * WPF view whose layout comes from the paired XAML, loaded at construction.
 */
using System.Windows.Controls;


namespace DordeZa.Revit.FramingDimensioning.UI.Views
{
    public partial class MeasureRulesView : 
        UserControl
    {
        public MeasureRulesView()
        {
            // Until this runs, elements named in the XAML are still null.
            InitializeComponent();
        }        
    }
}
