using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Utilities.AppDomainUtils;

namespace DordeZa.Revit.ReinforcementTools;

public static class OptionProvider
{
    /// <summary>
    /// The family of rebar shapes the tool's bars take their shapes from.
    /// </summary>
    public const string RebarShapeFamilyName = "Wall Reinforcement Rebar Shapes";

    public static bool IsRebarShapeFamilyLoaded(Document doc) =>
        new FilteredElementCollector(doc).OfClass(typeof(Family)).Any(f => f.Name == RebarShapeFamilyName);

    /// <summary>
    /// The product's family library, beside its data in the user's application data.
    /// </summary>
    public static string LibraryFolder =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ConfigAppDomain.GetProductName() ?? "", "Reinforcement & Structural Families");
}

public static partial class MessageGenerator
{
    public static TaskDialogResult ShowFamilyWarning() =>
        new TaskDialog("Wall Reinforcement")
        {
            MainInstruction = "The rebar shapes of the wall reinforcement (" + OptionProvider.RebarShapeFamilyName + ") are not loaded in this project.",
            MainContent = "Load them now from the family library? Run the command again afterwards.",
            CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
            DefaultButton = TaskDialogResult.No
        }.Show();

    /// <summary>
    /// Loads the rebar shapes from the family library in a transaction of its own, and tells the
    /// user when they are not there.
    /// </summary>
    public static void PromptToLoadShapes(UIApplication uiApp)
    {
        var path = Path.Combine(OptionProvider.LibraryFolder, OptionProvider.RebarShapeFamilyName + ".rfa");
        var document = uiApp.ActiveUIDocument.Document;
        using var transaction = new Transaction(document, "Load rebar shapes");
        transaction.Start();
        if (document.LoadFamily(path))
            transaction.Commit();
        else
        {
            transaction.RollBack();
            TaskDialog.Show("Wall Reinforcement", "The rebar shapes could not be loaded from " + path + ".");
        }
    }
}
