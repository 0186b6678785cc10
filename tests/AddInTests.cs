using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools;
using DordeZa.Revit.ReinforcementTools.Services;
using DordeZa.Revit.WallReinforcement.Applications;
using DordeZa.Revit.WallReinforcement.Commands;
using DordeZa.Revit.WallReinforcement.Menu;
using DordeZa.Utilities.AppDomainUtils;
using Xunit;

namespace DordeZa.Tests
{
    public class AddInTests
    {
        private static UIApplication NewUiApp() =>
            new UIApplication(new Application()) { ActiveUIDocument = new UIDocument(new Document()) };

        [Fact]
        public void StartUpBuildsTheRibbonFromTheProductAndResources()
        {
            var application = new UIControlledApplication(new AddInId(Guid.NewGuid()));
            Assert.Equal(Result.Succeeded, new StartUp().OnStartup(application));

            var panel = application.GetRibbonPanels("Smart Tools 4D").Single();
            Assert.Equal("Wall Reinforcement", panel.Name);
            Assert.Equal(new[] { 1, 0, 1, 0, 3, 0, 3, 0, 3, 0, 3, 0, 3 }, panel.Layout.Select(e => e.Count));
            Assert.Equal(new[] { "cCreateWallReinforcement", "cModifyWallReinforcement", "cUpdateWallReinforcement", "cDeleteWallReinforcement", "cWallLink", "cCreateReinforcementSolid", "cCreateRebarByFace" },
                panel.Layout.Where(e => e.Count > 0).Select(e => e[0].Name));
            var create = (PushButton)panel.Layout[0][0];
            Assert.Equal(("Create Wall Reinforcement", "Create Wall Reinforcement", typeof(cCreateWallReinforcement).FullName), (create.ItemText, create.ToolTip, create.ClassName));
            Assert.Equal(32, create.LargeImage.Width);
            var settings = (PulldownButton)panel.Layout[8][2];
            Assert.Equal(("Settings", 16), (settings.ItemText, settings.Image.Width));
            Assert.Equal("E-Help with videos", settings.GetItems().Last().ToolTip);
            var items = panel.Layout.SelectMany(e => e).SelectMany(i => i is PulldownButton p ? p.GetItems().Cast<RibbonItem>().Prepend(i) : new[] { i });
            Assert.All(items, i => Assert.True(i.ItemText != i.Name && i.ToolTip != i.Name + "Tooltip" && (i.Image ?? i.LargeImage) != null, i.Name));
        }

        [Fact]
        public void TheLoadFamiliesLogoShipsBesideTheAddIn()
        {
            var smartDetails = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(StartUp).Assembly.Location), "DordeZa.Revit.SmartDetails.dll"));
            using var reader = new ResourceReader(smartDetails.GetManifestResourceStream("DordeZa.Revit.SmartDetails.g.resources"));
            Assert.Contains("resources/smartconnections16.png", reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));
        }

        [Fact]
        public void ShutdownUnregistersTheRebarWatcher()
        {
            var application = new UIControlledApplication(new AddInId(Guid.NewGuid()));
            RebarWatcherUpdater.RegisterUpdater(application.ActiveAddInId);
            var id = new UpdaterId(application.ActiveAddInId, new Guid("B7E1C2A4-6D3F-4E8B-9A51-2C7D8E9F0A13"));
            Assert.True(UpdaterRegistry.IsUpdaterRegistered(id));
            Assert.Equal(Result.Succeeded, new StartUp().OnShutdown(application));
            Assert.False(UpdaterRegistry.IsUpdaterRegistered(id));
        }

        [Fact]
        public void DockableMenuOffersTheCommandsInThreeGroups()
        {
            var menu = new DocableAppLauncher().CreateDocableAplicationMenus(NewUiApp());
            Assert.Equal(new[] { 10, 4, 3 }, menu.MenuGroups.Select(g => g.MenuItems.Count));
            Assert.Equal(new[] { "Insert, Modify & Update", "Configuration", "Visibility" }, menu.MenuGroups.Select(g => g.Definition.Text));
            var wallLink = menu.MenuGroups[1].MenuItems[2];
            Assert.Equal(("Wall Link", "Wall Link", typeof(cWallLink).FullName), (wallLink.Text, wallLink.ToolTip, wallLink.ClassName));
            Assert.All(menu.MenuGroups.SelectMany(g => g.MenuItems), m => Assert.False(m.ClassName.EndsWith("." + m.Text) || m.ToolTip.EndsWith("Tooltip"), m.Text));
        }

        [Fact]
        public void HelpOpensTheConfiguredAddressElseTheComponentsHelpPage()
        {
            var bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var record = Path.Combine(bin, "opened.txt");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + record + "\n");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x " + Path.Combine(bin, "xdg-open")) { UseShellExecute = false }).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (TestConfig.Empty())
                {
                    Assert.Equal("https://docs.vendor.example/wall-reinforcement/help", cEHelp.GetHelpURL());
                    File.WriteAllText(ConfigAppDomain.ConfigFilePath, "HelpAddress.DordeZa.Revit.WallReinforcement=http://127.0.0.1:1/help\n");
                    Assert.Equal("http://127.0.0.1:1/help", cEHelp.GetHelpURL());
                    Assert.Equal(Result.Succeeded, cEHelp.Execute(NewUiApp()));
                }
                for (int i = 0; i < 50 && !File.Exists(record); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal("http://127.0.0.1:1/help", File.ReadAllText(record).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        public static TheoryData<Type> CoreCommands => new TheoryData<Type>(typeof(cCreateWallReinforcement).Assembly.GetTypes()
            .Where(t => typeof(IExternalCommand).IsAssignableFrom(t) && t != typeof(cEHelp)).OrderBy(t => t.Name));

        [Theory]
        [MemberData(nameof(CoreCommands))]
        public void EveryCoreCommandStopsAtTheLicenceCheck(Type command)
        {
            var uiApp = NewUiApp();
            TaskDialog.Shown.Clear();
            string message = "";
            ((IExternalCommand)Activator.CreateInstance(command)).Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
            Assert.Contains("licence was refused", TaskDialog.Shown.Single().MainInstruction);
            Assert.False(uiApp.ActiveUIDocument.Document.IsModifiable);
            Assert.Empty(new FilteredElementCollector(uiApp.ActiveUIDocument.Document));
        }

        [Fact]
        public void BehindTheLicenceADocumentWithoutShapesFailsAndIsOfferedThem()
        {
            using (TestConfig.Empty())
            {
                var uiApp = NewUiApp();
                TaskDialog.Shown.Clear();
                TaskDialog.Answers.Enqueue(TaskDialogResult.No);
                var core = new DordeZa.Revit.WallReinforcement.Core.Core { UiApp = uiApp, Action = nameof(cCreateWallReinforcement) };
                core.StartProtected();
                Assert.Equal(Result.Failed, core.Result);
                Assert.Contains(OptionProvider.RebarShapeFamilyName, TaskDialog.Shown.Single().MainInstruction);

                Directory.CreateDirectory(OptionProvider.LibraryFolder);
                File.WriteAllText(Path.Combine(OptionProvider.LibraryFolder, OptionProvider.RebarShapeFamilyName + ".rfa"), "");
                TaskDialog.Answers.Enqueue(TaskDialogResult.Yes);
                core.StartProtected();
                Assert.Equal(Result.Failed, core.Result);
                Assert.True(OptionProvider.IsRebarShapeFamilyLoaded(uiApp.ActiveUIDocument.Document));
            }
        }
    }
}
