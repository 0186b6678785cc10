using System.Windows.Controls;

namespace DordeZa.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControl : UserControl
    {
        public FilterSetUserControl()
        {
            // Loads the XAML layout; named parts exist only after this call.
            InitializeComponent();
        }
    }
}
