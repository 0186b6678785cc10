namespace DordeZa.Revit.ReinforcementTools;

public static partial class MessageGenerator
{
    /// <summary>
    /// The name of the configuration last opened in the configurator.
    /// </summary>
    public static string PreviewConigurationName { get; set; }
}
