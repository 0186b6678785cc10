/*
 * Bundles a Revit category, family and type ElementId with a preview Bitmap in settable
 * properties, with no validation or copying.
 */
using System.Drawing;

namespace DordeZa.Revit.Extentions.Common.Controls;
public class TreeNodeTagInfo
{
    private Autodesk.Revit.DB.ElementId _categoryId;
    private Bitmap _previewImage;
    private Autodesk.Revit.DB.ElementId _typeId;
    private Autodesk.Revit.DB.ElementId _familyId;
    /// <summary>
    /// NoImage is a separate flag that this class never sets or ties to PreviewImage, so callers
    /// must keep the two consistent.
    /// </summary>
    public bool NoImage { get; set; }

    /// <summary>
    /// This constructor leaves the family id unset, so FamilyId returns null until it is assigned.
    /// </summary>
    public TreeNodeTagInfo(Autodesk.Revit.DB.ElementId catId, Autodesk.Revit.DB.ElementId typeId, Bitmap image)
    {
        this._categoryId = catId;
        this._typeId = typeId;
        // The Bitmap reference is stored as passed, not cloned or disposed here, so the caller
        // keeps ownership.
        this._previewImage = image;
    }

    public TreeNodeTagInfo(Autodesk.Revit.DB.ElementId catId, Autodesk.Revit.DB.ElementId famId, Autodesk.Revit.DB.ElementId typeId, Bitmap image)
    {
        this._categoryId = catId;
        this._typeId = typeId;
        this._familyId = famId;
        this._previewImage = image;
    }

    public Autodesk.Revit.DB.ElementId TypeId
    {
        get => this._typeId;
        set => this._typeId = value;
    }

    public Autodesk.Revit.DB.ElementId FamilyId
    {
        get => this._familyId;
        set => this._familyId = value;
    }

    public Bitmap PreviewImage
    {
        get => this._previewImage;
        set => this._previewImage = value;
    }

    public Autodesk.Revit.DB.ElementId CategoryId
    {
        get => this._categoryId;
        set => this._categoryId = value;
    }
}
