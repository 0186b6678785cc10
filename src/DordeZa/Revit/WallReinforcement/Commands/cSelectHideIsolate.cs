/*
 * Runs Core.Core for this command. Unlike a plain command, it first gives the Core a
 * SelectHideIsolateHandler and an ExternalEvent built from that handler, then calls Start and
 * returns its Result.
 */
using System;
using Ac.AppApi.v3_0_2.Controllers.Interfaces;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.ExternalEventHandlers;


namespace DordeZa.Revit.WallReinforcement.Commands
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]

    public class cSelectHideIsolate : IExternalCommand, ISmartRevitAppWithResult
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
            cSelectHideIsolate app = new cSelectHideIsolate();
            return app.Start(UiApp);
        }

        public Autodesk.Revit.UI.Result Start(Autodesk.Revit.UI.UIApplication UiApp)
        {
            Core.Core core = new()
            {
                UiApp = UiApp,
                Action = nameof(cSelectHideIsolate),
                ActionParam = "",  
                ExternalEventHandler = new SelectHideIsolateHandler()
            };
            // The event is built from the handler already stored on core, so the handler must be
            // assigned first. ExternalEvent.Create must also be called in a Revit API context,
            // such as during Execute.
            core.ExternalEvent = Autodesk.Revit.UI.ExternalEvent.Create(core.ExternalEventHandler);
            core.Start();
            return core.Result;
        }
    }
}
