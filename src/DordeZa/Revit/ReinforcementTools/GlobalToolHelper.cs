using Autodesk.Revit.DB;
using DordeZa.ElementExtentions;
using DordeZa.Revit.ReinforcementTools.Enums;

namespace DordeZa.Revit.ReinforcementTools;

/// <summary>
/// What the running command set up for the tool: which tool runs and on which document.
/// </summary>
public static class GlobalToolHelper
{
    public static ToolType ToolType { get; set; }
    public static DocumentContainer DocContainer { get; set; }
}

public static class GLOBAL_PARAMETERS
{
    /// <summary>
    /// "Metric" or "Imperial", after the document's units: the set of configurations in use.
    /// </summary>
    public static string CONF_PREFIX = "Metric";
}

/// <summary>
/// The command's transaction, for code that has to commit or roll it back.
/// </summary>
public static class GlobalTransaction
{
    public static Transaction Transaction { get; set; }
}
