using System;
using System.Windows;
using System.Windows.Controls;

namespace DordeZa.CommonControls.UI.RepositoriesUI.RepositoryManager.Views
{
    /// <summary>
    /// The configurations of a repository in a list, with the buttons that add, copy and delete
    /// one; what each does is left to the owner, which handles the events.
    /// </summary>
    public partial class ManageRepositoriesHorizontalOptionsView : UserControl
    {
        public event EventHandler Chosen;
        public event EventHandler NewRequested;
        public event EventHandler CopyRequested;
        public event EventHandler DeleteRequested;

        public ManageRepositoriesHorizontalOptionsView()
        {
            InitializeComponent();
        }

        private void ConfigurationsComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e) => Chosen?.Invoke(this, EventArgs.Empty);
        private void NewButton_OnClick(object sender, RoutedEventArgs e) => NewRequested?.Invoke(this, EventArgs.Empty);
        private void CopyButton_OnClick(object sender, RoutedEventArgs e) => CopyRequested?.Invoke(this, EventArgs.Empty);
        private void DeleteButton_OnClick(object sender, RoutedEventArgs e) => DeleteRequested?.Invoke(this, EventArgs.Empty);
    }
}
