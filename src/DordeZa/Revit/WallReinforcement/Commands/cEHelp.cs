/*
 * Opens a help page instead of running Core. Start gets an address from GetHelpURL and hands it to
 * HttpLinkLauncher. GetHelpURL is public and static so other code can reuse it. It tries the
 * configured help address first, then the component's EHelpUrl parameter, and falls back to a
 * fixed default.
 */
using DordeZa.Utilities.AppDomainUtils;
using DordeZa.Utilities.WebUtils;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DordeZa.Revit.WallReinforcement.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class cEHelp : IExternalCommand, ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            return Execute(commandData.Application);
        }

        public static Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.UIApplication UiApp)
        {
            cEHelp app = new cEHelp();
            return app.Start(UiApp);
        }

        public static string GetHelpURL()
        {
            //Look at web version first
            if (!string.IsNullOrWhiteSpace(ConfigAppDomain.GetHelpAdress(CurrentComponent.Component)))
            {
                // The first source wins whenever it returns text that is not blank, so a
                // configured address overrides the parameter.
                return ConfigAppDomain.GetHelpAdress(CurrentComponent.Component);
            }
            //Then for parameters
            else if (CurrentComponent.Component.Parameters.GetValue("EHelpUrl") != null)
            {
                // This branch checks only for null, so any non-null parameter value is returned,
                // while the first branch also skips blank ones.
                return CurrentComponent.Component.Parameters.GetValue("EHelpUrl");
            }
            //Else for some default site
            else return "https://docs.vendor.example/3d-modeling-and-design/precast-concrete/wall-reinforcement";
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            HttpLinkLauncher.OpenLink(GetHelpURL());
            // Succeeded is returned once OpenLink returns; nothing it does changes the Result.
            return Result.Succeeded;
        }
    }
}
