/*
 * Revit command whose logic runs in Core.Core. Execute forwards the application to the static
 * Execute, which creates an instance and calls Start. Start sets UiApp, Action and ActionParam,
 * runs the Core and returns its Result.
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
    public class cWallReinforcementConfigurator : IExternalCommand, ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            return Execute(commandData.Application);
        }

        /// <summary>
        /// This overload lets callers that hold only a UIApplication run the command; each call
        /// gets a new instance.
        /// </summary>
        public static Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.UIApplication UiApp)
        {
            cWallReinforcementConfigurator app = new cWallReinforcementConfigurator();
            return app.Start(UiApp);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            Core.Core core = new Core.Core();
            core.UiApp = UiApp;
            // The class name read at run time becomes the Action, so a rename changes the key sent
            // to Core.
            core.Action = this.GetType().Name;
            core.ActionParam = "";
            core.Start();
            return core.Result;
        }
    }
}
