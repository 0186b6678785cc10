/*
 * Returns the sequence element whose selector-computed key is largest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DordeZa.Revit.SmartDetails.Extensions
{
  public static class EnumerableExtensions
  {
    public static T GetMax<T, TCompare>(this IEnumerable<T> sequence,
      Func<T, TCompare> comparer) where TCompare : IComparable<TCompare>
    {
      // Ties keep the earlier element; an empty sequence throws, since Aggregate gets no seed.
      return sequence.Aggregate(
        (i1, i2) => comparer(i1).CompareTo(comparer(i2)) >= 0 ? i1 : i2);
    }
  }
}
