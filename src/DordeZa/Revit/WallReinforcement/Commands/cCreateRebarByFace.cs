/*
 * Revit external command for the rebar-by-face action, built like the between-faces command. Both
 * Execute overloads end in Start on a new instance. Start runs a Core keyed by
 * "cCreateRebarByFace" with an empty ActionParam and hands its Result back to Revit or to whoever
 * called the static entry.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using DordeZa.Revit.WallReinforcement.Core;

namespace DordeZa.Revit.WallReinforcement.Commands
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class cCreateRebarByFace : IExternalCommand, ISmartRevitAppWithResult
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Execute(commandData.Application);
        }

        public static Result Execute(UIApplication UiApp)
        {
            cCreateRebarByFace command = new cCreateRebarByFace();
            return command.Start(UiApp);
        }

        public Result Start(UIApplication UiApp)
        {

            Core.Core core = new Core.Core
            {
                UiApp = UiApp,
                Action = "cCreateRebarByFace",
                ActionParam = "",
            };
            core.Start();
            return core.Result;
        }
    }
}
