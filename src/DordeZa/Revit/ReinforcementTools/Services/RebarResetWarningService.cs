using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall;

namespace DordeZa.Revit.ReinforcementTools.Services;

public static class RebarResetWarningService
{
    /// <summary>
    /// Tells the user, in one dialog, of every bar in the object's tree whose bar type was reset
    /// to the document's; shows nothing when there is none.
    /// </summary>
    public static void ShowWarningsForConfiguration(object configuration)
    {
        var reset = new List<IRebarBarType>();
        Collect(configuration, reset, new HashSet<object>());
        if (reset.Count == 0)
            return;
        var lines = reset.Select(b => "- " + ((b as RebarBar)?.Name ?? b.GetType().Name) + ": " + b.RebarBarType?.Name);
        new TaskDialog("Rebar bar types")
        {
            MainInstruction = "These bars had no bar type in this document and were given " + reset[0].RebarBarType?.Name + ":",
            MainContent = string.Join("\n", lines)
        }.Show();
    }

    private static void Collect(object value, List<IRebarBarType> reset, HashSet<object> visited)
    {
        if (value == null || value is string || value is Element || value.GetType().IsValueType || !visited.Add(value))
            return;
        if (value is IRebarBarType { IsRebarReset: true } bar)
            reset.Add(bar);
        if (value is IEnumerable items)
        {
            foreach (var item in items)
                Collect(item, reset, visited);
            return;
        }
        foreach (var property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
            Collect(property.GetValue(value), reset, visited);
    }
}
