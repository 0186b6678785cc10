using Autodesk.Revit.DB;

namespace DordeZa.Revit.Extentions.Elements.Wall;

/// <summary>
/// A straight wall's own axes: x along its location line from the start, y across it towards the
/// exterior face (the line in the middle), z up from the line.
/// </summary>
public class WallFrame
{
    public WallFrame(Autodesk.Revit.DB.Wall wall)
    {
        var line = (Line)((LocationCurve)wall.Location).Curve;
        Wall = wall;
        Origin = line.GetEndPoint(0);
        X = line.Direction;
        Y = wall.Orientation;
        Length = line.Length;
        Width = wall.Width;
        Height = wall.Height;
    }

    public Autodesk.Revit.DB.Wall Wall { get; }
    public XYZ Origin { get; }
    public XYZ X { get; }
    public XYZ Y { get; }
    public double Length { get; }
    public double Width { get; }
    public double Height { get; }

    public XYZ Point(double x, double y, double z) => Origin + X * x + Y * y + XYZ.BasisZ * z;

    public double Along(XYZ point) => (point - Origin).DotProduct(X);
}
