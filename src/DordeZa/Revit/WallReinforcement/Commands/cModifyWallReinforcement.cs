/*
 * Forwards a Revit command to Core.Core. Execute passes the application through the static Execute
 * to Start on a new instance. Start configures a Core, runs it and returns its Result to Revit.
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
    public class cModifyWallReinforcement : IExternalCommand, ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            // The message and elements arguments go unused, so Revit gets only the Result back
            // from this command.
            return Execute(commandData.Application);
        }

        public static Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.UIApplication UiApp)
        {
            cModifyWallReinforcement app = new cModifyWallReinforcement();
            return app.Start(UiApp);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            Core.Core core = new Core.Core();
            core.UiApp = UiApp;
            // Action is the class name read at run time, with ActionParam left empty.
            core.Action = this.GetType().Name;
            core.ActionParam = "";
            core.Start();
            return core.Result;
        }
    }
}
