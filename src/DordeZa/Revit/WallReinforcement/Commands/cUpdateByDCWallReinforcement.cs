/*
 * Revit command that delegates to Core.Core. The interface Execute calls the static Execute, which
 * makes an instance and calls Start. Start configures the Core with the application and this
 * class's name, runs it and returns its Result.
 */
using System;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DordeZa.Revit.WallReinforcement.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class cUpdateByDCWallReinforcement : IExternalCommand, ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            // Only commandData.Application is used; message and elements are ignored, so failures
            // reach Revit only as the Result.
            return Execute(commandData.Application);
        }

        public static Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.UIApplication UiApp)
        {
            cUpdateByDCWallReinforcement app = new cUpdateByDCWallReinforcement();
            return app.Start(UiApp);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            Core.Core core = new Core.Core();
            core.UiApp = UiApp;
            // Renaming this class changes the Action text Core receives.
            core.Action = this.GetType().Name;
            core.ActionParam = "";
            core.Start();
            return core.Result;
        }
    }
}
