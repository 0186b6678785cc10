/*
 * Plain mutable record of a Z value, a PositionName and three offsets, whose setters accept any
 * value unchecked.
 */
using DordeZa.Revit.ReinforcementTools.Enums;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementCreator.CommonTools;

public class ColumnCheckPoint
{
    public double MidPtZ { get; set; }
    public PositionName Pos { get; set; }
    public double HorOffset { get; set; }
    public double VerOffset { get; set; }
    public double SideOffset { get; set; }
}
