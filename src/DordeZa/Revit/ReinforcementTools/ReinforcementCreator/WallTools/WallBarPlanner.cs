using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.Extentions.CurveTools;
using DordeZa.Revit.Extentions.Elements.Wall;
using DordeZa.Revit.Extentions.InsertElements;
using DordeZa.Revit.ReinforcementTools.Model.Wall;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;

/// <summary>
/// Lays out the bars of every group a configuration switches on, for one straight wall, in the
/// wall's frame. Lengths in the configuration are millimetres.
/// </summary>
public class WallBarPlanner
{
    public const string MainBars = "Main bars", EdgeBars = "Edge bars", DiagonalBars = "Diagonal bars", UStirrups = "U-stirrups",
        LConnection = "L connection", TConnection = "T connection", AdditionalBars = "Additional bars";

    private readonly WallFrame _frame;
    private readonly List<WallOpening> _openings;
    private readonly WallReinforcementConfiguration _configuration;
    private readonly List<PlannedBar> _bars = new List<PlannedBar>();

    public WallBarPlanner(WallFrame frame, List<WallOpening> openings, WallReinforcementConfiguration configuration)
    {
        _frame = frame;
        _openings = openings;
        _configuration = configuration;
    }

    public static double Ft(double millimetres) => millimetres / 304.8;

    /// <summary>
    /// A cover from a wall face: never less than the configuration's minimum cover.
    /// </summary>
    private double FaceCover(double millimetres) => Math.Max(Ft(millimetres), Ft(_configuration.CommonSettings.MinCover));

    private static IEnumerable<double> Steps(double from, double to, double spacing)
    {
        if (spacing <= 0)
            yield break;
        for (double v = from; v <= to + 1e-9; v += spacing)
            yield return v;
    }

    /// <summary>
    /// Adds the bar unless one of its segments runs through an opening.
    /// </summary>
    private void Add(string group, BarSpec spec, XYZ normal, params XYZ[] points)
    {
        var bar = PlannedBar.Through(group, spec, normal, points);
        if (bar != null && !points.Zip(points.Skip(1), (a, b) => InOpenings(_frame, _openings, a, b).Count).Any(n => n > 0))
            _bars.Add(bar);
    }

    /// <summary>
    /// Where the segment from a to b runs inside the openings, as parameters from 0 at a to 1 at b;
    /// a segment across the wall's thickness is inside all along when it stands in an opening.
    /// </summary>
    public static List<(double Start, double End)> InOpenings(WallFrame f, IEnumerable<WallOpening> openings, XYZ a, XYZ b)
    {
        var inside = new List<(double Start, double End)>();
        foreach (var o in openings)
        {
            double t0 = 0, t1 = 1;
            foreach (var (at, run, low, high) in new[] { (f.Along(a), f.Along(b) - f.Along(a), o.Left, o.Right), (a.Z - f.Origin.Z, b.Z - a.Z, o.Bottom, o.Top) })
            {
                if (Math.Abs(run) < 1e-9)
                {
                    t1 = at > low + 1e-6 && at < high - 1e-6 ? t1 : -1;
                    continue;
                }
                double u = (low - at) / run, v = (high - at) / run;
                (t0, t1) = (Math.Max(t0, Math.Min(u, v)), Math.Min(t1, Math.Max(u, v)));
            }
            if (t1 - t0 > 1e-9)
                inside.Add((t0, t1));
        }
        return inside;
    }

    private bool Inside(double x, double z) => x >= -1e-9 && x <= _frame.Length + 1e-9 && z >= -1e-9 && z <= _frame.Height + 1e-9;

    public List<PlannedBar> Plan(IEnumerable<WallJoin> joins)
    {
        var main = _configuration.WallMainBars;
        if (main.CreateExternalLayerMainBars) PlanMainBars(main.ExternalLayerMainBarSettings, 1);
        if (main.CreateInternalLayerMainBars) PlanMainBars(main.InternalLayerMainBarSettings, -1);
        var straight = _configuration.WallStraightBars;
        foreach (var o in _openings)
        {
            var (settings, create) = ByKind(o, (straight.DoorStraightBarSettings, straight.CreateDoorsStraightBars),
                (straight.WindowStraightBarSettings, straight.CreateWindowsStraightBars), (straight.OpeningStraightBarSettings, straight.CreateOpeningsStraightBars));
            if (create) PlanOpeningEdgeBars(o, settings);
        }
        if (straight.CreatePerimeterStraightBars) PlanPerimeterEdgeBars(straight.PerimeterStraightBarSettings);
        if (straight.CreateAdditionalStraightBars) PlanPerimeterEdgeBars(straight.AdditionalStraightBarSettings);
        PlanDiagonalBars();
        PlanUStirrups();
        foreach (var join in joins)
            PlanConnection(join);
        if (_configuration.WallAdditionalBars.CreateAdditionalBars) PlanAdditionalBars(_configuration.WallAdditionalBars.AdditionalBarSettings);
        return _bars;
    }

    /// <summary>
    /// The settings of the opening's kind, and whether that kind gets the group.
    /// </summary>
    private static (T settings, bool create) ByKind<T>(WallOpening o, (T, bool) door, (T, bool) window, (T, bool) other) =>
        o.Kind == OpeningKind.Door ? door : o.Kind == OpeningKind.Window ? window : other;

    private List<(double Start, double End)> Holes(double at, bool vertical, double margin) =>
        _openings.Where(o => vertical ? at > o.Left - margin && at < o.Right + margin : at > o.Bottom - margin && at < o.Top + margin)
            .Select(o => vertical ? (o.Bottom - margin, o.Top + margin) : (o.Left - margin, o.Right + margin)).ToList();

    /// <summary>
    /// Vertical and horizontal bars of one layer at their spacing, cut where they cross an opening.
    /// </summary>
    private void PlanMainBars(WallLayerMainBarSettings layer, int side)
    {
        double y = side * (_frame.Width / 2 - FaceCover(layer.CoverOnPlaneMainBar)), e = Ft(layer.CoverFromEdgesMainBar);
        var vertical = BarSpec.Of(layer.VerticalBarSettings.MainBarRebar);
        foreach (var x in Steps(e, _frame.Length - e, Ft(layer.VerticalBarSettings.SpacingMainBar)))
            foreach (var piece in Intervals.Subtract(e, _frame.Height - e, Holes(x, true, e), 2 * e))
                Add(MainBars, vertical, _frame.Y, _frame.Point(x, y, piece.Start), _frame.Point(x, y, piece.End));
        var horizontal = BarSpec.Of(layer.HorizontalBarSettings.MainBarRebar);
        foreach (var z in Steps(e, _frame.Height - e, Ft(layer.HorizontalBarSettings.SpacingMainBar)))
            foreach (var piece in Intervals.Subtract(e, _frame.Length - e, Holes(z, false, e), 2 * e))
                Add(MainBars, horizontal, _frame.Y, _frame.Point(piece.Start, y, z), _frame.Point(piece.End, y, z));
    }

    /// <summary>
    /// A bar along each side of the opening, outside it, reaching the anchorage length beyond its
    /// corners; doors have no bottom side.
    /// </summary>
    private void PlanOpeningEdgeBars(WallOpening o, OpeningStraightBarSettings settings)
    {
        var sides = new List<(OneSideOpeningStraightBarSettings s, bool vertical, double at, int outward)>
        {
            (settings.TopOpeningStraightBarSettings, false, o.Top, 1),
            (settings.LeftOpeningStraightBarSettings, true, o.Left, -1),
            (settings.RightOpeningStraightBarSettings, true, o.Right, 1)
        };
        if (o.Kind != OpeningKind.Door)
            sides.Add((settings.BottomOpeningStraightBarSettings, false, o.Bottom, -1));
        foreach (var (s, vertical, at, outward) in sides)
        {
            var cover = s.OpeningStraightBarCover;
            double a = Ft(s.OpeningStraightBarLength.LengthAnchorageStraightBar), cut = Ft(cover.CoverEndCutStraightBar);
            double pos = at + outward * Ft(cover.CoverFromPlane1StraightBar);
            double from = Math.Max(cut, (vertical ? o.Bottom : o.Left) - a), to = Math.Min((vertical ? _frame.Height : _frame.Length) - cut, (vertical ? o.Top : o.Right) + a);
            if (!(vertical ? Inside(pos, 0) : Inside(0, pos)))
                continue;
            var spec = BarSpec.Of(s.OpeningStraightBarRebar);
            var pieces = Intervals.Subtract(from, to, Holes(pos, vertical, 0), 2 * cut);
            foreach (var side in new[] { 1, -1 })
            {
                double y = side * (_frame.Width / 2 - FaceCover(cover.CoverOnPlaneStraightBar));
                foreach (var piece in pieces)
                    if (vertical) Add(EdgeBars, spec, _frame.Y, _frame.Point(pos, y, piece.Start), _frame.Point(pos, y, piece.End));
                    else Add(EdgeBars, spec, _frame.Y, _frame.Point(piece.Start, y, pos), _frame.Point(piece.End, y, pos));
            }
        }
    }

    /// <summary>
    /// A bar along each of the wall's four edges, inside it, cut where an opening reaches the edge.
    /// </summary>
    private void PlanPerimeterEdgeBars(PerimeterStraightBarSettings p)
    {
        var cover = p.PerimeterStraightBarCover;
        double d = Ft(cover.CoverFromPlane1StraightBar), cut = Ft(cover.CoverEndCutStraightBar);
        var spec = BarSpec.Of(p.PerimeterStraightBarRebar);
        foreach (var side in new[] { 1, -1 })
        {
            double y = side * (_frame.Width / 2 - FaceCover(cover.CoverOnPlaneStraightBar));
            foreach (var z in new[] { d, _frame.Height - d })
                foreach (var piece in Intervals.Subtract(cut, _frame.Length - cut, Holes(z, false, d), 2 * cut))
                    Add(EdgeBars, spec, _frame.Y, _frame.Point(piece.Start, y, z), _frame.Point(piece.End, y, z));
            foreach (var x in new[] { d, _frame.Length - d })
                foreach (var piece in Intervals.Subtract(cut, _frame.Height - cut, Holes(x, true, d), 2 * cut))
                    Add(EdgeBars, spec, _frame.Y, _frame.Point(x, y, piece.Start), _frame.Point(x, y, piece.End));
        }
    }

    private void PlanDiagonalBars()
    {
        var diagonal = _configuration.WallDiagonalBars;
        foreach (var o in _openings)
        {
            var (settings, create) = ByKind(o, (diagonal.DoorDiagonalBarSettings, diagonal.CreateDoorsDiagonalBars),
                (diagonal.WindowDiagonalBarSettings, diagonal.CreateWindowsDiagonalBars), (diagonal.OpeningDiagonalBarSettings, diagonal.CreateOpeningsDiagonalBars));
            if (!create)
                continue;
            var corners = new List<(double x, double z, int sx, int sz)> { (o.Left, o.Top, -1, 1), (o.Right, o.Top, 1, 1) };
            if (o.Kind != OpeningKind.Door)
                corners.AddRange(new[] { (o.Left, o.Bottom, -1, -1), (o.Right, o.Bottom, 1, -1) });
            double c = Ft(settings.OpeningDiagonalBarCover.CoverFromEdgesDiagonalBar), half = Ft(settings.OpeningDiagonalBarLength.LengthDiagonalBar) / 2 / Math.Sqrt(2);
            foreach (var (x, z, sx, sz) in corners)
            {
                // Across the corner's bisector, centred beyond the corner by the cover.
                double cx = x + sx * c, cz = z + sz * c;
                double x1 = cx + sz * half, z1 = cz - sx * half, x2 = cx - sz * half, z2 = cz + sx * half;
                if (Inside(x1, z1) && Inside(x2, z2))
                    AddBothFaces(DiagonalBars, BarSpec.Of(settings.OpeningDiagonalBarRebar), settings.OpeningDiagonalBarCover.CoverOnPlaneDiagonalBar, (x1, z1), (x2, z2));
            }
        }
        if (!diagonal.CreatePerimeterDiagonalBars)
            return;
        var p = diagonal.PerimeterDiagonalBarSettings;
        double pc = Ft(p.PerimeterDiagonalBarCover.CoverFromEdgesDiagonalBar), step = Ft(p.PerimeterDiagonalBarLength.LengthDiagonalBar) / Math.Sqrt(2);
        foreach (var (x, z, sx, sz) in new[] { (0.0, 0.0, 1, 1), (_frame.Length, 0.0, -1, 1), (0.0, _frame.Height, 1, -1), (_frame.Length, _frame.Height, -1, -1) })
        {
            // Along the corner's bisector, into the wall.
            double x1 = x + sx * pc, z1 = z + sz * pc, x2 = x1 + sx * step, z2 = z1 + sz * step;
            if (Inside(x2, z2))
                AddBothFaces(DiagonalBars, BarSpec.Of(p.PerimeterDiagonalBarRebar), p.PerimeterDiagonalBarCover.CoverOnPlaneDiagonalBar, (x1, z1), (x2, z2));
        }
    }

    private void AddBothFaces(string group, BarSpec spec, double coverOnPlane, (double x, double z) a, (double x, double z) b)
    {
        foreach (var side in new[] { 1, -1 })
        {
            double y = side * (_frame.Width / 2 - FaceCover(coverOnPlane));
            Add(group, spec, _frame.Y, _frame.Point(a.x, y, a.z), _frame.Point(b.x, y, b.z));
        }
    }

    private void PlanUStirrups()
    {
        var u = _configuration.WallUStirrups;
        foreach (var o in _openings)
        {
            var (settings, create) = ByKind(o, (u.DoorUStirrupSettings, u.CreateDoorsUStirrups),
                (u.WindowUStirrupSettings, u.CreateWindowsUStirrups), (u.OpeningUStirrupSettings, u.CreateOpeningsUStirrups));
            if (!create)
                continue;
            PlanStirrupsAlong(settings.LeftOpeningUStirrupSettings, true, o.Left, -1, o.Bottom, o.Top);
            PlanStirrupsAlong(settings.RightOpeningUStirrupSettings, true, o.Right, 1, o.Bottom, o.Top);
            PlanStirrupsAlong(settings.TopOpeningUStirrupSettings, false, o.Top, 1, o.Left, o.Right);
            if (o.Kind != OpeningKind.Door)
                PlanStirrupsAlong(settings.BottomOpeningUStirrupSettings, false, o.Bottom, -1, o.Left, o.Right);
        }
        if (!u.CreatePerimeterUStirrups)
            return;
        var p = u.PerimeterUStirrupSettings;
        PlanStirrupsAlong(p.VerticalPerimeterUStirrupSettings, true, 0, 0, 0, _frame.Height);
        PlanStirrupsAlong(p.VerticalPerimeterUStirrupSettings, true, _frame.Length, 0, 0, _frame.Height);
        PlanStirrupsAlong(p.HorizontalPerimeterUStirrupSettings, false, 0, 0, 0, _frame.Length);
        PlanStirrupsAlong(p.HorizontalPerimeterUStirrupSettings, false, _frame.Height, 0, 0, _frame.Length);
    }

    /// <summary>
    /// U-stirrups at spacing along an edge at `at` (vertical: x = at, else z = at), each closing the
    /// edge across the wall's thickness with its legs reaching away from the edge. The edge faces
    /// `outward` (+1/-1), or is a wall edge (0), whose stirrups face into the wall; stirrups whose
    /// base lies in an opening are left out.
    /// </summary>
    private void PlanStirrupsAlong(OneSideUStirrupSettings s, bool vertical, double at, int outward, double from, double to)
    {
        var cover = s.UStirrupCover;
        double a = Ft(s.UStirrupLength.LengthASegmentUStirrup), off = Ft(s.UStirrupLength.OffsetForUStirrups), c = Ft(cover.CoverFromEdgesUStirrup);
        double limit = vertical ? _frame.Length : _frame.Height;
        int away = outward != 0 ? outward : at < limit / 2 ? 1 : -1;
        double baseAt = outward != 0 ? at + outward * c : at + away * c, legEnd = baseAt + away * a;
        double yE = _frame.Width / 2 - FaceCover(cover.CoverFromPlaneUStirrup1), yI = -(_frame.Width / 2 - FaceCover(cover.CoverFromPlaneUStirrup2));
        var spec = BarSpec.Of(s.UStirrupRebar);
        foreach (var t in Steps(from + off, to - off, Ft(s.UStirrupLength.SpacingForUStirrups)))
        {
            double bx = vertical ? baseAt : t, bz = vertical ? t : baseAt, lx = vertical ? legEnd : t, lz = vertical ? t : legEnd;
            if (!Inside(lx, lz) || !Inside(bx, bz) || _openings.Any(o => bx > o.Left && bx < o.Right && bz > o.Bottom && bz < o.Top))
                continue;
            Add(UStirrups, spec, vertical ? XYZ.BasisZ : _frame.X,
                _frame.Point(lx, yE, lz), _frame.Point(bx, yE, bz), _frame.Point(bx, yI, bz), _frame.Point(lx, yI, lz));
        }
    }

    private void PlanConnection(WallJoin join)
    {
        var connections = _configuration.WallConnections;
        XYZ j = join.Point, u = join.Inward, d = join.Along;
        double w = _frame.Width / 2, w2 = join.OtherWidth / 2;
        if (join.IsT)
        {
            if (!connections.CreateTConnectionBars || !connections.TConnectionSettings.SideSettings.CreateConnectionBars)
                return;
            var t = connections.TConnectionSettings.SideSettings;
            double c = Ft(t.CoverConnectionBar), leg = Ft(t.LengthLegConnectionBar);
            foreach (var side in new[] { 1, -1 })
            {
                var face = _frame.Y * side;
                var corner = j - u * (w2 - c) + face * (w - c);
                var along = face.DotProduct(d) >= 0 ? d : -d;
                foreach (var z in Steps(c, _frame.Height - c, Ft(t.SpacingConnectionBar)))
                    Add(TConnection, BarSpec.Of(t.ConnectionBarRebar), XYZ.BasisZ, Up(corner + u * leg, z), Up(corner, z), Up(corner + along * leg, z));
            }
            return;
        }
        if (!connections.CreateLConnectionBars)
            return;
        var l = connections.LConnectionSettings;
        foreach (var (settings, inner) in new[] { (l.LOuter, false), (l.LInner, true) })
        {
            if (!settings.CreateConnectionBars) continue;
            double c = Ft(settings.CoverConnectionBar), leg = Ft(settings.LengthLegConnectionBar), s = inner ? 1 : -1;
            var corner = j + d * (s * (w - c)) + u * (s * (w2 - c));
            foreach (var z in Steps(c, _frame.Height - c, Ft(settings.SpacingConnectionBar)))
                Add(LConnection, BarSpec.Of(settings.ConnectionBarRebar), XYZ.BasisZ, Up(corner + u * leg, z), Up(corner, z), Up(corner + d * leg, z));
        }
        foreach (var (settings, inner) in new[] { (l.BOuter, false), (l.BInner, true) })
        {
            if (!settings.CreateConnectionBars) continue;
            double c = Ft(settings.CoverConnectionBar), s = inner ? 1 : -1;
            var corner = j + d * (s * (w - c)) + u * (s * (w2 - c));
            Add(LConnection, BarSpec.Of(settings.ConnectionBarRebar), _frame.X, Up(corner, c), Up(corner, _frame.Height - c));
        }
    }

    private XYZ Up(XYZ point, double z) => new XYZ(point.X, point.Y, _frame.Origin.Z + z);

    private void PlanAdditionalBars(WallAdditionalBarSettings s)
    {
        double e = Ft(s.CoverFromEdgesAdditionalBar);
        foreach (var z in Steps(Ft(s.OffsetAdditionalBar), _frame.Height - e, Ft(s.SpacingAdditionalBar)).Take(s.NumberOfAdditionalBars))
            foreach (var piece in Intervals.Subtract(e, _frame.Length - e, Holes(z, false, e), 2 * e))
                Add(AdditionalBars, BarSpec.Of(s.AdditionalBarRebar), _frame.Y, _frame.Point(piece.Start, 0, z), _frame.Point(piece.End, 0, z));
    }
}
