namespace DordeZa.Revit.MenuBuilder.Ribbon
{
    /// <summary>
    /// Makes menu items with the texts, images and help of the menu builder.
    /// </summary>
    public class Menu
    {
        private readonly MenuBuilder _menuBuilder;

        public Menu(MenuBuilder menuBuilder)
        {
            _menuBuilder = menuBuilder;
        }

        /// <summary>
        /// A button named after the command class: its text and tooltip are the strings of that
        /// name and name + "Tooltip", its images name + "32" and name + "16".
        /// </summary>
        public IMenuItem CreatePushItem<T>()
        {
            var name = typeof(T).Name;
            return new PushMenuItem
            {
                Name = name,
                Text = _menuBuilder.GetString(name),
                ToolTip = _menuBuilder.GetString(name + "Tooltip"),
                LargeImage = _menuBuilder.GetBitmap(name + "32"),
                Image = _menuBuilder.GetBitmap(name + "16"),
                ClassName = typeof(T).FullName,
                HelpLink = _menuBuilder.GetHelpLink()
            };
        }

        public IMenuItem CreateSeparator(string name = null)
        {
            return new SeparatorMenuItem { Name = name };
        }

        public IMenuItem CreateStackMenuItem(StackMenuItem stackMenuItem)
        {
            return stackMenuItem;
        }
    }
}
