using System.Windows;
using System.Windows.Controls;
using DordeZa.Wpf.Preload;

namespace DordeZa.CommonControls.LoadFamilies
{
    public partial class LoadFamiliesWindow : HelpWindow.ToolTipModlessWindow.HelpWindowBase
    {
        public LoadFamiliesWindow()
        {
            // Called ahead of InitializeComponent, so it completes before this window's XAML is
            // loaded.
            Preloader.Load();
            InitializeComponent();
        }

        private void LoadButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
