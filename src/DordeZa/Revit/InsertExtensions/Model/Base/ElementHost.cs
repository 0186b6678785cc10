using Autodesk.Revit.DB;

namespace DordeZa.Revit.InsertExtensions.Model.Base;

/// <summary>
/// The element that inserts are placed on, with the transform of the document it lies in.
/// </summary>
public class ElementHost(Element element, Transform transform)
{
    public Element Element { get; } = element;
    public Transform Transform { get; } = transform;
}
