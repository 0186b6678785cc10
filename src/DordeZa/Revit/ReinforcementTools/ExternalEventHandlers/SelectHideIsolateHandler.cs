using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DordeZa.Revit.ReinforcementTools.ReinforcementCreator;

namespace DordeZa.Revit.ReinforcementTools.ExternalEventHandlers;

public enum SelectHideIsolateAction
{
    Select,
    Hide,
    Isolate
}

/// <summary>
/// Selects, hides or isolates in the active view the tool's bars of the hosts chosen before.
/// </summary>
public class SelectHideIsolateHandler : IExternalEventHandler
{
    public SelectHideIsolateAction Action { get; set; }
    public ICollection<ElementId> HostIds { get; set; } = new List<ElementId>();

    public void Execute(UIApplication app)
    {
        var uiDoc = app.ActiveUIDocument;
        var bars = HostIds.SelectMany(id => WallReinforcementCreator.ToolElements(uiDoc.Document, id)).Select(e => e.Id).ToList();
        switch (Action)
        {
            case SelectHideIsolateAction.Select:
                uiDoc.Selection.SetElementIds(bars);
                break;
            case SelectHideIsolateAction.Hide:
                using (var transaction = new Transaction(uiDoc.Document, "Hide reinforcement"))
                {
                    transaction.Start();
                    uiDoc.Document.ActiveView.HideElements(bars);
                    transaction.Commit();
                }
                break;
            case SelectHideIsolateAction.Isolate:
                uiDoc.Document.ActiveView.IsolateElementsTemporary(bars);
                break;
        }
    }

    public string GetName() => "Select, hide or isolate wall reinforcement";
}
