using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.Extentions.CurveTools;
using DordeZa.Revit.Extentions.Elements.Wall;
using DordeZa.Revit.Extentions.InsertElements;
using DordeZa.Revit.ReinforcementTools.Model.Wall;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Additional;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementCreator.AdditionalTools;

/// <summary>
/// Lays out the bars of a face-rebar configuration on planar faces of the host; on a straight wall
/// no bar stands in the wall's openings.
/// </summary>
public class FaceBarPlanner(AdditionalReinforcementConfiguration configuration, Wall host = null)
{
    public const string FaceBars = "Face bars";

    private double Cover => WallBarPlanner.Ft(configuration.CoverFaceBar);
    private double Spacing => WallBarPlanner.Ft(configuration.SpacingFaceBar);
    private BarSpec Spec => BarSpec.Of(configuration.FaceBarRebar);
    private readonly WallFrame _frame = ((host?.Location as LocationCurve)?.Curve is Line) ? new WallFrame(host) : null;
    private List<WallOpening> _openings;

    /// <summary>
    /// The pieces of the straight bars outside the host wall's openings.
    /// </summary>
    private List<PlannedBar> OutsideOpenings(IEnumerable<PlannedBar> bars) => bars.Where(b => b != null).SelectMany(b =>
    {
        if (_frame == null)
            return new[] { b };
        _openings ??= WallOpening.GetOpenings(_frame);
        XYZ a = b.Curves[0].GetEndPoint(0), run = b.Curves[0].GetEndPoint(1) - a;
        return Intervals.Subtract(0, 1, WallBarPlanner.InOpenings(_frame, _openings, a, a + run), 0)
            .Select(p => PlannedBar.Through(b.Group, b.Spec, b.Normal, a + run * p.Start, a + run * p.End)).Where(p => p != null);
    }).ToList();

    /// <summary>
    /// The points of a grid on the face at spacing, the cover in from its edges.
    /// </summary>
    private IEnumerable<(double u, double v)> Grid(PlanarFace face)
    {
        var box = face.GetBoundingBox();
        foreach (var u in Steps(box.Min.U + Cover, box.Max.U - Cover))
            foreach (var v in Steps(box.Min.V + Cover, box.Max.V - Cover))
                yield return (u, v);
    }

    private IEnumerable<double> Steps(double from, double to)
    {
        for (double t = from; Spacing > 0 && t <= to + 1e-9; t += Spacing)
            yield return t;
    }

    /// <summary>
    /// A grid on the face, the cover under it: bars along the face's U direction at spacing, then
    /// along its V direction.
    /// </summary>
    public List<PlannedBar> OnFace(PlanarFace face)
    {
        var box = face.GetBoundingBox();
        XYZ At(double u, double v) => face.Evaluate(new UV(u, v)) - face.FaceNormal * Cover;
        var bars = Steps(box.Min.V + Cover, box.Max.V - Cover)
            .Select(v => PlannedBar.Through(FaceBars, Spec, face.FaceNormal, At(box.Min.U + Cover, v), At(box.Max.U - Cover, v)))
            .Concat(Steps(box.Min.U + Cover, box.Max.U - Cover)
                .Select(u => PlannedBar.Through(FaceBars, Spec, face.FaceNormal, At(u, box.Min.V + Cover), At(u, box.Max.V - Cover))));
        return OutsideOpenings(bars);
    }

    /// <summary>
    /// Bars across from the first face to the second, parallel one, at the grid of the first face,
    /// the cover in from both; null when the faces are not parallel or lie in one plane, as one face picked twice.
    /// </summary>
    public List<PlannedBar> BetweenFaces(PlanarFace first, PlanarFace second)
    {
        double gap = (first.Origin - second.Origin).DotProduct(first.FaceNormal);
        if (first.FaceNormal.CrossProduct(second.FaceNormal).GetLength() > 1e-6 || Math.Abs(gap) < 1e-6)
            return null;
        return OutsideOpenings(Grid(first).Select(g =>
            {
                var start = first.Evaluate(new UV(g.u, g.v)) - first.FaceNormal * Cover;
                var end = first.Evaluate(new UV(g.u, g.v)) - first.FaceNormal * (gap - Cover);
                return PlannedBar.Through(FaceBars, Spec, first.XVector, start, end);
            }));
    }

    /// <summary>
    /// Bars from the face into its solid, as long as the configuration says, at the face's grid.
    /// </summary>
    public List<PlannedBar> FromFace(PlanarFace face)
    {
        double length = WallBarPlanner.Ft(configuration.LengthFromFaceBar);
        return OutsideOpenings(Grid(face).Select(g =>
            {
                var start = face.Evaluate(new UV(g.u, g.v)) - face.FaceNormal * Cover;
                return PlannedBar.Through(FaceBars, Spec, face.XVector, start, start - face.FaceNormal * length);
            }));
    }
}
