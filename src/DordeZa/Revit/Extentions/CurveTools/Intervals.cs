using System.Collections.Generic;
using System.Linq;

namespace DordeZa.Revit.Extentions.CurveTools;

public static class Intervals
{
    /// <summary>
    /// What is left of [start, end] once the holes are cut out of it, leaving out pieces shorter
    /// than minLength.
    /// </summary>
    public static List<(double Start, double End)> Subtract(double start, double end, IEnumerable<(double Start, double End)> holes, double minLength)
    {
        var pieces = new List<(double Start, double End)> { (start, end) };
        foreach (var hole in holes.Where(h => h.End > h.Start))
            pieces = pieces.SelectMany(p => hole.End <= p.Start || hole.Start >= p.End
                ? new[] { p }
                : new[] { (Start: p.Start, End: hole.Start), (Start: hole.End, End: p.End) }).Where(p => p.End - p.Start >= minLength).ToList();
        return pieces.Where(p => p.End - p.Start >= minLength).ToList();
    }
}
