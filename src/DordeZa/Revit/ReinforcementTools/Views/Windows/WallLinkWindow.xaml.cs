using System.Windows;

namespace DordeZa.Revit.ReinforcementTools.Views.Windows
{
    public partial class WallLinkWindow
    {
        public WallLinkWindow()
        {
            InitializeComponent();
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e) => DialogResult = true;
    }
}
