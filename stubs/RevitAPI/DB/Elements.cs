// Stand-in for the Revit API element classes and collector: in-memory, no host behind them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document) { _elements = document.AllElements.ToList(); }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) =>
            Where(e => e.Category != null && e.Category.BuiltInCategory == category);
        public FilteredElementCollector OfCategoryId(ElementId categoryId) =>
            Where(e => e.Category != null && e.Category.Id == categoryId);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);

        public IList<Element> ToElements() => _elements.ToList();
        public ICollection<ElementId> ToElementIds() => _elements.Select(e => e.Id).ToList();
        public Element FirstElement() => _elements.FirstOrDefault();
        public int GetElementCount() => _elements.Count();

        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private FilteredElementCollector Where(Func<Element, bool> filter)
        {
            _elements = _elements.Where(filter).ToList();
            return this;
        }
    }

    public class Level : Element
    {
        private Level(Document document, double elevation) : base(document)
        {
            Elevation = elevation;
            Category = new Category(BuiltInCategory.OST_Levels, "Levels");
        }

        public double Elevation { get; set; }

        public static Level Create(Document document, double elevation) => new Level(document, elevation);
    }

    public abstract class Location { }

    public class LocationCurve : Location
    {
        private readonly Element _owner;
        private Curve _curve;
        internal LocationCurve(Element owner, Curve curve) { _owner = owner; _curve = curve; }
        public Curve Curve
        {
            get => _curve;
            set { _owner.Document.RequireTransaction(); _curve = value; _owner.Changed(true); }
        }
    }

    public class LocationPoint : Location
    {
        private readonly Element _owner;
        private XYZ _point;
        internal LocationPoint(Element owner, XYZ point) { _owner = owner; _point = point; }
        public XYZ Point
        {
            get => _point;
            set { _owner.Document.RequireTransaction(); _point = value; _owner.Changed(true); }
        }
    }

    public class HostObject : Element
    {
        protected HostObject(Document document) : base(document) { }
    }

    public class WallType : ElementType
    {
        private WallType(Document document, string name, double width) : base(document)
        {
            Name = name;
            Width = width;
        }

        public double Width { get; set; }

        /// <summary>Stand-in for duplicating a wall type: a new type of that name and width.</summary>
        public static WallType Create(Document document, string name, double width) => new WallType(document, name, width);
    }

    public class Wall : HostObject
    {
        private Wall(Document document, Curve curve, WallType wallType, ElementId levelId, double height) : base(document)
        {
            Location = new LocationCurve(this, curve);
            WallType = wallType;
            LevelId = levelId;
            Height = height;
            Category = new Category(BuiltInCategory.OST_Walls, "Walls");
        }

        public Location Location { get; }
        public ElementId LevelId { get; }
        public WallType WallType { get; set; }
        public double Width => WallType.Width;
        /// <summary>Stand-in for the wall's unconnected height parameter.</summary>
        public double Height { get; set; }
        public bool Structural { get; private set; }

        public ElementId GetTypeId() => WallType.Id;

        /// <summary>Points to the exterior face, to the right of the location line looking along it.</summary>
        public XYZ Orientation => ((LocationCurve)Location).Curve is Line line ? line.Direction.CrossProduct(XYZ.BasisZ) : XYZ.BasisY;

        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            new FilteredElementCollector(Document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(i => i.Host == this).Select(i => i.Id).ToList();

        /// <summary>
        /// The wall as a box along its location line, from the line's height up by Height; its
        /// faces in the order exterior, interior, bottom, top, start, end.
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            var line = (Line)((LocationCurve)Location).Curve;
            XYZ along = line.Direction, across = Orientation, up = XYZ.BasisZ;
            XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
            double half = Width / 2, length = line.Length;
            var faces = new List<PlanarFace>
            {
                new PlanarFace(this, 0, across, start + across * half, along, up, length, Height),
                new PlanarFace(this, 1, -across, end - across * half, -along, up, length, Height),
                new PlanarFace(this, 2, -up, start - across * half, along, across, length, Width),
                new PlanarFace(this, 3, up, start + across * half + up * Height, along, -across, length, Width),
                new PlanarFace(this, 4, -along, start - across * half, across, up, Width, Height),
                new PlanarFace(this, 5, along, end + across * half, -across, up, Width, Height),
            };
            return new GeometryElement(new List<GeometryObject> { new Solid(faces) });
        }

        public override GeometryObject GetGeometryObjectFromReference(Reference reference) =>
            reference.FaceIndex < 0 ? null : get_Geometry(new Options()).OfType<Solid>().First().Faces.get_Item(reference.FaceIndex);
        public static Wall Create(Document document, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural) =>
            new Wall(document, curve, (WallType)document.GetElement(wallTypeId), levelId, height) { Structural = structural };
    }

    public class Family : Element
    {
        internal readonly List<ElementId> SymbolIds = new List<ElementId>();
        internal Family(Document document, string name) : base(document) { Name = name; }
        public Category FamilyCategory { get; internal set; }
        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(SymbolIds);
    }

    public class FamilySymbol : ElementType
    {
        internal FamilySymbol(Document document, Family family, string name) : base(document)
        {
            Family = family;
            Name = name;
            family.SymbolIds.Add(Id);
        }

        public Family Family { get; }
        public string FamilyName => Family.Name;
        public bool IsActive { get; private set; }
        public void Activate() => IsActive = true;
    }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        internal Reference(Element element, int faceIndex) : this(element) { FaceIndex = faceIndex; }
        public ElementId ElementId { get; }
        internal int FaceIndex { get; } = -1;
    }

    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(Document document, XYZ location, FamilySymbol symbol, Element host) : base(document)
        {
            Symbol = symbol;
            Host = host;
            Location = new LocationPoint(this, location);
            Category = symbol.Family.FamilyCategory;
        }

        public FamilySymbol Symbol { get; }
        public Element Host { get; }
        public Location Location { get; }
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }
        public View View { get; set; }
    }

    public class GeometryElement : IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> _objects;
        internal GeometryElement(List<GeometryObject> objects) { _objects = objects; }
        public IEnumerator<GeometryObject> GetEnumerator() => _objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class FaceArray : IEnumerable<Face>
    {
        private readonly List<Face> _faces;
        internal FaceArray(IEnumerable<Face> faces) { _faces = faces.ToList(); }
        public int Size => _faces.Count;
        public Face get_Item(int index) => _faces[index];
        public IEnumerator<Face> GetEnumerator() => _faces.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Solid : GeometryObject
    {
        internal Solid(IEnumerable<Face> faces) { Faces = new FaceArray(faces); }
        public FaceArray Faces { get; }
    }

    public class UV
    {
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
    }

    public class BoundingBoxUV
    {
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }
        public UV Min { get; }
        public UV Max { get; }
    }

    public abstract class Face : GeometryObject
    {
        public Reference Reference { get; protected set; }
        public abstract BoundingBoxUV GetBoundingBox();
        public abstract XYZ Evaluate(UV point);
    }

    /// <summary>
    /// A rectangle: from Origin along XVector by its width and along YVector by its height.
    /// </summary>
    public class PlanarFace : Face
    {
        private readonly double _width, _height;

        internal PlanarFace(Element element, int index, XYZ normal, XYZ origin, XYZ xVector, XYZ yVector, double width, double height)
        {
            Reference = new Reference(element, index);
            FaceNormal = normal;
            Origin = origin;
            XVector = xVector;
            YVector = yVector;
            _width = width;
            _height = height;
        }

        public XYZ FaceNormal { get; }
        public XYZ Origin { get; }
        public XYZ XVector { get; }
        public XYZ YVector { get; }
        public override BoundingBoxUV GetBoundingBox() => new BoundingBoxUV(0, 0, _width, _height);
        public override XYZ Evaluate(UV point) => Origin + XVector * point.U + YVector * point.V;
    }

    public enum TemporaryViewMode { TemporaryHideIsolate }

    public class View : Element
    {
        private readonly HashSet<ElementId> _hidden = new HashSet<ElementId>();
        private HashSet<ElementId> _isolated;

        protected View(Document document) : base(document) { }

        public void HideElements(ICollection<ElementId> ids) { _hidden.UnionWith(ids); Changed(); }
        public void UnhideElements(ICollection<ElementId> ids) { _hidden.ExceptWith(ids); Changed(); }
        public void IsolateElementsTemporary(ICollection<ElementId> ids) => _isolated = new HashSet<ElementId>(ids);
        public void DisableTemporaryViewMode(TemporaryViewMode mode) => _isolated = null;
        public bool IsInTemporaryViewMode(TemporaryViewMode mode) => _isolated != null;

        internal bool Hides(ElementId id) => _hidden.Contains(id) || (_isolated != null && !_isolated.Contains(id));
    }

    public class View3D : View
    {
        private View3D(Document document) : base(document) { }
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId) => new View3D(document);
    }

    public class ReferenceArray : IEnumerable<Reference>
    {
        private readonly List<Reference> _items = new List<Reference>();
        public int Size => _items.Count;
        public bool IsEmpty => _items.Count == 0;
        public void Append(Reference reference) => _items.Add(reference);
        public void Add(Reference reference) => Append(reference);
        public Reference get_Item(int index) => _items[index];
        public IEnumerator<Reference> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Dimension : Element
    {
        private Dimension(Document document) : base(document) { }
    }

    public class IndependentTag : Element
    {
        private IndependentTag(Document document) : base(document) { }
    }
}
