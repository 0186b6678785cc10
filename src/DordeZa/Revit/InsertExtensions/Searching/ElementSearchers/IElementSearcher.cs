using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using DordeZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DordeZa.Revit.InsertExtensions.Model.Base;

namespace DordeZa.Revit.InsertExtensions.Searching.ElementSearchers;

/// <summary>
/// Finds the elements around a host that a rule may join to it, each with its document's transform.
/// </summary>
public interface IElementSearcher
{
    IEnumerable<Tuple<Element, Transform>> Search(ElementHost host, SDRule rule);
}
