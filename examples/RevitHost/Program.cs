// Plays Revit's part for the wall reinforcement add-in: starts it on the stand-in ribbon, prints
// what it built, runs the command class named on the command line on a new document, and shuts it down.
using System;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.WallReinforcement.Applications;
using DordeZa.Revit.WallReinforcement.Menu;

var application = new UIControlledApplication(new AddInId(new Guid("6C3A9E55-1B0D-4C1E-9E0A-5A1E2B3C4D5E")));
var startUp = new StartUp();
Console.WriteLine("OnStartup: " + startUp.OnStartup(application));
foreach (var tab in application.TabNames)
    foreach (var panel in application.GetRibbonPanels(tab))
    {
        Console.WriteLine($"Tab '{tab}', panel '{panel.Name}'");
        foreach (var entry in panel.Layout)
        {
            if (entry.Count == 0)
                Console.WriteLine("  ----");
            foreach (var item in entry)
            {
                Console.WriteLine($"  {(entry.Count > 1 ? "[stack] " : "")}{Describe(item)}");
                if (item is PulldownButton pulldown)
                    foreach (var child in pulldown.Layout)
                        Console.WriteLine(child == null ? "      ----" : "      " + Describe(child));
            }
        }
    }

var uiApp = new UIApplication(new Application());
uiApp.ActiveUIDocument = new UIDocument(uiApp.Application.NewProjectDocument(UnitSystem.Metric));
Console.WriteLine("Dockable menu:");
foreach (var group in new DocableAppLauncher().CreateDocableAplicationMenus(uiApp).MenuGroups)
{
    Console.WriteLine("  " + group.Definition.Text);
    foreach (var item in group.MenuItems)
        Console.WriteLine($"    {item.Text} ({item.ToolTip}) -> {item.ClassName}");
}

if (args.Length > 0)
{
    var type = typeof(StartUp).Assembly.GetTypes().FirstOrDefault(t => t.Name == args[0] || t.FullName == args[0]);
    if (type == null || !typeof(IExternalCommand).IsAssignableFrom(type))
        Console.WriteLine("No command class " + args[0]);
    else
    {
        string message = "";
        var result = ((IExternalCommand)Activator.CreateInstance(type)).Execute(new ExternalCommandData(uiApp), ref message, new ElementSet());
        Console.WriteLine($"{type.Name}: {result} {message}");
        foreach (var dialog in TaskDialog.Shown)
            Console.WriteLine($"  dialog '{dialog.Title}': {dialog.MainInstruction} {dialog.MainContent}".TrimEnd());
    }
}
Console.WriteLine("OnShutdown: " + startUp.OnShutdown(application));

static string Describe(RibbonItem item) =>
    $"{item.Name}: '{item.ItemText}' tooltip '{item.ToolTip}' image {((item.LargeImage ?? item.Image) != null ? "yes" : "no")}{(item.Visible ? "" : " (hidden)")}" +
    (item is PushButton push ? $" -> {push.ClassName}" : "") + (item.GetContextualHelp() is { } help ? $" help {help.HelpPath}" : "");
