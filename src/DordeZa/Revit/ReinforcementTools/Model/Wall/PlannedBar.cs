using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.Model.Wall;

/// <summary>
/// The style, bar type and hooks a bar is made with, as one group's settings give them.
/// </summary>
public class BarSpec(RebarStyle style, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
    RebarTerminationOrientation startOrientation, RebarTerminationOrientation endOrientation)
{
    public RebarStyle Style { get; } = style;
    public RebarBarType BarType { get; } = barType;
    public RebarHookType StartHook { get; } = startHook;
    public RebarHookType EndHook { get; } = endHook;
    public RebarHookOrientation StartOrientation { get; } = Orientation(startOrientation);
    public RebarHookOrientation EndOrientation { get; } = Orientation(endOrientation);

    private static RebarHookOrientation Orientation(RebarTerminationOrientation o) =>
        o == RebarTerminationOrientation.Left ? RebarHookOrientation.Left : RebarHookOrientation.Right;

    public static BarSpec Of(WallStraightBarRebarSettings s) => new(s.RebarStyleStraightBar, s.RebarBarTypeStraightBar,
        s.RebarStartHookTypeStraightBar, s.RebarEndHookTypeStraightBar, s.RebarStartHookOrientationStraightBar, s.RebarEndHookOrientationStraightBar);

    public static BarSpec Of(WallDiagonalBarRebarSettings s) => new(s.RebarStyleDiagonalBar, s.RebarBarTypeDiagonalBar,
        s.RebarStartHookTypeDiagonalBar, s.RebarEndHookTypeDiagonalBar, s.RebarStartHookOrientationDiagonalBar, s.RebarEndHookOrientationDiagonalBar);

    public static BarSpec Of(WallUStirrupRebarSettings s) => new(s.RebarStyleUStirrup, s.RebarBarTypeUStirrup,
        s.RebarStartHookTypeUStirrup, s.RebarEndHookTypeUStirrup, s.RebarStartHookOrientationUStirrup, s.RebarEndHookOrientationUStirrup);
}

/// <summary>
/// A bar to be made: its group, its connected centre-line curves, the normal of its plane and its spec.
/// </summary>
public class PlannedBar(string group, BarSpec spec, XYZ normal, IList<Curve> curves)
{
    public string Group { get; } = group;
    public BarSpec Spec { get; } = spec;
    public XYZ Normal { get; } = normal;
    public IList<Curve> Curves { get; } = curves;

    /// <summary>
    /// A bar along the points in turn; null when two points coincide.
    /// </summary>
    public static PlannedBar Through(string group, BarSpec spec, XYZ normal, params XYZ[] points)
    {
        if (points.Zip(points.Skip(1), (a, b) => a.DistanceTo(b)).Any(d => d < 1e-4))
            return null;
        return new PlannedBar(group, spec, normal, points.Zip(points.Skip(1), (a, b) => (Curve)Line.CreateBound(a, b)).ToList());
    }
}
