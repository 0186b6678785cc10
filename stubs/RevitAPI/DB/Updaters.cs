// Stand-in for the Revit updater registry: an updater registered with triggers gets the ids of the
// elements changed in each committed transaction that its filters match.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ChangeType { Any, Geometry, Addition, Deletion }
    public enum ChangePriority { Annotations, FloorsRoofsStructuralWalls, Structure, Views }

    public class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; Guid = guid; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
        public override bool Equals(object obj) => obj is UpdaterId other && other.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public abstract class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type _type;
        public ElementClassFilter(Type type) { _type = type; }
        public override bool PassesFilter(Element element) => _type.IsInstanceOfType(element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory _category;
        public ElementCategoryFilter(BuiltInCategory category) { _category = category; }
        public override bool PassesFilter(Element element) => element.Category?.BuiltInCategory == _category;
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        UpdaterId GetUpdaterId();
        ChangePriority GetChangePriority();
        string GetUpdaterName();
        string GetAdditionalInformation();
    }

    public class UpdaterData
    {
        private readonly Document _document;
        private readonly ICollection<ElementId> _added, _modified, _deleted;

        internal UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            _document = document;
            _added = added;
            _modified = modified;
            _deleted = deleted;
        }

        public Document GetDocument() => _document;
        public ICollection<ElementId> GetAddedElementIds() => _added;
        public ICollection<ElementId> GetModifiedElementIds() => _modified;
        public ICollection<ElementId> GetDeletedElementIds() => _deleted;
    }

    public static class UpdaterRegistry
    {
        private static readonly Dictionary<UpdaterId, (IUpdater updater, List<(ElementFilter filter, ChangeType change)> triggers)> Updaters =
            new Dictionary<UpdaterId, (IUpdater, List<(ElementFilter, ChangeType)>)>();

        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, false);

        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            if (Updaters.ContainsKey(updater.GetUpdaterId()))
                throw new Exceptions.ArgumentException("The updater is already registered.");
            Updaters[updater.GetUpdaterId()] = (updater, new List<(ElementFilter, ChangeType)>());
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => Updaters.ContainsKey(id);

        public static void UnregisterUpdater(UpdaterId id)
        {
            if (!Updaters.Remove(id))
                throw new Exceptions.ArgumentException("The updater is not registered.");
        }

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change)
        {
            if (!Updaters.TryGetValue(id, out var entry))
                throw new Exceptions.ArgumentException("The updater is not registered.");
            entry.triggers.Add((filter, change));
        }

        internal static void Notify(Document document, List<ElementId> added, List<ElementId> modified, ICollection<ElementId> geometryModified, List<ElementId> deleted)
        {
            foreach (var (updater, triggers) in Updaters.Values.ToList())
            {
                bool Matches(ElementId id, params ChangeType[] changes) =>
                    document.GetElement(id) is { } element && triggers.Any(t => changes.Contains(t.change) && t.filter.PassesFilter(element));
                var addedIds = added.Where(id => Matches(id, ChangeType.Addition, ChangeType.Any)).ToList();
                var modifiedIds = modified.Where(id => Matches(id, ChangeType.Any) || (geometryModified.Contains(id) && Matches(id, ChangeType.Geometry))).ToList();
                if (addedIds.Count + modifiedIds.Count > 0)
                    updater.Execute(new UpdaterData(document, addedIds, modifiedIds, deleted));
            }
        }
    }
}
