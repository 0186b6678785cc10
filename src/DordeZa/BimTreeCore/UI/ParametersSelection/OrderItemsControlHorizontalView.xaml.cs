/*
 * Code-behind for a horizontal item-ordering control; its constructor does nothing beyond loading
 * the XAML-defined layout.
 */
using System.Windows.Controls;

namespace DordeZa.BimTreeCore.UI.ParametersSelection
{
    /// <summary>
    /// Interaction logic for OrderItemsControlHorizontalView.xaml
    /// </summary>
    public partial class OrderItemsControlHorizontalView
    {
        public OrderItemsControlHorizontalView()
        {
            InitializeComponent();
        }
    }
}
