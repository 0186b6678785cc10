/*
 * Compares Revit lines only by their Direction vectors, handing equality and hashing to a
 * ParallelVectorEqualityComparer, so position and length are ignored.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DordeZa.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;

public class ParallelLinesDirectionEqualityComparer : IEqualityComparer<Line>
{
    private IEqualityComparer<XYZ> _parallelVectorEqualityComparer;

    public ParallelLinesDirectionEqualityComparer()
    {
        Initialize();
    }

    public void Initialize() { _parallelVectorEqualityComparer = new ParallelVectorEqualityComparer(); }

    public bool Equals(Line? line1, Line? line2) { return _parallelVectorEqualityComparer.Equals(line1.Direction, line2.Direction); }

    /// <summary>
    /// Hashing the same Direction that Equals compares keeps hashed collections consistent with
    /// this equality.
    /// </summary>
    public int GetHashCode(Line line) { return _parallelVectorEqualityComparer.GetHashCode(line.Direction); }
}
