using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;

namespace DordeZa.CommonControls.UI.TreeConfiguration.Views
{
    /// <summary>
    /// Shows the nodes of a tree model; the chosen node's tabs edit their Data in a property grid.
    /// </summary>
    public partial class TreeConfigMainWindow
    {
        public TreeConfigMainWindow(TreeWindowVM model)
        {
            InitializeComponent();
            SetModel(model);
            Closing += ViewClosing;
        }

        public void SetModel(TreeWindowVM model)
        {
            if (DataContext is TreeWindowVM previous)
                previous.Close -= CloseView;
            DataContext = model;
            model.Close += CloseView;
            DataGrid.SelectedObject = null;
        }

        /// <summary>
        /// Shows the chosen node's own data, else its first tab's.
        /// </summary>
        private void NodesTree_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TabsControl.SelectedIndex = 0;
            var node = e.NewValue as TreeViewNodeProvider;
            Show(node?.Data ?? node?.Tabs.FirstOrDefault()?.Data);
        }

        private void TabsControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (TabsControl.SelectedItem is ITreeViewTabProvider tab)
                Show(tab.Data);
        }

        /// <summary>
        /// Shows the data in the property grid, its nested settings expandable unless their type
        /// has a converter of its own.
        /// </summary>
        private void Show(object data)
        {
            MakeExpandable(data?.GetType(), new HashSet<Type>());
            DataGrid.SelectedObject = data;
        }

        private static void MakeExpandable(Type type, HashSet<Type> done)
        {
            if (type == null || !type.IsClass || type == typeof(string) || !done.Add(type))
                return;
            foreach (var property in type.GetProperties())
                if (property.PropertyType.IsClass && property.PropertyType != typeof(string) && property.PropertyType.Namespace?.StartsWith("System") != true
                    && TypeDescriptor.GetConverter(property.PropertyType).GetType() == typeof(TypeConverter))
                {
                    TypeDescriptor.AddAttributes(property.PropertyType, new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
                    MakeExpandable(property.PropertyType, done);
                }
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            ((TreeWindowVM)DataContext).CloseView(true);
        }

        private void ViewClosing(object sender, CancelEventArgs e)
        {
            var model = (TreeWindowVM)DataContext;
            if (!model.CanClose(null))
                e.Cancel = true;
        }

        private void CloseView(bool dialogResult)
        {
            ((TreeWindowVM)DataContext).Close -= CloseView;
            DialogResult = dialogResult;
        }
    }
}
