using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.Enums;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;

namespace DordeZa.Revit.ReinforcementTools.View.Wall;

public static class WallReinforcementView
{
    /// <summary>
    /// The wall configurations of the repository, each edited in the tree window.
    /// </summary>
    public static void ShowForm(UIApplication uiApp, string title, WallReinforcementRepository repository,
        bool saveOnOk, bool chooseOnly, OwnerProperty owner)
    {
        ConfigurationsWindow.Show(uiApp, title, repository, saveOnOk, chooseOnly, configuration => new WallReinforcementTreeWindowVm(configuration));
    }
}
