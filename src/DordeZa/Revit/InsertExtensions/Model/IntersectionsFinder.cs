using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DordeZa.Revit.InsertExtensions.Model.Base;
using DordeZa.Revit.InsertExtensions.Searching.ElementSearchers;

namespace DordeZa.Revit.InsertExtensions.Model;

/// <summary>
/// Finds where the elements around a host cross a line of the host.
/// </summary>
public class IntersectionsFinder(ElementHost elementHost, SDRule rule, IElementSearcher elementSearcher)
{
    protected ElementHost ElementHost { get; } = elementHost;
    protected SDRule Rule { get; } = rule;

    /// <summary>
    /// The elements the searcher finds around the host.
    /// </summary>
    protected virtual IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
    {
        return elementSearcher.Search(ElementHost, Rule);
    }

    /// <summary>
    /// For each element around the host whose location line runs along one of the search directions
    /// (any, when none is given) and passes within the rule's distance of the intersection line: the
    /// element, its transform, its line, the point of the intersection line nearest to it, and the
    /// intersection line. The point must lie on one of the planes when planes are given.
    /// </summary>
    protected virtual IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(
        Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
    {
        foreach (var (element, transform) in GetIntersectingElementsLight())
        {
            if (!(((element as FamilyInstance)?.Location ?? (element as Wall)?.Location) is LocationCurve { Curve: Line local }))
                continue;
            var line = (Line)local.CreateTransformed(transform ?? Transform.Identity);
            if (intersectionSearchDirections.Count > 0 && !intersectionSearchDirections.Any(d => d.Normalize().CrossProduct(line.Direction).GetLength() < 1e-9))
                continue;
            var (point, distance) = Closest(intersectionLine, line);
            if (distance > Rule.IntersectionMaxDistance)
                continue;
            if (elementPlanes.Count > 0 && !elementPlanes.Any(p => Math.Abs((point - p.Origin).DotProduct(p.Normal)) < 1e-9))
                continue;
            yield return Tuple.Create(element, transform, line, point, intersectionLine);
        }
    }

    private static (XYZ point, double distance) Closest(Line a, Line b)
    {
        XYZ p = a.GetEndPoint(0), d1 = a.GetEndPoint(1) - p, q = b.GetEndPoint(0), d2 = b.GetEndPoint(1) - q, r = p - q;
        double aa = d1.DotProduct(d1), e = d2.DotProduct(d2), f = d2.DotProduct(r), c = d1.DotProduct(r), bb = d1.DotProduct(d2);
        double denominator = aa * e - bb * bb;
        double s = denominator < 1e-12 ? 0 : Clamp((bb * f - c * e) / denominator);
        double t = Clamp((bb * s + f) / e);
        s = Clamp((bb * t - c) / aa);
        XYZ onA = p + d1 * s, onB = q + d2 * t;
        return (onA, onA.DistanceTo(onB));
    }

    private static double Clamp(double value) => Math.Max(0, Math.Min(1, value));
}
