using System.Windows.Controls;
using DordeZa.Wpf.Preload;

namespace DordeZa.BimTreeCore.UI.Grouping
{
    /// <summary>
    /// Provides the view for selecting grouping parameters.
    /// </summary>
    public partial class SimpleSelectItemsView : UserControl
    {
        public SimpleSelectItemsView()
        {
            // Runs before InitializeComponent, so before this control's XAML is parsed.
            Preloader.Load();
            InitializeComponent();
        }
    }
}
