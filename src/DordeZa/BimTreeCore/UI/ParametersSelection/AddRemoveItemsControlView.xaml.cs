/*
 * Code-behind for a parameter add/remove control; its constructor only loads the XAML-defined
 * layout.
 */
using System.Windows.Controls;

namespace DordeZa.BimTreeCore.UI.ParametersSelection
{
    /// <summary>
    /// Interaction logic for AddRemoveItemsControlView.xaml
    /// </summary>
    public partial class AddRemoveItemsControlView
    {
        public AddRemoveItemsControlView()
        {
            InitializeComponent();
        }
    }
}
