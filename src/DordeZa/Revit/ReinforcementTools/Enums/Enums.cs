namespace DordeZa.Revit.ReinforcementTools.Enums;

/// <summary>
/// Where a bar type setting belongs.
/// </summary>
public enum OwnerProperty
{
    Project
}

public enum ToolType
{
    RebarInFoamHole
}

public enum PositionName
{
}
