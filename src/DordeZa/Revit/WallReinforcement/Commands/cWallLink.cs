/*
 * Runs a Revit command by filling a Core.Core in one initializer and returning its Result. The
 * initializer passes UiApp and the literal "cWallLink" as both Action and ActionParam; the message
 * and elements arguments go unused.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;

namespace DordeZa.Revit.WallReinforcement.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class cWallLink : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            Core.Core core = new Core.Core
            {
                UiApp = commandData.Application,
                Action = "cWallLink",
                ActionParam = "cWallLink"
            };
            core.Start();
            return core.Result;
        }

    }
}
