using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Tallenex.Products
{
    /// <summary>
    /// The product definition: Product.xml beside the assemblies, a Package element with its
    /// Parameter and Component children.
    /// </summary>
    public class Package
    {
        public const string FileName = "Product.xml";

        public Definition Definition { get; private set; }
        public int VersionMinor { get; private set; }
        public Parameters Parameters { get; private set; }
        public Components Components { get; private set; }

        /// <summary>
        /// Null when the file is missing or unreadable.
        /// </summary>
        public static Package Load()
        {
            var path = Path.Combine(Path.GetDirectoryName(typeof(Package).Assembly.Location), FileName);
            try
            {
                var root = XDocument.Load(path).Root;
                return new Package
                {
                    Definition = Definition.Read(root),
                    VersionMinor = (int?)root.Attribute("VersionMinor") ?? 0,
                    Parameters = Parameters.Read(root),
                    Components = new Components(root.Elements("Component").Select(Component.Read))
                };
            }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }

    public class Definition
    {
        public string Id { get; private set; }
        public string Name { get; private set; }

        internal static Definition Read(XElement element) =>
            new Definition { Id = (string)element.Attribute("Id"), Name = (string)element.Attribute("Name") };
    }

    public class Parameters
    {
        private readonly Dictionary<string, string> _values;

        private Parameters(Dictionary<string, string> values) { _values = values; }

        /// <summary>
        /// Null when the parameter is absent.
        /// </summary>
        public string GetValue(string name) => _values.TryGetValue(name, out var value) ? value : null;

        internal static Parameters Read(XElement element) =>
            new Parameters(element.Elements("Parameter").ToDictionary(p => (string)p.Attribute("Name"), p => (string)p.Attribute("Value") ?? ""));
    }

    public class Component
    {
        public Definition Definition { get; private set; }
        public string DisplayName { get; private set; }
        public Parameters Parameters { get; private set; }

        internal static Component Read(XElement element) => new Component
        {
            Definition = Definition.Read(element),
            DisplayName = (string)element.Attribute("DisplayName"),
            Parameters = Parameters.Read(element)
        };
    }

    public class Components : List<Component>
    {
        internal Components(IEnumerable<Component> components) : base(components) { }

        public Component GetComponent(string id) =>
            this.FirstOrDefault(c => string.Equals(c.Definition.Id, id, StringComparison.OrdinalIgnoreCase));
    }
}
