using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using DordeZa.Revit.WallReinforcement.Menu;
using DordeZa.Utilities.AppDomainUtils;
using DordeZa.Revit.ReinforcementTools.Services;

namespace DordeZa.Revit.WallReinforcement.Applications
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class StartUp : IExternalApplication
    {
        /// <summary>
        /// Order matters: the culture is reset, then the package is checked, then the language is
        /// set, and the menu is built last.
        /// </summary>
        public Result OnStartup(UIControlledApplication application)
        {
            // Reset culture to original first (restores CurrentCulture and CurrentUICulture)
            Ac.Mui.Utils.Culture.ResetCurrentCultureToOriginal();

            // If the package check fails, the add-in stops before any menu is built, so no buttons
            // appear.
            if (CheckCurrentPackageAndSoftware.Check() == false)
                return Result.Failed;

            // Initialize language from config file, with English as the default.
            Ac.Mui.Localization.Language = ConfigAppDomain.GetDesiredLanguage("en");

            // Set before Create so the menu code can tell it is running from the host startup.
            CreateMenu.InitializedFromRevitStartUp = true;
            CreateMenu.Create(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            // Unregister dynamic model updaters on shutdown.
            RebarWatcherUpdater.UnregisterUpdater(application.ActiveAddInId);
            return Result.Succeeded;
        }


    }
}
