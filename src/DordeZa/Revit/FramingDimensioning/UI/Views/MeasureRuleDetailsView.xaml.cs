/*
 * WPF user control with no code-behind logic beyond loading its markup.
 */
using System.Windows.Controls;

namespace DordeZa.Revit.FramingDimensioning.UI.Views
{
    public partial class MeasureRuleDetailsView : UserControl
    {
        public MeasureRuleDetailsView()
        {
            InitializeComponent();
        }
    }
}
