using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tallenex.Products;

namespace DordeZa.Utilities.AppDomainUtils
{
    /// <summary>
    /// The suite's settings for this AppDomain. Lasting settings come from the suite's plain config
    /// file, DordeZa/DordeZa.config under the user's application data: one "key=value" a line,
    /// "#" starts a comment.
    /// </summary>
    public static class ConfigAppDomain
    {
        public const string LanguageKey = "Language";
        public const string HelpAddressKeyPrefix = "HelpAddress.";
        private const string DataPrefix = "DordeZa.";

        public static string ConfigFilePath =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DordeZa", "DordeZa.config");

        public static string GetDesiredLanguage(string defaultLanguage)
        {
            var language = ReadConfig(LanguageKey);
            return string.IsNullOrWhiteSpace(language) ? defaultLanguage : language;
        }

        public static void InitAppDomain(string language, string product, string subProduct, string helpUrl, string componentName)
        {
            SetData(nameof(language), language);
            SetData(nameof(product), product);
            SetData(nameof(subProduct), subProduct);
            SetData(nameof(helpUrl), helpUrl);
            SetComponentName(componentName);
        }

        public static void SetComponentName(string componentName) => SetData(nameof(componentName), componentName);

        public static string GetComponentName() => AppDomain.CurrentDomain.GetData(DataPrefix + "componentName") as string;

        public static string GetProductName() => AppDomain.CurrentDomain.GetData(DataPrefix + "product") as string;

        /// <summary>
        /// The help address configured for the component (by its definition name), else null.
        /// </summary>
        public static string GetHelpAdress(Component component) => ReadConfig(HelpAddressKeyPrefix + component.Definition.Name);

        /// <summary>
        /// The value of a key in the config file, null when the file or the key is absent.
        /// </summary>
        public static string ReadConfig(string key) => ReadAll().TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// Sets a key in the config file, keeping the other lines.
        /// </summary>
        public static void WriteConfig(string key, string value)
        {
            var lines = File.Exists(ConfigFilePath) ? File.ReadAllLines(ConfigFilePath).ToList() : new List<string>();
            lines.RemoveAll(l => SplitLine(l)?.Key == key);
            lines.Add(key + "=" + value);
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            File.WriteAllLines(ConfigFilePath, lines);
        }

        private static Dictionary<string, string> ReadAll()
        {
            var values = new Dictionary<string, string>();
            if (!File.Exists(ConfigFilePath))
                return values;
            foreach (var pair in File.ReadAllLines(ConfigFilePath).Select(SplitLine).Where(p => p != null))
                values[pair.Value.Key] = pair.Value.Value;
            return values;
        }

        private static KeyValuePair<string, string>? SplitLine(string line)
        {
            var trimmed = line.Trim();
            var separator = trimmed.IndexOf('=');
            if (trimmed.StartsWith("#") || separator <= 0)
                return null;
            return new KeyValuePair<string, string>(trimmed.Substring(0, separator).Trim(), trimmed.Substring(separator + 1).Trim());
        }

        private static void SetData(string name, string value) => AppDomain.CurrentDomain.SetData(DataPrefix + name, value);
    }
}
