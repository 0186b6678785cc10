using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DordeZa.Revit.ReinforcementTools.RebarFace;

public static class FaceSelection
{
    /// <summary>
    /// The planar face the user picks, with its element; the face is null when it is not planar.
    /// </summary>
    public static (Element element, PlanarFace face) PickPlanarFace(UIDocument uiDoc, string prompt)
    {
        var reference = uiDoc.Selection.PickObject(ObjectType.Face, prompt);
        var element = uiDoc.Document.GetElement(reference);
        return (element, element?.GetGeometryObjectFromReference(reference) as PlanarFace);
    }
}
