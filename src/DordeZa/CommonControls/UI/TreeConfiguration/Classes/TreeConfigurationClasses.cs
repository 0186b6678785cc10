using DordeZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DordeZa.Wpf.Extensions.Base;
using DordeZa.Wpf.Extensions.ObservableCollections;

namespace DordeZa.CommonControls.UI.TreeConfiguration.Classes
{
    public class TreeWindowTabs : BindableBase, ITreeViewTabProvider
    {
        public TreeWindowTabs(string header, string viewKey)
        {
            Header = header;
            ViewKey = viewKey;
        }

        public string Header { get; }
        public string ViewKey { get; }
        public object Data { get; set; }
    }

    /// <summary>
    /// A node of the configuration tree with the tabs shown when it is chosen.
    /// </summary>
    public class TreeViewNodeProvider : BindableBase
    {
        public TreeViewNodeProvider(string header, ObservableCollectionEx<ITreeViewTabProvider> tabs, string name)
        {
            Header = header;
            Tabs = tabs;
            Name = name;
        }

        public string Header { get; }
        public string Name { get; }
        public ObservableCollectionEx<ITreeViewTabProvider> Tabs { get; }
        public string ImageResourceName { get; set; }
        public object Data { get; set; }
    }

    /// <summary>
    /// The model of the tree window: the configuration it edits and its nodes, in the order added.
    /// </summary>
    public class TreeWindowVM : ViewModelBase
    {
        public TreeWindowVM(object configuration)
        {
            Configuration = configuration;
        }

        public object Configuration { get; }
        public ObservableCollectionEx<TreeViewNodeProvider> TreeNodes { get; } = new ObservableCollectionEx<TreeViewNodeProvider>();
    }
}
