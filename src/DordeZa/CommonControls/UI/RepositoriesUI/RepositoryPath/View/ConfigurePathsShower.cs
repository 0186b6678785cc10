using DordeZa.Utilities.AppDomainUtils;

namespace DordeZa.CommonControls.UI.RepositoriesUI.RepositoryPath.View
{
    /// <summary>
    /// Lets the user choose the repository folder, kept in the suite's config file under
    /// RepositoryPathKey.
    /// </summary>
    public class ConfigurePathsShower
    {
        public const string RepositoryPathKey = "RepositoryPath";
        private string _helpUrl;

        public ConfigurePathsShower SetHelpUrl(string helpUrl)
        {
            _helpUrl = helpUrl;
            return this;
        }

        public bool? ShowDialog()
        {
            var window = new ConfigurePathsWindow(ConfigAppDomain.ReadConfig(RepositoryPathKey), _helpUrl);
            var result = window.ShowDialog();
            if (result == true)
                ConfigAppDomain.WriteConfig(RepositoryPathKey, window.PathTextBox.Text);
            return result;
        }
    }
}
