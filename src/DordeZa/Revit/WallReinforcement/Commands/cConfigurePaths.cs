/*
 * Revit external command that runs the path-configuration action through Core and returns Core's
 * Result. Core first checks for the rebar shape family, so a project without it gets a warning and
 * Failed instead of the dialog.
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
    /// Manual mode means Revit opens no transaction here; Core opens and closes its own group and
    /// transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class cConfigurePaths : IExternalCommand

    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Core.Core core = new Core.Core
            {
                UiApp = commandData.Application,
                Action = "cConfigurePaths",
                ActionParam = "cConfigurePaths",

            };
            core.Start();
            return core.Result;
        }
    }
}
