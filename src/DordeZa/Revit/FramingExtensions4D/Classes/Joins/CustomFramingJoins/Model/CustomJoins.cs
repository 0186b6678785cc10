using System.Collections.Generic;

namespace DordeZa.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// A join item chosen by the user, with the type it joins.
    /// </summary>
    public class CustomJoinItemWithType
    {
    }

    /// <summary>
    /// How a join item is kept in a configuration.
    /// </summary>
    public class CustomItemInConfig
    {
        public CustomItemInConfig(CustomJoinItemWithType item)
        {
            Item = item;
        }

        public CustomJoinItemWithType Item { get; }
    }

    public class CustomConfigBaseBase
    {
        public List<CustomItemInConfig> Items { get; set; } = new List<CustomItemInConfig>();
    }
}
