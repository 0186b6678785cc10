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
        public LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; set; }
    }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; set; }
    }

    public class HostObject : Element
    {
        protected HostObject(Document document) : base(document) { }
    }

    public class Wall : HostObject
    {
        private Wall(Document document, Curve curve, ElementId levelId) : base(document)
        {
            Location = new LocationCurve(curve);
            LevelId = levelId;
            Category = new Category(BuiltInCategory.OST_Walls, "Walls");
        }

        public Location Location { get; }
        public ElementId LevelId { get; }

        public static Wall Create(Document document, Curve curve, ElementId levelId, bool structural) =>
            new Wall(document, curve, levelId) { Structural = structural };

        public bool Structural { get; private set; }
    }

    public class Family : Element
    {
        internal readonly List<ElementId> SymbolIds = new List<ElementId>();
        internal Family(Document document, string name) : base(document) { Name = name; }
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
        public ElementId ElementId { get; }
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
