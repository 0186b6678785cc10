using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace DordeZa.CommonControls.Filtering.Implementations.RecursiveFilter.View
{
    public partial class FilterSetUserControlAutoSize : UserControl
    {
        public FilterSetUserControlAutoSize()
        {
            // Builds the visual tree from XAML; named elements need this first.
            InitializeComponent();
        }
    }
}
