using Autodesk.Revit.DB;

namespace DordeZa.Geometry;

public static class CurveUtils
{
    public static XYZ GetEndPoint(Curve curve, End end)
    {
        return curve.GetEndPoint(end == End.Start ? 0 : 1);
    }
}
