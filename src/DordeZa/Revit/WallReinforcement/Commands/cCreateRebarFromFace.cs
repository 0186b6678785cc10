/*
 * Revit command that hands its work to Core.Core. Revit calls Execute, which forwards the
 * application to the static Execute. That method builds a fresh instance and calls Start. Start
 * configures a Core, runs it and returns its Result unchanged.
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
    public class cCreateRebarFromFace : IExternalCommand, ISmartRevitAppWithResult
    {
        public Autodesk.Revit.UI.Result Execute(
            Autodesk.Revit.UI.ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            // The message and elements arguments are ignored, so this command reports back to
            // Revit only through the returned Result.
            return Execute(commandData.Application);
        }

        public static Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.UIApplication UiApp)
        {
            cCreateRebarFromFace app = new cCreateRebarFromFace();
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
