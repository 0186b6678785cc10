using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace DordeZa.Revit.ReinforcementTools.Services;

/// <summary>
/// Watches the walls: records each wall whose geometry changes, so that a partial update remakes
/// the bars of those walls only.
/// </summary>
public class RebarWatcherUpdater : IUpdater
{
    private static readonly Guid UpdaterGuid = new Guid("B7E1C2A4-6D3F-4E8B-9A51-2C7D8E9F0A13");
    private static readonly ConditionalWeakTable<Document, HashSet<ElementId>> ChangedWalls = new ConditionalWeakTable<Document, HashSet<ElementId>>();
    private readonly UpdaterId _id;

    private RebarWatcherUpdater(AddInId addInId)
    {
        _id = new UpdaterId(addInId, UpdaterGuid);
    }

    /// <summary>
    /// Registers the updater for wall geometry changes, once.
    /// </summary>
    public static void RegisterUpdater(AddInId addInId)
    {
        var updater = new RebarWatcherUpdater(addInId);
        if (UpdaterRegistry.IsUpdaterRegistered(updater._id))
            return;
        UpdaterRegistry.RegisterUpdater(updater, true);
        UpdaterRegistry.AddTrigger(updater._id, new ElementClassFilter(typeof(Wall)), Element.GetChangeTypeGeometry());
    }

    public static void UnregisterUpdater(AddInId addInId)
    {
        var id = new UpdaterId(addInId, UpdaterGuid);
        if (UpdaterRegistry.IsUpdaterRegistered(id))
            UpdaterRegistry.UnregisterUpdater(id);
    }

    /// <summary>
    /// The walls of the document that changed since their bars were made; Forget drops them
    /// once their bars are made again.
    /// </summary>
    public static List<ElementId> GetChangedWalls(Document document) => ChangedWalls.GetOrCreateValue(document).ToList();

    /// <summary>
    /// Forgets the walls whose bars were just made.
    /// </summary>
    public static void Forget(Document document, IEnumerable<ElementId> walls) => ChangedWalls.GetOrCreateValue(document).ExceptWith(walls);

    public void Execute(UpdaterData data) => ChangedWalls.GetOrCreateValue(data.GetDocument()).UnionWith(data.GetModifiedElementIds());

    public UpdaterId GetUpdaterId() => _id;
    public ChangePriority GetChangePriority() => ChangePriority.FloorsRoofsStructuralWalls;
    public string GetUpdaterName() => "Wall reinforcement watcher";
    public string GetAdditionalInformation() => "Records the walls whose geometry changes, for the partial update of their bars.";
}
