using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace DordeZa.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControlFixedSize : UserControl
    {
        public FilterSetUserControlFixedSize()
        {
            // Loads the XAML markup that sets this control's layout and bindings.
            InitializeComponent();
        }
    }
}
