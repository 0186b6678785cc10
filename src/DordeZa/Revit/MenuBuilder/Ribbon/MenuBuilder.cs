using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Revit.UI;

namespace DordeZa.Revit.MenuBuilder.Ribbon
{
    /// <summary>
    /// Collects menu items and builds them on a ribbon panel, in the order they were added.
    /// </summary>
    public class MenuBuilder
    {
        private readonly UIControlledApplication _application;
        private readonly string _assemblyLocation;
        private readonly List<IMenuItem> _items = new List<IMenuItem>();

        internal readonly Func<string, string> GetString;
        internal readonly Func<string, Bitmap> GetBitmap;
        internal readonly Func<string> GetHelpLink;

        public MenuBuilder(UIControlledApplication application, string assemblyLocation,
            Func<string, string> getString, Func<string, Bitmap> getBitmap, Func<string> getHelpLink)
        {
            _application = application;
            _assemblyLocation = assemblyLocation;
            GetString = getString;
            GetBitmap = getBitmap;
            GetHelpLink = getHelpLink;
        }

        public void AddMenuItem(IMenuItem item)
        {
            _items.Add(item);
        }

        /// <summary>
        /// Creates the tab when it is missing, then the panel, then every item in order.
        /// </summary>
        public void BuildMenu(string tabName, string panelName)
        {
            try
            {
                _application.CreateRibbonTab(tabName);
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
                // The tab is there already, made by another add-in of the suite.
            }
            var panel = _application.CreateRibbonPanel(tabName, panelName);
            foreach (var item in _items)
                AddToPanel(panel, item);
        }

        /// <summary>
        /// Shows or hides the item of that name on the panel; nothing happens when there is none.
        /// </summary>
        public void UpdateMenuItemVisibility(string tabName, string panelName, string itemName, bool visible)
        {
            var panel = _application.GetRibbonPanels(tabName).FirstOrDefault(p => p.Name == panelName);
            var items = panel?.GetItems().SelectMany(i => i is PulldownButton p ? new[] { i }.Concat(p.GetItems()) : new[] { i });
            foreach (var item in items?.Where(i => i.Name == itemName) ?? Enumerable.Empty<RibbonItem>())
                item.Visible = visible;
        }

        private void AddToPanel(RibbonPanel panel, IMenuItem item)
        {
            switch (item)
            {
                case SeparatorMenuItem:
                    panel.AddSeparator();
                    break;
                case StackMenuItem stack:
                    AddStack(panel, stack);
                    break;
                default:
                    var added = panel.AddItem(CreateData(item, true));
                    FillPulldown(added, item);
                    break;
            }
        }

        private void AddStack(RibbonPanel panel, StackMenuItem stack)
        {
            var data = stack.Items.Select(i => CreateData(i, stack.ShowMenuItemTitle)).ToList();
            var added = data.Count == 2
                ? panel.AddStackedItems(data[0], data[1])
                : panel.AddStackedItems(data[0], data[1], data[2]);
            for (int i = 0; i < added.Count; i++)
                FillPulldown(added[i], stack.Items[i]);
        }

        private RibbonItemData CreateData(IMenuItem item, bool showTitle)
        {
            switch (item)
            {
                case PushMenuItem push:
                    var data = new PushButtonData(push.Name, showTitle ? push.Text : "", _assemblyLocation, push.ClassName)
                    {
                        ToolTip = push.ToolTip,
                        LargeImage = push.LargeImage,
                        Image = push.Image
                    };
                    data.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, push.HelpLink));
                    return data;
                case PulldownMenuItem pulldown:
                    return new PulldownButtonData(pulldown.Name, showTitle ? GetString(pulldown.Name) : "")
                    {
                        LargeImage = GetBitmap(pulldown.Name + "16"),
                        Image = GetBitmap(pulldown.Name + "16")
                    };
                default:
                    throw new ArgumentException("A " + item.GetType().Name + " cannot be placed here.", nameof(item));
            }
        }

        private void FillPulldown(RibbonItem added, IMenuItem item)
        {
            if (!(added is PulldownButton button) || !(item is PulldownMenuItem pulldown))
                return;
            foreach (var child in pulldown.Items)
            {
                if (child is SeparatorMenuItem)
                {
                    button.AddSeparator();
                    continue;
                }
                var data = (PushButtonData)CreateData(child, true);
                if (pulldown.UseSmallImagesForChildItems)
                    data.LargeImage = data.Image;
                button.AddPushButton(data);
            }
        }
    }
}
