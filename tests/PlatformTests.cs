using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using DordeZa.Licensing;
using DordeZa.Licensing.Licences;
using DordeZa.Revit.MenuBuilder.Ribbon;
using DordeZa.Revit.ReinforcementTools.Model.Wall;
using DordeZa.Utilities.AppDomainUtils;
using DordeZa.Utilities.SerializationUtils;
using Tallenex.Products;
using Tallenex.Revit.SmartReinforcement.ReinforcementCreator;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;
using Xunit;

namespace DordeZa.Tests
{
    public class PlatformTests
    {
        private class cFirst { }
        private class cSecond { }
        private class cThird { }

        [Fact]
        public void MenuBuilderBuildsItemsStacksAndPulldownsInOrder()
        {
            var application = new UIControlledApplication(new AddInId(Guid.NewGuid()));
            application.CreateRibbonTab("Tab");
            var bitmaps = new Dictionary<string, Bitmap> { ["cFirst32"] = new Bitmap(32, 32), ["cFirst16"] = new Bitmap(16, 16), ["tools16"] = new Bitmap(16, 16) };
            var builder = new MenuBuilder(application, "/addin/AddIn.dll", key => "T:" + key,
                key => bitmaps.TryGetValue(key, out var b) ? b : null, () => "https://help.example/page");
            var menu = new Menu(builder);

            builder.AddMenuItem(menu.CreatePushItem<cFirst>());
            builder.AddMenuItem(menu.CreateSeparator("first"));
            builder.AddMenuItem(menu.CreateStackMenuItem(new StackMenuItem
            {
                Name = "stack",
                ShowMenuItemTitle = false,
                Items = new List<IMenuItem> { menu.CreatePushItem<cSecond>(), menu.CreatePushItem<cThird>() }
            }));
            builder.AddMenuItem(menu.CreateStackMenuItem(new StackMenuItem
            {
                Name = "tools",
                Items = new List<IMenuItem>
                {
                    menu.CreatePushItem<cSecond>(),
                    new PulldownMenuItem
                    {
                        Name = "tools", UseSmallImagesForChildItems = true,
                        Items = new List<IMenuItem> { menu.CreatePushItem<cFirst>(), menu.CreateSeparator(), menu.CreatePushItem<cThird>() }
                    }
                }
            }));
            builder.BuildMenu("Tab", "Panel");
            builder.UpdateMenuItemVisibility("Tab", "Panel", "cThird", false);

            var panel = application.GetRibbonPanels("Tab").Single();
            Assert.Equal("Panel", panel.Name);
            Assert.Equal(new[] { 1, 0, 2, 2 }, panel.Layout.Select(e => e.Count));
            var first = (PushButton)panel.Layout[0][0];
            Assert.Equal(("cFirst", "T:cFirst", "T:cFirstTooltip", typeof(cFirst).FullName, "/addin/AddIn.dll"),
                (first.Name, first.ItemText, first.ToolTip, first.ClassName, first.AssemblyName));
            Assert.Same(bitmaps["cFirst32"], first.LargeImage);
            Assert.Same(bitmaps["cFirst16"], first.Image);
            Assert.Equal("https://help.example/page", first.GetContextualHelp().HelpPath);
            Assert.Equal("", panel.Layout[2][0].ItemText);
            Assert.False(panel.Layout[2][1].Visible);

            var pulldown = (PulldownButton)panel.Layout[3][1];
            Assert.Equal(("T:tools", bitmaps["tools16"]), (pulldown.ItemText, pulldown.Image));
            Assert.Equal(new[] { "cFirst", null, "cThird" }, pulldown.Layout.Select(b => b?.Name));
            Assert.Same(bitmaps["cFirst16"], pulldown.Layout[0].LargeImage);
            Assert.False(pulldown.Layout[2].Visible);
        }

        [Fact]
        public void ShippedProductFilesAreReadAndMissingOnesGiveNull()
        {
            var package = Package.Load();
            var component = package.Components.GetComponent("8A122F9A-58C0-4FD7-B2E0-7375BCCC3AFB");
            Assert.Equal("Wall Reinforcement", component.DisplayName);
            Assert.NotNull(component.Parameters.GetValue("EHelpUrl"));
            Assert.Null(package.Parameters.GetValue("RibbonTabName"));
            Assert.Equal("Smart Tools 4D", component.Parameters.GetValue("RibbonTabName"));

            var installed = InstalledPackageAnalizer.GetInstalledPackage(package, typeof(Package).Assembly.Location);
            Assert.Equal(("en", package.Definition.Id), (installed.Language, installed.Id));
            Assert.NotNull(installed.InstalledComponents.GetInstalledComponent(component.Definition.Id));

            var elsewhere = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            Assert.Null(InstalledPackageAnalizer.GetInstalledPackage(package, Path.Combine(elsewhere.FullName, "AddIn.dll")));
            var productFile = Path.Combine(Path.GetDirectoryName(typeof(Package).Assembly.Location), Package.FileName);
            File.Move(productFile, productFile + ".away");
            try
            {
                Assert.Null(Package.Load());
            }
            finally
            {
                File.Move(productFile + ".away", productFile);
            }
        }

        [Fact]
        public void ConfigGivesTheDefaultLanguageAndTheConfiguredHelpAddress()
        {
            var component = Package.Load().Components.Single();
            using (TestConfig.Empty())
            {
                Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage("en"));
                Assert.Null(ConfigAppDomain.GetHelpAdress(component));
                File.WriteAllLines(ConfigAppDomain.ConfigFilePath, new[] { "# suite settings", "Language = de", "HelpAddress.DordeZa.Revit.WallReinforcement=https://help.example/wall" });
                Assert.Equal("de", ConfigAppDomain.GetDesiredLanguage("en"));
                Assert.Equal("https://help.example/wall", ConfigAppDomain.GetHelpAdress(component));
            }
        }

        [Fact]
        public void SerializerRoundTripsAndGivesNullForMissingOrBadFiles()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "new");
            var path = Path.Combine(folder, "list.xml");
            Serializer.SerializeXml(new List<string> { "a", "b" }, path);
            Assert.Equal(new[] { "a", "b" }, (List<string>)Serializer.DeserializeXml(typeof(List<string>), path, false, false));

            Assert.Null(Serializer.DeserializeXml(typeof(List<string>), Path.Combine(folder, "none.xml"), false, false));
            Assert.Throws<FileNotFoundException>(() => Serializer.DeserializeXml(typeof(List<string>), Path.Combine(folder, "none.xml"), true, false));
            File.WriteAllText(path, "<not closed");
            Assert.Null(Serializer.DeserializeXml(typeof(List<string>), path, false, false));
            Assert.Throws<InvalidOperationException>(() => Serializer.DeserializeXml(typeof(List<string>), path, false, true));
        }

        [Fact]
        public void ARefusedLicenceKeepsTheActionFromRunning()
        {
            TaskDialog.Shown.Clear();
            var ran = false;
            LicencingValidation.StartIfValid(() => ran = true, Licenses.CheckForWallReinforcementLicense);
            Assert.False(ran);
            Assert.Contains("WallReinforcement", TaskDialog.Shown.Single().MainInstruction);
        }

        [Fact]
        public void ConfigurationIsSavedAndReadBackWithoutItsRevitTypes()
        {
            var document = TestDocument.Open(out _);
            var configuration = new WallReinforcementConfiguration { ConfigurationName = "Thick walls", GUID = "g-1" };
            configuration.WallDiagonalBars.OpeningDiagonalBarSettings.OpeningDiagonalBarLength.LengthDiagonalBar = 900;
            configuration.WallDiagonalBars.OpeningDiagonalBarSettings.OpeningDiagonalBarRebar.RebarBarTypeDiagonalBar = RebarBarType.Create(document);
            configuration.WallUStirrups.DoorUStirrupSettings.TopOpeningUStirrupSettings.UStirrupRebar.RebarStartHookOrientationUStirrup = RebarTerminationOrientation.Left;
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            configuration.SaveOpeningReinforcementConfiguration(path);

            var read = WallReinforcementConfiguration.GetConfig(path);
            Assert.Equal(("Thick walls", "g-1"), (read.ConfigurationName, read.GUID));
            Assert.Equal(900, read.WallDiagonalBars.OpeningDiagonalBarSettings.OpeningDiagonalBarLength.LengthDiagonalBar);
            Assert.Null(read.WallDiagonalBars.OpeningDiagonalBarSettings.OpeningDiagonalBarRebar.RebarBarTypeDiagonalBar);
            Assert.Equal(RebarHookOrientation.Left, BarSpec.Of(read.WallUStirrups.DoorUStirrupSettings.TopOpeningUStirrupSettings.UStirrupRebar).StartOrientation);
        }

        [Fact]
        public void SaveConfigurationGeneratorWritesTheDefaultConfiguration()
        {
            var previous = Environment.CurrentDirectory;
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            try
            {
                Environment.CurrentDirectory = folder;
                SaveConfigurationGenerator.SaveConfigurationAsXml();
            }
            finally
            {
                Environment.CurrentDirectory = previous;
            }
            var written = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
            Assert.Equal("Wall reinforcement parameters", WallReinforcementConfiguration.GetConfig(written).ConfigurationName);
        }

        [Fact]
        public void ListCombinatorInterleavesSidesAndKeepsTheirLists()
        {
            Curve Line(int x) => Autodesk.Revit.DB.Line.CreateBound(new XYZ(x, 0, 0), new XYZ(x, 1, 0));
            var bottom = new List<List<Curve>> { new() { Line(0), Line(1) } };
            var left = new List<List<Curve>> { new() { Line(2), Line(3) } };
            var top = new List<List<Curve>> { new() { Line(4), Line(5) } };
            var right = new List<List<Curve>> { new() { Line(6), Line(7) } };

            var curves = ListCombinator.GetOpeningsOriginalCurves(bottom, left, top, right).Single();
            Assert.Equal(new[] { bottom[0][0], left[0][0], top[0][0], right[0][0], bottom[0][1], left[0][1], top[0][1], right[0][1] }, curves);
            var sides = ListCombinator.GetOpeningsOriginalUCurves(bottom, left, top, right).Single();
            Assert.Same(left[0], sides[1]);
            Assert.Same(right[0], sides[3]);

            left[0].RemoveAt(1);
            Assert.Throws<ArgumentOutOfRangeException>(() => ListCombinator.GetOpeningsOriginalCurves(bottom, left, top, right));
        }

        [Fact]
        public void AddInResourcesHoldTheProductStringsImagesAndMuiTexts()
        {
            var resources = new ResourceManager("DordeZa.Tests.AddIn.Resources", typeof(PlatformTests).Assembly);
            Assert.Equal("Smart Tools 4D", resources.GetString("ApplicationData_ProductH85"));
            Assert.Equal(32, ((Bitmap)resources.GetObject("cCreateWallReinforcement32")).Width);
            Assert.Equal(16, ((Bitmap)resources.GetObject("settingsPullDown16")).Height);

            var strings = new ResourceManager("DordeZa.Tests.AddIn.Strings", typeof(PlatformTests).Assembly);
            Assert.Equal("Insert, Modify & Update", strings.GetString("buttonInsertModifyUpdate"));
            Assert.Equal("Select Host Before", strings.GetString("cSelectHideIsolate"));
        }
    }
}
