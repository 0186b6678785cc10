/*
 * Revit entry point whose work all happens in Core.Core. Execute and the static Execute both end
 * in Start on a new instance. Start configures a Core with the application and the class name,
 * runs it and returns core.Result.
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
    public class cCreateSelectedReinforcementSolid : IExternalCommand, ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            return Execute(commandData.Application);
        }

        /// <summary>
        /// The static overload lets other code run this command with only a UIApplication, without
        /// ExternalCommandData; each call builds a new instance.
        /// </summary>
        public static Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.UIApplication UiApp)
        {
            cCreateSelectedReinforcementSolid app = new cCreateSelectedReinforcementSolid();
            return app.Start(UiApp);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            Core.Core core = new Core.Core();
            core.UiApp = UiApp;
            core.Action = this.GetType().Name;
            core.ActionParam = "";
            core.Start();
            return core.Result;
        }
    }
}
