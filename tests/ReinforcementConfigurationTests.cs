using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DordeZa.Revit.FramingExtensions4D;
using DordeZa.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model;
using DordeZa.Revit.FramingExtensions4D.Forms.SmartDetails.VM.Rules;
using DordeZa.Revit.InsertExtensions.Model;
using DordeZa.Revit.InsertExtensions.Model.Base;
using DordeZa.Revit.InsertExtensions.Searching.ElementSearchers;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.Enums;
using DordeZa.Revit.ReinforcementTools.RebarHost;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.ViewModel.Wall;
using DordeZa.Revit.ReinforcementTools.Services;
using DordeZa.Revit.ReinforcementTools.View.Wall;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;
using Xunit;

namespace DordeZa.Tests
{
    public class ReinforcementConfigurationTests
    {
        [Fact]
        public void RepositoryStartsWithTheDefaultAndKeepsSavedAndCurrentConfigurations()
        {
            using (TestConfig.Empty())
            {
                var document = new Document();
                var repository = WallReinforcementRepository.GetRepository(document);
                Assert.Equal("Default", repository.Configurations.Single().ConfigurationName);

                var thick = new WallReinforcementConfiguration { ConfigurationName = "Thick", GUID = "g-thick" };
                thick.WallMainBars.ExternalLayerMainBarSettings.VerticalBarSettings.SpacingMainBar = 150;
                repository.Save(thick);
                repository.SetCurrent(thick);

                var reloaded = WallReinforcementRepository.GetRepository(new Document());
                Assert.Equal(new[] { "Default", "Thick" }, reloaded.Configurations.Select(c => c.ConfigurationName));
                Assert.Equal("Thick", reloaded.CurrentConfiguration.ConfigurationName);
                Assert.Equal(150, reloaded.CurrentConfiguration.WallMainBars.ExternalLayerMainBarSettings.VerticalBarSettings.SpacingMainBar);
            }
        }

        [Fact]
        public void ConversionFillsMissingGroupsAndMarksTheBarTypesItSets()
        {
            var document = TestDocument.Open(out _);
            var barType = RebarBarType.Create(document);
            var chosen = RebarBarType.Create(document);
            var configuration = new WallReinforcementConfiguration { WallConnections = null };
            configuration.WallStraightBars.DoorStraightBarSettings.TopOpeningStraightBarSettings.OpeningStraightBarRebar.RebarBarTypeStraightBar = chosen;

            ConfigurationUtilities.CovertFromOldConfig(configuration, true, document);

            var lOuter = configuration.WallConnections.LConnectionSettings.LOuter.ConnectionBarRebar;
            Assert.Same(barType, lOuter.RebarBarTypeStraightBar);
            Assert.True(ConfigurationUtilities.IsRebarReset(lOuter));
            var door = configuration.WallStraightBars.DoorStraightBarSettings.TopOpeningStraightBarSettings.OpeningStraightBarRebar;
            Assert.Same(chosen, door.RebarBarTypeStraightBar);
            Assert.False(ConfigurationUtilities.IsRebarReset(door));
        }

        [Fact]
        public void ResetWarningNamesEveryResetBarInOneDialog()
        {
            var document = TestDocument.Open(out _);
            RebarBarType.Create(document).Name = "12 mm";
            var configuration = new WallReinforcementConfiguration();
            configuration.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupRebar.RebarBarTypeUStirrup = RebarBarType.Create(document);
            configuration.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupRebar.RebarBarTypeUStirrup.Name = "16 mm";
            ConfigurationUtilities.CovertFromOldConfig(configuration, true, document);
            var bars = new List<RebarBar>
            {
                new("WallDiagonalBars.OpeningDiagonalBarSettings.OpeningDiagonalBarRebar", configuration.WallDiagonalBars.OpeningDiagonalBarSettings.OpeningDiagonalBarRebar, OwnerProperty.Project),
                new("WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupRebar", configuration.WallUStirrups.PerimeterUStirrupSettings.VerticalPerimeterUStirrupSettings.UStirrupRebar, OwnerProperty.Project),
                new("WallMainBars.InternalLayerMainBarSettings.HorizontalBarSettings.MainBarRebar", configuration.WallMainBars.InternalLayerMainBarSettings.HorizontalBarSettings.MainBarRebar, OwnerProperty.Project),
            };
            TaskDialog.Shown.Clear();

            RebarResetWarningService.ShowWarningsForConfiguration(new { Bars = bars });
            var dialog = TaskDialog.Shown.Single();
            Assert.Contains("OpeningDiagonalBarRebar: 12 mm", dialog.MainContent);
            Assert.Contains("HorizontalBarSettings.MainBarRebar: 12 mm", dialog.MainContent);
            Assert.DoesNotContain("UStirrupRebar", dialog.MainContent);

            TaskDialog.Shown.Clear();
            RebarResetWarningService.ShowWarningsForConfiguration(new { Bars = bars.Skip(1).Take(1).ToList() });
            Assert.Empty(TaskDialog.Shown);
        }

        [Fact]
        public void WallLinksAreSavedAndListed()
        {
            using (TestConfig.Empty())
            {
                var document = TestDocument.Open(out _);
                WallType.Create(document, "Concrete 200", 0.656);
                WallType.Create(document, "Concrete 300", 0.984);
                var rows = LinkHostObjectLayers.GetLinkRows(document, ReinforcementHostTypesConfig.GetAllLinkInfo);
                Assert.Equal(new[] { "", "Default" }, rows[0].ConfigurationNames);
                rows[1].ConfigurationName = "Default";
                LinkHostObjectLayers.SaveLinkRows(rows);

                var links = ReinforcementHostTypesConfig.GetAllLinkInfo(document);
                Assert.Equal(("Concrete 300", "Default"), (links.Single().WallTypeName, links.Single().ConfigurationName));
                Assert.Equal("Default", LinkHostObjectLayers.GetLinkRows(document, ReinforcementHostTypesConfig.GetAllLinkInfo)[1].ConfigurationName);
            }
        }

        [Fact]
        public void ConfigItemsSynchronizerKeepsConfigurationItemsInStepWithTheCollection()
        {
            var config = new CustomConfigBaseBase();
            var synchronizer = new WallReinforcementTreeWindowVm.ConfigItemsSynchronizer(config);
            var observed = new ObservableCollection<CustomJoinItemWithType>();
            observed.CollectionChanged += synchronizer.CollectionChanged;
            var items = Enumerable.Range(0, 5).Select(_ => new CustomJoinItemWithType()).ToList();
            items.ForEach(observed.Add);
            Assert.Equal(items, config.Items.Select(i => i.Item));

            observed.RemoveAt(4);
            synchronizer.CollectionChanged(observed, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, new List<object> { items[1], items[2] }, 1));
            Assert.Equal(new[] { items[0], items[3] }, config.Items.Select(i => i.Item));
        }

        [Fact]
        public void LibraryFamiliesAreListedWithCleanNamesAndTheChosenOnesLoaded()
        {
            var library = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(library, "2024_Metric_Stirrup.rfa"), "Category=OST_Rebar\nWidth=1");
            File.WriteAllText(Path.Combine(library, "Column.rfa"), "");
            var document = new Document();
            var uiApp = new UIApplication(new Application()) { ActiveUIDocument = new UIDocument(document) };
            var transaction = new Transaction(document, "Load");
            var service = new LoadFramingTypesFromLibraryService(uiApp, transaction, "http://127.0.0.1:1/none", null);
            service.RemoveYearAndMetricSystemFromDisplayNameStart();
            service.SetPathToFamilyLibraryDatabase(library);

            var items = service.ListLibraryFamilies(false);
            Assert.Equal(new[] { "Stirrup", "Column" }, items.Select(i => i.Item.DisplayName).OrderByDescending(n => n));
            items.Single(i => i.Item.DisplayName == "Stirrup").IsSelectedLoad = true;
            Assert.Equal(1, service.LoadFamilies(items, false));
            Assert.Equal(new[] { "2024_Metric_Stirrup" }, new FilteredElementCollector(document).OfClass(typeof(Family)).Select(f => f.Name));
            Assert.Equal(TransactionStatus.Started, transaction.GetStatus());

            // Loaded already: left as it is, or loaded again with its parameter values overwritten.
            File.WriteAllText(Path.Combine(library, "2024_Metric_Stirrup.rfa"), "Category=OST_Rebar\nWidth=2");
            double Width() => new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Single().get_Parameter(BuiltInParameter.FAMILY_WIDTH_PARAM).AsDouble();
            Assert.Equal(0, service.LoadFamilies(items, false));
            Assert.Equal(1, Width());
            Assert.Equal(1, service.LoadFamilies(items, true));
            Assert.Equal(2, Width());
        }

        private class CountingSearcher : IElementSearcher
        {
            public List<Tuple<Element, Transform>> Around = new();
            public int Searches;
            public IEnumerable<Tuple<Element, Transform>> Search(ElementHost host, SDRule rule)
            {
                Searches++;
                return Around;
            }
        }

        private class Finder(ElementHost host, SDRule rule, IElementSearcher searcher) : CachedIntersectionFinder(host, rule, searcher)
        {
            public List<Tuple<Element, Transform, Line, XYZ, Line>> Find(Line line) =>
                GetIntesectingElements(line, new List<Plane>(), new List<XYZ>()).ToList();
        }

        [Fact]
        public void CachedFinderSearchesOnceAndKeepsItsFirstResult()
        {
            var document = TestDocument.Open(out _);
            var level = Level.Create(document, 0);
            var type = WallType.Create(document, "Concrete", 1);
            var host = Wall.Create(document, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)), type.Id, level.Id, 10, 0, false, true);
            var crossing = Wall.Create(document, Line.CreateBound(new XYZ(5, -5, 0), new XYZ(5, 5, 0)), type.Id, level.Id, 10, 0, false, true);
            var away = Wall.Create(document, Line.CreateBound(new XYZ(20, -5, 0), new XYZ(20, 5, 0)), type.Id, level.Id, 10, 0, false, true);
            var searcher = new CountingSearcher();
            searcher.Around.Add(Tuple.Create<Element, Transform>(crossing, Transform.Identity));
            searcher.Around.Add(Tuple.Create<Element, Transform>(away, Transform.Identity));
            var finder = new Finder(new ElementHost(host, Transform.Identity), new SDRule { IntersectionMaxDistance = 0.01 }, searcher);

            var found = finder.Find(Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)));
            Assert.Same(crossing, found.Single().Item1);
            Assert.True(found.Single().Item4.IsAlmostEqualTo(new XYZ(5, 0, 0)));

            searcher.Around.Clear();
            Assert.Same(crossing, finder.Find(Line.CreateBound(new XYZ(0, 3, 0), new XYZ(1, 3, 0))).Single().Item1);
            Assert.Equal(1, searcher.Searches);
        }
    }
}
