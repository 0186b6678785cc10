using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DordeZa.Common.Model;
using DordeZa.Revit.ReinforcementTools;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.ExternalEventHandlers;
using DordeZa.Revit.ReinforcementTools.RebarHost;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.AdditionalTools;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall;
using DordeZa.Revit.ReinforcementTools.Services;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;
using Xunit;

namespace DordeZa.Tests
{
    public class WallReinforcementCreatorTests
    {
        private static void UseEveryGroup(WallModel model, string name = "All groups")
        {
            var repository = WallReinforcementRepository.GetRepository(model.Document);
            var configuration = repository.CurrentConfiguration;
            configuration.ConfigurationName = name;
            configuration.WallStraightBars.CreateAdditionalStraightBars = true;
            configuration.WallAdditionalBars.CreateAdditionalBars = true;
            configuration.WallFabricSheets.CreateFabricSheets = true;
            repository.Save(configuration);
        }

        private static double Along(Curve c, int end) => c.GetEndPoint(end).X;

        private static string Group(Element e) => e.LookupParameter(WallReinforcementCreator.GroupParameterName).AsString();

        private static IEnumerable<Curve> Curves(Element bar) => ((Rebar)bar).GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0);

        /// <summary>Whether the bar of a wall along X passes through one of the openings (x from, x to, z from, z to).</summary>
        private static bool Through(Element bar, params (double Left, double Right, double Bottom, double Top)[] openings) =>
            Curves(bar).Any(c => Enumerable.Range(0, 21).Select(i => c.Evaluate(i / 20.0, true))
                .Any(p => openings.Any(o => p.X > o.Left + 1e-6 && p.X < o.Right - 1e-6 && p.Z > o.Bottom + 1e-6 && p.Z < o.Top - 1e-6)));

        [Fact]
        public void CreateMakesEveryGroupOnTheWallAndNoneInsideItsOpenings()
        {
            using var model = new WallModel();
            UseEveryGroup(model);
            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.CreateWallReinforcement());

            var made = model.Bars(model.Wall);
            Assert.Equal("All groups", model.Wall.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
            Assert.Equal(new[] { "Additional bars", "Diagonal bars", "Edge bars", "Fabric sheets", "L connection", "Main bars", "U-stirrups" },
                made.Select(e => e.LookupParameter(WallReinforcementCreator.GroupParameterName).AsString()).Distinct().OrderBy(g => g));
            Assert.Empty(model.Bars(model.Joined));
            var main = made.OfType<Rebar>().Where(b => Group(b) == WallBarPlanner.MainBars).Select(b => Curves(b).Single()).ToList();
            Assert.Contains(main, c => c.GetEndPoint(0).Z == c.GetEndPoint(1).Z && c.GetEndPoint(0).Z < 7 && Along(c, 1) < 3.5);
            Assert.Contains(main, c => c.GetEndPoint(0).Z == c.GetEndPoint(1).Z && c.GetEndPoint(0).Z > 7 && Along(c, 1) > 15 && Along(c, 0) < 3.5);
        }

        [Fact]
        public void NoBarPassesThroughAnOpeningAndEdgeBarsKeepTheirSide()
        {
            using var model = new WallModel();
            UseEveryGroup(model);
            var wall = model.AddWall(30, 16, 12);
            model.Insert(wall, "Door", "OST_Doors", 2, 7, 3.5, 0);
            model.Insert(wall, "Window", "OST_Windows", 2, 3, 7, 3);
            model.Insert(wall, "Window", "OST_Windows", 2, 4, 10, 4);
            model.Pick(wall);
            Assert.Equal(Result.Succeeded, model.Creator.CreateWallReinforcement());

            var bars = model.Bars(wall).OfType<Rebar>().ToList();
            Assert.DoesNotContain(bars, b => Through(b, (2.5, 4.5, 0, 7), (6, 8, 3, 6), (9, 11, 4, 8)));
            // The first window's left side (6) equals its top (6): its left edge bars stay left of it.
            Assert.Contains(bars, b => Group(b) == WallBarPlanner.EdgeBars && Curves(b).All(c => c.GetEndPoint(0).X > 5.5 && c.GetEndPoint(0).X < 6 && c.GetEndPoint(1).X == c.GetEndPoint(0).X));
            Assert.Contains(bars, b => Group(b) == WallBarPlanner.DiagonalBars);
            Assert.Contains(bars, b => Group(b) == WallBarPlanner.UStirrups);
        }

        [Fact]
        public void ACornersBarsAreMadeOnceWhateverThePickOrder()
        {
            using var model = new WallModel();
            int Corner() => model.Bars(model.Wall).Concat(model.Bars(model.Joined)).Count(b => Group(b) == WallBarPlanner.LConnection);
            model.Pick(model.Joined, model.Wall);
            model.Creator.CreateWallReinforcement();
            var once = Corner();
            Assert.NotEqual(0, once);
            model.Creator.UpdateWallReinforcement();
            Assert.Equal(once, Corner());
            model.Pick(model.Wall);
            model.Creator.ModifyWallReinforcement();
            Assert.Equal(once, Corner());
        }

        [Fact]
        public void BarTypesChosenInTheConfiguratorReachTheBars()
        {
            using var model = new WallModel();
            RebarBarType.Create(model.Document).Name = "16";
            var repository = WallReinforcementRepository.GetRepository(model.Document);
            foreach (var bar in new WallReinforcementConfigurationVM(repository.CurrentConfiguration).RebarBars.Where(b => b.Name.StartsWith("WallMainBars")))
            {
                var property = TypeDescriptor.GetProperties(bar)[nameof(RebarBar.RebarBarType)];
                property.SetValue(bar, property.Converter.ConvertFrom("16"));
            }
            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.CreateWallReinforcement());
            Assert.All(model.Bars(model.Wall).OfType<Rebar>(), b => Assert.Equal(Group(b) == WallBarPlanner.MainBars ? "16" : "12", model.Document.GetElement(b.GetTypeId()).Name));
        }

        [Fact]
        public void TheCommonTabNamesTheConfigurationAndSwitchesItsGroups()
        {
            using var model = new WallModel();
            var repository = WallReinforcementRepository.GetRepository(model.Document);
            // The common tabs' data; the tree window's model itself needs WPF.
            var common = new WallReinforcementConfigurationVM(repository.CurrentConfiguration).CommonSettings;
            common.ConfigurationName = "Sheets";
            common.CreateFabricSheets = true;
            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.CreateWallReinforcement());
            Assert.Equal(2, model.Bars(model.Wall).Count(b => Group(b) == WallReinforcementCreator.FabricSheets));
            Assert.Equal("Sheets", model.Wall.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
        }

        [Fact]
        public void CancelInTheConfiguratorPutsTheConfigurationBack()
        {
            using var model = new WallModel();
            var sixteen = RebarBarType.Create(model.Document);
            sixteen.Name = "16";
            var configuration = WallReinforcementRepository.GetRepository(model.Document).CurrentConfiguration;
            var name = configuration.ConfigurationName;
            // What ConfigurationsWindow.Show keeps when it opens and calls on Cancel; the window itself needs WPF.
            var restore = ConfigurationUtilities.Remember(configuration);
            var edited = new WallReinforcementConfigurationVM(configuration);
            edited.CommonSettings.ConfigurationName = "Cancelled";
            edited.CommonSettings.CreateFabricSheets = true;
            foreach (var bar in edited.RebarBars)
                bar.RebarBarType = new DisplayModel("16", sixteen);
            restore();
            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.CreateWallReinforcement());
            Assert.DoesNotContain(model.Bars(model.Wall), b => Group(b) == WallReinforcementCreator.FabricSheets);
            Assert.All(model.Bars(model.Wall).OfType<Rebar>(), b => Assert.Equal("12", model.Document.GetElement(b.GetTypeId()).Name));
            Assert.Equal(name, model.Wall.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
        }

        [Fact]
        public void NoPickCancels()
        {
            using var model = new WallModel();
            Assert.Equal(Result.Cancelled, model.Creator.CreateWallReinforcement());
            model.Pick(model.Door);
            Assert.Equal(Result.Cancelled, model.Creator.DeleteWallReinforcement());
        }

        [Fact]
        public void ModifyAndUpdateRemakeBarsFromTheConfiguration()
        {
            using var model = new WallModel();
            model.Pick(model.Wall, model.Joined);
            model.Creator.CreateWallReinforcement();
            var before = model.Bars(model.Wall).Count;

            var repository = WallReinforcementRepository.GetRepository(model.Document);
            repository.CurrentConfiguration.WallMainBars.ExternalLayerMainBarSettings.VerticalBarSettings.SpacingMainBar = 100;
            repository.Save(repository.CurrentConfiguration);
            Assert.Equal(Result.Succeeded, model.Creator.UpdateWallReinforcement());
            Assert.True(model.Bars(model.Wall).Count > before);

            var other = new WallReinforcementConfiguration { ConfigurationName = "Sparse", GUID = "sparse" };
            other.WallMainBars.CreateInternalLayerMainBars = false;
            repository.Save(other);
            repository.SetCurrent(other);
            model.Pick(model.Joined);
            Assert.Equal(Result.Succeeded, model.Creator.ModifyWallReinforcement());
            Assert.Equal("Sparse", model.Joined.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
            Assert.NotEqual("Sparse", model.Wall.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
        }

        [Fact]
        public void PartialUpdateRemakesOnlyTheWallThatMoved()
        {
            using var model = new WallModel();
            model.Pick(model.Wall, model.Joined);
            model.Creator.CreateWallReinforcement();
            model.Next();
            var kept = model.Bars(model.Wall).Select(b => b.Id).ToList();
            var moved = model.Bars(model.Joined).Select(b => b.Id).ToList();
            ((LocationCurve)model.Joined.Location).Curve = Line.CreateBound(new XYZ(20, 0, 0), new XYZ(20, 14, 0));
            model.Next();
            // A partial update that fails keeps the record of the wall that moved.
            var named = model.Joined.LookupParameter(WallReinforcementCreator.ConfigurationParameterName);
            named.Set("Gone");
            Assert.Equal(Result.Failed, model.Creator.PartialUpdateWallReinforcement());
            named.Set("Default");

            Assert.Equal(Result.Succeeded, model.Creator.PartialUpdateWallReinforcement());
            Assert.Equal(kept, model.Bars(model.Wall).Select(b => b.Id));
            Assert.Empty(model.Bars(model.Joined).Select(b => b.Id).Intersect(moved));
            Assert.Equal(Result.Failed, model.Creator.PartialUpdateWallReinforcement());
        }

        [Fact]
        public void UpdateByWallLinkFollowsTheWallTypesLink()
        {
            using var model = new WallModel();
            Assert.Equal(Result.Failed, model.Creator.UpdateByWallLinkReinforcement(false));
            ReinforcementHostTypesConfig.SaveLinks(new() { new WallLink { WallTypeName = "Concrete 300", ConfigurationName = "Default" } });
            Assert.Equal(Result.Succeeded, model.Creator.UpdateByWallLinkReinforcement(false));
            Assert.NotEmpty(model.Bars(model.Joined));
            Assert.Empty(model.Bars(model.Wall));
        }

        [Fact]
        public void DeleteRemovesBarsAndConfigurationDeleteOnlyKeepsTheConfiguration()
        {
            using var model = new WallModel();
            model.Pick(model.Wall, model.Joined);
            model.Creator.CreateWallReinforcement();
            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.DeleteRebarMadeByWallReinforcement());
            Assert.Empty(model.Bars(model.Wall));
            Assert.Equal("Default", model.Wall.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
            model.Pick(model.Joined);
            Assert.Equal(Result.Succeeded, model.Creator.DeleteWallReinforcement());
            Assert.Empty(model.Bars(model.Joined));
            Assert.Equal("", model.Joined.LookupParameter(WallReinforcementCreator.ConfigurationParameterName).AsString());
        }

        [Fact]
        public void TestCommandReportsTheCountOfEachGroup()
        {
            using var model = new WallModel();
            model.Pick(model.Wall);
            model.Creator.CreateWallReinforcement();
            TaskDialog.Shown.Clear();
            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.TestCommand());
            var main = model.Bars(model.Wall).Count(b => b.LookupParameter(WallReinforcementCreator.GroupParameterName).AsString() == "Main bars");
            Assert.Contains($"Main bars {main}", TaskDialog.Shown.Single().MainContent);
        }

        [Fact]
        public void SolidActionsShowExactlyTheChosenBarsSolid()
        {
            using var model = new WallModel();
            model.Pick(model.Wall, model.Joined);
            model.Creator.CreateWallReinforcement();
            Assert.Equal(Result.Failed, model.Creator.SetReinforcementSolid());
            var view = View3D.CreateIsometric(model.Document, ElementId.InvalidElementId);
            model.Document.ActiveView = view;
            bool Solid(Wall wall) => model.Bars(wall).OfType<Rebar>().All(b => b.IsSolidInView(view) && b.IsUnobscuredInView(view));
            bool None(Wall wall) => model.Bars(wall).OfType<Rebar>().All(b => !b.IsSolidInView(view));

            Assert.Equal(Result.Failed, model.Creator.CreateSelectedReinforcementSolid());
            model.UiApp.ActiveUIDocument.Selection.SetElementIds(new[] { model.Joined.Id });
            Assert.Equal(Result.Succeeded, model.Creator.CreateSelectedReinforcementSolid());
            Assert.True(Solid(model.Joined) && None(model.Wall));

            model.Pick(model.Wall);
            Assert.Equal(Result.Succeeded, model.Creator.CreateReinforcementSolidbyHost());
            Assert.True(Solid(model.Wall));

            foreach (var bar in model.Bars(model.Wall).Concat(model.Bars(model.Joined)).OfType<Rebar>())
                bar.SetSolidInView(view, false);
            Assert.Equal(Result.Succeeded, model.Creator.SetReinforcementSolid());
            Assert.True(Solid(model.Wall) && Solid(model.Joined));
        }

        [Fact]
        public void HandlerSelectsHidesAndIsolatesTheChosenHostsBars()
        {
            using var model = new WallModel();
            model.Pick(model.Wall, model.Joined);
            model.Creator.CreateWallReinforcement();
            var view = View3D.CreateIsometric(model.Document, ElementId.InvalidElementId);
            model.Document.ActiveView = view;
            model.Transaction.Commit();
            var handler = new SelectHideIsolateHandler { HostIds = new[] { model.Wall.Id } };
            var bars = model.Bars(model.Wall);

            handler.Execute(model.UiApp);
            Assert.Equal(bars.Select(b => b.Id), model.UiApp.ActiveUIDocument.Selection.GetElementIds());
            handler.Action = SelectHideIsolateAction.Isolate;
            handler.Execute(model.UiApp);
            Assert.True(model.Bars(model.Joined).All(b => b.IsHidden(view)) && bars.All(b => !b.IsHidden(view)));
            view.DisableTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate);
            handler.Action = SelectHideIsolateAction.Hide;
            handler.Execute(model.UiApp);
            Assert.True(bars.All(b => b.IsHidden(view)) && model.Bars(model.Joined).All(b => !b.IsHidden(view)));
        }

        [Fact]
        public void FaceActionsPlaceBarsOnBetweenAndFromFaces()
        {
            using var model = new WallModel();
            IQueryable<Rebar> Made() => model.Bars(model.Wall).OfType<Rebar>().AsQueryable();
            model.PickFace(model.Wall, 0);
            Assert.Equal(Result.Succeeded, model.Creator.CreateRabarByFace());
            var onFace = Made().ToList();
            double exterior = model.Wall.Width / 2 - 30 / 304.8;
            Assert.All(onFace, b => Assert.Equal(-exterior, b.GetCenterlineCurves(false, true, true, 0, 0)[0].GetEndPoint(0).Y, 6));

            model.PickFace(model.Wall, 0);
            model.PickFace(model.Wall, 1);
            Assert.Equal(Result.Succeeded, model.Creator.CreateRabarBetweenFaces());
            var between = Made().ToList().Except(onFace).Select(b => b.GetCenterlineCurves(false, true, true, 0, 0).Single()).ToList();
            Assert.NotEmpty(between);
            Assert.All(between, c => Assert.Equal(2 * exterior, c.Length, 6));

            model.PickFace(model.Wall, 3);
            Assert.Equal(Result.Succeeded, model.Creator.CreateRabarFromFace());
            Assert.Contains(Made().ToList(), b => Math.Abs(b.GetCenterlineCurves(false, true, true, 0, 0).Single().Length - 500 / 304.8) < 1e-6);

            model.PickFace(model.Wall, 0);
            model.PickFace(model.Wall, 4);
            Assert.Equal(Result.Failed, model.Creator.CreateRabarBetweenFaces());
            model.PickFace(model.Wall, 0);
            model.PickFace(model.Wall, 0);
            Assert.Equal(Result.Failed, model.Creator.CreateRabarBetweenFaces());
            Assert.DoesNotContain(Made().ToList(), b => Through(b, (3.5, 6.5, 0, 7), (11, 15, 3, 7)));
        }

        [Fact]
        public void WallActionsLeaveTheFaceToolsBars()
        {
            using var model = new WallModel();
            model.Pick(model.Wall);
            model.Creator.CreateWallReinforcement();
            model.PickFace(model.Wall, 0);
            model.Creator.CreateRabarByFace();
            var face = model.Bars(model.Wall).Where(b => Group(b) == FaceBarPlanner.FaceBars).Select(b => b.Id).ToList();
            Assert.NotEmpty(face);

            Assert.Equal(Result.Succeeded, model.Creator.UpdateWallReinforcement());
            model.Pick(model.Wall);
            model.Creator.TestCommand();
            Assert.DoesNotContain(FaceBarPlanner.FaceBars, TaskDialog.Shown.Last().MainContent);
            model.Pick(model.Wall);
            model.Creator.DeleteWallReinforcement();
            Assert.Equal(face, model.Bars(model.Wall).Select(b => b.Id));
        }

        [Fact]
        public void ShapeCheckNeedsTheToolsRebarShapes()
        {
            using var model = new WallModel();
            Assert.False(OptionProvider.IsRebarShapeFamilyLoaded(model.Document));
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), OptionProvider.RebarShapeFamilyName + ".rfa");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "");
            model.Document.LoadFamily(path);
            Assert.True(OptionProvider.IsRebarShapeFamilyLoaded(model.Document));
        }
    }
}
