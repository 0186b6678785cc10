/*
 * Code-behind for an item-ordering control; its constructor does nothing beyond loading the
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace DordeZa.BimTreeCore.UI.ParametersSelection
{
    /// <summary>
    /// Interaction logic for OrderItemsControlView.xaml
    /// </summary>
    public partial class OrderItemsControlView
    {
        public OrderItemsControlView()
        {
            InitializeComponent();
        }
    }
}
