/*
 * Revit external command for the rebar-between-faces action. Revit's Execute forwards to the
 * static Execute, which creates a fresh instance and calls Start. Start runs a Core with this
 * Action and an empty ActionParam and returns Core's Result. The static entry lets callers that
 * hold only a UIApplication run the command.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.WallReinforcement.Core;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;

namespace DordeZa.Revit.WallReinforcement.Commands
{
    /// <summary>
    /// Manual transaction mode: all model changes go through the group and transaction that Core
    /// opens.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class cCreateRebarBetweenFaces : IExternalCommand, ISmartRevitAppWithResult
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Execute(commandData.Application);
        }

        public static Result Execute(UIApplication UiApp)
        {
            cCreateRebarBetweenFaces command = new cCreateRebarBetweenFaces();
            return command.Start(UiApp);
        }

        public Result Start(UIApplication UiApp)
        {

            Core.Core core = new Core.Core
            {
                UiApp = UiApp,
                Action = "cCreateRebarBetweenFaces",
                ActionParam = "",
            };
            core.Start();
            return core.Result;
        }
    }
}
