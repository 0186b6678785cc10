using Autodesk.Revit.DB;

namespace DordeZa.Geometry;

public static class LineUtils
{
    /// <summary>
    /// Equal when the start points and the end points coincide, in that order, as LineComparer's
    /// hash code assumes.
    /// </summary>
    public static bool AreLinesEqual(Line line1, Line line2)
    {
        if (line1 == null || line2 == null)
            return line1 == line2;
        return CurveUtils.GetEndPoint(line1, End.Start).IsAlmostEqualTo(CurveUtils.GetEndPoint(line2, End.Start))
            && CurveUtils.GetEndPoint(line1, End.End).IsAlmostEqualTo(CurveUtils.GetEndPoint(line2, End.End));
    }
}
