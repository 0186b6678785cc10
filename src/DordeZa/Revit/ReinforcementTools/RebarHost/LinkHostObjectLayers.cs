using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Revit.ReinforcementTools.Views.Windows;

namespace DordeZa.Revit.ReinforcementTools.RebarHost;

/// <summary>
/// One row of the Wall Link window: a wall type and the configuration linked to it, if any.
/// </summary>
public class WallLinkRow
{
    public string WallTypeName { get; set; }
    public string ConfigurationName { get; set; }
    public List<string> ConfigurationNames { get; set; }
}

public static class LinkHostObjectLayers
{
    /// <summary>
    /// Lets the user link each wall type of the document to a wall configuration, and saves the links.
    /// </summary>
    public static Result ShowWallLinkWindow(UIDocument uiDoc, string title, Func<Document, List<WallLink>> getLinks)
    {
        var rows = GetLinkRows(uiDoc.Document, getLinks);
        if (!ChooseInWindow(title, rows))
            return Result.Cancelled;
        SaveLinkRows(rows);
        return Result.Succeeded;
    }

    public static List<WallLinkRow> GetLinkRows(Document doc, Func<Document, List<WallLink>> getLinks)
    {
        var links = getLinks(doc);
        var names = new List<string> { "" }.Concat(WallReinforcementRepository.GetRepository(doc).Configurations.Select(c => c.ConfigurationName)).ToList();
        return new FilteredElementCollector(doc).OfClass(typeof(WallType)).OrderBy(t => t.Name)
            .Select(t => new WallLinkRow
            {
                WallTypeName = t.Name,
                ConfigurationName = links.FirstOrDefault(l => l.WallTypeName == t.Name)?.ConfigurationName ?? "",
                ConfigurationNames = names
            }).ToList();
    }

    /// <summary>
    /// Keeps the rows that name a configuration as the Wall Links, replacing the ones saved before.
    /// </summary>
    public static void SaveLinkRows(List<WallLinkRow> rows)
    {
        ReinforcementHostTypesConfig.SaveLinks(rows.Where(r => !string.IsNullOrEmpty(r.ConfigurationName))
            .Select(r => new WallLink { WallTypeName = r.WallTypeName, ConfigurationName = r.ConfigurationName }).ToList());
    }

    private static bool ChooseInWindow(string title, List<WallLinkRow> rows) =>
        new WallLinkWindow { Title = title, DataContext = rows }.ShowDialog() == true;
}
