using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools;
using DordeZa.Revit.ReinforcementTools.ExternalEventHandlers;
using DordeZa.Revit.ReinforcementTools.RebarHost;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator.WallTools;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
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
            var main = made.OfType<Rebar>().Where(b => b.LookupParameter(WallReinforcementCreator.GroupParameterName).AsString() == WallBarPlanner.MainBars)
                .Select(b => b.GetCenterlineCurves(false, true, true, MultiplanarOption.IncludeOnlyPlanarCurves, 0).Single()).ToList();
            // Door from x 3.5 to 6.5, up to 7; window from 11 to 15, from 3 to 7.
            Assert.DoesNotContain(main, c => Enumerable.Range(0, 11).Select(i => c.Evaluate(i / 10.0, true))
                .Any(p => (p.X > 3.5 && p.X < 6.5 && p.Z < 7) || (p.X > 11 && p.X < 15 && p.Z > 3 && p.Z < 7)));
            Assert.Contains(main, c => c.GetEndPoint(0).Z == c.GetEndPoint(1).Z && c.GetEndPoint(0).Z < 7 && Along(c, 1) < 3.5);
            Assert.Contains(main, c => c.GetEndPoint(0).Z == c.GetEndPoint(1).Z && c.GetEndPoint(0).Z > 7 && Along(c, 1) > 15 && Along(c, 0) < 3.5);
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
