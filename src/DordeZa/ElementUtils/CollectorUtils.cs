using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DordeZa.ElementUtils;

public static class CollectorUtils
{
    /// <summary>
    /// The document's elements of the given class, element types left out.
    /// </summary>
    public static List<Element> GetElementsOfCategoryClass(Document doc, Type type)
    {
        return new FilteredElementCollector(doc).OfClass(type).WhereElementIsNotElementType().ToElements().ToList();
    }
}
