using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Utilities.SerializationUtils;

namespace DordeZa.Revit.ReinforcementTools.RebarHost;

/// <summary>
/// A Wall Link: walls of this type are reinforced by this configuration.
/// </summary>
public class WallLink
{
    public string WallTypeName { get; set; }
    public string ConfigurationName { get; set; }
}

/// <summary>
/// The Wall Links, kept in WallLinks.xml beside the wall configurations.
/// </summary>
public class ReinforcementHostTypesConfig
{
    public List<WallLink> Links { get; set; } = new List<WallLink>();

    private static string FilePath => Path.Combine(WallReinforcementRepository.GetFolder("Wall"), "WallLinks.xml");

    /// <summary>
    /// Every Wall Link saved for the document's configuration set.
    /// </summary>
    public static List<WallLink> GetAllLinkInfo(Document doc)
    {
        return (Serializer.DeserializeXml(typeof(ReinforcementHostTypesConfig), FilePath, false, false) as ReinforcementHostTypesConfig)?.Links
               ?? new List<WallLink>();
    }

    public static void SaveLinks(List<WallLink> links)
    {
        Serializer.SerializeXml(new ReinforcementHostTypesConfig { Links = links }, FilePath);
    }
}
