using System.Collections.Generic;
using System.Drawing;

namespace DordeZa.Revit.MenuBuilder.Ribbon
{
    public interface IMenuItem
    {
        string Name { get; }
    }

    /// <summary>
    /// A button that runs ClassName.
    /// </summary>
    public class PushMenuItem : IMenuItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
        public string ClassName { get; set; }
        public Bitmap LargeImage { get; set; }
        public Bitmap Image { get; set; }
        public string HelpLink { get; set; }
    }

    public class SeparatorMenuItem : IMenuItem
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Two or three items stacked in one column; without titles only their images show.
    /// </summary>
    public class StackMenuItem : IMenuItem
    {
        public string Name { get; set; }
        public List<IMenuItem> Items { get; set; } = new List<IMenuItem>();
        public bool ShowMenuItemTitle { get; set; } = true;
    }

    public class PulldownMenuItem : IMenuItem
    {
        public string Name { get; set; }
        public List<IMenuItem> Items { get; set; } = new List<IMenuItem>();
        public bool UseSmallImagesForChildItems { get; set; }
    }
}
