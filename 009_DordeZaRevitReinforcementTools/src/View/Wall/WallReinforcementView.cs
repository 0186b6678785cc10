using System;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.ConfigUtilities;
using DordeZa.Revit.ReinforcementTools.Enums;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Wall;
using Tallenex.Revit.SmartReinforcement.ReinforcementParameters;

namespace DordeZa.Revit.ReinforcementTools.View.Wall;

public static class WallReinforcementView
{
    /// <summary>
    /// The wall configurations of the repository, each edited in the tree window.
    /// </summary>
    public static void ShowForm(UIApplication uiApp, string title, WallReinforcementRepository repository,
        bool saveOnOk, bool chooseOnly, OwnerProperty owner)
    {
        ConfigurationsWindow.Show(uiApp, title, repository, saveOnOk, chooseOnly,
            configuration => new WallReinforcementTreeWindowVm(configuration),
            () =>
            {
                var created = new WallReinforcementConfiguration { ConfigurationName = "New configuration", GUID = Guid.NewGuid().ToString() };
                ConfigurationUtilities.CovertFromOldConfig(created, false, uiApp.ActiveUIDocument.Document);
                return created;
            });
    }
}
