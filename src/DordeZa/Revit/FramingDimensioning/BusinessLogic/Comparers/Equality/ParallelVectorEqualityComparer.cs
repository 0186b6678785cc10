using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DordeZa.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;

/// <summary>
/// Two vectors are equal when they are parallel, pointing the same way or opposite ways.
/// </summary>
public class ParallelVectorEqualityComparer : IEqualityComparer<XYZ>
{
    private const double Tolerance = 1e-9;

    public bool Equals(XYZ? vector1, XYZ? vector2)
    {
        if (vector1 is null || vector2 is null)
            return vector1 is null && vector2 is null;
        return vector1.Normalize().CrossProduct(vector2.Normalize()).GetLength() < Tolerance;
    }

    /// <summary>
    /// Only which axes the direction has a part along: parallel vectors share these, whatever their sense.
    /// </summary>
    public int GetHashCode(XYZ vector)
    {
        var unit = vector.Normalize();
        return (Math.Abs(unit.X) > Tolerance ? 1 : 0) | (Math.Abs(unit.Y) > Tolerance ? 2 : 0) | (Math.Abs(unit.Z) > Tolerance ? 4 : 0);
    }
}
