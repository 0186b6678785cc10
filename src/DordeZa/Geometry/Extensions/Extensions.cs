using Autodesk.Revit.DB;

namespace DordeZa.Geometry.Extensions;

public static class LineExtensions
{
    /// <summary>
    /// The same line moved so that it starts at the point.
    /// </summary>
    public static Line MoveTo(this Line line, XYZ point)
    {
        return (Line)line.CreateTransformed(Transform.CreateTranslation(point - line.GetEndPoint(0)));
    }
}
