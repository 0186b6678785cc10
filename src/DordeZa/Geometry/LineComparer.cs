using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DordeZa.Geometry;

/// <summary>
/// To compare two lines
/// </summary>
public class LineComparer : IEqualityComparer<Line>
{
    /// <summary>
    /// Lines are compared by <see cref="LineUtils.AreLinesEqual(Line, Line)">AreLinesEqual</see>
    /// </summary>
    /// <returns><see langword="true"/> if the lines are equal, otherwise, <see langword="false"/></returns>
    public bool Equals(Line x, Line y)
    {
        return LineUtils.AreLinesEqual(x, y);
    }

    /// <summary>
    /// Gets hash code of the coordinates of line. If an error is triggered, gives the hash code of the line object itself.
    /// </summary>
    public int GetHashCode(Line obj)
    {
        try
        {
            // The hash joins the start point's text and then the end point's text, so it depends
            // on the order of the two points and on how finely ToString prints their coordinates.
            return (CurveUtils.GetEndPoint(obj, (End.Start)).ToString() + CurveUtils.GetEndPoint(obj, (End.End)).ToString()).GetHashCode();
        }
        catch { }
        // If the end points cannot be read, the hash falls back to the line object's own hash.
        return obj.GetHashCode();
    }
}
