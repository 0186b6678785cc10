using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.Extentions.Elements.Wall;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;

/// <summary>
/// Where an end of the wall meets another wall: at that wall's end (L) or in its middle (T).
/// Inward runs into the wall from its end; Along runs along the other wall, away from the wall for an L.
/// </summary>
public class WallJoin
{
    public Wall Other { get; private set; }
    public XYZ Point { get; private set; }
    public XYZ Inward { get; private set; }
    public XYZ Along { get; private set; }
    public double OtherWidth { get; private set; }
    public bool IsT { get; private set; }

    public static List<WallJoin> Find(WallFrame frame, IEnumerable<Wall> walls)
    {
        var joins = new List<WallJoin>();
        foreach (var (end, inward) in new[] { (frame.Origin, frame.X), (frame.Point(frame.Length, 0, 0), -frame.X) })
            foreach (var other in walls.Where(w => w.Id != frame.Wall.Id && ((LocationCurve)w.Location).Curve is Line))
            {
                var line = (Line)((LocationCurve)other.Location).Curve;
                XYZ a = line.GetEndPoint(0), b = line.GetEndPoint(1);
                double reach = Math.Max(frame.Width, other.Width);
                if (Math.Abs(line.Direction.DotProduct(frame.X)) > 0.99)
                    continue;
                if (Flat(a - end) <= reach || Flat(b - end) <= reach)
                {
                    var along = Flat(a - end) <= reach ? line.Direction : -line.Direction;
                    joins.Add(new WallJoin { Other = other, Point = Flat(a - end) <= reach ? a : b, Inward = inward, Along = along, OtherWidth = other.Width });
                    continue;
                }
                double t = (end - a).DotProduct(line.Direction);
                var foot = a + line.Direction * t;
                if (t > 0 && t < line.Length && Flat(foot - end) <= reach)
                    joins.Add(new WallJoin { Other = other, Point = new XYZ(foot.X, foot.Y, end.Z), Inward = inward, Along = line.Direction, OtherWidth = other.Width, IsT = true });
            }
        return joins;
    }

    /// <summary>
    /// The length of the vector in plan.
    /// </summary>
    internal static double Flat(XYZ v) => Math.Sqrt(v.X * v.X + v.Y * v.Y);
}
