// Stand-in for the Revit API document model: elements held in memory by id, with transactions
// whose rollback undoes what they added and deleted.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum DisplayUnit { METRIC, IMPERIAL }

    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }
        public ElementId(int id) : this((long)id) { }

        public long Value { get; }
        public int IntegerValue => (int)Value;

        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public int CompareTo(ElementId other) => Value.CompareTo(other.Value);
        public override string ToString() => Value.ToString();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Element
    {
        protected Element(Document document)
        {
            Document = document;
            if (document != null)
                document.Register(this);
        }

        public Document Document { get; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; } = Guid.NewGuid().ToString();
        public virtual string Name { get; set; } = "";
        public Category Category { get; protected internal set; }
        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;

        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();

        /// <summary>
        /// Stand-in: every parameter the add-in names exists, empty until set.
        /// </summary>
        public Parameter LookupParameter(string name)
        {
            if (!_parameters.TryGetValue(name, out var parameter))
                _parameters[name] = parameter = new Parameter(this, name);
            return parameter;
        }

        public Parameter get_Parameter(BuiltInParameter parameter) => LookupParameter(parameter.ToString());

        public bool IsHidden(View view) => view.Hides(Id);

        public virtual GeometryObject GetGeometryObjectFromReference(Reference reference) => null;

        public static ChangeType GetChangeTypeAny() => ChangeType.Any;
        public static ChangeType GetChangeTypeGeometry() => ChangeType.Geometry;
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.Addition;

        internal void Changed(bool geometry = false) => Document?.MarkModified(this, geometry);
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        FAMILY_WIDTH_PARAM,
        FAMILY_HEIGHT_PARAM,
        INSTANCE_SILL_HEIGHT_PARAM,
        ALL_MODEL_INSTANCE_COMMENTS,
    }

    public enum StorageType { None, Integer, Double, String }

    public class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>
    /// Stand-in parameter: holds a text or a number, and changing it changes its element.
    /// </summary>
    public class Parameter
    {
        private readonly Element _element;
        private object _value;

        internal Parameter(Element element, string name)
        {
            _element = element;
            Definition = new Definition(name);
        }

        public Definition Definition { get; }
        public bool HasValue => _value != null;
        public StorageType StorageType => _value switch { string => StorageType.String, double => StorageType.Double, int => StorageType.Integer, _ => StorageType.None };
        public string AsString() => _value as string ?? _value?.ToString();
        public double AsDouble() => _value is double d ? d : _value is int i ? i : 0;
        public int AsInteger() => _value is int i ? i : 0;
        public bool Set(string value) => Assign(value);
        public bool Set(double value) => Assign(value);
        public bool Set(int value) => Assign(value);

        private bool Assign(object value)
        {
            if (_element.Document != null && _element.Document.GetElement(_element.Id) == _element)
                _element.Document.RequireTransaction();
            _value = value;
            _element.Changed();
            return true;
        }

        internal void Initialize(object value) => _value = value;
    }

    public class ElementType : Element
    {
        protected ElementType(Document document) : base(document) { }
    }

    public class Category
    {
        public Category(BuiltInCategory builtInCategory, string name)
        {
            BuiltInCategory = builtInCategory;
            Id = new ElementId((long)builtInCategory);
            Name = name;
        }
        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_Doors = -2000023,
        OST_Windows = -2000014,
        OST_Levels = -2000240,
        OST_Rebar = -2009000,
    }

    public class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private long _nextId = 100000;
        internal Transaction OpenTransaction;

        public string Title { get; set; } = "Project1";
        public string PathName { get; set; } = "";
        public DisplayUnit DisplayUnitSystem { get; set; } = DisplayUnit.METRIC;
        public bool IsModifiable => OpenTransaction != null;
        public Creation.Document Create => new Creation.Document(this);
        /// <summary>The view the user has open; the stand-in lets the caller set it.</summary>
        public View ActiveView { get; set; }

        internal IEnumerable<Element> AllElements => _elements.Values;

        public Element GetElement(ElementId id) =>
            id != null && _elements.TryGetValue(id, out var e) ? e : null;

        public Element GetElement(Reference reference) =>
            reference == null ? null : GetElement(reference.ElementId);

        public ICollection<ElementId> Delete(ElementId id)
        {
            RequireTransaction();
            var deleted = new List<ElementId>();
            if (_elements.TryGetValue(id, out var element))
            {
                _elements.Remove(id);
                OpenTransaction.Deleted.Add(element);
                deleted.Add(id);
            }
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> ids) =>
            ids.ToList().SelectMany(Delete).ToList();

        /// <summary>
        /// The stand-in's family file is plain text: "key=value" lines, of which Category (a
        /// BuiltInCategory name), Width and Height (feet) are read. The family is named after the
        /// file and has one type of the same name. A family the document has already is loaded
        /// again only when the options say so, and its type's values are then overwritten if they say so.
        /// </summary>
        public bool LoadFamily(string filename, IFamilyLoadOptions options, out Family family)
        {
            RequireTransaction();
            family = null;
            if (!System.IO.File.Exists(filename))
                return false;
            var name = System.IO.Path.GetFileNameWithoutExtension(filename);
            var values = System.IO.File.ReadAllLines(filename).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0].Trim(), p => p[1].Trim());
            var existing = new FilteredElementCollector(this).OfClass(typeof(Family)).Cast<Family>().FirstOrDefault(f => f.Name == name);
            bool overwrite = true;
            if (existing != null)
            {
                bool inUse = new FilteredElementCollector(this).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Any(i => i.Symbol.Family == existing);
                if (options == null || !options.OnFamilyFound(inUse, out overwrite))
                    return false;
                family = existing;
            }
            else
            {
                family = new Family(this, name);
                if (values.TryGetValue("Category", out var category) && Enum.TryParse(category, out BuiltInCategory builtIn))
                    family.FamilyCategory = new Category(builtIn, category);
                new FamilySymbol(this, family, name);
            }
            if (!overwrite)
                return true;
            foreach (var symbol in family.SymbolIds.Select(GetElement))
                foreach (var (key, parameter) in new[] { ("Width", BuiltInParameter.FAMILY_WIDTH_PARAM), ("Height", BuiltInParameter.FAMILY_HEIGHT_PARAM) })
                    if (values.TryGetValue(key, out var text) && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var number))
                        symbol.get_Parameter(parameter).Initialize(number);
            return true;
        }

        public bool LoadFamily(string filename, out Family family) => LoadFamily(filename, null, out family);

        public bool LoadFamily(string filename) => LoadFamily(filename, out _);

        internal void Register(Element element)
        {
            RequireTransaction();
            element.Id = new ElementId(_nextId++);
            _elements[element.Id] = element;
            OpenTransaction.Added.Add(element);
        }

        internal void MarkModified(Element element, bool geometry)
        {
            if (OpenTransaction == null || OpenTransaction.Added.Contains(element))
                return;
            OpenTransaction.Modified.Add(element.Id);
            if (geometry)
                OpenTransaction.GeometryModified.Add(element.Id);
        }

        internal void Undo(Transaction transaction)
        {
            foreach (var added in transaction.Added)
                _elements.Remove(added.Id);
            foreach (var deleted in transaction.Deleted)
                _elements[deleted.Id] = deleted;
        }

        internal void RequireTransaction()
        {
            if (OpenTransaction == null)
                throw new Exceptions.ModificationOutsideTransactionException();
        }
    }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error }

    public class Transaction : IDisposable
    {
        private readonly Document _document;
        internal readonly List<Element> Added = new List<Element>();
        internal readonly List<Element> Deleted = new List<Element>();
        internal readonly HashSet<ElementId> Modified = new HashSet<ElementId>();
        internal readonly HashSet<ElementId> GeometryModified = new HashSet<ElementId>();
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private TransactionGroup _group;

        public Transaction(Document document) { _document = document; }
        public Transaction(Document document, string name) : this(document) { Name = name; }

        public string Name { get; private set; }
        public TransactionStatus GetStatus() => _status;
        public void SetName(string name) => Name = name;
        public bool HasStarted() => _status == TransactionStatus.Started;

        public TransactionStatus Start(string name) { Name = name; return Start(); }

        public TransactionStatus Start()
        {
            if (_status == TransactionStatus.Started || _document.OpenTransaction != null)
                throw new Exceptions.InvalidOperationException("A transaction is already open in this document.");
            if (string.IsNullOrEmpty(Name))
                throw new Exceptions.InvalidOperationException("A transaction needs a name before it starts.");
            Added.Clear();
            Deleted.Clear();
            Modified.Clear();
            GeometryModified.Clear();
            _document.OpenTransaction = this;
            _group = TransactionGroup.OpenGroupOf(_document);
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            RequireStarted();
            UpdaterRegistry.Notify(_document, Added.Select(e => e.Id).ToList(), Modified.ToList(), GeometryModified, Deleted.Select(e => e.Id).ToList());
            _document.OpenTransaction = null;
            _group?.Committed.Add(this);
            _status = TransactionStatus.Committed;
            return _status;
        }

        public TransactionStatus RollBack()
        {
            RequireStarted();
            _document.OpenTransaction = null;
            _document.Undo(this);
            return _status = TransactionStatus.RolledBack;
        }

        internal void UndoCommitted() => _document.Undo(this);

        private void RequireStarted()
        {
            if (_status != TransactionStatus.Started)
                throw new Exceptions.InvalidOperationException("The transaction has not been started.");
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started)
                RollBack();
        }
    }

    public class TransactionGroup : IDisposable
    {
        private static readonly List<TransactionGroup> OpenGroups = new List<TransactionGroup>();
        private readonly Document _document;
        internal readonly List<Transaction> Committed = new List<Transaction>();
        private TransactionStatus _status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document) { _document = document; }
        public TransactionGroup(Document document, string name) : this(document) { Name = name; }

        public string Name { get; private set; }
        public TransactionStatus GetStatus() => _status;
        public void SetName(string name) => Name = name;

        internal static TransactionGroup OpenGroupOf(Document document) =>
            OpenGroups.LastOrDefault(g => g._document == document);

        public TransactionStatus Start(string name) { Name = name; return Start(); }

        public TransactionStatus Start()
        {
            if (_document.OpenTransaction != null)
                throw new Exceptions.InvalidOperationException("A transaction group cannot start inside an open transaction.");
            OpenGroups.Add(this);
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => Close(TransactionStatus.Committed);
        public TransactionStatus Assimilate() => Close(TransactionStatus.Committed);

        public TransactionStatus RollBack()
        {
            Close(TransactionStatus.RolledBack);
            for (int i = Committed.Count - 1; i >= 0; i--)
                Committed[i].UndoCommitted();
            return _status;
        }

        private TransactionStatus Close(TransactionStatus status)
        {
            if (_status != TransactionStatus.Started)
                throw new Exceptions.InvalidOperationException("The transaction group has not been started.");
            if (_document.OpenTransaction != null)
                throw new Exceptions.InvalidOperationException("A transaction inside the group is still open.");
            OpenGroups.Remove(this);
            var outer = OpenGroupOf(_document);
            if (outer != null && status == TransactionStatus.Committed)
                outer.Committed.AddRange(Committed);
            return _status = status;
        }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started)
                RollBack();
        }
    }

    /// <summary>
    /// Stand-in for the choices asked when a family being loaded is in the document already.
    /// </summary>
    public interface IFamilyLoadOptions
    {
        bool OnFamilyFound(bool familyInUse, out bool overwriteParameterValues);
    }
}
