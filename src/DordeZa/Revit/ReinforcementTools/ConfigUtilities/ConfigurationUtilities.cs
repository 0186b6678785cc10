using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace DordeZa.Revit.ReinforcementTools.ConfigUtilities;

public static class ConfigurationUtilities
{
    private static readonly ConditionalWeakTable<object, object> ResetRebarSettings = new ConditionalWeakTable<object, object>();

    /// <summary>
    /// Brings a configuration read from an older file up to date: every settings group the file
    /// lacked gets its defaults, and every bar type left empty gets the document's first bar type.
    /// With markResetBars, the settings whose bar type was set so are reported by IsRebarReset.
    /// The document is the command's when none is given.
    /// </summary>
    public static void CovertFromOldConfig(object configuration, bool markResetBars, Document document = null)
    {
        document ??= GlobalToolHelper.DocContainer?.Document;
        var barType = document == null ? null : new FilteredElementCollector(document).OfClass(typeof(RebarBarType))
            .Cast<RebarBarType>().OrderBy(t => t.Name).FirstOrDefault();
        Fill(configuration, barType, markResetBars);
    }

    /// <summary>
    /// Whether the bar type of these rebar settings was set by CovertFromOldConfig rather than by the user.
    /// </summary>
    public static bool IsRebarReset(object rebarSettings) => ResetRebarSettings.TryGetValue(rebarSettings, out _);

    /// <summary>
    /// The settings classes of a configuration: classes with a parameterless constructor that are
    /// neither Revit elements nor collections.
    /// </summary>
    public static bool IsSettingsType(Type type) =>
        type.IsClass && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null
        && !typeof(Element).IsAssignableFrom(type) && !typeof(IEnumerable).IsAssignableFrom(type);

    /// <summary>
    /// What puts every value of the configuration back as it is now, its settings groups' and
    /// bar types included, keeping the groups themselves.
    /// </summary>
    public static Action Remember(object settings)
    {
        Action restore = () => { };
        foreach (var property in Properties(settings))
        {
            var value = property.GetValue(settings);
            restore += () => property.SetValue(settings, value);
            if (value != null && IsSettingsType(property.PropertyType))
                restore += Remember(value);
        }
        return restore;
    }

    private static IEnumerable<PropertyInfo> Properties(object settings) =>
        settings.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);

    private static void Fill(object settings, RebarBarType barType, bool markResetBars)
    {
        foreach (var property in Properties(settings))
        {
            var value = property.GetValue(settings);
            if (property.PropertyType == typeof(RebarBarType))
            {
                if (value == null && barType != null)
                {
                    property.SetValue(settings, barType);
                    if (markResetBars && !IsRebarReset(settings))
                        ResetRebarSettings.Add(settings, null);
                }
            }
            else if (IsSettingsType(property.PropertyType))
            {
                if (value == null)
                {
                    value = Activator.CreateInstance(property.PropertyType);
                    property.SetValue(settings, value);
                }
                Fill(value, barType, markResetBars);
            }
        }
    }
}
