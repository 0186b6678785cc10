using System.Windows;
using DordeZa.Utilities.WebUtils;

namespace DordeZa.CommonControls.UI.RepositoriesUI.RepositoryPath.View
{
    public partial class ConfigurePathsWindow
    {
        private readonly string _helpUrl;

        public ConfigurePathsWindow(string path, string helpUrl)
        {
            InitializeComponent();
            PathTextBox.Text = path ?? "";
            _helpUrl = helpUrl;
        }

        private void BrowseButton_OnClick(object sender, RoutedEventArgs e)
        {
            using var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = PathTextBox.Text };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                PathTextBox.Text = dialog.SelectedPath;
        }

        private void HelpButton_OnClick(object sender, RoutedEventArgs e) => HttpLinkLauncher.OpenLink(_helpUrl);

        private void OkButton_OnClick(object sender, RoutedEventArgs e) => DialogResult = true;
    }
}
