using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.Extentions.Elements.Wall;

namespace DordeZa.Revit.Extentions.InsertElements;

public enum OpeningKind
{
    Opening,
    Door,
    Window
}

/// <summary>
/// An insert of a wall as the rectangle it cuts, in the wall's frame: from Left to Right along it,
/// from Bottom to Top up it.
/// </summary>
public class WallOpening
{
    public FamilyInstance Insert { get; private set; }
    public OpeningKind Kind { get; private set; }
    public double Left { get; private set; }
    public double Right { get; private set; }
    public double Bottom { get; private set; }
    public double Top { get; private set; }

    /// <summary>
    /// The wall's inserts: each is centred on its location point along the wall, as wide and high
    /// as its type, from its sill height up.
    /// </summary>
    public static List<WallOpening> GetOpenings(WallFrame frame)
    {
        return frame.Wall.FindInserts(true, false, false, false)
            .Select(id => frame.Wall.Document.GetElement(id)).OfType<FamilyInstance>()
            .Select(insert =>
            {
                double centre = frame.Along(((LocationPoint)insert.Location).Point);
                double width = insert.Symbol.get_Parameter(BuiltInParameter.FAMILY_WIDTH_PARAM).AsDouble();
                double height = insert.Symbol.get_Parameter(BuiltInParameter.FAMILY_HEIGHT_PARAM).AsDouble();
                double sill = insert.get_Parameter(BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM).AsDouble();
                var category = insert.Category?.BuiltInCategory;
                return new WallOpening
                {
                    Insert = insert,
                    Kind = category == BuiltInCategory.OST_Doors ? OpeningKind.Door : category == BuiltInCategory.OST_Windows ? OpeningKind.Window : OpeningKind.Opening,
                    Left = centre - width / 2,
                    Right = centre + width / 2,
                    Bottom = sill,
                    Top = sill + height
                };
            })
            .OrderBy(o => o.Left).ToList();
    }
}
