using System.Windows.Controls;

namespace DordeZa.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterRuleUserControl : UserControl
    {
        public FilterRuleUserControl()
        {
            // Loads the XAML markup; named child elements are null before this.
            InitializeComponent();
        }
    }
}
