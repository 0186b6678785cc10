using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ac.AppApi.v3_0_2.Models.Menu
{
    [Serializable]
    public class DocableMenu
    {
        public List<DocableMenuGroup> MenuGroups { get; } = new List<DocableMenuGroup>();
    }

    [Serializable]
    public class DocableMenuGroup
    {
        public DocableMenuGroupDefinition Definition { get; } = new DocableMenuGroupDefinition();
        public List<DockableMenuItem> MenuItems { get; } = new List<DockableMenuItem>();
    }

    [Serializable]
    public class DocableMenuGroupDefinition
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// One command of the menu: the host runs ClassName from the assembly at AssemblyLocation.
    /// </summary>
    [Serializable]
    public class DockableMenuItem
    {
        public DockableMenuItem(string id, string text, string assemblyLocation, string className, Bitmap image)
        {
            Id = id;
            Text = text;
            AssemblyLocation = assemblyLocation;
            ClassName = className;
            Image = image;
        }

        public string Id { get; }
        public string Text { get; }
        public string AssemblyLocation { get; }
        public string ClassName { get; }
        public Bitmap Image { get; }
        public string ToolTip { get; set; }
    }
}
