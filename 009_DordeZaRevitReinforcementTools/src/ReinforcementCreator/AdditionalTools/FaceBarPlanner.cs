using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.ReinforcementTools.Model.Wall;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Additional;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementCreator.AdditionalTools;

/// <summary>
/// Lays out the bars of a face-rebar configuration on planar faces.
/// </summary>
public class FaceBarPlanner(AdditionalReinforcementConfiguration configuration)
{
    public const string FaceBars = "Face bars";

    private double Cover => WallBarPlanner.Ft(configuration.CoverFaceBar);
    private double Spacing => WallBarPlanner.Ft(configuration.SpacingFaceBar);
    private BarSpec Spec => BarSpec.Of(configuration.FaceBarRebar);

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
        return bars.Where(b => b != null).ToList();
    }

    /// <summary>
    /// Bars across from the first face to the second, parallel one, at the grid of the first face,
    /// the cover in from both; null when the faces are not parallel.
    /// </summary>
    public List<PlannedBar> BetweenFaces(PlanarFace first, PlanarFace second)
    {
        if (first.FaceNormal.CrossProduct(second.FaceNormal).GetLength() > 1e-6)
            return null;
        double gap = (first.Origin - second.Origin).DotProduct(first.FaceNormal);
        return Grid(first).Select(g =>
            {
                var start = first.Evaluate(new UV(g.u, g.v)) - first.FaceNormal * Cover;
                var end = first.Evaluate(new UV(g.u, g.v)) - first.FaceNormal * (gap - Cover);
                return PlannedBar.Through(FaceBars, Spec, first.XVector, start, end);
            })
            .Where(b => b != null).ToList();
    }

    /// <summary>
    /// Bars from the face into its solid, as long as the configuration says, at the face's grid.
    /// </summary>
    public List<PlannedBar> FromFace(PlanarFace face)
    {
        double length = WallBarPlanner.Ft(configuration.LengthFromFaceBar);
        return Grid(face).Select(g =>
            {
                var start = face.Evaluate(new UV(g.u, g.v)) - face.FaceNormal * Cover;
                return PlannedBar.Through(FaceBars, Spec, face.XVector, start, start - face.FaceNormal * length);
            })
            .Where(b => b != null).ToList();
    }
}
