/*
 * Sorts field-order records by default index, from lowest to highest, which puts a reordered list
 * back in its original order.
 */
#nullable disable
using System.Collections.Generic;

namespace DordeZa.Revit.Extentions.Common.Controls
{
  public class ListViewItemSorterForDefaultIndexes : IComparer<ListViewFieldsOrderListClass>
  {
    public int Compare(ListViewFieldsOrderListClass index1, ListViewFieldsOrderListClass index2)
    {
      return index1.defaultIndex.CompareTo(index2.defaultIndex);
    }
  }
}
