// Stand-in for the Revit ribbon: tabs, panels, push buttons, pulldowns and stacked items, kept in
// memory so that a caller can read back what an add-in built. Images are System.Drawing images.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        private readonly Dictionary<string, List<RibbonPanel>> _tabs = new Dictionary<string, List<RibbonPanel>>();

        public UIControlledApplication(AddInId activeAddInId) { ActiveAddInId = activeAddInId; }

        public AddInId ActiveAddInId { get; }
        public IEnumerable<string> TabNames => _tabs.Keys;

        public void CreateRibbonTab(string tabName)
        {
            if (_tabs.ContainsKey(tabName))
                throw new Exceptions.ArgumentException("Tab " + tabName + " already exists.");
            _tabs[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_tabs.TryGetValue(tabName, out var panels))
                throw new Exceptions.ArgumentException("Tab " + tabName + " does not exist.");
            if (panels.Any(p => p.Name == panelName))
                throw new Exceptions.ArgumentException("Panel " + panelName + " already exists.");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName) =>
            _tabs.TryGetValue(tabName, out var panels) ? panels.ToList() : throw new Exceptions.ArgumentException("Tab " + tabName + " does not exist.");
    }

    public enum ContextualHelpType { Url, ChmFile, HelpTopicUrl }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType type, string path) { HelpType = type; HelpPath = path; }
        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text) { Name = name; Text = text; }
        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public Image LargeImage { get; set; }
        public Image Image { get; set; }
        public ContextualHelp ContextualHelp { get; private set; }
        public void SetContextualHelp(ContextualHelp help) => ContextualHelp = help;
        internal abstract RibbonItem Create();
    }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string AssemblyName { get; }
        public string ClassName { get; }
        internal override RibbonItem Create() => new PushButton(this);
    }

    public class PulldownButtonData : RibbonItemData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
        internal override RibbonItem Create() => new PulldownButton(this);
    }

    public abstract class RibbonItem
    {
        protected RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            ToolTip = data.ToolTip;
            LargeImage = data.LargeImage;
            Image = data.Image;
            _help = data.ContextualHelp;
        }

        private ContextualHelp _help;
        public string Name { get; }
        public string ItemText { get; set; }
        public string ToolTip { get; set; }
        public Image LargeImage { get; set; }
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public ContextualHelp GetContextualHelp() => _help;
        public void SetContextualHelp(ContextualHelp help) => _help = help;
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) : base(data)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }
        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    public class PulldownButton : RibbonItem
    {
        /// <summary>The children in order, with null for a separator (stand-in's record).</summary>
        public readonly List<PushButton> Layout = new List<PushButton>();

        internal PulldownButton(PulldownButtonData data) : base(data) { }

        public PushButton AddPushButton(PushButtonData data)
        {
            var button = (PushButton)data.Create();
            Layout.Add(button);
            return button;
        }

        public void AddSeparator() => Layout.Add(null);
        public IList<PushButton> GetItems() => Layout.Where(i => i != null).ToList();
    }

    public class RibbonPanel
    {
        /// <summary>
        /// The panel's entries in order: one item, a stack of two or three, or an empty list for a
        /// separator (stand-in's record).
        /// </summary>
        public readonly List<IList<RibbonItem>> Layout = new List<IList<RibbonItem>>();

        internal RibbonPanel(string name) { Name = name; }

        public string Name { get; }
        public bool Visible { get; set; } = true;

        public RibbonItem AddItem(RibbonItemData data)
        {
            var item = data.Create();
            Layout.Add(new List<RibbonItem> { item });
            return item;
        }

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2) => Stack(item1, item2);
        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3) => Stack(item1, item2, item3);

        public void AddSeparator() => Layout.Add(new List<RibbonItem>());

        public IList<RibbonItem> GetItems() => Layout.SelectMany(i => i).ToList();

        private IList<RibbonItem> Stack(params RibbonItemData[] data)
        {
            var items = data.Select(d => d.Create()).ToList();
            Layout.Add(items);
            return items;
        }
    }
}
