/*
 * Memoizes the two element searches inherited from the base finder, so each search runs at most
 * once per instance. The first call fills its cache, and every later call returns that same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DordeZa.Revit.InsertExtensions.Model.Base;
using DordeZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DordeZa.Revit.InsertExtensions.Searching.ElementSearchers;

namespace DordeZa.Revit.InsertExtensions.Model;

public class CachedIntersectionFinder : IntersectionsFinder
{
    /// <summary>
    /// Stays null until the first search runs. An empty result is stored as an empty list, so it is
    /// never searched again.
    /// </summary>
    private List<Tuple<Element, Transform, Line, XYZ, Line>>? _cachedAroundElements;
    private List<Tuple<Element, Transform>>? _cachedAroundElementsLight;

    public CachedIntersectionFinder(ElementHost elementHost, SDRule rule, IElementSearcher elementSearcher)
        : base(elementHost, rule, elementSearcher)
    {
    }

    protected override IEnumerable<Tuple<Element, Transform, Line, XYZ, Line>> GetIntesectingElements(
        Line intersectionLine, List<Plane> elementPlanes, List<XYZ> intersectionSearchDirections)
    {
        // After the first call the arguments are ignored, so a different line, planes or
        // directions still get the first result.
        _cachedAroundElements ??= base.GetIntesectingElements(intersectionLine, elementPlanes, intersectionSearchDirections).ToList();
        return _cachedAroundElements;
    }

    protected override IEnumerable<Tuple<Element, Transform>> GetIntersectingElementsLight()
    {
        // ToList runs the base sequence once, so callers iterating it repeatedly do not repeat the
        // search.
        _cachedAroundElementsLight ??= base.GetIntersectingElementsLight().ToList();
        return _cachedAroundElementsLight;
    }
}
