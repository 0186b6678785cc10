using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Tallenex.Products
{
    public class InstalledPackageBase
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public string Language { get; internal set; }
        public InstalledComponents InstalledComponents { get; internal set; }
    }

    public class InstalledComponent
    {
        public string Id { get; internal set; }
    }

    public class InstalledComponents : List<InstalledComponent>
    {
        internal InstalledComponents(IEnumerable<InstalledComponent> components) : base(components) { }

        public InstalledComponent GetInstalledComponent(string id) =>
            this.FirstOrDefault(c => string.Equals(c.Id, id, StringComparison.OrdinalIgnoreCase));
    }

    public static class InstalledPackageAnalizer
    {
        public const string FileName = "InstalledPackage.xml";

        /// <summary>
        /// Reads InstalledPackage.xml beside the given assembly: an InstalledPackage element with
        /// InstalledComponent children. Null when the file is missing or unreadable, or records
        /// another package.
        /// </summary>
        public static InstalledPackageBase GetInstalledPackage(Package package, string assemblyLocation)
        {
            var path = Path.Combine(Path.GetDirectoryName(assemblyLocation), FileName);
            try
            {
                var root = XDocument.Load(path).Root;
                var installed = new InstalledPackageBase
                {
                    Id = (string)root.Attribute("Id"),
                    Name = (string)root.Attribute("Name"),
                    Language = (string)root.Attribute("Language"),
                    InstalledComponents = new InstalledComponents(root.Elements("InstalledComponent")
                        .Select(c => new InstalledComponent { Id = (string)c.Attribute("Id") }))
                };
                return string.Equals(installed.Id, package.Definition.Id, StringComparison.OrdinalIgnoreCase) ? installed : null;
            }
            catch (Exception e) when (e is IOException || e is System.Xml.XmlException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
