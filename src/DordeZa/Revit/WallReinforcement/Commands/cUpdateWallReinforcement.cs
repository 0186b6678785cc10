/*
 * Hands a Revit command to Core.Core. Revit's Execute goes through the static Execute to Start on
 * a fresh instance. Start builds the Core, runs it and returns its Result unchanged.
 */
using System;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DordeZa.Revit.WallReinforcement.Commands
{
    /// <summary>
    /// Manual transaction mode means Revit starts no transaction here, so Core must open its own
    /// before it changes the model.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class cUpdateWallReinforcement : IExternalCommand, ISmartRevitAppWithResult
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
            cUpdateWallReinforcement app = new cUpdateWallReinforcement();
            return app.Start(UiApp);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            Core.Core core = new Core.Core();
            core.UiApp = UiApp;
            // The Action is this class's runtime name, with an empty ActionParam.
            core.Action = this.GetType().Name;
            core.ActionParam = "";
            core.Start();
            return core.Result;
        }
    }
}
