using Autodesk.Revit.DB;

namespace DordeZa.Revit.Extentions.Forms;

/// <summary>
/// Plain mutable holder with no checks; every value, including null, is kept as passed, so callers
/// must check before use.
/// </summary>
public class SelectedElementsInfo
{
    private ElementId _id;
    private XYZ _insertionPoint;
    private Element _host;
    private XYZ _facingOrientation;
    private XYZ _handOrientation;
    private double _rotation;

    /// <summary>
    /// Gets or sets the hand orientation vector.
    /// </summary>
    public XYZ HandOrientation
    {
        get { return _handOrientation; }
        set { _handOrientation = value; }
    }

    /// <summary>
    /// Gets or sets the facing orientation vector.
    /// </summary>
    public XYZ FacingOrientation
    {
        get { return _facingOrientation; }
        set { _facingOrientation = value; }
    }

    /// <summary>
    /// Gets or sets the rotation of the element.
    /// </summary>
    public double Rotation
    {
        get { return _rotation; }
        set { _rotation = value; }
    }

    /// <summary>
    /// Gets or sets the host of element.
    /// </summary>
    public Element Host
    {
        get { return _host; }
        set { _host = value; }
    }

    /// <summary>
    /// Creates a new instance of the <see cref="SelectedElementsInfo"/>
    /// class, with parameters such as: <br></br>
    /// selected item <see cref="ElementId"/>, 
    /// <see cref="XYZ"/> insertion point, 
    /// and host element.
    /// </summary>
    /// <param name="id">selected item ElementId</param>
    /// <param name="insertionPoint">XYZ insertion point</param>
    /// <param name="host">Host element</param>
    public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host)
    {
        // This overload leaves FacingOrientation and HandOrientation null and Rotation at 0, so
        // code that re-places an element from these fields must handle that case.
        _id = id;
        _insertionPoint = insertionPoint;
        _host = host;
    }

    /// <summary>
    /// Creates a new instance of the <see cref="SelectedElementsInfo"/>
    /// class, with parameters such as: <br></br>
    /// selected item <see cref="ElementId"/>, 
    /// <see cref="XYZ"/> insertion point, 
    /// and host element.
    /// </summary>
    /// <param name="id">selected item ElementId</param>
    /// <param name="insertionPoint">XYZ insertion point</param>
    /// <param name="host">Host element</param>
    public SelectedElementsInfo(ElementId id,
        XYZ insertionPoint,
        Element host,
        XYZ facing,
        double rotation,
        XYZ handOrientation)
    {
        // Facing and hand orientation are both XYZ and are split by the rotation parameter, so
        // passing them in swapped order still compiles but mixes up the two directions.
        _id = id;
        _insertionPoint = insertionPoint;
        _host = host;
        _facingOrientation = facing;
        _rotation = rotation;
        _handOrientation = handOrientation;
    }


    /// <summary>
    /// Gets or sets the insertion point of the element.
    /// </summary>
    public XYZ InsertionPoint
    {
        get { return _insertionPoint; }
        set { _insertionPoint = value; }
    }

    /// <summary>
    /// Gets or sets the ElementId of selected item.
    /// </summary>
    public ElementId Id
    {
        get { return _id; }
        set { _id = value; }
    }
}
