using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DordeZa.Revit.Extentions.Elements.Wall;
using DordeZa.Revit.Extentions.InsertElements;
using DordeZa.Revit.ReinforcementTools.ExternalEventHandlers;
using DordeZa.Revit.ReinforcementTools.Model.Wall;
using DordeZa.Revit.ReinforcementTools.RebarFace;
using DordeZa.Revit.ReinforcementTools.RebarHost;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.AdditionalTools;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Additional;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Revit.ReinforcementTools.Services;
using DordeZa.Revit.ReinforcementTools.Views.Windows;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.ReinforcementCreator;

/// <summary>
/// The wall reinforcement actions. Each runs in the command's open transaction and gives the
/// Result the command reports: Cancelled when the user picks nothing, Failed, after telling the
/// user why, when nothing fits.
/// </summary>
public class WallReinforcementCreator
{
    /// <summary>
    /// On a wall: the name of its configuration. On a bar or sheet: the configuration it was made
    /// with, which marks it as the tool's.
    /// </summary>
    public const string ConfigurationParameterName = "DZ Wall Reinforcement Configuration";
    /// <summary>
    /// On a bar or sheet: the group it belongs to.
    /// </summary>
    public const string GroupParameterName = "DZ Wall Reinforcement Group";
    public const string FabricSheets = "Fabric sheets";
    private const string Title = "Wall Reinforcement";

    private readonly UIApplication _uiApp;

    public WallReinforcementCreator(UIApplication uiApp)
    {
        _uiApp = uiApp;
    }

    private UIDocument UiDoc => _uiApp.ActiveUIDocument;
    private Document Doc => UiDoc.Document;

    public Result CreateWallReinforcement() => WithPickedWalls(false, ReinforceWithCurrentConfiguration);

    public Result ModifyWallReinforcement() => WithPickedWalls(true, ReinforceWithCurrentConfiguration);

    private Result ReinforceWithCurrentConfiguration(List<Wall> walls)
    {
        var current = WallReinforcementRepository.GetRepository(Doc).CurrentConfiguration;
        return ReinforceAll(walls, _ => current);
    }

    public Result UpdateWallReinforcement()
    {
        var walls = Walls().Where(IsReinforced).ToList();
        return walls.Count == 0 ? Fail("There is no reinforced wall to update.") : ReinforceAll(walls, ConfigurationOfWall());
    }

    public Result PartialUpdateWallReinforcement()
    {
        var walls = RebarWatcherUpdater.GetChangedWalls(Doc).Select(Doc.GetElement).OfType<Wall>().Where(IsReinforced).ToList();
        return walls.Count == 0 ? Fail("No reinforced wall has changed since its bars were made.") : ReinforceAll(walls, ConfigurationOfWall());
    }

    /// <summary>
    /// Walls whose type has a Wall Link get that configuration and their bars; with
    /// onlyReinforcedWalls, only the walls that have bars already.
    /// </summary>
    public Result UpdateByWallLinkReinforcement(bool onlyReinforcedWalls)
    {
        var repository = WallReinforcementRepository.GetRepository(Doc);
        var links = ReinforcementHostTypesConfig.GetAllLinkInfo(Doc)
            .Select(l => (l.WallTypeName, configuration: repository.GetByName(l.ConfigurationName)))
            .Where(l => l.configuration != null).ToList();
        var walls = Walls().Where(w => links.Any(l => l.WallTypeName == w.WallType.Name) && (!onlyReinforcedWalls || IsReinforced(w))).ToList();
        if (walls.Count == 0)
            return Fail("No wall has a type with a Wall Link.");
        return ReinforceAll(walls, w => links.First(l => l.WallTypeName == w.WallType.Name).configuration);
    }

    public Result DeleteWallReinforcement() => WithPickedWalls(true, walls =>
    {
        foreach (var wall in walls)
        {
            RemoveBars(wall);
            wall.LookupParameter(ConfigurationParameterName).Set("");
        }
        return Result.Succeeded;
    });

    public Result DeleteRebarMadeByWallReinforcement() => WithPickedWalls(true, walls =>
    {
        walls.ForEach(RemoveBars);
        return Result.Succeeded;
    });

    /// <summary>
    /// Tells, for each picked wall, how many bars of each group the tool made.
    /// </summary>
    public Result TestCommand() => WithPickedWalls(false, walls =>
    {
        var lines = walls.Select(w => "Wall " + w.Id + " (" + w.LookupParameter(ConfigurationParameterName).AsString() + "): " +
            string.Join(", ", WallElements(w).GroupBy(e => e.LookupParameter(GroupParameterName).AsString()).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count())));
        new TaskDialog(Title) { MainInstruction = "Bars made by the wall reinforcement", MainContent = string.Join("\n", lines) }.Show();
        return Result.Succeeded;
    });

    public Result SetReinforcementSolid() => ShowSolid(Walls().Select(w => w.Id).ToList());

    public Result CreateSelectedReinforcementSolid()
    {
        var hosts = SelectedHosts();
        return hosts.Count == 0 ? Fail("Select Host Before.") : ShowSolid(hosts);
    }

    public Result CreateReinforcementSolidbyHost()
    {
        try
        {
            return ShowSolid(new List<ElementId> { UiDoc.Selection.PickObject(ObjectType.Element, new WallFilter(false), "Pick a host").ElementId });
        }
        catch (Autodesk.Revit.Exceptions.OperationCanceledException)
        {
            return Result.Cancelled;
        }
    }

    /// <summary>
    /// Opens the modeless window whose buttons select, hide or isolate the bars of the hosts
    /// selected before.
    /// </summary>
    public Result SelectHideIsolate(ExternalEvent externalEvent, IExternalEventHandler handler)
    {
        var hosts = SelectedHosts();
        if (hosts.Count == 0)
            return Fail("Select Host Before.");
        var selectHideIsolate = (SelectHideIsolateHandler)handler;
        selectHideIsolate.HostIds = hosts;
        ShowSelectHideIsolateWindow(externalEvent, selectHideIsolate);
        return Result.Succeeded;
    }

    private static void ShowSelectHideIsolateWindow(ExternalEvent externalEvent, SelectHideIsolateHandler handler) =>
        new SelectHideIsolateWindow(externalEvent, handler).Show();

    public Result CreateRabarByFace() => WithPickedFaces(1, (planner, faces) => planner.OnFace(faces[0]));

    public Result CreateRabarBetweenFaces() => WithPickedFaces(2, (planner, faces) => planner.BetweenFaces(faces[0], faces[1]));

    public Result CreateRabarFromFace() => WithPickedFaces(1, (planner, faces) => planner.FromFace(faces[0]));

    /// <summary>
    /// The tool's bars and sheets hosted by the element.
    /// </summary>
    public static List<Element> ToolElements(Document doc, ElementId hostId) =>
        new FilteredElementCollector(doc).WhereElementIsNotElementType()
            .Where(e => (e as Rebar)?.GetHostId() == hostId || (e as FabricSheet)?.GetHostId() == hostId)
            .Where(e => !string.IsNullOrEmpty(e.LookupParameter(ConfigurationParameterName).AsString())).ToList();

    /// <summary>
    /// The wall reinforcement's own bars and sheets on the wall, without the face tools' bars.
    /// </summary>
    private List<Element> WallElements(Wall wall) =>
        ToolElements(Doc, wall.Id).Where(e => e.LookupParameter(GroupParameterName).AsString() != FaceBarPlanner.FaceBars).ToList();

    /// <summary>
    /// Whether the other wall already has the L connection bars of the corner at the point.
    /// </summary>
    private bool HasCornerBars(Wall other, XYZ at, double reach) =>
        WallElements(other).OfType<Rebar>().Where(b => b.LookupParameter(GroupParameterName).AsString() == WallBarPlanner.LConnection)
            .Any(b => b.GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0).Any(c => WallJoin.Flat(c.GetEndPoint(0) - at) <= reach));

    public static bool IsReinforced(Wall wall) => !string.IsNullOrEmpty(wall.LookupParameter(ConfigurationParameterName).AsString());

    private List<Wall> Walls() => new FilteredElementCollector(Doc).OfClass(typeof(Wall)).Cast<Wall>().ToList();

    private List<ElementId> SelectedHosts() => UiDoc.Selection.GetElementIds().Where(id => Doc.GetElement(id) is Wall).ToList();

    /// <summary>
    /// Finds each wall's own configuration in the repository, read once.
    /// </summary>
    private Func<Wall, WallReinforcementConfiguration> ConfigurationOfWall()
    {
        var repository = WallReinforcementRepository.GetRepository(Doc);
        return wall => repository.GetByName(wall.LookupParameter(ConfigurationParameterName).AsString());
    }

    private Result WithPickedWalls(bool reinforcedOnly, Func<List<Wall>, Result> action)
    {
        List<Wall> walls;
        try
        {
            walls = UiDoc.Selection.PickObjects(ObjectType.Element, new WallFilter(reinforcedOnly), "Pick walls").Select(Doc.GetElement).OfType<Wall>().ToList();
        }
        catch (Autodesk.Revit.Exceptions.OperationCanceledException)
        {
            return Result.Cancelled;
        }
        return walls.Count == 0 ? Result.Cancelled : action(walls);
    }

    private Result ReinforceAll(List<Wall> walls, Func<Wall, WallReinforcementConfiguration> configurationOf)
    {
        RebarWatcherUpdater.RegisterUpdater(_uiApp.ActiveAddInId);
        foreach (var wall in walls)
        {
            var configuration = configurationOf(wall);
            if (configuration == null)
                return Fail("Wall " + wall.Id + " names a configuration that is not in the repository: " + wall.LookupParameter(ConfigurationParameterName).AsString() + ".");
            var result = Reinforce(wall, configuration);
            if (result != Result.Succeeded)
                return result;
        }
        RebarWatcherUpdater.Forget(Doc, walls.Select(w => w.Id));
        return Result.Succeeded;
    }

    /// <summary>
    /// Gives the wall the configuration and remakes its bars from it.
    /// </summary>
    private Result Reinforce(Wall wall, WallReinforcementConfiguration configuration)
    {
        if (!(((LocationCurve)wall.Location).Curve is Line))
            return Fail("Wall " + wall.Id + " is not straight.");
        var frame = new WallFrame(wall);
        var joins = WallJoin.Find(frame, Walls()).Where(j => j.IsT || !HasCornerBars(j.Other, j.Point, frame.Width + j.OtherWidth));
        var bars = new WallBarPlanner(frame, WallOpening.GetOpenings(frame), configuration).Plan(joins);
        var missing = bars.FirstOrDefault(b => b.Spec.BarType == null);
        if (missing != null)
            return Fail("The configuration " + configuration.ConfigurationName + " has no bar type for its " + missing.Group.ToLower() + "; load rebar bar types into the project.");
        RemoveBars(wall);
        wall.LookupParameter(ConfigurationParameterName).Set(configuration.ConfigurationName);
        foreach (var bar in bars)
            Make(wall, bar, configuration.ConfigurationName);
        if (configuration.WallFabricSheets.CreateFabricSheets)
            MakeFabricSheets(frame, configuration);
        return Result.Succeeded;
    }

    private void Make(Element host, PlannedBar bar, string configurationName)
    {
        var rebar = Rebar.CreateFromCurves(Doc, bar.Spec.Style, bar.Spec.BarType, bar.Spec.StartHook, bar.Spec.EndHook, host, bar.Normal, bar.Curves,
            bar.Spec.StartOrientation, bar.Spec.EndOrientation, true, true);
        Mark(rebar, configurationName, bar.Group);
    }

    private static void Mark(Element element, string configurationName, string group)
    {
        element.LookupParameter(ConfigurationParameterName).Set(configurationName);
        element.LookupParameter(GroupParameterName).Set(group);
    }

    /// <summary>
    /// One sheet on each face of the wall, the cover in from it.
    /// </summary>
    private void MakeFabricSheets(WallFrame frame, WallReinforcementConfiguration configuration)
    {
        var typeId = new FilteredElementCollector(Doc).OfClass(typeof(FabricSheetType)).FirstElement()?.Id ?? FabricSheetType.CreateDefaultFabricSheetType(Doc);
        double inset = frame.Width / 2 - Math.Max(WallBarPlanner.Ft(configuration.WallFabricSheets.AreaFabricSheetSettings.CoverFabricSheet), WallBarPlanner.Ft(configuration.CommonSettings.MinCover));
        foreach (var side in new[] { 1, -1 })
        {
            var sheet = FabricSheet.Create(Doc, frame.Wall, typeId);
            sheet.PlaceInHost(frame.Wall, new Transform { Origin = frame.Point(0, side * inset, 0), BasisX = frame.X, BasisY = XYZ.BasisZ, BasisZ = frame.Y * side });
            Mark(sheet, configuration.ConfigurationName, FabricSheets);
        }
    }

    private void RemoveBars(Wall wall) => Doc.Delete(WallElements(wall).Select(e => e.Id).ToList());

    private Result ShowSolid(List<ElementId> hosts)
    {
        if (!(Doc.ActiveView is View3D view))
            return Fail("Open a 3D view to see the reinforcement solid.");
        var bars = hosts.SelectMany(h => ToolElements(Doc, h)).OfType<Rebar>().ToList();
        if (bars.Count == 0)
            return Fail("There are no bars of the wall reinforcement to show.");
        foreach (var bar in bars)
        {
            bar.SetSolidInView(view, true);
            bar.SetUnobscuredInView(view, true);
        }
        return Result.Succeeded;
    }

    private Result WithPickedFaces(int count, Func<FaceBarPlanner, List<PlanarFace>, List<PlannedBar>> plan)
    {
        var picked = new List<(Element element, PlanarFace face)>();
        try
        {
            for (int i = 0; i < count; i++)
                picked.Add(FaceSelection.PickPlanarFace(UiDoc, "Pick a planar face"));
        }
        catch (Autodesk.Revit.Exceptions.OperationCanceledException)
        {
            return Result.Cancelled;
        }
        if (picked.Any(p => p.face == null))
            return Fail("Pick planar faces.");
        var configuration = AdditionalReinforcementRepository.GetRepository(Doc).CurrentConfiguration;
        var bars = plan(new FaceBarPlanner(configuration, picked[0].element as Wall), picked.Select(p => p.face).ToList());
        if (bars == null || bars.Count == 0)
            return Fail(bars == null ? "Pick two different faces that are parallel." : "The face is too small for bars at this cover and spacing.");
        if (bars[0].Spec.BarType == null)
            return Fail("The configuration " + configuration.ConfigurationName + " has no bar type; load rebar bar types into the project.");
        foreach (var bar in bars)
            Make(picked[0].element, bar, configuration.ConfigurationName);
        return Result.Succeeded;
    }

    private static Result Fail(string message)
    {
        TaskDialog.Show(Title, message);
        return Result.Failed;
    }

    private class WallFilter(bool reinforcedOnly) : ISelectionFilter
    {
        public bool AllowElement(Element element) => element is Wall wall && (!reinforcedOnly || IsReinforced(wall));
        public bool AllowReference(Reference reference, XYZ position) => true;
    }
}
