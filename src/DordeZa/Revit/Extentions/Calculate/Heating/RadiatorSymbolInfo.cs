/*
 * Holds a Revit family type with its power and length values, and formats them as one text line.
 */
using Autodesk.Revit.DB;

namespace DordeZa.Revit.Extentions.Calculate.Heating;

public class RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
{
    public FamilySymbol symbol = symbol;
    public double Power = Power;
    public double Length = Length;

    /// <summary>
    /// Prints the type's element id, not its name; a null symbol throws here.
    /// </summary>
    public override string ToString() => $"symbolId={symbol.Id};Power={Power};Length={Length}";
}
