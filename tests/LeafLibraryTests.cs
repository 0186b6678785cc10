using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using DordeZa.BimCore.Services.ElementProviders;
using DordeZa.ElementExtentions.StorageClasses;
using DordeZa.Geometry;
using DordeZa.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using DordeZa.GeometryAnalyzer.Models;
using DordeZa.Revit.Extentions.Calculate.Heating;
using DordeZa.Revit.Extentions.Common.Controls;
using DordeZa.Revit.FramingDimensioning.BusinessLogic.Comparers.Equality;
using DordeZa.Revit.FramingDimensioning.BusinessLogic.Measure;
using DordeZa.Revit.FramingDimensioning.BusinessLogic.Measure.Enums;
using DordeZa.Revit.SmartDetails.Extensions;
using DordeZa.SmartBrowser.Mui;
using DordeZa.SplitExtentions.HelperClasses;
using Xunit;

namespace DordeZa.Tests
{
    public class LeafLibraryTests
    {
        [Fact]
        public void GetMaxKeepsTheEarlierOfTiesAndThrowsOnEmpty()
        {
            var items = new[] { ("a", 1), ("b", 3), ("c", 3), ("d", 2) };
            Assert.Equal("b", items.GetMax(i => i.Item2).Item1);
            Assert.Throws<InvalidOperationException>(() => new int[0].GetMax(i => i));
        }

        [Fact]
        public void LocalizedDescriptionWrapsTheTextInItsAffixes()
        {
            var attribute = new LocalizedAttributeSplitExtensions("labelMissing", "Length", "[", "]");
            Assert.Equal("[Length]", attribute.Description);
        }

        [Fact]
        public void GroupFieldsPassThroughInEnglishAndAreLookedUpOtherwise()
        {
            try
            {
                Ac.Mui.Localization.Language = "en";
                Assert.Equal("Identity Data", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
                Ac.Mui.Localization.Language = "de";
                Assert.Equal("Identity Data.", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
                Assert.Equal("Graphics.", ListViewFieldsTranslation.TranslateGroupField("Graphics"));
                Assert.Equal("Dimensions", ListViewFieldsTranslation.TranslateGroupField("Dimensions"));
            }
            finally
            {
                Ac.Mui.Localization.Language = "en";
            }
        }

        [Fact]
        public void FieldsSortBackToTheirDefaultOrder()
        {
            var fields = new List<ListViewFieldsOrderListClass>
            {
                new(new ListViewItem("c"), 0, 2, true),
                new(new ListViewItem("a"), 1, 0, false),
                new(new ListViewItem("b"), 2, 1, true),
            };
            fields.Sort(new ListViewItemSorterForDefaultIndexes());
            Assert.Equal(new[] { "a", "b", "c" }, fields.Select(f => f.clone.Text));
        }

        [Fact]
        public void RadiatorSymbolInfoNamesSymbolPowerAndLength()
        {
            var document = TestDocument.Open(out _);
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Radiator.rfa");
            System.IO.File.WriteAllText(path, "");
            document.LoadFamily(path, out var family);
            var symbol = (FamilySymbol)document.GetElement(family.GetFamilySymbolIds().First());
            Assert.Equal($"symbolId={symbol.Id};Power=1500;Length=2", new RadiatorSymbolInfo(symbol, 1500, 2).ToString());
        }

        [Fact]
        public void SmartBrowserMuiReadsItsOwnAndTheCallersStrings()
        {
            Assert.Equal("fallback", SmartBrowserMui.GetString("labelGreeting", "fallback"));
            Assert.Equal("3 walls", SmartBrowserMui.GetString("labelCount", new object[] { 3 }));

            var form = new TestForm { Name = "unknownForm", Text = "kept" };
            var button = new Button { Name = "okButton", Text = "OK" };
            form.Controls.Add(button);
            SmartBrowserMui.SetControlsText(form);
            Assert.Equal("Confirm", button.Text);
            Assert.Equal("kept", form.Text);
        }

        private class TestForm : Form { }

        [Fact]
        public void MuiReadsTheCallingAssemblysStringsInTheLanguageSet()
        {
            try
            {
                Ac.Mui.Localization.Language = "en";
                Assert.Equal("Hello", Ac.Mui.Localization.GetString("labelGreeting"));
                Assert.Equal("labelMissing", Ac.Mui.Localization.GetString("labelMissing"));
                Assert.Equal("default", Ac.Mui.Localization.GetString("labelMissing", "default"));
                Ac.Mui.Localization.Language = "de";
                Assert.Equal("Hallo", Ac.Mui.Localization.GetString("labelGreeting"));
                Assert.Equal("3 walls", Ac.Mui.Localization.GetString(typeof(LeafLibraryTests).Assembly, "labelCount", new object[] { 3 }));
            }
            finally
            {
                Ac.Mui.Localization.Language = "en";
            }
        }

        [Fact]
        public void ParallelLinesEqualWhicheverWayTheyPoint()
        {
            var comparer = new ParallelLinesDirectionEqualityComparer();
            var line = Line.CreateBound(XYZ.Zero, new XYZ(2, 1, 0));
            var opposite = Line.CreateBound(new XYZ(5, 5, 0), new XYZ(1, 3, 0));
            var crossing = Line.CreateBound(XYZ.Zero, new XYZ(0, 1, 0));
            Assert.True(comparer.Equals(line, opposite));
            Assert.Equal(comparer.GetHashCode(line), comparer.GetHashCode(opposite));
            Assert.False(comparer.Equals(line, crossing));
        }

        [Fact]
        public void MeasurementMovesItsLineAndIsSlopedOnlyByCategory()
        {
            var measurement = new MeasurementBase { MeasureLine = Line.CreateBound(XYZ.Zero, new XYZ(3, 0, 0)) };
            measurement.MoveTo(new XYZ(1, 2, 0));
            Assert.True(measurement.MeasureLine.GetEndPoint(0).IsAlmostEqualTo(new XYZ(1, 2, 0)));
            Assert.True(measurement.MeasureLine.GetEndPoint(1).IsAlmostEqualTo(new XYZ(4, 2, 0)));
            Assert.False(measurement.IsSlopedStrFraming());
            measurement.MeasurementCategoryType = MeasurementCategory.Sloped;
            Assert.True(measurement.IsSlopedStrFraming());
        }

        [Fact]
        public void LineComparerMatchesLinesWithTheSameEnds()
        {
            var comparer = new LineComparer();
            var line = Line.CreateBound(XYZ.Zero, new XYZ(1, 2, 3));
            var same = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 3));
            var reversed = Line.CreateBound(new XYZ(1, 2, 3), XYZ.Zero);
            Assert.True(comparer.Equals(line, same));
            Assert.Equal(comparer.GetHashCode(line), comparer.GetHashCode(same));
            Assert.False(comparer.Equals(line, reversed));
        }

        [Fact]
        public void InsertedElementDataDeletesOnlyTheFirstMatchingPair()
        {
            var document = TestDocument.Open(out _);
            var level = Level.Create(document, 0);
            var wall = Wall.Create(document, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)), WallType.Create(document, "Concrete", 1).Id, level.Id, 10, 0, false, true);
            var other = Level.Create(document, 3);
            var data = new InsertedElementData();
            data.AddItem(level, wall);
            data.AddItem(other, wall);
            data.AddItem(level, other);

            data.Delete(wall);

            Assert.Equal(new Element[] { other, level }, data.Items.Select(i => i.RelatedElement));
            Assert.Equal(new Element[] { wall, other }, data.Items.Select(i => i.InsertedElement));
        }

        [Fact]
        public void ElementsProviderGivesTheDocumentsElementsOfItsClassOnEachCall()
        {
            var document = TestDocument.Open(out _);
            var level = Level.Create(document, 0);
            Wall.Create(document, Line.CreateBound(XYZ.Zero, new XYZ(10, 0, 0)), WallType.Create(document, "Concrete", 1).Id, level.Id, 10, 0, false, true);
            var provider = new ElementsProviderOfType(typeof(Level));
            Assert.Equal(new Element[] { level }, provider.Provide(document));

            var second = Level.Create(document, 3);
            Assert.Equal(new Element[] { level, second }, provider.Provide(document));
        }

        [Fact]
        public void EmptyCutsPrecollectorReturnsItsOwnList()
        {
            var precollector = new CutsPrecollectorEmpty();
            var cuts = precollector.CollectPossibleCuts(null, new List<FaceInfo>());
            Assert.Same(precollector.Cuts, cuts);
            cuts.Add(new CutInfo());
            Assert.Single(precollector.CollectPossibleCuts(null, null));
        }
    }
}
