using Ac.Mui;
using Autodesk.Revit.UI;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes;
using DordeZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using DordeZa.Revit.ReinforcementTools.Enums;
using DordeZa.Revit.ReinforcementTools.ReinforcementParameters.Model.Additional;
using DordeZa.Wpf.Extensions.ObservableCollections;

namespace DordeZa.Revit.ReinforcementTools.View.Additional;

public static class AdditionalReinforcementView
{
    /// <summary>
    /// The face-rebar configurations of the repository, each edited in the tree window.
    /// </summary>
    public static void ShowForm(UIApplication uiApp, string title, AdditionalReinforcementRepository repository,
        bool saveOnOk, bool chooseOnly, OwnerProperty owner)
    {
        ConfigurationsWindow.Show(uiApp, title, repository, saveOnOk, chooseOnly, CreateModel);
    }

    private static TreeWindowVM CreateModel(AdditionalReinforcementConfiguration configuration)
    {
        var model = new TreeWindowVM(configuration);
        var tab = new TreeWindowTabs(Localization.GetString("labelFaceRebar", "Face Rebar"), "AdditionalReinforcementTab") { Data = configuration };
        model.TreeNodes.Add(new TreeViewNodeProvider(Localization.GetString("labelFaceRebar", "Face Rebar"),
            new ObservableCollectionEx<ITreeViewTabProvider> { tab }, "Face rebar"));
        return model;
    }
}
