using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// Reads an assembly's MUI strings: its embedded *.MuiResource resource, for the culture of Language.
    /// </summary>
    public static class Localization
    {
        private const string MuiResourceSuffix = ".MuiResource.resources";
        private static readonly Dictionary<Assembly, ResourceManager> Managers = new Dictionary<Assembly, ResourceManager>();

        public static string Language { get; set; } = "en";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key) => GetString(Assembly.GetCallingAssembly(), key, key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue) => GetString(Assembly.GetCallingAssembly(), key, defaultValue);

        public static string GetString(Assembly assembly, string key, string defaultValue)
        {
            var manager = GetManager(assembly);
            if (manager == null || string.IsNullOrEmpty(key))
                return defaultValue;
            try
            {
                return manager.GetString(key, GetCulture()) ?? defaultValue;
            }
            catch (MissingManifestResourceException)
            {
                return defaultValue;
            }
        }

        public static string GetString(Assembly assembly, string name, object[] arguments) =>
            string.Format(GetString(assembly, name, name), arguments);

        public static void SetControlsText(Control container)
        {
            var assembly = container.GetType().Assembly;
            SetText(assembly, container);
            foreach (Control child in container.Controls)
                SetControlsText(assembly, child);
        }

        private static void SetControlsText(Assembly assembly, Control control)
        {
            SetText(assembly, control);
            foreach (Control child in control.Controls)
                SetControlsText(assembly, child);
        }

        private static void SetText(Assembly assembly, Control control)
        {
            var text = GetString(assembly, control.Name, (string)null);
            if (text != null)
                control.Text = text;
        }

        private static CultureInfo GetCulture()
        {
            try
            {
                return CultureInfo.GetCultureInfo(Language ?? "");
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        private static ResourceManager GetManager(Assembly assembly)
        {
            lock (Managers)
            {
                if (!Managers.TryGetValue(assembly, out var manager))
                {
                    var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(MuiResourceSuffix, StringComparison.Ordinal));
                    manager = name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
                    Managers[assembly] = manager;
                }
                return manager;
            }
        }
    }
}
